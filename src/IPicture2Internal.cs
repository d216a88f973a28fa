/*
 * Reads and changes a native picture object through its vtable, with handle values typed as ulong.
 * Getters take a ref argument, pin it with fixed and let the native method write the answer
 * straight into the caller's variable, returning only the int status. Setters pass their value
 * directly. PictureChanged is a property whose getter makes a native call on every read. As in the
 * sibling wrappers, an __Internal value is copied into owned unmanaged memory and mapped, while a
 * pointer gets neither ownership nor a map entry.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe class IPicture2Internal : global::SpoutDX.IPicture2, IDisposable
    {
        private static unsafe void* __CopyValue(IPicture2.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IPicture2.__Internal));
            *(IPicture2.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The order is copy first, then the chained constructor sets __Instance, then ownership
        /// and the map entry follow.
        /// </summary>
        internal unsafe IPicture2Internal(IPicture2.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Owned copy; the finalizer frees it.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IPicture2Internal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IPicture2Internal()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        #region IPicture2 implementation

        public override int GetHandle(ref ulong pHandle)
        {
            // The pinned address is valid only during the call, so the native side must not keep
            // it afterwards.
            fixed (ulong* __pHandle = &pHandle)
                return __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_ulongPtr>(0, 3)(__Instance, __pHandle);
        }

        public override int GetHPal(ref ulong phPal)
        {
            fixed (ulong* __phPal = &phPal)
                return __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_ulongPtr>(0, 4)(__Instance, __phPal);
        }

        public override int GetType(ref short pType)
        {
            // The type code arrives as a short written by the native object into the pinned
            // variable.
            fixed (short* __pType = &pType)
                return __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_shortPtr>(0, 5)(__Instance, __pType);
        }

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
        /// hPal is a 64-bit ulong here, so a full 64-bit handle value is passed without truncation.
        /// </summary>
        public override int SetHPal(ulong hPal)
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_ulong>(0, 9)(__Instance, hPal);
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
                // Each read invokes slot 14 again; the getter caches nothing and behaves as a
                // call.
                var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr>(0, 14)(__Instance);
                return __ret;
            }
        }
    }
}
