/*
 * Wraps native Direct3D 10 buffer and texture description structs from the SpoutDX library as
 * disposable managed objects. Each wrapper holds the address of an unmanaged block laid out like
 * its __Internal struct. A static map links each address to its wrapper, so a native pointer can
 * be turned back into the same managed object. Public constructors allocate the block with
 * Marshal.AllocHGlobal and own it, while wrappers built from an existing pointer only borrow it.
 * The C-prefixed types derive from the plain description types, share their map, and bind native
 * constructors and a destructor that their Dispose runs before freeing.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    /// <summary>
    /// Buffer description wrapper whose native constructors and destructor come from SpoutDX; it
    /// uses the map, __Instance and ownership flag inherited from D3D10BUFFER_DESC.
    /// </summary>
    public unsafe class CD3D10BUFFER_DESC : global::SpoutDX.D3D10BUFFER_DESC, IDisposable
    {
        /// <summary>
        /// Size = 20 fixes the unmanaged block at 20 bytes, and sizeof(__Internal) sizes every
        /// allocation and raw copy in this class, so the field order must match the native struct
        /// exactly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 20)]
        public new struct __Internal
        {
            internal uint ByteWidth;

            internal global::SpoutDX.D3D10USAGE Usage;

            internal uint BindFlags;

            internal uint CPUAccessFlags;

            internal uint MiscFlags;

            /// <summary>
            /// Fills the block at __instance from another buffer description at o; both addresses
            /// must point to live memory of this struct's size.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D10_BUFFER_DESC@@QEAA@AEBUD3D10_BUFFER_DESC@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::System.IntPtr o);

            /// <summary>
            /// The native constructor takes bindFlags before usage, which is not the field order,
            /// so arguments must follow this signature rather than the layout.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D10_BUFFER_DESC@@QEAA@IIW4D3D10_USAGE@@II@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, uint byteWidth, uint bindFlags, global::SpoutDX.D3D10USAGE usage, uint cpuaccessFlags, uint miscFlags);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D10_BUFFER_DESC@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor_1(global::System.IntPtr __instance, global::System.IntPtr _0);

            /// <summary>
            /// Run by Dispose only when callNativeDtor is true, and always before the block is
            /// freed.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1CD3D10_BUFFER_DESC@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);
        }

        /// <summary>
        /// Wraps an existing address without copying it; this class neither marks it owned nor
        /// registers it, unlike the constructors that allocate.
        /// </summary>
        internal static new global::SpoutDX.CD3D10BUFFER_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.CD3D10BUFFER_DESC(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Returns null for a zero address, or the registered wrapper if it is of this derived
        /// type, or else a fresh wrapper. With saveInstance, TryAdd keeps any wrapper already
        /// stored at that address, such as a base-typed one, so the fresh wrapper is returned but
        /// not recorded.
        /// </summary>
        internal static new global::SpoutDX.CD3D10BUFFER_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed) && managed is global::SpoutDX.CD3D10BUFFER_DESC derived)
                return derived;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap.TryAdd(native, result);
            return result;
        }

        /// <summary>
        /// Builds an owning wrapper around a heap copy of the by-value struct, so later changes to
        /// native do not reach the wrapper.
        /// </summary>
        internal static global::SpoutDX.CD3D10BUFFER_DESC __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.CD3D10BUFFER_DESC(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof(__Internal) unmanaged bytes and copies native into them; whoever
        /// receives the pointer must release it with Marshal.FreeHGlobal, which Dispose does once
        /// __ownsNativeInstance is set.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained pointer constructor runs first, so __Instance already holds the copied block
        /// when this body marks it owned and registers it.
        /// </summary>
        private CD3D10BUFFER_DESC(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The public constructors call this with null and then assign __Instance themselves.
        /// </summary>
        protected CD3D10BUFFER_DESC(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        /// <summary>
        /// Registers the new block under its address so __GetOrCreateInstance returns this same
        /// wrapper for it later.
        /// </summary>
        public CD3D10BUFFER_DESC()
            : this((void*) null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Fills the new owned block by passing o's address to the native constructor; o may be any
        /// D3D10BUFFER_DESC wrapper, and null is rejected because the native parameter is a C++
        /// reference.
        /// </summary>
        public CD3D10BUFFER_DESC(global::SpoutDX.D3D10BUFFER_DESC o)
            : this((void*) null, false)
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
        /// Allocates and registers an owned block, then has the native constructor write the five
        /// values into it.
        /// </summary>
        public CD3D10BUFFER_DESC(uint byteWidth, uint bindFlags, global::SpoutDX.D3D10USAGE usage, uint cpuaccessFlags, uint miscFlags)
            : this((void*) null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance, byteWidth, bindFlags, usage, cpuaccessFlags, miscFlags);
        }

        /// <summary>
        /// Copies the whole block byte for byte from _0 instead of calling the native copy
        /// constructor, so the result owns separate memory with equal fields; _0 must not be
        /// disposed yet, since its __Instance would then be zero.
        /// </summary>
        public CD3D10BUFFER_DESC(global::SpoutDX.CD3D10BUFFER_DESC _0)
            : this((void*) null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((__Internal*) __Instance) = *((__Internal*) _0.__Instance);
        }

        /// <summary>
        /// Because callNativeDtor follows __ownsNativeInstance, the finalizer runs the destructor
        /// only on blocks this wrapper allocated.
        /// </summary>
        ~CD3D10BUFFER_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// A zero __Instance means already disposed or never attached, so repeated calls return at
        /// once. The steps run in order: the map entry is removed while the address is still a
        /// valid key, the destructor runs on live memory, the owned block is freed, and __Instance
        /// is zeroed last so no later call touches freed memory. The disposing flag does not change
        /// what happens.
        /// </summary>
        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (callNativeDtor)
                __Internal.dtor(__Instance);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }


    /// <summary>
    /// Base wrapper for a one-dimensional texture description; it holds the static map and the
    /// ownership flag that CD3D10TEXTURE1D_DESC inherits.
    /// </summary>
    public unsafe class D3D10TEXTURE1D_DESC : IDisposable
    {
        /// <summary>
        /// 32 bytes for eight fields in native order; sizeof(__Internal) sizes every allocation in
        /// this class.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 32)]
        public struct __Internal
        {
            internal uint Width;

            internal uint MipLevels;

            internal uint ArraySize;

            internal global::SpoutDX.DXGI_FORMAT Format;

            internal global::SpoutDX.D3D10USAGE Usage;

            internal uint BindFlags;

            internal uint CPUAccessFlags;

            internal uint MiscFlags;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_TEXTURE1D_DESC@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Zero after Dispose, or when the wrapper was built from a null pointer.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Static and keyed by native address, so one map serves this type and
        /// CD3D10TEXTURE1D_DESC; Dispose removes the entry.
        /// </summary>
        internal static readonly ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D10TEXTURE1D_DESC> NativeToManagedMap =
            new ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D10TEXTURE1D_DESC>();

        /// <summary>
        /// True only when this wrapper allocated the block; it decides whether Dispose frees the
        /// memory and whether the derived destructor runs.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Non-owning, unregistered wrapper over an existing address.
        /// </summary>
        internal static global::SpoutDX.D3D10TEXTURE1D_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEXTURE1D_DESC(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Returns whatever wrapper is registered at the address, derived instances included. On a
        /// miss it creates a non-owning wrapper and, if saveInstance is set, stores it with the
        /// indexer.
        /// </summary>
        internal static global::SpoutDX.D3D10TEXTURE1D_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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
        /// Owning wrapper over a heap copy of the by-value struct.
        /// </summary>
        internal static global::SpoutDX.D3D10TEXTURE1D_DESC __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEXTURE1D_DESC(native, skipVTables);
        }

        /// <summary>
        /// Ownership of the returned block passes to the private constructor that calls this.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained constructor sets __Instance to the copy before this body marks it owned and
        /// registers it.
        /// </summary>
        private D3D10TEXTURE1D_DESC(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero, so Dispose treats the object as empty; a
        /// non-null one is wrapped but neither owned nor registered.
        /// </summary>
        protected D3D10TEXTURE1D_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Owned, registered block of sizeof(__Internal) bytes.
        /// </summary>
        public D3D10TEXTURE1D_DESC()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Byte-for-byte copy into a newly owned block; the source keeps its own memory.
        /// </summary>
        public D3D10TEXTURE1D_DESC(global::SpoutDX.D3D10TEXTURE1D_DESC _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((__Internal*) __Instance) = *((__Internal*) _0.__Instance);
        }

        ~D3D10TEXTURE1D_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Passes __ownsNativeInstance as callNativeDtor, then suppresses the finalizer so the
        /// block is not released a second time. On a derived instance the virtual call reaches its
        /// override, which also runs the native destructor.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees only owned memory. This type binds no destructor, so callNativeDtor matters only
        /// in overrides. Zeroing __Instance makes later calls return early.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }


    /// <summary>
    /// Adds native constructors and a destructor to the base; it uses the base NativeToManagedMap,
    /// so its entries share the base-typed dictionary.
    /// </summary>
    public unsafe class CD3D10TEXTURE1D_DESC : global::SpoutDX.D3D10TEXTURE1D_DESC, IDisposable
    {
        /// <summary>
        /// Same 32-byte layout as the base struct, so either wrapper's block can be read or copied
        /// through this struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 32)]
        public new struct __Internal
        {
            internal uint Width;

            internal uint MipLevels;

            internal uint ArraySize;

            internal global::SpoutDX.DXGI_FORMAT Format;

            internal global::SpoutDX.D3D10USAGE Usage;

            internal uint BindFlags;

            internal uint CPUAccessFlags;

            internal uint MiscFlags;

            /// <summary>
            /// Fills the block at __instance from a base-typed description at o.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D10_TEXTURE1D_DESC@@QEAA@AEBUD3D10_TEXTURE1D_DESC@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::System.IntPtr o);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D10_TEXTURE1D_DESC@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor_1(global::System.IntPtr __instance, global::System.IntPtr _0);

            /// <summary>
            /// Called from Dispose on the still-allocated block before it is freed.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1CD3D10_TEXTURE1D_DESC@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);
        }

        /// <summary>
        /// Non-owning wrapper; Dispose on it neither runs the destructor nor frees the memory.
        /// </summary>
        internal static new global::SpoutDX.CD3D10TEXTURE1D_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.CD3D10TEXTURE1D_DESC(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// The shared map stores base-typed wrappers. A plain D3D10TEXTURE1D_DESC registered at the
        /// same address gets a new wrapper that does not replace that registration.
        /// </summary>
        internal static new global::SpoutDX.CD3D10TEXTURE1D_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            // A zero address yields null without touching the map.
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed) && managed is global::SpoutDX.CD3D10TEXTURE1D_DESC derived)
                return derived;
            // Reached on a miss or when the stored wrapper is base-typed.
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap.TryAdd(native, result);
            return result;
        }

        internal static global::SpoutDX.CD3D10TEXTURE1D_DESC __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.CD3D10TEXTURE1D_DESC(native, skipVTables);
        }

        /// <summary>
        /// The returned block belongs to the private constructor that calls this.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Marks the copied block owned and registers it once the chained constructor has set
        /// __Instance.
        /// </summary>
        private CD3D10TEXTURE1D_DESC(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Passing false for skipVTables, the base stores the pointer, or leaves __Instance zero
        /// for null.
        /// </summary>
        protected CD3D10TEXTURE1D_DESC(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        /// <summary>
        /// Owned, registered block of sizeof(__Internal) bytes.
        /// </summary>
        public CD3D10TEXTURE1D_DESC()
            : this((void*) null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Fills the owned block through the native constructor from o's address; null is rejected
        /// because the native parameter is a C++ reference.
        /// </summary>
        public CD3D10TEXTURE1D_DESC(global::SpoutDX.D3D10TEXTURE1D_DESC o)
            : this((void*) null, false)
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
        /// Raw copy of _0's block into new owned memory, without calling the native copy
        /// constructor.
        /// </summary>
        public CD3D10TEXTURE1D_DESC(global::SpoutDX.CD3D10TEXTURE1D_DESC _0)
            : this((void*) null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((__Internal*) __Instance) = *((__Internal*) _0.__Instance);
        }

        /// <summary>
        /// The native destructor runs here only for blocks this wrapper owns.
        /// </summary>
        ~CD3D10TEXTURE1D_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// The destructor runs on the still-allocated block before FreeHGlobal; swapping those
        /// steps would run it on freed memory. Zeroing __Instance last makes repeat calls return
        /// early.
        /// </summary>
        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (callNativeDtor)
                __Internal.dtor(__Instance);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }


    /// <summary>
    /// Derived wrapper for a two-dimensional texture description with bound native constructors and
    /// destructor.
    /// </summary>
    public unsafe class CD3D10TEXTURE2D_DESC : global::SpoutDX.D3D10TEXTURE2D_DESC, IDisposable
    {
        /// <summary>
        /// 44 bytes, with the sample description embedded by value, so raw copies duplicate it
        /// without a separate allocation.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 44)]
        public new struct __Internal
        {
            internal uint Width;

            internal uint Height;

            internal uint MipLevels;

            internal uint ArraySize;

            internal global::SpoutDX.DXGI_FORMAT Format;

            internal global::SpoutDX.DXGI_SAMPLE_DESC.__Internal SampleDesc;

            internal global::SpoutDX.D3D10USAGE Usage;

            internal uint BindFlags;

            internal uint CPUAccessFlags;

            internal uint MiscFlags;

            /// <summary>
            /// Fills the block at __instance from a base-typed description at o.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D10_TEXTURE2D_DESC@@QEAA@AEBUD3D10_TEXTURE2D_DESC@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::System.IntPtr o);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D10_TEXTURE2D_DESC@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor_1(global::System.IntPtr __instance, global::System.IntPtr _0);

            /// <summary>
            /// Called from Dispose before the owned block is freed.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1CD3D10_TEXTURE2D_DESC@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);
        }

        /// <summary>
        /// Non-owning, unregistered wrapper over an existing address.
        /// </summary>
        internal static new global::SpoutDX.CD3D10TEXTURE2D_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.CD3D10TEXTURE2D_DESC(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Returns null for zero, or a registered wrapper of this derived type. Otherwise it
        /// returns a fresh wrapper; TryAdd leaves any existing entry, such as a base-typed one, in
        /// place.
        /// </summary>
        internal static new global::SpoutDX.CD3D10TEXTURE2D_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed) && managed is global::SpoutDX.CD3D10TEXTURE2D_DESC derived)
                return derived;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap.TryAdd(native, result);
            return result;
        }

        /// <summary>
        /// Owning wrapper over a heap copy of the by-value struct.
        /// </summary>
        internal static global::SpoutDX.CD3D10TEXTURE2D_DESC __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.CD3D10TEXTURE2D_DESC(native, skipVTables);
        }

        /// <summary>
        /// The caller takes ownership of the returned block.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Owns and registers the copy once the chained constructor has stored it.
        /// </summary>
        private CD3D10TEXTURE2D_DESC(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected CD3D10TEXTURE2D_DESC(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        /// <summary>
        /// Owned, registered block of sizeof(__Internal) bytes.
        /// </summary>
        public CD3D10TEXTURE2D_DESC()
            : this((void*) null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Fills the owned block through the native constructor from o's address; null is rejected
        /// because the native side takes a C++ reference.
        /// </summary>
        public CD3D10TEXTURE2D_DESC(global::SpoutDX.D3D10TEXTURE2D_DESC o)
            : this((void*) null, false)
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
        /// Byte-for-byte copy of all 44 bytes, nested sample description included, into new owned
        /// memory.
        /// </summary>
        public CD3D10TEXTURE2D_DESC(global::SpoutDX.CD3D10TEXTURE2D_DESC _0)
            : this((void*) null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((__Internal*) __Instance) = *((__Internal*) _0.__Instance);
        }

        /// <summary>
        /// The native destructor runs here only for owned blocks.
        /// </summary>
        ~CD3D10TEXTURE2D_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Removes the entry, runs the destructor if asked, frees owned memory, then zeroes
        /// __Instance, in that order.
        /// </summary>
        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (callNativeDtor)
                __Internal.dtor(__Instance);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }


    /// <summary>
    /// Base wrapper for a two-dimensional texture description; it holds the map and ownership flag
    /// used by CD3D10TEXTURE2D_DESC.
    /// </summary>
    public unsafe class D3D10TEXTURE2D_DESC : IDisposable
    {
        /// <summary>
        /// Must match the derived struct's 44-byte layout, since both wrappers share blocks and raw
        /// copies.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 44)]
        public struct __Internal
        {
            internal uint Width;

            internal uint Height;

            internal uint MipLevels;

            internal uint ArraySize;

            internal global::SpoutDX.DXGI_FORMAT Format;

            internal global::SpoutDX.DXGI_SAMPLE_DESC.__Internal SampleDesc;

            internal global::SpoutDX.D3D10USAGE Usage;

            internal uint BindFlags;

            internal uint CPUAccessFlags;

            internal uint MiscFlags;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_TEXTURE2D_DESC@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// One static map for this type and its derived wrapper, keyed by native address.
        /// </summary>
        internal static readonly ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D10TEXTURE2D_DESC> NativeToManagedMap =
            new ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D10TEXTURE2D_DESC>();

        /// <summary>
        /// Set only by the allocating constructors.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.D3D10TEXTURE2D_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEXTURE2D_DESC(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Returns any registered wrapper, derived ones included; on a miss it creates a non-owning
        /// wrapper and records it only when saveInstance is set.
        /// </summary>
        internal static global::SpoutDX.D3D10TEXTURE2D_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static global::SpoutDX.D3D10TEXTURE2D_DESC __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEXTURE2D_DESC(native, skipVTables);
        }

        /// <summary>
        /// The caller takes ownership of the returned block.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D10TEXTURE2D_DESC(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero; otherwise the address is wrapped but not owned
        /// or registered.
        /// </summary>
        protected D3D10TEXTURE2D_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D10TEXTURE2D_DESC()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies the source block byte for byte into newly owned memory.
        /// </summary>
        public D3D10TEXTURE2D_DESC(global::SpoutDX.D3D10TEXTURE2D_DESC _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((__Internal*) __Instance) = *((__Internal*) _0.__Instance);
        }

        ~D3D10TEXTURE2D_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Suppressing the finalizer after disposal keeps the block from being freed twice.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees only owned memory and ignores callNativeDtor, since no destructor is bound for
        /// this type; overrides act on it.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }
}
