/*
 * Wraps fixed-layout native structs for query results, counter descriptions, counter info and
 * class-instance descriptions, each held in a block of unmanaged memory. Every class pairs a
 * sequential __Internal struct with an __Instance address, an ownership flag and a static map from
 * address to wrapper. A wrapper either allocates and owns its block through its public
 * constructors or the struct-copying factory, or borrows an existing address through
 * __CreateInstance and __GetOrCreateInstance. Dispose, or the finalizer, unregisters the address,
 * frees only owned blocks and resets __Instance to zero, so later calls do nothing.
 * CD3D11COUNTER_DESC builds on D3D11COUNTER_DESC, fills its blocks through exported native
 * constructors and runs the native destructor on release.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    /// <summary>
    /// Managed handle over a 16-byte block holding a 64-bit Frequency and an int Disjoint; whether
    /// it frees that block depends on which constructor or factory produced it.
    /// </summary>
    public unsafe class D3D11QUERY_DATA_TIMESTAMP_DISJOINT : IDisposable
    {
        /// <summary>
        /// The declared Size of 16 makes sizeof return 16, so every AllocHGlobal below reserves the
        /// full block: Frequency at offset 0 takes 8 bytes, Disjoint at offset 8 takes 4, and 4
        /// bytes of padding follow.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct __Internal
        {
            internal ulong Frequency;

            /// <summary>
            /// Held as a 4-byte int rather than a managed bool, so its width and offset stay fixed
            /// regardless of how the runtime would marshal a bool.
            /// </summary>
            internal int Disjoint;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_QUERY_DATA_TIMESTAMP_DISJOINT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native block; it stays IntPtr.Zero when wrapped from a null pointer and
        /// is reset to zero by Dispose, which treats zero as already released.
        /// </summary>
        public IntPtr __Instance { get; protected set; }

        /// <summary>
        /// One static map per class, keyed by native address, so __GetOrCreateInstance can hand
        /// back the same wrapper for an address; owning constructors add themselves and Dispose
        /// removes them, possibly from the finalizer thread, hence the concurrent dictionary.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, D3D11QUERY_DATA_TIMESTAMP_DISJOINT> NativeToManagedMap =
            new ConcurrentDictionary<IntPtr, D3D11QUERY_DATA_TIMESTAMP_DISJOINT>();

        /// <summary>
        /// True only when this wrapper allocated the block itself; Dispose frees the memory only in
        /// that case, leaving borrowed memory to whoever supplied it.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing address without copying it or registering it in the map; the wrapper
        /// does not own the memory, so the caller must keep the block alive for as long as the
        /// wrapper is used.
        /// </summary>
        internal static D3D11QUERY_DATA_TIMESTAMP_DISJOINT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11QUERY_DATA_TIMESTAMP_DISJOINT(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Returns null for a zero address, the registered wrapper when the address is already
        /// mapped, and otherwise a new borrowing wrapper. With saveInstance false, two calls for
        /// the same unmapped address give two distinct wrappers; with true, the second call returns
        /// the first one.
        /// </summary>
        internal static D3D11QUERY_DATA_TIMESTAMP_DISJOINT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        /// <summary>
        /// Takes the struct by value and hands it to the private constructor, which copies it into
        /// a fresh block that the new wrapper owns and registers.
        /// </summary>
        internal static D3D11QUERY_DATA_TIMESTAMP_DISJOINT __CreateInstance(D3D11QUERY_DATA_TIMESTAMP_DISJOINT.__Internal native, bool skipVTables = false)
        {
            return new D3D11QUERY_DATA_TIMESTAMP_DISJOINT(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof bytes (16 here) and copies the struct bitwise into them; the raw
        /// pointer goes to the chained constructor, and the block is freed by Dispose because the
        /// caller marks it owned.
        /// </summary>
        private static void* __CopyValue(D3D11QUERY_DATA_TIMESTAMP_DISJOINT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(D3D11QUERY_DATA_TIMESTAMP_DISJOINT.__Internal));
            *(D3D11QUERY_DATA_TIMESTAMP_DISJOINT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained call runs first, so __Instance is already set when ownership is claimed and
        /// the wrapper is registered under that address.
        /// </summary>
        private D3D11QUERY_DATA_TIMESTAMP_DISJOINT(D3D11QUERY_DATA_TIMESTAMP_DISJOINT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero and ownership false, so a later Dispose returns
        /// at once.
        /// </summary>
        protected D3D11QUERY_DATA_TIMESTAMP_DISJOINT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// AllocHGlobal does not zero memory, so both fields hold whatever bytes were there until
        /// something writes them.
        /// </summary>
        public D3D11QUERY_DATA_TIMESTAMP_DISJOINT()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(D3D11QUERY_DATA_TIMESTAMP_DISJOINT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Allocates and registers a new owned block, then copies all 16 bytes from the source's
        /// block; _0 must be non-null with a live __Instance, since its address is dereferenced
        /// directly.
        /// </summary>
        public D3D11QUERY_DATA_TIMESTAMP_DISJOINT(D3D11QUERY_DATA_TIMESTAMP_DISJOINT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(D3D11QUERY_DATA_TIMESTAMP_DISJOINT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((D3D11QUERY_DATA_TIMESTAMP_DISJOINT.__Internal*) __Instance) = *((D3D11QUERY_DATA_TIMESTAMP_DISJOINT.__Internal*) _0.__Instance);
        }

        /// <summary>
        /// Runs only if Dispose was never called; it performs the same release with disposing
        /// false.
        /// </summary>
        ~D3D11QUERY_DATA_TIMESTAMP_DISJOINT()
        {
            Dispose(false, __ownsNativeInstance);
        }

        /// <summary>
        /// SuppressFinalize after the release keeps the finalizer from running again; calling
        /// Dispose twice is harmless because the first call zeroes __Instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Ownership is decided by the field, not by the two parameters; the steps run as zero
        /// check, unregister, free if owned, then reset to zero.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            // Unregistering before the free means the map no longer points at this wrapper once
            // the address can be handed out again by a later allocation.
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Same owned-or-borrowed lifecycle as the timestamp wrapper, over a block of eleven 64-bit
    /// pipeline counters.
    /// </summary>
    public unsafe class D3D11QUERY_DATA_PIPELINE_STATISTICS : IDisposable
    {
        /// <summary>
        /// Eleven ulong fields at 8 bytes each give exactly 88 bytes, so the declared Size adds no
        /// padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 88)]
        public struct __Internal
        {
            internal ulong IAVertices;

            internal ulong IAPrimitives;

            internal ulong VSInvocations;

            internal ulong GSInvocations;

            internal ulong GSPrimitives;

            internal ulong CInvocations;

            internal ulong CPrimitives;

            internal ulong PSInvocations;

            internal ulong HSInvocations;

            internal ulong DSInvocations;

            internal ulong CSInvocations;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_QUERY_DATA_PIPELINE_STATISTICS@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Separate from the other classes' maps, so an address registered here is never found by
        /// another wrapper type's lookup.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, D3D11QUERY_DATA_PIPELINE_STATISTICS> NativeToManagedMap =
            new ConcurrentDictionary<IntPtr, D3D11QUERY_DATA_PIPELINE_STATISTICS>();

        protected bool __ownsNativeInstance;

        internal static D3D11QUERY_DATA_PIPELINE_STATISTICS __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11QUERY_DATA_PIPELINE_STATISTICS(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Same lookup order as the timestamp class: zero gives null, a mapped address returns its
        /// wrapper, otherwise a borrowing wrapper is created and registered only on request.
        /// </summary>
        internal static D3D11QUERY_DATA_PIPELINE_STATISTICS __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static D3D11QUERY_DATA_PIPELINE_STATISTICS __CreateInstance(D3D11QUERY_DATA_PIPELINE_STATISTICS.__Internal native, bool skipVTables = false)
        {
            return new D3D11QUERY_DATA_PIPELINE_STATISTICS(native, skipVTables);
        }

        /// <summary>
        /// Copies all 88 bytes of the struct into a new unmanaged block.
        /// </summary>
        private static void* __CopyValue(D3D11QUERY_DATA_PIPELINE_STATISTICS.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(D3D11QUERY_DATA_PIPELINE_STATISTICS.__Internal));
            *(D3D11QUERY_DATA_PIPELINE_STATISTICS.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11QUERY_DATA_PIPELINE_STATISTICS(D3D11QUERY_DATA_PIPELINE_STATISTICS.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11QUERY_DATA_PIPELINE_STATISTICS(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11QUERY_DATA_PIPELINE_STATISTICS()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(D3D11QUERY_DATA_PIPELINE_STATISTICS.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies the whole 88-byte block from the source, which must be non-null and not yet
        /// disposed.
        /// </summary>
        public D3D11QUERY_DATA_PIPELINE_STATISTICS(D3D11QUERY_DATA_PIPELINE_STATISTICS _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(D3D11QUERY_DATA_PIPELINE_STATISTICS.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((D3D11QUERY_DATA_PIPELINE_STATISTICS.__Internal*) __Instance) = *((D3D11QUERY_DATA_PIPELINE_STATISTICS.__Internal*) _0.__Instance);
        }

        ~D3D11QUERY_DATA_PIPELINE_STATISTICS()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees the block only if this wrapper allocated it; a borrowed address is just
        /// unregistered and forgotten.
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
    /// Wrapper over a 16-byte block with two 64-bit stream-output counters, following the same
    /// allocation, registration and release rules as the classes above.
    /// </summary>
    public unsafe class D3D11QUERY_DATA_SO_STATISTICS : IDisposable
    {
        /// <summary>
        /// Two ulong fields fill the 16 declared bytes exactly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct __Internal
        {
            internal ulong NumPrimitivesWritten;

            internal ulong PrimitivesStorageNeeded;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_QUERY_DATA_SO_STATISTICS@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public IntPtr __Instance { get; protected set; }

        internal static readonly ConcurrentDictionary<IntPtr, D3D11QUERY_DATA_SO_STATISTICS> NativeToManagedMap =
            new ConcurrentDictionary<IntPtr, D3D11QUERY_DATA_SO_STATISTICS>();

        protected bool __ownsNativeInstance;

        internal static D3D11QUERY_DATA_SO_STATISTICS __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11QUERY_DATA_SO_STATISTICS(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Returns null for a zero address; an unmapped address gets a borrowing wrapper that is
        /// stored only when saveInstance is true.
        /// </summary>
        internal static D3D11QUERY_DATA_SO_STATISTICS __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static D3D11QUERY_DATA_SO_STATISTICS __CreateInstance(D3D11QUERY_DATA_SO_STATISTICS.__Internal native, bool skipVTables = false)
        {
            return new D3D11QUERY_DATA_SO_STATISTICS(native, skipVTables);
        }

        private static void* __CopyValue(D3D11QUERY_DATA_SO_STATISTICS.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(D3D11QUERY_DATA_SO_STATISTICS.__Internal));
            *(D3D11QUERY_DATA_SO_STATISTICS.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11QUERY_DATA_SO_STATISTICS(D3D11QUERY_DATA_SO_STATISTICS.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11QUERY_DATA_SO_STATISTICS(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11QUERY_DATA_SO_STATISTICS()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(D3D11QUERY_DATA_SO_STATISTICS.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The new block is registered before the bytes are copied from _0's block.
        /// </summary>
        public D3D11QUERY_DATA_SO_STATISTICS(D3D11QUERY_DATA_SO_STATISTICS _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(D3D11QUERY_DATA_SO_STATISTICS.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((D3D11QUERY_DATA_SO_STATISTICS.__Internal*) __Instance) = *((D3D11QUERY_DATA_SO_STATISTICS.__Internal*) _0.__Instance);
        }

        ~D3D11QUERY_DATA_SO_STATISTICS()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A second call returns at the zero check, so the block is never freed twice through the
        /// same wrapper.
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
    /// Wrapper over an 8-byte counter description; it has no public constructor, so instances come
    /// from the internal factories or from CD3D11COUNTER_DESC.
    /// </summary>
    public unsafe class D3D11COUNTER_DESC : IDisposable
    {
        /// <summary>
        /// The declared Size fixes the block at 8 bytes for both allocation and copying.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal D3D11COUNTER Counter;

            internal uint MiscFlags;
        }

        public IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Shared with CD3D11COUNTER_DESC, so entries of both classes live here, typed as the base
        /// class.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, D3D11COUNTER_DESC> NativeToManagedMap =
            new ConcurrentDictionary<IntPtr, D3D11COUNTER_DESC>();

        protected bool __ownsNativeInstance;

        internal static D3D11COUNTER_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11COUNTER_DESC(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// A mapped address returns whatever wrapper was stored, which may be a CD3D11COUNTER_DESC
        /// instance.
        /// </summary>
        internal static D3D11COUNTER_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static D3D11COUNTER_DESC __CreateInstance(D3D11COUNTER_DESC.__Internal native, bool skipVTables = false)
        {
            return new D3D11COUNTER_DESC(native, skipVTables);
        }

        private static void* __CopyValue(D3D11COUNTER_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(D3D11COUNTER_DESC.__Internal));
            *(D3D11COUNTER_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11COUNTER_DESC(D3D11COUNTER_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Protected so the derived class can chain here with a null pointer and set __Instance
        /// itself.
        /// </summary>
        protected D3D11COUNTER_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        ~D3D11COUNTER_DESC()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Virtual, so the Dispose() and finalizer of a derived instance reach the override below.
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
    /// Extends D3D11COUNTER_DESC with constructors that fill the block through exported native
    /// constructors and a release that can run the native destructor; its wrappers are stored in
    /// the base class's map.
    /// </summary>
    public unsafe class CD3D11COUNTER_DESC : global::SpoutDX.D3D11COUNTER_DESC, IDisposable
    {
        /// <summary>
        /// Hides the base factory so callers through this type get a CD3D11COUNTER_DESC for a
        /// borrowed address.
        /// </summary>
        internal static new CD3D11COUNTER_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new CD3D11COUNTER_DESC(native.ToPointer(), skipVTables);
        }

        internal static new CD3D11COUNTER_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            // The lookup uses the base class's shared map; an entry stored there by a plain
            // D3D11COUNTER_DESC gets a new wrapper and stays registered.
            if (D3D11COUNTER_DESC.NativeToManagedMap.TryGetValue(native, out var managed) && managed is CD3D11COUNTER_DESC derived)
                return derived;
            var result = __CreateInstance(native, skipVTables);
            // TryAdd leaves any wrapper already stored for this address in place instead of
            // replacing it.
            if (saveInstance)
                D3D11COUNTER_DESC.NativeToManagedMap.TryAdd(native, result);
            return result;
        }

        /// <summary>
        /// Builds an owned copy from the derived struct, which has the same 8-byte layout as the
        /// base one.
        /// </summary>
        internal static CD3D11COUNTER_DESC __CreateInstance(CD3D11COUNTER_DESC.__Internal native, bool skipVTables = false)
        {
            return new CD3D11COUNTER_DESC(native, skipVTables);
        }

        /// <summary>
        /// Sizes the allocation from the derived __Internal, 8 bytes.
        /// </summary>
        private static void* __CopyValue(CD3D11COUNTER_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(CD3D11COUNTER_DESC.__Internal));
            *(CD3D11COUNTER_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Copy, wrap, claim ownership, then register in the base map, the same order as the base
        /// class.
        /// </summary>
        private CD3D11COUNTER_DESC(CD3D11COUNTER_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            D3D11COUNTER_DESC.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Passes the pointer straight to the base constructor, which leaves __Instance at zero for
        /// null.
        /// </summary>
        protected CD3D11COUNTER_DESC(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        /// <summary>
        /// Chaining with null leaves the base part empty, then this body allocates and registers
        /// the block; no native constructor runs, so the contents are whatever AllocHGlobal
        /// returned.
        /// </summary>
        public CD3D11COUNTER_DESC() : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11COUNTER_DESC.__Internal));
            __ownsNativeInstance = true;
            D3D11COUNTER_DESC.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Throws ArgumentNullException for a null o; otherwise the native copy constructor fills
        /// this block from o's block, so o must not be disposed.
        /// </summary>
        public CD3D11COUNTER_DESC(global::SpoutDX.D3D11COUNTER_DESC o) : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11COUNTER_DESC.__Internal));
            __ownsNativeInstance = true;
            D3D11COUNTER_DESC.NativeToManagedMap[__Instance] = this;
            if (ReferenceEquals(o, null))
                throw new global::System.ArgumentNullException("o", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = o.__Instance;
            global::SpoutDX.CD3D11COUNTER_DESC.__Internal.ctor(__Instance, __arg0);
        }

        /// <summary>
        /// The native constructor writes counter and miscFlags into the freshly allocated block.
        /// </summary>
        public CD3D11COUNTER_DESC(global::SpoutDX.D3D11COUNTER counter, uint miscFlags) : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11COUNTER_DESC.__Internal));
            __ownsNativeInstance = true;
            D3D11COUNTER_DESC.NativeToManagedMap[__Instance] = this;
            global::SpoutDX.CD3D11COUNTER_DESC.__Internal.ctor(__Instance, counter, miscFlags);
        }

        /// <summary>
        /// Passes the ownership flag as callNativeDtor, so the native destructor runs only on
        /// blocks this wrapper allocated.
        /// </summary>
        ~CD3D11COUNTER_DESC()
        {
            Dispose(false, __ownsNativeInstance);
        }

        /// <summary>
        /// Reached from the inherited Dispose() and from the finalizer, both passing
        /// __ownsNativeInstance as callNativeDtor. The destructor runs before FreeHGlobal because
        /// it operates on the block's memory; the address is unregistered from the base map first.
        /// </summary>
        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11COUNTER_DESC __dummy;
            global::SpoutDX.D3D11COUNTER_DESC.NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (callNativeDtor)
                global::SpoutDX.CD3D11COUNTER_DESC.__Internal.dtor(__Instance);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Hides the base struct with the same two fields and 8-byte size, and adds the native
        /// entry points used by the constructors and Dispose.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public new struct __Internal
        {
            internal global::SpoutDX.D3D11COUNTER Counter;

            internal uint MiscFlags;

            /// <summary>
            /// Copy-constructs into the block at __instance from the block at o; both addresses
            /// must point to live 8-byte blocks.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_COUNTER_DESC@@QEAA@AEBUD3D11_COUNTER_DESC@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance,
                global::System.IntPtr o);

            /// <summary>
            /// Constructs the block at __instance from a counter value and flags.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_COUNTER_DESC@@QEAA@W4D3D11_COUNTER@@I@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance,
                global::SpoutDX.D3D11COUNTER counter, uint miscFlags);

            /// <summary>
            /// Runs only the native destructor; the memory itself is released afterwards by
            /// FreeHGlobal in Dispose.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1CD3D11_COUNTER_DESC@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);
        }
    }

    /// <summary>
    /// Wrapper over a 12-byte counter info block; like D3D11COUNTER_DESC it has no public
    /// constructor, so instances come only from the internal factories.
    /// </summary>
    public unsafe class D3D11COUNTER_INFO : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        public struct __Internal
        {
            internal D3D11COUNTER LastDeviceDependentCounter;

            internal uint NumSimultaneousCounters;

            /// <summary>
            /// A single byte, so the declared Size of 12 includes padding after it.
            /// </summary>
            internal byte NumDetectableParallelUnits;
        }

        public IntPtr __Instance { get; protected set; }

        internal static readonly ConcurrentDictionary<IntPtr, D3D11COUNTER_INFO> NativeToManagedMap =
            new ConcurrentDictionary<IntPtr, D3D11COUNTER_INFO>();

        protected bool __ownsNativeInstance;

        internal static D3D11COUNTER_INFO __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11COUNTER_INFO(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Zero gives null, a mapped address returns its wrapper, any other gives a new borrowing
        /// wrapper.
        /// </summary>
        internal static D3D11COUNTER_INFO __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static D3D11COUNTER_INFO __CreateInstance(D3D11COUNTER_INFO.__Internal native, bool skipVTables = false)
        {
            return new D3D11COUNTER_INFO(native, skipVTables);
        }

        private static void* __CopyValue(D3D11COUNTER_INFO.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(D3D11COUNTER_INFO.__Internal));
            *(D3D11COUNTER_INFO.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11COUNTER_INFO(D3D11COUNTER_INFO.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves the wrapper empty and its Dispose a no-op.
        /// </summary>
        protected D3D11COUNTER_INFO(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        ~D3D11COUNTER_INFO()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees only blocks created by the struct-copying factory, the one path here that sets
        /// ownership.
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
    /// Wrapper over a 32-byte class-instance description, with the same owned-or-borrowed lifecycle
    /// and a map of its own.
    /// </summary>
    public unsafe class D3D11CLASS_INSTANCE_DESC : IDisposable
    {
        /// <summary>
        /// Seven uint fields and one int at 4 bytes each give exactly 32 bytes, with no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 32)]
        public struct __Internal
        {
            internal uint InstanceId;

            internal uint InstanceIndex;

            internal uint TypeId;

            internal uint ConstantBuffer;

            internal uint BaseConstantBufferOffset;

            internal uint BaseTexture;

            internal uint BaseSampler;

            /// <summary>
            /// Held as a 4-byte int so the struct keeps its fixed 32-byte size.
            /// </summary>
            internal int Created;
        }

        public IntPtr __Instance { get; protected set; }

        internal static readonly ConcurrentDictionary<IntPtr, D3D11CLASS_INSTANCE_DESC> NativeToManagedMap =
            new ConcurrentDictionary<IntPtr, D3D11CLASS_INSTANCE_DESC>();

        protected bool __ownsNativeInstance;

        internal static D3D11CLASS_INSTANCE_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11CLASS_INSTANCE_DESC(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Registers a borrowing wrapper only when saveInstance is true; otherwise each call for an
        /// unmapped address makes a new one.
        /// </summary>
        internal static D3D11CLASS_INSTANCE_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static D3D11CLASS_INSTANCE_DESC __CreateInstance(D3D11CLASS_INSTANCE_DESC.__Internal native, bool skipVTables = false)
        {
            return new D3D11CLASS_INSTANCE_DESC(native, skipVTables);
        }

        /// <summary>
        /// Copies all 32 bytes of the struct into a new unmanaged block that the calling
        /// constructor marks as owned.
        /// </summary>
        private static void* __CopyValue(D3D11CLASS_INSTANCE_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(D3D11CLASS_INSTANCE_DESC.__Internal));
            *(D3D11CLASS_INSTANCE_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11CLASS_INSTANCE_DESC(D3D11CLASS_INSTANCE_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11CLASS_INSTANCE_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        ~D3D11CLASS_INSTANCE_DESC()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// After this runs, __Instance is zero, so later Dispose calls and the finalizer do
        /// nothing.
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
