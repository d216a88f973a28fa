/*
 * Wraps six fixed-size unmanaged structs in disposable managed classes that each keep the address
 * of the struct's bytes in __Instance. A wrapper either allocates and owns a fresh block, through
 * the default constructor, the copy constructor or __CreateInstance from an __Internal value, and
 * registers itself in a static per-class map keyed by address, or it wraps an existing address
 * through __CreateInstance or __GetOrCreateInstance without taking ownership.
 * __GetOrCreateInstance first returns any wrapper already registered for an address. Dispose and
 * the finalizer share one path that unregisters the address, frees it only when owned, and zeroes
 * __Instance so that later calls do nothing.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Managed handle on an 8-byte native block; __Instance holds its address and
    /// __ownsNativeInstance decides whether Dispose frees it.
    /// </summary>
    public unsafe class D3D11FEATURE_DATA_THREADING : global::System.IDisposable
    {
        /// <summary>
        /// Size = 8 fixes the block at two 4-byte ints in declaration order, and sizeof of this
        /// struct sets how many bytes every allocation and copy in the class moves, so changing the
        /// fields or Size changes both.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            /// <summary>
            /// Binds an export of the SpoutDX library that takes a destination instance pointer and
            /// a source pointer and returns a pointer; copies within this class are done by plain
            /// struct assignment through pointers.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_FEATURE_DATA_THREADING@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            /// <summary>
            /// At offset 0; DriverCommandLists follows at offset 4, filling the 8 bytes.
            /// </summary>
            internal int DriverConcurrentCreates;

            internal int DriverCommandLists;
        }

        /// <summary>
        /// IntPtr.Zero means there is no block, either because a null address was wrapped or
        /// because the wrapper was disposed, and Dispose treats it as its done marker.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Static registry shared by all threads, mapping a native address to the wrapper
        /// registered for it; owning constructors add entries, Dispose removes them and
        /// __GetOrCreateInstance reads them, and a registered wrapper stays reachable through this
        /// map until Dispose removes its entry.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11FEATURE_DATA_THREADING> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11FEATURE_DATA_THREADING>();

        /// <summary>
        /// Set to true only by the constructors that call AllocHGlobal, so Dispose never frees an
        /// address that came from a caller.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps the given address as is, with no copy, no registration and no ownership; a zero
        /// address yields a wrapper whose __Instance stays zero.
        /// </summary>
        internal static D3D11FEATURE_DATA_THREADING __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11FEATURE_DATA_THREADING((void*) native, skipVTables);
        }

        /// <summary>
        /// Returns the registered wrapper for native if there is one, otherwise a new non-owning
        /// wrapper; with saveInstance false two calls on the same unregistered address return two
        /// distinct objects.
        /// </summary>
        internal static D3D11FEATURE_DATA_THREADING __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            // A zero address gives null rather than an empty wrapper.
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            // Registering lets later lookups of this address return this same object; disposing it
            // then drops the entry but leaves the memory alone, because it is not owned.
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// Takes the struct by value and builds an owning wrapper around a heap copy, so later
        /// changes to the argument do not reach the wrapper.
        /// </summary>
        internal static D3D11FEATURE_DATA_THREADING __CreateInstance(D3D11FEATURE_DATA_THREADING.__Internal native, bool skipVTables = false)
        {
            return new D3D11FEATURE_DATA_THREADING(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof(__Internal) bytes, 8 here, and writes the value into them; AllocHGlobal
        /// throws OutOfMemoryException instead of returning zero, so the pointer handed on is not
        /// null.
        /// </summary>
        private static void* __CopyValue(D3D11FEATURE_DATA_THREADING.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(D3D11FEATURE_DATA_THREADING.__Internal));
            *(D3D11FEATURE_DATA_THREADING.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained constructor runs first: __CopyValue fills a new block and the pointer
        /// constructor stores it, so __Instance is already set when this body marks ownership and
        /// uses it as the map key.
        /// </summary>
        private D3D11FEATURE_DATA_THREADING(D3D11FEATURE_DATA_THREADING.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer returns early and leaves __Instance zero, making the wrapper inert:
        /// Dispose on it does nothing.
        /// </summary>
        protected D3D11FEATURE_DATA_THREADING(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// AllocHGlobal does not clear memory, so both ints hold arbitrary values until they are
        /// written through __Instance.
        /// </summary>
        public D3D11FEATURE_DATA_THREADING()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(D3D11FEATURE_DATA_THREADING.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Allocates and registers a new owned block, then copies all of _0's bytes in one struct
        /// assignment, so the two wrappers share no memory afterwards; _0 must still hold a live
        /// block.
        /// </summary>
        public D3D11FEATURE_DATA_THREADING(global::SpoutDX.D3D11FEATURE_DATA_THREADING _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(D3D11FEATURE_DATA_THREADING.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(D3D11FEATURE_DATA_THREADING.__Internal*) __Instance = *(D3D11FEATURE_DATA_THREADING.__Internal*) _0.__Instance;
        }

        /// <summary>
        /// Runs only for wrappers that were not disposed, since Dispose suppresses finalization;
        /// the body below does the same work whatever the disposing flag says.
        /// </summary>
        ~D3D11FEATURE_DATA_THREADING()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            // The shared path has already freed the block, so the finalizer must not run it again.
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The first call unregisters the address, frees the block if owned and zeroes __Instance;
        /// any later call, including the finalizer, stops at the zero check. Ownership is read from
        /// the field, not from callNativeDtor.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            // Removal is by key, so it drops whatever wrapper is registered at this address, done
            // before the memory is released.
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            // From here on the wrapper is dead; code must not dereference __Instance after
            // Dispose.
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Same wrapper pattern around a single 4-byte int.
    /// </summary>
    public unsafe class D3D11FEATURE_DATA_DOUBLES : global::System.IDisposable
    {
        /// <summary>
        /// Size = 4 holds one int, so each AllocHGlobal and struct copy in this class moves 4
        /// bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        public struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_FEATURE_DATA_DOUBLES@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            internal int DoublePrecisionFloatShaderOps;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Separate from the other classes' maps, so the same address can be registered once per
        /// wrapper type.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11FEATURE_DATA_DOUBLES> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11FEATURE_DATA_DOUBLES>();

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Non-owning: disposing the result removes any map entry for the address but never frees
        /// it.
        /// </summary>
        internal static D3D11FEATURE_DATA_DOUBLES __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11FEATURE_DATA_DOUBLES((void*) native, skipVTables);
        }

        /// <summary>
        /// Example: a first call with saveInstance true registers the new wrapper, so a second call
        /// with the same address gets that object back from TryGetValue.
        /// </summary>
        internal static D3D11FEATURE_DATA_DOUBLES __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static D3D11FEATURE_DATA_DOUBLES __CreateInstance(D3D11FEATURE_DATA_DOUBLES.__Internal native, bool skipVTables = false)
        {
            return new D3D11FEATURE_DATA_DOUBLES(native, skipVTables);
        }

        /// <summary>
        /// Writes the 4-byte value into a freshly allocated block the caller then owns.
        /// </summary>
        private static void* __CopyValue(D3D11FEATURE_DATA_DOUBLES.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(D3D11FEATURE_DATA_DOUBLES.__Internal));
            *(D3D11FEATURE_DATA_DOUBLES.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Ownership and registration follow the chained copy, so the map key is the new block,
        /// never the caller's value.
        /// </summary>
        private D3D11FEATURE_DATA_DOUBLES(D3D11FEATURE_DATA_DOUBLES.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11FEATURE_DATA_DOUBLES(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// The new block's int is uninitialized until written.
        /// </summary>
        public D3D11FEATURE_DATA_DOUBLES()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(D3D11FEATURE_DATA_DOUBLES.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies 4 bytes from _0's block; the source wrapper keeps its own block and ownership.
        /// </summary>
        public D3D11FEATURE_DATA_DOUBLES(global::SpoutDX.D3D11FEATURE_DATA_DOUBLES _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(D3D11FEATURE_DATA_DOUBLES.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(D3D11FEATURE_DATA_DOUBLES.__Internal*) __Instance = *(D3D11FEATURE_DATA_DOUBLES.__Internal*) _0.__Instance;
        }

        ~D3D11FEATURE_DATA_DOUBLES()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A second Dispose finds __Instance zero and returns, so FreeHGlobal runs at most once per
        /// owned block.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Wraps an 8-byte block whose first field has type DXGI_FORMAT and whose second is a uint.
    /// </summary>
    public unsafe class D3D11FEATURE_DATA_FORMAT_SUPPORT : global::System.IDisposable
    {
        /// <summary>
        /// Size = 8 is what sizeof reports, and so what every allocation and copy here uses.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_FEATURE_DATA_FORMAT_SUPPORT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            internal global::SpoutDX.DXGI_FORMAT InFormat;

            internal uint OutFormatSupport;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Keys are raw addresses; an owning constructor's indexer write replaces any earlier entry
        /// for the same address.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11FEATURE_DATA_FORMAT_SUPPORT> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11FEATURE_DATA_FORMAT_SUPPORT>();

        protected bool __ownsNativeInstance;

        internal static D3D11FEATURE_DATA_FORMAT_SUPPORT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11FEATURE_DATA_FORMAT_SUPPORT((void*) native, skipVTables);
        }

        /// <summary>
        /// A lookup hit returns the stored wrapper even if it is non-owning, so ownership depends
        /// on how that wrapper was first made.
        /// </summary>
        internal static D3D11FEATURE_DATA_FORMAT_SUPPORT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static D3D11FEATURE_DATA_FORMAT_SUPPORT __CreateInstance(D3D11FEATURE_DATA_FORMAT_SUPPORT.__Internal native, bool skipVTables = false)
        {
            return new D3D11FEATURE_DATA_FORMAT_SUPPORT(native, skipVTables);
        }

        /// <summary>
        /// The struct argument is copied field for field into the new 8-byte block.
        /// </summary>
        private static void* __CopyValue(D3D11FEATURE_DATA_FORMAT_SUPPORT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(D3D11FEATURE_DATA_FORMAT_SUPPORT.__Internal));
            *(D3D11FEATURE_DATA_FORMAT_SUPPORT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11FEATURE_DATA_FORMAT_SUPPORT(D3D11FEATURE_DATA_FORMAT_SUPPORT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Keeps the caller's pointer; the caller stays responsible for that memory's lifetime.
        /// </summary>
        protected D3D11FEATURE_DATA_FORMAT_SUPPORT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11FEATURE_DATA_FORMAT_SUPPORT()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(D3D11FEATURE_DATA_FORMAT_SUPPORT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The target block is allocated and registered before the copy, so it is already in the
        /// map while its bytes are being filled.
        /// </summary>
        public D3D11FEATURE_DATA_FORMAT_SUPPORT(global::SpoutDX.D3D11FEATURE_DATA_FORMAT_SUPPORT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(D3D11FEATURE_DATA_FORMAT_SUPPORT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(D3D11FEATURE_DATA_FORMAT_SUPPORT.__Internal*) __Instance = *(D3D11FEATURE_DATA_FORMAT_SUPPORT.__Internal*) _0.__Instance;
        }

        ~D3D11FEATURE_DATA_FORMAT_SUPPORT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Non-owning wrappers only unregister and go inert here; owned ones also release their 8
        /// bytes.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Same layout pattern as the class above, with a uint named OutFormatSupport2 after InFormat.
    /// </summary>
    public unsafe class D3D11FEATURE_DATA_FORMAT_SUPPORT2 : global::System.IDisposable
    {
        /// <summary>
        /// Fixed at 8 bytes by Size, the count every allocation and copy in this class uses.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_FEATURE_DATA_FORMAT_SUPPORT2@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            internal global::SpoutDX.DXGI_FORMAT InFormat;

            internal uint OutFormatSupport2;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11FEATURE_DATA_FORMAT_SUPPORT2> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11FEATURE_DATA_FORMAT_SUPPORT2>();

        protected bool __ownsNativeInstance;

        internal static D3D11FEATURE_DATA_FORMAT_SUPPORT2 __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11FEATURE_DATA_FORMAT_SUPPORT2((void*) native, skipVTables);
        }

        /// <summary>
        /// Null for a zero address, a registered wrapper if one exists, otherwise a fresh
        /// non-owning one that is registered only when saveInstance is true.
        /// </summary>
        internal static D3D11FEATURE_DATA_FORMAT_SUPPORT2 __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static D3D11FEATURE_DATA_FORMAT_SUPPORT2 __CreateInstance(D3D11FEATURE_DATA_FORMAT_SUPPORT2.__Internal native, bool skipVTables = false)
        {
            return new D3D11FEATURE_DATA_FORMAT_SUPPORT2(native, skipVTables);
        }

        /// <summary>
        /// Returns an untyped pointer to an owned heap copy of the value.
        /// </summary>
        private static void* __CopyValue(D3D11FEATURE_DATA_FORMAT_SUPPORT2.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(D3D11FEATURE_DATA_FORMAT_SUPPORT2.__Internal));
            *(D3D11FEATURE_DATA_FORMAT_SUPPORT2.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Owns the block __CopyValue created, so disposing this wrapper frees it.
        /// </summary>
        private D3D11FEATURE_DATA_FORMAT_SUPPORT2(D3D11FEATURE_DATA_FORMAT_SUPPORT2.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11FEATURE_DATA_FORMAT_SUPPORT2(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Allocates 8 uninitialized bytes that this wrapper owns and frees on Dispose.
        /// </summary>
        public D3D11FEATURE_DATA_FORMAT_SUPPORT2()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(D3D11FEATURE_DATA_FORMAT_SUPPORT2.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Struct assignment copies both fields at once from _0's live block.
        /// </summary>
        public D3D11FEATURE_DATA_FORMAT_SUPPORT2(global::SpoutDX.D3D11FEATURE_DATA_FORMAT_SUPPORT2 _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(D3D11FEATURE_DATA_FORMAT_SUPPORT2.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(D3D11FEATURE_DATA_FORMAT_SUPPORT2.__Internal*) __Instance = *(D3D11FEATURE_DATA_FORMAT_SUPPORT2.__Internal*) _0.__Instance;
        }

        ~D3D11FEATURE_DATA_FORMAT_SUPPORT2()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Zeroing __Instance last keeps the pointer valid for the removal and the free above it.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Single-int wrapper with the same ownership and registry rules as the other classes.
    /// </summary>
    public unsafe class D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS : global::System.IDisposable
    {
        /// <summary>
        /// One int, 4 bytes, fixed by Size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        public struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_FEATURE_DATA_D3D10_X_HARDWARE_OPTIONS@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            internal int ComputeShaders_Plus_RawAndStructuredBuffers_Via_Shader_4_x;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS>();

        protected bool __ownsNativeInstance;

        internal static D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS((void*) native, skipVTables);
        }

        /// <summary>
        /// Registration is optional; without it the map keeps no track of the returned wrapper.
        /// </summary>
        internal static D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS __CreateInstance(D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS.__Internal native, bool skipVTables = false)
        {
            return new D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS(native, skipVTables);
        }

        /// <summary>
        /// Allocates 4 bytes and stores the value there.
        /// </summary>
        private static void* __CopyValue(D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS.__Internal));
            *(D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS(D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Owned and registered from the start; its int holds whatever the allocated memory
        /// contained.
        /// </summary>
        public D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// _0 must not have been disposed, since its __Instance is dereferenced for the copy.
        /// </summary>
        public D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS(global::SpoutDX.D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS.__Internal*) __Instance = *(D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS.__Internal*) _0.__Instance;
        }

        ~D3D11FEATURE_DATA_D3D10X_HARDWARE_OPTIONS()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees memory only for wrappers made by the allocating constructors.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Wraps the largest block in this group: fourteen 4-byte ints in declaration order.
    /// </summary>
    public unsafe class D3D11FEATURE_DATA_D3D11OPTIONS : global::System.IDisposable
    {
        /// <summary>
        /// Size = 56 matches 14 ints times 4 bytes; for example ClearView, the fifth field, sits at
        /// offset 16 and ExtendedResourceSharing, the last, at offset 52.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 56)]
        public struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_FEATURE_DATA_D3D11_OPTIONS@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            internal int OutputMergerLogicOp;

            internal int UAVOnlyRenderingForcedSampleCount;

            internal int DiscardAPIsSeenByDriver;

            internal int FlagsForUpdateAndCopySeenByDriver;

            internal int ClearView;

            internal int CopyWithOverlap;

            internal int ConstantBufferPartialUpdate;

            internal int ConstantBufferOffsetting;

            internal int MapNoOverwriteOnDynamicConstantBuffer;

            internal int MapNoOverwriteOnDynamicBufferSRV;

            internal int MultisampleRTVWithForcedSampleCountOne;

            internal int SAD4ShaderInstructions;

            internal int ExtendedDoublesShaderInstructions;

            internal int ExtendedResourceSharing;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11FEATURE_DATA_D3D11OPTIONS> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11FEATURE_DATA_D3D11OPTIONS>();

        protected bool __ownsNativeInstance;

        internal static D3D11FEATURE_DATA_D3D11OPTIONS __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11FEATURE_DATA_D3D11OPTIONS((void*) native, skipVTables);
        }

        /// <summary>
        /// A cached hit is returned without checking whether its owner still treats the address as
        /// live.
        /// </summary>
        internal static D3D11FEATURE_DATA_D3D11OPTIONS __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static D3D11FEATURE_DATA_D3D11OPTIONS __CreateInstance(D3D11FEATURE_DATA_D3D11OPTIONS.__Internal native, bool skipVTables = false)
        {
            return new D3D11FEATURE_DATA_D3D11OPTIONS(native, skipVTables);
        }

        /// <summary>
        /// Allocates 56 bytes and copies the whole value into them in one struct assignment.
        /// </summary>
        private static void* __CopyValue(D3D11FEATURE_DATA_D3D11OPTIONS.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(D3D11FEATURE_DATA_D3D11OPTIONS.__Internal));
            *(D3D11FEATURE_DATA_D3D11OPTIONS.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11FEATURE_DATA_D3D11OPTIONS(D3D11FEATURE_DATA_D3D11OPTIONS.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11FEATURE_DATA_D3D11OPTIONS(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// All 56 bytes are uninitialized until each int is written through __Instance.
        /// </summary>
        public D3D11FEATURE_DATA_D3D11OPTIONS()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(D3D11FEATURE_DATA_D3D11OPTIONS.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies all 56 bytes from _0's block into the newly allocated one.
        /// </summary>
        public D3D11FEATURE_DATA_D3D11OPTIONS(global::SpoutDX.D3D11FEATURE_DATA_D3D11OPTIONS _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(D3D11FEATURE_DATA_D3D11OPTIONS.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(D3D11FEATURE_DATA_D3D11OPTIONS.__Internal*) __Instance = *(D3D11FEATURE_DATA_D3D11OPTIONS.__Internal*) _0.__Instance;
        }

        ~D3D11FEATURE_DATA_D3D11OPTIONS()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// After this, __Instance is zero and a lookup of the old address misses, unless another
        /// wrapper registers it again.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
