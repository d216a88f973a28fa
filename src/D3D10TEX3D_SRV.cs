/*
 * Wraps a native 8-byte record of MostDetailedMip and MipLevels as a disposable object. Addresses
 * passed to __CreateInstance(IntPtr) or __GetOrCreateInstance are borrowed and left to their
 * owner. An __Internal value is copied into a fresh unmanaged block, which the object owns and
 * lists in NativeToManagedMap. Dispose unlists the address, frees an owned block and clears
 * __Instance, whether it is called directly or from the finalizer.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    public unsafe class D3D10TEX3D_SRV : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal uint MostDetailedMip;

            internal uint MipLevels;

        }

        /// <summary>
        /// Static address-to-wrapper table that lets lookups of one address share a single object
        /// while the entry exists.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10TEX3D_SRV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10TEX3D_SRV>();

        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.D3D10TEX3D_SRV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEX3D_SRV(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Zero gives null, and a listed address gives its wrapper. Anything else gets a fresh
        /// non-owning wrapper, listed only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.D3D10TEX3D_SRV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D10TEX3D_SRV ret;
            if (global::SpoutDX.D3D10TEX3D_SRV.NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D10TEX3D_SRV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D10TEX3D_SRV.NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D10TEX3D_SRV __CreateInstance(global::SpoutDX.D3D10TEX3D_SRV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEX3D_SRV(native, skipVTables);
        }

        private static void* __CopyValue(D3D10TEX3D_SRV.__Internal native)
        {
            // Two 4-byte fields, so sizeof gives 8 bytes.
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10TEX3D_SRV.__Internal));
            *(global::SpoutDX.D3D10TEX3D_SRV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained constructor stores the copied block's address first, so ownership and
        /// registration apply to that new block.
        /// </summary>
        private D3D10TEX3D_SRV(global::SpoutDX.D3D10TEX3D_SRV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves the object with a Zero address, which Dispose treats as already
        /// released.
        /// </summary>
        protected D3D10TEX3D_SRV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        ~D3D10TEX3D_SRV()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10TEX3D_SRV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // FreeHGlobal runs only for owned blocks; a borrowed address is never released here.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
