/*
 * Wraps five native structures in managed classes that each hold a pointer to an unmanaged block
 * laid out like the nested __Internal struct. Every class follows the same life cycle. A
 * constructor either allocates a block of the struct's declared size with Marshal.AllocHGlobal and
 * marks it owned, or wraps an existing pointer without owning it, and the static factory methods
 * choose between these paths. A per-class static dictionary keyed by native address lets later
 * code find the wrapper already made for a pointer. Dispose or the finalizer removes that entry,
 * frees the block only when owned, and zeroes the pointer so later calls do nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    /// <summary>
    /// Managed handle over a 56-byte native block holding the configure-input header followed by a
    /// protection flags value; both are nested __Internal structs of other wrapper classes,
    /// embedded by value rather than by pointer.
    /// </summary>
    public unsafe class D3D11AUTHENTICATED_CONFIGURE_PROTECTION_INPUT : IDisposable
    {
        /// <summary>
        /// Size = 56 fixes the struct's size so it matches the byte count passed to AllocHGlobal in
        /// __CopyValue and the constructors; changing one without the others would make the struct
        /// copies below read or write past the block.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 56)]
        public struct __Internal
        {
            /// <summary>
            /// Sequential layout keeps declaration order, so Parameters sits at offset zero and
            /// Protections follows it; reordering these fields changes the native layout.
            /// </summary>
            internal global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT.__Internal Parameters;

            internal global::SpoutDX.D3D11AUTHENTICATED_PROTECTION_FLAGS.__Internal Protections;

            /// <summary>
            /// Imports a function from the SpoutDX library with the C calling convention; it takes
            /// the destination instance and the source as raw pointers and returns a pointer. The
            /// managed copy constructor below copies by direct struct assignment rather than
            /// through this import.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_CONFIGURE_PROTECTION_INPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native block, or IntPtr.Zero when the wrapper was built from a null
        /// pointer or has been disposed; Dispose treats Zero as already released.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Static, so it is shared by every instance of this class and by all threads; keys are
        /// native addresses, and registering a second wrapper for the same address replaces the
        /// first.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11AUTHENTICATED_CONFIGURE_PROTECTION_INPUT> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11AUTHENTICATED_CONFIGURE_PROTECTION_INPUT>();

        /// <summary>
        /// True only when this wrapper allocated the block itself, and it decides whether Dispose
        /// frees it; wrappers over pointers received from elsewhere leave it false and never free
        /// that memory.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native pointer without copying, without taking ownership and without
        /// registering it, so each call makes a new wrapper even for the same address.
        /// </summary>
        internal static D3D11AUTHENTICATED_CONFIGURE_PROTECTION_INPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_PROTECTION_INPUT((global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_PROTECTION_INPUT.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Returns the registered wrapper for a native address if there is one, otherwise a new
        /// non-owning wrapper. Example: a first call for address A with saveInstance true creates
        /// and registers wrapper W, and a later call for A returns W; with saveInstance false, each
        /// call returns a fresh wrapper.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_PROTECTION_INPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            // A zero address yields null rather than a wrapper holding a zero pointer.
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            // The new wrapper does not own the block, so disposing it only removes any map entry
            // and clears its pointer.
            var result = __CreateInstance(native, skipVTables);
            // Registration is opt-in; a wrapper not stored here is not found by later lookups.
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// Takes the struct by value and returns an owning wrapper over a fresh heap copy, so later
        /// writes through the wrapper leave the caller's struct unchanged.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_PROTECTION_INPUT __CreateInstance(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_PROTECTION_INPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_PROTECTION_INPUT(native, skipVTables);
        }

        /// <summary>
        /// Allocates a block of the struct's size and copies the value into it; the private
        /// constructor below takes on freeing it by marking the wrapper as owner.
        /// </summary>
        private static void* __CopyValue(D3D11AUTHENTICATED_CONFIGURE_PROTECTION_INPUT.__Internal native)
        {
            // AllocHGlobal throws OutOfMemoryException when it cannot allocate, so a pointer
            // returned here is never zero.
            var ret = Marshal.AllocHGlobal(56);
            *(D3D11AUTHENTICATED_CONFIGURE_PROTECTION_INPUT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained pointer constructor runs first, so __Instance is already set when ownership
        /// is claimed and the map entry is added.
        /// </summary>
        private D3D11AUTHENTICATED_CONFIGURE_PROTECTION_INPUT(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_PROTECTION_INPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Base path for every non-allocating wrapper: it stores the pointer as given and leaves
        /// ownership false. A null pointer leaves __Instance at Zero, producing an inert wrapper
        /// whose Dispose returns at once.
        /// </summary>
        protected D3D11AUTHENTICATED_CONFIGURE_PROTECTION_INPUT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Allocates an owned 56-byte block; AllocHGlobal does not zero memory, so every field
        /// holds unspecified bytes until it is written.
        /// </summary>
        public D3D11AUTHENTICATED_CONFIGURE_PROTECTION_INPUT()
        {
            __Instance = Marshal.AllocHGlobal(56);
            __ownsNativeInstance = true;
            // Registered under its own address so __GetOrCreateInstance returns this object rather
            // than building a second wrapper.
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Allocates its own owned block and copies all 56 bytes from the source's block, so the
        /// two wrappers are independent afterwards. The source must be non-null and not disposed,
        /// because its __Instance is dereferenced directly.
        /// </summary>
        public D3D11AUTHENTICATED_CONFIGURE_PROTECTION_INPUT(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_PROTECTION_INPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(56);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_PROTECTION_INPUT.__Internal*) __Instance) = *((global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_PROTECTION_INPUT.__Internal*) _0.__Instance);
        }

        /// <summary>
        /// Runs only if Dispose was never called; passes disposing false and frees the block if
        /// this wrapper owns it.
        /// </summary>
        ~D3D11AUTHENTICATED_CONFIGURE_PROTECTION_INPUT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Releases the native block deterministically; a second call finds __Instance at Zero and
        /// does nothing.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            // Keeps the finalizer from running a second release after the pointer has been
            // cleared.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Shared release path for Dispose and the finalizer; whether memory is freed depends on
        /// __ownsNativeInstance as read at this point.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            // The entry is removed before freeing so a lookup cannot hand out this wrapper with a
            // pointer to freed memory; TryRemove simply returns false when the address was never
            // registered.
            NativeToManagedMap.TryRemove(__Instance, out _);
            // Only owned blocks are freed; a block wrapped from an outside pointer stays allocated
            // for whoever owns it.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            // Clearing the pointer makes repeated disposal harmless and marks the wrapper as
            // released.
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Managed handle over a 72-byte block holding the configure-input header and three
    /// pointer-sized handles for a decoder, a crypto session and a device; Dispose frees only this
    /// block, never what the handles refer to.
    /// </summary>
    public unsafe class D3D11AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT : IDisposable
    {
        /// <summary>
        /// Size = 72 must agree with AllocHGlobal(72) in __CopyValue and in both public
        /// constructors.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 72)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT.__Internal Parameters;

            /// <summary>
            /// IntPtr takes the process pointer width, so the offsets of the later handles differ
            /// between 32-bit and 64-bit processes while Size stays fixed at 72.
            /// </summary>
            internal global::System.IntPtr DecoderHandle;

            internal global::System.IntPtr CryptoSessionHandle;

            internal global::System.IntPtr DeviceHandle;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Separate from the other classes' maps, so the same address can be registered once for
        /// each wrapper type.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT>();

        protected bool __ownsNativeInstance;

        internal static D3D11AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT((global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Zero gives null, a registered address gives its wrapper, and any other address gets a
        /// new non-owning wrapper that is stored only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT __CreateInstance(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT(native, skipVTables);
        }

        private static void* __CopyValue(D3D11AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT.__Internal native)
        {
            // Copies all 72 bytes, handles included, so the new block refers to the same decoder,
            // session and device as the source value.
            var ret = Marshal.AllocHGlobal(72);
            *(D3D11AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance at Zero and ownership false.
        /// </summary>
        protected D3D11AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT()
        {
            // The block is uninitialized, so the three handle fields hold unspecified values until
            // set.
            __Instance = Marshal.AllocHGlobal(72);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public D3D11AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT _0)
        {
            // Raw byte copy of the source block: both wrappers end up holding identical handle
            // values, and disposing either one leaves the handles themselves untouched.
            __Instance = Marshal.AllocHGlobal(72);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT.__Internal*) __Instance) = *((global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT.__Internal*) _0.__Instance);
        }

        /// <summary>
        /// Finalizer fallback when Dispose is skipped.
        /// </summary>
        ~D3D11AUTHENTICATED_CONFIGURE_CRYPTO_SESSION_INPUT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            // Unregisters before freeing so the map never points at released memory.
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Managed handle over a 72-byte block holding the configure-input header, a process identifier
    /// type, a process handle and an integer access flag.
    /// </summary>
    public unsafe class D3D11AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 72)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT.__Internal Parameters;

            /// <summary>
            /// Enum stored at the size of its underlying type, which decides the offset where
            /// ProcessHandle starts.
            /// </summary>
            internal global::SpoutDX.D3D11AUTHENTICATED_PROCESS_IDENTIFIER_TYPE ProcessType;

            internal global::System.IntPtr ProcessHandle;

            /// <summary>
            /// A 32-bit int rather than a managed bool, so it occupies four bytes in the block.
            /// </summary>
            internal int AllowAccess;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT>();

        protected bool __ownsNativeInstance;

        internal static D3D11AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT((global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for zero, the registered wrapper if present, else a new wrapper that does
        /// not own the block.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT __CreateInstance(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT(native, skipVTables);
        }

        private static void* __CopyValue(D3D11AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT.__Internal native)
        {
            // Copies the whole value, so the process handle is duplicated as a number, not
            // reopened.
            var ret = Marshal.AllocHGlobal(72);
            *(D3D11AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Owned, uninitialized 72-byte block registered under its own address.
        /// </summary>
        public D3D11AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT()
        {
            __Instance = Marshal.AllocHGlobal(72);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The source wrapper must still hold a live block, since its pointer is read without a
        /// check.
        /// </summary>
        public D3D11AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(72);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT.__Internal*) __Instance) = *((global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT.__Internal*) _0.__Instance);
        }

        /// <summary>
        /// Frees an owned block if Dispose was never called.
        /// </summary>
        ~D3D11AUTHENTICATED_CONFIGURE_SHARED_RESOURCE_INPUT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            // Blocks obtained through __CreateInstance(IntPtr) are left allocated.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Managed handle over a 64-byte block holding the configure-input header followed by an
    /// encryption GUID embedded by value.
    /// </summary>
    public unsafe class D3D11AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 64)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT.__Internal Parameters;

            /// <summary>
            /// Nested by value, so copying this block also copies the GUID bytes and no separate
            /// GUID allocation is made.
            /// </summary>
            internal global::SpoutDX.GUID.__Internal EncryptionGuid;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT>();

        protected bool __ownsNativeInstance;

        internal static D3D11AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT((global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Same lookup order as the other wrappers: zero, then the map, then a new non-owning
        /// wrapper that is saved only on request.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT __CreateInstance(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT(native, skipVTables);
        }

        private static void* __CopyValue(D3D11AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT.__Internal native)
        {
            // 64 matches the declared Size; a larger struct assigned here would overrun the block.
            var ret = Marshal.AllocHGlobal(64);
            *(D3D11AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT()
        {
            // Owned, uninitialized block of 64 bytes; the GUID reads as arbitrary bytes until
            // written.
            __Instance = Marshal.AllocHGlobal(64);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public D3D11AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT _0)
        {
            // Copies all 64 bytes, GUID included, from the source's block.
            __Instance = Marshal.AllocHGlobal(64);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT.__Internal*) __Instance) = *((global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT.__Internal*) _0.__Instance);
        }

        /// <summary>
        /// Releases an owned block when the wrapper is collected without Dispose.
        /// </summary>
        ~D3D11AUTHENTICATED_CONFIGURE_ACCESSIBLE_ENCRYPTION_INPUT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Same release sequence: skip when already Zero, unregister, free if owned, clear the
        /// pointer.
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
    /// Smallest wrapper: a 4-byte block holding a single unsigned array slice index.
    /// </summary>
    public unsafe class D3D11TEX2D_VDOV : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        public struct __Internal
        {
            /// <summary>
            /// uint, so the index ranges from 0 to 4294967295 and is never negative.
            /// </summary>
            internal uint ArraySlice;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_TEX2D_VDOV@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX2D_VDOV> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX2D_VDOV>();

        protected bool __ownsNativeInstance;

        internal static D3D11TEX2D_VDOV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX2D_VDOV((global::SpoutDX.D3D11TEX2D_VDOV.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// A zero pointer returns null; otherwise the map entry, or a new non-owning wrapper.
        /// </summary>
        internal static global::SpoutDX.D3D11TEX2D_VDOV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static global::SpoutDX.D3D11TEX2D_VDOV __CreateInstance(global::SpoutDX.D3D11TEX2D_VDOV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX2D_VDOV(native, skipVTables);
        }

        private static void* __CopyValue(D3D11TEX2D_VDOV.__Internal native)
        {
            // Four bytes is exactly the single uint field.
            var ret = Marshal.AllocHGlobal(4);
            *(D3D11TEX2D_VDOV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11TEX2D_VDOV(global::SpoutDX.D3D11TEX2D_VDOV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11TEX2D_VDOV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11TEX2D_VDOV()
        {
            // The slice value is unspecified until written, because the allocated bytes are not
            // cleared.
            __Instance = Marshal.AllocHGlobal(4);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public D3D11TEX2D_VDOV(global::SpoutDX.D3D11TEX2D_VDOV _0)
        {
            // Copies the source's four bytes into a new owned block; the source must not be null
            // or disposed.
            __Instance = Marshal.AllocHGlobal(4);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11TEX2D_VDOV.__Internal*) __Instance) = *((global::SpoutDX.D3D11TEX2D_VDOV.__Internal*) _0.__Instance);
        }

        /// <summary>
        /// Frees the owned block if Dispose never ran.
        /// </summary>
        ~D3D11TEX2D_VDOV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            // Calling it again after the first release has no effect because __Instance is then
            // Zero.
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            // The entry for this address is removed even when it was registered by a different
            // wrapper object.
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            // After this point the wrapper no longer refers to any native memory.
            __Instance = IntPtr.Zero;
        }
    }
}
