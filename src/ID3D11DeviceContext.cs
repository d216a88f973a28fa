/*
 * Lets managed subclasses stand in for a native device-context object by redirecting its virtual
 * calls. The native object's first word is its vtable pointer, and SetupVTables replaces it with a
 * shared managed copy in which 14 entries point at static hook methods. When native code calls one
 * of those entries, the hook maps the incoming object pointer back to its wrapper through
 * NativeToManagedMap and calls the matching abstract member, converting pointer arguments on the
 * way. Dispose writes the saved vtable pointer back before freeing owned memory. A hook whose
 * object pointer has no registered wrapper throws.
 */
namespace SpoutDX
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class ID3D11DeviceContext : IDisposable
    {
        /// <summary>
        /// Only the leading 8-byte vtable pointer is modelled, which is all the vtable code here
        /// reads or writes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Static delegate fields behind the thunks; because they live for the whole process, the
        /// function pointers handed to native code through Marshal.GetFunctionPointerForDelegate
        /// stay valid.
        /// </summary>
        private static global::SpoutDX.Delegates.Action___IntPtr_uint_uint_int _DrawIndexedDelegateInstance;
        private static global::SpoutDX.Delegates.Action___IntPtr_uint_uint _DrawDelegateInstance;
        private static global::SpoutDX.Delegates.Action___IntPtr_uint_uint_uint_int_uint _DrawIndexedInstancedDelegateInstance;
        private static global::SpoutDX.Delegates.Action___IntPtr_uint_uint_uint_uint _DrawInstancedDelegateInstance;
        private static global::SpoutDX.Delegates.Action___IntPtr_SpoutDX_D3D_PRIMITIVE_TOPOLOGY _IASetPrimitiveTopologyDelegateInstance;
        private static global::SpoutDX.Delegates.Action___IntPtr _DrawAutoDelegateInstance;
        private static global::SpoutDX.Delegates.Action___IntPtr_uint_uint_uint _DispatchDelegateInstance;
        private static global::SpoutDX.Delegates.Action___IntPtr_uint___IntPtr _RSSetViewportsDelegateInstance;
        private static global::SpoutDX.Delegates.Action___IntPtr_SpoutDX_D3D_PRIMITIVE_TOPOLOGYPtr _IAGetPrimitiveTopologyDelegateInstance;
        private static global::SpoutDX.Delegates.Action___IntPtr_uintPtr___IntPtr _RSGetViewportsDelegateInstance;
        private static global::SpoutDX.Delegates.Action___IntPtr _ClearStateDelegateInstance;
        private static global::SpoutDX.Delegates.Action___IntPtr _FlushDelegateInstance;
        private static global::SpoutDX.Delegates.Func_SpoutDX_D3D11DEVICE_CONTEXT_TYPE___IntPtr _GetTypeDelegateInstance;
        private static global::SpoutDX.Delegates.Func_uint___IntPtr _GetContextFlagsDelegateInstance;

        /// <summary>
        /// Per-instance table set; it stays empty until __VTables first reads the object's current
        /// vtable pointer.
        /// </summary>
        protected CppSharp.Runtime.VTables __vtables;

        /// <summary>
        /// Each abstract member corresponds to one patched vtable entry and is reached from native
        /// calls through its hook below.
        /// </summary>
        public abstract void DrawIndexed(uint IndexCount, uint StartIndexLocation, int BaseVertexLocation);

        public abstract void Draw(uint VertexCount, uint StartVertexLocation);

        public abstract void DrawIndexedInstanced(uint IndexCountPerInstance, uint InstanceCount, uint StartIndexLocation, int BaseVertexLocation, uint StartInstanceLocation);

        public abstract void DrawInstanced(uint VertexCountPerInstance, uint InstanceCount, uint StartVertexLocation, uint StartInstanceLocation);

        public abstract void IASetPrimitiveTopology(global::SpoutDX.D3D_PRIMITIVE_TOPOLOGY Topology);

        public abstract void DrawAuto();

        public abstract void Dispatch(uint ThreadGroupCountX, uint ThreadGroupCountY, uint ThreadGroupCountZ);

        public abstract void RSSetViewports(uint NumViewports, global::SpoutDX.D3D11VIEWPORT pViewports);

        public abstract void IAGetPrimitiveTopology(ref global::SpoutDX.D3D_PRIMITIVE_TOPOLOGY pTopology);

        public abstract void RSGetViewports(ref uint pNumViewports, global::SpoutDX.D3D11VIEWPORT pViewports);

        public abstract void ClearState();

        public abstract void Flush();

        public abstract global::SpoutDX.D3D11DEVICE_CONTEXT_TYPE Type { get; }

        public abstract uint ContextFlags { get; }

        /// <summary>
        /// Wraps the pointer in the ID3D11DeviceContextInternal subclass without copying the memory
        /// or registering the wrapper.
        /// </summary>
        internal static ID3D11DeviceContext __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ID3D11DeviceContextInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// A zero pointer gives null, and a registered address gives its wrapper; otherwise a new
        /// wrapper is made and saved only when saveInstance is true.
        /// </summary>
        internal static ID3D11DeviceContext __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            ID3D11DeviceContext managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }
        /// <summary>
        /// Used by every hook: native calls arrive with only the object pointer, so a wrapper must
        /// already be registered for it or the call throws; owning wrappers also go through
        /// SetupVTables, which patches again only if their tables are transient.
        /// </summary>
        internal static ID3D11DeviceContext __GetInstance(global::System.IntPtr native)
        {
            ID3D11DeviceContext managed;
            if (!NativeToManagedMap.TryGetValue(native, out managed))
                throw new global::System.Exception("No managed instance was found");

            if (managed.__ownsNativeInstance)
                managed.SetupVTables();
            return managed;
        }

        internal static ID3D11DeviceContext __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ID3D11DeviceContextInternal(native, skipVTables);
        }

        /// <summary>
        /// Stores the pointer without taking ownership; a null pointer leaves __Instance at zero,
        /// so Dispose returns at once.
        /// </summary>
        protected ID3D11DeviceContext(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        ~ID3D11DeviceContext()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            ID3D11DeviceContext __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // For owned memory, the saved pointer in __VTables.Tables[0] is written back before
            // the block is freed, so the object no longer refers to the managed thunk table; if
            // __VTables was still empty, its getter captures the current pointer and the write
            // changes nothing.
            if (__ownsNativeInstance)
            {
                ((__Internal*) __Instance)->vfptr_IUnknown = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = global::System.IntPtr.Zero;
        }

        /// <summary>
        /// Shared by all wrappers; the hooks rely on it to get from a native object pointer to the
        /// managed instance, so a wrapper that is not registered cannot receive redirected calls.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ID3D11DeviceContext> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ID3D11DeviceContext>();

        /// <summary>
        /// Hook for the patched DrawIndexed entry; the arguments pass through unchanged to the
        /// managed override.
        /// </summary>
        private static void _DrawIndexedDelegateHook(global::System.IntPtr __instance, uint IndexCount, uint StartIndexLocation, int BaseVertexLocation)
        {
            var @this = __GetInstance(__instance);
            @this.DrawIndexed(IndexCount, StartIndexLocation, BaseVertexLocation);
        }

        private static void _DrawDelegateHook(global::System.IntPtr __instance, uint VertexCount, uint StartVertexLocation)
        {
            var @this = __GetInstance(__instance);
            @this.Draw(VertexCount, StartVertexLocation);
        }

        private static void _DrawIndexedInstancedDelegateHook(global::System.IntPtr __instance, uint IndexCountPerInstance, uint InstanceCount, uint StartIndexLocation, int BaseVertexLocation, uint StartInstanceLocation)
        {
            var @this = __GetInstance(__instance);
            @this.DrawIndexedInstanced(IndexCountPerInstance, InstanceCount, StartIndexLocation, BaseVertexLocation, StartInstanceLocation);
        }

        private static void _DrawInstancedDelegateHook(global::System.IntPtr __instance, uint VertexCountPerInstance, uint InstanceCount, uint StartVertexLocation, uint StartInstanceLocation)
        {
            var @this = __GetInstance(__instance);
            @this.DrawInstanced(VertexCountPerInstance, InstanceCount, StartVertexLocation, StartInstanceLocation);
        }

        private static void _IASetPrimitiveTopologyDelegateHook(global::System.IntPtr __instance, global::SpoutDX.D3D_PRIMITIVE_TOPOLOGY Topology)
        {
            var @this = __GetInstance(__instance);
            @this.IASetPrimitiveTopology(Topology);
        }

        private static void _DrawAutoDelegateHook(global::System.IntPtr __instance)
        {
            var @this = __GetInstance(__instance);
            @this.DrawAuto();
        }

        private static void _DispatchDelegateHook(global::System.IntPtr __instance, uint ThreadGroupCountX, uint ThreadGroupCountY, uint ThreadGroupCountZ)
        {
            var @this = __GetInstance(__instance);
            @this.Dispatch(ThreadGroupCountX, ThreadGroupCountY, ThreadGroupCountZ);
        }

        /// <summary>
        /// pViewports arrives as a raw pointer and is wrapped through
        /// D3D11VIEWPORT.__GetOrCreateInstance before the override sees it; NumViewports is passed
        /// separately and is not checked against it.
        /// </summary>
        private static void _RSSetViewportsDelegateHook(global::System.IntPtr __instance, uint NumViewports, global::System.IntPtr pViewports)
        {
            var @this = __GetInstance(__instance);
            var __pViewports = global::SpoutDX.D3D11VIEWPORT.__GetOrCreateInstance(pViewports);
            @this.RSSetViewports(NumViewports, __pViewports);
        }

        /// <summary>
        /// Dereferences pTopology and passes it by ref, so the override's assignment lands in the
        /// native caller's variable; a null pTopology faults here before the override runs.
        /// </summary>
        private static void _IAGetPrimitiveTopologyDelegateHook(global::System.IntPtr __instance, global::SpoutDX.D3D_PRIMITIVE_TOPOLOGY* pTopology)
        {
            var @this = __GetInstance(__instance);
            @this.IAGetPrimitiveTopology(ref *pTopology);
        }

        /// <summary>
        /// Same by-ref pattern for the count: writes to pNumViewports reach native memory, while
        /// the viewport pointer is wrapped as in the setter hook.
        /// </summary>
        private static void _RSGetViewportsDelegateHook(global::System.IntPtr __instance, uint* pNumViewports, global::System.IntPtr pViewports)
        {
            var @this = __GetInstance(__instance);
            var __pViewports = global::SpoutDX.D3D11VIEWPORT.__GetOrCreateInstance(pViewports);
            @this.RSGetViewports(ref *pNumViewports, __pViewports);
        }

        private static void _ClearStateDelegateHook(global::System.IntPtr __instance)
        {
            var @this = __GetInstance(__instance);
            @this.ClearState();
        }

        private static void _FlushDelegateHook(global::System.IntPtr __instance)
        {
            var @this = __GetInstance(__instance);
            @this.Flush();
        }

        /// <summary>
        /// The native slot is surfaced through the Type property, and its enum value is returned to
        /// native code as is.
        /// </summary>
        private static global::SpoutDX.D3D11DEVICE_CONTEXT_TYPE _GetTypeDelegateHook(global::System.IntPtr __instance)
        {
            var @this = __GetInstance(__instance);
            var __ret = @this.Type;
            return __ret;
        }

        private static uint _GetContextFlagsDelegateHook(global::System.IntPtr __instance)
        {
            var @this = __GetInstance(__instance);
            var __ret = @this.ContextFlags;
            return __ret;
        }

        /// <summary>
        /// Lazily captures the object's current vtable pointer the first time it is read; when that
        /// first read comes before patching, it holds the native table that Dispose later restores.
        /// </summary>
        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                    __vtables.Tables = new[] { ((__Internal*) __Instance)->vfptr_IUnknown };
                return __vtables;
            }
            set
            {
                __vtables = value;
            }
        }

        /// <summary>
        /// Reading __VTables here captures the original pointer before any patching. Setup runs
        /// only if the tables report IsTransient, and then the loader's shared tables replace this
        /// instance's, which is what Dispose later writes back.
        /// </summary>
        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        /// <summary>
        /// Builds one managed vtable shared by every instance and points instances at it.
        /// </summary>
        internal static class VTableLoader
        {
            private static volatile bool initialized;
            /// <summary>
            /// One managed table for the single vtable pointer, used as the patch target; the array
            /// also serves as the lock object.
            /// </summary>
            private static readonly System.IntPtr*[] ManagedVTables = new System.IntPtr*[1];
            /// <summary>
            /// Native-callable entry points for the 14 hooks, in the order the static constructor
            /// fills them.
            /// </summary>
            private static readonly System.IntPtr[] Thunks = new System.IntPtr[14];
            private static CppSharp.Runtime.VTables VTables;
            private static readonly List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            /// <summary>
            /// Attaches each hook to its delegate field (+= on a null field just assigns it) and
            /// takes a native function pointer for each; indices 0 to 13 follow the hook order used
            /// in SetupVTables.
            /// </summary>
            static VTableLoader()
            {
                ID3D11DeviceContext._DrawIndexedDelegateInstance += _DrawIndexedDelegateHook;
                ID3D11DeviceContext._DrawDelegateInstance += _DrawDelegateHook;
                ID3D11DeviceContext._DrawIndexedInstancedDelegateInstance += _DrawIndexedInstancedDelegateHook;
                ID3D11DeviceContext._DrawInstancedDelegateInstance += _DrawInstancedDelegateHook;
                ID3D11DeviceContext._IASetPrimitiveTopologyDelegateInstance += _IASetPrimitiveTopologyDelegateHook;
                ID3D11DeviceContext._DrawAutoDelegateInstance += _DrawAutoDelegateHook;
                ID3D11DeviceContext._DispatchDelegateInstance += _DispatchDelegateHook;
                ID3D11DeviceContext._RSSetViewportsDelegateInstance += _RSSetViewportsDelegateHook;
                ID3D11DeviceContext._IAGetPrimitiveTopologyDelegateInstance += _IAGetPrimitiveTopologyDelegateHook;
                ID3D11DeviceContext._RSGetViewportsDelegateInstance += _RSGetViewportsDelegateHook;
                ID3D11DeviceContext._ClearStateDelegateInstance += _ClearStateDelegateHook;
                ID3D11DeviceContext._FlushDelegateInstance += _FlushDelegateHook;
                ID3D11DeviceContext._GetTypeDelegateInstance += _GetTypeDelegateHook;
                ID3D11DeviceContext._GetContextFlagsDelegateInstance += _GetContextFlagsDelegateHook;
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(ID3D11DeviceContext._DrawIndexedDelegateInstance);
                Thunks[1] = Marshal.GetFunctionPointerForDelegate(ID3D11DeviceContext._DrawDelegateInstance);
                Thunks[2] = Marshal.GetFunctionPointerForDelegate(ID3D11DeviceContext._DrawIndexedInstancedDelegateInstance);
                Thunks[3] = Marshal.GetFunctionPointerForDelegate(ID3D11DeviceContext._DrawInstancedDelegateInstance);
                Thunks[4] = Marshal.GetFunctionPointerForDelegate(ID3D11DeviceContext._IASetPrimitiveTopologyDelegateInstance);
                Thunks[5] = Marshal.GetFunctionPointerForDelegate(ID3D11DeviceContext._DrawAutoDelegateInstance);
                Thunks[6] = Marshal.GetFunctionPointerForDelegate(ID3D11DeviceContext._DispatchDelegateInstance);
                Thunks[7] = Marshal.GetFunctionPointerForDelegate(ID3D11DeviceContext._RSSetViewportsDelegateInstance);
                Thunks[8] = Marshal.GetFunctionPointerForDelegate(ID3D11DeviceContext._IAGetPrimitiveTopologyDelegateInstance);
                Thunks[9] = Marshal.GetFunctionPointerForDelegate(ID3D11DeviceContext._RSGetViewportsDelegateInstance);
                Thunks[10] = Marshal.GetFunctionPointerForDelegate(ID3D11DeviceContext._ClearStateDelegateInstance);
                Thunks[11] = Marshal.GetFunctionPointerForDelegate(ID3D11DeviceContext._FlushDelegateInstance);
                Thunks[12] = Marshal.GetFunctionPointerForDelegate(ID3D11DeviceContext._GetTypeDelegateInstance);
                Thunks[13] = Marshal.GetFunctionPointerForDelegate(ID3D11DeviceContext._GetContextFlagsDelegateInstance);
            }

            /// <summary>
            /// Double-checked lock: the first caller, under the lock, records the vtable pointer
            /// found at offset 0 of its instance, clones 115 entries of that table and overwrites
            /// 14 of them with thunks, while later calls skip straight to patching. Only the first
            /// instance's vtable is read, so every instance is given the same clone.
            /// </summary>
            public static CppSharp.Runtime.VTables SetupVTables(global::System.IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            // Reads the 8-byte pointer at offset 0 of the object; for wrappers
                            // holding these tables, this value is what Dispose later writes back.
                            VTables.Tables = new[] { *(System.IntPtr*)(instance + 0 * 8) };
                            VTables.Methods = new System.Delegate[VTables.Tables.Length][];
                            // Entries that are not overwritten below keep the native function
                            // addresses copied from the original table.
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 115);
                            // Thunk-to-slot pairing: for example, DrawIndexed's hook (thunk 0)
                            // goes to entry 12 and Flush's (thunk 11) to entry 111, so the thunk
                            // order and these slot numbers must stay in step.
                            ManagedVTables[0][12] = Thunks[0];
                            ManagedVTables[0][13] = Thunks[1];
                            ManagedVTables[0][20] = Thunks[2];
                            ManagedVTables[0][21] = Thunks[3];
                            ManagedVTables[0][24] = Thunks[4];
                            ManagedVTables[0][38] = Thunks[5];
                            ManagedVTables[0][41] = Thunks[6];
                            ManagedVTables[0][44] = Thunks[7];
                            ManagedVTables[0][83] = Thunks[8];
                            ManagedVTables[0][95] = Thunks[9];
                            ManagedVTables[0][110] = Thunks[10];
                            ManagedVTables[0][111] = Thunks[11];
                            ManagedVTables[0][112] = Thunks[12];
                            ManagedVTables[0][113] = Thunks[13];
                            VTables.Methods[0] = new System.Delegate[115];
                            // Set only after the table is complete, so a thread that sees true
                            // outside the lock never uses a half-built table.
                            initialized = true;

                            // destructorOnly matters only on this initializing call, where it
                            // returns before the instance is patched; on any later call the
                            // instance is patched regardless.
                            if (destructorOnly)
                                return VTables;
                        }
                    }
                }
                *(System.IntPtr*)(instance + 0 * 8) = (System.IntPtr)ManagedVTables[0];
                return VTables;
            }
        }
    }
}
