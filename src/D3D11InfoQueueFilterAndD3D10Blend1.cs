/*
 * Keeps descriptor structs in unmanaged memory so managed code can allocate, copy, share and free
 * them by address. Each of the five IDisposable classes stores its address in __Instance. A nested
 * sequential __Internal struct, whose Size attribute fixes its length, describes the bytes. Each
 * class records its wrappers in its own static NativeToManagedMap, keyed by that address. Public
 * constructors allocate and own their block, while __GetOrCreateInstance adopts an outside pointer
 * without owning it. Dispose or the finalizer unregisters the address and frees the block only
 * when owned, and a separate static class reads and writes pointer-sized native variables in
 * place.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using SpoutDX;

namespace SpoutDX
{
    /// <summary>
    /// Wraps one 48-byte block shaped like __Internal. The arrays its pointer fields refer to live
    /// elsewhere, and this class neither allocates nor frees them.
    /// </summary>
    public unsafe class D3D11INFO_QUEUE_FILTER_DESC : IDisposable
    {
        /// <summary>
        /// Size = 48 follows from sequential layout with 8-byte pointers: each 4-byte count is
        /// followed by 4 bytes of padding so the next pointer is 8-aligned, giving three 16-byte
        /// count/pointer pairs.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 48)]
        public struct __Internal
        {
            /// <summary>
            /// Binds an export of the SpoutDX library, called with the C calling convention, that
            /// takes a destination address and a source address. SuppressUnmanagedCodeSecurity
            /// skips the runtime security stack walk on each call.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_INFO_QUEUE_FILTER_DESC@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            internal uint NumCategories;

            /// <summary>
            /// Every struct copy below copies this pointer as a plain address, so two wrappers can
            /// end up referring to the same category array.
            /// </summary>
            internal global::SpoutDX.D3D11MESSAGE_CATEGORY* pCategoryList;

            internal uint NumSeverities;

            internal global::SpoutDX.D3D11MESSAGE_SEVERITY* pSeverityList;

            internal uint NumIDs;

            internal global::SpoutDX.D3D11MESSAGE_ID* pIDList;
        }

        /// <summary>
        /// Address of the unmanaged block. IntPtr.Zero means either a null pointer was given or the
        /// wrapper is already disposed, and Dispose treats zero as its finished marker.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only when this wrapper allocated the block with AllocHGlobal, either directly or
        /// through __CopyValue. This flag alone decides whether Dispose frees the block.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing address without copying, owning or registering it, so the caller stays
        /// responsible for that memory's lifetime.
        /// </summary>
        internal static D3D11INFO_QUEUE_FILTER_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11INFO_QUEUE_FILTER_DESC((void*) native, skipVTables);
        }

        /// <summary>
        /// Returns the wrapper already registered for native if there is one. Otherwise it builds a
        /// non-owning wrapper and records it only when saveInstance is true, and zero yields null.
        /// Example: two calls with the same unregistered pointer and saveInstance false return two
        /// distinct wrappers, because neither call records anything.
        /// </summary>
        internal static global::SpoutDX.D3D11INFO_QUEUE_FILTER_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11INFO_QUEUE_FILTER_DESC managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;
            managed = __CreateInstance(native, skipVTables);
            // The indexer overwrites any entry stored for this address by another thread between
            // the lookup above and this line.
            if (saveInstance)
                NativeToManagedMap[native] = managed;

            return managed;
        }

        /// <summary>
        /// Takes the struct by value and hands it to the private constructor, which copies it into
        /// fresh memory that the new wrapper owns.
        /// </summary>
        internal static D3D11INFO_QUEUE_FILTER_DESC __CreateInstance(D3D11INFO_QUEUE_FILTER_DESC.__Internal native, bool skipVTables = false)
        {
            return new D3D11INFO_QUEUE_FILTER_DESC(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof(__Internal) bytes and writes the struct's bits there, copying pointer
        /// fields as addresses rather than the data behind them. The block must later be released
        /// with Marshal.FreeHGlobal, which Dispose does because the calling constructor marks the
        /// wrapper as owning.
        /// </summary>
        private static void* __CopyValue(D3D11INFO_QUEUE_FILTER_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11INFO_QUEUE_FILTER_DESC.__Internal));
            *(global::SpoutDX.D3D11INFO_QUEUE_FILTER_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor first, so __Instance is already set when ownership is
        /// taken and the address is registered.
        /// </summary>
        private D3D11INFO_QUEUE_FILTER_DESC(global::SpoutDX.D3D11INFO_QUEUE_FILTER_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero. Such a wrapper holds no memory, and its
        /// Dispose returns at once.
        /// </summary>
        protected D3D11INFO_QUEUE_FILTER_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Marshal.AllocHGlobal does not zero memory, so every field holds arbitrary bytes until
        /// written. The static map entry keeps this object reachable, so its finalizer cannot run
        /// while registered; Dispose is what frees the block.
        /// </summary>
        public D3D11INFO_QUEUE_FILTER_DESC()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11INFO_QUEUE_FILTER_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Makes a separately owned copy of _0's bytes, which leaves the array pointers shared with
        /// _0. _0 must be non-null and still hold a nonzero __Instance, since its block is read
        /// directly.
        /// </summary>
        public D3D11INFO_QUEUE_FILTER_DESC(global::SpoutDX.D3D11INFO_QUEUE_FILTER_DESC _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11INFO_QUEUE_FILTER_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11INFO_QUEUE_FILTER_DESC.__Internal*) __Instance) = *((global::SpoutDX.D3D11INFO_QUEUE_FILTER_DESC.__Internal*) _0.__Instance);
        }

        #region Dispose

        /// <summary>
        /// Runs only once the object is unreachable, which for a registered wrapper means after its
        /// map entry is gone. It takes the same path as an explicit Dispose call.
        /// </summary>
        ~D3D11INFO_QUEUE_FILTER_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Finalization is suppressed after the cleanup so the block is not processed again. A
        /// second Dispose call does nothing, because __Instance is already zero.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Removes the map entry stored under this address, which may belong to another wrapper
        /// saved for the same pointer, not necessarily this one. The block is freed only if this
        /// wrapper owns it. __Instance is zeroed last so that later calls return early.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11INFO_QUEUE_FILTER_DESC __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        #endregion

        /// <summary>
        /// Shared across threads, including the finalizer thread, hence the concurrent dictionary.
        /// Its entries hold strong references to the wrappers.
        /// </summary>
        internal readonly static global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11INFO_QUEUE_FILTER_DESC> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11INFO_QUEUE_FILTER_DESC>();
    }

    /// <summary>
    /// Uses the same ownership scheme as D3D11INFO_QUEUE_FILTER_DESC, over a block that holds two
    /// such descriptors inline.
    /// </summary>
    public unsafe class D3D11INFO_QUEUE_FILTER : IDisposable
    {
        /// <summary>
        /// 96 bytes is two 48-byte D3D11INFO_QUEUE_FILTER_DESC.__Internal values placed back to
        /// back, with AllowList at offset 0 and DenyList at offset 48.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 96)]
        public struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_INFO_QUEUE_FILTER@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            /// <summary>
            /// Embedded by value, so copying the filter copies both lists' counts and pointers, but
            /// not the arrays behind them.
            /// </summary>
            internal global::SpoutDX.D3D11INFO_QUEUE_FILTER_DESC.__Internal AllowList;

            internal global::SpoutDX.D3D11INFO_QUEUE_FILTER_DESC.__Internal DenyList;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static D3D11INFO_QUEUE_FILTER __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11INFO_QUEUE_FILTER((void*) native, skipVTables);
        }

        /// <summary>
        /// Each class keeps its own map, so a filter and a descriptor wrapper can both be
        /// registered at one address. For example, a filter and its AllowList both start at offset
        /// 0.
        /// </summary>
        internal static global::SpoutDX.D3D11INFO_QUEUE_FILTER __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11INFO_QUEUE_FILTER managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;
            managed = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = managed;

            return managed;
        }

        internal static D3D11INFO_QUEUE_FILTER __CreateInstance(D3D11INFO_QUEUE_FILTER.__Internal native, bool skipVTables = false)
        {
            return new D3D11INFO_QUEUE_FILTER(native, skipVTables);
        }

        /// <summary>
        /// Copies all 96 bytes in one struct assignment into a block the new wrapper will own.
        /// </summary>
        private static void* __CopyValue(D3D11INFO_QUEUE_FILTER.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11INFO_QUEUE_FILTER.__Internal));
            *(global::SpoutDX.D3D11INFO_QUEUE_FILTER.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11INFO_QUEUE_FILTER(global::SpoutDX.D3D11INFO_QUEUE_FILTER.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11INFO_QUEUE_FILTER(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// The new 96-byte block starts with arbitrary contents, so both lists' counts and pointers
        /// are meaningless until written.
        /// </summary>
        public D3D11INFO_QUEUE_FILTER()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11INFO_QUEUE_FILTER.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Duplicates _0's 96 bytes, so both filters afterwards point at the same underlying
        /// arrays.
        /// </summary>
        public D3D11INFO_QUEUE_FILTER(global::SpoutDX.D3D11INFO_QUEUE_FILTER _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11INFO_QUEUE_FILTER.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11INFO_QUEUE_FILTER.__Internal*) __Instance) = *((global::SpoutDX.D3D11INFO_QUEUE_FILTER.__Internal*) _0.__Instance);
        }

        #region Dispose

        ~D3D11INFO_QUEUE_FILTER()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases only the 96-byte block. Arrays referenced by AllowList or DenyList are left to
        /// whoever supplied them.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11INFO_QUEUE_FILTER __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        #endregion

        /// <summary>
        /// Separate from the descriptor map, so a lookup here returns only D3D11INFO_QUEUE_FILTER
        /// wrappers.
        /// </summary>
        internal readonly static global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11INFO_QUEUE_FILTER> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11INFO_QUEUE_FILTER>();
    }

    /// <summary>
    /// Static accessors over pointer-sized native variables whose addresses come from
    /// __Symbols.SpoutDX. Nothing is cached, so every get reads the current native value.
    /// </summary>
    public unsafe class d3d11sdklayers
    {
        /// <summary>
        /// The getter dereferences the symbol's address as an IntPtr, and the setter overwrites
        /// that native variable in place, where native code reading it sees the new value.
        /// </summary>
        public static IntPtr MIDL_itfD3d11sdklayers0000_0000V0_0CIfspec { get => *(IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11sdklayers_0000_0000_v0_0_c_ifspec; set => *(IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11sdklayers_0000_0000_v0_0_c_ifspec = value; }

        public static IntPtr MIDL_itfD3d11sdklayers0000_0000V0_0SIfspec { get => *(IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11sdklayers_0000_0000_v0_0_s_ifspec; set => *(IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11sdklayers_0000_0000_v0_0_s_ifspec = value; }

        public static IntPtr MIDL_itfD3d11sdklayers0000_0001V0_0CIfspec { get => *(IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11sdklayers_0000_0001_v0_0_c_ifspec; set => *(IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11sdklayers_0000_0001_v0_0_c_ifspec = value; }

        public static IntPtr MIDL_itfD3d11sdklayers0000_0001V0_0SIfspec { get => *(IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11sdklayers_0000_0001_v0_0_s_ifspec; set => *(IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11sdklayers_0000_0001_v0_0_s_ifspec = value; }

        public static IntPtr MIDL_itfD3d11sdklayers0000_0002V0_0CIfspec { get => *(IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11sdklayers_0000_0002_v0_0_c_ifspec; set => *(IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11sdklayers_0000_0002_v0_0_c_ifspec = value; }

        public static IntPtr MIDL_itfD3d11sdklayers0000_0002V0_0SIfspec { get => *(IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11sdklayers_0000_0002_v0_0_s_ifspec; set => *(IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11sdklayers_0000_0002_v0_0_s_ifspec = value; }

        public static IntPtr MIDL_itfD3d11sdklayers0000_0005V0_0CIfspec { get => *(IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11sdklayers_0000_0005_v0_0_c_ifspec; set => *(IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11sdklayers_0000_0005_v0_0_c_ifspec = value; }

        public static IntPtr MIDL_itfD3d11sdklayers0000_0005V0_0SIfspec { get => *(IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11sdklayers_0000_0005_v0_0_s_ifspec; set => *(IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11sdklayers_0000_0005_v0_0_s_ifspec = value; }

        public static IntPtr MIDL_itfD3d11sdklayers0000_0006V0_0CIfspec { get => *(IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11sdklayers_0000_0006_v0_0_c_ifspec; set => *(IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11sdklayers_0000_0006_v0_0_c_ifspec = value; }

        /// <summary>
        /// As with the other properties, the setter writes through an address taken from
        /// __Symbols.SpoutDX, so that address must point at writable memory of at least pointer
        /// size.
        /// </summary>
        public static IntPtr MIDL_itfD3d11sdklayers0000_0006V0_0SIfspec { get => *(IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11sdklayers_0000_0006_v0_0_s_ifspec; set => *(IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11sdklayers_0000_0006_v0_0_s_ifspec = value; }
    }

    /// <summary>
    /// Uses the same ownership pattern over a 32-byte block of blend settings.
    /// </summary>
    public unsafe class D3D10RENDER_TARGET_BLEND_DESC1 : IDisposable
    {
        /// <summary>
        /// Size = 32 fixes sizeof(__Internal), which allocation and copying rely on, regardless of
        /// how the enum fields pack.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 32)]
        public struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_RENDER_TARGET_BLEND_DESC1@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            /// <summary>
            /// Stored as a 4-byte int rather than a managed bool, so the field's width is fixed in
            /// the layout.
            /// </summary>
            internal int BlendEnable;

            internal global::SpoutDX.D3D10BLEND SrcBlend;

            internal global::SpoutDX.D3D10BLEND DestBlend;

            internal global::SpoutDX.D3D10BLEND_OP BlendOp;

            internal global::SpoutDX.D3D10BLEND SrcBlendAlpha;

            internal global::SpoutDX.D3D10BLEND DestBlendAlpha;

            internal global::SpoutDX.D3D10BLEND_OP BlendOpAlpha;

            /// <summary>
            /// A single byte after the enum fields. Any bytes between it and the 32-byte end are
            /// padding, and they are copied along with everything else.
            /// </summary>
            internal byte RenderTargetWriteMask;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static D3D10RENDER_TARGET_BLEND_DESC1 __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10RENDER_TARGET_BLEND_DESC1((void*) native, skipVTables);
        }

        /// <summary>
        /// Returns the same registered wrapper for a saved address; otherwise it returns a new
        /// non-owning view over that memory.
        /// </summary>
        internal static global::SpoutDX.D3D10RENDER_TARGET_BLEND_DESC1 __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D10RENDER_TARGET_BLEND_DESC1 managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;
            managed = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = managed;

            return managed;
        }

        internal static D3D10RENDER_TARGET_BLEND_DESC1 __CreateInstance(D3D10RENDER_TARGET_BLEND_DESC1.__Internal native, bool skipVTables = false)
        {
            return new D3D10RENDER_TARGET_BLEND_DESC1(native, skipVTables);
        }

        private static void* __CopyValue(D3D10RENDER_TARGET_BLEND_DESC1.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10RENDER_TARGET_BLEND_DESC1.__Internal));
            *(global::SpoutDX.D3D10RENDER_TARGET_BLEND_DESC1.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D10RENDER_TARGET_BLEND_DESC1(global::SpoutDX.D3D10RENDER_TARGET_BLEND_DESC1.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D10RENDER_TARGET_BLEND_DESC1(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D10RENDER_TARGET_BLEND_DESC1()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10RENDER_TARGET_BLEND_DESC1.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies all 32 bytes of _0, padding included, into a newly owned block.
        /// </summary>
        public D3D10RENDER_TARGET_BLEND_DESC1(global::SpoutDX.D3D10RENDER_TARGET_BLEND_DESC1 _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10RENDER_TARGET_BLEND_DESC1.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D10RENDER_TARGET_BLEND_DESC1.__Internal*) __Instance) = *((global::SpoutDX.D3D10RENDER_TARGET_BLEND_DESC1.__Internal*) _0.__Instance);
        }

        #region Dispose

        ~D3D10RENDER_TARGET_BLEND_DESC1()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Freeing happens only for owned blocks, so a wrapper over memory inside some larger
        /// structure never releases that memory.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10RENDER_TARGET_BLEND_DESC1 __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        #endregion

        /// <summary>
        /// Keyed by block address. An entry stays until Dispose removes it, and that keeps its
        /// wrapper alive.
        /// </summary>
        internal readonly static global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D10RENDER_TARGET_BLEND_DESC1> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D10RENDER_TARGET_BLEND_DESC1>();
    }

    /// <summary>
    /// Uses the same pattern over a 264-byte block: two ints followed by a 256-byte inline buffer.
    /// </summary>
    public unsafe class D3D10BLEND_DESC1 : IDisposable
    {
        /// <summary>
        /// 264 = 4 (AlphaToCoverageEnable) + 4 (IndependentBlendEnable) + 256 (RenderTarget). No
        /// padding is needed because the buffer is byte-aligned.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 264)]
        public struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_BLEND_DESC1@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            internal int AlphaToCoverageEnable;

            internal int IndependentBlendEnable;

            /// <summary>
            /// Declares 256 bytes of inline storage of which only the first byte is named; the rest
            /// is reached by pointer arithmetic from FixedElementField. 256 is eight times the
            /// 32-byte size of D3D10RENDER_TARGET_BLEND_DESC1.__Internal.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Size = 256)]
            [global::System.Runtime.CompilerServices.UnsafeValueType]
            public struct __Internal_RenderTarget_e__FixedBuffer
            {
                public byte FixedElementField;
            }

            /// <summary>
            /// Copied in full with the enclosing struct, so every struct copy duplicates all 256
            /// bytes rather than sharing them.
            /// </summary>
            internal global::SpoutDX.D3D10BLEND_DESC1.__Internal.__Internal_RenderTarget_e__FixedBuffer RenderTarget;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static D3D10BLEND_DESC1 __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10BLEND_DESC1((void*) native, skipVTables);
        }

        /// <summary>
        /// A zero address gives null, and a registered address gives its existing wrapper, so
        /// identity holds only for saved addresses.
        /// </summary>
        internal static global::SpoutDX.D3D10BLEND_DESC1 __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D10BLEND_DESC1 managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;
            managed = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = managed;

            return managed;
        }

        internal static D3D10BLEND_DESC1 __CreateInstance(D3D10BLEND_DESC1.__Internal native, bool skipVTables = false)
        {
            return new D3D10BLEND_DESC1(native, skipVTables);
        }

        /// <summary>
        /// A single struct assignment copies 264 bytes, including the whole RenderTarget buffer,
        /// into newly allocated memory.
        /// </summary>
        private static void* __CopyValue(D3D10BLEND_DESC1.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10BLEND_DESC1.__Internal));
            *(global::SpoutDX.D3D10BLEND_DESC1.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D10BLEND_DESC1(global::SpoutDX.D3D10BLEND_DESC1.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D10BLEND_DESC1(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D10BLEND_DESC1()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10BLEND_DESC1.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The copy is fully independent of _0, because this struct has no pointer fields and all
        /// of its data is inline.
        /// </summary>
        public D3D10BLEND_DESC1(global::SpoutDX.D3D10BLEND_DESC1 _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10BLEND_DESC1.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D10BLEND_DESC1.__Internal*) __Instance) = *((global::SpoutDX.D3D10BLEND_DESC1.__Internal*) _0.__Instance);
        }

        #region Dispose

        ~D3D10BLEND_DESC1()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Zeroing __Instance after the free is what keeps a repeated Dispose or a later finalizer
        /// run from freeing the block twice.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10BLEND_DESC1 __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        #endregion

        /// <summary>
        /// Holds only D3D10BLEND_DESC1 wrappers, separate from the render-target map, even though
        /// the two blocks can share a starting address.
        /// </summary>
        internal readonly static global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D10BLEND_DESC1> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D10BLEND_DESC1>();
    }

    /// <summary>
    /// Uses the same ownership pattern over a 16-byte block of four unsigned counts.
    /// </summary>
    public unsafe class D3D10TEXCUBE_ARRAY_SRV1 : IDisposable
    {
        /// <summary>
        /// 16 bytes is four 4-byte uints with no padding, matching the Size attribute exactly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_TEXCUBE_ARRAY_SRV1@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            internal uint MostDetailedMip;

            internal uint MipLevels;

            internal uint First2DArrayFace;

            internal uint NumCubes;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static D3D10TEXCUBE_ARRAY_SRV1 __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10TEXCUBE_ARRAY_SRV1((void*) native, skipVTables);
        }

        /// <summary>
        /// Non-owning wrappers made here are never freed by Dispose, so the caller must keep the
        /// memory valid while any such wrapper is in use.
        /// </summary>
        internal static global::SpoutDX.D3D10TEXCUBE_ARRAY_SRV1 __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D10TEXCUBE_ARRAY_SRV1 managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;
            managed = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = managed;

            return managed;
        }

        internal static D3D10TEXCUBE_ARRAY_SRV1 __CreateInstance(D3D10TEXCUBE_ARRAY_SRV1.__Internal native, bool skipVTables = false)
        {
            return new D3D10TEXCUBE_ARRAY_SRV1(native, skipVTables);
        }

        private static void* __CopyValue(D3D10TEXCUBE_ARRAY_SRV1.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10TEXCUBE_ARRAY_SRV1.__Internal));
            *(global::SpoutDX.D3D10TEXCUBE_ARRAY_SRV1.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Copies the 16 bytes, marks the block as owned and registers it, so only Dispose will
        /// free it.
        /// </summary>
        private D3D10TEXCUBE_ARRAY_SRV1(global::SpoutDX.D3D10TEXCUBE_ARRAY_SRV1.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D10TEXCUBE_ARRAY_SRV1(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D10TEXCUBE_ARRAY_SRV1()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10TEXCUBE_ARRAY_SRV1.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies all four counts from _0 into a newly owned block. Later writes through either
        /// wrapper do not affect the other.
        /// </summary>
        public D3D10TEXCUBE_ARRAY_SRV1(global::SpoutDX.D3D10TEXCUBE_ARRAY_SRV1 _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10TEXCUBE_ARRAY_SRV1.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D10TEXCUBE_ARRAY_SRV1.__Internal*) __Instance) = *((global::SpoutDX.D3D10TEXCUBE_ARRAY_SRV1.__Internal*) _0.__Instance);
        }

        #region Dispose

        ~D3D10TEXCUBE_ARRAY_SRV1()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns early for zero, so calling it again or on a wrapper built from a null pointer is
        /// harmless.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10TEXCUBE_ARRAY_SRV1 __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        #endregion

        /// <summary>
        /// Shared static registry for this class. Entries added by constructors last until the
        /// matching Dispose call.
        /// </summary>
        internal readonly static global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D10TEXCUBE_ARRAY_SRV1> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D10TEXCUBE_ARRAY_SRV1>();
    }
}
