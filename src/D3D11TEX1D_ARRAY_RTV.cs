/*
 * Wraps the view parameters for a render target over a 1D texture array, a 12-byte block of three
 * uints that is read and written directly through the native pointer. An instance is either
 * borrowed from an existing address or owned through __CreateInstance(__Internal), which copies
 * the value into HGlobal memory and registers it in NativeToManagedMap. Dispose removes that
 * registration, frees owned memory and leaves __Instance zero.
 */
using System;
using System.Runtime.InteropServices;
namespace SpoutDX
{
    public unsafe class D3D11TEX1D_ARRAY_RTV : IDisposable
    {
        /// <summary>
        /// Sequential layout puts MipSlice at offset 0, FirstArraySlice at 4 and ArraySize at 8,
        /// matching the declared 12-byte size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        public struct __Internal
        {
            internal uint MipSlice;
            internal uint FirstArraySlice;
            internal uint ArraySize;
        }
        // <summary>
        // <para>The first mipmap level to be</para>
        // <para>accessed by the render-target view.</para>
        // <para>See Mipmap Level Selection</para>
        // <para>Equation.</para>
        // </summary>
        public uint MipSlice
        {
            // Getters and setters dereference __Instance without checks, so they need a live,
            // non-zero pointer. Each write lands in the native memory at once rather than in a
            // managed copy.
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
        // <para>The first array slice to be accessed</para>
        // <para>by the render-target view.</para>
        // </summary>
        public uint FirstArraySlice
        {
            get
            {
                return ((__Internal*)__Instance)->FirstArraySlice;
            }

            set
            {
                ((__Internal*)__Instance)->FirstArraySlice = value;
            }
        }

        // <summary>
        // <para>The number of array slices in the</para>
        // <para>array to use for the render-target</para>
        // <para>view.</para>
        // </summary>
        public uint ArraySize
        {
            get
            {
                return ((__Internal*)__Instance)->ArraySize;
            }

            set
            {
                ((__Internal*)__Instance)->ArraySize = value;
            }
        }

        public nint __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static D3D11TEX1D_ARRAY_RTV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11TEX1D_ARRAY_RTV((void*) native, skipVTables);
        }

        /// <summary>
        /// Process-wide map from native address to wrapper, shared by all threads, which lets
        /// __GetOrCreateInstance return the same object for an address it has already seen.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX1D_ARRAY_RTV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX1D_ARRAY_RTV>();

        internal static global::SpoutDX.D3D11TEX1D_ARRAY_RTV __GetOrCreateInstance(nint native, bool saveInstance = false, bool skipVTables = false)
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

        internal static global::SpoutDX.D3D11TEX1D_ARRAY_RTV __CreateInstance(global::SpoutDX.D3D11TEX1D_ARRAY_RTV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX1D_ARRAY_RTV(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof(__Internal), here 12 bytes, of unmanaged memory and copies the value
        /// in; the wrapper built on this memory becomes responsible for freeing it.
        /// </summary>
        private static void* __CopyValue(D3D11TEX1D_ARRAY_RTV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX1D_ARRAY_RTV.__Internal));
            *(global::SpoutDX.D3D11TEX1D_ARRAY_RTV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11TEX1D_ARRAY_RTV(global::SpoutDX.D3D11TEX1D_ARRAY_RTV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11TEX1D_ARRAY_RTV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// GC.SuppressFinalize comes after the cleanup, so the finalizer does not run for a wrapper
        /// that is already released.
        /// </summary>
        public  void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        ~D3D11TEX1D_ARRAY_RTV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// The zero check makes repeated calls harmless: after the first call __Instance is zero,
        /// so a later Dispose or the finalizer returns before touching the map or freeing again.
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
