/*
 * Exposes a native picture object to managed code, with handle and palette values typed as 32-bit
 * uint. Getters pin the caller's ref variable and let the native method fill it, returning the int
 * status. SetHPal and PutKeepOriginalFormat pass their values directly, and PictureChanged is a
 * getter that calls native code on every read. Wrappers from an __Internal value own an unmanaged
 * copy and appear in NativeToManagedMap; wrappers from a pointer do neither.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Picture wrapper; the getters use slots 3-7, 12 and 16, SetHPal 9, PutKeepOriginalFormat 13 and
    /// PictureChanged 14.
    /// </summary>
    public unsafe class IPictureInternal : global::SpoutDX.IPicture, IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory the size of the __Internal struct and copies the value in, so
        /// the wrapper has an address that does not move.
        /// </summary>
        private static unsafe void* __CopyValue(IPicture.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IPicture.__Internal));
            *(IPicture.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe IPictureInternal(IPicture.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Ownership makes the finalizer free the copied memory.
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

        public override int GetHandle(ref uint pHandle)
        {
            // fixed pins pHandle for the call so the native method writes directly into the
            // caller's variable, and the int result is returned unchanged.
            fixed (uint* __pHandle = &pHandle)
                return __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_uintPtr>(0, 3)(__Instance, __pHandle);
        }

        public override int GetHPal(ref uint phPal)
        {
            fixed (uint* __phPal = &phPal)
                return __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_uintPtr>(0, 4)(__Instance, __phPal);
        }

        public override int GetType(ref short pType)
        {
            fixed (short* __pType = &pType)
                return __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_shortPtr>(0, 5)(__Instance, __pType);
        }

        /// <summary>
        /// Width and height come back through separate calls to slots 6 and 7, each pinning its own
        /// variable.
        /// </summary>
        public override int GetWidth(ref int pWidth)
        {
            fixed (int* __pWidth = &pWidth)
                return __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_intPtr>(0, 6)(__Instance, __pWidth);
        }

        public override int GetHeight(ref int pHeight)
        {
            fixed (int* __pHeight = &pHeight)
                return __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_intPtr>(0, 7)(__Instance, __pHeight);
        }

        /// <summary>
        /// Reading and setting the keep-original-format flag use adjacent slots 12 and 13.
        /// </summary>
        public override int GetKeepOriginalFormat(ref int pKeep)
        {
            fixed (int* __pKeep = &pKeep)
                return __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_intPtr>(0, 12)(__Instance, __pKeep);
        }

        public override int GetAttributes(ref uint pDwAttr)
        {
            fixed (uint* __pDwAttr = &pDwAttr)
                return __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_uintPtr>(0, 16)(__Instance, __pDwAttr);
        }

        /// <summary>
        /// hPal is a uint here and is passed through without conversion.
        /// </summary>
        public override int SetHPal(uint hPal)
        {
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

        public override int PictureChanged
        {
            get
            {
                // No result is cached: each read invokes slot 14 again.
                var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr>(0, 14)(__Instance);
                return __ret;
            }
        }
    }
}
