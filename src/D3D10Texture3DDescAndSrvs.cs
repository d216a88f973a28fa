/*
 * Wraps five Direct3D 10 structs, plus one class derived from the 3D texture description, as
 * managed classes that each hold a block of unmanaged memory laid out like the native struct. Each
 * base class keeps a static concurrent table from native address to wrapper, and the derived class
 * uses its parent's table. __GetOrCreateInstance returns a listed wrapper for a known address.
 * __CreateInstance(IntPtr) borrows memory without owning it, and __CreateInstance(__Internal)
 * copies a value into a fresh block it owns. Dispose unregisters the wrapper, frees memory it owns
 * and zeroes __Instance; the derived class first runs a native destructor.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Managed handle over a mapped 2D texture record: a data pointer and a row pitch. A handle
    /// either owns its block, allocated here and freed on Dispose, or borrows a block that native
    /// code keeps alive.
    /// </summary>
    public unsafe class D3D10MAPPED_TEXTURE2D : IDisposable
    {
        /// <summary>
        /// Size = 16 fixes how many bytes each sizeof(__Internal) allocation reserves: in a 64-bit
        /// process pData takes 8 bytes, RowPitch 4, and 4 bytes pad the end.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct __Internal
        {
            /// <summary>
            /// Address of the mapped bytes; copying this struct copies the address only, never the
            /// bytes behind it.
            /// </summary>
            internal global::System.IntPtr pData;

            internal uint RowPitch;

            /// <summary>
            /// Entry point for the native copy constructor, which takes a destination block and a
            /// source block.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_MAPPED_TEXTURE2D@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the unmanaged block; IntPtr.Zero means no block was set or the handle is
        /// disposed, and Dispose treats zero as its stop signal.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Static and shared across threads; a listed wrapper stays reachable through this table,
        /// so its finalizer cannot run until Dispose removes the entry.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10MAPPED_TEXTURE2D> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10MAPPED_TEXTURE2D>();

        /// <summary>
        /// True only when this wrapper allocated the block with AllocHGlobal, which makes it the
        /// one that must free it.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native address as a borrower: no copy, no ownership and no table
        /// entry, so disposing the result only clears __Instance.
        /// </summary>
        internal static D3D10MAPPED_TEXTURE2D __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10MAPPED_TEXTURE2D(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// For example, two calls with saveInstance false on an unlisted address return two
        /// distinct borrowing wrappers; with true on the first call, the second call finds the
        /// table entry and returns the same object.
        /// </summary>
        internal static D3D10MAPPED_TEXTURE2D __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D10MAPPED_TEXTURE2D ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// Copies a struct value into a new block that the resulting wrapper owns and registers.
        /// </summary>
        internal static D3D10MAPPED_TEXTURE2D __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new D3D10MAPPED_TEXTURE2D(native, skipVTables);
        }

        /// <summary>
        /// The caller takes over the returned block and is the one that must free it; the owning
        /// constructor below records that.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The pointer constructor runs first, so __Instance already holds the copied block's
        /// address when it is used as the table key.
        /// </summary>
        private D3D10MAPPED_TEXTURE2D(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance at IntPtr.Zero, so the wrapper holds nothing and
        /// Dispose returns at once.
        /// </summary>
        protected D3D10MAPPED_TEXTURE2D(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// AllocHGlobal does not zero memory, so both fields hold arbitrary bytes until something
        /// writes them.
        /// </summary>
        public D3D10MAPPED_TEXTURE2D()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Allocates a separate block and copies the other wrapper's bytes into it, so each copy
        /// can be disposed on its own. Both copies still point pData at the same mapped memory.
        /// </summary>
        public D3D10MAPPED_TEXTURE2D(global::SpoutDX.D3D10MAPPED_TEXTURE2D _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((__Internal*) __Instance) = *((__Internal*) _0.__Instance);
        }

        /// <summary>
        /// Even with disposing false, an owned block is freed here, because the garbage collector
        /// does not track unmanaged memory.
        /// </summary>
        ~D3D10MAPPED_TEXTURE2D()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Dispose may be called more than once: after the first call, __Instance is zero and later
        /// calls return at once.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The table entry is removed while __Instance still holds the key, then owned memory is
        /// freed, and only then is the field cleared. Clearing first would leave a stale entry and
        /// leak the block.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            _ = NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Managed handle over a 3D texture description: three extents, a mip count, format, usage and
    /// three flag words. CD3D10TEXTURE3D_DESC derives from it and registers in this class's table.
    /// </summary>
    public unsafe class D3D10TEXTURE3D_DESC : IDisposable
    {
        /// <summary>
        /// Size = 36 pins the block length reserved by every allocation here; the derived struct
        /// uses the same size, so blocks stay byte-compatible between the two classes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 36)]
        public struct __Internal
        {
            internal uint Width;

            internal uint Height;

            /// <summary>
            /// Extent along the third axis, alongside Width and Height.
            /// </summary>
            internal uint Depth;

            internal uint MipLevels;

            internal global::SpoutDX.DXGI_FORMAT Format;

            internal global::SpoutDX.D3D10USAGE Usage;

            internal uint BindFlags;

            internal uint CPUAccessFlags;

            internal uint MiscFlags;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_TEXTURE3D_DESC@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// The derived class also stores entries here, so a value read from this table may be
        /// either type at run time.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10TEXTURE3D_DESC> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10TEXTURE3D_DESC>();

        protected bool __ownsNativeInstance;

        internal static D3D10TEXTURE3D_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10TEXTURE3D_DESC(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Because derived wrappers share this table, the lookup can return a CD3D10TEXTURE3D_DESC
        /// typed as its base.
        /// </summary>
        internal static D3D10TEXTURE3D_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D10TEXTURE3D_DESC ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// Produces an owning, registered wrapper holding a private copy of the value.
        /// </summary>
        internal static D3D10TEXTURE3D_DESC __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new D3D10TEXTURE3D_DESC(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Ownership is set after the chained constructor stores the copied block's address, so
        /// Dispose will free that block.
        /// </summary>
        private D3D10TEXTURE3D_DESC(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Derived constructors pass null here so that __Instance stays zero until they allocate
        /// their own block.
        /// </summary>
        protected D3D10TEXTURE3D_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D10TEXTURE3D_DESC()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Raw byte copy of the source block into a block this wrapper owns; no native code runs.
        /// </summary>
        public D3D10TEXTURE3D_DESC(global::SpoutDX.D3D10TEXTURE3D_DESC _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((__Internal*) __Instance) = *((__Internal*) _0.__Instance);
        }

        ~D3D10TEXTURE3D_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the derived override acts on callNativeDtor; here ownership alone decides whether
        /// the block is freed.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            _ = NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Description helper derived from D3D10TEXTURE3D_DESC with the same layout. One constructor
    /// has native code fill the new block from a base description, and disposal runs the native
    /// destructor before freeing owned memory.
    /// </summary>
    public unsafe class CD3D10TEXTURE3D_DESC : global::SpoutDX.D3D10TEXTURE3D_DESC, IDisposable
    {
        /// <summary>
        /// Repeats the base layout field for field, so the same bytes read alike through either
        /// struct; 'new' hides the base __Internal.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 36)]
        public new struct __Internal
        {
            internal uint Width;

            internal uint Height;

            internal uint Depth;

            internal uint MipLevels;

            internal global::SpoutDX.DXGI_FORMAT Format;

            internal global::SpoutDX.D3D10USAGE Usage;

            internal uint BindFlags;

            internal uint CPUAccessFlags;

            internal uint MiscFlags;

            /// <summary>
            /// Native constructor that fills the block at instance from the description at o.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D10_TEXTURE3D_DESC@@QEAA@AEBUD3D10_TEXTURE3D_DESC@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr instance, global::System.IntPtr o);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D10_TEXTURE3D_DESC@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor_1(global::System.IntPtr instance, global::System.IntPtr _0);

            /// <summary>
            /// Native destructor for a block; the Dispose override calls it before releasing
            /// memory.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1CD3D10_TEXTURE3D_DESC@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr instance);
        }

        /// <summary>
        /// Borrowing wrapper; the protected constructor hands the address to the base, which stores
        /// it.
        /// </summary>
        internal static new CD3D10TEXTURE3D_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new CD3D10TEXTURE3D_DESC(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Looks up the base table, because the derived type has no table of its own. A plain base
        /// wrapper registered at that address gets a new wrapper that does not replace it.
        /// </summary>
        internal static new CD3D10TEXTURE3D_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D10TEXTURE3D_DESC ret;
            if (global::SpoutDX.D3D10TEXTURE3D_DESC.NativeToManagedMap.TryGetValue(native, out ret) && ret is CD3D10TEXTURE3D_DESC derived)
                return derived;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D10TEXTURE3D_DESC.NativeToManagedMap.TryAdd(native, result);
            return result;
        }

        /// <summary>
        /// Owning copy that is registered in the base class's table, not in a table of its own.
        /// </summary>
        internal static new CD3D10TEXTURE3D_DESC __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new CD3D10TEXTURE3D_DESC(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Registers under the base table so that lookups through either class can find this
        /// wrapper.
        /// </summary>
        private CD3D10TEXTURE3D_DESC(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            global::SpoutDX.D3D10TEXTURE3D_DESC.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// skipVTables is not passed on; the base always receives false. A null pointer leaves
        /// __Instance at zero.
        /// </summary>
        protected CD3D10TEXTURE3D_DESC(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        /// <summary>
        /// Chains with a null pointer so the base stores nothing, then allocates and registers a
        /// fresh block. No native constructor runs on that block, so its bytes are unset.
        /// </summary>
        public CD3D10TEXTURE3D_DESC()
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            global::SpoutDX.D3D10TEXTURE3D_DESC.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The block is allocated and registered first; then the native constructor reads o's block
        /// and writes this one. For example, an o with Width 64 yields a block whose Width is set
        /// by that native call.
        /// </summary>
        public CD3D10TEXTURE3D_DESC(global::SpoutDX.D3D10TEXTURE3D_DESC o)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            global::SpoutDX.D3D10TEXTURE3D_DESC.NativeToManagedMap[__Instance] = this;
            if (ReferenceEquals(o, null))
                throw new global::System.ArgumentNullException("o", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = o.__Instance;
            __Internal.ctor(__Instance, __arg0);
        }

        /// <summary>
        /// Copies bytes directly from the other block instead of going through the native copy
        /// constructor.
        /// </summary>
        public CD3D10TEXTURE3D_DESC(global::SpoutDX.CD3D10TEXTURE3D_DESC _0)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            global::SpoutDX.D3D10TEXTURE3D_DESC.NativeToManagedMap[__Instance] = this;
            *((__Internal*) __Instance) = *((__Internal*) _0.__Instance);
        }

        /// <summary>
        /// Both this finalizer and the base Dispose() pass __ownsNativeInstance as callNativeDtor,
        /// so the native destructor runs only for blocks this wrapper allocated.
        /// </summary>
        ~CD3D10TEXTURE3D_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Order: unregister while the key is valid, run the native destructor on still-allocated
        /// memory, free the block, then clear the field. Freeing before the destructor would hand
        /// released memory to native code.
        /// </summary>
        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            _ = global::SpoutDX.D3D10TEXTURE3D_DESC.NativeToManagedMap.TryRemove(__Instance,
                out _);
            if (callNativeDtor)
                __Internal.dtor(__Instance);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Managed handle over a mapped 3D texture record: a data pointer, a row pitch and a depth
    /// pitch, with the same owning or borrowing rules as the 2D record.
    /// </summary>
    public unsafe class D3D10MAPPED_TEXTURE3D : IDisposable
    {
        /// <summary>
        /// In a 64-bit process the fields fill the 16 bytes exactly: 8 for pData and 4 each for the
        /// two pitches.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct __Internal
        {
            internal global::System.IntPtr pData;

            /// <summary>
            /// Bytes from one row to the next; DepthPitch is the same step between depth slices.
            /// </summary>
            internal uint RowPitch;

            internal uint DepthPitch;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_MAPPED_TEXTURE3D@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// A separate table from the 2D record's, so the same address can map to one wrapper of
        /// each type.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10MAPPED_TEXTURE3D> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10MAPPED_TEXTURE3D>();

        protected bool __ownsNativeInstance;

        internal static D3D10MAPPED_TEXTURE3D __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10MAPPED_TEXTURE3D(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// A zero address returns null instead of a wrapper around nothing.
        /// </summary>
        internal static D3D10MAPPED_TEXTURE3D __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D10MAPPED_TEXTURE3D ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static D3D10MAPPED_TEXTURE3D __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new D3D10MAPPED_TEXTURE3D(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Owning wrapper around a private copy; disposing it frees the copy and leaves the
        /// original value untouched.
        /// </summary>
        private D3D10MAPPED_TEXTURE3D(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D10MAPPED_TEXTURE3D(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D10MAPPED_TEXTURE3D()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The copy gets its own block, but pData in both still addresses the same mapped bytes.
        /// </summary>
        public D3D10MAPPED_TEXTURE3D(global::SpoutDX.D3D10MAPPED_TEXTURE3D _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((__Internal*) __Instance) = *((__Internal*) _0.__Instance);
        }

        ~D3D10MAPPED_TEXTURE3D()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A borrowed block is only unlisted and forgotten here; native code keeps responsibility
        /// for its memory.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            _ = NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Managed handle over a buffer view description whose two fields each have two names.
    /// </summary>
    public unsafe class D3D10BUFFER_SRV : IDisposable
    {
        /// <summary>
        /// Explicit layout overlays names as in a native union: FirstElement and ElementOffset
        /// share bytes 0 to 3, and NumElements and ElementWidth share bytes 4 to 7, for 8 bytes in
        /// all.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        public struct __Internal
        {
            /// <summary>
            /// Writing FirstElement = 5 makes ElementOffset read 5 as well, because both names
            /// cover the same four bytes.
            /// </summary>
            [FieldOffset(0)]
            internal uint FirstElement;

            [FieldOffset(0)]
            internal uint ElementOffset;

            /// <summary>
            /// Same sharing at offset 4: a value written as NumElements reads back through
            /// ElementWidth.
            /// </summary>
            [FieldOffset(4)]
            internal uint NumElements;

            [FieldOffset(4)]
            internal uint ElementWidth;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_BUFFER_SRV@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10BUFFER_SRV> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10BUFFER_SRV>();

        protected bool __ownsNativeInstance;

        internal static D3D10BUFFER_SRV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10BUFFER_SRV(native.ToPointer(), skipVTables);
        }

        internal static D3D10BUFFER_SRV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D10BUFFER_SRV ret;
            // Only wrappers that were registered are found; borrowing wrappers created without
            // saveInstance never appear here.
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static D3D10BUFFER_SRV __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new D3D10BUFFER_SRV(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Copies all 8 bytes, so whichever name of each pair was written survives in the copy.
        /// </summary>
        private D3D10BUFFER_SRV(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D10BUFFER_SRV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D10BUFFER_SRV()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The byte copy carries both union views at once, since they are the same bytes.
        /// </summary>
        public D3D10BUFFER_SRV(global::SpoutDX.D3D10BUFFER_SRV _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((__Internal*) __Instance) = *((__Internal*) _0.__Instance);
        }

        ~D3D10BUFFER_SRV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Safe to reach from both Dispose and the finalizer: whichever runs second sees a zero
        /// __Instance and returns.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            _ = NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Managed handle over the view description of a 1D texture: the range of mip levels the view
    /// exposes.
    /// </summary>
    public unsafe class D3D10TEX1D_SRV : IDisposable
    {
        /// <summary>
        /// Two 4-byte fields, so the 8-byte size leaves no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            /// <summary>
            /// First mip in the view; with MostDetailedMip 2 and MipLevels 3 the view covers mips
            /// 2, 3 and 4.
            /// </summary>
            internal uint MostDetailedMip;

            internal uint MipLevels;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_TEX1D_SRV@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10TEX1D_SRV> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10TEX1D_SRV>();

        protected bool __ownsNativeInstance;

        internal static D3D10TEX1D_SRV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10TEX1D_SRV(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// With saveInstance true, the first wrapper made for an address is the one later lookups
        /// return.
        /// </summary>
        internal static D3D10TEX1D_SRV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D10TEX1D_SRV ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static D3D10TEX1D_SRV __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new D3D10TEX1D_SRV(native, skipVTables);
        }

        /// <summary>
        /// The returned block belongs to whichever constructor receives it; that constructor sets
        /// ownership so Dispose frees it.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Runs after the pointer constructor, so __Instance is already the new block when it is
        /// registered.
        /// </summary>
        private D3D10TEX1D_SRV(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D10TEX1D_SRV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D10TEX1D_SRV()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Independent copy: changing mip fields through one wrapper does not affect the other.
        /// </summary>
        public D3D10TEX1D_SRV(global::SpoutDX.D3D10TEX1D_SRV _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((__Internal*) __Instance) = *((__Internal*) _0.__Instance);
        }

        ~D3D10TEX1D_SRV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// After this runs, __Instance is zero, so reading fields through it would dereference
        /// address zero.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            _ = NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
