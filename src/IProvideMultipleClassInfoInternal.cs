/*
 * Calls a native multiple-class-info interface through its vtable, exposing the type-info count
 * query and reference counting. The count comes back through a pinned ref argument, while the
 * method returns the native status int. An __Internal value passed to the constructor is copied
 * into unmanaged memory owned by the wrapper and recorded in NativeToManagedMap. A raw pointer is
 * neither marked as owned nor recorded.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Wraps GetMultiTypeInfoCount (slot 5) and the IUnknown reference-count slots.
    /// </summary>
    public unsafe class IProvideMultipleClassInfoInternal : global::SpoutDX.IProvideMultipleClassInfo, IDisposable
    {
        private static unsafe void* __CopyValue(IProvideMultipleClassInfo.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IProvideMultipleClassInfo.__Internal));
            *(IProvideMultipleClassInfo.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe IProvideMultipleClassInfoInternal(IProvideMultipleClassInfo.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Ownership makes the finalizer free the copied memory.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Sets no ownership flag and adds no map entry itself, unlike the struct-value
        /// constructor.
        /// </summary>
        internal unsafe IProvideMultipleClassInfoInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IProvideMultipleClassInfoInternal()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public override int GetMultiTypeInfoCount(ref uint pcti)
        {
            // fixed pins pcti for the duration of the call so the native code can write the count
            // straight into the caller's variable.
            fixed (uint* __pcti = &pcti)
                return __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_uintPtr>(0, 5)(__Instance, __pcti);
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
    }
}
