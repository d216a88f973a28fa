namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Picture wrapper; SetHPal is slot 9, PutKeepOriginalFormat 13 and PictureChanged 14.
    /// </summary>
    public unsafe class IPictureInternal : global::SpoutDX.IPicture, IDisposable
    {
        /// <summary>
        /// Copies the value into unmanaged memory owned by this wrapper.
        /// </summary>
        private static unsafe void* __CopyValue(IPicture.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(new IntPtr(sizeof(IPicture.__Internal)));
            *(IPicture.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe IPictureInternal(IPicture.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Ownership makes the finalizer destroy the native copy.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IPictureInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IPictureInternal()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        #region IPicture implementation

        public override int SetHPal(uint hPal)
        {
            // The palette handle is passed as a 32-bit value here, unlike the 64-bit handle in
            // IPicture2.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_uint>(0, 9)(__Instance, hPal);
            return __ret;
        }

        public override int PutKeepOriginalFormat(int keep)
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_int>(0, 13)(__Instance, keep);
            return __ret;
        }

        #endregion

        #region IUnknown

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

        #endregion

        /// <summary>
        /// Each read calls slot 14 and returns its status code, with nothing cached.
        /// </summary>
        public override int PictureChanged
        {
            get
            {
                var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr>(0, 14)(__Instance);
                return __ret;
            }
        }
    }
}
