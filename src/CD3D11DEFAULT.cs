/*
 * Wraps a block of unmanaged memory laid out as __Internal behind an IntPtr, pairing each managed
 * wrapper with its native address. The public constructors and the by-value factory allocate an
 * owned block with AllocHGlobal and register it in NativeToManagedMap, while the pointer
 * constructor only borrows an address and registers nothing. __GetOrCreateInstance checks that map
 * first, so an address registered earlier returns its existing wrapper. Dispose, called directly
 * or by the finalizer, unregisters the address and frees the block only when this wrapper owns it.
 */
namespace SpoutDX
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    public unsafe class CD3D11DEFAULT : IDisposable
    {
        // <summary>
        // Represents the native instance of this C++ class.
        // </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.CD3D11DEFAULT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.CD3D11DEFAULT(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Zero yields null and a registered address yields its existing wrapper. Otherwise a new
        /// non-owning wrapper is made and cached only when saveInstance is true, so two uncached
        /// calls for one address give two distinct wrappers.
        /// </summary>
        internal static global::SpoutDX.CD3D11DEFAULT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;

            if (global::SpoutDX.CD3D11DEFAULT.NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;

            var result = global::SpoutDX.CD3D11DEFAULT.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.CD3D11DEFAULT.NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// True only for blocks this wrapper allocated; it alone decides whether Dispose frees
        /// __Instance.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.CD3D11DEFAULT __CreateInstance(global::SpoutDX.CD3D11DEFAULT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.CD3D11DEFAULT(native, skipVTables);
        }

        /// <summary>
        /// Copies the value into a new AllocHGlobal block of sizeof(__Internal) bytes, which the
        /// wrapper built around it then owns.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.CD3D11DEFAULT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11DEFAULT.__Internal));
            *(global::SpoutDX.CD3D11DEFAULT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private CD3D11DEFAULT(global::SpoutDX.CD3D11DEFAULT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Borrows the given address without owning it, so Dispose leaves that memory alone; a null
        /// pointer leaves __Instance at zero and the wrapper inert.
        /// </summary>
        protected CD3D11DEFAULT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        // <summary>
        // Initializes a new instance of the <see cref="CD3D11DEFAULT"/> struct.
        // </summary>
        public CD3D11DEFAULT()
        {
            // AllocHGlobal does not clear memory, so the block's bytes are undefined until
            // written.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11DEFAULT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        // <summary>
        // Initializes a new instance of the <see cref="CD3D11DEFAULT"/> struct.
        // </summary>
        public CD3D11DEFAULT(global::SpoutDX.CD3D11DEFAULT _0)
        {
            // Copies the source block byte for byte into a fresh owned block; the copy is
            // independent, so disposing either wrapper leaves the other intact.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11DEFAULT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.CD3D11DEFAULT.__Internal*) __Instance = *(global::SpoutDX.CD3D11DEFAULT.__Internal*) _0.__Instance;
        }

        ~CD3D11DEFAULT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing and callNativeDtor flags are not read here; ownership alone decides the
        /// free. The address is removed from the map before freeing because a later allocation may
        /// reuse it, and __Instance is zeroed so the early return makes further calls no-ops.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.CD3D11DEFAULT __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        public struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_DEFAULT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, CD3D11DEFAULT> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, CD3D11DEFAULT>();
    }
}
