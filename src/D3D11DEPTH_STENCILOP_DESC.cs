/*
 * Wraps one face's stencil settings in 16 bytes of unmanaged memory: fail, depth-fail and pass
 * operations plus a comparison function. The same 16-byte layout is embedded twice in the
 * depth-stencil description struct, but this class handles only standalone blocks. A wrapper
 * borrows a pointer or copies a struct value into an owned, registered block. Dispose removes the
 * entry and frees what the wrapper owns.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
namespace SpoutDX
{
    public unsafe partial class D3D11DEPTH_STENCILOP_DESC : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public partial struct __Internal
        {
            /// <summary>
            /// The order matches the native struct, and 4 fields × 4 bytes gives the declared Size
            /// of 16.
            /// </summary>
            internal global::SpoutDX.D3D11STENCIL_OP StencilFailOp;
            internal global::SpoutDX.D3D11STENCIL_OP StencilDepthFailOp;
            internal global::SpoutDX.D3D11STENCIL_OP StencilPassOp;
            internal global::SpoutDX.D3D11COMPARISON_FUNC StencilFunc;
        }

        /// <summary>
        /// Zero means never set or already disposed, and every Dispose path checks it first.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11DEPTH_STENCILOP_DESC> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11DEPTH_STENCILOP_DESC>();

        /// <summary>
        /// Wraps the pointer without copying, owning or registering it, so the caller must keep the
        /// memory alive while the wrapper is in use.
        /// </summary>
        internal static D3D11DEPTH_STENCILOP_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11DEPTH_STENCILOP_DESC((global::SpoutDX.D3D11DEPTH_STENCILOP_DESC.__Internal*) native, skipVTables);
        }

        internal static global::SpoutDX.D3D11DEPTH_STENCILOP_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            // Returns the wrapper already registered for the address, so repeated lookups of a
            // registered pointer give the same object.
            if (NativeToManagedMap.TryGetValue(native, out global::SpoutDX.D3D11DEPTH_STENCILOP_DESC __result0))
                return __result0;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D11DEPTH_STENCILOP_DESC __CreateInstance(global::SpoutDX.D3D11DEPTH_STENCILOP_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11DEPTH_STENCILOP_DESC(native, skipVTables);
        }

        /// <summary>
        /// Copies 16 bytes into a new block, which the owning wrapper's Dispose later frees.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11DEPTH_STENCILOP_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11DEPTH_STENCILOP_DESC.__Internal));
            *((global::SpoutDX.D3D11DEPTH_STENCILOP_DESC.__Internal*) ret) = native;
            return ret.ToPointer();
        }

        private D3D11DEPTH_STENCILOP_DESC(global::SpoutDX.D3D11DEPTH_STENCILOP_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11DEPTH_STENCILOP_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new System.IntPtr(native);
        }

        /// <summary>
        /// Runs only if Dispose was not called, and releases owned memory then.
        /// </summary>
        ~D3D11DEPTH_STENCILOP_DESC()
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
            // Removing the entry first keeps later lookups at this address from reaching this
            // wrapper.
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
