/*
 * Wraps a native property-page interface so its methods can be called from managed code by vtable
 * slot. The slots are SetPageSite 3, Deactivate 5, GetPageInfo 6, Show 8, IsPageDirty 10, Apply 11
 * and Help 12, plus AddRef and Release at 1 and 2. Each call fetches the delegate, passes
 * __Instance and returns the native result unchanged. An __Internal value is copied into unmanaged
 * memory that the wrapper owns and maps; a pointer is used as given.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe class IPropertyPageInternal : global::SpoutDX.IPropertyPage, IDisposable
    {
        private static unsafe void* __CopyValue(IPropertyPage.__Internal native)
        {
            // Sizing the allocation by the __Internal struct keeps the copy the same size as the
            // native layout.
            var ret = Marshal.AllocHGlobal(sizeof(IPropertyPage.__Internal));
            *(IPropertyPage.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe IPropertyPageInternal(IPropertyPage.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Owned copy, so the finalizer frees it as well.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IPropertyPageInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IPropertyPageInternal()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        #region IPropertyPage implementation

        public override int SetPageSite(global::SpoutDX.IPropertyPageSite pPageSite)
        {
            var __delegate = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr>(0, 3);
            // Null maps to IntPtr.Zero, and any other site is passed by its native address.
            var __arg0 = pPageSite is null ? global::System.IntPtr.Zero : pPageSite.__Instance;
            var __ret = __delegate(__Instance, __arg0);
            return __ret;
        }

        public override int Deactivate()
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr>(0, 5)(__Instance);
            return __ret;
        }

        public override int GetPageInfo(global::SpoutDX.TagPROPPAGEINFO pPageInfo)
        {
            var __delegate = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr>(0, 6);
            // The call passes the address of pPageInfo's native memory, so anything the native
            // side writes there is visible through that wrapper.
            var __arg0 = pPageInfo is null ? global::System.IntPtr.Zero : pPageInfo.__Instance;
            var __ret = __delegate(__Instance, __arg0);
            return __ret;
        }

        public override int Show(uint nCmdShow)
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_uint>(0, 8)(__Instance, nCmdShow);
            return __ret;
        }

        public override int Apply()
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr>(0, 11)(__Instance);
            return __ret;
        }

        public override int Help(string pszHelpDir)
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_wstring>(0, 12)(__Instance, pszHelpDir);
            return __ret;
        }

        #endregion

        public virtual uint AddRef()
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 1)(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 2)(__Instance);
            return __ret;
        }

        public override int IsPageDirty
        {
            get
            {
                // The getter calls slot 10 on every read and does not cache the result.
                var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr>(0, 10)(__Instance);
                return __ret;
            }
        }
    }
}
