/*
 * Asks a native object for its property pages by calling slot 3 of its vtable, with reference
 * counting in slots 1 and 2. GetPages passes the native address of the caller's page-list wrapper,
 * or a null pointer when it is null, and returns the native status. As with the sibling wrappers,
 * an __Internal value is copied into owned unmanaged memory and mapped, while a pointer is not.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe class ISpecifyPropertyPagesInternal : global::SpoutDX.ISpecifyPropertyPages, IDisposable
    {
        private static unsafe void* __CopyValue(ISpecifyPropertyPages.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ISpecifyPropertyPages.__Internal));
            *(ISpecifyPropertyPages.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe ISpecifyPropertyPagesInternal(ISpecifyPropertyPages.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Owned copy, freed by the finalizer.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe ISpecifyPropertyPagesInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~ISpecifyPropertyPagesInternal()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        #region ISpecifyPropertyPages implementation

        public override int GetPages(global::SpoutDX.TagCAUUID pPages)
        {
            var __delegate = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr>(0, 3);
            // The native side receives the address of pPages' memory, so anything it writes
            // appears through that wrapper.
            var __arg0 = pPages is null ? global::System.IntPtr.Zero : pPages.__Instance;
            var __ret = __delegate(__Instance, __arg0);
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
