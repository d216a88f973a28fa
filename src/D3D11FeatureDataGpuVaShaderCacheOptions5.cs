/*
 * Managed wrappers for three fixed-size native structs, each keeping its data in a block of
 * unmanaged memory addressed by __Instance. A wrapper owns its block when a public constructor
 * allocated it or when an __Internal value was copied into it. It only borrows the memory when it
 * was built from a raw pointer through __CreateInstance or __GetOrCreateInstance. Owning wrappers
 * are entered in a per-class static map from address to wrapper, so later lookups of that address
 * return the same object. Dispose or the finalizer removes the map entry, frees the block only if
 * owned, and clears __Instance.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe class D3D11FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT : IDisposable
    {
        /// <summary>
        /// Size = 8 matches two 4-byte fields with no padding, so sizeof(__Internal) is 8 and every
        /// allocation and copy in this class moves 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal uint MaxGPUVirtualAddressBitsPerResource;

            internal uint MaxGPUVirtualAddressBitsPerProcess;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0D3D11_FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only for blocks allocated inside this class; Dispose frees memory only when it is
        /// set, so wrappers over borrowed pointers never release them.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Only records the address; it neither allocates nor registers in NativeToManagedMap, and
        /// a null pointer leaves __Instance at IntPtr.Zero, which Dispose treats as already
        /// released.
        /// </summary>
        protected D3D11FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        internal static D3D11FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            // The wrapper returned here does not own the memory, so disposing it leaves the block
            // alive for whoever supplied the pointer.
            return new D3D11FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT(native.ToPointer(), skipVTables);
        }

        internal static global::SpoutDX.D3D11FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            // IntPtr.Zero yields null rather than a wrapper with an empty address.
            if (native == global::System.IntPtr.Zero)
                return null;
            // Reuses a wrapper already registered for this address, so two lookups of the same
            // pointer give the same object while it stays in the map.
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = global::SpoutDX.D3D11FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT.__CreateInstance(native, skipVTables);
            // With saveInstance false the new wrapper is not registered, so the next call with the
            // same pointer builds a separate one.
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static D3D11FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT __CreateInstance(__Internal native, bool skipVTables = false)
        {
            // Takes the struct by value; the private constructor below copies it into fresh
            // unmanaged memory that the new wrapper owns.
            return new D3D11FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            // Example: a value with 40 and 48 in its two fields yields an 8-byte block holding 40
            // at offset 0 and 48 at offset 4; the owning wrapper frees it in Dispose.
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT.__Internal));
            *(global::SpoutDX.D3D11FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Runs after the chained constructor stored the copied address, so the map key is the
            // new block and Dispose will free it.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public D3D11FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT()
        {
            // Allocates a fresh owned block and registers it; AllocHGlobal does not clear memory,
            // so the fields hold no set value until written through __Instance.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public D3D11FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT(global::SpoutDX.D3D11FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT _0)
        {
            // Copies by value: a new owned block is allocated and the whole struct is copied from
            // the block of _0, so later writes to either wrapper's memory do not reach the other.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            ((global::SpoutDX.D3D11FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT.__Internal*) __Instance)[0] = ((global::SpoutDX.D3D11FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT.__Internal*) _0.__Instance)[0];
        }

        ~D3D11FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT()
        {
            // From the finalizer only the owned block is freed and the static map entry removed.
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            // Suppressing finalization after the explicit release stops the finalizer from running
            // Dispose a second time.
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // A zero address means never set or already released, so repeated calls return here
            // and FreeHGlobal runs at most once per wrapper.
            if (__Instance == IntPtr.Zero)
                return;
            // The entry is removed before the free, so a later allocation that reuses the same
            // address cannot find this stale wrapper.
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            // Clearing the address makes later calls no-ops and stops this wrapper from pointing
            // at freed memory.
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// One map shared by all instances of this class across threads, hence the concurrent
        /// dictionary; keys are unmanaged addresses, values the wrapper registered for each.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11FEATURE_DATA_GPU_VIRTUAL_ADDRESS_SUPPORT>();
    }

    public unsafe class D3D11FEATURE_DATA_SHADER_CACHE : IDisposable
    {
        /// <summary>
        /// A single 4-byte uint, so every allocation and copy in this class is 4 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        public struct __Internal
        {
            internal uint SupportFlags;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0D3D11_FEATURE_DATA_SHADER_CACHE@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Same rule as in the GPU address wrapper: only blocks allocated here are freed on
        /// Dispose.
        /// </summary>
        protected bool __ownsNativeInstance;

        protected D3D11FEATURE_DATA_SHADER_CACHE(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        internal static D3D11FEATURE_DATA_SHADER_CACHE __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11FEATURE_DATA_SHADER_CACHE(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Lookup order: null for zero, then the map, then a new non-owning wrapper that is
        /// registered only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.D3D11FEATURE_DATA_SHADER_CACHE __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = global::SpoutDX.D3D11FEATURE_DATA_SHADER_CACHE.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static D3D11FEATURE_DATA_SHADER_CACHE __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new D3D11FEATURE_DATA_SHADER_CACHE(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            // Example: SupportFlags 3 becomes a 4-byte block holding 3; the wrapper built from it
            // owns and later frees that block.
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11FEATURE_DATA_SHADER_CACHE.__Internal));
            *(global::SpoutDX.D3D11FEATURE_DATA_SHADER_CACHE.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11FEATURE_DATA_SHADER_CACHE(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public D3D11FEATURE_DATA_SHADER_CACHE()
        {
            // Registered under its own address so __GetOrCreateInstance with that pointer returns
            // this object until it is disposed.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11FEATURE_DATA_SHADER_CACHE.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public D3D11FEATURE_DATA_SHADER_CACHE(global::SpoutDX.D3D11FEATURE_DATA_SHADER_CACHE _0)
        {
            // Allocates a separate block and copies the 4 bytes from _0, leaving the two wrappers
            // independent.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11FEATURE_DATA_SHADER_CACHE.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            ((global::SpoutDX.D3D11FEATURE_DATA_SHADER_CACHE.__Internal*) __Instance)[0] = ((global::SpoutDX.D3D11FEATURE_DATA_SHADER_CACHE.__Internal*) _0.__Instance)[0];
        }

        ~D3D11FEATURE_DATA_SHADER_CACHE()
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
            // Zero guard makes Dispose and the finalizer safe to overlap in sequence: whichever
            // runs second returns here.
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Keyed by address, so a borrowed pointer saved through __GetOrCreateInstance and an owned
        /// block can both appear here.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11FEATURE_DATA_SHADER_CACHE> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11FEATURE_DATA_SHADER_CACHE>();
    }

    public unsafe class D3D11FEATURE_DATA_D3D11OPTIONS5 : IDisposable
    {
        /// <summary>
        /// Holds the single SharedResourceTier value; sizeof(__Internal), used for every allocation
        /// and copy here, is at least the 4 bytes set by Size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11SHARED_RESOURCE_TIER SharedResourceTier;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0D3D11_FEATURE_DATA_D3D11_OPTIONS5@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        protected D3D11FEATURE_DATA_D3D11OPTIONS5(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            // A null pointer leaves the wrapper with no address, and every later Dispose returns
            // at once.
            __Instance = new global::System.IntPtr(native);
        }

        internal static D3D11FEATURE_DATA_D3D11OPTIONS5 __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11FEATURE_DATA_D3D11OPTIONS5(native.ToPointer(), skipVTables);
        }

        internal static global::SpoutDX.D3D11FEATURE_DATA_D3D11OPTIONS5 __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            // Built without ownership, so disposing it never frees the memory behind the pointer.
            var result = global::SpoutDX.D3D11FEATURE_DATA_D3D11OPTIONS5.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static D3D11FEATURE_DATA_D3D11OPTIONS5 __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new D3D11FEATURE_DATA_D3D11OPTIONS5(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            // The copy lives in new unmanaged memory; the caller's struct and this block change
            // independently afterwards.
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11FEATURE_DATA_D3D11OPTIONS5.__Internal));
            *(global::SpoutDX.D3D11FEATURE_DATA_D3D11OPTIONS5.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11FEATURE_DATA_D3D11OPTIONS5(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Ownership and registration follow the copy, so the key is the freshly allocated
            // address.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public D3D11FEATURE_DATA_D3D11OPTIONS5()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11FEATURE_DATA_D3D11OPTIONS5.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public D3D11FEATURE_DATA_D3D11OPTIONS5(global::SpoutDX.D3D11FEATURE_DATA_D3D11OPTIONS5 _0)
        {
            // Copy constructor: the field is copied from the block of _0 into a new block this
            // wrapper owns.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11FEATURE_DATA_D3D11OPTIONS5.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            ((global::SpoutDX.D3D11FEATURE_DATA_D3D11OPTIONS5.__Internal*) __Instance)[0] = ((global::SpoutDX.D3D11FEATURE_DATA_D3D11OPTIONS5.__Internal*) _0.__Instance)[0];
        }

        ~D3D11FEATURE_DATA_D3D11OPTIONS5()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            // The owned flag is read at call time, so a borrowed wrapper passes false and its
            // memory stays untouched.
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // Already-released or never-set wrappers stop here, keeping FreeHGlobal to one call.
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Static per class, so this map holds only wrappers of this type and is separate from the
        /// two maps above.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11FEATURE_DATA_D3D11OPTIONS5> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11FEATURE_DATA_D3D11OPTIONS5>();
    }
}
