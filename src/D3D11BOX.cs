/*
 * Keeps a six-field unsigned box in a 24-byte unmanaged block addressed by __Instance. A
 * __Internal value is copied into AllocHGlobal memory, which is owned and registered in
 * NativeToManagedMap, while a raw pointer is wrapped as borrowed memory that is never freed here.
 * Disposal unregisters the address and releases only owned memory.
 */
namespace SpoutDX
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    public unsafe class D3D11BOX : IDisposable
    {
        /// <summary>
        /// Six 4-byte unsigned fields at offsets 0 through 20 fill exactly 24 bytes. In Direct3D
        /// 11, left, top and front are inclusive and right, bottom and back exclusive, so left 0
        /// and right 64 span 64 texels.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public struct __Internal
        {
            internal uint left;

            internal uint top;

            internal uint front;

            internal uint right;

            internal uint bottom;

            internal uint back;
        }

        // <summary>
        // Represents the native instance of this C++ class.
        // </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.D3D11BOX __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11BOX(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Prefers an existing mapped wrapper; a new one for an unregistered address borrows it and
        /// is cached only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.D3D11BOX __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;

            if (global::SpoutDX.D3D11BOX.NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;

            var result = global::SpoutDX.D3D11BOX.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D11BOX.NativeToManagedMap[native] = result;
            return result;
        }

        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.D3D11BOX __CreateInstance(global::SpoutDX.D3D11BOX.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11BOX(native, skipVTables);
        }

        /// <summary>
        /// The returned block belongs to the wrapper built around it, which frees it on disposal.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11BOX.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11BOX.__Internal));
            *(global::SpoutDX.D3D11BOX.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11BOX(global::SpoutDX.D3D11BOX.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11BOX(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        ~D3D11BOX()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only __ownsNativeInstance governs freeing; the flags passed in are not read. Removing
        /// the map entry before FreeHGlobal keeps a reused address from resolving to this wrapper.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11BOX __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11BOX> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11BOX>();
    }
}
