/*
 * Extends the property-page wrapper with an eighth managed method, EditProperty, using its own
 * 15-slot table, thunks and loader, separate from the base class's. Its static hooks re-declare
 * the seven inherited slots and resolve objects through this class's __GetInstance, which casts
 * entries of the inherited NativeToManagedMap to IPropertyPage2. The parameterless constructor
 * chains to the base pointer constructor with null, then allocates, registers, constructs natively
 * and installs the 15-slot table. Dispose mirrors the base steps.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// <para>Manages the property page user interface (UI) activity for a property</para>
    /// <para>frame.</para>
    /// </summary>
    public unsafe abstract partial class IPropertyPage2 : global::SpoutDX.IPropertyPage
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public new partial struct __Internal
        {
            /// <summary>
            /// Same single table pointer at offset 0 as the base struct, so the allocation is again
            /// 8 bytes.
            /// </summary>
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native default constructor for this type, run in place on freshly allocated memory.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPropertyPage2@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Native copy-constructor import taking a destination address and a source object
            /// address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPropertyPage2@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Like the base factory but wraps in IPropertyPage2Internal. Nothing is registered.
        /// </summary>
        internal static new IPropertyPage2 __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPropertyPage2Internal((void*) native, skipVTables);
        }

        /// <summary>
        /// Looks up the inherited map, whose values are typed as IPropertyPage, so a hit is cast. A
        /// mapped object of another IPropertyPage subclass at that address would throw
        /// InvalidCastException.
        /// </summary>
        internal static new IPropertyPage2 __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            IPropertyPage result;
            if (NativeToManagedMap.TryGetValue(native, out result))
                return (global::SpoutDX.IPropertyPage2) result;

            var managed = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = managed;
            return managed;
        }

        /// <summary>
        /// Hook lookup for this class. It throws when the address is unmapped, casts the entry, and
        /// for owned objects re-runs this class's SetupVTables, which uses the 15-slot loader.
        /// </summary>
        internal static new IPropertyPage2 __GetInstance(global::System.IntPtr native)
        {
            IPropertyPage result;
            if (!NativeToManagedMap.TryGetValue(native, out result))
                throw new global::System.Exception("No managed instance was found");

            var managed = (global::SpoutDX.IPropertyPage2) result;
            if (managed.__ownsNativeInstance)
                managed.SetupVTables();
            return managed;
        }

        /// <summary>
        /// Wraps a copy of the native struct value instead of an address.
        /// </summary>
        internal static new IPropertyPage2 __CreateInstance(global::SpoutDX.IPropertyPage2.__Internal native, bool skipVTables = false)
        {
            return new IPropertyPage2Internal(native, skipVTables);
        }

        // <IPropertyPage2*>
        protected IPropertyPage2(void* native, bool skipVTables = false) : 
            base(native, false)
        {
        }

        // IPropertyPage2();
        protected IPropertyPage2() : this((void*) null)
        {
            // The chained null constructor left __Instance at zero and __ownsNativeInstance false.
            // Both are set here, so the base class never allocates for this object.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IPropertyPage2.__Internal));
            __ownsNativeInstance = true;
            // Registers in the inherited map before the native constructor so that any thunk call
            // can resolve this object.
            NativeToManagedMap[__Instance] = this;
            // Writes the native table pointer that the loader clones next.
            global::SpoutDX.IPropertyPage2.__Internal.ctor(__Instance);
            // The name matches only this exact class, so any subclass passes false and gets the
            // 15-slot managed table installed.
            SetupVTables(GetType().FullName == "SpoutDX.IPropertyPage2");
        }

        /// <summary>
        /// The base finalizer runs after this one and calls Dispose again. The zeroed __Instance
        /// makes that second call return at once.
        /// </summary>
        ~IPropertyPage2()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Overrides without calling the base version and repeats its steps. The __VTables it reads
        /// is this class's override.
        /// </summary>
        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;

            IPropertyPage __dummy;
            // Unregistering first means a thunk arriving for this address later throws in
            // __GetInstance instead of reaching a disposed object.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // For owned memory, the table pointer recorded by the loader's first instance goes
            // back at offset 0 before FreeHGlobal releases the 8 bytes.
            if (__ownsNativeInstance)
            {
                *(global::System.IntPtr*) (__Instance + 0) = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            // Zero makes later Dispose calls return immediately.
            __Instance = global::System.IntPtr.Zero;
        }

        /// <summary>
        /// These delegate fields are separate from the base class's private fields of the same
        /// names. Keeping them reachable keeps this class's thunks valid.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr _SetPageSiteDelegateInstance;

        /// <summary>
        /// Resolved through this class's __GetInstance. The call is virtual, so the subclass
        /// override runs.
        /// </summary>
        private static int _SetPageSiteDelegateHook(global::System.IntPtr __instance, global::System.IntPtr pPageSite)
        {
            var __target = __GetInstance(__instance);
            var __pPageSite = IPropertyPageSite.__GetOrCreateInstance(pPageSite, false);
            var __slotResult = __target.SetPageSite(__pPageSite);
            return __slotResult;
        }

        private static global::SpoutDX.Delegates.Func_int___IntPtr _DeactivateDelegateInstance;

        private static int _DeactivateDelegateHook(global::System.IntPtr __instance)
        {
            var __target = __GetInstance(__instance);
            var __slotResult = __target.Deactivate();
            return __slotResult;
        }

        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr _GetPageInfoDelegateInstance;

        private static int _GetPageInfoDelegateHook(global::System.IntPtr __instance, global::System.IntPtr pPageInfo)
        {
            var __target = __GetInstance(__instance);
            // The page-info pointer is wrapped without being registered, as in the base hook.
            var __pPageInfo = global::SpoutDX.TagPROPPAGEINFO.__GetOrCreateInstance(pPageInfo, false);
            var __slotResult = __target.GetPageInfo(__pPageInfo);
            return __slotResult;
        }

        private static global::SpoutDX.Delegates.Func_int___IntPtr_uint _ShowDelegateInstance;

        private static int _ShowDelegateHook(global::System.IntPtr __instance, uint nCmdShow)
        {
            var __target = __GetInstance(__instance);
            var __slotResult = __target.Show(nCmdShow);
            return __slotResult;
        }

        private static global::SpoutDX.Delegates.Func_int___IntPtr _IsPageDirtyDelegateInstance;

        private static int _IsPageDirtyDelegateHook(global::System.IntPtr __instance)
        {
            var __target = __GetInstance(__instance);
            // The managed side exposes IsPageDirty as a property, so the hook reads it for the
            // native method call.
            var __slotResult = __target.IsPageDirty;
            return __slotResult;
        }

        private static global::SpoutDX.Delegates.Func_int___IntPtr _ApplyDelegateInstance;

        private static int _ApplyDelegateHook(global::System.IntPtr __instance)
        {
            var __target = __GetInstance(__instance);
            var __slotResult = __target.Apply();
            return __slotResult;
        }

        private static global::SpoutDX.Delegates.Func_int___IntPtr_wstring _HelpDelegateInstance;

        private static int _HelpDelegateHook(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.LPWStr)] string pszHelpDir)
        {
            var __target = __GetInstance(__instance);
            var __slotResult = __target.Help(pszHelpDir);
            return __slotResult;
        }

        // virtual HRESULT EditProperty(int dispID) = 0;
        public abstract int EditProperty(int dispID);

        private static global::SpoutDX.Delegates.Func_int___IntPtr_int _EditPropertyDelegateInstance;

        /// <summary>
        /// Slot 14, the only slot absent from the base table. dispID is passed through and the
        /// override's HRESULT returned unchanged.
        /// </summary>
        private static int _EditPropertyDelegateHook(global::System.IntPtr __instance, int dispID)
        {
            var __target = __GetInstance(__instance);
            var __slotResult = __target.EditProperty(dispID);
            return __slotResult;
        }

        /// <summary>
        /// Same lazy capture of the offset-0 pointer as the base getter, over the __vtables field
        /// the base declares.
        /// </summary>
        internal override global::CppSharp.Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                {
                    __vtables.Tables = new System.IntPtr[]
                    {
                        *(global::System.IntPtr*) ( __Instance + 0)
                    };
                }

                return __vtables;
            }

            set
            {
                __vtables = value;
            }
        }

        /// <summary>
        /// Replaces the base version, so the constructor and __GetInstance install the 15-slot
        /// table from this class's loader rather than the base 14-slot one.
        /// </summary>
        internal override void SetupVTables(bool destructorOnly = false)
        {
            if (!__VTables.IsTransient)
                return;

            __VTables = global::SpoutDX.IPropertyPage2.VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        /// <summary>
        /// Per-class loader with its own initialized flag, table and thunks. Initializing one
        /// class's loader does not initialize the other's.
        /// </summary>
        internal static new class VTableLoader
        {
            private static volatile bool initialized;
            private static readonly global::System.IntPtr*[] ManagedVTables = new global::System.IntPtr*[1];
            /// <summary>
            /// Eight thunks: the seven inherited methods at indices 0–6 plus EditProperty at index
            /// 7.
            /// </summary>
            private static readonly global::System.IntPtr[] Thunks = new global::System.IntPtr[8];
            private static global::CppSharp.Runtime.VTables VTables;
            private static readonly global::System.Collections.Generic.List<global::CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new global::System.Collections.Generic.List<global::CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            /// <summary>
            /// Subscribes the eight hooks and takes their function pointers before any table is
            /// cloned.
            /// </summary>
            static VTableLoader()
            {
                global::SpoutDX.IPropertyPage2._SetPageSiteDelegateInstance += global::SpoutDX.IPropertyPage2._SetPageSiteDelegateHook;
                global::SpoutDX.IPropertyPage2._DeactivateDelegateInstance += global::SpoutDX.IPropertyPage2._DeactivateDelegateHook;
                global::SpoutDX.IPropertyPage2._GetPageInfoDelegateInstance += global::SpoutDX.IPropertyPage2._GetPageInfoDelegateHook;
                global::SpoutDX.IPropertyPage2._ShowDelegateInstance += global::SpoutDX.IPropertyPage2._ShowDelegateHook;
                global::SpoutDX.IPropertyPage2._IsPageDirtyDelegateInstance += global::SpoutDX.IPropertyPage2._IsPageDirtyDelegateHook;
                global::SpoutDX.IPropertyPage2._ApplyDelegateInstance += global::SpoutDX.IPropertyPage2._ApplyDelegateHook;
                global::SpoutDX.IPropertyPage2._HelpDelegateInstance += global::SpoutDX.IPropertyPage2._HelpDelegateHook;
                global::SpoutDX.IPropertyPage2._EditPropertyDelegateInstance += global::SpoutDX.IPropertyPage2._EditPropertyDelegateHook;

                Thunks[0] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPropertyPage2._SetPageSiteDelegateInstance);
                Thunks[1] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPropertyPage2._DeactivateDelegateInstance);
                Thunks[2] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPropertyPage2._GetPageInfoDelegateInstance);
                Thunks[3] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPropertyPage2._ShowDelegateInstance);
                Thunks[4] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPropertyPage2._IsPageDirtyDelegateInstance);
                Thunks[5] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPropertyPage2._ApplyDelegateInstance);
                Thunks[6] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPropertyPage2._HelpDelegateInstance);
                Thunks[7] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPropertyPage2._EditPropertyDelegateInstance);
            }

            /// <summary>
            /// Same double-checked flow as the base loader, over 15 slots. The first instance's
            /// original pointer is recorded for Dispose to restore.
            /// </summary>
            public static global::CppSharp.Runtime.VTables SetupVTables(global::System.IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new System.IntPtr[]
                            {
                                *(global::System.IntPtr*) ( instance + 0)
                            };
                            VTables.Methods = new global::System.Delegate[1][];

                            // Clones 15 entries. Slots 0–2, 4, 7, 9 and 13 keep their native
                            // pointers.
                            ManagedVTables[0] = global::CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 15);

                            // The seven inherited methods take the same slots as in the base table
                            // (3, 5, 6, 8, 10, 11, 12), then EditProperty takes 14.
                            ManagedVTables[0][3] = Thunks[0];
                            ManagedVTables[0][5] = Thunks[1];
                            ManagedVTables[0][6] = Thunks[2];
                            ManagedVTables[0][8] = Thunks[3];
                            ManagedVTables[0][10] = Thunks[4];
                            ManagedVTables[0][11] = Thunks[5];
                            ManagedVTables[0][12] = Thunks[6];
                            ManagedVTables[0][14] = Thunks[7];

                            // One delegate array, sized to the 15 slots, is left empty here.
                            VTables.Methods[0] = new global::System.Delegate[15];
                            initialized = true;

                            // As in the base loader, a destructorOnly first call returns before
                            // the managed table is written into its instance.
                            if (destructorOnly)
                                return VTables;
                        }
                    }
                }

                *(global::System.IntPtr*) (instance + 0) = (global::System.IntPtr) ManagedVTables[0];

                // Returns the shared record, which SetupVTables stores as this instance's
                // __VTables.
                return VTables;
            }
        }
    }
}
