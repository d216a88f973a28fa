/*
 * Lets a managed subclass implement three native entries, OnInPlaceActivateEx,
 * OnInPlaceDeactivateEx and the RequestUIActivate getter, placed in slots 15, 16 and 17 of an
 * 18-entry table copied from the native object. The parameterless constructor allocates the 8-byte
 * block, registers it in NativeToManagedMap, runs the native constructor and then installs the
 * shared managed table. Native calls through those slots reach static hooks that look up the
 * managed object by the address passed as their first argument and forward to the override. The
 * wrapper map, the delegates and the managed table are static, so all instances of the class share
 * them.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IOleInPlaceSiteEx : IDisposable
    {
        /// <summary>
        /// pfNoRedraw aliases the native caller's int, so a value written by the override is what
        /// the caller sees.
        /// </summary>
        public abstract int OnInPlaceActivateEx(ref int pfNoRedraw, uint dwFlags);

        public abstract int OnInPlaceDeactivateEx(int fNoRedraw);

        /// <summary>
        /// Exposed as a property, yet native code reaches it through slot 17 like a method; each
        /// such call reads the getter once and returns its value.
        /// </summary>
        public abstract int RequestUIActivate { get; }

        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public partial struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IOleInPlaceSiteEx@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// The block's only content: the pointer that SetupVTables redirects to the managed
            /// table.
            /// </summary>
            internal global::System.IntPtr vfptr_IUnknown;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Set only by the allocating constructor; it decides whether Dispose restores the table
        /// and frees memory.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// The three delegate fields keep the hooks' delegates alive, so the function pointers
        /// stored in Thunks remain callable from native code.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr_intPtr_uint _OnInPlaceActivateExDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr_int _OnInPlaceDeactivateExDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr _RequestUIActivateDelegateInstance;

        internal static IOleInPlaceSiteEx __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IOleInPlaceSiteExInternal(native.ToPointer(), skipVTables);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IOleInPlaceSiteEx> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IOleInPlaceSiteEx>();

        /// <summary>
        /// Zero yields null; a registered address yields its existing wrapper. Otherwise a new
        /// wrapper is made and kept in the map only if saveInstance is true, and only kept wrappers
        /// can receive native calls through the hooks.
        /// </summary>
        internal static IOleInPlaceSiteEx __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            IOleInPlaceSiteEx managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;

            managed = IOleInPlaceSiteEx.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = managed;

            return managed;
        }

        /// <summary>
        /// Throws for an address missing from the map, for example after Dispose has removed it. An
        /// owned object also gets SetupVTables, which acts only when its table reports IsTransient.
        /// </summary>
        internal static IOleInPlaceSiteEx __GetInstance(global::System.IntPtr native)
        {
            if (!NativeToManagedMap.TryGetValue(native, out var managed))
                throw new global::System.Exception("No managed instance was found");

            if (managed.__ownsNativeInstance)
                managed.SetupVTables();

            return managed;
        }

        internal static IOleInPlaceSiteEx __CreateInstance(IOleInPlaceSiteEx.__Internal native, bool skipVTables = false)
        {
            return new IOleInPlaceSiteExInternal(native, skipVTables);
        }

        /// <summary>
        /// Takes a pointer the caller manages: it neither registers it nor changes its table.
        /// </summary>
        protected IOleInPlaceSiteEx(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        protected IOleInPlaceSiteEx()
        {
            // sizeof(__Internal) is 8, so the block holds exactly the table pointer.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IOleInPlaceSiteEx.__Internal));
            __ownsNativeInstance = true;
            // Entered in the map before the table swap, so the first call arriving through the
            // managed slots already resolves to this object.
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor((__Instance));
            // True only when the runtime type is the base class by full name; any subclass gets
            // the managed table installed.
            SetupVTables(GetType().FullName == "SpoutDX.IOleInPlaceSiteEx");
        }

        ~IOleInPlaceSiteEx()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unregisters first, then, for owned blocks, writes back the table pointer captured in
        /// __VTables.Tables[0] and frees the memory; __Instance is zeroed last so repeated calls
        /// stop at the first check.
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

        #region ByRefs

        /// <summary>
        /// Turns the raw int pointer into a ref for the override; if __instance is not registered,
        /// __GetInstance throws before the override runs.
        /// </summary>
        private static int _OnInPlaceActivateExDelegateHook(global::System.IntPtr __instance, int* pfNoRedraw, uint dwFlags)
        {
            @IOleInPlaceSiteEx __target = __GetInstance(__instance);
            var __ret = __target.OnInPlaceActivateEx(ref *pfNoRedraw, dwFlags);
            return __ret;
        }

        private static int _OnInPlaceDeactivateExDelegateHook(global::System.IntPtr __instance, int fNoRedraw)
        {
            @IOleInPlaceSiteEx __target = __GetInstance(__instance);
            var __ret = __target.OnInPlaceDeactivateEx(fNoRedraw);
            return __ret;
        }

        /// <summary>
        /// The native slot passes only the object pointer, and the getter's value becomes the
        /// call's result.
        /// </summary>
        private static int _RequestUIActivateDelegateHook(global::System.IntPtr __instance)
        {
            @IOleInPlaceSiteEx __target = __GetInstance(__instance);
            var __ret = __target.RequestUIActivate;
            return __ret;
        }
        #endregion

        /// <summary>
        /// Lazily fills Tables with the pointer currently in the first 8 bytes of the block.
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
                __VTables = IOleInPlaceSiteEx.VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        protected global::CppSharp.Runtime.VTables __vtables;

        #region Virtual table interop

        internal static unsafe class VTableLoader
        {
            private static volatile bool initialized;

            private static readonly global::System.IntPtr*[] ManagedVTables = new global::System.IntPtr*[1];

            /// <summary>
            /// Filled by the static constructor in order: activate, deactivate, RequestUIActivate.
            /// </summary>
            private static readonly global::System.IntPtr[] Thunks = new global::System.IntPtr[3];

            private static CppSharp.Runtime.VTables VTables = default(CppSharp.Runtime.VTables);

            private static readonly System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>
                SafeHandles = new System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            static VTableLoader()
            {
                _OnInPlaceActivateExDelegateInstance += _OnInPlaceActivateExDelegateHook;
                _OnInPlaceDeactivateExDelegateInstance += _OnInPlaceDeactivateExDelegateHook;
                _RequestUIActivateDelegateInstance += _RequestUIActivateDelegateHook;
                // Taken after each hook is attached, so every pointer refers to a delegate held by
                // a static field.
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(_OnInPlaceActivateExDelegateInstance);
                Thunks[1] = Marshal.GetFunctionPointerForDelegate(_OnInPlaceDeactivateExDelegateInstance);
                Thunks[2] = Marshal.GetFunctionPointerForDelegate(_RequestUIActivateDelegateInstance); 
            }

            public static CppSharp.Runtime.VTables SetupVTables(System.IntPtr instance, bool destructorOnly = false)
            {
                // The volatile flag is checked twice, outside and inside the lock, so only one
                // caller builds the shared table.
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new global::System.IntPtr[] {*(global::System.IntPtr*)(instance + 0)};
                            VTables.Methods = new Delegate[1][];

                            // Copies 18 entries from the first instance's table; entries 0 to 14
                            // keep their native values, and 15 to 17 are replaced below.
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 18);

                            ManagedVTables[0][15] = Thunks[0];
                            ManagedVTables[0][16] = Thunks[1];
                            ManagedVTables[0][17] = Thunks[2];

                            VTables.Methods[0] = new Delegate[18];
                            initialized = true;

                            // When destructorOnly is set on the first call, the table is built but
                            // this instance's pointer is left as it was.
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
