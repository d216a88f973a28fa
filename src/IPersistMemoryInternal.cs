/*
 * Lets managed code load and save a native object's state to a caller-supplied memory block by
 * calling its vtable slots. Load and Save pass the block address and byte count straight through.
 * GetSizeMax writes its answer into the caller's variable. IsDirty and InitNew are read-only
 * properties whose getters each make a native call. Wrappers created from an __Internal value own
 * an unmanaged copy and register in NativeToManagedMap; pointer-created wrappers do neither.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Memory persistence: IsDirty at slot 4, Load at 5, Save at 6, GetSizeMax at 7 and InitNew at 8.
    /// </summary>
    public unsafe class IPersistMemoryInternal : global::SpoutDX.IPersistMemory, IDisposable
    {
        private static unsafe void* __CopyValue(IPersistMemory.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IPersistMemory.__Internal));
            *(IPersistMemory.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe IPersistMemoryInternal(IPersistMemory.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Ownership makes the finalizer free the copied memory.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IPersistMemoryInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IPersistMemoryInternal()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        #region IPersistMemory implementation

        /// <summary>
        /// No bounds are checked here, so cbSize must not exceed the block at pMem; for example,
        /// pass 256 for a 256-byte buffer.
        /// </summary>
        public override int Load(System.IntPtr pMem, uint cbSize)
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr_uint>(0, 5)(__Instance, pMem, cbSize);
            return __ret;
        }

        public override int Save(System.IntPtr pMem, int fClearDirty, uint cbSize)
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr_int_uint>(0, 6)(__Instance, pMem, fClearDirty, cbSize);
            return __ret;
        }

        /// <summary>
        /// fixed pins pCbSize so the native method writes straight into the caller's variable; the
        /// pointer is valid only for this call.
        /// </summary>
        public override int GetSizeMax(ref uint pCbSize)
        {
            fixed (uint* __pCbSize = &pCbSize)
                return __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_uintPtr>(0, 7)(__Instance, __pCbSize);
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

        public override int IsDirty
        {
            get
            {
                var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr>(0, 4)(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// Reading the property runs the native call each time, so a debugger watch or a repeated
        /// read repeats it.
        /// </summary>
        public override int InitNew
        {
            get
            {
                var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr>(0, 8)(__Instance);
                return __ret;
            }
        }
    }
}
