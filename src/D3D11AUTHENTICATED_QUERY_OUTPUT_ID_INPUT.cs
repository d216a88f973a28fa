/*
 * Stores a 56-byte unmanaged record in native memory and wraps it in a disposable class. The
 * record is a nested query input struct, two pointer-sized handles and a uint index. A wrapper
 * either owns that memory or borrows an address passed to a factory. Owned memory is allocated
 * with AllocHGlobal by a constructor or a value copy, and the wrapper is registered in
 * NativeToManagedMap. Dispose and the finalizer share one cleanup path that unregisters the
 * address, frees owned memory and zeroes __Instance.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe class D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT : System.IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 56)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11AUTHENTICATED_QUERY_INPUT.__Internal Input;

            /// <summary>
            /// IntPtr fields take 8 bytes in a 64-bit process and 4 in a 32-bit one. The copy and
            /// free paths move them as raw bytes and never touch what they point at.
            /// </summary>
            internal global::System.IntPtr DeviceHandle;

            internal global::System.IntPtr CryptoSessionHandle;

            internal uint OutputIDIndex;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_QUERY_OUTPUT_ID_INPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// True only for memory this class allocated, so a wrapper from __CreateInstance(IntPtr)
        /// never frees the caller's block.
        /// </summary>
        protected bool __ownsNativeInstance;

        public global::System.IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Lookup order: zero returns null, and a registered address returns its wrapper. Any other
        /// address gets a new borrowed wrapper, which is added to the map only with saveInstance.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        /// <summary>
        /// Copies the given value into new owned memory, so changes made through the wrapper don't
        /// reach the caller's struct.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT __CreateInstance(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT(native, skipVTables);
        }

        private static void* __CopyValue(D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT.__Internal));
            *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Used both by the borrowing factory and by the copying constructor; a null pointer leaves
        /// __Instance zero, and Dispose then does nothing.
        /// </summary>
        protected D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT()
        {
            // sizeof(__Internal) is at least 56 here; the block is owned and registered before any
            // field is written.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies every byte from _0.__Instance, handles included, so both wrappers carry the same
        /// handle values; _0 must be non-null and not disposed.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT.__Internal*) __Instance = *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT.__Internal*) _0.__Instance;
        }

        ~D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT()
        {
            // Runs the shared cleanup with disposing false when the collector finalizes a wrapper
            // that was never disposed.
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            // Cleanup zeroes __Instance, so calling Dispose twice is harmless.
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;

            global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT __dummy;
            // Removing the entry before freeing keeps the map from handing out a wrapper whose
            // memory is already released.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// The map holds strong references, so an owned wrapper stays reachable, and is not
        /// finalized, until Dispose removes its entry.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_INPUT>();
    }
}
