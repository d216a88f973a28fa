/*
 * Holds a native query description, a Query value followed by MiscFlags, in an 8-byte unmanaged
 * block at __Instance. The public constructors and __CreateInstance with a struct value copy into
 * an owned AllocHGlobal block, register it in NativeToManagedMap, and free it in Dispose. Wrappers
 * created from a raw pointer only reference memory allocated elsewhere. Releasing owned blocks
 * depends on Dispose or the finalizer running.
 */
namespace SpoutDX
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;
    using global::System.Collections.Concurrent;

    /// <summary>
    /// <para>Describes a query object.</para>
    /// <para><a href="https://docs.microsoft.com/en-us/windows/win32/api/d3d10/ns-d3d10-d3d10_query_desc">Read more on docs.microsoft.com</a>.</para>
    /// </summary>
    /// <remarks>
    /// <note type="caution">
    /// <para> This resource isn't implemented on feature level 9_1, or 9_2, or 9_3.</para>
    /// </note>
    /// </remarks>
    public unsafe class D3D10QUERY_DESC : IDisposable
    {
        /// <summary>
        /// Address of the description. It is set to Zero by Dispose and stays Zero when the wrapper
        /// was built from a null pointer.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Marks blocks allocated by this wrapper. Only these are passed to FreeHGlobal on Dispose.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.D3D10QUERY_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10QUERY_DESC((global::SpoutDX.D3D10QUERY_DESC.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for Zero, the mapped wrapper if one exists, or else a new wrapper that does
        /// not own the memory. The new wrapper is added to the map only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.D3D10QUERY_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D10QUERY_DESC ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var __result0 = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = __result0;
            return __result0;
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10QUERY_DESC> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10QUERY_DESC>();

        /// <summary>
        /// Sequential layout pinned to 8 bytes. Query comes first and MiscFlags second, matching
        /// the native struct order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public unsafe struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_QUERY_DESC@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            internal global::SpoutDX.D3D10QUERY Query;

            internal uint MiscFlags;
        }

        internal static global::SpoutDX.D3D10QUERY_DESC __CreateInstance(global::SpoutDX.D3D10QUERY_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10QUERY_DESC(native, skipVTables);
        }

        /// <summary>
        /// Copies the 8-byte value into newly allocated memory whose lifetime is tied to the
        /// wrapper.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D10QUERY_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10QUERY_DESC.__Internal));
            *(global::SpoutDX.D3D10QUERY_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// After the chained constructor stores the copied address, this wrapper claims ownership
        /// and registers under that address.
        /// </summary>
        private D3D10QUERY_DESC(global::SpoutDX.D3D10QUERY_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// No copy is made, so the wrapper and the caller share the memory. A null pointer leaves
        /// __Instance at Zero.
        /// </summary>
        protected D3D10QUERY_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="D3D10_QUERY_DESC"/>
        /// <see langword="struct" />.</para>
        /// </summary>
        public D3D10QUERY_DESC()
        {
            // The fresh 8 bytes are not cleared, so Query and MiscFlags must be written before
            // they are read meaningfully.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10QUERY_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Duplicates _0's 8 bytes into a new owned block. _0 must be non-null and not yet
        /// disposed.
        /// </summary>
        public D3D10QUERY_DESC(global::SpoutDX.D3D10QUERY_DESC _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10QUERY_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D10QUERY_DESC.__Internal*) __Instance) = *((global::SpoutDX.D3D10QUERY_DESC.__Internal*) _0.__Instance);
        }

        ~D3D10QUERY_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            // Prevents the finalizer from running after the block has already been released.
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // Dispose can be called repeatedly; after the first call the Zero address ends it
            // here.
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10QUERY_DESC __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Every wrapper leaves the map, but only owned blocks are freed.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
