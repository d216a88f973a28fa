/*
 * Wraps a native property-page object in an abstract managed class so that native callers reach
 * managed overrides through a replaced virtual table. A subclass built with the parameterless
 * constructor allocates the 8-byte native object and registers itself in NativeToManagedMap. It
 * then runs the native constructor and has the table pointer swapped for a cloned table in which
 * seven slots hold delegate thunks. Each thunk enters a static hook that finds the managed object
 * by native address and calls the abstract member. Dispose puts the saved table pointer back,
 * frees owned memory and unregisters the object.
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
    public unsafe abstract partial class IPropertyPage : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public partial struct __Internal
        {
            /// <summary>
            /// Sole field: the pointer at offset 0 to the object's virtual table, which
            /// SetupVTables reads and then overwrites. The explicit size of 8 bytes is this one
            /// pointer.
            /// </summary>
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native constructor exported by the SpoutDX library. It initializes the memory at
            /// __instance in place and here is called only from the parameterless constructor,
            /// right after allocation.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPropertyPage@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
        }

        /// <summary>
        /// Address of the native object. It is IntPtr.Zero when a wrapper was built from a null
        /// pointer or after Dispose, and Dispose uses that zero to do nothing on a repeated call.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only for objects whose native memory this class allocated. It decides whether
        /// Dispose restores the table pointer and frees memory, and whether __GetInstance
        /// reinstalls tables. The pointer constructor leaves it false.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native pointer in the IPropertyPageInternal subclass without
        /// registering it, so each call yields a new wrapper for the same address.
        /// </summary>
        internal static IPropertyPage __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPropertyPageInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for a zero pointer and the registered object if the address is already
        /// mapped. Otherwise it returns a fresh wrapper, which is added to the map only when
        /// saveInstance is true.
        /// </summary>
        internal static IPropertyPage __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            IPropertyPage result;
            if (NativeToManagedMap.TryGetValue(native, out result))
                return result;

            var managed = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = managed;
            return managed;
        }

        /// <summary>
        /// Resolves the managed object behind a native address for the hooks. An address with no
        /// map entry throws, for example when a thunk fires after Dispose has unregistered the
        /// object. Owned objects get SetupVTables called again before being returned.
        /// </summary>
        internal static IPropertyPage __GetInstance(global::System.IntPtr native)
        {
            IPropertyPage result;
            if (!NativeToManagedMap.TryGetValue(native, out result))
                throw new global::System.Exception("No managed instance was found");

            if (result.__ownsNativeInstance)
                result.SetupVTables();
            return result;
        }

        /// <summary>
        /// Builds a wrapper from a copy of the native struct value rather than from an address,
        /// through a different IPropertyPageInternal constructor.
        /// </summary>
        internal static IPropertyPage __CreateInstance(global::SpoutDX.IPropertyPage.__Internal native, bool skipVTables = false)
        {
            return new IPropertyPageInternal(native, skipVTables);
        }

        // <IPropertyPage*>
        protected IPropertyPage(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at zero. The IPropertyPage2 parameterless
            // constructor relies on this: it chains here with null before allocating its own
            // memory.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        // IPropertyPage();
        protected IPropertyPage() 
        {
            // Allocates exactly the struct size, 8 bytes for the table pointer. AllocHGlobal does
            // not zero the memory, so the native constructor must run before anything reads offset
            // 0.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IPropertyPage.__Internal));
            __ownsNativeInstance = true;
            // Registration comes before the native constructor and table setup so that
            // __GetInstance can find this object as soon as any thunk may run.
            NativeToManagedMap[__Instance] = this;
            // Runs the native constructor in place. It writes the native table pointer at offset 0
            // that SetupVTables clones next.
            global::SpoutDX.IPropertyPage.__Internal.ctor(__Instance);
            // The name test is true only for an object of exactly this class. Every subclass
            // passes false and so gets the managed table written into its native object.
            SetupVTables(GetType().FullName == "SpoutDX.IPropertyPage");
        }

        /// <summary>
        /// Finalizer path. It shares the Dispose logic, so owned native memory is released even if
        /// Dispose was never called.
        /// </summary>
        ~IPropertyPage()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            // After an explicit Dispose the finalizer has no work left, so it is suppressed.
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cleanup depends only on __Instance and __ownsNativeInstance.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // Zero means nothing was wrapped or Dispose already ran, so repeated calls do nothing.
            if (__Instance == global::System.IntPtr.Zero)
                return;

            IPropertyPage __dummy;
            // Unregistering first makes a later thunk call for this address throw in __GetInstance
            // instead of reaching a disposed object.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // For owned memory, the table pointer recorded in __VTables.Tables[0] goes back to
            // offset 0 before the 8 bytes are freed.
            if (__ownsNativeInstance)
            {
                *(global::System.IntPtr*) (__Instance + 0) = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = global::System.IntPtr.Zero;
        }

        // virtual HRESULT SetPageSite(IPropertyPageSite* pPageSite) = 0;
        public abstract int SetPageSite(global::SpoutDX.IPropertyPageSite pPageSite);

        /// <summary>
        /// Keeping each hook delegate in a static field keeps it reachable, so the function pointer
        /// taken from it stays valid for native callers.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr _SetPageSiteDelegateInstance;

        /// <summary>
        /// Entry for slot 3. It maps the this-pointer to its managed object and wraps the site
        /// pointer: null stays null, and an unmapped address gets an unregistered wrapper. The
        /// override's HRESULT is returned unchanged.
        /// </summary>
        private static int _SetPageSiteDelegateHook(global::System.IntPtr __instance, global::System.IntPtr pPageSite)
        {
            var __target = __GetInstance(__instance);
            var __pPageSite = IPropertyPageSite.__GetOrCreateInstance(pPageSite, false);
            var __slotResult = __target.SetPageSite(__pPageSite);
            return __slotResult;
        }

        // virtual HRESULT Deactivate() = 0;
        public abstract int Deactivate();

        private static global::SpoutDX.Delegates.Func_int___IntPtr _DeactivateDelegateInstance;

        /// <summary>
        /// Entry for slot 5; it passes only the object and returns Deactivate's result unchanged.
        /// </summary>
        private static int _DeactivateDelegateHook(global::System.IntPtr __instance)
        {
            var __target = __GetInstance(__instance);
            var __slotResult = __target.Deactivate();
            return __slotResult;
        }

        // virtual HRESULT GetPageInfo(struct tagPROPPAGEINFO* pPageInfo) = 0;
        public abstract int GetPageInfo(global::SpoutDX.TagPROPPAGEINFO pPageInfo);

        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr _GetPageInfoDelegateInstance;

        private static int _GetPageInfoDelegateHook(global::System.IntPtr __instance, global::System.IntPtr pPageInfo)
        {
            var __target = __GetInstance(__instance);
            // Slot 6: the page-info pointer is wrapped by TagPROPPAGEINFO.__GetOrCreateInstance
            // without being registered in that type's map.
            var __pPageInfo = global::SpoutDX.TagPROPPAGEINFO.__GetOrCreateInstance(pPageInfo, false);
            var __slotResult = __target.GetPageInfo(__pPageInfo);
            return __slotResult;
        }

        // virtual HRESULT Show(uint nCmdShow) = 0;
        public abstract int Show(uint nCmdShow);

        private static global::SpoutDX.Delegates.Func_int___IntPtr_uint _ShowDelegateInstance;

        /// <summary>
        /// Slot 8: nCmdShow is forwarded unchanged.
        /// </summary>
        private static int _ShowDelegateHook(global::System.IntPtr __instance, uint nCmdShow)
        {
            var __target = __GetInstance(__instance);
            var __slotResult = __target.Show(nCmdShow);
            return __slotResult;
        }

        // virtual HRESULT IsPageDirty() = 0;
        public abstract int IsPageDirty { get; }

        private static global::SpoutDX.Delegates.Func_int___IntPtr _IsPageDirtyDelegateInstance;

        /// <summary>
        /// Slot 10: native code calls a method here while the managed side exposes a property, so
        /// the hook reads IsPageDirty.
        /// </summary>
        private static int _IsPageDirtyDelegateHook(global::System.IntPtr __instance)
        {
            var __target = __GetInstance(__instance);
            var __slotResult = __target.IsPageDirty;
            return __slotResult;
        }

        // virtual HRESULT Apply() = 0;
        public abstract int Apply();

        private static global::SpoutDX.Delegates.Func_int___IntPtr _ApplyDelegateInstance;

        /// <summary>
        /// Entry for slot 11.
        /// </summary>
        private static int _ApplyDelegateHook(global::System.IntPtr __instance)
        {
            var __target = __GetInstance(__instance);
            var __slotResult = __target.Apply();
            return __slotResult;
        }

        // virtual HRESULT Help(LPCWSTR pszHelpDir) = 0;
        public abstract int Help(string pszHelpDir);

        private static global::SpoutDX.Delegates.Func_int___IntPtr_wstring _HelpDelegateInstance;

        /// <summary>
        /// Slot 12: pszHelpDir reaches the override as a managed string, never as the raw
        /// wide-character pointer.
        /// </summary>
        private static int _HelpDelegateHook(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.LPWStr)] string pszHelpDir)
        {
            var __target = __GetInstance(__instance);
            var __slotResult = __target.Help(pszHelpDir);
            return __slotResult;
        }

        /// <summary>
        /// Shared by every instance and subclass, keyed by native address. The concurrent
        /// dictionary tolerates removals from the finalizer thread alongside additions and lookups
        /// on other threads.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.IPropertyPage> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.IPropertyPage>();

        /// <summary>
        /// Per-instance table record. It stays empty until first read through __VTables, and
        /// SetupVTables replaces it with the loader's shared record.
        /// </summary>
        protected global::CppSharp.Runtime.VTables __vtables;

        internal virtual global::CppSharp.Runtime.VTables __VTables
        {
            get
            {
                // On first read of an empty record, captures whatever pointer currently sits at
                // offset 0.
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

        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            // Runs the loader only while the record reports IsTransient.
            if (!__VTables.IsTransient)
                return;

            // Stores the loader's shared record, whose Tables[0] is the original native table
            // pointer that Dispose later restores.
            __VTables = global::SpoutDX.IPropertyPage.VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        /// <summary>
        /// Builds one managed copy of the native table per process for this class, together with
        /// the thunks placed in it. All instances share that one table.
        /// </summary>
        internal static class VTableLoader
        {
            /// <summary>
            /// Volatile so that the unlocked first check sees the write made inside the lock by
            /// another thread.
            /// </summary>
            private static volatile bool initialized;
            /// <summary>
            /// Element 0 holds the cloned table. The array also serves as the lock object.
            /// </summary>
            private static readonly global::System.IntPtr*[] ManagedVTables = new global::System.IntPtr*[1];
            private static readonly global::System.IntPtr[] Thunks = new global::System.IntPtr[7];
            private static global::CppSharp.Runtime.VTables VTables;
            /// <summary>
            /// Keeps the memory of the cloned table reachable for as long as the loader lives.
            /// </summary>
            private static readonly global::System.Collections.Generic.List<global::CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new global::System.Collections.Generic.List<global::CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            /// <summary>
            /// A static constructor runs before the first SetupVTables call, so all seven thunks
            /// exist by the time the table is cloned.
            /// </summary>
            static VTableLoader()
            {
                global::SpoutDX.IPropertyPage._SetPageSiteDelegateInstance += global::SpoutDX.IPropertyPage._SetPageSiteDelegateHook;
                global::SpoutDX.IPropertyPage._DeactivateDelegateInstance += global::SpoutDX.IPropertyPage._DeactivateDelegateHook;
                global::SpoutDX.IPropertyPage._GetPageInfoDelegateInstance += global::SpoutDX.IPropertyPage._GetPageInfoDelegateHook;
                global::SpoutDX.IPropertyPage._ShowDelegateInstance += global::SpoutDX.IPropertyPage._ShowDelegateHook;
                global::SpoutDX.IPropertyPage._IsPageDirtyDelegateInstance += global::SpoutDX.IPropertyPage._IsPageDirtyDelegateHook;
                global::SpoutDX.IPropertyPage._ApplyDelegateInstance += global::SpoutDX.IPropertyPage._ApplyDelegateHook;
                global::SpoutDX.IPropertyPage._HelpDelegateInstance += global::SpoutDX.IPropertyPage._HelpDelegateHook;

                // The thunk order fixes the mapping used below: 0 SetPageSite, 1 Deactivate, 2
                // GetPageInfo, 3 Show, 4 IsPageDirty, 5 Apply, 6 Help.
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPropertyPage._SetPageSiteDelegateInstance);
                Thunks[1] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPropertyPage._DeactivateDelegateInstance);
                Thunks[2] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPropertyPage._GetPageInfoDelegateInstance);
                Thunks[3] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPropertyPage._ShowDelegateInstance);
                Thunks[4] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPropertyPage._IsPageDirtyDelegateInstance);
                Thunks[5] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPropertyPage._ApplyDelegateInstance);
                Thunks[6] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPropertyPage._HelpDelegateInstance);
            }

            /// <summary>
            /// Double-checked initialization. The first caller clones the table of the instance it
            /// was given and records that instance's original pointer. Afterwards every caller gets
            /// the shared managed table written at offset 0.
            /// </summary>
            public static global::CppSharp.Runtime.VTables SetupVTables(global::System.IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            // The original pointer from this first instance becomes the one
                            // Dispose restores for every instance that adopts this record.
                            VTables.Tables = new System.IntPtr[]
                            {
                                *(global::System.IntPtr*) ( instance + 0)
                            };
                            VTables.Methods = new global::System.Delegate[1][];

                            // Copies 14 table entries into new memory. Slots not overwritten below
                            // (0–2, 4, 7, 9, 13) keep pointing at the native functions.
                            ManagedVTables[0] = global::CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 14);

                            // Redirects seven slots to the hooks: 3 SetPageSite, 5 Deactivate, 6
                            // GetPageInfo, 8 Show, 10 IsPageDirty, 11 Apply, 12 Help.
                            ManagedVTables[0][3] = Thunks[0];
                            ManagedVTables[0][5] = Thunks[1];
                            ManagedVTables[0][6] = Thunks[2];
                            ManagedVTables[0][8] = Thunks[3];
                            ManagedVTables[0][10] = Thunks[4];
                            ManagedVTables[0][11] = Thunks[5];
                            ManagedVTables[0][12] = Thunks[6];

                            // One delegate array, sized to the 14 slots, is left empty here.
                            VTables.Methods[0] = new global::System.Delegate[14];
                            initialized = true;

                            // With destructorOnly, the first caller returns before the managed
                            // table is written into its instance, leaving the native table in
                            // place. Later callers skip this block and are always patched.
                            if (destructorOnly)
                                return VTables;
                        }
                    }
                }

                *(global::System.IntPtr*) (instance + 0) = (global::System.IntPtr) ManagedVTables[0];

                // Unless the early return above was taken, offset 0 of the instance now points at
                // the shared managed table.
                return VTables;
            }
        }
    }
}
