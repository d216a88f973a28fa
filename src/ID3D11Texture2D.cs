/*
 * Provides the managed side of a native 2D texture object, seen only through its leading vtable
 * pointer, and lets managed subclasses answer native calls to GetDesc. VTableLoader builds a copy
 * of the native vtable once per process, with slot 10 pointing to a thunk for
 * _GetDescDelegateHook. SetupVTables points an instance at that copy. A native call through that
 * slot then finds the registered wrapper for the pointer and calls its GetDesc override with a
 * borrowed descriptor wrapper. Dispose restores the saved original vtable pointer before freeing
 * an owned block.
 */
namespace SpoutDX
{
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using __IntPtr = global::System.IntPtr;
    using System;
    using System.Runtime.InteropServices;
    
    public abstract unsafe class ID3D11Texture2D : global::System.IDisposable
    {    
        /// <summary>
        /// The object is modelled only by its first field, the vtable pointer, which occupies all 8
        /// bytes.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;
        }
        
        public abstract void GetDesc(global::SpoutDX.D3D11TEXTURE2D_DESC pDesc);

        public global::System.IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;
        /// <summary>
        /// Keeping the delegate in a static field keeps it reachable, which the function pointer
        /// taken from it in Thunks[0] needs in order to remain valid.
        /// </summary>
        private static global::SpoutDX.Delegates.Action___IntPtr___IntPtr _GetDescDelegateInstance;
        
        /// <summary>
        /// The returned object is of the concrete ID3D11Texture2DInternal type, since this class is
        /// abstract.
        /// </summary>
        internal static ID3D11Texture2D __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ID3D11Texture2DInternal(native.ToPointer(), skipVTables);
        }
        
        internal static ID3D11Texture2D __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var __result0))
                return __result0;
            var __result1 = ID3D11Texture2D.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = __result1;
            return __result1;
        }
        
        /// <summary>
        /// Used on the native-call path: it throws when no wrapper is registered for the pointer,
        /// and it patches the vtable only for owned instances.
        /// </summary>
        internal static ID3D11Texture2D __GetInstance(global::System.IntPtr native)
        {
            if (!NativeToManagedMap.TryGetValue(native, out var __result0))
                throw new global::System.Exception("No managed instance was found");
            if (__result0.__ownsNativeInstance)
                __result0.SetupVTables();
            return __result0;
        }
        
        internal static ID3D11Texture2D __CreateInstance(ID3D11Texture2D.__Internal native, bool skipVTables = false)
        {
            return new ID3D11Texture2DInternal(native, skipVTables);
        }
        
        protected ID3D11Texture2D(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        ~ID3D11Texture2D()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ID3D11Texture2D> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ID3D11Texture2D>();
        
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ID3D11Texture2D __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
            {
                ((IntPtr*) __Instance)[0] = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }
        internal static class VTableLoader
        {
            /// <summary>
            /// Marked volatile so that the unlocked first check sees the value written inside the
            /// lock.
            /// </summary>
            private static volatile bool initialized = false;
            
            private static readonly IntPtr*[] ManagedVTables = new IntPtr*[1];
            
            private static readonly IntPtr[] Thunks = new IntPtr[1];
            
            private static CppSharp.Runtime.VTables VTables = new CppSharp.Runtime.VTables();
            
            private static readonly System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();
            
            /// <summary>
            /// Adding to the still-null static field simply assigns the hook, and its function
            /// pointer becomes the only thunk.
            /// </summary>
            static VTableLoader()
            {
                ID3D11Texture2D._GetDescDelegateInstance += _GetDescDelegateHook;
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(ID3D11Texture2D._GetDescDelegateInstance);
            }
            
            public static unsafe CppSharp.Runtime.VTables SetupVTables(IntPtr instance, bool destructorOnly = false)
            {
                // Double-checked locking builds the table once, from the first instance passed in,
                // and later instances reuse it.
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new IntPtr[1];
                            // Keeps the first instance's original vtable pointer as Tables[0],
                            // which is the value Dispose writes back.
                            VTables.Tables[0] = *(((IntPtr*) instance.ToPointer() + 0));

                            VTables.Methods = new Delegate[1][];
                            // Clones 11 slots of the native table and then replaces slot 10 with
                            // the thunk, so calls through that slot reach the managed hook while
                            // the other slots keep their cloned entries.
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 11);
                            ManagedVTables[0][10] = Thunks[0];
                            
                            VTables.Methods[0] = new Delegate[11];
                            initialized = true;
                            
                            // Only the initializing call can return here before patching, which
                            // leaves that instance on its native vtable; later calls patch it
                            // regardless of destructorOnly.
                            if (destructorOnly)
                                return VTables;
                        }
                    }
                }
                *(((IntPtr*) instance.ToPointer() + 0)) = (IntPtr) ManagedVTables[0];
                return VTables;
            }
        }
        
        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                // On first access this captures the instance's current vtable pointer, and
                // SetupVTables reads it before patching.
                if (__vtables.IsEmpty)
                {
                    __vtables.Tables = new IntPtr[]{ *(((IntPtr*) __Instance + 0)) };
                }

                return __vtables;
            }

            set
            {
                __vtables = value;
            }
        }
        
        protected CppSharp.Runtime.VTables __vtables;
        
        /// <summary>
        /// Only a transient table is replaced; afterwards __VTables is the loader's shared object,
        /// whose Tables[0] holds the first instance's original pointer.
        /// </summary>
        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
        }
        
        /// <summary>
        /// The pDesc wrapper is neither saved nor owning, so the override works on the caller's
        /// memory and disposing that wrapper frees nothing.
        /// </summary>
        private static void _GetDescDelegateHook(IntPtr __instance, IntPtr pDesc)
        {
            var __target = __GetInstance(__instance);
            __target.GetDesc(global::SpoutDX.D3D11TEXTURE2D_DESC.__GetOrCreateInstance(pDesc, false));
        }
    }
}
