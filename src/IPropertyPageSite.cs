/*
 * Wraps a native property-page site in an abstract managed class with two managed methods,
 * OnStatusChange and GetLocaleID, which native code reaches through a cloned 7-slot table. It
 * follows the same lifecycle as the property-page wrapper but has its own map, table and loader.
 * The parameterless constructor allocates, registers, constructs natively and installs the table.
 * Hooks resolve the this-pointer through NativeToManagedMap, and Dispose restores the saved
 * pointer and frees owned memory. The page hooks call __GetOrCreateInstance here to wrap the site
 * pointer they receive.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// <para>Allows the property page to communicate with its site.</para>
    /// </summary>
    public unsafe abstract partial class IPropertyPageSite : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public partial struct __Internal
        {
            /// <summary>
            /// Table pointer at offset 0, the struct's only 8 bytes.
            /// </summary>
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native constructor run in place on memory allocated by the parameterless
            /// constructor.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPropertyPageSite@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
        }

        /// <summary>
        /// Native address, or IntPtr.Zero for a null-built or disposed wrapper.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Set only by the parameterless constructor. It controls freeing, table restore and
        /// reinstall in __GetInstance.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps a pointer in IPropertyPageSiteInternal without registering it.
        /// </summary>
        internal static IPropertyPageSite __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPropertyPageSiteInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// The page hooks pass saveInstance false, so a site pointer not already mapped gets a new
        /// unregistered wrapper on every call, while a null site yields null.
        /// </summary>
        internal static IPropertyPageSite __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            IPropertyPageSite result;
            if (NativeToManagedMap.TryGetValue(native, out result))
                return result;

            var managed = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = managed;
            return managed;
        }

        /// <summary>
        /// Throws if the address was never registered or has been disposed. Owned objects have
        /// SetupVTables re-run before being returned.
        /// </summary>
        internal static IPropertyPageSite __GetInstance(global::System.IntPtr native)
        {
            IPropertyPageSite result;
            if (!NativeToManagedMap.TryGetValue(native, out result))
                throw new global::System.Exception("No managed instance was found");

            if (result.__ownsNativeInstance)
                result.SetupVTables();
            return result;
        }

        internal static IPropertyPageSite __CreateInstance(global::SpoutDX.IPropertyPageSite.__Internal native, bool skipVTables = false)
        {
            return new IPropertyPageSiteInternal(native, skipVTables);
        }

        // <IPropertyPageSite*>
        protected IPropertyPageSite(void* native, bool skipVTables = false)
        {
            // Null leaves __Instance at zero, so Dispose on such a wrapper does nothing.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        // IPropertyPageSite();
        protected IPropertyPageSite() 
        {
            // 8 bytes of uninitialized memory; the native constructor must fill offset 0 before
            // the loader reads it.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IPropertyPageSite.__Internal));
            __ownsNativeInstance = true;
            // Registered before any thunk can run.
            NativeToManagedMap[__Instance] = this;
            global::SpoutDX.IPropertyPageSite.__Internal.ctor(__Instance);
            // True only for this exact class, so subclasses always get the managed table
            // installed.
            SetupVTables(GetType().FullName == "SpoutDX.IPropertyPageSite");
        }

        /// <summary>
        /// Finalizer path sharing Dispose.
        /// </summary>
        ~IPropertyPageSite()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Explicit release; the finalizer is then suppressed.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // Zero means nothing to release or already disposed.
            if (__Instance == global::System.IntPtr.Zero)
                return;

            IPropertyPageSite __dummy;
            // After removal, thunk calls for this address throw.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // For owned memory, restores the original table pointer, then frees the 8 bytes.
            if (__ownsNativeInstance)
            {
                *(global::System.IntPtr*) (__Instance + 0) = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = global::System.IntPtr.Zero;
        }

        // virtual HRESULT OnStatusChange(DWORD dwFlags) = 0;
        public abstract int OnStatusChange(uint dwFlags);

        private static global::SpoutDX.Delegates.Func_int___IntPtr_uint _OnStatusChangeDelegateInstance;

        /// <summary>
        /// Slot 3: dwFlags is forwarded unchanged and the override's HRESULT returned.
        /// </summary>
        private static int _OnStatusChangeDelegateHook(global::System.IntPtr __instance, uint dwFlags)
        {
            var __target = __GetInstance(__instance);
            var __slotResult = __target.OnStatusChange(dwFlags);
            return __slotResult;
        }

        // virtual HRESULT GetLocaleID(DWORD* pLocaleID) = 0;
        public abstract int GetLocaleID(ref uint pLocaleID);

        private static global::SpoutDX.Delegates.Func_int___IntPtr_uintPtr _GetLocaleIDDelegateInstance;

        /// <summary>
        /// Slot 4: the pointer is dereferenced into a ref, so a value the override assigns lands
        /// directly in the caller's DWORD.
        /// </summary>
        private static int _GetLocaleIDDelegateHook(global::System.IntPtr __instance, uint* pLocaleID)
        {
            var __target = __GetInstance(__instance);
            var __slotResult = __target.GetLocaleID(ref *pLocaleID);
            return __slotResult;
        }

        /// <summary>
        /// This class's own address-to-object map, separate from the page map.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.IPropertyPageSite> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.IPropertyPageSite>();

        /// <summary>
        /// Empty until first read, then replaced by the loader's shared record.
        /// </summary>
        protected global::CppSharp.Runtime.VTables __vtables;

        internal virtual global::CppSharp.Runtime.VTables __VTables
        {
            get
            {
                // Captures the current offset-0 pointer on first read.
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

            __VTables = global::SpoutDX.IPropertyPageSite.VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        /// <summary>
        /// Builds the single 7-slot managed table shared by all site instances.
        /// </summary>
        internal static class VTableLoader
        {
            private static volatile bool initialized;
            private static readonly global::System.IntPtr*[] ManagedVTables = new global::System.IntPtr*[1];
            /// <summary>
            /// Two thunks: 0 OnStatusChange, 1 GetLocaleID.
            /// </summary>
            private static readonly global::System.IntPtr[] Thunks = new global::System.IntPtr[2];
            private static global::CppSharp.Runtime.VTables VTables;
            private static readonly global::System.Collections.Generic.List<global::CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new global::System.Collections.Generic.List<global::CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            /// <summary>
            /// Creates both thunks before the first table is cloned.
            /// </summary>
            static VTableLoader()
            {
                global::SpoutDX.IPropertyPageSite._OnStatusChangeDelegateInstance += global::SpoutDX.IPropertyPageSite._OnStatusChangeDelegateHook;
                global::SpoutDX.IPropertyPageSite._GetLocaleIDDelegateInstance += global::SpoutDX.IPropertyPageSite._GetLocaleIDDelegateHook;

                Thunks[0] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPropertyPageSite._OnStatusChangeDelegateInstance);
                Thunks[1] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPropertyPageSite._GetLocaleIDDelegateInstance);
            }

            /// <summary>
            /// Double-checked setup under a lock. The first caller's original table pointer is kept
            /// for Dispose, and every later caller is patched.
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

                            // Clones 7 entries; slots 0–2, 5 and 6 keep their native pointers.
                            ManagedVTables[0] = global::CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 7);

                            // Slot 3 goes to OnStatusChange and slot 4 to GetLocaleID.
                            ManagedVTables[0][3] = Thunks[0];
                            ManagedVTables[0][4] = Thunks[1];

                            // One delegate array, sized to the 7 slots, is left empty here.
                            VTables.Methods[0] = new global::System.Delegate[7];
                            initialized = true;

                            // A destructorOnly first call returns before patching its own
                            // instance.
                            if (destructorOnly)
                                return VTables;
                        }
                    }
                }

                *(global::System.IntPtr*) (instance + 0) = (global::System.IntPtr) ManagedVTables[0];

                // Returns the shared record for the instance to store.
                return VTables;
            }
        }
    }
}
