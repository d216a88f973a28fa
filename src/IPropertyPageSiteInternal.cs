/*
 * Lets managed code call back into a native property-page site through its vtable. OnStatusChange
 * passes a flags value directly. GetLocaleID pins the caller's variable so the native method can
 * write the locale into it, and it returns only the int status. Wrappers made from an __Internal
 * value own an unmanaged copy and register in NativeToManagedMap; pointer-made wrappers do
 * neither.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Page-site wrapper; only slots 3 and 4 are wrapped beyond IUnknown.
    /// </summary>
    public unsafe class IPropertyPageSiteInternal : global::SpoutDX.IPropertyPageSite, IDisposable
    {
        private static unsafe void* __CopyValue(IPropertyPageSite.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IPropertyPageSite.__Internal));
            *(IPropertyPageSite.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe IPropertyPageSiteInternal(IPropertyPageSite.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Owned copy; the finalizer frees it.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IPropertyPageSiteInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IPropertyPageSiteInternal()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        #region IPropertyPageSite implementation

        public override int OnStatusChange(uint dwFlags)
        {
            // dwFlags is passed through unchecked, and the native result comes back unchanged.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_uint>(0, 3)(__Instance, dwFlags);
            return __ret;
        }

        public override int GetLocaleID(ref uint pLocaleID)
        {
            // The pin lasts only for the call, so the native site must not keep the pointer
            // afterwards.
            fixed (uint* __pLocaleID = &pLocaleID)
                return __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_uintPtr>(0, 4)(__Instance, __pLocaleID);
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
    }
}
