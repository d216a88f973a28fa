/*
 * Wraps native Direct3D 11 description structs in managed classes that each hold a pointer,
 * __Instance, to an unmanaged block laid out by a nested __Internal struct. A wrapper is either
 * built around an existing native address, which it borrows, or it allocates a block with
 * Marshal.AllocHGlobal, sets __ownsNativeInstance and registers itself in a per-type
 * NativeToManagedMap keyed by that address. __GetOrCreateInstance checks that map first, so a
 * saved address resolves to the same wrapper again. The C-prefixed subclasses add native
 * constructors and a destructor imported from the SpoutDX library. The constructors fill a freshly
 * allocated block, and the destructor runs on it before the block is freed. Dispose or the
 * finalizer removes the map entry, frees owned memory and zeroes the pointer, so later calls
 * return early.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Blend description with native construction and destruction added; each of its public
    /// constructors allocates and owns its own block, and the imported C++ constructors fill that
    /// block in place.
    /// </summary>
    public unsafe class CD3D11BLEND_DESC : D3D11BLEND_DESC, IDisposable
    {
        /// <summary>
        /// Size fixes the block at 264 bytes, which is the two 4-byte ints plus the 256-byte
        /// RenderTarget region; sizeof(__Internal) passes this figure to AllocHGlobal.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 264)]
        public struct __Internal
        {
            internal int AlphaToCoverageEnable;

            internal int IndependentBlendEnable;

            internal __Internal_RenderTarget_e__FixedBuffer RenderTarget;

            /// <summary>
            /// Copy-constructor import: it takes the address of the block to fill and the address
            /// of the source struct, since a C++ reference travels as a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_BLEND_DESC@@QEAA@AEBUD3D11_BLEND_DESC@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::System.IntPtr o);

            /// <summary>
            /// Overload that receives the default tag struct by value; the caller copies it out of
            /// the CD3D11DEFAULT wrapper's block before the call.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_BLEND_DESC@@QEAA@UCD3D11_DEFAULT@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::SpoutDX.CD3D11DEFAULT.__Internal _0);

            /// <summary>
            /// Destructor import, run by Dispose on the block before its memory is released, and
            /// only when callNativeDtor is true.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1CD3D11_BLEND_DESC@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);

            /// <summary>
            /// Declares a single byte field, but the layout attribute sizes it to 256 bytes, so the
            /// whole region is carried whenever the outer struct is copied.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Size = 256)]
            [System.Runtime.CompilerServices.UnsafeValueType()]
            public struct __Internal_RenderTarget_e__FixedBuffer
            {
                public byte FixedElementField;
            }
        }

        /// <summary>
        /// Wraps an existing native address as-is: this path copies nothing, allocates nothing and
        /// adds no map entry.
        /// </summary>
        internal static new CD3D11BLEND_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new CD3D11BLEND_DESC(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Returns the saved wrapper only when the map holds one of this derived type; an entry of
        /// the base type for the same address is passed over and a fresh wrapper is built. TryAdd
        /// keeps any existing entry, so saving never replaces an earlier registration.
        /// </summary>
        internal static new CD3D11BLEND_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            // A zero address gives null rather than an empty wrapper.
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11BLEND_DESC managed;
            if (NativeToManagedMap.TryGetValue(native, out managed) && managed is CD3D11BLEND_DESC derived)
                return derived;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap.TryAdd(native, result);
            return result;
        }

        /// <summary>
        /// Value overload: unlike the pointer overload, it copies the struct into new unmanaged
        /// memory that the returned wrapper owns.
        /// </summary>
        internal static CD3D11BLEND_DESC __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new CD3D11BLEND_DESC(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof(__Internal) bytes, 264 here, and copies the struct into them bit for
        /// bit; the calling constructor takes over responsibility for freeing the block.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor with the copy, then marks ownership and registers the
        /// address, so Dispose frees the copy and lookups by that address find this object.
        /// </summary>
        private CD3D11BLEND_DESC(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Hands the pointer to the base constructor; the public constructors pass null here and
        /// assign __Instance themselves afterward.
        /// </summary>
        protected CD3D11BLEND_DESC(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        /// <summary>
        /// Allocates an owned block but runs no native constructor, and AllocHGlobal does not clear
        /// memory, so the fields start out holding whatever the allocation contained.
        /// </summary>
        public CD3D11BLEND_DESC()
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Fills a newly allocated, owned block by running the native copy constructor with o as
        /// the source.
        /// </summary>
        public CD3D11BLEND_DESC(global::SpoutDX.D3D11BLEND_DESC o)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            if (ReferenceEquals(o, null))
                throw new global::System.ArgumentNullException("o", "Cannot be null because it is a C++ reference (&).");
            // Only o's native address is passed on; nothing else from its managed wrapper is used.
            var __arg0 = o.__Instance;
            __Internal.ctor(__Instance, __arg0);
        }

        /// <summary>
        /// Builds the default-initialized form. The tag wrapper's struct is read by value from its
        /// native address and handed to the native constructor, which fills the new block.
        /// </summary>
        public CD3D11BLEND_DESC(global::SpoutDX.CD3D11DEFAULT _0)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is passed by value.");
            var ____arg0 = _0.__Instance;
            // Dereferences the tag's block to produce the by-value struct that the native
            // signature expects.
            var __arg0 = *(global::SpoutDX.CD3D11DEFAULT.__Internal*) ____arg0;
            __Internal.ctor(__Instance, __arg0);
        }

        /// <summary>
        /// Finalizer path: disposing is false, and the native destructor runs only for a block this
        /// wrapper allocated itself.
        /// </summary>
        ~CD3D11BLEND_DESC()
        {
            Dispose(false, __ownsNativeInstance);
        }

        /// <summary>
        /// The steps run in a fixed order. The map entry is removed first, so lookups by this
        /// address stop finding the wrapper; then the destructor runs, the memory is freed and the
        /// pointer is zeroed.
        /// </summary>
        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            // A zero pointer means the wrapper was already disposed or never bound, so a repeated
            // Dispose does nothing.
            if (__Instance == global::System.IntPtr.Zero)
                return;
            global::SpoutDX.D3D11BLEND_DESC removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            // The destructor has to run while the block is still allocated; doing it after
            // FreeHGlobal would leave it working on released memory.
            if (callNativeDtor)
                __Internal.dtor(__Instance);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            // Zeroing the pointer is what makes the early return above fire on a second call.
            __Instance = global::System.IntPtr.Zero;
        }

        /// <summary>
        /// Each cast allocates a new owned native block, so the result needs disposing like any
        /// other constructed instance.
        /// </summary>
        public static explicit operator global::SpoutDX.CD3D11BLEND_DESC(global::SpoutDX.CD3D11DEFAULT _0)
        {
            return new global::SpoutDX.CD3D11BLEND_DESC(_0);
        }
    }

    /// <summary>
    /// Plain wrapper for the rasterizer description. It imports no native functions, so its
    /// teardown only frees memory it allocated and never calls a destructor.
    /// </summary>
    public unsafe class D3D11RASTERIZER_DESC : IDisposable
    {
        /// <summary>
        /// Size fixes the block at 40 bytes, and the ten fields follow one another in declaration
        /// order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 40)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11FILL_MODE FillMode;

            internal global::SpoutDX.D3D11CULL_MODE CullMode;

            internal int FrontCounterClockwise;

            internal int DepthBias;

            internal float DepthBiasClamp;

            internal float SlopeScaledDepthBias;

            internal int DepthClipEnable;

            internal int ScissorEnable;

            internal int MultisampleEnable;

            internal int AntialiasedLineEnable;
        }

        /// <summary>
        /// Address of the native block. It is zero once the wrapper is disposed or when it was
        /// built around a null pointer; subclass constructors set it directly after allocating.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// This static is shared with CD3D11RASTERIZER_DESC, whose code reads and writes the same
        /// dictionary. Because it is a dictionary, an address maps to at most one wrapper at a
        /// time.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11RASTERIZER_DESC> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11RASTERIZER_DESC>();

        /// <summary>
        /// True only when this wrapper allocated __Instance itself; it decides whether teardown
        /// frees the block.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static D3D11RASTERIZER_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11RASTERIZER_DESC(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Any mapped wrapper is returned as-is, whatever its runtime type. Saving uses the
        /// indexer, so a later save for the same address overwrites the earlier entry, unlike the
        /// subclass's TryAdd.
        /// </summary>
        internal static D3D11RASTERIZER_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D11RASTERIZER_DESC managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static D3D11RASTERIZER_DESC __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new D3D11RASTERIZER_DESC(native, skipVTables);
        }

        /// <summary>
        /// Copies the 40-byte struct into newly allocated unmanaged memory, which the calling
        /// constructor then owns.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Marks the copy as owned and registers its address, so Dispose frees it and the map can
        /// find it.
        /// </summary>
        private D3D11RASTERIZER_DESC(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Borrowing constructor: it stores the pointer without copying. A null pointer leaves
        /// __Instance at zero, which the subclass constructors then replace with an allocation.
        /// </summary>
        protected D3D11RASTERIZER_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        ~D3D11RASTERIZER_DESC()
        {
            Dispose(false, __ownsNativeInstance);
        }

        /// <summary>
        /// Passes ownership as callNativeDtor, then suppresses finalization so the finalizer does
        /// not repeat the teardown.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unregisters the wrapper, frees only owned memory and zeroes the pointer. callNativeDtor
        /// is unused in this body because the class has no native destructor to call.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            D3D11RASTERIZER_DESC removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }

    /// <summary>
    /// Rasterizer description with native default, copy, tag and field-by-field constructors. It
    /// reuses the base class's __Instance and map, and overrides teardown to add the native
    /// destructor.
    /// </summary>
    public unsafe class CD3D11RASTERIZER_DESC : D3D11RASTERIZER_DESC, IDisposable
    {
        /// <summary>
        /// Redeclared with new so that the imports sit beside a matching 40-byte layout; its fields
        /// correspond one for one to the base struct's fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 40)]
        public new struct __Internal
        {
            internal global::SpoutDX.D3D11FILL_MODE FillMode;

            internal global::SpoutDX.D3D11CULL_MODE CullMode;

            internal int FrontCounterClockwise;

            internal int DepthBias;

            internal float DepthBiasClamp;

            internal float SlopeScaledDepthBias;

            internal int DepthClipEnable;

            internal int ScissorEnable;

            internal int MultisampleEnable;

            internal int AntialiasedLineEnable;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_RASTERIZER_DESC@@QEAA@AEBUD3D11_RASTERIZER_DESC@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::System.IntPtr o);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_RASTERIZER_DESC@@QEAA@UCD3D11_DEFAULT@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::SpoutDX.CD3D11DEFAULT.__Internal _0);

            /// <summary>
            /// Field-wise native constructor; its parameters follow the field order of the struct.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_RASTERIZER_DESC@@QEAA@W4D3D11_FILL_MODE@@W4D3D11_CULL_MODE@@HHMMHHHH@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::SpoutDX.D3D11FILL_MODE fillMode, global::SpoutDX.D3D11CULL_MODE cullMode, int frontCounterClockwise, int depthBias, float depthBiasClamp, float slopeScaledDepthBias, int depthClipEnable, int scissorEnable, int multisampleEnable, int antialiasedLineEnable);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1CD3D11_RASTERIZER_DESC@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);
        }

        internal static new CD3D11RASTERIZER_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new CD3D11RASTERIZER_DESC(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// A wrapper is returned from the map only if it is of this derived type. Otherwise a new
        /// one is built, and TryAdd leaves any existing entry in place.
        /// </summary>
        internal static new CD3D11RASTERIZER_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11RASTERIZER_DESC managed;
            // Example: if a base D3D11RASTERIZER_DESC is already mapped at this address, the type
            // test fails, a new CD3D11RASTERIZER_DESC is returned, and the map still holds the
            // base wrapper.
            if (NativeToManagedMap.TryGetValue(native, out managed) && managed is CD3D11RASTERIZER_DESC derived)
                return derived;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap.TryAdd(native, result);
            return result;
        }

        internal static CD3D11RASTERIZER_DESC __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new CD3D11RASTERIZER_DESC(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Owns the copied block and registers it in the shared map under its new address.
        /// </summary>
        private CD3D11RASTERIZER_DESC(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Goes through the base constructor, which stores the pointer when it is not null and
        /// otherwise leaves __Instance at zero.
        /// </summary>
        protected CD3D11RASTERIZER_DESC(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        /// <summary>
        /// Allocates 40 owned bytes without running a native constructor, so the fields hold
        /// whatever the allocation contained.
        /// </summary>
        public CD3D11RASTERIZER_DESC()
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Accepts any base-class wrapper, subclass or not, because only its native address reaches
        /// the copy constructor.
        /// </summary>
        public CD3D11RASTERIZER_DESC(global::SpoutDX.D3D11RASTERIZER_DESC o)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            if (ReferenceEquals(o, null))
                throw new global::System.ArgumentNullException("o", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = o.__Instance;
            __Internal.ctor(__Instance, __arg0);
        }

        /// <summary>
        /// Reads the tag struct by value from the wrapper's block, then lets the native constructor
        /// fill the new owned block with its defaults.
        /// </summary>
        public CD3D11RASTERIZER_DESC(global::SpoutDX.CD3D11DEFAULT _0)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is passed by value.");
            var ____arg0 = _0.__Instance;
            var __arg0 = *(global::SpoutDX.CD3D11DEFAULT.__Internal*) ____arg0;
            __Internal.ctor(__Instance, __arg0);
        }

        /// <summary>
        /// Example: a call with a fill mode, a cull mode and eight numbers allocates 40 owned
        /// bytes, registers the address, and then lets the native constructor set all ten fields.
        /// </summary>
        public CD3D11RASTERIZER_DESC(global::SpoutDX.D3D11FILL_MODE fillMode, global::SpoutDX.D3D11CULL_MODE cullMode, int frontCounterClockwise, int depthBias, float depthBiasClamp, float slopeScaledDepthBias, int depthClipEnable, int scissorEnable, int multisampleEnable, int antialiasedLineEnable)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance, fillMode, cullMode, frontCounterClockwise, depthBias, depthBiasClamp, slopeScaledDepthBias, depthClipEnable, scissorEnable, multisampleEnable, antialiasedLineEnable);
        }

        /// <summary>
        /// Finalizer path: the native destructor and the free both happen only when this wrapper
        /// owns the block.
        /// </summary>
        ~CD3D11RASTERIZER_DESC()
        {
            Dispose(false, __ownsNativeInstance);
        }

        /// <summary>
        /// Unlike the base version, this runs the native destructor when callNativeDtor is true,
        /// between unregistering the wrapper and freeing the block.
        /// </summary>
        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            global::SpoutDX.D3D11RASTERIZER_DESC removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            if (callNativeDtor)
                __Internal.dtor(__Instance);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }

        public static explicit operator global::SpoutDX.CD3D11RASTERIZER_DESC(global::SpoutDX.CD3D11DEFAULT _0)
        {
            return new global::SpoutDX.CD3D11RASTERIZER_DESC(_0);
        }
    }

    /// <summary>
    /// Wraps the initial-data description; teardown frees only the 16-byte description block and
    /// never the memory that pSysMem points to.
    /// </summary>
    public unsafe class D3D11SUBRESOURCE_DATA : IDisposable
    {
        /// <summary>
        /// 16 bytes in a 64-bit process: an 8-byte pointer followed by two 4-byte pitches.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct __Internal
        {
            /// <summary>
            /// Copied bit for bit with the struct, so every copy points at the same target memory;
            /// nothing in this class allocates or frees that target.
            /// </summary>
            internal global::System.IntPtr pSysMem;

            internal uint SysMemPitch;

            internal uint SysMemSlicePitch;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11SUBRESOURCE_DATA> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11SUBRESOURCE_DATA>();

        protected bool __ownsNativeInstance;

        internal static D3D11SUBRESOURCE_DATA __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11SUBRESOURCE_DATA(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// A map hit wins; otherwise a borrowed wrapper is built, and when saveInstance is set it
        /// is stored with overwrite.
        /// </summary>
        internal static D3D11SUBRESOURCE_DATA __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D11SUBRESOURCE_DATA managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static D3D11SUBRESOURCE_DATA __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new D3D11SUBRESOURCE_DATA(native, skipVTables);
        }

        /// <summary>
        /// Copies the 16-byte struct, including the pSysMem address, into a new owned block.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11SUBRESOURCE_DATA(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Borrowing constructor: a null pointer leaves __Instance at zero.
        /// </summary>
        protected D3D11SUBRESOURCE_DATA(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        ~D3D11SUBRESOURCE_DATA()
        {
            Dispose(false, __ownsNativeInstance);
        }

        /// <summary>
        /// Passes ownership as callNativeDtor and suppresses finalization, so the finalizer does
        /// not repeat the teardown.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unregisters the wrapper, frees the block only if this wrapper owns it, and zeroes the
        /// pointer so that later calls return early.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            D3D11SUBRESOURCE_DATA removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }

    /// <summary>
    /// Wraps the mapped-resource description. pData is an address carried inside the block, and
    /// this class never reads or frees what it points to.
    /// </summary>
    public unsafe class D3D11MAPPED_SUBRESOURCE : IDisposable
    {
        /// <summary>
        /// 16 bytes in a 64-bit process: an 8-byte data pointer and two 4-byte pitch values.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct __Internal
        {
            internal global::System.IntPtr pData;

            internal uint RowPitch;

            internal uint DepthPitch;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11MAPPED_SUBRESOURCE> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11MAPPED_SUBRESOURCE>();

        protected bool __ownsNativeInstance;

        internal static D3D11MAPPED_SUBRESOURCE __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11MAPPED_SUBRESOURCE(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// The mapped wrapper is returned if there is one; otherwise a borrowed wrapper is built
        /// and, if requested, saved with overwrite.
        /// </summary>
        internal static D3D11MAPPED_SUBRESOURCE __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D11MAPPED_SUBRESOURCE managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static D3D11MAPPED_SUBRESOURCE __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new D3D11MAPPED_SUBRESOURCE(native, skipVTables);
        }

        /// <summary>
        /// Copies the struct, pData included, into new unmanaged memory that the calling
        /// constructor owns.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11MAPPED_SUBRESOURCE(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Stores a non-null pointer without copying it; a null one leaves __Instance at zero.
        /// </summary>
        protected D3D11MAPPED_SUBRESOURCE(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        ~D3D11MAPPED_SUBRESOURCE()
        {
            Dispose(false, __ownsNativeInstance);
        }

        /// <summary>
        /// Passes ownership as callNativeDtor and suppresses finalization after teardown.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Removes the map entry, frees the block only if it is owned, and zeroes the pointer.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            D3D11MAPPED_SUBRESOURCE removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }

    /// <summary>
    /// Same wrapper pattern for the buffer description, with its block fixed at 24 bytes by the
    /// layout attribute.
    /// </summary>
    public unsafe class D3D11BUFFER_DESC : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public struct __Internal
        {
            /// <summary>
            /// The fields are stored raw; nothing in this class checks the values written into
            /// them.
            /// </summary>
            internal uint ByteWidth;

            internal global::SpoutDX.D3D11USAGE Usage;

            internal uint BindFlags;

            internal uint CPUAccessFlags;

            internal uint MiscFlags;

            internal uint StructureByteStride;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11BUFFER_DESC> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11BUFFER_DESC>();

        protected bool __ownsNativeInstance;

        internal static D3D11BUFFER_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11BUFFER_DESC(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// A map hit is returned directly; otherwise a borrowed wrapper is created and, when
        /// saveInstance is set, stored over any earlier entry.
        /// </summary>
        internal static D3D11BUFFER_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D11BUFFER_DESC managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static D3D11BUFFER_DESC __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new D3D11BUFFER_DESC(native, skipVTables);
        }

        /// <summary>
        /// Allocates 24 bytes and copies the struct into them for the calling constructor to own.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11BUFFER_DESC(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11BUFFER_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        ~D3D11BUFFER_DESC()
        {
            Dispose(false, __ownsNativeInstance);
        }

        /// <summary>
        /// Passes ownership as callNativeDtor and suppresses finalization, so the finalizer skips
        /// work that is already done.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// There is no native destructor here, so teardown is just unregistering, freeing owned
        /// memory and zeroing the pointer.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            D3D11BUFFER_DESC removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }
}
