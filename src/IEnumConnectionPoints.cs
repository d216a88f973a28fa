/*
 * Lets a managed subclass act as a native enumerator of connection-point objects. An owned
 * instance gets its own native memory, is entered in NativeToManagedMap under that address, and
 * has its table pointer replaced by a shared copy whose slots 3 to 6 lead to static hooks for
 * Next, Skip, Reset and Clone. Native calls through those slots find the managed object by the
 * address they were made on and forward to the abstract methods, turning pointer arguments into
 * wrappers. Wrappers built over an existing pointer neither own nor register it. Dispose
 * unregisters the object and, for owned memory, restores the native table pointer before freeing
 * it.
 */
namespace SpoutDX
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Security;
    using CppSharp.Runtime;

    public abstract unsafe partial class IEnumConnectionPoints : IDisposable
    {
        /// <summary>
        /// One 8-byte table pointer is the whole native layout. The native constructor is imported
        /// to initialize memory that this class allocates.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IEnumConnectionPoints@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr instance);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;
        /// <summary>
        /// These four delegates stay referenced from static fields so the unmanaged function
        /// pointers made from them remain valid while native tables point at them.
        /// </summary>
        private static Delegates.Func_int___IntPtr_uint___IntPtr_uintPtr _NextDelegateInstance;

        private static Delegates.Func_int___IntPtr_uint _SkipDelegateInstance;

        private static Delegates.Func_int___IntPtr _ResetDelegateInstance;

        private static Delegates.Func_int___IntPtr___IntPtr _CloneDelegateInstance;

        protected CppSharp.Runtime.VTables __vtables = new CppSharp.Runtime.VTables();

        internal static IEnumConnectionPoints __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IEnumConnectionPointsInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// A zero pointer gives null and a registered address gives its existing wrapper. Anything
        /// else gets a fresh wrapper that does not own the memory and is cached only when
        /// saveInstance is true.
        /// </summary>
        internal static IEnumConnectionPoints __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            IEnumConnectionPoints managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;

            managed = IEnumConnectionPoints.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = managed;
            return managed;
        }

        /// <summary>
        /// Hooks reach managed code only through here, so an address that was never registered
        /// throws instead of being wrapped. For owned instances, SetupVTables runs again before the
        /// call goes through.
        /// </summary>
        internal static IEnumConnectionPoints __GetInstance(IntPtr native)
        {
            IEnumConnectionPoints managed;
            if (!NativeToManagedMap.TryGetValue(native, out managed))
                throw new global::System.Exception("No managed instance was found");
    
            if (managed.__ownsNativeInstance)
                managed.SetupVTables(false);
    
            return managed;
        }

        /// <summary>
        /// Entries come from the owning constructor or a saved lookup and are removed in Dispose.
        /// No other step adds or removes them.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, IEnumConnectionPoints> NativeToManagedMap = new ConcurrentDictionary<IntPtr, IEnumConnectionPoints>();

        internal static IEnumConnectionPoints __CreateInstance(IEnumConnectionPoints.__Internal native, bool skipVTables = false)
        {
            return new IEnumConnectionPointsInternal(native, skipVTables);
        }

        /// <summary>
        /// Borrows an existing native object without registering it. A null pointer leaves
        /// __Instance at zero, which makes Dispose a no-op.
        /// </summary>
        protected IEnumConnectionPoints(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// The object is registered before the native constructor runs and before its table is
        /// replaced, so the address already resolves when a hook first fires.
        /// </summary>
        protected IEnumConnectionPoints()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IEnumConnectionPoints.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            global::SpoutDX.IEnumConnectionPoints.__Internal.ctor(__Instance);
            // The type-name check passes true only for the exact base type, which keeps its native
            // table pointer; subclasses get the thunks installed now.
            SetupVTables(GetType().FullName == "SpoutDX.IEnumConnectionPoints");
        }

        ~IEnumConnectionPoints()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Once __Instance is zero, further calls return at once. The two flag parameters are not
        /// consulted in the body.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            IEnumConnectionPoints __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Before freeing owned memory, its first word gets back the recorded native table
            // pointer from Tables[0].
            if (__ownsNativeInstance)
            {
                ((global::SpoutDX.IEnumConnectionPoints.__Internal*) __Instance)->vfptr_IUnknown = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// pcFetched is passed by reference straight into Next, so the count Next writes lands in
        /// the native caller's variable. ppCP is only read, and Next gets a wrapper over the
        /// pointer stored there, or null when either pointer is zero.
        /// </summary>
        private static int _NextDelegateHook(global::System.IntPtr __instance, uint cConnections, global::System.IntPtr ppCP, uint* pcFetched)
        {
            var __ret = __GetInstance(__instance).Next(cConnections, global::SpoutDX.IConnectionPoint.__GetOrCreateInstance((ppCP == IntPtr.Zero ? IntPtr.Zero : *(global::System.IntPtr*) ppCP), saveInstance: false), ref *pcFetched);
            return __ret;
        }

        public abstract int Next(uint cConnections, global::SpoutDX.IConnectionPoint ppCP, ref uint pcFetched);

        /// <summary>
        /// Skip and Reset pass their arguments through unchanged and return the managed result as
        /// it is.
        /// </summary>
        private static int _SkipDelegateHook(global::System.IntPtr __instance, uint cConnections)
        {
            var __ret = __GetInstance(__instance).Skip(cConnections);
            return __ret;
        }

        public abstract int Skip(uint cConnections);

        private static int _ResetDelegateHook(global::System.IntPtr __instance)
        {
            var __ret = __GetInstance(__instance).Reset();
            return __ret;
        }

        public abstract int Reset();

        private static int _CloneDelegateHook(global::System.IntPtr __instance, global::System.IntPtr ppEnum)
        {
            // A null ppEnum gives Clone a null argument; otherwise an uncached wrapper over the
            // pointed-to enumerator. The enumerator Clone leaves there is written back.
            var __ppEnum = global::SpoutDX.IEnumConnectionPoints.__GetOrCreateInstance((ppEnum == IntPtr.Zero ? IntPtr.Zero : *(global::System.IntPtr*) ppEnum), saveInstance: false);
            var __ret = __GetInstance(__instance).Clone(ref __ppEnum);
            // The write is skipped when ppEnum itself is zero. If Clone sets the reference to
            // null, zero is stored; otherwise the wrapper's native address is stored.
            if (ppEnum != IntPtr.Zero)
                *(global::System.IntPtr*) ppEnum = __ppEnum == null ? IntPtr.Zero : __ppEnum.__Instance;
            return __ret;
        }

        public abstract int Clone(ref global::SpoutDX.IEnumConnectionPoints ppEnum);

        /// <summary>
        /// When nothing is recorded yet, the getter takes the instance's present table pointer as
        /// Tables[0], which is the value Dispose later writes back.
        /// </summary>
        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                    __vtables.Tables = new IntPtr[]{((global::SpoutDX.IEnumConnectionPoints.__Internal*) __Instance)->vfptr_IUnknown};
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
                __VTables = IEnumConnectionPoints.VTableLoader.SetupVTables(__Instance, destructorOnly);
            }
        }

        internal static class VTableLoader
        {
            private static volatile bool initialized;

            /// <summary>
            /// There is a single managed table for all instances of this type, and the array that
            /// holds it is also what the initialization locks on.
            /// </summary>
            private static readonly System.IntPtr*[] ManagedVTables = new System.IntPtr*[1];

            private static readonly System.IntPtr[] Thunks = new System.IntPtr[4];

            /// <summary>
            /// Holds the native table pointer of the first instance set up. It is shared and
            /// returned to every caller.
            /// </summary>
            private static CppSharp.Runtime.VTables VTables;

            private static readonly global::System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new global::System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            static VTableLoader()
            {
                _NextDelegateInstance += _NextDelegateHook;
                _SkipDelegateInstance += _SkipDelegateHook;
                _ResetDelegateInstance += _ResetDelegateHook;
                _CloneDelegateInstance += _CloneDelegateHook;
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(_NextDelegateInstance);
                Thunks[1] = Marshal.GetFunctionPointerForDelegate(_SkipDelegateInstance);
                Thunks[2] = Marshal.GetFunctionPointerForDelegate(_ResetDelegateInstance);
                Thunks[3] = Marshal.GetFunctionPointerForDelegate(_CloneDelegateInstance);
            }

            /// <summary>
            /// Only the first call, under the lock with the volatile flag checked again, records
            /// the native table pointer and copies 7 slots. Slots 3, 4, 5 and 6 become the Next,
            /// Skip, Reset and Clone hooks, while slots 0 to 2 stay native. The destructorOnly
            /// early return exists only on that path; afterwards each call stores the shared copy
            /// into the instance's first word, so every owned instance of this type points at one
            /// table.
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
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 7);
                            ManagedVTables[0][ 3] = Thunks[0];
                            ManagedVTables[0][ 4] = Thunks[1];
                            ManagedVTables[0][ 5] = Thunks[2];
                            ManagedVTables[0][ 6] = Thunks[3];
                            VTables.Methods[0] = new Delegate[7];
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
