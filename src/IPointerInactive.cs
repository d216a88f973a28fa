/*
 * Wraps a native block whose only field is a table pointer and routes one table slot back into
 * managed code. An owned 8-byte block gets that pointer swapped for a shared clone of six entries,
 * and in that clone only slot 3 calls a managed thunk. A native call through slot 3 reaches the
 * static hook. The hook finds the wrapper by its native address in NativeToManagedMap and forwards
 * to GetActivationPolicy with a reference to the native uint. Construction registers the block
 * before the swap, and Dispose unregisters it, restores the saved table and frees the memory.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Runtime.InteropServices;
    using global::SpoutDX.Delegates;
    using global::System.Collections.Concurrent;
    
    /// <summary>
    /// Native wrapper.
    /// </summary>
    public unsafe abstract partial class IPointerInactive : IDisposable
    {
        /// <summary>
        /// Native constructor, run on the block the parameterless constructor has just allocated.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0IPointerInactive@@QEAA@XZ")]
        internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
        
        /// <summary>
        /// A single 8-byte field at offset 0, the table pointer that the setup code reads and
        /// replaces.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;
        }
        
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Set only when this class allocated the block; it governs freeing in Dispose and the
        /// re-setup in __GetInstance.
        /// </summary>
        protected bool __ownsNativeInstance;
        
        internal static IPointerInactive __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPointerInactiveInternal((IPointerInactiveInternal.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// A zero pointer gives null; an unregistered pointer gives a fresh non-owning wrapper that
        /// is stored only when saveInstance is true.
        /// </summary>
        internal static IPointerInactive __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            IPointerInactive ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// Throws if the address was never registered, so the hook below can only serve objects
        /// still in the map.
        /// </summary>
        internal static IPointerInactive __GetInstance(global::System.IntPtr native)
        {

            IPointerInactive ret;
            if (!NativeToManagedMap.TryGetValue(native, out ret))
                throw new global::System.Exception("No managed instance was found");

            if (ret.__ownsNativeInstance)
                ret.SetupVTables();
            return ret;
        }

        internal static IPointerInactive __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IPointerInactiveInternal(native, skipVTables);
        }

        protected IPointerInactive(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// The block is registered before ctor and SetupVTables run, so the hook can resolve it as
        /// soon as the managed table is in place.
        /// </summary>
        protected IPointerInactive()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IPointerInactive.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            ctor((__Instance));
            SetupVTables(GetType().FullName == "SpoutDX.IPointerInactive");
        }

        ~IPointerInactive()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns early once __Instance is zero. Otherwise it unregisters the block and, for owned
        /// blocks, writes back the saved table pointer before freeing the 8 bytes.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            IPointerInactive __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
            {
                *((global::System.IntPtr*) (__Instance + 0)) = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = global::System.IntPtr.Zero;
        }

        /// <summary>
        /// On first use, captures the pointer at offset 0 before any swap; Dispose later restores
        /// the value held in Tables[0].
        /// </summary>
        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                    __vtables.Tables = new global::System.IntPtr[]{ *((global::System.IntPtr*) (__Instance + 0)) };
                return __vtables;
            }
            set { __vtables = value; }
        }
        protected CppSharp.Runtime.VTables __vtables;

        
        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
        }
        
        /// <summary>
        /// A static field keeps the hook delegate alive, so the function pointer stored in
        /// Thunks[0] stays valid.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr_uintPtr _GetActivationPolicyDelegateInstance;
        
        static internal readonly ConcurrentDictionary<IntPtr, IPointerInactive> NativeToManagedMap = new ConcurrentDictionary<IntPtr, IPointerInactive>();
        
        static internal class VTableLoader
        {
            private static volatile bool initialized;
            
            private readonly static IntPtr*[] ManagedVTables = new IntPtr*[1];
            
            /// <summary>
            /// Holds one thunk only, which is placed into slot 3 of the clone.
            /// </summary>
            private readonly static IntPtr[] Thunks = new IntPtr[1];

            private static CppSharp.Runtime.VTables VTables;
            
            private static readonly System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>
                SafeHandles = new System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();
            
            static VTableLoader()
            {
                _GetActivationPolicyDelegateInstance += _GetActivationPolicyDelegateHook;
                

                Thunks[0] = Marshal.GetFunctionPointerForDelegate(
                    IPointerInactive._GetActivationPolicyDelegateInstance);
            }
            
            /// <summary>
            /// The first caller clones 6 entries of its block's native table and sets slot 3 to the
            /// thunk, so slots 0 to 2 and 4 to 5 keep native entries. Each caller then has its
            /// block pointed at that clone.
            /// </summary>
            public static CppSharp.Runtime.VTables SetupVTables(IntPtr instance,
                bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new IntPtr[] { *(IntPtr*) (instance + 0) };
                            VTables.Methods = new Delegate[1][];
                            
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(
                                SafeHandles, instance, 0, 6);
                            ManagedVTables[0][3] =  Thunks[0];
                            VTables.Methods[0] = new Delegate[6];
                            initialized = true;
                            if (destructorOnly) return VTables;
                        }
                    }
                }
                        *((void**) (instance + 0)) = ManagedVTables[0];
                return VTables;
            }
        }
        
        /// <summary>
        /// The override writes into the native uint through the ref, and its int result is returned
        /// unchanged to the native caller.
        /// </summary>
        private static int _GetActivationPolicyDelegateHook(IntPtr __instance, uint* pdwPolicy)
        {
            var __target = __GetInstance(__instance);
            return __target.GetActivationPolicy(ref *pdwPolicy);
        }

        public abstract int GetActivationPolicy(ref uint pdwPolicy);
    }
}
