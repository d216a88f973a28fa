/*
 * Mirrors a 28-byte native descriptor holding a GUID, two sample dimensions and an output format,
 * and keeps it in unmanaged memory that can be handed to native code by pointer. The wrapper
 * lifecycle matches CD3D11VIDEO_DEFAULT: owning instances allocate 28 bytes and register in
 * NativeToManagedMap, and borrowing instances only store a pointer. Dispose unregisters the
 * wrapper and frees owned memory once.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe class D3D11VIDEO_DECODER_DESC : IDisposable
    {
        /// <summary>
        /// Sequential layout with an explicit Size keeps field order and total size fixed for
        /// native code; the literal 28 is repeated in __CopyValue and in both public constructors,
        /// so all of them must change together.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 28)]
        public struct __Internal
        {
            internal global::SpoutDX.GUID.__Internal Guid;

            internal uint SampleWidth;

            internal uint SampleHeight;

            internal global::SpoutDX.DXGI_FORMAT OutputFormat;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_VIDEO_DECODER_DESC@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11VIDEO_DECODER_DESC> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11VIDEO_DECODER_DESC>();

        internal static D3D11VIDEO_DECODER_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11VIDEO_DECODER_DESC((D3D11VIDEO_DECODER_DESC.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for a zero pointer and the registered wrapper when one exists; a newly made
        /// wrapper borrows the pointer and is added to the map only when saveInstance is true, so
        /// otherwise later calls build another wrapper.
        /// </summary>
        internal static D3D11VIDEO_DECODER_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D11VIDEO_DECODER_DESC managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static D3D11VIDEO_DECODER_DESC __CreateInstance(D3D11VIDEO_DECODER_DESC.__Internal native, bool skipVTables = false)
        {
            return new D3D11VIDEO_DECODER_DESC(native, skipVTables);
        }

        /// <summary>
        /// Copies the struct by value into a freshly allocated 28-byte block; the private
        /// constructor that calls this takes ownership, and the block is released only through
        /// Dispose.
        /// </summary>
        private static void* __CopyValue(D3D11VIDEO_DECODER_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(28);
            *(D3D11VIDEO_DECODER_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11VIDEO_DECODER_DESC(D3D11VIDEO_DECODER_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11VIDEO_DECODER_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public D3D11VIDEO_DECODER_DESC()
        {
            __Instance = Marshal.AllocHGlobal(28);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Bitwise copy of all 28 bytes from _0 into a new owned block; _0 must be non-null and
        /// still hold a live __Instance.
        /// </summary>
        public D3D11VIDEO_DECODER_DESC(global::SpoutDX.D3D11VIDEO_DECODER_DESC _0)
        {
            __Instance = Marshal.AllocHGlobal(28);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(D3D11VIDEO_DECODER_DESC.__Internal*) __Instance = *(D3D11VIDEO_DECODER_DESC.__Internal*) _0.__Instance;
        }

        ~D3D11VIDEO_DECODER_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unregisters first, then frees owned memory and zeroes __Instance, so a repeated call
        /// returns early and a freed address is never left in the map.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            D3D11VIDEO_DECODER_DESC __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
