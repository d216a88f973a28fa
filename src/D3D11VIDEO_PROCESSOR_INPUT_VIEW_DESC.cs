/*
 * Wraps a 16-byte native descriptor made of a FourCC code, a view dimension and an inline two-uint
 * slice description. An instance either allocates the block itself, owns it and records it in
 * NativeToManagedMap, or views a block at an outside address without owning it.
 * __GetOrCreateInstance looks an address up in the map before creating a wrapper. Dispose or the
 * finalizer unregisters the address, frees owned memory and sets __Instance to zero.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    public unsafe class D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC : IDisposable
    {
        public IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Set only by constructors that allocate the block. A wrapper over an outside pointer
        /// leaves it false, so its Dispose frees nothing.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Casts the address and wraps it without copying, owning or registering it. Changes made
        /// through this wrapper land in the caller's memory.
        /// </summary>
        internal static global::SpoutDX.D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC((global::SpoutDX.D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC.__Internal*) native, skipVTables);
        }

        internal static global::SpoutDX.D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            ret = global::SpoutDX.D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = ret;
            return ret;
        }

        /// <summary>
        /// Copies the value into fresh memory, and the private constructor then takes ownership and
        /// registers the new address.
        /// </summary>
        internal static global::SpoutDX.D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC __CreateInstance(global::SpoutDX.D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC(native, skipVTables);
        }

        private static void* __CopyValue(global::SpoutDX.D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC.__Internal));
            *(global::SpoutDX.D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC(global::SpoutDX.D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// skipVTables is not read. With a null pointer the wrapper keeps __Instance at zero and
        /// does nothing on Dispose.
        /// </summary>
        protected D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The new block is registered before the copy. The 16-byte bitwise copy then brings over
        /// FourCC, ViewDimension and Texture2D from _0, which must still hold a live block.
        /// </summary>
        public D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC(global::SpoutDX.D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC.__Internal*) __Instance) = *((global::SpoutDX.D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC.__Internal*) _0.__Instance);
        }

        ~D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The zero check makes repeat calls harmless. Unregistering before freeing keeps the map
        /// from handing out a wrapper over freed memory.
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

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11VIDEO_PROCESSOR_INPUT_VIEW_DESC>();

        /// <summary>
        /// Offsets run 0, 4 and 8, and Texture2D is the 8-byte D3D11TEX2D_VPIV.__Internal, so 8 + 8
        /// = 16 bytes, which matches Size.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal uint FourCC;

            /// <summary>
            /// Fills the 4 bytes between FourCC at offset 0 and Texture2D at offset 8.
            /// </summary>
            [FieldOffset(4)]
            internal global::SpoutDX.D3D11VPIV_DIMENSION ViewDimension;

            /// <summary>
            /// Embedded by value, so its MipSlice sits at offset 8 of this block and its ArraySlice
            /// at offset 12.
            /// </summary>
            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX2D_VPIV.__Internal Texture2D;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_VIDEO_PROCESSOR_INPUT_VIEW_DESC@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
    }
}
