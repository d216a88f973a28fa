/*
 * Lets managed subclasses serve four methods of a native object whose only mirrored field is its
 * table pointer. A wrapper created in managed code allocates that pointer-sized block and runs the
 * native constructor. It then swaps in one managed table shared process-wide, with thunks in slots
 * 3, 4, 8 and 9. When native code calls one of those slots, the hook looks the object's address up
 * in NativeToManagedMap and calls the subclass method. Disposing removes the map entry and
 * releases the block only if this wrapper allocated it.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1049:TypesThatOwnNativeResourcesShouldBeDisposable")]
    public unsafe abstract class IOleControlSite : IDisposable
    {
        /// <summary>
        /// Eight bytes, holding only the table pointer that native dispatch reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IOleControlSite@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
        }

        public IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Builds an IOleControlSiteInternal over memory the caller keeps; the new wrapper is
        /// neither owner nor registered.
        /// </summary>
        internal static IOleControlSite __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IOleControlSiteInternal((IOleControlSite.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for address zero and an already-mapped wrapper unchanged. Otherwise it
        /// creates a fresh wrapper, and stores it in the map only if saveInstance is set.
        /// </summary>
        internal static IOleControlSite __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// Every hook goes through here; an address missing from the map throws instead of
        /// returning null. Owned instances pass through SetupVTables again, which is a no-op unless
        /// the recorded tables are transient.
        /// </summary>
        internal static IOleControlSite __GetInstance(global::System.IntPtr native)
        {
            if (!NativeToManagedMap.TryGetValue(native, out var managed))
                throw new global::System.Exception("No managed instance was found");

            if (managed.__ownsNativeInstance)
                managed.SetupVTables();

            return managed;
        }

        internal static IOleControlSite __CreateInstance(IOleControlSite.__Internal native, bool skipVTables = false)
        {
            return new IOleControlSiteInternal(native, skipVTables);
        }

        /// <summary>
        /// For foreign memory: null leaves __Instance at zero, which Dispose treats as nothing to
        /// release.
        /// </summary>
        protected IOleControlSite(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// The map entry must exist before any hook can fire for this address. SetupVTables comes
        /// last because it copies the table pointer the native constructor wrote into the first
        /// field.
        /// </summary>
        protected IOleControlSite()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IOleControlSite.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor((__Instance));
            SetupVTables(GetType().FullName == "SpoutDX.IOleControlSite");
        }

        ~IOleControlSite()
        {
             Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
             Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
             GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns immediately once __Instance is zero, so repeated calls do nothing. Unmapping
        /// before FreeHGlobal keeps hooks from resolving the released address to this wrapper.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
            {
                ((__Internal*) __Instance)->vfptr_IUnknown = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        public abstract int OnControlInfoChanged();

        public abstract int LockInPlaceActive(int fLock);

        public abstract int OnFocus(int fGotFocus);

        public abstract int ShowPropertyFrame();

        /// <summary>
        /// Static storage keeps this delegate alive, so the unmanaged pointer made from it in
        /// VTableLoader stays valid.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr _OnControlInfoChangedDelegateInstance;

        /// <summary>
        /// Reached from slot 3 with only the object pointer; the subclass result is returned to
        /// native code as is.
        /// </summary>
        private static int _OnControlInfoChangedDelegateHook(global::System.IntPtr __instance)
        {
            var __target = __GetInstance((__instance));
            var __ret = __target.OnControlInfoChanged();
            return __ret;
        }

        private static global::SpoutDX.Delegates.Func_int___IntPtr_int _LockInPlaceActiveDelegateInstance;

        /// <summary>
        /// Reached from slot 4; fLock is forwarded unchanged.
        /// </summary>
        private static int _LockInPlaceActiveDelegateHook(global::System.IntPtr __instance, int fLock)
        {
            var __target = __GetInstance((__instance));
            var __ret = __target.LockInPlaceActive(fLock);
            return __ret;
        }

        private static global::SpoutDX.Delegates.Func_int___IntPtr_int _OnFocusDelegateInstance;

        /// <summary>
        /// Reached from slot 8; fGotFocus is forwarded unchanged.
        /// </summary>
        private static int _OnFocusDelegateHook(global::System.IntPtr __instance, int fGotFocus)
        {
            var __target = __GetInstance((__instance));
            var __ret = __target.OnFocus(fGotFocus);
            return __ret;
        }

        private static global::SpoutDX.Delegates.Func_int___IntPtr _ShowPropertyFrameDelegateInstance;

        /// <summary>
        /// Reached from slot 9, taking no argument beyond the object pointer.
        /// </summary>
        private static int _ShowPropertyFrameDelegateHook(global::System.IntPtr __instance)
        {
            var __target = __GetInstance((__instance));
            var __ret = __target.ShowPropertyFrame();
            return __ret;
        }

        protected CppSharp.Runtime.VTables __vtables;

        /// <summary>
        /// If nothing is recorded yet, reads the table pointer currently in the instance; until
        /// SetupVTables swaps it, that is the native table.
        /// </summary>
        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                    __vtables.Tables = new IntPtr[] { ((__Internal*) __Instance)->vfptr_IUnknown };
                return __vtables;
            }
            set => __vtables = value;
        }

        /// <summary>
        /// Only a transient record triggers the loader call; its return value then becomes this
        /// instance's record.
        /// </summary>
        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
            {
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
            }
        }

        /// <summary>
        /// Concurrent so that lookups from hooks on any thread can run while other wrappers are
        /// added or removed.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IOleControlSite> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IOleControlSite>();

        /// <summary>
        /// Builds one managed table for the whole process and points every instance passed to
        /// SetupVTables at it.
        /// </summary>
        internal static unsafe class VTableLoader
        {
            private static volatile bool initialized;

            private static readonly IntPtr*[] ManagedVTables = new IntPtr*[1];
            
            /// <summary>
            /// Four thunk addresses, stored in slot order 3, 4, 8, 9.
            /// </summary>
            private static readonly IntPtr[] Thunks = new IntPtr[4];

            private static CppSharp.Runtime.VTables VTables;

            private static readonly System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            /// <summary>
            /// Stores each hook in its static field, since += on a null delegate just assigns, then
            /// takes the unmanaged pointers once for every later table.
            /// </summary>
            static VTableLoader()
            {
                 global::SpoutDX.IOleControlSite._OnControlInfoChangedDelegateInstance += global::SpoutDX.IOleControlSite._OnControlInfoChangedDelegateHook;
                 global::SpoutDX.IOleControlSite._LockInPlaceActiveDelegateInstance += global::SpoutDX.IOleControlSite._LockInPlaceActiveDelegateHook;
                 global::SpoutDX.IOleControlSite._OnFocusDelegateInstance += global::SpoutDX.IOleControlSite._OnFocusDelegateHook;
                 global::SpoutDX.IOleControlSite._ShowPropertyFrameDelegateInstance += global::SpoutDX.IOleControlSite._ShowPropertyFrameDelegateHook;
                 Thunks[0] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IOleControlSite._OnControlInfoChangedDelegateInstance);
                 Thunks[1] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IOleControlSite._LockInPlaceActiveDelegateInstance);
                 Thunks[2] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IOleControlSite._OnFocusDelegateInstance);
                 Thunks[3] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IOleControlSite._ShowPropertyFrameDelegateInstance);
            }

            /// <summary>
            /// The first caller to pass the volatile check and take the lock builds the table from
            /// its instance's native table. All later callers bypass the lock and only write the
            /// shared table's address into their instance.
            /// </summary>
            public static CppSharp.Runtime.VTables SetupVTables(global::System.IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new IntPtr[] { ((__Internal*) instance)->vfptr_IUnknown };
                            VTables.Methods = new Delegate[1][];
                            // Ten entries, matching the Methods array below. Slots 0 to 2 and 5 to
                            // 7 keep the cloned native addresses; 3, 4, 8 and 9 take the thunks.
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 10);
                            ManagedVTables[0][3] = Thunks[0];
                            ManagedVTables[0][4] = Thunks[1];
                            ManagedVTables[0][8] = Thunks[2];
                            ManagedVTables[0][9] = Thunks[3];
                            VTables.Methods[0] = new Delegate[10];
                            // Raised only once the table is built, so that a caller reading it outside the
                            // lock never installs a half-built table.
                            initialized = true;
                            // Only on the building call does destructorOnly stop the install for
                            // this instance; later calls ignore it and install the table.
                            if (destructorOnly)
                                return VTables;
                        }
                    }
                }

                ((__Internal*) instance)->vfptr_IUnknown = (IntPtr) ManagedVTables[0];
                return VTables;
            }
        }
    }
}
