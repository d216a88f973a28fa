/*
 * Wraps a 24-byte native descriptor that combines a decode profile GUID, a view dimension and a
 * slice description, with the nested structs held inline in one block. Instances either allocate
 * and own that block, registering it in NativeToManagedMap under its address, or view a block at
 * an outside address without owning it. __GetOrCreateInstance reuses a registered wrapper for a
 * known pointer. Dispose or the finalizer unregisters the address and frees only owned memory.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    public unsafe class D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC : IDisposable
    {
        /// <summary>
        /// Points at the 24-byte block. It is zero for a wrapper built over a null pointer and
        /// after Dispose.
        /// </summary>
        public IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC((global::SpoutDX.D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for a zero address, and an existing map entry wins. Otherwise the new
        /// wrapper is non-owning and stored only when saveInstance is true, so two unsaved lookups
        /// of one address give two objects.
        /// </summary>
        internal static global::SpoutDX.D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            ret = global::SpoutDX.D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = ret;
            return ret;
        }

        internal static global::SpoutDX.D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC __CreateInstance(global::SpoutDX.D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC(native, skipVTables);
        }

        /// <summary>
        /// Allocates the full 24 bytes and writes the whole value, including the nested GUID and
        /// the slice description.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC.__Internal));
            *(global::SpoutDX.D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC(global::SpoutDX.D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC()
        {
            // Memory from AllocHGlobal is not cleared, so the profile, dimension and slice fields
            // are unset until they are written.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies all 24 bytes from _0's block, including the embedded GUID, into a newly allocated
        /// block, so the copy stays independent. _0 must still hold a live block.
        /// </summary>
        public D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC(global::SpoutDX.D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC.__Internal*) __Instance) = *((global::SpoutDX.D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC.__Internal*) _0.__Instance);
        }

        ~D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Ownership is taken from the field, not from either argument. A second call finds
        /// __Instance at zero and returns.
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
        /// Static map shared by all instances. It holds strong references, so a registered wrapper
        /// is not finalized until Dispose removes its entry.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11VIDEO_DECODER_OUTPUT_VIEW_DESC>();

        /// <summary>
        /// Managed mirror of the native layout: a 16-byte GUID at offset 0, the 4-byte dimension at
        /// 16, and the 4-byte slice description at 20, which gives 16 + 4 + 4 = 24 bytes, matching
        /// Size; keep this layout exactly in step with the native struct.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            /// <summary>
            /// Stored by value, not as a pointer, so assigning or copying __Internal copies the
            /// profile too.
            /// </summary>
            [FieldOffset(0)]
            internal global::SpoutDX.GUID.__Internal DecodeProfile;

            [FieldOffset(16)]
            internal global::SpoutDX.D3D11VDOV_DIMENSION ViewDimension;

            /// <summary>
            /// Also held inline, so the bitwise copies above duplicate it along with the rest of
            /// the struct.
            /// </summary>
            [FieldOffset(20)]
            internal global::SpoutDX.D3D11TEX2D_VDOV.__Internal Texture2D;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_VIDEO_DECODER_OUTPUT_VIEW_DESC@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
    }
}
