/*
 * Lets a managed subclass supply the body of a native object whose memory holds nothing but one
 * table pointer: native callers that reach slot 9 of that table end up in the OnWindowMessage
 * override. The protected parameterless constructor allocates the 8-byte block, registers it in
 * NativeToManagedMap, runs the native constructor and then has VTableLoader point the block at a
 * shared managed copy of the table, in which slot 9 holds a thunk. That thunk enters
 * _OnWindowMessageDelegateHook, which finds the managed object by the native address it receives
 * and forwards the call. Dispose puts the saved table pointer back, unregisters the address and
 * frees the block.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IOleInPlaceObjectWindowless : IDisposable
    {
        /// <summary>
        /// plResult refers straight to the native caller's memory, so whatever the override stores
        /// there is what the caller reads back.
        /// </summary>
        public abstract int OnWindowMessage(uint msg, ulong wParam, long lParam, ref long plResult);

        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public partial struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IOleInPlaceObjectWindowless@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// The entire native layout: one 8-byte table pointer, which the constructor and
            /// SetupVTables overwrite.
            /// </summary>
            internal global::System.IntPtr vfptr_IUnknown;
        }

        /// <summary>
        /// Becomes IntPtr.Zero after Dispose, so a second Dispose, or the finalizer after it,
        /// returns at once.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only for objects built by the parameterless constructor; only these get the managed
        /// table and have their block freed.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Kept in a static field so that the delegate behind the function pointer in Thunks[0]
        /// stays reachable while native code may call it.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr_uint_ulong_long_longPtr _OnWindowMessageDelegateInstance;

        private static int _OnWindowMessageDelegateHook(IntPtr __instance, uint msg, ulong wParam, long lParam, long* plResult)
        {
            return __GetInstance(__instance).OnWindowMessage(msg, wParam, lParam, ref *plResult);
        }

        internal static IOleInPlaceObjectWindowless __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IOleInPlaceObjectWindowlessInternal(native.ToPointer(), skipVTables);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IOleInPlaceObjectWindowless> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IOleInPlaceObjectWindowless>();

        /// <summary>
        /// Returns null for a zero pointer and reuses a registered wrapper. A new wrapper is stored
        /// only when saveInstance is true, so an unsaved one is invisible to __GetInstance.
        /// </summary>
        internal static IOleInPlaceObjectWindowless __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            IOleInPlaceObjectWindowless managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;

            managed = IOleInPlaceObjectWindowless.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = managed;

            return managed;
        }

        /// <summary>
        /// Called by the hook on every native call: throws for an address that was never registered
        /// or is already disposed. For owned objects it calls SetupVTables, which changes nothing
        /// unless the current table reports IsTransient.
        /// </summary>
        internal static IOleInPlaceObjectWindowless __GetInstance(global::System.IntPtr native)
        {
            if (!NativeToManagedMap.TryGetValue(native, out var managed))
                throw new global::System.Exception("No managed instance was found");

            if (managed.__ownsNativeInstance)
                managed.SetupVTables();

            return managed;
        }

        internal static IOleInPlaceObjectWindowless __CreateInstance(IOleInPlaceObjectWindowless.__Internal native, bool skipVTables = false)
        {
            return new IOleInPlaceObjectWindowlessInternal(native, skipVTables);
        }

        /// <summary>
        /// Wraps an existing native block without owning it; a null pointer leaves __Instance at
        /// zero.
        /// </summary>
        protected IOleInPlaceObjectWindowless(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        protected IOleInPlaceObjectWindowless()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IOleInPlaceObjectWindowless.__Internal));
            __ownsNativeInstance = true;
            // Registered before the table is swapped, so calls that arrive through the managed
            // table can find this object.
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor((__Instance));
            // The flag is true only when the runtime type's full name is the base class itself;
            // for any subclass the managed table is written into the block.
            SetupVTables(GetType().FullName == "SpoutDX.IOleInPlaceObjectWindowless");
        }

        ~IOleInPlaceObjectWindowless()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Writes back the table pointer held in __VTables.Tables[0] before freeing; wrappers that
        /// do not own their block are only unregistered and cleared.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
            {
                *(void**)(__Instance + 0) = (void*) __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// On first read, captures the table pointer found in the first 8 bytes of the block.
        /// </summary>
        internal virtual global::CppSharp.Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                    __vtables.Tables = new global::System.IntPtr[] {*(global::System.IntPtr*)(__Instance + 0)};
                return __vtables;
            }
            set { __vtables = value; }
        }

        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
                __VTables = IOleInPlaceObjectWindowless.VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        protected global::CppSharp.Runtime.VTables __vtables;

        #region Virtual table interop

        internal static unsafe class VTableLoader
        {
            private static volatile bool initialized;

            /// <summary>
            /// One managed table shared by every instance, also used as the lock for the one-time
            /// build.
            /// </summary>
            private static readonly global::System.IntPtr*[] ManagedVTables = new global::System.IntPtr*[1];

            private static readonly global::System.IntPtr[] Thunks = new global::System.IntPtr[1];

            private static CppSharp.Runtime.VTables VTables = default(CppSharp.Runtime.VTables);

            private static readonly System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>
                SafeHandles = new System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            static VTableLoader()
            {
                _OnWindowMessageDelegateInstance += _OnWindowMessageDelegateHook;
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(_OnWindowMessageDelegateInstance); 
            }

            /// <summary>
            /// The first caller, inside the lock, records its instance's native table pointer,
            /// copies 11 entries and puts the thunk into slot 9; every later call only writes the
            /// shared table's address into its instance.
            /// </summary>
            public static CppSharp.Runtime.VTables SetupVTables(System.IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new global::System.IntPtr[] {*(global::System.IntPtr*)(instance + 0)};
                            VTables.Methods = new Delegate[1][];

                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 11);

                            ManagedVTables[0][9] = Thunks[0];

                            VTables.Methods[0] = new Delegate[11];
                            initialized = true;

                            // On a first call with destructorOnly set, the table is built, but
                            // this instance keeps its native table pointer.
                            if (destructorOnly)
                            return VTables; 
                        }
                    }
                }

                *(void**) (instance + 0) = ManagedVTables[0];

                return VTables;
            }
        }


        #endregion
    }
}
