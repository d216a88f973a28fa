/*
 * Wraps the view parameters for a render target over a 3D texture: a mip level and a range of
 * depth slices, stored as three uints in native memory and read or written in place through
 * __Instance. Lifetime follows the borrow-or-own scheme: owned HGlobal copies are registered by
 * address in NativeToManagedMap and freed by Dispose.
 */
using System;
using System.Runtime.InteropServices;
namespace SpoutDX
{
    public unsafe class D3D11TEX3D_RTV : IDisposable
    {
        /// <summary>
        /// MipSlice, FirstWSlice and WSize sit at offsets 0, 4 and 8; FirstWSlice 4 with WSize 2
        /// selects depth slices 4 and 5.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        public struct __Internal
        {
            internal uint MipSlice;
            internal uint FirstWSlice;
            internal uint WSize;
        }
        // <summary>
        // <para>Mipmap slice index.</para>
        // </summary>
        public uint MipSlice
        {
            // Direct pointer access: __Instance must be live, and each write changes the native
            // block seen by every wrapper of that address.
            get
            {
                return ((__Internal*)__Instance)->MipSlice;
            }

            set
            {
                ((__Internal*)__Instance)->MipSlice = value;
            }
        }

        // <summary>
        // <para>First depth level to be accessible by</para>
        // <para>the view.</para>
        // </summary>
        public uint FirstWSlice
        {
            get
            {
                return ((__Internal*)__Instance)->FirstWSlice;
            }

            set
            {
                ((__Internal*)__Instance)->FirstWSlice = value;
            }
        }

        // <summary>
        // <para>Number of depth levels to be accessible</para>
        // <para>by the view.</para>
        // </summary>
        public uint WSize
        {
            get
            {
                return ((__Internal*)__Instance)->WSize;
            }

            set
            {
                ((__Internal*)__Instance)->WSize = value;
            }
        }

        public nint __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Borrows the given address; the result is not registered and does not free the memory on
        /// Dispose.
        /// </summary>
        internal static D3D11TEX3D_RTV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11TEX3D_RTV((void*) native, skipVTables);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX3D_RTV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX3D_RTV>();

        internal static global::SpoutDX.D3D11TEX3D_RTV __GetOrCreateInstance(nint native, bool saveInstance = false, bool skipVTables = false)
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

        internal static global::SpoutDX.D3D11TEX3D_RTV __CreateInstance(global::SpoutDX.D3D11TEX3D_RTV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX3D_RTV(native, skipVTables);
        }

        /// <summary>
        /// Copies the 12-byte value into newly allocated unmanaged memory, which is released when
        /// the owning wrapper is disposed.
        /// </summary>
        private static void* __CopyValue(D3D11TEX3D_RTV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX3D_RTV.__Internal));
            *(global::SpoutDX.D3D11TEX3D_RTV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The copy exists before the body runs, so ownership is flagged and the map entry keyed by
        /// the copy's address only once __Instance is set.
        /// </summary>
        private D3D11TEX3D_RTV(global::SpoutDX.D3D11TEX3D_RTV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11TEX3D_RTV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// Frees owned memory now and suppresses the finalizer, whose own cleanup would find
        /// __Instance zero anyway.
        /// </summary>
        public  void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        ~D3D11TEX3D_RTV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Order matters: the address is unmapped and freed while __Instance still holds it, and
        /// only then cleared.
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
