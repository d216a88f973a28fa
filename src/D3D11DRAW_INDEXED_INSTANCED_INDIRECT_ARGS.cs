/*
 * Stores the five arguments of an indexed, instanced indirect draw in a 20-byte unmanaged block.
 * Owned blocks are created empty, copied from another wrapper, or copied from a __Internal value,
 * and each is registered in NativeToManagedMap under its address. The pointer constructor borrows
 * an existing block without registering or owning it. Disposal unregisters the address, frees
 * owned memory and zeroes __Instance.
 */
namespace SpoutDX
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    public unsafe class D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS : IDisposable
    {
        /// <summary>
        /// Offsets are 0, 4, 8, 12 and 16, five 4-byte fields totalling 20. BaseVertexLocation is
        /// the one signed field because Direct3D 11 adds it to each fetched index, so a negative
        /// value shifts lookups downward: index 5 with base -2 reads vertex 3.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 20)]
        public struct __Internal
        {
            internal uint IndexCountPerInstance;

            internal uint InstanceCount;

            internal uint StartIndexLocation;

            internal int BaseVertexLocation;

            internal uint StartInstanceLocation;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_DRAW_INDEXED_INSTANCED_INDIRECT_ARGS@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        // <summary>
        // Represents the native instance of this C++ class.
        // </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Null for zero; otherwise the mapped wrapper, or a new borrowing wrapper that goes into
        /// the map only if saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;

            if (global::SpoutDX.D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS.NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;

            var result = global::SpoutDX.D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS.NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// Every constructor that allocates sets this, and the pointer constructor leaves it false;
        /// Dispose frees the block only when it is true.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS __CreateInstance(global::SpoutDX.D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS(native, skipVTables);
        }

        private static void* __CopyValue(global::SpoutDX.D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS.__Internal));
            *(global::SpoutDX.D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS(global::SpoutDX.D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Borrows the address; a null pointer leaves the wrapper with a zero __Instance, which
        /// Dispose treats as already released.
        /// </summary>
        protected D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        // <summary>
        // Initializes a new instance of the <see cref="CD3D11_DRAW_INDEXED_INSTANCED_INDIRECT_ARGS"/> struct.
        // </summary>
        public D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS()
        {
            // The fresh block is not cleared, so all five counts are undefined until written.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        // <summary>
        // <para>Initializes a new instance of the <see cref="CD3D11_DRAW_INDEXED_INSTANCED_INDIRECT_ARGS"/> struct.</para>
        // </summary>
        public D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS(global::SpoutDX.D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS _0)
        {
            // The copy is a plain 20-byte memory copy into a new owned block, so later changes to
            // one wrapper do not reach the other.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS.__Internal*) __Instance = *(global::SpoutDX.D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS.__Internal*) _0.__Instance;
        }

        ~D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Neither flag argument is read; ownership alone decides whether FreeHGlobal runs.
        /// Unregistering comes before the free so a reused address cannot map back here, and the
        /// zeroed __Instance turns any later call into a no-op.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11DRAW_INDEXED_INSTANCED_INDIRECT_ARGS>();
    }
}
