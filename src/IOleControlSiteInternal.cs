/*
 * Calls the methods of a native control-site interface through fixed vtable slots: 3, 4, 8 and 9
 * for the site methods, and 1 and 2 for reference counting. Each method looks up the delegate on
 * every call and invokes it with __Instance. It hands back the native int or uint without checking
 * it. Construction from an __Internal value copies it into unmanaged memory and records ownership
 * and the mapping; construction from a pointer does neither.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe class IOleControlSiteInternal : global::SpoutDX.IOleControlSite, IDisposable
    {
        /// <summary>
        /// Allocates with AllocHGlobal and copies the struct in one assignment through a typed
        /// pointer.
        /// </summary>
        private static unsafe void* __CopyValue(IOleControlSite.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IOleControlSite.__Internal));
            *(IOleControlSite.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe IOleControlSiteInternal(IOleControlSite.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // The map key is the address of the new copy, not of the caller's struct value.
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IOleControlSiteInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IOleControlSiteInternal()
        {
            // The memory is freed only when this wrapper made the copy itself.
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        #region IOleControlSite implementation

        public override int OnControlInfoChanged()
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr>(0, 3)(__Instance);
            return __ret;
        }

        public override int LockInPlaceActive(int fLock)
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_int>(0, 4)(__Instance, fLock);
            return __ret;
        }

        public override int OnFocus(int fGotFocus)
        {
            // Slots 5 to 7 are skipped, so only the slots wrapped here can be reached through this
            // class.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_int>(0, 8)(__Instance, fGotFocus);
            return __ret;
        }

        public override int ShowPropertyFrame()
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr>(0, 9)(__Instance);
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
