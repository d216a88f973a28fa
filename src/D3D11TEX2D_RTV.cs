/*
 * Wraps the mip-level choice of a render target over a 2D texture, a single uint held in native
 * memory and accessed in place through __Instance. Wrappers built from an address borrow it;
 * wrappers built from an __Internal value own an HGlobal copy that Dispose frees.
 */
using System;
using System.Runtime.InteropServices;
namespace SpoutDX
{
    public unsafe class D3D11TEX2D_RTV : IDisposable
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
            // The field is read and written at offset 0 of the native block, so __Instance must be
            // non-zero.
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

        /// <summary>
        /// Set only by the owning constructor; Dispose relies on it to decide whether to free the
        /// memory.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static D3D11TEX2D_RTV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11TEX2D_RTV((void*) native, skipVTables);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX2D_RTV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX2D_RTV>();

        /// <summary>
        /// Returns null for zero, the mapped wrapper when one exists, and otherwise a new borrowing
        /// wrapper; pass saveInstance so that later calls reuse it.
        /// </summary>
        internal static global::SpoutDX.D3D11TEX2D_RTV __GetOrCreateInstance(nint native, bool saveInstance = false, bool skipVTables = false)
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

        internal static global::SpoutDX.D3D11TEX2D_RTV __CreateInstance(global::SpoutDX.D3D11TEX2D_RTV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX2D_RTV(native, skipVTables);
        }

        /// <summary>
        /// Allocates 4 bytes, the size of __Internal, copies the value there and returns the raw
        /// pointer for the owning constructor.
        /// </summary>
        private static void* __CopyValue(D3D11TEX2D_RTV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX2D_RTV.__Internal));
            *(global::SpoutDX.D3D11TEX2D_RTV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11TEX2D_RTV(global::SpoutDX.D3D11TEX2D_RTV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Stores the address without copying; a null pointer leaves __Instance zero, so Dispose
        /// will do nothing for this wrapper.
        /// </summary>
        protected D3D11TEX2D_RTV(void* native, bool skipVTables = false)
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

        ~D3D11TEX2D_RTV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// The zero check prevents a double free. Owned memory is returned through FreeHGlobal,
        /// matching the AllocHGlobal in __CopyValue.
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
