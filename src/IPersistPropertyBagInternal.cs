/*
 * Wraps a native property-bag persistence interface. It exposes only the IUnknown
 * reference-counting slots 1 and 2 and an InitNew property read from slot 4. Each member fetches
 * its delegate from __VTables and calls it with __Instance. An __Internal value is copied into
 * unmanaged memory that the wrapper marks as owned and maps; a raw pointer is used as given.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe class IPersistPropertyBagInternal : global::SpoutDX.IPersistPropertyBag, IDisposable
    {
        private static unsafe void* __CopyValue(IPersistPropertyBag.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IPersistPropertyBag.__Internal));
            *(IPersistPropertyBag.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe IPersistPropertyBagInternal(IPersistPropertyBag.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Owned copy, so the finalizer frees it.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IPersistPropertyBagInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IPersistPropertyBagInternal()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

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
        /// Each read of this property calls the native method again and returns its int result; the
        /// value is not cached.
        /// </summary>
        public override int InitNew
        {
            get
            {
                var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr>(0, 4)(__Instance);
                return __ret;
            }
        }
    }
}
