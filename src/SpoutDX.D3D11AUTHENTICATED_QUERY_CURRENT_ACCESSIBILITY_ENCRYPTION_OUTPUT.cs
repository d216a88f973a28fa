/*
 * Wraps a 64-byte unmanaged block described by __Internal in a disposable managed object. The
 * block's address sits in __Instance. A static concurrent map from address to wrapper lets
 * __GetOrCreateInstance hand back an existing object instead of building another. Blocks the class
 * allocates itself are owned and entered in the map, while __CreateInstance(IntPtr) only
 * references caller memory. Dispose and the finalizer share one release routine, which unregisters
 * the address, frees it if owned, and zeroes __Instance.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe class D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 64)]
        public partial struct __Internal
        {
            /// <summary>
            /// Laid out inline at the start of the block, ahead of EncryptionGuid.
            /// </summary>
            internal global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal Output;

            internal global::SpoutDX.GUID.__Internal EncryptionGuid;

            /// <summary>
            /// Imported by entry point from the SpoutDX library; the attribute skips the managed
            /// security check on each call.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0D3D11_AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Zero means the wrapper has no block, because it was built around null or has been
        /// disposed.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Because this map is static, wrappers registered by one caller are found by every other
        /// caller's __GetOrCreateInstance.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT> NativeToManagedMap =
            new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT>();

        /// <summary>
        /// Only wrappers that allocated their memory have this set, and only they free it.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Creates a non-owning, unregistered wrapper around native.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT(native.ToPointer(), skipVTables);
        }

        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            // Returns null for Zero rather than a wrapper holding nothing.
            if (native == global::System.IntPtr.Zero)
                return null;
            // A registered address always maps back to its stored wrapper.
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            // The new wrapper is recorded only on request. If it is, a second call for the same
            // address returns this very object.
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT __CreateInstance(global::SpoutDX.D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT(native, skipVTables);
        }

        /// <summary>
        /// Moves the struct from the stack into 64 bytes of unmanaged memory and hands back that
        /// address.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT.__Internal));
            *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT.__Internal*) ret.ToPointer() = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The pointer constructor sets __Instance first, which is why ownership and registration
        /// can only follow here.
        /// </summary>
        private D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT(void* native, bool skipVTables = false)
        {
            // A null pointer leaves the wrapper empty, and Dispose later exits early.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT()
        {
            // The allocated bytes are not initialised, so Output and EncryptionGuid hold no set
            // values until written.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Makes an owned duplicate of _0's 64 bytes. _0 must still hold a block, since its
        /// __Instance is read through without a check.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT.__Internal*) __Instance.ToPointer()) = *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT.__Internal*) _0.__Instance.ToPointer());
        }

        ~D3D11AUTHENTICATED_QUERY_CURRENT_ACCESSIBILITY_ENCRYPTION_OUTPUT()
        {
            // Invoked by the garbage collector only if the object was never disposed.
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(true, __ownsNativeInstance);
            // The explicit release has been done, so finalization is turned off.
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // Makes every call after the first return without doing anything.
            if (__Instance == global::System.IntPtr.Zero)
                return;
            // Unregisters first, so the address cannot be looked up after it is freed.
            NativeToManagedMap.TryRemove(__Instance, out _);
            // Memory that was passed in rather than allocated here is not freed.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }
}
