/*
 * Lets a managed subclass implement ten native picture entries, handles, palette, type, size,
 * keep-original-format flag, change notice and attributes, by swapping the object's table pointer
 * for a shared 17-entry managed copy. The parameterless constructor allocates the 8-byte block,
 * registers it in NativeToManagedMap, runs the native constructor and calls SetupVTables. The
 * first setup copies the native table and writes ten thunks into chosen slots; each thunk enters a
 * static hook that finds the managed object by the native address and calls the matching override.
 * Out-parameters arrive as raw pointers and are passed to the overrides by ref. Dispose restores
 * the captured table pointer, unregisters the address and frees the block.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IPicture2 : IDisposable
    {
        /// <summary>
        /// pHandle and the other ref parameters below alias memory owned by the native caller, so
        /// the override's writes are what the caller reads.
        /// </summary>
        public abstract int GetHandle(ref ulong pHandle);

        public abstract int GetHPal(ref ulong phPal);

        /// <summary>
        /// An overload taking a ref short; a call to GetType() with no arguments still resolves to
        /// object.GetType.
        /// </summary>
        public abstract int GetType(ref short pType);

        public abstract int GetWidth(ref int pWidth);

        public abstract int GetHeight(ref int pHeight);

        public abstract int SetHPal(ulong hPal);

        public abstract int GetKeepOriginalFormat(ref int pKeep);

        public abstract int PutKeepOriginalFormat(int keep);

        /// <summary>
        /// A property, yet called from native code through slot 14; each call reads the getter
        /// once.
        /// </summary>
        public abstract int PictureChanged { get; }

        public abstract int GetAttributes(ref uint pDwAttr);

        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public partial struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPicture2@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// The sole field, so the native block is just this table pointer.
            /// </summary>
            internal global::System.IntPtr vfptr_IUnknown;
        }

        /// <summary>
        /// Zeroed by Dispose; every later Dispose or finalizer run stops at its first check.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only after the parameterless constructor has allocated the block; it governs the
        /// table swap and freeing.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Ten static delegate fields, one per overridden entry, keep the delegates reachable so
        /// the function pointers taken from them in Thunks stay valid.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr_ulongPtr _GetHandleDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr_ulongPtr _GetHPalDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr_shortPtr _GetTypeDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr_intPtr _GetWidthDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr_intPtr _GetHeightDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr_ulong _SetHPalDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr_intPtr _GetKeepOriginalFormatDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr_int _PutKeepOriginalFormatDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr _PictureChangedDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr_uintPtr _GetAttributesDelegateInstance;

        internal static IPicture2 __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPicture2Internal(native.ToPointer(), skipVTables);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPicture2> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPicture2>();

        /// <summary>
        /// Returns null for zero and an existing wrapper when the address is registered. A new
        /// wrapper is added to the map only when saveInstance is true; one left out cannot be
        /// reached by the hooks, since __GetInstance throws for it.
        /// </summary>
        internal static IPicture2 __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            IPicture2 managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;

            managed = IPicture2.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = managed;

            return managed;
        }

        /// <summary>
        /// Every hook goes through here. An unknown or disposed address throws; for an owned
        /// object, SetupVTables runs, and it only changes the table when the current one reports
        /// IsTransient.
        /// </summary>
        internal static IPicture2 __GetInstance(global::System.IntPtr native)
        {
            if (!NativeToManagedMap.TryGetValue(native, out var managed))
                throw new global::System.Exception("No managed instance was found");

            if (managed.__ownsNativeInstance)
                managed.SetupVTables();

            return managed;
        }

        internal static IPicture2 __CreateInstance(IPicture2.__Internal native, bool skipVTables = false)
        {
            return new IPicture2Internal(native, skipVTables);
        }

        /// <summary>
        /// Adopts a caller-managed pointer without registering it or changing its table; null
        /// leaves __Instance at zero.
        /// </summary>
        protected IPicture2(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        protected IPicture2()
        {
            // sizeof(__Internal) is 8, the size of the single table pointer.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IPicture2.__Internal));
            __ownsNativeInstance = true;
            // The map entry exists before the table is swapped, so a call arriving through a
            // managed slot resolves to this object.
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor((__Instance));
            // GetType() here is object.GetType, not the ref short overload. The flag is true only
            // when the runtime type's full name is the base class, so any subclass has the managed
            // table written into its block.
            SetupVTables(GetType().FullName == "SpoutDX.IPicture2");
        }

        ~IPicture2()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// For an owned block, writes back the native table pointer saved in __VTables.Tables[0]
        /// before freeing it; a non-owned wrapper is only removed from the map and cleared.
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
        /// Each hook takes the native object's address first, resolves it to its managed object and
        /// hands pointer arguments to the override as refs; an unregistered address throws before
        /// any override runs.
        /// </summary>
        private static int _GetHandleDelegateHook(global::System.IntPtr __instance, ulong* pHandle)
        {
            @IPicture2 __target = __GetInstance(__instance);
            var __ret = __target.GetHandle(ref *pHandle);
            return __ret;
        }

        private static int _GetHPalDelegateHook(global::System.IntPtr __instance, ulong* phPal)
        {
            @IPicture2 __target = __GetInstance(__instance);
            var __ret = __target.GetHPal(ref *phPal);
            return __ret;
        }

        private static int _GetTypeDelegateHook(global::System.IntPtr __instance, short* pType)
        {
            @IPicture2 __target = __GetInstance(__instance);
            var __ret = __target.GetType(ref *pType);
            return __ret;
        }

        private static int _GetWidthDelegateHook(global::System.IntPtr __instance, int* pWidth)
        {
            @IPicture2 __target = __GetInstance(__instance);
            var __ret = __target.GetWidth(ref *pWidth);
            return __ret;
        }

        private static int _GetHeightDelegateHook(global::System.IntPtr __instance, int* pHeight)
        {
            @IPicture2 __target = __GetInstance(__instance);
            var __ret = __target.GetHeight(ref *pHeight);
            return __ret;
        }

        private static int _GetKeepOriginalFormatDelegateHook(global::System.IntPtr __instance, int* pKeep)
        {
            @IPicture2 __target = __GetInstance(__instance);
            var __ret = __target.GetKeepOriginalFormat(ref *pKeep);
            return __ret;
        }

        private static int _GetAttributesDelegateHook(global::System.IntPtr __instance, uint* pDwAttr)
        {
            @IPicture2 __target = __GetInstance(__instance);
            var __ret = __target.GetAttributes(ref *pDwAttr);
            return __ret;
        }

        /// <summary>
        /// Value arguments such as hPal are passed straight through; nothing is written back.
        /// </summary>
        private static int _SetHPalDelegateHook(global::System.IntPtr __instance, ulong hPal)
        {
            @IPicture2 __target = __GetInstance(__instance);
            var __ret = __target.SetHPal(hPal);
            return __ret;
        }

        private static int _PutKeepOriginalFormatDelegateHook(global::System.IntPtr __instance, int keep)
        {
            @IPicture2 __target = __GetInstance(__instance);
            var __ret = __target.PutKeepOriginalFormat(keep);
            return __ret;
        }

        /// <summary>
        /// Returns the getter's value as the result of the native call.
        /// </summary>
        private static int _PictureChangedDelegateHook(global::System.IntPtr __instance)
        {
            @IPicture2 __target = __GetInstance(__instance);
            var __ret = __target.PictureChanged;
            return __ret;
        }
        #endregion

        /// <summary>
        /// On first read, stores the pointer currently in the block's first 8 bytes as Tables[0],
        /// which Dispose later writes back.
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

        /// <summary>
        /// Delegates to VTableLoader only while the current table reports IsTransient; the returned
        /// VTables replaces it.
        /// </summary>
        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
                __VTables = IPicture2.VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        protected global::CppSharp.Runtime.VTables __vtables;

        #region Virtual table interop

        internal static unsafe class VTableLoader
        {
            private static volatile bool initialized;

            /// <summary>
            /// One managed table for all instances of the class; it also serves as the lock for the
            /// one-time build.
            /// </summary>
            private static readonly global::System.IntPtr*[] ManagedVTables = new global::System.IntPtr*[1];

            /// <summary>
            /// Indexed in declaration order, 0 for GetHandle through 9 for GetAttributes, matching
            /// the static constructor.
            /// </summary>
            private static readonly global::System.IntPtr[] Thunks = new global::System.IntPtr[10];

            private static CppSharp.Runtime.VTables VTables = default(CppSharp.Runtime.VTables);

            private static readonly System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>
                SafeHandles = new System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            /// <summary>
            /// Attaches each hook to its static delegate and takes its function pointer, so Thunks
            /// is complete before SetupVTables first runs.
            /// </summary>
            static VTableLoader()
            {
                _GetHandleDelegateInstance += _GetHandleDelegateHook;
                _GetHPalDelegateInstance += _GetHPalDelegateHook;
                _GetTypeDelegateInstance += _GetTypeDelegateHook;
                _GetWidthDelegateInstance += _GetWidthDelegateHook;
                _GetHeightDelegateInstance += _GetHeightDelegateHook;
                _SetHPalDelegateInstance += _SetHPalDelegateHook;
                _GetKeepOriginalFormatDelegateInstance += _GetKeepOriginalFormatDelegateHook;
                _PutKeepOriginalFormatDelegateInstance += _PutKeepOriginalFormatDelegateHook;
                _PictureChangedDelegateInstance += _PictureChangedDelegateHook;
                _GetAttributesDelegateInstance += _GetAttributesDelegateHook;
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetHandleDelegateInstance);
                Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetHPalDelegateInstance);
                Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetTypeDelegateInstance);
                Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetWidthDelegateInstance);
                Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetHeightDelegateInstance);
                Thunks[5] = Marshal.GetFunctionPointerForDelegate(_SetHPalDelegateInstance);
                Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetKeepOriginalFormatDelegateInstance);
                Thunks[7] = Marshal.GetFunctionPointerForDelegate(_PutKeepOriginalFormatDelegateInstance);
                Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PictureChangedDelegateInstance);
                Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetAttributesDelegateInstance); 
            }

            public static CppSharp.Runtime.VTables SetupVTables(System.IntPtr instance, bool destructorOnly = false)
            {
                // Double-checked: the volatile flag is read outside the lock and again inside it,
                // so only one caller builds the table.
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            // The first instance set up supplies the native table pointer that is
                            // kept for all instances and restored by their Dispose.
                            VTables.Tables = new global::System.IntPtr[] {*(global::System.IntPtr*)(instance + 0)};
                            VTables.Methods = new Delegate[1][];

                            // Copies 17 entries of that native table; entries that receive no
                            // thunk keep their native values.
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 17);

                            // Thunks map to slots as 0→3, 1→4, 2→5, 3→6, 4→7, 5→9, 6→12, 7→13,
                            // 8→14 and 9→16, so slots 0–2, 8, 10, 11 and 15 stay native; for
                            // example, a native call through slot 9 runs SetHPal. Adding an entry
                            // means changing Thunks' size, the static constructor and this mapping
                            // together.
                            ManagedVTables[0][3] = Thunks[0];
                            ManagedVTables[0][4] = Thunks[1];
                            ManagedVTables[0][5] = Thunks[2];
                            ManagedVTables[0][6] = Thunks[3];
                            ManagedVTables[0][7] = Thunks[4];
                            ManagedVTables[0][9] = Thunks[5];
                            ManagedVTables[0][12] = Thunks[6];
                            ManagedVTables[0][13] = Thunks[7];
                            ManagedVTables[0][14] = Thunks[8];
                            ManagedVTables[0][16] = Thunks[9];

                            // Sized to the 17 copied entries.
                            VTables.Methods[0] = new Delegate[17];
                            // Raised only once the table is built, so that a caller reading it outside the
                            // lock never installs a half-built table.
                            initialized = true;

                            // On a first call with destructorOnly set, the table is built but this
                            // instance keeps its native table pointer; later calls always write
                            // the shared table into their instance.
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
