/*
 * Wraps an 8-byte unmanaged block holding two unsigned integers, FirstArraySlice and ArraySize, so
 * it can be passed by address to the SpoutDX library. Its __Internal layout also appears as an
 * overlay at offset 8 inside D3D10DEPTH_STENCIL_VIEW_DESC.__Internal. A wrapper either owns a
 * block it allocated with AllocHGlobal or borrows an address from elsewhere, and
 * __ownsNativeInstance records which. Owning wrappers register in a static address map, and
 * Dispose unregisters them and frees what they own.
 */
namespace SpoutDX
{
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    public unsafe class D3D10TEX2DMS_ARRAY_DSV : IDisposable
    {
        /// <summary>
        /// FirstArraySlice sits at byte 0 and ArraySize at byte 4, which gives the declared 8
        /// bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            /// <summary>
            /// Imports a Cdecl SpoutDX function that takes a destination block address and a source
            /// block address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = __CallingConvention.Cdecl, EntryPoint = "??0D3D10_TEX2DMS_ARRAY_DSV@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            internal uint FirstArraySlice;

            internal uint ArraySize;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Borrows the address: nothing is copied, the wrapper does not own it, and it is not put
        /// in the map.
        /// </summary>
        internal static global::SpoutDX.D3D10TEX2DMS_ARRAY_DSV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEX2DMS_ARRAY_DSV((void*) native, skipVTables);
        }

        /// <summary>
        /// A lookup finds only addresses registered earlier, either by an owning constructor or by
        /// a prior call with saveInstance true. Any other nonzero address gets a fresh non-owning
        /// wrapper on each call.
        /// </summary>
        internal static global::SpoutDX.D3D10TEX2DMS_ARRAY_DSV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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
        /// Keyed by native address. Because it is static, every thread shares it, and
        /// ConcurrentDictionary handles concurrent reads and writes.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10TEX2DMS_ARRAY_DSV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10TEX2DMS_ARRAY_DSV>();

        internal static global::SpoutDX.D3D10TEX2DMS_ARRAY_DSV __CreateInstance(global::SpoutDX.D3D10TEX2DMS_ARRAY_DSV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEX2DMS_ARRAY_DSV(native, skipVTables);
        }

        /// <summary>
        /// Allocates 8 bytes and copies the value in. The block belongs to whichever wrapper
        /// receives the pointer.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D10TEX2DMS_ARRAY_DSV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10TEX2DMS_ARRAY_DSV.__Internal));
            *(global::SpoutDX.D3D10TEX2DMS_ARRAY_DSV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D10TEX2DMS_ARRAY_DSV(global::SpoutDX.D3D10TEX2DMS_ARRAY_DSV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D10TEX2DMS_ARRAY_DSV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// The new block is registered immediately, so __GetOrCreateInstance on its address returns
        /// this wrapper until Dispose.
        /// </summary>
        public D3D10TEX2DMS_ARRAY_DSV()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10TEX2DMS_ARRAY_DSV.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies both fields from _0's block, so _0 must be non-null and its block must still be
        /// allocated.
        /// </summary>
        public D3D10TEX2DMS_ARRAY_DSV(global::SpoutDX.D3D10TEX2DMS_ARRAY_DSV _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10TEX2DMS_ARRAY_DSV.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D10TEX2DMS_ARRAY_DSV.__Internal*) __Instance) = *((global::SpoutDX.D3D10TEX2DMS_ARRAY_DSV.__Internal*) _0.__Instance);
        }

        ~D3D10TEX2DMS_ARRAY_DSV()
        {
            Dispose(false, __ownsNativeInstance);
        }
        
                /// <summary>
                /// Suppressing finalization after the release keeps the finalizer from running
                /// Dispose a second time.
                /// </summary>
                public void Dispose()
        {
            Dispose(disposing: true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
                    /// <summary>
                    /// A borrowed block is only removed from the map, not freed, and its memory
                    /// remains the responsibility of whoever provided it. Zeroing __Instance
                    /// afterwards makes later calls return early.
                    /// </summary>
                    protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
            {
                if (__Instance == IntPtr.Zero)
                    return;


                global::SpoutDX.D3D10TEX2DMS_ARRAY_DSV __dummy;
                NativeToManagedMap.TryRemove(__Instance, out __dummy);
                if (__ownsNativeInstance)
                    Marshal.FreeHGlobal(__Instance);
                __Instance = IntPtr.Zero;
            }
    }
}
