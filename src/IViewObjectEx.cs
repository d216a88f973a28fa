/*
 * Lets a managed subclass stand in for a native object with one overridable call, GetViewStatus.
 * The parameterless constructor allocates the 8-byte native block, records it in
 * NativeToManagedMap, runs the native constructor and then points the block at a shared managed
 * copy of its vtable in which slot 11 calls _GetViewStatusDelegateHook. That hook finds the
 * managed object by address and forwards to the abstract GetViewStatus. Dispose reverses the setup
 * by unregistering the address, restoring the saved vtable pointer and freeing the block it owns.
 */
using System;
using System.Runtime.InteropServices;

namespace SpoutDX
{
    public abstract unsafe partial class IViewObjectEx : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public unsafe struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;

            [global::System.Runtime.InteropServices.DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IViewObjectEx@@QEAA@XZ")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
        }

        /// <summary>
        /// Address of the native block; zero before allocation and after Dispose.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only for blocks this object allocated; decides whether Dispose frees memory and
        /// whether __GetInstance re-runs vtable setup.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Maps a native address to its wrapper so hooks called from native code can recover the
        /// managed object.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.IViewObjectEx> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.IViewObjectEx>();

        internal static unsafe global::SpoutDX.IViewObjectEx __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.IViewObjectExInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// A zero address yields null and a known address returns the registered wrapper; otherwise
        /// a new wrapper is made and stored only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.IViewObjectEx __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (global::SpoutDX.IViewObjectEx.NativeToManagedMap.TryGetValue(native, out var __result0))
                return __result0;
            var __result1 = global::SpoutDX.IViewObjectEx.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.IViewObjectEx.NativeToManagedMap[native] = __result1;
            return __result1;
        }

        /// <summary>
        /// Throws instead of creating a wrapper, so native calls through the patched table work
        /// only while the object is registered.
        /// </summary>
        internal static global::SpoutDX.IViewObjectEx __GetInstance(global::System.IntPtr native)
        {
            if (!global::SpoutDX.IViewObjectEx.NativeToManagedMap.TryGetValue(native, out var obj))
                throw new global::System.Exception("No managed instance was found");

            if (obj.__ownsNativeInstance)
                obj.SetupVTables();
            return obj;
        }

        internal static global::SpoutDX.IViewObjectEx __CreateInstance(global::SpoutDX.IViewObjectEx.__Internal native, bool skipVTables = false)
        {
                        return new global::SpoutDX.IViewObjectExInternal(native, skipVTables);
        }

        /// <summary>
        /// Wraps a borrowed pointer without taking ownership or registering it; a null pointer
        /// leaves __Instance zero.
        /// </summary>
        protected IViewObjectEx(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        protected IViewObjectEx()
        {
            // Registration comes before the vtable patch so calls through the patched table can
            // resolve this object.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IViewObjectEx.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            global::SpoutDX.IViewObjectEx.__Internal.ctor(__Instance);
            // True only when the runtime type is exactly this class, which on the first setup
            // leaves the native vtable unpatched.
            SetupVTables((GetType().FullName == "SpoutDX.IViewObjectEx"));
        }

        ~IViewObjectEx()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Suppressing finalization stops the finalizer from repeating the cleanup; a repeat would
        /// return early anyway because __Instance is zeroed.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.IViewObjectEx __dummy;
            // Unregistered first, so a later native call on this address throws in __GetInstance
            // instead of reaching freed memory.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
            {
                ((global::SpoutDX.IViewObjectEx.__Internal*) __Instance)->vfptr_IUnknown = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Static so the delegate, and the function pointer taken from it, stay alive for as long
        /// as the table copy may call it.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr_uintPtr _GetViewStatusDelegateInstance;

        private static int _GetViewStatusDelegateHook(IntPtr __instance, uint* pdwStatus)
        {
            // ref *pdwStatus makes the override write the status directly into the native caller's
            // variable.
            return __GetInstance(__instance).GetViewStatus(ref *pdwStatus);
        }

        public abstract int GetViewStatus(ref uint pdwStatus);

        protected CppSharp.Runtime.VTables __vtables;

        internal virtual unsafe global::CppSharp.Runtime.VTables __VTables
        {
            get
            {
                // Seeds the tables from the block's current vtable pointer when none have been
                // assigned.
                if (__vtables.IsEmpty)
                    __vtables.Tables = new global::System.IntPtr[] { ((global::SpoutDX.IViewObjectEx.__Internal*) __Instance)->vfptr_IUnknown };
                return __vtables;
            }
            set
            {
                __vtables = value;
            }
        }

        /// <summary>
        /// Does nothing unless the current tables are marked transient; otherwise takes the shared
        /// tables from the loader.
        /// </summary>
        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (!__VTables.IsTransient)
                return;
            __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        internal static class VTableLoader
        {
            static readonly unsafe global::System.IntPtr*[] ManagedVTables;
            static readonly global::System.IntPtr[] Thunks;
            static global::CppSharp.Runtime.VTables VTables;
            /// <summary>
            /// Declared volatile so the unlocked check reads the flag set inside the lock.
            /// </summary>
            static volatile bool initialized = false;
            static readonly global::System.Collections.Generic.List<global::CppSharp.Runtime.SafeUnmanagedMemoryHandle>
                SafeHandles = new global::System.Collections.Generic.List<global::CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            static unsafe VTableLoader()
            {
                ManagedVTables = new global::System.IntPtr*[1];
                Thunks = new global::System.IntPtr[1];
                global::SpoutDX.IViewObjectEx._GetViewStatusDelegateInstance += global::SpoutDX.IViewObjectEx._GetViewStatusDelegateHook;
                Thunks[0] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IViewObjectEx._GetViewStatusDelegateInstance);
            }

            public static unsafe global::CppSharp.Runtime.VTables SetupVTables(global::System.IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new global::System.IntPtr[] { ((global::SpoutDX.IViewObjectEx.__Internal*) instance)->vfptr_IUnknown };
                            VTables.Methods = new global::System.Delegate[1][];
                            // Copies 15 entries of the native table, so every slot except 11 still
                            // calls native code.
                            ManagedVTables[0] = global::CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 15);
                            ManagedVTables[0][11] = Thunks[0];
                            VTables.Methods[0] = new global::System.Delegate[15];
                            initialized = true;
                            // Only the first call can return before patching; afterwards the flag
                            // is ignored.
                            if (destructorOnly)
                                return VTables;
                        }
                    }
                ((global::SpoutDX.IViewObjectEx.__Internal*) instance)->vfptr_IUnknown = (global::System.IntPtr) ManagedVTables[0];
                return VTables;
            }
        }
    }
}
