/*
 * Wraps fixed-size blocks of unmanaged memory that hold Direct3D 11 view description structs, so
 * managed code can hand their addresses to native calls. Each wrapper keeps a native address, a
 * flag saying whether it allocated that memory, and a per-class static map from address to
 * wrapper. __GetOrCreateInstance checks the map before wrapping a raw pointer. The by-value path
 * copies a struct into new HGlobal memory, marks ownership and registers the address. Dispose
 * unregisters the address, frees owned memory and zeroes the pointer so a second call does
 * nothing; the derived descriptor class shares its base's map and also runs a native destructor.
 */
namespace SpoutDX
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe class D3D11TEXCUBE_SRV : IDisposable
    {
        
        /// <summary>
        /// Native address this wrapper reads and writes through. It is zero after Dispose or when
        /// built from a null pointer, and Dispose treats zero as "already done".
        /// </summary>
        public IntPtr __Instance { get; protected set; }
        
        /// <summary>
        /// Set only by the by-value constructor, which allocates its own copy. Wrappers built over
        /// an existing pointer leave it false, so Dispose never frees memory they did not allocate.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Static, so every instance of the class shares it, keyed by native address. A concurrent
        /// dictionary lets a finalizer thread remove entries while other threads look up or
        /// register.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEXCUBE_SRV> NativeToManagedMap = new ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEXCUBE_SRV>();
        
        /// <summary>
        /// Wraps the given address as-is: no copy, no ownership and no map registration. The caller
        /// stays responsible for keeping that memory alive longer than the wrapper.
        /// </summary>
        internal static D3D11TEXCUBE_SRV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11TEXCUBE_SRV((__Internal*) native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// A zero address gives null, a mapped address gives the mapped wrapper, and any other
        /// address gives a new non-owning wrapper. Example: two calls with the same address and
        /// saveInstance false return two distinct objects; if the first call passes true, the
        /// second returns that same object.
        /// </summary>
        internal static global::SpoutDX.D3D11TEXCUBE_SRV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }
        
        internal static D3D11TEXCUBE_SRV __CreateInstance(D3D11TEXCUBE_SRV.__Internal native, bool skipVTables = false)
        {
            return new D3D11TEXCUBE_SRV(native, skipVTables);
        }
        
        /// <summary>
        /// Allocates 8 bytes, matching the declared size of __Internal (two uints), and copies the
        /// struct in bitwise. The block must later go back through FreeHGlobal, which Dispose does
        /// when the owner flag is set.
        /// </summary>
        private static void* __CopyValue(D3D11TEXCUBE_SRV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(8);
            *(D3D11TEXCUBE_SRV.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// The pointer constructor runs first on the fresh copy. Only then are ownership set and
        /// the address registered, so the map entry always names a wrapper that will free that
        /// memory.
        /// </summary>
        private D3D11TEXCUBE_SRV(D3D11TEXCUBE_SRV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// A null pointer leaves __Instance at zero, which makes Dispose return at its first check.
        /// </summary>
        protected D3D11TEXCUBE_SRV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }
        
        /// <summary>
        /// MostDetailedMip sits at offset 0 and MipLevels at offset 4, 8 bytes in all. The field
        /// order must match the native struct because values are copied bitwise.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal uint MostDetailedMip;

            internal uint MipLevels;
        }
        
        /// <summary>
        /// Runs only for wrappers that were never disposed, because Dispose suppresses
        /// finalization. It frees owned memory and unregisters the address.
        /// </summary>
        ~D3D11TEXCUBE_SRV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// The map entry is removed before the memory is freed, so lookups after this point no
        /// longer find this wrapper. Removal goes by address alone and drops whatever wrapper is
        /// registered for it. Zeroing __Instance at the end makes any later call return at the
        /// first check.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11TEXCUBE_SRV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    public unsafe class D3D11TEXCUBE_ARRAY_SRV : IDisposable
    {
        
        public IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;

        /// <summary>
        /// One map per wrapper class, so this address space is separate from the other classes'
        /// maps even if two classes wrap the same address.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEXCUBE_ARRAY_SRV> NativeToManagedMap = new ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEXCUBE_ARRAY_SRV>();
        
        internal static D3D11TEXCUBE_ARRAY_SRV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11TEXCUBE_ARRAY_SRV((__Internal*) native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// Follows the same order: null for zero, the registered wrapper if present, otherwise a
        /// new non-owning wrapper that is registered only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.D3D11TEXCUBE_ARRAY_SRV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }
        
        internal static D3D11TEXCUBE_ARRAY_SRV __CreateInstance(D3D11TEXCUBE_ARRAY_SRV.__Internal native, bool skipVTables = false)
        {
            return new D3D11TEXCUBE_ARRAY_SRV(native, skipVTables);
        }
        
        /// <summary>
        /// 16 bytes, the size of the four uints in __Internal. Ownership of the block passes to the
        /// constructor that receives it.
        /// </summary>
        private static void* __CopyValue(D3D11TEXCUBE_ARRAY_SRV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(16);
            *(D3D11TEXCUBE_ARRAY_SRV.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// Same sequence as the other by-value constructors: copy, then set ownership, then
        /// register. Registering uses the indexer, which replaces any wrapper already mapped to
        /// that address.
        /// </summary>
        private D3D11TEXCUBE_ARRAY_SRV(D3D11TEXCUBE_ARRAY_SRV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        protected D3D11TEXCUBE_ARRAY_SRV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }
        
        /// <summary>
        /// Fields at offsets 0, 4, 8 and 12 fill exactly 16 bytes. This is the widest member of the
        /// descriptor union further down.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct __Internal
        {
            internal uint MostDetailedMip;

            internal uint MipLevels;

            internal uint First2DArrayFace;

            internal uint NumCubes;
        }
        
        ~D3D11TEXCUBE_ARRAY_SRV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Frees memory only when the owner flag is set, so a wrapper made by __CreateInstance over
        /// someone else's pointer just forgets the address.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11TEXCUBE_ARRAY_SRV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    public unsafe class D3D11TEX2DMS_SRV : IDisposable
    {
        
        public IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Keyed by address like the other maps. A wrapper is added here only by the by-value
        /// constructor or by __GetOrCreateInstance with saveInstance set.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX2DMS_SRV> NativeToManagedMap = new ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX2DMS_SRV>();
        
        internal static D3D11TEX2DMS_SRV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11TEX2DMS_SRV((__Internal*) native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// A cached hit returns the registered wrapper whether or not it owns its memory. The
        /// caller cannot tell the two cases apart from the result.
        /// </summary>
        internal static global::SpoutDX.D3D11TEX2DMS_SRV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }
        
        internal static D3D11TEX2DMS_SRV __CreateInstance(D3D11TEX2DMS_SRV.__Internal native, bool skipVTables = false)
        {
            return new D3D11TEX2DMS_SRV(native, skipVTables);
        }
        
        /// <summary>
        /// 4 bytes, the size of the struct's single uint. The copy is bitwise, so whatever value
        /// the field holds is carried over unchanged.
        /// </summary>
        private static void* __CopyValue(D3D11TEX2DMS_SRV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(4);
            *(D3D11TEX2DMS_SRV.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        private D3D11TEX2DMS_SRV(D3D11TEX2DMS_SRV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        protected D3D11TEX2DMS_SRV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }
        
        /// <summary>
        /// One uint field gives a 4-byte struct. This fits within the 16-byte union region of the
        /// descriptor.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        public struct __Internal
        {
            internal uint UnusedField_NothingToDefine;
        }
        
        ~D3D11TEX2DMS_SRV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// After this returns, __Instance is zero, and an owned 4-byte block has been released with
        /// FreeHGlobal.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11TEX2DMS_SRV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    public unsafe class D3D11TEX2DMS_ARRAY_SRV : IDisposable
    {
        
        public IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Separate from the other classes' maps, so registering an address here does not affect
        /// lookups through other wrapper types.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX2DMS_ARRAY_SRV> NativeToManagedMap = new ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX2DMS_ARRAY_SRV>();
        
        internal static D3D11TEX2DMS_ARRAY_SRV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11TEX2DMS_ARRAY_SRV((__Internal*) native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// Wrappers returned here without registration are independent objects. Disposing one does
        /// not zero __Instance on any other wrapper for the same address.
        /// </summary>
        internal static global::SpoutDX.D3D11TEX2DMS_ARRAY_SRV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }
        
        internal static D3D11TEX2DMS_ARRAY_SRV __CreateInstance(D3D11TEX2DMS_ARRAY_SRV.__Internal native, bool skipVTables = false)
        {
            return new D3D11TEX2DMS_ARRAY_SRV(native, skipVTables);
        }
        
        private static void* __CopyValue(D3D11TEX2DMS_ARRAY_SRV.__Internal native)
        {
            // 8 bytes: FirstArraySlice at offset 0 and ArraySize at offset 4.
            var ret = Marshal.AllocHGlobal(8);
            *(D3D11TEX2DMS_ARRAY_SRV.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        private D3D11TEX2DMS_ARRAY_SRV(D3D11TEX2DMS_ARRAY_SRV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        protected D3D11TEX2DMS_ARRAY_SRV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }
        
        /// <summary>
        /// The two uints fill the 8 declared bytes in declaration order, as LayoutKind.Sequential
        /// requires.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal uint FirstArraySlice;

            internal uint ArraySize;
        }
        
        ~D3D11TEX2DMS_ARRAY_SRV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Only the owning wrapper's call frees the block; the map removal and pointer reset happen
        /// for every wrapper.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11TEX2DMS_ARRAY_SRV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Its map is also the one used by CD3D11SHADER_RESOURCE_VIEW_DESC. Any address therefore maps
    /// to at most one wrapper across both classes.
    /// </summary>
    public unsafe class D3D11SHADER_RESOURCE_VIEW_DESC : IDisposable
    {
        public IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;

        /// <summary>
        /// The derived class reads and writes this same dictionary. A lookup here can return a
        /// CD3D11SHADER_RESOURCE_VIEW_DESC instance typed as the base.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11SHADER_RESOURCE_VIEW_DESC> NativeToManagedMap = new ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11SHADER_RESOURCE_VIEW_DESC>();
        
        internal static D3D11SHADER_RESOURCE_VIEW_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11SHADER_RESOURCE_VIEW_DESC((__Internal*) native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// Does not check the runtime type of a cached entry, unlike the derived class's version,
        /// so a derived wrapper registered for the address comes back as-is.
        /// </summary>
        internal static global::SpoutDX.D3D11SHADER_RESOURCE_VIEW_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }
        
        internal static D3D11SHADER_RESOURCE_VIEW_DESC __CreateInstance(D3D11SHADER_RESOURCE_VIEW_DESC.__Internal native, bool skipVTables = false)
        {
            return new D3D11SHADER_RESOURCE_VIEW_DESC(native, skipVTables);
        }
        
        /// <summary>
        /// 24 bytes: 4 for Format, 4 for ViewDimension, and 16 for the view union starting at
        /// offset 8.
        /// </summary>
        private static void* __CopyValue(D3D11SHADER_RESOURCE_VIEW_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(24);
            *(D3D11SHADER_RESOURCE_VIEW_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        private D3D11SHADER_RESOURCE_VIEW_DESC(D3D11SHADER_RESOURCE_VIEW_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        protected D3D11SHADER_RESOURCE_VIEW_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }
        
        /// <summary>
        /// Every view member starts at offset 8, so they overlay one another in bytes 8 to 23.
        /// Writing one member overwrites the leading bytes of all others; for example, setting
        /// TextureCube's two uints changes the first 8 bytes read through TextureCubeArray. In
        /// Direct3D 11, ViewDimension says which member the native side reads.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::SpoutDX.DXGI_FORMAT Format;

            [FieldOffset(4)]
            internal global::SpoutDX.D3D_SRV_DIMENSION ViewDimension;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11BUFFER_SRV.__Internal Buffer;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX1D_SRV.__Internal Texture1D;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX1D_ARRAY_SRV.__Internal Texture1DArray;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX2D_SRV.__Internal Texture2D;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX2D_ARRAY_SRV.__Internal Texture2DArray;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX2DMS_SRV.__Internal Texture2DMS;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX2DMS_ARRAY_SRV.__Internal Texture2DMSArray;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX3D_SRV.__Internal Texture3D;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEXCUBE_SRV.__Internal TextureCube;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEXCUBE_ARRAY_SRV.__Internal TextureCubeArray;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11BUFFEREX_SRV.__Internal BufferEx;
        }
        
        ~D3D11SHADER_RESOURCE_VIEW_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// The base version ignores its flags beyond ownership. The derived class overrides it to
        /// add the native destructor call.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11SHADER_RESOURCE_VIEW_DESC __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Reuses the base class's pointer storage, ownership flag and address map. It declares its own
    /// __Internal with the same 24-byte layout plus native constructor and destructor entry points.
    /// </summary>
    public unsafe class CD3D11SHADER_RESOURCE_VIEW_DESC : D3D11SHADER_RESOURCE_VIEW_DESC, IDisposable
    {
        /// <summary>
        /// The cast uses this class's __Internal, which has the same layout as the base's. The
        /// result owns nothing and is not registered.
        /// </summary>
        internal new static CD3D11SHADER_RESOURCE_VIEW_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new CD3D11SHADER_RESOURCE_VIEW_DESC((__Internal*) native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// Lookups go through the base class map. A native address that was registered by this type
        /// comes back as the same wrapper. One registered by the base type gets a new wrapper that
        /// does not own the memory and does not replace the base registration.
        /// </summary>
        internal new static global::SpoutDX.CD3D11SHADER_RESOURCE_VIEW_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == System.IntPtr.Zero)
                return null;
            if (global::SpoutDX.D3D11SHADER_RESOURCE_VIEW_DESC.NativeToManagedMap.TryGetValue(native, out var managed) && managed is global::SpoutDX.CD3D11SHADER_RESOURCE_VIEW_DESC derived)
                return derived;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D11SHADER_RESOURCE_VIEW_DESC.NativeToManagedMap.TryAdd(native, result);
            return result;
        }
        
        internal new static CD3D11SHADER_RESOURCE_VIEW_DESC __CreateInstance(CD3D11SHADER_RESOURCE_VIEW_DESC.__Internal native, bool skipVTables = false)
        {
            return new CD3D11SHADER_RESOURCE_VIEW_DESC(native, skipVTables);
        }
        
        /// <summary>
        /// Bitwise copy into 24 new bytes; no native constructor runs on the copy.
        /// </summary>
        private static void* __CopyValue(CD3D11SHADER_RESOURCE_VIEW_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(24);
            *(CD3D11SHADER_RESOURCE_VIEW_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// After the copy, sets ownership and registers in the shared base map, replacing any
        /// wrapper already registered for that address.
        /// </summary>
        private CD3D11SHADER_RESOURCE_VIEW_DESC(CD3D11SHADER_RESOURCE_VIEW_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            global::SpoutDX.D3D11SHADER_RESOURCE_VIEW_DESC.NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// The base constructor just stores the pointer. A null pointer leaves __Instance at zero,
        /// which the public constructors then replace with their own allocation.
        /// </summary>
        protected CD3D11SHADER_RESOURCE_VIEW_DESC(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }
        
        /// <summary>
        /// Allocates 24 bytes owned by this wrapper and registers them in the base map. The
        /// contents are not written here.
        /// </summary>
        public CD3D11SHADER_RESOURCE_VIEW_DESC()
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(24);
            __ownsNativeInstance = true;
            global::SpoutDX.D3D11SHADER_RESOURCE_VIEW_DESC.NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// After allocating and registering its own 24 bytes, it calls the native copy constructor.
        /// That call receives the new block as destination and o's native address as source, so
        /// native code fills the block.
        /// </summary>
        public CD3D11SHADER_RESOURCE_VIEW_DESC(global::SpoutDX.D3D11SHADER_RESOURCE_VIEW_DESC o)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(24);
            __ownsNativeInstance = true;
            global::SpoutDX.D3D11SHADER_RESOURCE_VIEW_DESC.NativeToManagedMap[__Instance] = this;
            if (ReferenceEquals(o, null))
                throw new global::System.ArgumentNullException("o", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = o.__Instance;
            __Internal.ctor(__Instance, __arg0);
        }
        
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::SpoutDX.DXGI_FORMAT Format;

            [FieldOffset(4)]
            internal global::SpoutDX.D3D_SRV_DIMENSION ViewDimension;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11BUFFER_SRV.__Internal Buffer;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX1D_SRV.__Internal Texture1D;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX1D_ARRAY_SRV.__Internal Texture1DArray;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX2D_SRV.__Internal Texture2D;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX2D_ARRAY_SRV.__Internal Texture2DArray;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX2DMS_SRV.__Internal Texture2DMS;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX2DMS_ARRAY_SRV.__Internal Texture2DMSArray;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX3D_SRV.__Internal Texture3D;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEXCUBE_SRV.__Internal TextureCube;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEXCUBE_ARRAY_SRV.__Internal TextureCubeArray;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11BUFFEREX_SRV.__Internal BufferEx;

            /// <summary>
            /// Entry points bound by exported symbol in the SpoutDX library with the cdecl
            /// convention. ctor constructs into the first address from the struct at the second.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_SHADER_RESOURCE_VIEW_DESC@@QEAA@AEBUD3D11_SHADER_RESOURCE_VIEW_DESC@@@Z")]
            internal static extern IntPtr ctor(global::System.IntPtr __instance, IntPtr o);
            
            /// <summary>
            /// Takes only the object address. Releasing the 24-byte block remains Dispose's job
            /// after this returns.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1CD3D11_SHADER_RESOURCE_VIEW_DESC@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);
        }
        
        /// <summary>
        /// Passes the owner flag as callNativeDtor, so only wrappers that allocated their memory
        /// run the native destructor when finalized.
        /// </summary>
        ~CD3D11SHADER_RESOURCE_VIEW_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        /// <summary>
        /// Here callNativeDtor decides whether the native destructor runs. It runs while the block
        /// is still allocated, and only then is the block freed; reversing the two would run native
        /// code on released memory. Both public paths pass the owner flag, so a non-owning wrapper
        /// skips both steps.
        /// </summary>
        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11SHADER_RESOURCE_VIEW_DESC __dummy;
            global::SpoutDX.D3D11SHADER_RESOURCE_VIEW_DESC.NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (callNativeDtor)
                __Internal.dtor(__Instance);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    public unsafe class D3D11BUFFER_RTV : IDisposable
    {
        
        public IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Independent of the shader-resource-view maps, keyed by address like the others.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11BUFFER_RTV> NativeToManagedMap = new ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11BUFFER_RTV>();
        
        internal static D3D11BUFFER_RTV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11BUFFER_RTV((__Internal*) native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// Same contract as the other lookups. A zero address yields null without touching the map.
        /// </summary>
        internal static global::SpoutDX.D3D11BUFFER_RTV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }
        
        internal static D3D11BUFFER_RTV __CreateInstance(D3D11BUFFER_RTV.__Internal native, bool skipVTables = false)
        {
            return new D3D11BUFFER_RTV(native, skipVTables);
        }
        
        /// <summary>
        /// 8 bytes, enough for the two overlapping uint pairs described on __Internal.
        /// </summary>
        private static void* __CopyValue(D3D11BUFFER_RTV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(8);
            *(D3D11BUFFER_RTV.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// Copy, set ownership, then register. A wrapper made this way frees its block on Dispose
        /// or finalization.
        /// </summary>
        private D3D11BUFFER_RTV(D3D11BUFFER_RTV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        protected D3D11BUFFER_RTV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }
        
        /// <summary>
        /// The fields overlap in pairs. FirstElement and ElementOffset share bytes 0 to 3, and
        /// NumElements and ElementWidth share bytes 4 to 7. Writing either name of a pair
        /// changes the value read through the other.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal uint FirstElement;

            [FieldOffset(0)]
            internal uint ElementOffset;

            [FieldOffset(4)]
            internal uint NumElements;

            [FieldOffset(4)]
            internal uint ElementWidth;
        }
        
        ~D3D11BUFFER_RTV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Removes the address, frees the block only when owned, then zeroes __Instance so repeated
        /// Dispose calls return immediately.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11BUFFER_RTV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
