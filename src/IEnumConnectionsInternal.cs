/*
 * Lets managed code step through, skip, reset, clone and reference-count a native enumerator of
 * connections. Each call looks up the delegate for a slot from 1 to 6 of vtable 0 through
 * __VTables. The value constructor copies an 8-byte struct into owned memory and registers the
 * wrapper. The pointer constructor wraps an existing native object without owning it.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
namespace SpoutDX
{
    public unsafe partial class IEnumConnectionsInternal : global::SpoutDX.IEnumConnections, IDisposable
    {
        /// <summary>
        /// Owned copy of native, registered under its new address.
        /// </summary>
        internal IEnumConnectionsInternal(global::SpoutDX.IEnumConnections.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies the struct into an 8-byte block that the caller owns afterwards.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.IEnumConnections.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(8);
            *(global::SpoutDX.IEnumConnections.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Wraps an existing pointer; ownership stays false.
        /// </summary>
        internal IEnumConnectionsInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IEnumConnectionsInternal()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public override unsafe int Next(uint cConnections, global::SpoutDX.TagCONNECTDATA rgcd, ref uint pcFetched)
        {
            // Unlike IEnumConnectionPointsInternal.Next, the struct's own native address is passed
            // directly rather than the address of a local, and zero is passed for a null rgcd.
            var __arg1 = rgcd == null ? IntPtr.Zero : rgcd.__Instance;
            // pcFetched is pinned so the native slot can store the count of fetched entries
            // directly into it.
            fixed (uint* __pcFetched = &pcFetched)
                return __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_uint___IntPtr_uintPtr>(0, 3, 0)(__Instance, cConnections, __arg1, __pcFetched);
        }

        public override unsafe int Skip(uint cConnections)
        {
            // Slot 4 with the number of entries to skip.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_uint>(0, 4, 0)(__Instance, cConnections);
            return __ret;
        }

        public override unsafe int Reset()
        {
            // Slot 5, called with the object pointer only.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr>(0, 5, 0)(__Instance);
            return __ret;
        }

        /// <summary>
        /// The native slot receives the address of a local copy of the target pointer, and what it
        /// writes there is handed back in ppEnum. A null ppEnum passes a pointer to zero.
        /// </summary>
        public override unsafe int Clone(ref global::SpoutDX.IEnumConnections ppEnum)
        {
            var __arg0 = ppEnum == null ? IntPtr.Zero : ppEnum.__Instance;
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr>(0, 6, 0)(__Instance, new IntPtr(&__arg0));
            // A returned pointer that is already registered yields its existing wrapper. A new
            // pointer gets a fresh unowned wrapper that is not saved in the map.
            ppEnum = global::SpoutDX.IEnumConnections.__GetOrCreateInstance(__arg0, saveInstance: false);
            return __ret;
        }

        public virtual unsafe uint AddRef()
        {
            // Slot 1 of vtable 0.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 1, 0)(__Instance);
            return __ret;
        }

        public virtual unsafe uint Release()
        {
            // Slot 2 of vtable 0.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 2, 0)(__Instance);
            return __ret;
        }
    }
}
