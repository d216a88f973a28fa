/*
 * Wraps a 56-byte unmanaged block laid out by __Internal so managed code can allocate it, copy it,
 * look it up by address and free it. Each wrapper keeps the block's address in __Instance. The
 * static NativeToManagedMap ties addresses to wrappers, so __GetOrCreateInstance can return the
 * same object for an address it has already seen. Constructors that allocate or copy a block mark
 * the wrapper as its owner and register it. __CreateInstance(IntPtr) only borrows an address it is
 * given. Dispose, or the finalizer, unregisters the address, frees the block only if it is owned,
 * and leaves __Instance at Zero.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe class D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 56)]
        public partial struct __Internal
        {
            /// <summary>
            /// Embedded by value rather than through a pointer, so with sequential layout its bytes
            /// start at offset 0 of this block.
            /// </summary>
            internal global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT.__Internal Parameters;

            internal uint StartSequenceQuery;

            internal uint StartSequenceConfigure;

            /// <summary>
            /// Applying SuppressUnmanagedCodeSecurity skips the code-access security stack walk on
            /// each call into the SpoutDX library.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0D3D11_AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Holds the address of the unmanaged block. Zero means there is no block, either because a
        /// null pointer was wrapped or because Dispose has already run.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// This map is shared by every instance of the class. An address stays in it from the
        /// moment a registering constructor, or __GetOrCreateInstance with saveInstance, adds it
        /// until Dispose removes it.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT> NativeToManagedMap =
            new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT>();

        /// <summary>
        /// True only when this wrapper allocated the block itself. Dispose reads it to decide
        /// whether to call FreeHGlobal.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Borrows native: the new wrapper neither owns nor registers the address, so disposing it
        /// leaves the memory untouched.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT(native.ToPointer(), skipVTables);
        }

        internal static global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            // A zero address yields null instead of a wrapper around nothing.
            if (native == global::System.IntPtr.Zero)
                return null;
            // A registered wrapper is returned as is, even when saveInstance is false.
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            // With saveInstance true, later lookups share this object: two calls with the same
            // address both return the wrapper created by the first.
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT __CreateInstance(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof(__Internal), 56 bytes, and writes the struct into it, so the block
        /// outlives the by-value argument.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT.__Internal));
            *(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT.__Internal*) ret.ToPointer() = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained constructor runs first and sets __Instance from the fresh copy; ownership
        /// and registration are added only after that.
        /// </summary>
        private D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at Zero, which turns a later Dispose into a no-op.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT()
        {
            // The block's contents are not written here, so callers fill the fields before
            // anything reads them.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies all 56 bytes of _0's block into a new owned block. _0 must still hold a live
        /// block, because its __Instance is dereferenced without a check.
        /// </summary>
        public D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT.__Internal*) __Instance.ToPointer()) = *((global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT.__Internal*) _0.__Instance.ToPointer());
        }

        ~D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT()
        {
            // Runs only when Dispose was never called, and passes disposing as false.
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(true, __ownsNativeInstance);
            // Keeps the finalizer from running a second release after this one.
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // Repeated calls return here, because the first call set __Instance to Zero.
            if (__Instance == global::System.IntPtr.Zero)
                return;
            // Unregisters before freeing, so a later __GetOrCreateInstance on this address cannot
            // hand back this wrapper.
            NativeToManagedMap.TryRemove(__Instance, out _);
            // A borrowed block is left for whoever allocated it.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }
}
