/*
 * Drives a native property page through its vtable, covering the base page methods plus
 * EditProperty. Each member fetches the delegate for its slot from __VTables on every call and
 * passes __Instance as the native this pointer. Results come back as raw ints or uints. Object
 * arguments are passed as their native addresses, with null turned into a null pointer. An
 * __Internal value is copied into owned unmanaged memory and registered in NativeToManagedMap,
 * while a raw pointer is not.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe class IPropertyPage2Internal : global::SpoutDX.IPropertyPage2, IDisposable
    {
        private static unsafe void* __CopyValue(IPropertyPage2.__Internal native)
        {
            // Allocation and copy happen in the static helper so the chained constructor receives
            // a finished address.
            var ret = Marshal.AllocHGlobal(sizeof(IPropertyPage2.__Internal));
            *(IPropertyPage2.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe IPropertyPage2Internal(IPropertyPage2.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Ownership of the copy lets the finalizer free it.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IPropertyPage2Internal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IPropertyPage2Internal()
        {
            // Freeing the memory depends on whether this wrapper made the copy.
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        #region IPropertyPage2 implementation

        public override int EditProperty(int dispID)
        {
            // Slot 14 comes after the base interface's slots, which end at 13 here.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_int>(0, 14)(__Instance, dispID);
            return __ret;
        }

        #endregion

        #region IPropertyPage implementation

        public override int SetPageSite(global::SpoutDX.IPropertyPageSite pPageSite)
        {
            var __delegate = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr>(0, 3);
            // A null site is sent as a null pointer rather than raising an exception here.
            var __arg0 = pPageSite is null ? global::System.IntPtr.Zero : pPageSite.__Instance;
            var __ret = __delegate(__Instance, __arg0);
            return __ret;
        }

        public override int Deactivate()
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr>(0, 5)(__Instance);
            return __ret;
        }

        public override int GetPageInfo(global::SpoutDX.TagPROPPAGEINFO pPageInfo)
        {
            var __delegate = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr>(0, 6);
            var __arg0 = pPageInfo is null ? global::System.IntPtr.Zero : pPageInfo.__Instance;
            var __ret = __delegate(__Instance, __arg0);
            return __ret;
        }

        public override int Show(uint nCmdShow)
        {
            // nCmdShow is passed as a uint without validation, and the native page interprets it.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_uint>(0, 8)(__Instance, nCmdShow);
            return __ret;
        }

        public override int Apply()
        {
            // Slots 7 and 9 are not wrapped here; Apply sits between IsPageDirty at 10 and Help at
            // 12.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr>(0, 11)(__Instance);
            return __ret;
        }

        public override int Help(string pszHelpDir)
        {
            // The help directory string goes to a delegate typed for wide strings, and that
            // delegate type sets how it is marshalled.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_wstring>(0, 12)(__Instance, pszHelpDir);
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

        public override int IsPageDirty
        {
            get
            {
                // IsPageDirty is a property, yet every read makes a native call to slot 10.
                var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr>(0, 10)(__Instance);
                return __ret;
            }
        }
    }
}
