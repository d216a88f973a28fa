/*
 * Wraps one render target's blend settings in unmanaged memory. It holds an enable flag, the
 * source, destination and operation for color and for alpha, and a write-mask byte. A wrapper
 * borrows a pointer or owns a block copied from a struct value. Owned wrappers are registered by
 * address in NativeToManagedMap, so __GetOrCreateInstance returns the same object for that
 * address. Dispose removes the entry, frees owned memory and zeroes __Instance, and repeat calls
 * do nothing.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
namespace SpoutDX
{
    public unsafe partial class D3D11RENDER_TARGET_BLEND_DESC : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 32)]
        public partial struct __Internal
        {
            /// <summary>
            /// Seven 4-byte fields take 28 bytes and the write mask one more, 29, padded to the
            /// declared Size of 32. Eight such blocks equal the 256-byte render-target block in
            /// D3D11BLEND_DESC.
            /// </summary>
            internal int BlendEnable;
            internal global::SpoutDX.D3D11BLEND SrcBlend;
            internal global::SpoutDX.D3D11BLEND DestBlend;
            internal global::SpoutDX.D3D11BLEND_OP BlendOp;
            internal global::SpoutDX.D3D11BLEND SrcBlendAlpha;
            internal global::SpoutDX.D3D11BLEND DestBlendAlpha;
            internal global::SpoutDX.D3D11BLEND_OP BlendOpAlpha;
            internal byte RenderTargetWriteMask;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11RENDER_TARGET_BLEND_DESC> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11RENDER_TARGET_BLEND_DESC>();

        internal static D3D11RENDER_TARGET_BLEND_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11RENDER_TARGET_BLEND_DESC((global::SpoutDX.D3D11RENDER_TARGET_BLEND_DESC.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Gives null for a zero pointer and the registered wrapper if one exists. Otherwise it
        /// makes a new non-owning wrapper, registered only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.D3D11RENDER_TARGET_BLEND_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out global::SpoutDX.D3D11RENDER_TARGET_BLEND_DESC __result0))
                return __result0;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D11RENDER_TARGET_BLEND_DESC __CreateInstance(global::SpoutDX.D3D11RENDER_TARGET_BLEND_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11RENDER_TARGET_BLEND_DESC(native, skipVTables);
        }

        private static void* __CopyValue(global::SpoutDX.D3D11RENDER_TARGET_BLEND_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11RENDER_TARGET_BLEND_DESC.__Internal));
            *((global::SpoutDX.D3D11RENDER_TARGET_BLEND_DESC.__Internal*) ret) = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor with the fresh copy, then marks it owned and registers
        /// it, so Dispose will free it.
        /// </summary>
        private D3D11RENDER_TARGET_BLEND_DESC(global::SpoutDX.D3D11RENDER_TARGET_BLEND_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11RENDER_TARGET_BLEND_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new System.IntPtr(native);
        }

        ~D3D11RENDER_TARGET_BLEND_DESC()
        {
            Dispose(false, __ownsNativeInstance);
        }

        /// <summary>
        /// Releases the block now, and SuppressFinalize stops the finalizer from repeating the
        /// work.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // This check prevents a double free, because a second call finds __Instance zero.
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
