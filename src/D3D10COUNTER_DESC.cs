/*
 * Keeps a native counter description, a Counter value followed by MiscFlags, in an 8-byte
 * unmanaged block addressed by __Instance. The public constructors and __CreateInstance with a
 * struct value allocate their own block, register it in NativeToManagedMap and free it in Dispose.
 * Creation from a raw pointer only wraps memory allocated elsewhere. Owning instances need Dispose
 * or finalization to release their block.
 */
namespace SpoutDX
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;
    using global::System.Collections.Concurrent;

    /// <summary>
    /// <para>Describes a counter.</para>
    /// <para><a href="https://docs.microsoft.com/en-us/previous-versions/windows/desktop/legacy/ff476354(v=vs.85)">Read more on docs.microsoft.com</a>.</para>
    /// </summary>
    /// <remarks>
    /// <para>Counters are application-defined data points representing resource usage.</para>
    /// <note type="caution">
    /// <para> This resource isn't implemented on feature level 9_1, 9_2, or 9_3.</para>
    /// </note>
    /// </remarks>
    public unsafe class D3D10COUNTER_DESC : IDisposable
    {
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only when this object allocated its block with AllocHGlobal. Dispose frees memory
        /// only in that case, so wrappers around borrowed pointers never release it.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.D3D10COUNTER_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10COUNTER_DESC((global::SpoutDX.D3D10COUNTER_DESC.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for IntPtr.Zero, the registered wrapper when the address is already in the
        /// map, or else a new non-owning wrapper. That wrapper is stored only if saveInstance is
        /// true, so repeated calls without it give separate objects for one address.
        /// </summary>
        internal static global::SpoutDX.D3D10COUNTER_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D10COUNTER_DESC ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var __result0 = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = __result0;
            return __result0;
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10COUNTER_DESC> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10COUNTER_DESC>();

        /// <summary>
        /// Size is fixed at 8 bytes and the fields are sequential, so their order must match the
        /// native struct. Every allocation and copy in this class uses sizeof of this type.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public unsafe struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_COUNTER_DESC@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            internal global::SpoutDX.D3D10COUNTER Counter;

            internal uint MiscFlags;
        }

        internal static global::SpoutDX.D3D10COUNTER_DESC __CreateInstance(global::SpoutDX.D3D10COUNTER_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10COUNTER_DESC(native, skipVTables);
        }

        /// <summary>
        /// Allocates 8 bytes and writes the struct value into them, giving the caller a copy that
        /// is independent of the argument.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D10COUNTER_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10COUNTER_DESC.__Internal));
            *(global::SpoutDX.D3D10COUNTER_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D10COUNTER_DESC(global::SpoutDX.D3D10COUNTER_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance at Zero. Ownership stays false, so Dispose never frees
        /// memory passed in here.
        /// </summary>
        protected D3D10COUNTER_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="D3D10_COUNTER_DESC"/>
        /// <see langword="struct" />.</para>
        /// </summary>
        public D3D10COUNTER_DESC()
        {
            // AllocHGlobal does not clear memory, so Counter and MiscFlags hold leftover bytes
            // until they are written.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10COUNTER_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies all 8 bytes from _0's block into a new owned block. _0 must be non-null and not
        /// yet disposed, because its __Instance is dereferenced directly.
        /// </summary>
        public D3D10COUNTER_DESC(global::SpoutDX.D3D10COUNTER_DESC _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10COUNTER_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D10COUNTER_DESC.__Internal*) __Instance) = *((global::SpoutDX.D3D10COUNTER_DESC.__Internal*) _0.__Instance);
        }

        ~D3D10COUNTER_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // Zero means the block was already released or was never attached, so a second Dispose
            // call returns here.
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10COUNTER_DESC __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // The map entry is removed for every wrapper, but the block is freed only when this
            // object owns it.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
