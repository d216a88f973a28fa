/*
 * Wraps the array range of a render target over a multisampled 2D texture array: an 8-byte native
 * block holding FirstArraySlice and ArraySize, with no mip field. Property access goes directly
 * through __Instance. Lifetime follows the same borrow-or-own scheme: owned blocks are HGlobal
 * copies registered in NativeToManagedMap and freed by Dispose.
 */
using System;
using System.Runtime.InteropServices;
namespace SpoutDX
{
    public unsafe class D3D11TEX2DMS_ARRAY_RTV : IDisposable
    {
        /// <summary>
        /// FirstArraySlice sits at offset 0 and ArraySize at offset 4; for example, slices 2
        /// through 5 inclusive would be FirstArraySlice 2 and ArraySize 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal uint FirstArraySlice;
            internal uint ArraySize;
        }
        // <summary>
        // <para>The first array slice to be accessed</para>
        // <para>by the render-target view.</para>
        // </summary>
        public uint FirstArraySlice
        {
            // Accessors assume a non-zero __Instance. Values are not copied, so another wrapper
            // over the same address sees each write.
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

        /// <summary>
        /// Wraps an existing address without copying it or taking ownership, so Dispose on the
        /// result leaves that memory alone.
        /// </summary>
        internal static D3D11TEX2DMS_ARRAY_RTV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11TEX2DMS_ARRAY_RTV((void*) native, skipVTables);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX2DMS_ARRAY_RTV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX2DMS_ARRAY_RTV>();

        internal static global::SpoutDX.D3D11TEX2DMS_ARRAY_RTV __GetOrCreateInstance(nint native, bool saveInstance = false, bool skipVTables = false)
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

        internal static global::SpoutDX.D3D11TEX2DMS_ARRAY_RTV __CreateInstance(global::SpoutDX.D3D11TEX2DMS_ARRAY_RTV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX2DMS_ARRAY_RTV(native, skipVTables);
        }

        private static void* __CopyValue(D3D11TEX2DMS_ARRAY_RTV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX2DMS_ARRAY_RTV.__Internal));
            *(global::SpoutDX.D3D11TEX2DMS_ARRAY_RTV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Ownership is marked and the wrapper registered only after the base constructor has set
        /// __Instance to the fresh copy, so the map key is the address of the copied block, not
        /// anything the caller holds.
        /// </summary>
        private D3D11TEX2DMS_ARRAY_RTV(global::SpoutDX.D3D11TEX2DMS_ARRAY_RTV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11TEX2DMS_ARRAY_RTV(void* native, bool skipVTables = false)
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

        ~D3D11TEX2DMS_ARRAY_RTV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Returns early on a zero address, so only the first of Dispose and the finalizer does any
        /// work.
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
