/*
 * Wraps the single mip-level parameter of a render target over a 1D texture, stored as one uint at
 * offset 0 of native memory and accessed directly through __Instance. Owned copies come from
 * __CreateInstance(__Internal) and are freed on Dispose; wrappers over existing addresses only
 * borrow them.
 */
using System;
using System.Runtime.InteropServices;
namespace SpoutDX
{
    public unsafe class D3D11TEX1D_RTV : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        public struct __Internal
        {
            internal uint MipSlice;
        }
        // <summary>
        // <para>Specifies the mipmap level</para>
        // <para>that the render-target view should</para>
        // <para>access.</para>
        // </summary>
        public uint MipSlice
        {
            // Reads and writes go to the native field with no null check, so __Instance must not
            // be zero.
            get
            {
                return ((__Internal*)__Instance)->MipSlice;
            }

            set
            {
                ((__Internal*)__Instance)->MipSlice = value;
            }
        }

        public nint __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static D3D11TEX1D_RTV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11TEX1D_RTV((void*) native, skipVTables);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX1D_RTV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX1D_RTV>();

        /// <summary>
        /// Lookup order: a zero address gives null, then a cached wrapper is returned if present,
        /// then a fresh borrowing wrapper is created, saved to the map only if saveInstance is set.
        /// </summary>
        internal static global::SpoutDX.D3D11TEX1D_RTV __GetOrCreateInstance(nint native, bool saveInstance = false, bool skipVTables = false)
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

        internal static global::SpoutDX.D3D11TEX1D_RTV __CreateInstance(global::SpoutDX.D3D11TEX1D_RTV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX1D_RTV(native, skipVTables);
        }

        private static void* __CopyValue(D3D11TEX1D_RTV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX1D_RTV.__Internal));
            *(global::SpoutDX.D3D11TEX1D_RTV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Owning path: __CopyValue first copies the value to 4 bytes of HGlobal memory, then the
        /// pointer constructor stores the address, and only after that is the wrapper marked as
        /// owner and registered.
        /// </summary>
        private D3D11TEX1D_RTV(global::SpoutDX.D3D11TEX1D_RTV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance zero, which later makes Dispose a no-op.
        /// </summary>
        protected D3D11TEX1D_RTV(void* native, bool skipVTables = false)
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

        ~D3D11TEX1D_RTV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Removes the address from the map, frees it with FreeHGlobal only when owned, and zeroes
        /// __Instance so that a second call returns early.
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
