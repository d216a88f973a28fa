/*
 * Keeps a viewport of six floats in a 24-byte unmanaged block addressed by __Instance. A
 * __Internal value is copied into an owned AllocHGlobal block and registered in
 * NativeToManagedMap, while a raw pointer is wrapped as borrowed memory. Dispose unregisters the
 * address and frees the block only if it is owned.
 */
namespace SpoutDX
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    public unsafe class D3D11VIEWPORT : IDisposable
    {
        /// <summary>
        /// Six 4-byte floats at offsets 0 through 20 fill 24 bytes. Direct3D 11 expects MinDepth
        /// and MaxDepth within 0 to 1, so a full-depth 1920 by 1080 viewport is 0, 0, 1920, 1080,
        /// 0, 1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public struct __Internal
        {
            internal float TopLeftX;

            internal float TopLeftY;

            internal float Width;

            internal float Height;

            internal float MinDepth;

            internal float MaxDepth;
        }

        // <summary>
        // Represents the native instance of this C++ class.
        // </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.D3D11VIEWPORT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11VIEWPORT(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Returns null for zero and reuses a mapped wrapper; an unmapped address gets a new
        /// borrowing wrapper, cached only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.D3D11VIEWPORT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;

            if (global::SpoutDX.D3D11VIEWPORT.NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;

            var result = global::SpoutDX.D3D11VIEWPORT.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D11VIEWPORT.NativeToManagedMap[native] = result;
            return result;
        }

        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.D3D11VIEWPORT __CreateInstance(global::SpoutDX.D3D11VIEWPORT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11VIEWPORT(native, skipVTables);
        }

        private static void* __CopyValue(global::SpoutDX.D3D11VIEWPORT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIEWPORT.__Internal));
            *(global::SpoutDX.D3D11VIEWPORT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11VIEWPORT(global::SpoutDX.D3D11VIEWPORT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Borrows memory: __ownsNativeInstance stays false, so Dispose never frees it, and a null
        /// pointer leaves __Instance zero.
        /// </summary>
        protected D3D11VIEWPORT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        ~D3D11VIEWPORT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Ownership alone decides the free; the flags are not read. The entry is removed before
        /// freeing so a reused address cannot map here, and zeroing __Instance makes later calls
        /// return early.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11VIEWPORT __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11VIEWPORT> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11VIEWPORT>();
    }
}
