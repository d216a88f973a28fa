/*
 * Wraps a 16-byte native descriptor holding a view dimension followed by a union of two slice
 * descriptions that share the same bytes. An instance either allocates that block, owns it and
 * registers it in NativeToManagedMap, or views a block at an outside address without owning it.
 * __GetOrCreateInstance reuses a registered wrapper when the address is known. Dispose or the
 * finalizer unregisters the address, frees owned memory and sets __Instance to zero.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    public unsafe class D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC : IDisposable
    {
        public IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC((global::SpoutDX.D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for a zero address and the mapped wrapper if one exists. Otherwise it makes
        /// a new non-owning wrapper, kept in the map only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            ret = global::SpoutDX.D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = ret;
            return ret;
        }

        internal static global::SpoutDX.D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC __CreateInstance(global::SpoutDX.D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC(native, skipVTables);
        }

        /// <summary>
        /// Allocates all 16 bytes and writes the whole value, so whichever union member was set
        /// travels with the copy.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC.__Internal));
            *(global::SpoutDX.D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC(global::SpoutDX.D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC()
        {
            // The block is not cleared after allocation, so ViewDimension and both overlapping
            // members are unset until written.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Makes a 16-byte bitwise copy from _0 into a new block, bringing the union bytes across
        /// as they are. _0 must still hold a live block.
        /// </summary>
        public D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC(global::SpoutDX.D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC.__Internal*) __Instance) = *((global::SpoutDX.D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC.__Internal*) _0.__Instance);
        }

        ~D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees only when the field marks ownership, whatever the arguments say. Setting
        /// __Instance to zero last makes a second call return at once.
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

        /// <summary>
        /// Shared across instances and holding strong references, so a registered wrapper lives
        /// until Dispose removes it.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11VIDEO_PROCESSOR_OUTPUT_VIEW_DESC>();

        /// <summary>
        /// Size is set by the larger union member: offset 4 plus the 12-byte array description
        /// gives 16, while the 4-byte Texture2D ends at 8.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::SpoutDX.D3D11VPOV_DIMENSION ViewDimension;

            /// <summary>
            /// Overlaps Texture2DArray, so both MipSlice fields alias offset 4. For example,
            /// writing 3 to Texture2D.MipSlice makes Texture2DArray.MipSlice read 3 as well.
            /// </summary>
            [FieldOffset(4)]
            internal global::SpoutDX.D3D11TEX2D_VPOV.__Internal Texture2D;

            /// <summary>
            /// FirstArraySlice and ArraySize, at offsets 8 and 12, have no counterpart in
            /// Texture2D. In the Direct3D 11 struct this mirrors, ViewDimension tells which member
            /// is in use.
            /// </summary>
            [FieldOffset(4)]
            internal global::SpoutDX.D3D11TEX2D_ARRAY_VPOV.__Internal Texture2DArray;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_VIDEO_PROCESSOR_OUTPUT_VIEW_DESC@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
    }
}
