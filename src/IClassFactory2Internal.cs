/*
 * Wraps a native class-factory interface pointer so managed code can call its methods through
 * vtable slots. Each method fetches a delegate for a fixed slot from __VTables and invokes it with
 * __Instance as the first argument, returning the native int or uint result unchanged. A wrapper
 * built from an __Internal struct value gets a copy in unmanaged memory from __CopyValue, marks
 * itself as owner and is entered in NativeToManagedMap. A wrapper built from a raw pointer sets no
 * ownership and adds no map entry.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe class IClassFactory2Internal : global::SpoutDX.IClassFactory2, IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory exactly the size of the __Internal struct and copies the
        /// value into it, giving the wrapper a native address that does not move.
        /// </summary>
        private static unsafe void* __CopyValue(IClassFactory2.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IClassFactory2.__Internal));
            *(IClassFactory2.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor with the fresh copy, so __Instance already holds the
        /// copy's address when the map entry below is written.
        /// </summary>
        internal unsafe IClassFactory2Internal(IClassFactory2.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IClassFactory2Internal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IClassFactory2Internal()
        {
            // Finalizer path: managed state is not touched, and memory is freed only for copies
            // this wrapper made.
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        #region IClassFactory2 implementation

        public override int GetLicInfo(global::SpoutDX.TagLICINFO pLicInfo)
        {
            var __delegate = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr>(0, 5);
            // A null argument becomes a null pointer; otherwise the native address of the struct
            // wrapper is passed.
            var __arg0 = pLicInfo is null ? global::System.IntPtr.Zero : pLicInfo.__Instance;
            var __ret = __delegate(__Instance, __arg0);
            return __ret;
        }

        public override int RequestLicKey(uint dwReserved, char** pBstrKey)
        {
            // The raw pointer is passed through exactly as given, and the native int result is
            // returned without any check.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_uint_charPtrPtr>(0, 6)(__Instance, dwReserved, pBstrKey);
            return __ret;
        }

        #endregion

        public virtual int LockServer(int fLock)
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_int>(0, 4)(__Instance, fLock);
            return __ret;
        }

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
