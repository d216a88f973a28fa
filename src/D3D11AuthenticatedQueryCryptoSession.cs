/*
 * Five managed wrapper classes each hold a fixed-size block of unmanaged memory whose byte layout
 * is given by its nested __Internal struct. A wrapper either allocates its own block with
 * Marshal.AllocHGlobal and then owns and frees it, or points at a block supplied as an IntPtr
 * through __CreateInstance and never frees it. The default constructor, the copy constructor and
 * the private constructor fed by __CopyValue are the allocating paths. Each class keeps a static
 * concurrent map from block address to wrapper, so __GetOrCreateInstance can return the wrapper
 * already seen for an address. Dispose or the finalizer removes that map entry, frees an owned
 * block and zeroes __Instance, after which the wrapper must not be used.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    /// <summary>
    /// Wraps a 56-byte block laid out as __Internal: an output header followed by one handle-sized
    /// field.
    /// </summary>
    public unsafe class D3D11AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT : IDisposable
    {
        /// <summary>
        /// Size = 56 must match the literal 56 passed to AllocHGlobal in __CopyValue and in both
        /// public constructors. Changing the struct without changing those literals would allocate
        /// a block of the wrong length.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 56)]
        public struct __Internal
        {
            /// <summary>
            /// The output header is embedded by value at offset zero, so the handle field starts
            /// right after it in the block.
            /// </summary>
            internal global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal Output;

            /// <summary>
            /// A pointer-sized handle value, copied as raw bytes along with the block; the wrapper
            /// never opens or releases whatever it refers to.
            /// </summary>
            internal global::System.IntPtr DeviceHandle;

            /// <summary>
            /// Binds an export of the native SpoutDX library with the C calling convention. It
            /// takes a destination block address and a source block address and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the unmanaged block. It is IntPtr.Zero after a null-pointer construction and
        /// after Dispose, and Dispose uses that value to detect a repeated call.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Static and shared across threads by every instance of this class; it maps a block
        /// address to the wrapper registered for it. Entries hold strong references, so a
        /// registered wrapper stays reachable, and its finalizer cannot run, until Dispose removes
        /// the entry.
        /// </summary>
        internal static readonly ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT> NativeToManagedMap =
            new ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT>();

        /// <summary>
        /// True only when this wrapper allocated the block itself. Dispose frees the block only in
        /// that case, so a borrowed block remains the caller's to release.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing address without copying, without taking ownership and without
        /// registering it in the map. Two calls with the same address give two distinct wrappers.
        /// </summary>
        internal static D3D11AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT((void*) native, skipVTables);
        }

        /// <summary>
        /// Resolves an address to a wrapper. IntPtr.Zero gives null, a registered address gives the
        /// stored wrapper, and any other address gets a new borrowing wrapper, which is stored only
        /// when saveInstance is true. Example: a call on address p with saveInstance true registers
        /// wrapper W, and a later call on p with saveInstance false still returns W.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT __GetOrCreateInstance(
            global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT ret;
            if (NativeToManagedMap.TryGetValue(native, out var __result))
                ret = __result;
            else if (saveInstance)
            {
                ret = __CreateInstance(native, skipVTables);
                // The indexer overwrites rather than adds, so any existing entry for this address
                // is replaced without an exception.
                NativeToManagedMap[native] = ret;
            }
            else
                ret = __CreateInstance(native, skipVTables);

            return ret;
        }

        /// <summary>
        /// Builds an owning wrapper from a struct value. The value is copied into a fresh block, so
        /// later changes to the caller's struct do not reach the wrapper.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT __CreateInstance(
            global::SpoutDX.D3D11AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT(native, skipVTables);
        }

        /// <summary>
        /// Allocates 56 bytes and writes the whole struct into them in one assignment. The returned
        /// block belongs to the caller, and the private constructor records that ownership.
        /// </summary>
        private static void* __CopyValue(D3D11AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(56);
            *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor to set __Instance, then marks the block as owned and
        /// registers it. A copy made here has no other owner, so this wrapper must free it.
        /// </summary>
        private D3D11AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Only stores the address. A null pointer leaves __Instance at IntPtr.Zero, and
        /// __ownsNativeInstance stays false, so Dispose will not free a borrowed block.
        /// </summary>
        protected D3D11AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Allocates a new 56-byte block that this wrapper owns and registers. AllocHGlobal does
        /// not clear memory, so the header and handle hold leftover bytes until they are written.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT()
        {
            __Instance = Marshal.AllocHGlobal(56);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Makes an independent owning copy. A new block is allocated and registered, and then all
        /// 56 bytes of _0's block are copied over it, so the two wrappers never share memory. _0
        /// must be non-null and not yet disposed, because its __Instance is dereferenced directly.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(56);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT.__Internal*) __Instance) = *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT.__Internal*) _0.__Instance);
        }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization. It
        /// releases the block the same way Dispose does.
        /// </summary>
        ~D3D11AUTHENTICATED_QUERY_DEVICE_HANDLE_OUTPUT()
        {
            Dispose(false, __ownsNativeInstance);
        }

        /// <summary>
        /// A second call does nothing because the first call zeroed __Instance. SuppressFinalize
        /// runs after the release, so a wrapper already cleaned up here is not finalized again.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Order matters. The map entry is removed while __Instance still holds the address, then
        /// an owned block is freed, and only then is __Instance cleared. Removing the entry before
        /// freeing keeps a later allocation at the same address from resolving to this disposed
        /// wrapper.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // A wrapper that is already disposed, or was built from a null pointer, has nothing to
            // release.
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Uses the same ownership scheme around a 40-byte block that holds an input header followed by
    /// one handle-sized field.
    /// </summary>
    public unsafe class D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT : IDisposable
    {
        /// <summary>
        /// The value 40 must stay equal to the AllocHGlobal(40) calls in __CopyValue and in both
        /// public constructors.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 40)]
        public struct __Internal
        {
            /// <summary>
            /// The input header is embedded by value at the start of the block.
            /// </summary>
            internal global::SpoutDX.D3D11AUTHENTICATED_QUERY_INPUT.__Internal Input;

            /// <summary>
            /// A handle stored as a raw pointer-sized value and carried along whenever the block is
            /// copied.
            /// </summary>
            internal global::System.IntPtr DecoderHandle;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// This map is separate from the other classes' maps, so one address can be registered in
        /// several classes at once without conflict.
        /// </summary>
        internal static readonly ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT> NativeToManagedMap =
            new ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT>();

        /// <summary>
        /// Set only by the allocating constructors; a wrapper made through __CreateInstance(IntPtr)
        /// leaves it false.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT((void*) native, skipVTables);
        }

        /// <summary>
        /// Example: a call with IntPtr.Zero returns null whatever saveInstance is. For an
        /// unregistered address q, two calls with saveInstance false return two different
        /// non-owning wrappers, while one call with true makes every later call on q return that
        /// same wrapper.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT __GetOrCreateInstance(
            global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT ret;
            if (NativeToManagedMap.TryGetValue(native, out var __result))
                ret = __result;
            else if (saveInstance)
            {
                ret = __CreateInstance(native, skipVTables);
                NativeToManagedMap[native] = ret;
            }
            else
                ret = __CreateInstance(native, skipVTables);

            return ret;
        }

        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT __CreateInstance(
            global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT(native, skipVTables);
        }

        /// <summary>
        /// Copies the 40-byte struct into new memory. If AllocHGlobal fails it throws
        /// OutOfMemoryException before anything is registered.
        /// </summary>
        private static void* __CopyValue(D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(40);
            *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The block comes from __CopyValue, so ownership is claimed here and the address is
        /// registered as soon as the chained constructor has set __Instance.
        /// </summary>
        private D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Borrowing constructor: it records a non-null address and nothing else, so the map and
        /// the ownership flag are left untouched.
        /// </summary>
        protected D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT()
        {
            // The new 40 bytes are not cleared, so Input and DecoderHandle must be written before
            // they are read.
            __Instance = Marshal.AllocHGlobal(40);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Allocates and registers before copying, then copies all 40 bytes from _0's block. The
        /// copy therefore includes the header and the handle exactly as they are in _0.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(40);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT.__Internal*) __Instance) = *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT.__Internal*) _0.__Instance);
        }

        ~D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_INPUT()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Removes the map entry, frees the block only if it is owned, and then clears the address;
        /// on a second call the zero check returns at once.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Wraps a 72-byte block that holds an output header and three handle-sized fields in a fixed
    /// order.
    /// </summary>
    public unsafe class D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT : IDisposable
    {
        /// <summary>
        /// Every allocation in this class uses 72, the same figure as this Size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 72)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal Output;

            /// <summary>
            /// With sequential layout, the declared order of these three handles is their byte
            /// order in the block. Reordering them would change which bytes each field reads.
            /// </summary>
            internal global::System.IntPtr DecoderHandle;

            internal global::System.IntPtr CryptoSessionHandle;

            internal global::System.IntPtr DeviceHandle;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Lookups key on the exact block address. A pointer into the middle of a block does not
        /// match its wrapper.
        /// </summary>
        internal static readonly ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT> NativeToManagedMap =
            new ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT>();

        protected bool __ownsNativeInstance;

        internal static D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT((void*) native, skipVTables);
        }

        /// <summary>
        /// A registered address always wins, even when the caller passes saveInstance false. A
        /// wrapper that was not registered is created fresh on every call.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT __GetOrCreateInstance(
            global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT ret;
            if (NativeToManagedMap.TryGetValue(native, out var __result))
                ret = __result;
            else if (saveInstance)
            {
                ret = __CreateInstance(native, skipVTables);
                NativeToManagedMap[native] = ret;
            }
            else
                ret = __CreateInstance(native, skipVTables);

            return ret;
        }

        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT __CreateInstance(
            global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT(native, skipVTables);
        }

        /// <summary>
        /// Copies all three handles and the header into a new 72-byte block that the caller then
        /// owns.
        /// </summary>
        private static void* __CopyValue(D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(72);
            *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Each default-constructed wrapper gets its own 72-byte block, so no two such wrappers
        /// share memory.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT()
        {
            __Instance = Marshal.AllocHGlobal(72);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A byte-for-byte copy of _0's 72 bytes; the handle values are duplicated, not the things
        /// they refer to.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(72);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT.__Internal*) __Instance) = *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT.__Internal*) _0.__Instance);
        }

        ~D3D11AUTHENTICATED_QUERY_CRYPTO_SESSION_OUTPUT()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// After this runs, __Instance is zero and the map no longer refers to this wrapper, so
        /// __GetOrCreateInstance on the old address makes a new wrapper instead.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Wraps a 56-byte block that holds an output header followed by a 32-bit unsigned count.
    /// </summary>
    public unsafe class D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT : IDisposable
    {
        /// <summary>
        /// Size sets the struct's length to at least 56 bytes, the same figure every allocation in
        /// this class uses.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 56)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal Output;

            /// <summary>
            /// Unsigned 32-bit, so the count ranges from 0 to 4294967295 and can never be negative.
            /// </summary>
            internal uint RestrictedSharedResourceProcessCount;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// A wrapper built from a struct value registers itself under its freshly allocated
        /// address, never under an address the caller supplied.
        /// </summary>
        internal static readonly ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT> NativeToManagedMap =
            new ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT>();

        protected bool __ownsNativeInstance;

        internal static D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT((void*) native, skipVTables);
        }

        /// <summary>
        /// Returning null for IntPtr.Zero lets callers pass a missing pointer straight through
        /// without creating an empty wrapper.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT __GetOrCreateInstance(
            global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT ret;
            if (NativeToManagedMap.TryGetValue(native, out var __result))
                ret = __result;
            else if (saveInstance)
            {
                ret = __CreateInstance(native, skipVTables);
                NativeToManagedMap[native] = ret;
            }
            else
                ret = __CreateInstance(native, skipVTables);

            return ret;
        }

        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT __CreateInstance(
            global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT(native, skipVTables);
        }

        /// <summary>
        /// Writes the struct, count included, into 56 newly allocated bytes.
        /// </summary>
        private static void* __CopyValue(D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(56);
            *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// The count is not initialised, because AllocHGlobal leaves the bytes uncleared.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT()
        {
            __Instance = Marshal.AllocHGlobal(56);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The count and header are copied from _0's block into this wrapper's own block, so later
        /// writes to either wrapper leave the other unchanged.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(56);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT.__Internal*) __Instance) = *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT.__Internal*) _0.__Instance);
        }

        ~D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_COUNT_OUTPUT()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// An owned block is freed only once, because __Instance is cleared afterwards and any
        /// further call returns early.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Wraps a 40-byte block that holds an input header followed by a 32-bit unsigned process
    /// index.
    /// </summary>
    public unsafe class D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT : IDisposable
    {
        /// <summary>
        /// Size = 40 matches the AllocHGlobal(40) calls below; a wrapper and its block must agree
        /// on this length.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 40)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11AUTHENTICATED_QUERY_INPUT.__Internal Input;

            /// <summary>
            /// Unsigned 32-bit index placed right after the input header.
            /// </summary>
            internal uint ProcessIndex;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Kept separate from the other classes' maps, so lookups here never return a wrapper of
        /// another class.
        /// </summary>
        internal static readonly ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT> NativeToManagedMap =
            new ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT>();

        protected bool __ownsNativeInstance;

        internal static D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT((void*) native, skipVTables);
        }

        /// <summary>
        /// Resolves an address in the same way as the other classes: null for zero, the stored
        /// wrapper when one exists, and otherwise a new borrowing wrapper that is stored only if
        /// saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT __GetOrCreateInstance(
            global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT ret;
            if (NativeToManagedMap.TryGetValue(native, out var __result))
                ret = __result;
            else if (saveInstance)
            {
                ret = __CreateInstance(native, skipVTables);
                NativeToManagedMap[native] = ret;
            }
            else
                ret = __CreateInstance(native, skipVTables);

            return ret;
        }

        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT __CreateInstance(
            global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT(native, skipVTables);
        }

        /// <summary>
        /// Allocates 40 bytes and writes the struct into them; ownership passes to the wrapper
        /// created from the result.
        /// </summary>
        private static void* __CopyValue(D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(40);
            *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Does not take ownership, so disposing this wrapper never frees memory it did not
        /// allocate.
        /// </summary>
        protected D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT()
        {
            __Instance = Marshal.AllocHGlobal(40);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies _0's header and process index byte for byte into a fresh block that this wrapper
        /// owns.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(40);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT.__Internal*) __Instance) = *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT.__Internal*) _0.__Instance);
        }

        ~D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_INPUT()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unregisters, frees an owned block, and then clears __Instance, in that order. The result
        /// is the same whether it is reached from Dispose or from the finalizer.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
