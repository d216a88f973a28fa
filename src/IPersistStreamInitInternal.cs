/*
 * Calls a native stream-persistence interface through its vtable. It wraps reference counting in
 * slots 1 and 2, IsDirty in slot 4 and InitNew in slot 8, the last two as read-only properties.
 * Every getter performs a native call on each read and returns the raw int. Wrappers made from an
 * __Internal value copy it into unmanaged memory they own and add themselves to
 * NativeToManagedMap; pointer-made wrappers do neither.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe class IPersistStreamInitInternal : global::SpoutDX.IPersistStreamInit, IDisposable
    {
        private static unsafe void* __CopyValue(IPersistStreamInit.__Internal native)
        {
            // The allocation size comes from the __Internal struct, so the copy matches its native
            // layout byte for byte.
            var ret = Marshal.AllocHGlobal(sizeof(IPersistStreamInit.__Internal));
            *(IPersistStreamInit.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe IPersistStreamInitInternal(IPersistStreamInit.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Owned copy; the finalizer frees it.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IPersistStreamInitInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IPersistStreamInitInternal()
        {
            // Borrowed pointers are only unmapped, not freed.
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

        public override int IsDirty
        {
            get
            {
                var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr>(0, 4)(__Instance);
                return __ret;
            }
        }

        public override int InitNew
        {
            get
            {
                // Slots 5 to 7 lie between IsDirty and InitNew and are not wrapped here.
                var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr>(0, 8)(__Instance);
                return __ret;
            }
        }
    }
}
