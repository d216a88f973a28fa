/*
 * Lets managed subclasses stand in for a native IConnectionPoint object whose first word is a
 * table pointer. A subclass built with the parameterless constructor gets its own native memory,
 * registers itself in NativeToManagedMap under that address, and then has its table pointer
 * swapped for a shared copy in which three slots lead to static hooks. When native code calls
 * through one of those slots, the hook finds the managed object by the address the call was made
 * on and forwards to the abstract method. Wrappers built over an existing pointer neither own nor
 * register it. Dispose removes the map entry and, for owned memory, puts the native table pointer
 * back before freeing it.
 */
namespace SpoutDX
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Security;
    using CppSharp.Runtime;

    public abstract unsafe class IConnectionPoint : IDisposable
    {
        /// <summary>
        /// The native layout is one 8-byte table pointer; the imported constructor runs the native
        /// constructor on memory the caller supplies.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IConnectionPoint@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr instance);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;
        /// <summary>
        /// The hook delegates live in static fields so that the function pointers taken from them
        /// in VTableLoader stay callable for as long as native code may use them.
        /// </summary>
        private static Delegates.Func_int___IntPtr___IntPtr _GetConnectionPointContainerDelegateInstance;

        private static Delegates.Func_int___IntPtr_uint _UnadviseDelegateInstance;

        private static Delegates.Func_int___IntPtr___IntPtr _EnumConnectionsDelegateInstance;

        protected CppSharp.Runtime.VTables __vtables = new CppSharp.Runtime.VTables();

        internal static IConnectionPoint __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IConnectionPointInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for a zero pointer and the registered wrapper if there is one. Otherwise it
        /// builds a new non-owning wrapper and adds it to the map only when saveInstance is true,
        /// so two unsaved lookups of one address give two distinct objects.
        /// </summary>
        internal static IConnectionPoint __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            IConnectionPoint managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;

            managed = IConnectionPoint.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = managed;
            return managed;
        }

        /// <summary>
        /// Used by the hooks, so the native address must already be registered; this holds for
        /// objects made with the parameterless constructor and for saved lookups, and any other
        /// address throws. Owned instances run SetupVTables again before the call is forwarded.
        /// </summary>
        internal static IConnectionPoint __GetInstance(IntPtr native)
        {
            IConnectionPoint managed;
            if (!NativeToManagedMap.TryGetValue(native, out managed))
                throw new global::System.Exception("No managed instance was found");
    
            if (managed.__ownsNativeInstance)
                managed.SetupVTables(false);
    
            return managed;
        }

        /// <summary>
        /// Maps native addresses to wrappers. Entries are added by the owning constructor or a
        /// saved lookup and removed in Dispose.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, IConnectionPoint> NativeToManagedMap = new ConcurrentDictionary<IntPtr, IConnectionPoint>();

        internal static IConnectionPoint __CreateInstance(IConnectionPoint.__Internal native, bool skipVTables = false)
        {
            return new IConnectionPointInternal(native, skipVTables);
        }

        /// <summary>
        /// Wraps an existing native object without owning or registering it. A null pointer leaves
        /// __Instance at zero, so a later Dispose does nothing.
        /// </summary>
        protected IConnectionPoint(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// The map entry is added before the native constructor and the table swap run, so it is
        /// already in place before any hook can be reached through this object.
        /// </summary>
        protected IConnectionPoint()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IConnectionPoint.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            global::SpoutDX.IConnectionPoint.__Internal.ctor(__Instance);
            // destructorOnly is true only when the runtime type name is exactly
            // SpoutDX.IConnectionPoint.
            SetupVTables(GetType().FullName == "SpoutDX.IConnectionPoint");
        }

        ~IConnectionPoint()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The zero check makes repeated calls harmless, because the first call clears __Instance.
        /// Neither disposing nor callNativeDtor changes what happens here.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            IConnectionPoint __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // For owned memory the first word is reset to Tables[0], the native table pointer
            // recorded before the managed copy was installed, and only then is the block freed.
            if (__ownsNativeInstance)
            {
                ((global::SpoutDX.IConnectionPoint.__Internal*) __Instance)->vfptr_IUnknown = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// ppCPC is only read. The managed method gets a wrapper over the pointer stored there, or
        /// null when ppCPC or that pointer is zero, and its int result goes back to the native
        /// caller unchanged.
        /// </summary>
        private static int _GetConnectionPointContainerDelegateHook(global::System.IntPtr __instance, global::System.IntPtr ppCPC)
        {
            var __ret = __GetInstance(__instance).GetConnectionPointContainer(global::SpoutDX.IConnectionPointContainer.__GetOrCreateInstance((ppCPC == IntPtr.Zero ? IntPtr.Zero : *(global::System.IntPtr*) ppCPC), saveInstance: false));
            return __ret;
        }

        public abstract int GetConnectionPointContainer(global::SpoutDX.IConnectionPointContainer ppCPC);

        private static int _UnadviseDelegateHook(global::System.IntPtr __instance, uint dwCookie)
        {
            var __ret = __GetInstance(__instance).Unadvise(dwCookie);
            return __ret;
        }

        public abstract int Unadvise(uint dwCookie);

        private static int _EnumConnectionsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr ppEnum)
        {
            var __ret = __GetInstance(__instance).EnumConnections(global::SpoutDX.IEnumConnections.__GetOrCreateInstance((ppEnum == IntPtr.Zero ? IntPtr.Zero : *(global::System.IntPtr*) ppEnum), saveInstance: false));
            return __ret;
        }

        public abstract int EnumConnections(global::SpoutDX.IEnumConnections ppEnum);

        /// <summary>
        /// If no tables are recorded yet, the first read captures the instance's current table
        /// pointer as Tables[0]. Dispose relies on that slot holding the pointer it restores.
        /// </summary>
        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                    __vtables.Tables = new IntPtr[]{((global::SpoutDX.IConnectionPoint.__Internal*) __Instance)->vfptr_IUnknown};
                return __vtables;
            }
            set
            {
                __vtables = value;
            }
        }

        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient) {
                __VTables = IConnectionPoint.VTableLoader.SetupVTables(__Instance, destructorOnly);
            }
        }

        internal static class VTableLoader
        {
            private static volatile bool initialized;

            /// <summary>
            /// Every instance of this type shares one table copy, and this array also serves as the
            /// lock object.
            /// </summary>
            private static readonly System.IntPtr*[] ManagedVTables = new System.IntPtr*[1];

            private static readonly System.IntPtr[] Thunks = new System.IntPtr[3];

            /// <summary>
            /// Tables[0] holds the native table pointer of the first instance that was set up. It
            /// is returned to every caller, so each Dispose restores that same pointer.
            /// </summary>
            private static CppSharp.Runtime.VTables VTables;

            private static readonly global::System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new global::System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            static VTableLoader()
            {
                _GetConnectionPointContainerDelegateInstance += _GetConnectionPointContainerDelegateHook;
                _UnadviseDelegateInstance += _UnadviseDelegateHook;
                _EnumConnectionsDelegateInstance += _EnumConnectionsDelegateHook;
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetConnectionPointContainerDelegateInstance);
                Thunks[1] = Marshal.GetFunctionPointerForDelegate(_UnadviseDelegateInstance);
                Thunks[2] = Marshal.GetFunctionPointerForDelegate(_EnumConnectionsDelegateInstance);
            }

            /// <summary>
            /// Uses double-checked initialization: the volatile flag is read outside the lock and
            /// again inside, so only one thread builds the copy. The first call records the native
            /// pointer, copies 8 slots and overwrites slots 4, 6 and 7 with the
            /// GetConnectionPointContainer, Unadvise and EnumConnections hooks, while the other
            /// slots keep their native entries. destructorOnly matters only on that first call;
            /// every later call writes the managed copy into the instance's first word.
            /// </summary>
            public static CppSharp.Runtime.VTables SetupVTables(global::System.IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new IntPtr[]{(*(global::System.IntPtr*) instance)};
                            VTables.Methods = new Delegate[1][];
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 8);
                            ManagedVTables[0][ 4] = Thunks[0];
                            ManagedVTables[0][ 6] = Thunks[1];
                            ManagedVTables[0][ 7] = Thunks[2];
                            VTables.Methods[0] = new Delegate[8];
                            initialized = true;
                            if (destructorOnly)
                                return VTables;
                        }
                    }
                }
                (*(global::System.IntPtr*) instance) = (IntPtr) ManagedVTables[0];
                return VTables;
            }
        }
    }
}
