/*
 * Stores the four arguments of an instanced, non-indexed indirect draw in a 16-byte unmanaged
 * block. Constructors that allocate take ownership and add the address to NativeToManagedMap,
 * while the pointer constructor borrows memory it will never free. __GetOrCreateInstance checks
 * the map before creating anything, and Dispose undoes registration and then ownership, in that
 * order.
 */
namespace SpoutDX
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    public unsafe class D3D11DRAW_INSTANCED_INDIRECT_ARGS : IDisposable
    {
        /// <summary>
        /// Four unsigned 4-byte fields at offsets 0, 4, 8 and 12 make up the 16 bytes. With
        /// VertexCountPerInstance 3 and InstanceCount 100, one draw covers 300 vertices.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct __Internal
        {
            internal uint VertexCountPerInstance;

            internal uint InstanceCount;

            internal uint StartVertexLocation;

            internal uint StartInstanceLocation;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_DRAW_INSTANCED_INDIRECT_ARGS@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        // <summary>
        // Represents the native instance of this C++ class.
        // </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.D3D11DRAW_INSTANCED_INDIRECT_ARGS __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11DRAW_INSTANCED_INDIRECT_ARGS(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Zero gives null and a mapped address gives its wrapper. Otherwise a borrowing wrapper is
        /// built and cached only when saveInstance is true, so uncached lookups of one address
        /// return distinct objects.
        /// </summary>
        internal static global::SpoutDX.D3D11DRAW_INSTANCED_INDIRECT_ARGS __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;

            if (global::SpoutDX.D3D11DRAW_INSTANCED_INDIRECT_ARGS.NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;

            var result = global::SpoutDX.D3D11DRAW_INSTANCED_INDIRECT_ARGS.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D11DRAW_INSTANCED_INDIRECT_ARGS.NativeToManagedMap[native] = result;
            return result;
        }

        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.D3D11DRAW_INSTANCED_INDIRECT_ARGS __CreateInstance(global::SpoutDX.D3D11DRAW_INSTANCED_INDIRECT_ARGS.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11DRAW_INSTANCED_INDIRECT_ARGS(native, skipVTables);
        }

        /// <summary>
        /// Copies the value into new AllocHGlobal memory that the constructing wrapper then owns
        /// and frees.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11DRAW_INSTANCED_INDIRECT_ARGS.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11DRAW_INSTANCED_INDIRECT_ARGS.__Internal));
            *(global::SpoutDX.D3D11DRAW_INSTANCED_INDIRECT_ARGS.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11DRAW_INSTANCED_INDIRECT_ARGS(global::SpoutDX.D3D11DRAW_INSTANCED_INDIRECT_ARGS.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance zero; any other address is used in place without taking
        /// ownership.
        /// </summary>
        protected D3D11DRAW_INSTANCED_INDIRECT_ARGS(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        // <summary>
        // <para>Initializes a new instance of the <see cref="CD3D11_DRAW_INSTANCED_INDIRECT_ARGS"/> struct.</para>
        // </summary>
        public D3D11DRAW_INSTANCED_INDIRECT_ARGS()
        {
            // AllocHGlobal leaves the bytes uncleared, so the four counts must be written before
            // use.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11DRAW_INSTANCED_INDIRECT_ARGS.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        public D3D11DRAW_INSTANCED_INDIRECT_ARGS(global::SpoutDX.D3D11DRAW_INSTANCED_INDIRECT_ARGS _0)
        {
            // Allocates and registers a new owned block, then copies the source's 16 bytes into
            // it, giving an independent value.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11DRAW_INSTANCED_INDIRECT_ARGS.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.D3D11DRAW_INSTANCED_INDIRECT_ARGS.__Internal*) __Instance = *(global::SpoutDX.D3D11DRAW_INSTANCED_INDIRECT_ARGS.__Internal*) _0.__Instance;
        }

        ~D3D11DRAW_INSTANCED_INDIRECT_ARGS()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flags are ignored; __ownsNativeInstance alone decides the free. The map entry is
        /// dropped first so a reused address does not resolve to this wrapper, and __Instance is
        /// zeroed so repeat calls return at the first check.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11DRAW_INSTANCED_INDIRECT_ARGS __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11DRAW_INSTANCED_INDIRECT_ARGS> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11DRAW_INSTANCED_INDIRECT_ARGS>();
    }
}
