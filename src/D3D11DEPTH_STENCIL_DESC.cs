/*
 * Wraps a 52-byte native depth-stencil description in unmanaged memory. It holds the depth enable,
 * write mask and comparison function, the stencil enable and masks, and the front-face and
 * back-face stencil blocks. CD3D11DEPTH_STENCIL_DESC derives from it, sharing its map and
 * ownership flag and adding native constructors and a destructor. A wrapper borrows a pointer or
 * owns a copied block. Owned blocks are registered by address, and Dispose removes the entry and
 * frees them.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
namespace SpoutDX
{
    public unsafe partial class D3D11DEPTH_STENCIL_DESC : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 52)]
        public partial struct __Internal
        {
            internal int DepthEnable;
            internal global::SpoutDX.D3D11DEPTH_WRITE_MASK DepthWriteMask;
            internal global::SpoutDX.D3D11COMPARISON_FUNC DepthFunc;
            internal int StencilEnable;
            /// <summary>
            /// One byte each, so these fill offsets 16 and 17, and three bytes of padding put
            /// FrontFace at 20.
            /// </summary>
            internal byte StencilReadMask;
            internal byte StencilWriteMask;
            /// <summary>
            /// Each face embeds D3D11DEPTH_STENCILOP_DESC.__Internal by value, 16 bytes, so
            /// BackFace ends at 52.
            /// </summary>
            internal global::SpoutDX.D3D11DEPTH_STENCILOP_DESC.__Internal FrontFace;
            internal global::SpoutDX.D3D11DEPTH_STENCILOP_DESC.__Internal BackFace;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// CD3D11DEPTH_STENCIL_DESC also writes to this map, so one dictionary holds both base and
        /// derived wrappers, keyed by address.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11DEPTH_STENCIL_DESC> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11DEPTH_STENCIL_DESC>();

        internal static D3D11DEPTH_STENCIL_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11DEPTH_STENCIL_DESC((global::SpoutDX.D3D11DEPTH_STENCIL_DESC.__Internal*) native, skipVTables);
        }

        internal static global::SpoutDX.D3D11DEPTH_STENCIL_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            // Returns whatever wrapper is registered, which may be a CD3D11DEPTH_STENCIL_DESC,
            // since derived instances register here too.
            if (NativeToManagedMap.TryGetValue(native, out global::SpoutDX.D3D11DEPTH_STENCIL_DESC __result0))
                return __result0;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D11DEPTH_STENCIL_DESC __CreateInstance(global::SpoutDX.D3D11DEPTH_STENCIL_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11DEPTH_STENCIL_DESC(native, skipVTables);
        }

        /// <summary>
        /// The single struct assignment copies all 52 bytes, face blocks included, into the new
        /// block.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11DEPTH_STENCIL_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11DEPTH_STENCIL_DESC.__Internal));
            *((global::SpoutDX.D3D11DEPTH_STENCIL_DESC.__Internal*) ret) = native;
            return ret.ToPointer();
        }

        private D3D11DEPTH_STENCIL_DESC(global::SpoutDX.D3D11DEPTH_STENCIL_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11DEPTH_STENCIL_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new System.IntPtr(native);
        }

        ~D3D11DEPTH_STENCIL_DESC()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// CD3D11DEPTH_STENCIL_DESC overrides this to add the native destructor. This version only
        /// removes the entry and frees owned memory.
        /// </summary>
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
