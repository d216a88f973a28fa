/*
 * Wraps depth-stencil and unordered-access view description structs that live in unmanaged memory.
 * These are a 24-byte depth-stencil description, a derived variant whose copy constructor and
 * destructor are native SpoutDX entry points, and six 4- or 12-byte view descriptions. Every class
 * uses one ownership pattern: a wrapper either owns a block it allocated with Marshal.AllocHGlobal
 * or views a pointer it was given. Owning wrappers register in a static map keyed by address, and
 * the derived class shares its base's map. Dispose or the finalizer unregisters, frees owned
 * memory and zeroes __Instance.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe partial class D3D11DEPTH_STENCIL_VIEW_DESC : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public partial struct __Internal
        {
            /// <summary>
            /// Explicit offsets reproduce the native layout. Format fills bytes 0 to 3,
            /// ViewDimension bytes 4 to 7 and Flags bytes 8 to 11, and the variants below share
            /// bytes 12 to 23.
            /// </summary>
            [FieldOffset(0)]
            internal global::SpoutDX.DXGI_FORMAT Format;

            [FieldOffset(4)]
            internal global::SpoutDX.D3D11DSV_DIMENSION ViewDimension;

            [FieldOffset(8)]
            internal uint Flags;

            /// <summary>
            /// All six variants start at offset 12 and overlap. Writing any one of them overwrites
            /// the bytes the others read, and the 24-byte size leaves 12 bytes for this overlay.
            /// </summary>
            [FieldOffset(12)]
            internal global::SpoutDX.D3D11TEX1D_DSV.__Internal Texture1D;

            [FieldOffset(12)]
            internal global::SpoutDX.D3D11TEX1D_ARRAY_DSV.__Internal Texture1DArray;

            [FieldOffset(12)]
            internal global::SpoutDX.D3D11TEX2D_DSV.__Internal Texture2D;

            [FieldOffset(12)]
            internal global::SpoutDX.D3D11TEX2D_ARRAY_DSV.__Internal Texture2DArray;

            [FieldOffset(12)]
            internal global::SpoutDX.D3D11TEX2DMS_DSV.__Internal Texture2DMS;

            [FieldOffset(12)]
            internal global::SpoutDX.D3D11TEX2DMS_ARRAY_DSV.__Internal Texture2DMSArray;
        }

        /// <summary>
        /// Zero when the wrapper is built from a null pointer or after Dispose. The derived class
        /// also sets it when it allocates its own block.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Set by the allocating constructors here and in the derived class. It decides whether
        /// Dispose frees the block. Through the public Dispose and the finalizer, it also decides
        /// whether the derived class calls the native destructor.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Stores the pointer without copying it or taking ownership. A null pointer leaves
        /// __Instance zero, and the derived public constructors rely on that before they allocate
        /// their own block.
        /// </summary>
        protected D3D11DEPTH_STENCIL_VIEW_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Builds a non-owning view and does not register it. The caller stays responsible for the
        /// memory.
        /// </summary>
        internal static global::SpoutDX.D3D11DEPTH_STENCIL_VIEW_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11DEPTH_STENCIL_VIEW_DESC(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// The derived class uses this same map, so an entry may hold either type. Registered
        /// wrappers stay reachable until Dispose removes them.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11DEPTH_STENCIL_VIEW_DESC> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11DEPTH_STENCIL_VIEW_DESC>();

        /// <summary>
        /// Because the map is shared, this may return a derived wrapper registered for the address.
        /// An unregistered address gets a base-class view, which is stored only when saveInstance
        /// is true.
        /// </summary>
        internal static global::SpoutDX.D3D11DEPTH_STENCIL_VIEW_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11DEPTH_STENCIL_VIEW_DESC ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D11DEPTH_STENCIL_VIEW_DESC.__CreateInstance(native, skipVTables);
            if (saveInstance)
            {
                NativeToManagedMap[native] = result;
            }

            return result;
        }

        /// <summary>
        /// Produces an owning wrapper over a copy of the value, through the private constructor
        /// below.
        /// </summary>
        internal static global::SpoutDX.D3D11DEPTH_STENCIL_VIEW_DESC __CreateInstance(global::SpoutDX.D3D11DEPTH_STENCIL_VIEW_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11DEPTH_STENCIL_VIEW_DESC(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof(__Internal), 24 bytes, and writes the value into it. The caller takes
        /// ownership of the block.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11DEPTH_STENCIL_VIEW_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11DEPTH_STENCIL_VIEW_DESC.__Internal));
            *(global::SpoutDX.D3D11DEPTH_STENCIL_VIEW_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor with the fresh copy, then marks it owned and registers
        /// it, so Dispose will free it.
        /// </summary>
        private D3D11DEPTH_STENCIL_VIEW_DESC(global::SpoutDX.D3D11DEPTH_STENCIL_VIEW_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Runs only when Dispose was not called, because Dispose suppresses finalization. A
        /// registered wrapper is still referenced by the map and is not finalized before it is
        /// unregistered.
        /// </summary>
        ~D3D11DEPTH_STENCIL_VIEW_DESC()
        {
            Dispose(disposing: false, __ownsNativeInstance);
        }

        /// <summary>
        /// Releases the block now and stops the finalizer from running later.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Returns at once when the wrapper is already disposed or was never attached. Otherwise it
        /// unregisters, frees an owned block and zeroes the address, so a second call does nothing.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11DEPTH_STENCIL_VIEW_DESC __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    public unsafe partial class CD3D11DEPTH_STENCIL_VIEW_DESC : global::SpoutDX.D3D11DEPTH_STENCIL_VIEW_DESC
    {
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public partial struct __Internal
        {
            /// <summary>
            /// Native copy constructor that fills the block at __instance from the struct at o. The
            /// public copy constructor calls it after allocating its own block.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint="??0CD3D11_DEPTH_STENCIL_VIEW_DESC@@QEAA@AEBUD3D11_DEPTH_STENCIL_VIEW_DESC@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::System.IntPtr o);

            /// <summary>
            /// Native destructor for the block. Dispose calls it before the memory is released, and
            /// only when callNativeDtor is true.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint="??1CD3D11_DEPTH_STENCIL_VIEW_DESC@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr instance);

            /// <summary>
            /// Field offsets and the 24-byte size match the base struct. A pointer to either can
            /// therefore be read as the other, and both sizeof values allocate the same number of
            /// bytes.
            /// </summary>
            [FieldOffset(0)]
            internal global::SpoutDX.DXGI_FORMAT Format;

            [FieldOffset(4)]
            internal global::SpoutDX.D3D11DSV_DIMENSION ViewDimension;

            [FieldOffset(8)]
            internal uint Flags;

            [FieldOffset(12)]
            internal global::SpoutDX.D3D11TEX1D_DSV.__Internal Texture1D;

            [FieldOffset(12)]
            internal global::SpoutDX.D3D11TEX1D_ARRAY_DSV.__Internal Texture1DArray;

            [FieldOffset(12)]
            internal global::SpoutDX.D3D11TEX2D_DSV.__Internal Texture2D;

            [FieldOffset(12)]
            internal global::SpoutDX.D3D11TEX2D_ARRAY_DSV.__Internal Texture2DArray;

            [FieldOffset(12)]
            internal global::SpoutDX.D3D11TEX2DMS_DSV.__Internal Texture2DMS;

            [FieldOffset(12)]
            internal global::SpoutDX.D3D11TEX2DMS_ARRAY_DSV.__Internal Texture2DMSArray;
        }

        /// <summary>
        /// Hides the base factory so callers get the derived type. The view does not own the memory
        /// and is not registered.
        /// </summary>
        internal new static CD3D11DEPTH_STENCIL_VIEW_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new CD3D11DEPTH_STENCIL_VIEW_DESC(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Reuses a mapped wrapper only if it is of the derived type. Example: if a base-class
        /// wrapper is registered for address P, the type test fails and a new derived view is
        /// built. TryAdd then keeps the existing entry, so each later call for P builds yet another
        /// derived view.
        /// </summary>
        internal new static CD3D11DEPTH_STENCIL_VIEW_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11DEPTH_STENCIL_VIEW_DESC ret;
            if (NativeToManagedMap.TryGetValue(native, out ret) && ret is CD3D11DEPTH_STENCIL_VIEW_DESC derived)
                return derived;
            var result = CD3D11DEPTH_STENCIL_VIEW_DESC.__CreateInstance(native, skipVTables);
            if (saveInstance)
            {
                NativeToManagedMap.TryAdd(native, result);
            }

            return result;
        }

        /// <summary>
        /// Copies the value into owned memory through the private constructor below. The native
        /// copy constructor is not involved.
        /// </summary>
        internal new static CD3D11DEPTH_STENCIL_VIEW_DESC __CreateInstance(CD3D11DEPTH_STENCIL_VIEW_DESC.__Internal native, bool skipVTables = false)
        {
            return new CD3D11DEPTH_STENCIL_VIEW_DESC(native, skipVTables);
        }

        /// <summary>
        /// Allocates 24 bytes and copies the struct into them bitwise.
        /// </summary>
        private static void* __CopyValue(CD3D11DEPTH_STENCIL_VIEW_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(CD3D11DEPTH_STENCIL_VIEW_DESC.__Internal));
            *(CD3D11DEPTH_STENCIL_VIEW_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Marks the copy owned and registers it in the map it shares with the base class.
        /// </summary>
        private CD3D11DEPTH_STENCIL_VIEW_DESC(CD3D11DEPTH_STENCIL_VIEW_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Forwards to the base constructor, which stores the pointer, or leaves __Instance zero
        /// when the pointer is null.
        /// </summary>
        protected CD3D11DEPTH_STENCIL_VIEW_DESC(void* native, bool skipVTables = false)
            : base(native, skipVTables)
        {
        }

        /// <summary>
        /// Passes null to the base so nothing is attached yet, then allocates a 24-byte block and
        /// registers it. Nothing writes the block here, so its fields hold whatever AllocHGlobal
        /// returned until they are filled.
        /// </summary>
        public CD3D11DEPTH_STENCIL_VIEW_DESC()
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11DEPTH_STENCIL_VIEW_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Allocates and registers its own block before calling the native copy constructor. That
        /// constructor reads from o's block and writes into the new one.
        /// </summary>
        public CD3D11DEPTH_STENCIL_VIEW_DESC(global::SpoutDX.D3D11DEPTH_STENCIL_VIEW_DESC o)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11DEPTH_STENCIL_VIEW_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // o stands for a native reference parameter, so a null o is rejected.
            if (ReferenceEquals(o, null))
                throw new global::System.ArgumentNullException("o", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = o.__Instance;
            // Passes o's current address, so o must not have been disposed; a disposed o would
            // pass zero.
            global::SpoutDX.CD3D11DEPTH_STENCIL_VIEW_DESC.__Internal.ctor(__Instance, __arg0);
        }

        /// <summary>
        /// Passes __ownsNativeInstance as callNativeDtor, so the native destructor runs only for
        /// blocks this wrapper allocated.
        /// </summary>
        ~CD3D11DEPTH_STENCIL_VIEW_DESC()
        {
            Dispose(disposing: false, __ownsNativeInstance);
        }

        /// <summary>
        /// Follows the base sequence with one added step: the native destructor runs after
        /// unregistering and before FreeHGlobal, while the memory it works on is still allocated.
        /// </summary>
        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11DEPTH_STENCIL_VIEW_DESC __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (callNativeDtor)
                global::SpoutDX.CD3D11DEPTH_STENCIL_VIEW_DESC.__Internal.dtor(__Instance);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    public unsafe partial class D3D11BUFFER_UAV : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        public partial struct __Internal
        {
            /// <summary>
            /// Three consecutive 4-byte fields give the 12-byte size: FirstElement at offset 0,
            /// NumElements at 4 and Flags at 8.
            /// </summary>
            internal uint FirstElement;

            internal uint NumElements;

            internal uint Flags;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True when the block came from AllocHGlobal through the private value constructor.
        /// Wrappers made from a pointer leave it false.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Attaches to a caller-owned pointer. A null pointer leaves __Instance zero, which Dispose
        /// treats as nothing to release.
        /// </summary>
        protected D3D11BUFFER_UAV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        internal static global::SpoutDX.D3D11BUFFER_UAV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11BUFFER_UAV(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Map from native address to wrapper for this class only; it is separate from the maps of
        /// the other classes here.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11BUFFER_UAV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11BUFFER_UAV>();

        /// <summary>
        /// Returns null for a zero address, and a registered wrapper when one exists. Otherwise it
        /// returns a new non-owning wrapper that is stored only when saveInstance is true, so with
        /// false every call creates another object.
        /// </summary>
        internal static global::SpoutDX.D3D11BUFFER_UAV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11BUFFER_UAV ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D11BUFFER_UAV.__CreateInstance(native, skipVTables);
            if (saveInstance)
            {
                NativeToManagedMap[native] = result;
            }

            return result;
        }

        internal static global::SpoutDX.D3D11BUFFER_UAV __CreateInstance(global::SpoutDX.D3D11BUFFER_UAV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11BUFFER_UAV(native, skipVTables);
        }

        /// <summary>
        /// Copies the 12-byte value into newly allocated memory that the caller then owns.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11BUFFER_UAV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11BUFFER_UAV.__Internal));
            *(global::SpoutDX.D3D11BUFFER_UAV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The wrapper owns the copied block, so writes through __Instance do not reach the struct
        /// value the caller passed in.
        /// </summary>
        private D3D11BUFFER_UAV(global::SpoutDX.D3D11BUFFER_UAV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~D3D11BUFFER_UAV()
        {
            Dispose(disposing: false, __ownsNativeInstance);
        }

        /// <summary>
        /// Disposes with the ownership flag as callNativeDtor, then suppresses the finalizer, whose
        /// work is already done.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Unregisters before freeing. A block this wrapper does not own is left untouched; only
        /// the wrapper's address is cleared.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11BUFFER_UAV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    public unsafe partial class D3D11TEX1D_UAV : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        public partial struct __Internal
        {
            /// <summary>
            /// A single 4-byte field, which gives the 4-byte size.
            /// </summary>
            internal uint MipSlice;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        protected D3D11TEX1D_UAV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        internal static global::SpoutDX.D3D11TEX1D_UAV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX1D_UAV(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Owning wrappers stay referenced here until Dispose, so the garbage collector cannot
        /// finalize them any earlier.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX1D_UAV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX1D_UAV>();

        /// <summary>
        /// Example: with saveInstance true, a first call for address P creates and stores a view,
        /// and a second call for P returns that same view. A zero address returns null without
        /// touching the map.
        /// </summary>
        internal static global::SpoutDX.D3D11TEX1D_UAV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11TEX1D_UAV ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D11TEX1D_UAV.__CreateInstance(native, skipVTables);
            if (saveInstance)
            {
                NativeToManagedMap[native] = result;
            }

            return result;
        }

        internal static global::SpoutDX.D3D11TEX1D_UAV __CreateInstance(global::SpoutDX.D3D11TEX1D_UAV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX1D_UAV(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof(__Internal), 4 bytes, and stores the value there.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11TEX1D_UAV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX1D_UAV.__Internal));
            *(global::SpoutDX.D3D11TEX1D_UAV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor with the copy, then takes ownership and registers the
        /// wrapper.
        /// </summary>
        private D3D11TEX1D_UAV(global::SpoutDX.D3D11TEX1D_UAV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Reached only for wrappers that were never disposed and are no longer in the map.
        /// </summary>
        ~D3D11TEX1D_UAV()
        {
            Dispose(disposing: false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// The zero check makes repeated calls harmless: the first call frees an owned block and
        /// clears the address, and every later call returns at once.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11TEX1D_UAV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    public unsafe partial class D3D11TEX1D_ARRAY_UAV : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        public partial struct __Internal
        {
            /// <summary>
            /// MipSlice at offset 0, FirstArraySlice at 4 and ArraySize at 8 make up the 12 bytes.
            /// </summary>
            internal uint MipSlice;

            internal uint FirstArraySlice;

            internal uint ArraySize;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        protected D3D11TEX1D_ARRAY_UAV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        internal static global::SpoutDX.D3D11TEX1D_ARRAY_UAV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX1D_ARRAY_UAV(native.ToPointer(), skipVTables);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX1D_ARRAY_UAV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX1D_ARRAY_UAV>();

        /// <summary>
        /// A registered wrapper for the address wins over creating a new one. New wrappers made
        /// here never own memory.
        /// </summary>
        internal static global::SpoutDX.D3D11TEX1D_ARRAY_UAV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11TEX1D_ARRAY_UAV ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D11TEX1D_ARRAY_UAV.__CreateInstance(native, skipVTables);
            if (saveInstance)
            {
                NativeToManagedMap[native] = result;
            }

            return result;
        }

        internal static global::SpoutDX.D3D11TEX1D_ARRAY_UAV __CreateInstance(global::SpoutDX.D3D11TEX1D_ARRAY_UAV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX1D_ARRAY_UAV(native, skipVTables);
        }

        /// <summary>
        /// Allocates 12 bytes and copies the struct into them bitwise.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11TEX1D_ARRAY_UAV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX1D_ARRAY_UAV.__Internal));
            *(global::SpoutDX.D3D11TEX1D_ARRAY_UAV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Owns the copy and registers itself, so the copy lives until Dispose or finalization.
        /// </summary>
        private D3D11TEX1D_ARRAY_UAV(global::SpoutDX.D3D11TEX1D_ARRAY_UAV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~D3D11TEX1D_ARRAY_UAV()
        {
            Dispose(disposing: false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Removes the map entry even for a non-owning wrapper, so a later lookup of the same
        /// address builds a fresh view.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11TEX1D_ARRAY_UAV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    public unsafe partial class D3D11TEX2D_UAV : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        public partial struct __Internal
        {
            /// <summary>
            /// A single 4-byte MipSlice field, matching the 4-byte size.
            /// </summary>
            internal uint MipSlice;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        protected D3D11TEX2D_UAV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        internal static global::SpoutDX.D3D11TEX2D_UAV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX2D_UAV(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// One entry per registered address; assigning the same address again replaces the earlier
        /// wrapper.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX2D_UAV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX2D_UAV>();

        /// <summary>
        /// Registration happens through the indexer when saveInstance is true, overwriting any
        /// entry another thread stored for the same address in between.
        /// </summary>
        internal static global::SpoutDX.D3D11TEX2D_UAV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11TEX2D_UAV ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D11TEX2D_UAV.__CreateInstance(native, skipVTables);
            if (saveInstance)
            {
                NativeToManagedMap[native] = result;
            }

            return result;
        }

        internal static global::SpoutDX.D3D11TEX2D_UAV __CreateInstance(global::SpoutDX.D3D11TEX2D_UAV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX2D_UAV(native, skipVTables);
        }

        /// <summary>
        /// Allocates 4 bytes and copies the value; the new block belongs to the wrapper built from
        /// it.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11TEX2D_UAV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX2D_UAV.__Internal));
            *(global::SpoutDX.D3D11TEX2D_UAV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Ownership is set after the chained constructor has stored the address, so Dispose knows
        /// to free the block.
        /// </summary>
        private D3D11TEX2D_UAV(global::SpoutDX.D3D11TEX2D_UAV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~D3D11TEX2D_UAV()
        {
            Dispose(disposing: false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Frees with FreeHGlobal, which matches the AllocHGlobal used by __CopyValue.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11TEX2D_UAV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    public unsafe partial class D3D11TEX2D_ARRAY_UAV : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        public partial struct __Internal
        {
            /// <summary>
            /// The same 12-byte, three-uint layout as the 1D array variant: MipSlice,
            /// FirstArraySlice and ArraySize at offsets 0, 4 and 8.
            /// </summary>
            internal uint MipSlice;

            internal uint FirstArraySlice;

            internal uint ArraySize;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        protected D3D11TEX2D_ARRAY_UAV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        internal static global::SpoutDX.D3D11TEX2D_ARRAY_UAV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX2D_ARRAY_UAV(native.ToPointer(), skipVTables);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX2D_ARRAY_UAV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX2D_ARRAY_UAV>();

        /// <summary>
        /// Zero address gives null, a registered address gives its wrapper, and any other address
        /// gives a non-owning view.
        /// </summary>
        internal static global::SpoutDX.D3D11TEX2D_ARRAY_UAV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11TEX2D_ARRAY_UAV ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D11TEX2D_ARRAY_UAV.__CreateInstance(native, skipVTables);
            if (saveInstance)
            {
                NativeToManagedMap[native] = result;
            }

            return result;
        }

        internal static global::SpoutDX.D3D11TEX2D_ARRAY_UAV __CreateInstance(global::SpoutDX.D3D11TEX2D_ARRAY_UAV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX2D_ARRAY_UAV(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof(__Internal), 12 bytes, and stores a bitwise copy of the value.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11TEX2D_ARRAY_UAV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX2D_ARRAY_UAV.__Internal));
            *(global::SpoutDX.D3D11TEX2D_ARRAY_UAV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Registers the owning wrapper so lookups by the copied block's address return this
        /// object.
        /// </summary>
        private D3D11TEX2D_ARRAY_UAV(global::SpoutDX.D3D11TEX2D_ARRAY_UAV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~D3D11TEX2D_ARRAY_UAV()
        {
            Dispose(disposing: false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Clears the map entry, frees the block only when owned, and zeroes __Instance so the
        /// object cannot be used again.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11TEX2D_ARRAY_UAV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    public unsafe partial class D3D11TEX3D_UAV : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        public partial struct __Internal
        {
            /// <summary>
            /// MipSlice, FirstWSlice and WSize occupy offsets 0, 4 and 8, giving 12 bytes.
            /// </summary>
            internal uint MipSlice;

            internal uint FirstWSlice;

            internal uint WSize;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        protected D3D11TEX3D_UAV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        internal static global::SpoutDX.D3D11TEX3D_UAV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX3D_UAV(native.ToPointer(), skipVTables);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX3D_UAV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX3D_UAV>();

        /// <summary>
        /// With saveInstance false the result is not stored, so two calls for one address yield
        /// different wrapper objects.
        /// </summary>
        internal static global::SpoutDX.D3D11TEX3D_UAV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11TEX3D_UAV ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D11TEX3D_UAV.__CreateInstance(native, skipVTables);
            if (saveInstance)
            {
                NativeToManagedMap[native] = result;
            }

            return result;
        }

        internal static global::SpoutDX.D3D11TEX3D_UAV __CreateInstance(global::SpoutDX.D3D11TEX3D_UAV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX3D_UAV(native, skipVTables);
        }

        /// <summary>
        /// Copies the 12-byte value into new unmanaged memory owned by the caller.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11TEX3D_UAV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX3D_UAV.__Internal));
            *(global::SpoutDX.D3D11TEX3D_UAV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Takes ownership of the copy and registers it, keeping the wrapper reachable until
        /// Dispose.
        /// </summary>
        private D3D11TEX3D_UAV(global::SpoutDX.D3D11TEX3D_UAV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Passes __ownsNativeInstance through; Dispose below decides what to free from the
        /// ownership flag alone.
        /// </summary>
        ~D3D11TEX3D_UAV()
        {
            Dispose(disposing: false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Unregisters and frees an owned block, then zeroes the address so later Dispose calls do
        /// nothing.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11TEX3D_UAV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
