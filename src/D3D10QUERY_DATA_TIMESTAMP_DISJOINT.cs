/*
 * Holds a timestamp-disjoint result, a 64-bit Frequency and an int Disjoint flag, in a 16-byte
 * unmanaged block at __Instance. Instances from the public constructors or from a struct value own
 * a copy in an AllocHGlobal block, register it in NativeToManagedMap, and free it in Dispose.
 * Instances from a raw pointer read memory owned elsewhere and never free it. Owned instances must
 * be disposed or finalized to release their block.
 */
namespace SpoutDX
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;
    using global::System.Collections.Concurrent;

    /// <summary>
    /// <para>Query data for timestamp queries and timestamp-disjoint queries.</para>
    /// <para><a href="https://docs.microsoft.com/en-us/previous-versions/windows/desktop/legacy/ff476364(v=vs.85)">Read more on docs.microsoft.com</a>.</para>
    /// </summary>
    public unsafe class D3D10QUERY_DATA_TIMESTAMP_DISJOINT : IDisposable
    {
        /// <summary>
        /// Native address of the Frequency and Disjoint pair. It becomes Zero once the wrapper is
        /// disposed.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only for wrappers that allocated their own block. It controls whether Dispose calls
        /// FreeHGlobal.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.D3D10QUERY_DATA_TIMESTAMP_DISJOINT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10QUERY_DATA_TIMESTAMP_DISJOINT((global::SpoutDX.D3D10QUERY_DATA_TIMESTAMP_DISJOINT.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Prefers an already registered wrapper for the address. Otherwise it builds a non-owning
        /// one and records it only when saveInstance is true. Zero yields null.
        /// </summary>
        internal static global::SpoutDX.D3D10QUERY_DATA_TIMESTAMP_DISJOINT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D10QUERY_DATA_TIMESTAMP_DISJOINT ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var __result0 = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = __result0;
            return __result0;
        }

        /// <summary>
        /// Shared table from native address to wrapper. Owning constructors add to it and Dispose
        /// removes from it.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10QUERY_DATA_TIMESTAMP_DISJOINT> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10QUERY_DATA_TIMESTAMP_DISJOINT>();

        /// <summary>
        /// Frequency takes 8 bytes at offset 0 and Disjoint takes 4 bytes at offset 8, giving 12
        /// bytes of data. Size = 16 adds 4 trailing bytes, which every allocation and copy
        /// includes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public unsafe struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_QUERY_DATA_TIMESTAMP_DISJOINT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            internal ulong Frequency;

            internal int Disjoint;
        }

        internal static global::SpoutDX.D3D10QUERY_DATA_TIMESTAMP_DISJOINT __CreateInstance(global::SpoutDX.D3D10QUERY_DATA_TIMESTAMP_DISJOINT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10QUERY_DATA_TIMESTAMP_DISJOINT(native, skipVTables);
        }

        /// <summary>
        /// Allocates 16 bytes and writes the whole struct, padding included, so the wrapper owns
        /// its own copy.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D10QUERY_DATA_TIMESTAMP_DISJOINT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10QUERY_DATA_TIMESTAMP_DISJOINT.__Internal));
            *(global::SpoutDX.D3D10QUERY_DATA_TIMESTAMP_DISJOINT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Runs after the chained constructor has stored the new address, then takes ownership and
        /// registers it.
        /// </summary>
        private D3D10QUERY_DATA_TIMESTAMP_DISJOINT(global::SpoutDX.D3D10QUERY_DATA_TIMESTAMP_DISJOINT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps a borrowed address. With a null pointer __Instance stays Zero, and ownership is
        /// false either way.
        /// </summary>
        protected D3D10QUERY_DATA_TIMESTAMP_DISJOINT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// <para>Initializes a new instance of the
        /// <see cref="D3D10_QUERY_DATA_TIMESTAMP_DISJOINT"/>
        /// <see langword="struct" />.</para>
        /// </summary>
        public D3D10QUERY_DATA_TIMESTAMP_DISJOINT()
        {
            // The block is not cleared, so Frequency and Disjoint are unspecified until they are
            // assigned.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10QUERY_DATA_TIMESTAMP_DISJOINT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Allocates and registers a fresh owned block, then copies all 16 bytes from _0, which
        /// must be non-null and not disposed.
        /// </summary>
        public D3D10QUERY_DATA_TIMESTAMP_DISJOINT(global::SpoutDX.D3D10QUERY_DATA_TIMESTAMP_DISJOINT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10QUERY_DATA_TIMESTAMP_DISJOINT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D10QUERY_DATA_TIMESTAMP_DISJOINT.__Internal*) __Instance) = *((global::SpoutDX.D3D10QUERY_DATA_TIMESTAMP_DISJOINT.__Internal*) _0.__Instance);
        }

        ~D3D10QUERY_DATA_TIMESTAMP_DISJOINT()
        {
            // Finalizer path for wrappers that were never disposed. It frees only owned blocks.
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // Once __Instance is Zero there is nothing to release, so repeated Dispose calls end
            // here.
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10QUERY_DATA_TIMESTAMP_DISJOINT __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Borrowed addresses are unregistered but not freed.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
