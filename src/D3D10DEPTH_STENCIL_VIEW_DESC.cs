/*
 * Wraps a 20-byte unmanaged block that mirrors a native depth-stencil view description, so managed
 * code can pass it to the SpoutDX library by address. Each wrapper keeps the block's address in
 * __Instance and records in __ownsNativeInstance whether it allocated that block. Owned blocks
 * come from Marshal.AllocHGlobal and start either unset, copied from another wrapper, or copied
 * from an __Internal value. A static address-to-wrapper map lets a native pointer be turned back
 * into its wrapper. Dispose, called directly or from the finalizer, removes the map entry and
 * frees only owned memory.
 */
namespace SpoutDX
{
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    public unsafe class D3D10DEPTH_STENCIL_VIEW_DESC : IDisposable
    {
        /// <summary>
        /// Format and ViewDimension fill bytes 0 to 7, and every view-specific member starts at
        /// byte 8, so the union is as large as its largest member. The 12-byte Texture2DArray
        /// struct ends at 8 + 12 = 20, which matches the declared size.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 20)]
        public struct __Internal
        {
            /// <summary>
            /// Imports a Cdecl function from the SpoutDX library that takes the address of a
            /// destination block and the address of a source block.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = __CallingConvention.Cdecl, EntryPoint = "??0D3D10_DEPTH_STENCIL_VIEW_DESC@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            [FieldOffset(0)]
            internal global::SpoutDX.DXGI_FORMAT Format;

            [FieldOffset(4)]
            internal global::SpoutDX.D3D10DSV_DIMENSION ViewDimension;

            /// <summary>
            /// The six overlays share offset 8, so writing one overwrites the others' bytes; only
            /// one of them holds meaningful data at a time.
            /// </summary>
            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEX1D_DSV.__Internal Texture1D;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEX1D_ARRAY_DSV.__Internal Texture1DArray;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEX2D_DSV.__Internal Texture2D;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEX2D_ARRAY_DSV.__Internal Texture2DArray;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEX2DMS_DSV.__Internal Texture2DMS;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEX2DMS_ARRAY_DSV.__Internal Texture2DMSArray;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only when this wrapper allocated __Instance itself. A wrapper around an address
        /// passed in from elsewhere leaves it false and never frees that memory.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps the given address without copying it, owning it or registering it. A zero address
        /// gives a wrapper whose __Instance stays zero.
        /// </summary>
        internal static global::SpoutDX.D3D10DEPTH_STENCIL_VIEW_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10DEPTH_STENCIL_VIEW_DESC((void*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for a zero address, and the registered wrapper if the address is already in
        /// the map. Otherwise it returns a new non-owning wrapper, which is added to the map only
        /// when saveInstance is true. Repeated calls with saveInstance false therefore give
        /// different wrappers for the same address.
        /// </summary>
        internal static global::SpoutDX.D3D10DEPTH_STENCIL_VIEW_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;

            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;


            var __result0 = __CreateInstance(native, skipVTables);
            if (saveInstance) {
                NativeToManagedMap[native] = __result0;
            }
            return __result0;
        }

        /// <summary>
        /// Static, so all threads and instances share it. The owning constructors add entries and
        /// Dispose removes them.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10DEPTH_STENCIL_VIEW_DESC> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10DEPTH_STENCIL_VIEW_DESC>();

        internal static global::SpoutDX.D3D10DEPTH_STENCIL_VIEW_DESC __CreateInstance(global::SpoutDX.D3D10DEPTH_STENCIL_VIEW_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10DEPTH_STENCIL_VIEW_DESC(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof(__Internal), 20 bytes, of unmanaged memory and copies the value into
        /// it. The constructor that receives the pointer takes ownership of the block.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D10DEPTH_STENCIL_VIEW_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10DEPTH_STENCIL_VIEW_DESC.__Internal));
            *(global::SpoutDX.D3D10DEPTH_STENCIL_VIEW_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D10DEPTH_STENCIL_VIEW_DESC(global::SpoutDX.D3D10DEPTH_STENCIL_VIEW_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero, which Dispose later treats as nothing to
        /// release.
        /// </summary>
        protected D3D10DEPTH_STENCIL_VIEW_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D10DEPTH_STENCIL_VIEW_DESC()
        {
            // AllocHGlobal does not clear memory, so the fields hold unspecified bytes until they
            // are written.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10DEPTH_STENCIL_VIEW_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies all 20 bytes of _0's block into a fresh owned block. _0 must not be null and must
        /// still hold its memory.
        /// </summary>
        public D3D10DEPTH_STENCIL_VIEW_DESC(global::SpoutDX.D3D10DEPTH_STENCIL_VIEW_DESC _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10DEPTH_STENCIL_VIEW_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D10DEPTH_STENCIL_VIEW_DESC.__Internal*) __Instance) = *((global::SpoutDX.D3D10DEPTH_STENCIL_VIEW_DESC.__Internal*) _0.__Instance);
        }

        ~D3D10DEPTH_STENCIL_VIEW_DESC()
        {
            Dispose(false, __ownsNativeInstance);
        }
        
                public void Dispose()
        {
            Dispose(disposing: true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
                    /// <summary>
                    /// The map entry is removed before the memory is freed, so
                    /// __GetOrCreateInstance stops returning this wrapper for the address. Zeroing
                    /// __Instance last makes a second call return at once, so the block is not
                    /// freed twice.
                    /// </summary>
                    protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
            {
                if (__Instance == IntPtr.Zero)
                    return;


                global::SpoutDX.D3D10DEPTH_STENCIL_VIEW_DESC __dummy;
                NativeToManagedMap.TryRemove(__Instance, out __dummy);
                if (__ownsNativeInstance)
                    Marshal.FreeHGlobal(__Instance);
                __Instance = IntPtr.Zero;
            }
    }
}
