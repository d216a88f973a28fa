/*
 * Pairs a 48-byte unmanaged block, laid out by __Internal, with a managed object that can
 * allocate, copy, find and release it. The address lives in __Instance. NativeToManagedMap, which
 * is static and shared by all wrappers, lets __GetOrCreateInstance give back an already registered
 * wrapper instead of making a new one. Blocks this class allocates are owned and registered, while
 * addresses passed to __CreateInstance(IntPtr) are only borrowed. Releasing through Dispose or the
 * finalizer removes the map entry, frees owned memory and leaves __Instance at Zero.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe class D3D11AUTHENTICATED_CONFIGURE_OUTPUT : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 48)]
        public partial struct __Internal
        {
            internal global::SpoutDX.D3D11OMAC.__Internal omac;

            internal global::SpoutDX.GUID.__Internal ConfigureType;

            internal global::System.IntPtr hChannel;

            internal uint SequenceNumber;

            /// <summary>
            /// Stored as a plain int; no code in this class reads or sets it.
            /// </summary>
            internal int ReturnCode;

            /// <summary>
            /// Imported from the SpoutDX library with the Cdecl convention, without the security
            /// stack walk on each call.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0D3D11_AUTHENTICATED_CONFIGURE_OUTPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Zero stands for no block, either after wrapping null or after disposal.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Because this field is static, an entry added by one wrapper is visible to every
        /// __GetOrCreateInstance call for this type.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_OUTPUT> NativeToManagedMap =
            new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_OUTPUT>();

        /// <summary>
        /// Distinguishes memory this wrapper must free from memory it merely points at.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// The returned wrapper does not own native and is not placed in the map.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_OUTPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_OUTPUT(native.ToPointer(), skipVTables);
        }

        internal static global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_OUTPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            // Returns null for a zero address and builds nothing.
            if (native == global::System.IntPtr.Zero)
                return null;
            // Registered addresses resolve to the wrapper already stored for them.
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            // Only with saveInstance set does the new borrowed wrapper become the shared one for
            // this address.
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_OUTPUT __CreateInstance(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_OUTPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_OUTPUT(native, skipVTables);
        }

        /// <summary>
        /// Copies the value into a new 48-byte unmanaged allocation and returns its address for the
        /// pointer constructor to adopt.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_OUTPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_OUTPUT.__Internal));
            *(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_OUTPUT.__Internal*) ret.ToPointer() = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The chain order matters: __Instance must be set by the pointer constructor before it can
        /// be used as the map key here.
        /// </summary>
        private D3D11AUTHENTICATED_CONFIGURE_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_OUTPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11AUTHENTICATED_CONFIGURE_OUTPUT(void* native, bool skipVTables = false)
        {
            // A null argument leaves the wrapper empty, with __Instance at Zero.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11AUTHENTICATED_CONFIGURE_OUTPUT()
        {
            // Nothing writes the new bytes, so every field must be assigned before it is read.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Duplicates _0's 48 bytes into memory this wrapper owns. _0 must not have been disposed,
        /// or its Zero pointer would be dereferenced.
        /// </summary>
        public D3D11AUTHENTICATED_CONFIGURE_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_OUTPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_OUTPUT.__Internal*) __Instance.ToPointer()) = *((global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_OUTPUT.__Internal*) _0.__Instance.ToPointer());
        }

        ~D3D11AUTHENTICATED_CONFIGURE_OUTPUT()
        {
            // Finalizer path, taken when Dispose was never called.
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(true, __ownsNativeInstance);
            // With the block already released, the finalizer has nothing left to do, so it is
            // suppressed.
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // Returns at once on the second and later calls.
            if (__Instance == global::System.IntPtr.Zero)
                return;
            // Dropped from the map before the memory goes, so lookups cannot reach a freed block.
            NativeToManagedMap.TryRemove(__Instance, out _);
            // Borrowed memory remains the responsibility of its allocator.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }
}
