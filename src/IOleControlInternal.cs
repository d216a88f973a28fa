/*
 * Exposes a native control interface to managed code by calling its vtable slots directly.
 * GetControlInfo uses slot 3, OnAmbientPropertyChange slot 5, FreezeEvents slot 6, and AddRef and
 * Release the standard IUnknown slots 1 and 2. Each call passes __Instance as the native this
 * pointer and returns the raw result. A wrapper built from an __Internal value holds a heap copy
 * and is listed in NativeToManagedMap. A wrapper built from a pointer sets neither.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe class IOleControlInternal : global::SpoutDX.IOleControl, IDisposable
    {
        private static unsafe void* __CopyValue(IOleControl.__Internal native)
        {
            // The allocation is sized by the __Internal struct, so the copy holds the whole native
            // layout.
            var ret = Marshal.AllocHGlobal(sizeof(IOleControl.__Internal));
            *(IOleControl.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe IOleControlInternal(IOleControl.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Marks the copy as owned so the finalizer also frees it.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IOleControlInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IOleControlInternal()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        #region IOleControl implementation

        public override int GetControlInfo(global::SpoutDX.TagCONTROLINFO pCI)
        {
            var __delegate = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr>(0, 3);
            // Passing null sends a null pointer rather than throwing; the native method decides
            // how to react.
            var __arg0 = pCI is null ? global::System.IntPtr.Zero : pCI.__Instance;
            var __ret = __delegate(__Instance, __arg0);
            return __ret;
        }

        public override int OnAmbientPropertyChange(int dispID)
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_int>(0, 5)(__Instance, dispID);
            return __ret;
        }

        public override int FreezeEvents(int bFreeze)
        {
            // The flag is an int, so any nonzero value is passed as is rather than being
            // normalised to 1.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_int>(0, 6)(__Instance, bFreeze);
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
    }
}
