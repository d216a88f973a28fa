/*
 * Holds two 64-bit stream-output statistics, NumPrimitivesWritten and PrimitivesStorageNeeded, in
 * a 16-byte unmanaged block at __Instance. The public constructors and __CreateInstance with a
 * struct value allocate an owned block, add it to NativeToManagedMap, and free it in Dispose.
 * Pointer-based creation wraps foreign memory that is never freed here. Owned blocks are released
 * through Dispose or the finalizer.
 */
namespace SpoutDX
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;
    using global::System.Collections.Concurrent;

    /// <summary>
    /// <para>Query data for the number of primitives written to stream-output buffers.</para>
    /// <para><a href="https://docs.microsoft.com/en-us/previous-versions/windows/desktop/legacy/ff476393(v=vs.85)">Read more on docs.microsoft.com</a>.</para>
    /// </summary>
    public unsafe class D3D10QUERY_DATA_SO_STATISTICS : IDisposable
    {
        /// <summary>
        /// Points at the 16-byte statistics block. It is cleared to Zero when the wrapper is
        /// disposed.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Distinguishes blocks this wrapper allocated, which Dispose frees, from borrowed
        /// addresses, which it leaves intact.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.D3D10QUERY_DATA_SO_STATISTICS __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10QUERY_DATA_SO_STATISTICS((global::SpoutDX.D3D10QUERY_DATA_SO_STATISTICS.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Zero returns null, and a mapped address returns its existing wrapper. Any other address
        /// gets a new non-owning wrapper, which is remembered only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.D3D10QUERY_DATA_SO_STATISTICS __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D10QUERY_DATA_SO_STATISTICS ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var __result0 = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = __result0;
            return __result0;
        }

        /// <summary>
        /// Associates each native address with one wrapper so that lookups by pointer can return
        /// the same object.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10QUERY_DATA_SO_STATISTICS> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10QUERY_DATA_SO_STATISTICS>();

        /// <summary>
        /// Two ulong fields at offsets 0 and 8 make exactly the declared 16 bytes. Their order must
        /// match the native struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public unsafe struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_QUERY_DATA_SO_STATISTICS@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            internal ulong NumPrimitivesWritten;

            internal ulong PrimitivesStorageNeeded;
        }

        internal static global::SpoutDX.D3D10QUERY_DATA_SO_STATISTICS __CreateInstance(global::SpoutDX.D3D10QUERY_DATA_SO_STATISTICS.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10QUERY_DATA_SO_STATISTICS(native, skipVTables);
        }

        /// <summary>
        /// Copies the 16-byte value into a freshly allocated block, so later changes to the
        /// argument do not reach the wrapper.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D10QUERY_DATA_SO_STATISTICS.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10QUERY_DATA_SO_STATISTICS.__Internal));
            *(global::SpoutDX.D3D10QUERY_DATA_SO_STATISTICS.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Ownership and registration follow the chained constructor, which has already set
        /// __Instance to the copied block.
        /// </summary>
        private D3D10QUERY_DATA_SO_STATISTICS(global::SpoutDX.D3D10QUERY_DATA_SO_STATISTICS.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Stores the given address without copying. A null pointer leaves __Instance at Zero and
        /// the wrapper unusable for reads.
        /// </summary>
        protected D3D10QUERY_DATA_SO_STATISTICS(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// <para>Initializes a new instance of the
        /// <see cref="D3D10_QUERY_DATA_SO_STATISTICS"/>
        /// <see langword="struct" />.</para>
        /// </summary>
        public D3D10QUERY_DATA_SO_STATISTICS()
        {
            // AllocHGlobal leaves the two counters holding whatever bytes were in that memory.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10QUERY_DATA_SO_STATISTICS.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies both counters from _0 into a new owned block. _0 must be non-null and still
        /// attached, since its address is dereferenced.
        /// </summary>
        public D3D10QUERY_DATA_SO_STATISTICS(global::SpoutDX.D3D10QUERY_DATA_SO_STATISTICS _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10QUERY_DATA_SO_STATISTICS.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D10QUERY_DATA_SO_STATISTICS.__Internal*) __Instance) = *((global::SpoutDX.D3D10QUERY_DATA_SO_STATISTICS.__Internal*) _0.__Instance);
        }

        ~D3D10QUERY_DATA_SO_STATISTICS()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            // The finalizer would only repeat the release that just happened, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // Guards against releasing twice; the address becomes Zero after the first Dispose.
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10QUERY_DATA_SO_STATISTICS __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Only owned blocks are freed, and any wrapper is unregistered.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
