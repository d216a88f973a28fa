/*
 * Keeps four fixed-size native records as disposable managed objects whose fields live in
 * unmanaged memory at __Instance, so their bytes can be handed to native code as they are. Each
 * class either allocates and owns a block of sizeof(__Internal) bytes, filled from a struct value
 * or from another wrapper, or wraps an address it does not own. A static dictionary in each class
 * maps native addresses to live wrappers, and __GetOrCreateInstance uses it to return the existing
 * wrapper for a known address. Dispose removes the address from that dictionary, frees the block
 * only if the wrapper owns it, and sets __Instance to zero, so later calls do nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    /// <summary>
    /// Holds one native restricted-shared-resource process output record. Owning instances free
    /// their unmanaged block on Dispose or finalization; wrappers made from a bare address leave
    /// the memory alone.
    /// </summary>
    public unsafe class D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT : IDisposable
    {
        /// <summary>
        /// Sequential layout keeps the fields in declaration order, and Size = 64 sets the minimum
        /// size of the struct, which every allocation in this class reads back through
        /// sizeof(__Internal).
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 64)]
        public struct __Internal
        {
            /// <summary>
            /// The shared output header is embedded by value as the first field, so its bytes come
            /// first in the block and the fields below follow it.
            /// </summary>
            internal global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal Output;

            internal uint ProcessIndex;

            internal global::SpoutDX.D3D11AUTHENTICATED_PROCESS_IDENTIFIER_TYPE ProcessIdentifier;

            /// <summary>
            /// IntPtr is pointer-sized, so the size of this field, and the offsets after it, depend
            /// on the process bitness.
            /// </summary>
            internal global::System.IntPtr ProcessHandle;

            /// <summary>
            /// Binds an export of the SpoutDX library by its exact decorated entry-point name with
            /// the Cdecl convention; it takes a destination address and a second address and
            /// returns an address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native record; it is zero after Dispose or when the wrapper was built
        /// from a null pointer, and Dispose uses zero to mean there is nothing left to release.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only for blocks this class allocated itself; Dispose reads it to decide whether to
        /// call FreeHGlobal.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing address without copying and without taking ownership, and does not add
        /// the wrapper to NativeToManagedMap.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT((native).ToPointer(), skipVTables);
        }

        /// <summary>
        /// Returns null for a zero address and the stored wrapper when the address is already
        /// mapped. Otherwise it builds a non-owning wrapper, and it records that wrapper only when
        /// saveInstance is true, so two unsaved calls for the same address give two separate
        /// objects.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            // Indexer assignment overwrites any entry another thread added for this address
            // between the lookup and this line.
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// Builds an owning wrapper around a fresh unmanaged copy of the given struct value, so
        /// later changes to the caller's struct do not reach the wrapper.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT __CreateInstance(global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof(__Internal) bytes and copies the whole struct into them in one
        /// assignment; the caller receives the raw pointer and becomes responsible for freeing it.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT.__Internal));
            *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT.__Internal*) ret) = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained constructor stores the copied pointer first, and only then is ownership set
        /// and the address registered, so the map entry always points at a fully copied block.
        /// </summary>
        private D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Only stores the pointer; ownership stays false and nothing is added to the map, so
        /// whoever supplied the memory must keep it alive and free it.
        /// </summary>
        protected D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at zero, and Dispose then returns at once.
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// Allocates a new owned block without writing to it. AllocHGlobal does not clear memory,
        /// so each field holds leftover bytes until it is set.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies another wrapper's bytes into a newly owned block, so the two objects share no
        /// memory afterwards. The source must be non-null and must still have a live __Instance,
        /// because its memory is read directly.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            // The new address is registered before the bytes are copied in.
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT.__Internal*) __Instance = *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT.__Internal*) _0.__Instance;
        }

        /// <summary>
        /// Finalizer path: passes disposing as false, but freeing still depends on the ownership
        /// flag alone.
        /// </summary>
        ~D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Explicit release; it is safe to call more than once, because the inner Dispose returns
        /// once __Instance is zero.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            // The block is already released, so the finalizer is turned off to skip a second pass.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Shared by every instance of this class and keyed by native address; the
        /// ConcurrentDictionary lets threads add and remove entries without extra locking.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_RESTRICTED_SHARED_RESOURCE_PROCESS_OUTPUT>();

        /// <summary>
        /// Releases in a fixed order: remove the map entry, free the owned block, then clear the
        /// address. The disposing and callNativeDtor arguments do not change what happens; only
        /// __ownsNativeInstance decides whether memory is freed.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            // The entry is removed before the memory is freed, so a lookup by address cannot
            // return a wrapper whose block is gone.
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            // Setting zero here turns any repeat call into the early return above.
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Holds a native unrestricted protected shared resource count record, with the same ownership,
    /// map and release rules as the other wrappers here.
    /// </summary>
    public unsafe class D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT : IDisposable
    {
        /// <summary>
        /// Size = 56 fixes the minimum size that sizeof(__Internal) reports and that every
        /// allocation in this class uses.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 56)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal Output;

            /// <summary>
            /// A 32-bit unsigned count stored right after the embedded output header.
            /// </summary>
            internal uint UnrestrictedProtectedSharedResourceCount;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Non-owning and unregistered: Dispose on the result frees nothing.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT((native).ToPointer(), skipVTables);
        }

        /// <summary>
        /// A zero address gives null, and a mapped address gives its existing wrapper; new wrappers
        /// are stored only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT __CreateInstance(global::SpoutDX.D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT(native, skipVTables);
        }

        /// <summary>
        /// Copies the struct into newly allocated unmanaged memory whose release becomes the
        /// caller's job.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT.__Internal));
            *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT.__Internal*) ret) = native;
            return ret.ToPointer();
        }

        private D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// With a null pointer the wrapper keeps a zero address and owns nothing.
        /// </summary>
        protected D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// The block is allocated but not cleared, so the count and header hold arbitrary bytes
        /// until they are written.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Reads the source wrapper's block directly, so the source must not be disposed or null.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT.__Internal*) __Instance = *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT.__Internal*) _0.__Instance;
        }

        ~D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_UNRESTRICTED_PROTECTED_SHARED_RESOURCE_COUNT_OUTPUT>();

        /// <summary>
        /// Unmaps, frees if owned, then zeroes __Instance; a second call stops at the zero check.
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
    /// Holds a native output-ID-count input record; this one is an input, so it embeds the input
    /// header instead of the output header.
    /// </summary>
    public unsafe class D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT : IDisposable
    {
        /// <summary>
        /// Size = 48 is the minimum size of this input record and is used for every allocation in
        /// this class.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 48)]
        public struct __Internal
        {
            /// <summary>
            /// Embeds the input header by value ahead of the two pointer-sized handles.
            /// </summary>
            internal global::SpoutDX.D3D11AUTHENTICATED_QUERY_INPUT.__Internal Input;

            /// <summary>
            /// Stored as a raw pointer-sized value; the wrapper does not own or release whatever
            /// the handle refers to.
            /// </summary>
            internal global::System.IntPtr DeviceHandle;

            internal global::System.IntPtr CryptoSessionHandle;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT((native).ToPointer(), skipVTables);
        }

        /// <summary>
        /// A zero address gives null, and a mapped address returns the existing wrapper rather than
        /// a duplicate.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT __CreateInstance(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT(native, skipVTables);
        }

        /// <summary>
        /// Allocates and fills an unmanaged copy of the struct; ownership passes to the constructor
        /// that calls this.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT.__Internal));
            *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT.__Internal*) ret) = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Takes ownership of the copied block and registers it, so Dispose will free it.
        /// </summary>
        private D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// Leaves the allocated bytes as they are; both handles must be written before the record
        /// is used.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The source wrapper must still point at live memory, because its bytes are read through
        /// __Instance.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT.__Internal*) __Instance = *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT.__Internal*) _0.__Instance;
        }

        ~D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_INPUT>();

        /// <summary>
        /// The ownership flag alone decides whether FreeHGlobal runs; non-owning wrappers only
        /// leave the map and clear their address.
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
    /// Holds a native output-ID-count output record: the output header, two pointer-sized handles
    /// and a 32-bit count.
    /// </summary>
    public unsafe class D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT : IDisposable
    {
        /// <summary>
        /// Size = 72 fixes the minimum block size that this class allocates through
        /// sizeof(__Internal).
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 72)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal Output;

            internal global::System.IntPtr DeviceHandle;

            internal global::System.IntPtr CryptoSessionHandle;

            /// <summary>
            /// Placed after both handles; in sequential layout it comes last.
            /// </summary>
            internal uint OutputIDCount;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT((native).ToPointer(), skipVTables);
        }

        /// <summary>
        /// Same lookup order as the other wrappers: zero gives null, a mapped address gives its
        /// wrapper, otherwise a new non-owning wrapper is made.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT __CreateInstance(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT(native, skipVTables);
        }

        /// <summary>
        /// The unmanaged copy returned here must be freed by whoever keeps the pointer; the
        /// constructor below takes it over.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT.__Internal));
            *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT.__Internal*) ret) = native;
            return ret.ToPointer();
        }

        private D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Stores the given pointer without owning it; a null pointer leaves the address at zero.
        /// </summary>
        protected D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Allocates a new block, registers it, then copies the source's bytes; the source must
        /// still hold a live block.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT.__Internal*) __Instance = *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT.__Internal*) _0.__Instance;
        }

        ~D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_COUNT_OUTPUT>();

        /// <summary>
        /// Dispose gets here through both paths; after the first run __Instance is zero, so nothing
        /// is freed twice.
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
