/*
 * Wraps a Direct3D 11 render-target view description that lives in unmanaged memory. It exposes
 * only the raw layout and the lifetime handling that the view-specific wrappers share. A wrapper
 * either borrows an existing native address through __CreateInstance(IntPtr) or
 * __GetOrCreateInstance, or owns a heap copy made from an __Internal value; the owned copy is
 * registered in NativeToManagedMap when it is constructed. Dispose unregisters the address, frees
 * the memory only when it is owned, and zeroes __Instance so that later calls do nothing.
 */
using System;
using System.Runtime.InteropServices;
namespace SpoutDX
{
    public unsafe class D3D11RENDER_TARGET_VIEW_DESC : IDisposable
    {
        /// <summary>
        /// Explicit layout models a union: Format at offset 0, ViewDimension at 4, and every
        /// per-dimension view struct overlaid at offset 8, so writing one variant overwrites the
        /// others. The 20-byte size leaves 12 bytes for the union, which is exactly the three-uint
        /// size of the array and 3D variants.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 20)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal DXGI_FORMAT Format;

            [FieldOffset(4)]
            internal D3D11RTV_DIMENSION ViewDimension;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11BUFFER_RTV.__Internal Buffer;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX1D_RTV.__Internal Texture1D;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX1D_ARRAY_RTV.__Internal Texture1DArray;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX2D_RTV.__Internal Texture2D;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX2D_ARRAY_RTV.__Internal Texture2DArray;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX2DMS_RTV.__Internal Texture2DMS;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX2DMS_ARRAY_RTV.__Internal Texture2DMSArray;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX3D_RTV.__Internal Texture3D;
        }

        /// <summary>
        /// Address of the native description; it is zero when the wrapper was built from a null
        /// pointer or has been disposed.
        /// </summary>
        public nint __Instance { get; protected set; }

        /// <summary>
        /// True only for copies allocated by __CopyValue; Dispose uses it to decide whether to free
        /// the memory.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static D3D11RENDER_TARGET_VIEW_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11RENDER_TARGET_VIEW_DESC((void*) native, skipVTables);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11RENDER_TARGET_VIEW_DESC> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11RENDER_TARGET_VIEW_DESC>();

        /// <summary>
        /// Returns null for a zero address, and the registered wrapper if one exists. Otherwise it
        /// creates a new non-owning wrapper, cached only when saveInstance is true, so repeated
        /// uncached calls give distinct objects for the same address.
        /// </summary>
        internal static global::SpoutDX.D3D11RENDER_TARGET_VIEW_DESC __GetOrCreateInstance(nint native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D11RENDER_TARGET_VIEW_DESC __CreateInstance(global::SpoutDX.D3D11RENDER_TARGET_VIEW_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11RENDER_TARGET_VIEW_DESC(native, skipVTables);
        }

        private static void* __CopyValue(D3D11RENDER_TARGET_VIEW_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11RENDER_TARGET_VIEW_DESC.__Internal));
            *(global::SpoutDX.D3D11RENDER_TARGET_VIEW_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11RENDER_TARGET_VIEW_DESC(global::SpoutDX.D3D11RENDER_TARGET_VIEW_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11RENDER_TARGET_VIEW_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public  void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        ~D3D11RENDER_TARGET_VIEW_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
