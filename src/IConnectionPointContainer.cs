/*
 * Wraps a native object so that native calls to slot 3 of its vtable run a managed override of
 * EnumConnectionPoints. An owned instance is allocated, registered by address in
 * NativeToManagedMap, and built by the native constructor. Its vtable pointer is then replaced
 * with one 5-entry cloned table that every owned instance shares. The hook resolves the managed
 * object from the native this pointer before calling the override. Wrappers made from existing
 * pointers neither register by default nor patch anything.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    public abstract unsafe class IConnectionPointContainer : IDisposable
    {
        /// <summary>
        /// The struct holds just the vtable pointer, 8 bytes in a 64-bit process, and that is the
        /// amount the owning constructor allocates.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IConnectionPointContainer@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// This flag marks blocks this object allocated. Only those have their vtable restored and
        /// their memory freed by Dispose, and only those go through SetupVTables again in
        /// __GetInstance.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static IConnectionPointContainer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IConnectionPointContainerInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// A zero address gives null, and an existing map entry is returned as is. A new non-owning
        /// wrapper is stored in the map only if saveInstance is true.
        /// </summary>
        internal static IConnectionPointContainer __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            IConnectionPointContainer managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                    return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// This throws when the address has no registered managed object, for example after that
        /// object's Dispose removed it.
        /// </summary>
        internal static IConnectionPointContainer __GetInstance(global::System.IntPtr native)
        {
            IConnectionPointContainer managed;
            if (!NativeToManagedMap.TryGetValue(native, out managed))
                throw new global::System.Exception("No managed instance was found");

            if (managed.__ownsNativeInstance)
                managed.SetupVTables();
            return managed;
        }

        internal static IConnectionPointContainer __CreateInstance(IConnectionPointContainer.__Internal native, bool skipVTables = false)
        {
            return new IConnectionPointContainerInternal(native, skipVTables);
        }

        /// <summary>
        /// The address is kept without ownership, registration or vtable changes, and a null
        /// pointer leaves __Instance zero.
        /// </summary>
        protected IConnectionPointContainer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        protected IConnectionPointContainer()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IConnectionPointContainer.__Internal));
            __ownsNativeInstance = true;
            // The map entry must exist before the vtable swap installs the thunk, since the hook
            // finds this object only through the map.
            NativeToManagedMap[__Instance] = this;
            // This call must precede SetupVTables, which reads and clones the vtable pointer the
            // native constructor leaves at offset 0.
            __Internal.ctor(__Instance);
            // The flag is false for any derived type whose full name differs from
            // SpoutDX.IConnectionPointContainer, so the cloned table gets installed.
            SetupVTables(GetType().FullName == "SpoutDX.IConnectionPointContainer");
        }

        ~IConnectionPointContainer()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A second call finds __Instance zero and returns. Otherwise the address is unregistered,
        /// and an owned block gets the recorded vtable pointer written back before it is freed.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            IConnectionPointContainer __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
            {
                ((__Internal*) __Instance)->vfptr_IUnknown = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// ppEnum is read as a pointer to an interface pointer. When it is nonzero, the pointer
        /// stored at it is dereferenced and wrapped without being saved in the map; when it is
        /// zero, the override receives null.
        /// </summary>
        private static int _EnumConnectionPointsDelegateHook(IntPtr __instance, IntPtr ppEnum)
        {
            var __target = __GetInstance(__instance);
            var __ppEnum = IEnumConnectionPoints.__GetOrCreateInstance(ppEnum == IntPtr.Zero ? IntPtr.Zero : new global::System.IntPtr((void*) *(IntPtr*) ppEnum), saveInstance: false, skipVTables: false);
            return __target.EnumConnectionPoints(__ppEnum);
        }

        public abstract int EnumConnectionPoints(IEnumConnectionPoints ppEnum);

        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr _EnumConnectionPointsDelegateInstance;

        protected CppSharp.Runtime.VTables __vtables;

        /// <summary>
        /// An empty value is filled with the vtable pointer currently at offset 0. SetupVTables
        /// swaps in the loader's shared value while the current one is transient.
        /// </summary>
        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                    __vtables.Tables = new IntPtr[] { *(IntPtr*)(__Instance + 0) };
                return __vtables;
            }

            set
            {
                __vtables = value;
            }
        }

        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        /// <summary>
        /// Native addresses are the keys, and this map is shared across threads and across every
        /// instance of this type.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IConnectionPointContainer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IConnectionPointContainer>();

        internal static class VTableLoader
        {
            private static volatile bool initialized;

            /// <summary>
            /// This one slot holds the cloned table that all owned instances point to, and the
            /// array also serves as the lock for first-time setup.
            /// </summary>
            private static readonly IntPtr*[] ManagedVTables = new IntPtr*[1];

            private static readonly IntPtr[] Thunks = new IntPtr[1];

            private static CppSharp.Runtime.VTables VTables;

            private static readonly global::System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new global::System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            static VTableLoader()
            {
                global::SpoutDX.IConnectionPointContainer._EnumConnectionPointsDelegateInstance += _EnumConnectionPointsDelegateHook;
                // The delegate field assigned just above keeps the delegate alive, so the
                // resulting function pointer stays callable.
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IConnectionPointContainer._EnumConnectionPointsDelegateInstance);
            }

            /// <remarks>Thread-safe method</remarks>
            public static CppSharp.Runtime.VTables SetupVTables(IntPtr instance, bool destructorOnly = false)
            {
                // Perf. win to avoid taking a lock in most cases as each managed type have their own copy.
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            // This records the vtable pointer of whichever instance initializes
                            // first, and every instance then shares it for restoring on Dispose.
                            VTables.Tables = new IntPtr[] { *(IntPtr*)(instance + 0) };
                            VTables.Methods = new Delegate[1][];

                            // Five entries are cloned, and only entry 3 is replaced below. The
                            // rest still reach the native implementations.
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 5);

                            {
                                ManagedVTables[0][ 3 ] = Thunks[0];
                            }

                            {
                                VTables.Methods[0] = new Delegate[5];
                            }
                            // The flag is volatile and set last, so a thread that sees it true
                            // also sees the finished table.
                            initialized = true;

                            // This early return skips patching only on the initializing call.
                            // Later calls always install the cloned table.
                            if (destructorOnly)
                                return VTables;
                        }
                    }
                }

                *(void**)(instance + 0) = ManagedVTables[0];

                return VTables;
            }
        }
    }
}
