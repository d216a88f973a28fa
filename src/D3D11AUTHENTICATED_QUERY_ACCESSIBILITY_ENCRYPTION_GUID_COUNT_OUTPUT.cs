/*
 * Keeps an unmanaged record, a nested query output struct followed by a uint count, in native
 * memory reached through __Instance, behind a disposable managed handle. Public constructors and
 * the value-taking factory allocate that memory with AllocHGlobal, mark it owned and register it
 * in NativeToManagedMap, while the pointer-taking factories only wrap an address owned elsewhere.
 * Dispose unregisters the address, frees it only when owned, and zeroes __Instance so later calls
 * return at once.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe class D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT : System.IDisposable
    {
        /// <summary>
        /// Size = 56 sets the struct's minimum length, and sizeof(__Internal) below uses that
        /// length for every allocation and copy.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 56)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal Output;

            internal uint EncryptionGuidCount;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// True only when this wrapper allocated __Instance itself; Dispose frees memory only in
        /// that case, so a borrowed pointer is never released here.
        /// </summary>
        protected bool __ownsNativeInstance;

        public global::System.IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// A zero address gives null and a mapped address gives its existing wrapper. Any other
        /// address gets a new non-owning wrapper, which is remembered only when saveInstance is
        /// true, so repeat calls without it give distinct wrappers over one block.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT __CreateInstance(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT(native, skipVTables);
        }

        /// <summary>
        /// Allocates a fresh block of sizeof(__Internal) bytes and copies the struct into it;
        /// whoever receives the pointer must free it.
        /// </summary>
        private static void* __CopyValue(D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT.__Internal));
            *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained constructor stores the copied pointer first, then this body claims ownership
        /// so Dispose releases the block __CopyValue allocated.
        /// </summary>
        private D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at IntPtr.Zero, so Dispose on such a wrapper
            // returns at once.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Allocates its own owned block and byte-copies the source record into it, so the two
        /// wrappers never share memory; _0 must be non-null with a non-zero __Instance.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT.__Internal*) __Instance = *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT.__Internal*) _0.__Instance;
        }

        ~D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Worked case: a default-constructed wrapper removes its map entry, frees its block of at
        /// least 56 bytes and zeroes __Instance, so a second Dispose stops at the first check.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;

            global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// One map per wrapper class, keyed by native address; because it is concurrent,
        /// registration and removal can come from different threads.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_COUNT_OUTPUT>();
    }
}
