/*
 * Forwards property-change notifications to a native sink object by calling its vtable directly.
 * OnChanged uses slot 3 and OnRequestEdit slot 4, both passing a dispatch ID as an int. AddRef and
 * Release use the IUnknown slots 1 and 2. A wrapper built from an __Internal value owns an
 * unmanaged copy and is registered in NativeToManagedMap; one built from a pointer is not.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe class IPropertyNotifySinkInternal : global::SpoutDX.IPropertyNotifySink, IDisposable
    {
        private static unsafe void* __CopyValue(IPropertyNotifySink.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IPropertyNotifySink.__Internal));
            *(IPropertyNotifySink.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe IPropertyNotifySinkInternal(IPropertyNotifySink.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Marks the copy as owned so the finalizer frees it.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IPropertyNotifySinkInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IPropertyNotifySinkInternal()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        #region IPropertyNotifySink implementation

        public override int OnChanged(int dispID)
        {
            // The dispatch ID is passed unchanged, including negative values, and the native int
            // result is returned without interpretation.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_int>(0, 3)(__Instance, dispID);
            return __ret;
        }

        public override int OnRequestEdit(int dispID)
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_int>(0, 4)(__Instance, dispID);
            return __ret;
        }

        #endregion

        public virtual uint AddRef()
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 1)(__Instance);
            return __ret;
        }

        /// <summary>
        /// Returns the native reference count as reported; the managed wrapper keeps no count of
        /// its own.
        /// </summary>
        public virtual uint Release()
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 2)(__Instance);
            return __ret;
        }
    }
}
