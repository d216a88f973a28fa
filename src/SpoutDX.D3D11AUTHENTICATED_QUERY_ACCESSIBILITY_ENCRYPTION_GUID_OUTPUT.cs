/*
 * Holds a 72-byte unmanaged block, laid out by __Internal, behind a disposable managed wrapper.
 * __Instance is the block address. The static NativeToManagedMap maps addresses to wrappers so
 * __GetOrCreateInstance can reuse one. When the wrapper allocates the block, through the default,
 * copy or value-based construction, it owns and registers it. __CreateInstance(IntPtr) simply
 * points at memory it was given. Disposal unregisters the address, frees only owned memory and
 * zeroes the pointer, so any later Dispose call returns immediately.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe class D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 72)]
        public partial struct __Internal
        {
            /// <summary>
            /// This nested query output is stored inline as the first field, at offset 0.
            /// </summary>
            internal global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal Output;

            internal uint EncryptionGuidIndex;

            internal global::SpoutDX.GUID.__Internal EncryptionGuid;

            /// <summary>
            /// Cdecl import from the SpoutDX library; the attribute removes the per-call security
            /// stack walk.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0D3D11_AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// The address of the 72-byte block, or Zero when there is none.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// The map is static, so every wrapper of this type shares one address table. Entries are
        /// added only by registering constructors or by lookups with saveInstance.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT> NativeToManagedMap =
            new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT>();

        /// <summary>
        /// Tells Dispose whether FreeHGlobal belongs to this wrapper.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// This wrapper points at native without owning it, and it is left out of the map.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT(native.ToPointer(), skipVTables);
        }

        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            // A zero address short-circuits to null.
            if (native == global::System.IntPtr.Zero)
                return null;
            // Returns the stored wrapper for an address that is already known, whatever
            // saveInstance says.
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            // Registration is opt-in. Without it, each call for an unknown address returns a fresh
            // wrapper.
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT __CreateInstance(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT(native, skipVTables);
        }

        /// <summary>
        /// Reserves 72 bytes of unmanaged memory and stores the struct there, giving the wrapper a
        /// block it can later free.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT.__Internal));
            *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT.__Internal*) ret.ToPointer() = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Runs after the pointer constructor has adopted the copied block, then claims ownership
        /// and records it in the map.
        /// </summary>
        private D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT(void* native, bool skipVTables = false)
        {
            // Nothing is stored for a null pointer, and the wrapper starts empty.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT()
        {
            // The new memory's contents are left unset, so EncryptionGuidIndex and the other
            // fields hold no defined values until assigned.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Allocates an owned block and copies all 72 bytes of _0's block into it. _0 must still be
        /// live, as its pointer is used unchecked.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT.__Internal*) __Instance.ToPointer()) = *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT.__Internal*) _0.__Instance.ToPointer());
        }

        ~D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_OUTPUT()
        {
            // Releases the block if the wrapper is collected without Dispose having been called.
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(true, __ownsNativeInstance);
            // Marks the object so the garbage collector does not finalize it after the explicit
            // release.
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // Once __Instance is Zero, further calls do nothing.
            if (__Instance == global::System.IntPtr.Zero)
                return;
            // The map entry goes before the memory, so no lookup can return a wrapper for freed
            // space.
            NativeToManagedMap.TryRemove(__Instance, out _);
            // A block that was only borrowed is not freed.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }
}
