/*
 * Lets managed subclasses answer three methods of a native object whose first field is a table
 * pointer that native calls dispatch through. A wrapper built in managed code allocates the native
 * block and runs the native constructor. It then points the object at a shared managed table,
 * whose slots 3, 5 and 6 lead to delegate thunks. Each thunk turns the native pointer it receives
 * back into its wrapper through NativeToManagedMap and calls the matching abstract method. Dispose
 * unregisters the wrapper and frees the block only when the wrapper allocated it.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1049:TypesThatOwnNativeResourcesShouldBeDisposable")]
    public unsafe abstract class IOleControl : IDisposable
    {
        /// <summary>
        /// Exactly eight bytes: the single pointer through which native calls are dispatched.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IOleControl@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
        }

        public IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native block in the concrete IOleControlInternal without registering
        /// it or taking ownership, so disposing the result leaves the block alone.
        /// </summary>
        internal static IOleControl __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IOleControlInternal((IOleControl.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// A zero pointer gives null, and a registered pointer gives its wrapper as is. Any other
        /// pointer gets a new wrapper, recorded only when saveInstance is true, so two unsaved
        /// lookups of one address give two distinct wrappers.
        /// </summary>
        internal static IOleControl __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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
        /// Called by the thunks, so the pointer native code passes must already be in the map, or
        /// this throws. For an owned instance it reruns SetupVTables, which replaces the recorded
        /// tables only while they are reported transient.
        /// </summary>
        internal static IOleControl __GetInstance(global::System.IntPtr native)
        {
            if (!NativeToManagedMap.TryGetValue(native, out var managed))
                throw new global::System.Exception("No managed instance was found");

            if (managed.__ownsNativeInstance)
                managed.SetupVTables();

            return managed;
        }

        internal static IOleControl __CreateInstance(IOleControl.__Internal native, bool skipVTables = false)
        {
            return new IOleControlInternal(native, skipVTables);
        }

        /// <summary>
        /// Wraps memory held elsewhere; a null pointer leaves __Instance zero and ownership false,
        /// so Dispose returns at once.
        /// </summary>
        protected IOleControl(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// The wrapper is registered before native code runs. SetupVTables must follow the native
        /// constructor because the loader clones the table pointer that constructor stores at
        /// offset zero.
        /// </summary>
        protected IOleControl()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IOleControl.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor((__Instance));
            SetupVTables(GetType().FullName == "SpoutDX.IOleControl");
        }

        ~IOleControl()
        {
             Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
             Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
             GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Zeroing __Instance at the end makes a second call return at the first check. The map
        /// entry goes before the block is freed, so __GetInstance can no longer resolve that
        /// address to this wrapper.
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

        public abstract int GetControlInfo(global::SpoutDX.TagCONTROLINFO pCI);

        public abstract int OnAmbientPropertyChange(int dispID);

        public abstract int FreezeEvents(int bFreeze);

        /// <summary>
        /// Holding the delegate in a static field keeps it reachable, so the function pointer
        /// VTableLoader takes from it stays callable.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr _GetControlInfoDelegateInstance;

        /// <summary>
        /// Native code enters here through slot 3 with the object pointer first. pCI is wrapped
        /// without being registered, and a zero pCI reaches GetControlInfo as null.
        /// </summary>
        private static int _GetControlInfoDelegateHook(global::System.IntPtr __instance, global::System.IntPtr pCI)
        {
            var __target = __GetInstance((__instance));
            var _pCI = global::SpoutDX.TagCONTROLINFO.__GetOrCreateInstance((pCI));
            var __ret = __target.GetControlInfo(_pCI);
            return __ret;
        }

        private static global::SpoutDX.Delegates.Func_int___IntPtr_int _OnAmbientPropertyChangeDelegateInstance;

        /// <summary>
        /// Entry for slot 5; the integer argument and the result pass through unchanged.
        /// </summary>
        private static int _OnAmbientPropertyChangeDelegateHook(global::System.IntPtr __instance, int dispID)
        {
            var __target = __GetInstance((__instance));
            var __ret = __target.OnAmbientPropertyChange(dispID);
            return __ret;
        }

        private static global::SpoutDX.Delegates.Func_int___IntPtr_int _FreezeEventsDelegateInstance;

        /// <summary>
        /// Entry for slot 6, built the same way as the slot 5 hook.
        /// </summary>
        private static int _FreezeEventsDelegateHook(global::System.IntPtr __instance, int bFreeze)
        {
            var __target = __GetInstance((__instance));
            var __ret = __target.FreezeEvents(bFreeze);
            return __ret;
        }

        protected CppSharp.Runtime.VTables __vtables;

        /// <summary>
        /// On the first read with nothing recorded, captures the pointer now stored in the
        /// instance; before SetupVTables runs, that is the native table.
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
        /// Asks the loader only while the recorded tables are reported transient, and keeps what
        /// the loader returns in their place.
        /// </summary>
        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
            {
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
            }
        }

        /// <summary>
        /// Maps native addresses to wrappers; the concurrent dictionary lets thunks on other
        /// threads look up entries while wrappers are created or disposed.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IOleControl> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IOleControl>();

        /// <summary>
        /// Builds one managed table per process, shared by every instance that reaches
        /// SetupVTables, and points each of those instances at it.
        /// </summary>
        internal static unsafe class VTableLoader
        {
            private static volatile bool initialized;

            private static readonly IntPtr*[] ManagedVTables = new IntPtr*[1];
            
            /// <summary>
            /// One function pointer per overridden method, in slot order 3, 5, 6.
            /// </summary>
            private static readonly IntPtr[] Thunks = new IntPtr[3];

            private static CppSharp.Runtime.VTables VTables;

            private static readonly System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            /// <summary>
            /// Runs before the first table is built. += on the still-null static fields just stores
            /// each hook, and the pointers taken here are reused by every instance.
            /// </summary>
            static VTableLoader()
            {
                 global::SpoutDX.IOleControl._GetControlInfoDelegateInstance += global::SpoutDX.IOleControl._GetControlInfoDelegateHook;
                 global::SpoutDX.IOleControl._OnAmbientPropertyChangeDelegateInstance += global::SpoutDX.IOleControl._OnAmbientPropertyChangeDelegateHook;
                 global::SpoutDX.IOleControl._FreezeEventsDelegateInstance += global::SpoutDX.IOleControl._FreezeEventsDelegateHook;
                 Thunks[0] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IOleControl._GetControlInfoDelegateInstance);
                 Thunks[1] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IOleControl._OnAmbientPropertyChangeDelegateInstance);
                 Thunks[2] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IOleControl._FreezeEventsDelegateInstance);
            }

            /// <summary>
            /// Double-checked on the volatile flag: only the first caller, under the lock, builds
            /// the table from its own instance's native table, and later callers skip the lock and
            /// just install it.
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
                            // The 7 matches the length of the Methods array set below. Slots 0 to
                            // 2 and slot 4 keep their cloned native entries, while slots 3, 5 and
                            // 6 are replaced with thunks.
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 7);
                            ManagedVTables[0][3] = Thunks[0];
                            ManagedVTables[0][5] = Thunks[1];
                            ManagedVTables[0][6] = Thunks[2];
                            VTables.Methods[0] = new Delegate[7];
                            // Raised only once the table is built, so that a caller reading it outside the
                            // lock never installs a half-built table.
                            initialized = true;
                            // destructorOnly counts only on the call that builds the table: it
                            // returns before this instance's pointer is replaced. On every later
                            // call the flag is ignored and the table is installed.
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
