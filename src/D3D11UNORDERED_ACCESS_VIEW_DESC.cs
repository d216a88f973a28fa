/*
 * Holds a 20-byte unmanaged unordered-access-view description behind __Instance, either borrowed
 * by address or owned as a copy of a struct value. Its layout places a format and view dimension
 * first, then a union whose members all start at byte 8. A concurrent map shared with
 * CD3D11UNORDERED_ACCESS_VIEW_DESC links registered addresses to wrappers so lookups can reuse
 * them. Dispose and the finalizer remove the map entry, free owned memory and zero __Instance;
 * this class never calls a native destructor.
 */
namespace SpoutDX
{
    #region Dependencies

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion

    public unsafe class D3D11UNORDERED_ACCESS_VIEW_DESC : IDisposable
    {
        /// <summary>
        /// Explicit offsets overlay the six resource members: 4 bytes Format, 4 bytes
        /// ViewDimension, then 12 shared bytes, 20 in total.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 20)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::SpoutDX.DXGI_FORMAT Format;

            [FieldOffset(4)]
            internal global::SpoutDX.D3D11UAV_DIMENSION ViewDimension;

            /// <summary>
            /// Buffer and the texture members below overlap from offset 8, so only one of them
            /// holds meaningful data at a time.
            /// </summary>
            [FieldOffset(8)]
            internal global::SpoutDX.D3D11BUFFER_UAV.__Internal Buffer;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX1D_UAV.__Internal Texture1D;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX1D_ARRAY_UAV.__Internal Texture1DArray;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX2D_UAV.__Internal Texture2D;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX2D_ARRAY_UAV.__Internal Texture2DArray;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX3D_UAV.__Internal Texture3D;
        }

        /// <summary>
        /// Native block address, zero after disposal or when built from null.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only for blocks this wrapper allocated, which Dispose must free.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal

        static D3D11UNORDERED_ACCESS_VIEW_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11UNORDERED_ACCESS_VIEW_DESC((void*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for zero, any registered wrapper, including a derived one, or else a new
        /// borrowing wrapper.
        /// </summary>
        internal

        static D3D11UNORDERED_ACCESS_VIEW_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = global::SpoutDX.D3D11UNORDERED_ACCESS_VIEW_DESC.__CreateInstance(native, skipVTables);
            // The indexer overwrites an existing entry for this address, unlike the derived
            // class's TryAdd.
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        private

        static void* __CopyValue(D3D11UNORDERED_ACCESS_VIEW_DESC.__Internal native)
        {
            // Copies all 20 bytes, union included, into a fresh block that the caller owns.
            var ret = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11UNORDERED_ACCESS_VIEW_DESC.__Internal));
            *((global::SpoutDX.D3D11UNORDERED_ACCESS_VIEW_DESC.__Internal*) ret) = native;
            return ret.ToPointer();
        }

        internal

        static global::SpoutDX.D3D11UNORDERED_ACCESS_VIEW_DESC __CreateInstance(global::SpoutDX.D3D11UNORDERED_ACCESS_VIEW_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11UNORDERED_ACCESS_VIEW_DESC(native, skipVTables);
        }

        /// <summary>
        /// One dictionary serves this class and its derived wrapper, keyed by native address.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11UNORDERED_ACCESS_VIEW_DESC> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11UNORDERED_ACCESS_VIEW_DESC>();

        private

        D3D11UNORDERED_ACCESS_VIEW_DESC(global::SpoutDX.D3D11UNORDERED_ACCESS_VIEW_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected

        D3D11UNORDERED_ACCESS_VIEW_DESC(void* native, bool skipVTables = false)
        {
            // Null leaves __Instance at zero so an allocating constructor can assign it
            // afterwards.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        ~D3D11UNORDERED_ACCESS_VIEW_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            // The finalizer is suppressed because the memory has already been released.
            global::System.GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            // Removed before freeing so a reused address cannot map back here; owned memory is
            // freed and borrowed memory left alone.
            NativeToManagedMap.TryRemove(__Instance, out var _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
