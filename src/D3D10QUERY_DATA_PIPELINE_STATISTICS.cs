/*
 * Holds eight 64-bit pipeline counters in a 64-byte unmanaged block at __Instance. Owning
 * instances come from the public constructors or from __CreateInstance with a struct value. Each
 * one copies into its own AllocHGlobal block, registers in NativeToManagedMap, and frees the block
 * in Dispose or the finalizer. Wrappers made from a raw pointer share the caller's memory and
 * leave freeing to whoever allocated it.
 */
namespace SpoutDX
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;
    using global::System.Collections.Concurrent;

    /// <summary>
    /// <para>Query data type for pipeline-statistics queries.</para>
    /// <para><a href="https://docs.microsoft.com/en-us/previous-versions/windows/desktop/legacy/ff476387(v=vs.85)">Read more on docs.microsoft.com</a>.</para>
    /// </summary>
    public unsafe class D3D10QUERY_DATA_PIPELINE_STATISTICS : IDisposable
    {
        /// <summary>
        /// Address of the 64-byte counter block. It is Zero after Dispose or when the wrapper was
        /// created from a null pointer.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Set only by the constructors that call AllocHGlobal. It decides whether Dispose calls
        /// FreeHGlobal.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.D3D10QUERY_DATA_PIPELINE_STATISTICS __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10QUERY_DATA_PIPELINE_STATISTICS((global::SpoutDX.D3D10QUERY_DATA_PIPELINE_STATISTICS.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Reuses a registered wrapper when one exists for this address. Otherwise it wraps the
        /// address without owning it and records the wrapper only if saveInstance is true. Zero
        /// gives null.
        /// </summary>
        internal static global::SpoutDX.D3D10QUERY_DATA_PIPELINE_STATISTICS __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D10QUERY_DATA_PIPELINE_STATISTICS ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var __result0 = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = __result0;
            return __result0;
        }

        /// <summary>
        /// Keyed by native address. Owning constructors insert entries, and Dispose removes them.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10QUERY_DATA_PIPELINE_STATISTICS> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10QUERY_DATA_PIPELINE_STATISTICS>();

        /// <summary>
        /// Eight ulong fields of 8 bytes each fill exactly the declared 64 bytes, at offsets 0
        /// through 56. IAVertices is at offset 0 and PSInvocations at offset 56, so the order must
        /// match the native struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 64)]
        public unsafe struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_QUERY_DATA_PIPELINE_STATISTICS@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            internal ulong IAVertices;

            internal ulong IAPrimitives;

            internal ulong VSInvocations;

            internal ulong GSInvocations;

            internal ulong GSPrimitives;

            internal ulong CInvocations;

            internal ulong CPrimitives;

            internal ulong PSInvocations;
        }

        internal static global::SpoutDX.D3D10QUERY_DATA_PIPELINE_STATISTICS __CreateInstance(global::SpoutDX.D3D10QUERY_DATA_PIPELINE_STATISTICS.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10QUERY_DATA_PIPELINE_STATISTICS(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof(__Internal), which is 64 bytes, and copies all eight counters from the
        /// value argument into the new block.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D10QUERY_DATA_PIPELINE_STATISTICS.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10QUERY_DATA_PIPELINE_STATISTICS.__Internal));
            *(global::SpoutDX.D3D10QUERY_DATA_PIPELINE_STATISTICS.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained pointer constructor stores __Instance first. Only then is the block marked
        /// as owned and used as the map key.
        /// </summary>
        private D3D10QUERY_DATA_PIPELINE_STATISTICS(global::SpoutDX.D3D10QUERY_DATA_PIPELINE_STATISTICS.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Keeps a borrowed address with ownership false. A null pointer leaves the wrapper with a
        /// Zero address.
        /// </summary>
        protected D3D10QUERY_DATA_PIPELINE_STATISTICS(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// <para>Initializes a new instance of the
        /// <see cref="D3D10QUERY_DATA_PIPELINE_STATISTICS"/>
        /// <see langword="struct" />.</para>
        /// </summary>
        public D3D10QUERY_DATA_PIPELINE_STATISTICS()
        {
            // The 64 bytes are not zeroed, so the counters hold leftover values until they are
            // written.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10QUERY_DATA_PIPELINE_STATISTICS.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Allocates and registers a new owned block, then copies all 64 bytes from _0. _0 must be
        /// non-null and not yet disposed.
        /// </summary>
        public D3D10QUERY_DATA_PIPELINE_STATISTICS(global::SpoutDX.D3D10QUERY_DATA_PIPELINE_STATISTICS _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10QUERY_DATA_PIPELINE_STATISTICS.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D10QUERY_DATA_PIPELINE_STATISTICS.__Internal*) __Instance) = *((global::SpoutDX.D3D10QUERY_DATA_PIPELINE_STATISTICS.__Internal*) _0.__Instance);
        }

        ~D3D10QUERY_DATA_PIPELINE_STATISTICS()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            // The block is already released at this point, so finalization is suppressed to avoid
            // a second pass.
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // A Zero address means there is nothing left to release, which lets Dispose be called
            // more than once.
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10QUERY_DATA_PIPELINE_STATISTICS __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Non-owning wrappers skip the free and only drop their map entry and address.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
