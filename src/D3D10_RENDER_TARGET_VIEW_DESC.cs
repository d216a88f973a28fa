/*
 * Managed wrappers for small native view-description structs from the SpoutDX library: five plain
 * slice descriptors and one render-target description that overlays them at a shared offset. Every
 * class holds the address of an unmanaged block exactly the size of its `__Internal` struct in
 * `__Instance`. A wrapper either owns that block (the public constructors and the value-based
 * `__CreateInstance` allocate it with `AllocHGlobal`) or only borrows an address supplied by
 * native code. Owning wrappers register themselves in a static per-class address-to-wrapper map,
 * and `__GetOrCreateInstance` consults that map first so one address can resolve to one wrapper.
 * `Dispose` or the finalizer removes the map entry, frees owned memory and zeroes `__Instance`,
 * which makes later calls no-ops.
 */
namespace SpoutDX
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// Wraps a 12-byte texture-2D array slice descriptor; the three uints are read and written only
    /// through `__Instance`, since the class exposes no field accessors of its own.
    /// </summary>
    public unsafe class D3D10TEX2D_ARRAY_RTV : IDisposable
    {
        /// <summary>
        /// Size = 12 pins the struct to three consecutive 4-byte uints, so a pointer cast over the
        /// unmanaged block reads the same bytes the native side wrote.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        public struct __Internal
        {
            /// <summary>
            /// Binds a Cdecl export from the SpoutDX library that takes a destination address and a
            /// source address; the exact mangled entry point must match the native export or the
            /// call fails at bind time.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_TEX2D_ARRAY_RTV@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
            
            internal uint MipSlice;
            
            internal uint FirstArraySlice;
            
            internal uint ArraySize;
        }
        
        /// <summary>
        /// Zero when the wrapper was built from a null pointer or after disposal; the disposal
        /// methods treat zero as "nothing left to release".
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }
        
        /// <summary>
        /// Set only by constructors that called AllocHGlobal themselves; wrappers around borrowed
        /// addresses leave it false so disposing them never frees memory that native code owns.
        /// </summary>
        protected bool __ownsNativeInstance;
        
        /// <summary>
        /// Static and thread-safe, shared by every instance of this class, keyed by native address;
        /// only owning constructors and `saveInstance` lookups add entries.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, D3D10TEX2D_ARRAY_RTV> NativeToManagedMap = new ConcurrentDictionary<IntPtr, D3D10TEX2D_ARRAY_RTV>();
        
        /// <summary>
        /// Produces a borrowing wrapper: it is not added to the map and does not own the memory, so
        /// the native block must outlive it.
        /// </summary>
        internal static D3D10TEX2D_ARRAY_RTV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10TEX2D_ARRAY_RTV((void*) native, skipVTables);
        }
        
        /// <summary>
        /// Lookup order is zero → null, then an existing map entry, then a fresh borrowing wrapper.
        /// Example: two calls with the same address and saveInstance true return the same object;
        /// with saveInstance false and no entry, each call returns a different wrapper.
        /// </summary>
        internal static D3D10TEX2D_ARRAY_RTV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D10TEX2D_ARRAY_RTV ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = D3D10TEX2D_ARRAY_RTV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }
        
        /// <summary>
        /// Unlike the pointer overload, this copies the value into newly allocated memory that the
        /// resulting wrapper owns.
        /// </summary>
        internal static D3D10TEX2D_ARRAY_RTV __CreateInstance(D3D10TEX2D_ARRAY_RTV.__Internal native, bool skipVTables = false)
        {
            return new D3D10TEX2D_ARRAY_RTV(native, skipVTables);
        }
        
        /// <summary>
        /// Allocates exactly 12 bytes to match the struct size and blits the value in; the caller
        /// takes ownership of the returned block.
        /// </summary>
        private static void* __CopyValue(D3D10TEX2D_ARRAY_RTV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(12);
            *(D3D10TEX2D_ARRAY_RTV.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// `__CopyValue` runs before the chained pointer constructor stores the address; this body
        /// then claims ownership and registers, without which Dispose would not free the copy.
        /// </summary>
        private D3D10TEX2D_ARRAY_RTV(D3D10TEX2D_ARRAY_RTV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Stores the address without claiming it; a null input leaves `__Instance` at zero, so a
        /// later Dispose returns at its first check.
        /// </summary>
        protected D3D10TEX2D_ARRAY_RTV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
        
        /// <summary>
        /// AllocHGlobal does not clear memory, so the three fields hold arbitrary values until
        /// written.
        /// </summary>
        public D3D10TEX2D_ARRAY_RTV()
        {
            __Instance = Marshal.AllocHGlobal(12);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// `_0` must be non-null and undisposed, because its `__Instance` is dereferenced; the
        /// whole 12 bytes are copied, so the two wrappers afterwards change independently.
        /// </summary>
        public D3D10TEX2D_ARRAY_RTV(D3D10TEX2D_ARRAY_RTV _0)
        {
            __Instance = Marshal.AllocHGlobal(12);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((D3D10TEX2D_ARRAY_RTV.__Internal*) __Instance) = *((D3D10TEX2D_ARRAY_RTV.__Internal*) _0.__Instance);
        }
        
        /// <summary>
        /// Runs only for wrappers never disposed explicitly; it reaches the same release path with
        /// the ownership flag as read at that time.
        /// </summary>
        ~D3D10TEX2D_ARRAY_RTV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        /// <summary>
        /// SuppressFinalize after releasing keeps the finalizer from repeating the work; a second
        /// Dispose call is harmless because `__Instance` is already zero.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Steps: stop if already released, unregister the address, free the block only if owned,
        /// then zero `__Instance`; zeroing last is what turns repeated calls into no-ops.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            D3D10TEX2D_ARRAY_RTV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
    
    /// <summary>
    /// Wraps an 8-byte multisampled texture-2D array slice descriptor, following the same ownership
    /// and map scheme as the other wrappers with a smaller block.
    /// </summary>
    public unsafe class D3D10TEX2DMS_ARRAY_RTV : IDisposable
    {
        /// <summary>
        /// Two uints, no mip field, so Size = 8; every allocation below uses 8 to match.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_TEX2DMS_ARRAY_RTV@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
            
            internal uint FirstArraySlice;
            
            internal uint ArraySize;
        }
        
        public global::System.IntPtr __Instance { get; protected set; }
        
        /// <summary>
        /// True only for blocks this wrapper allocated; borrowed addresses are never freed here.
        /// </summary>
        protected bool __ownsNativeInstance;
        
        internal static readonly ConcurrentDictionary<IntPtr, D3D10TEX2DMS_ARRAY_RTV> NativeToManagedMap = new ConcurrentDictionary<IntPtr, D3D10TEX2DMS_ARRAY_RTV>();
        
        internal static D3D10TEX2DMS_ARRAY_RTV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10TEX2DMS_ARRAY_RTV((void*) native, skipVTables);
        }
        
        /// <summary>
        /// A map hit returns the registered wrapper even when it owns the memory, so callers share
        /// one object per address rather than getting a second owner.
        /// </summary>
        internal static D3D10TEX2DMS_ARRAY_RTV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D10TEX2DMS_ARRAY_RTV ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = D3D10TEX2DMS_ARRAY_RTV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }
        
        internal static D3D10TEX2DMS_ARRAY_RTV __CreateInstance(D3D10TEX2DMS_ARRAY_RTV.__Internal native, bool skipVTables = false)
        {
            return new D3D10TEX2DMS_ARRAY_RTV(native, skipVTables);
        }
        
        /// <summary>
        /// The 8-byte allocation mirrors the struct size; copying the value in before the address
        /// is stored lets the chained constructor treat it like any other pointer.
        /// </summary>
        private static void* __CopyValue(D3D10TEX2DMS_ARRAY_RTV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(8);
            *(D3D10TEX2DMS_ARRAY_RTV.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// Ownership and registration happen after the base pointer constructor has set
        /// `__Instance`, since the map key is that address.
        /// </summary>
        private D3D10TEX2DMS_ARRAY_RTV(D3D10TEX2DMS_ARRAY_RTV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        protected D3D10TEX2DMS_ARRAY_RTV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
        
        /// <summary>
        /// Fresh uninitialised 8-byte block, owned and registered under its new address.
        /// </summary>
        public D3D10TEX2DMS_ARRAY_RTV()
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Copies 8 bytes from `_0`'s block, which must still be live; no memory is shared
        /// afterwards.
        /// </summary>
        public D3D10TEX2DMS_ARRAY_RTV(D3D10TEX2DMS_ARRAY_RTV _0)
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((D3D10TEX2DMS_ARRAY_RTV.__Internal*) __Instance) = *((D3D10TEX2DMS_ARRAY_RTV.__Internal*) _0.__Instance);
        }
        
        ~D3D10TEX2DMS_ARRAY_RTV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Unregistering by address before freeing means `__GetOrCreateInstance` cannot hand out
        /// this wrapper for memory that is about to be released.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            D3D10TEX2DMS_ARRAY_RTV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
    
    /// <summary>
    /// Wraps a 12-byte texture-3D slice descriptor: a mip level plus a first depth slice and a
    /// depth count.
    /// </summary>
    public unsafe class D3D10TEX3D_RTV : IDisposable
    {
        /// <summary>
        /// Three sequential uints give 12 bytes, the same size as the array descriptor above but
        /// with depth fields in place of array fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        public struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_TEX3D_RTV@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
            
            internal uint MipSlice;
            
            internal uint FirstWSlice;
            
            internal uint WSize;
        }
        
        public global::System.IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;
        
        /// <summary>
        /// Separate from the other classes' maps, so the same address can be registered in more
        /// than one class without conflict.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, D3D10TEX3D_RTV> NativeToManagedMap = new ConcurrentDictionary<IntPtr, D3D10TEX3D_RTV>();
        
        internal static D3D10TEX3D_RTV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10TEX3D_RTV((void*) native, skipVTables);
        }
        
        /// <summary>
        /// Returns null rather than a wrapper for a zero address, so callers must null-check the
        /// result.
        /// </summary>
        internal static D3D10TEX3D_RTV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D10TEX3D_RTV ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = D3D10TEX3D_RTV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }
        
        internal static D3D10TEX3D_RTV __CreateInstance(D3D10TEX3D_RTV.__Internal native, bool skipVTables = false)
        {
            return new D3D10TEX3D_RTV(native, skipVTables);
        }
        
        /// <summary>
        /// Owned copy of the value: 12 bytes allocated, struct written at offset 0.
        /// </summary>
        private static void* __CopyValue(D3D10TEX3D_RTV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(12);
            *(D3D10TEX3D_RTV.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        private D3D10TEX3D_RTV(D3D10TEX3D_RTV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// No allocation here; the wrapper is only as valid as the native memory it points to.
        /// </summary>
        protected D3D10TEX3D_RTV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
        
        public D3D10TEX3D_RTV()
        {
            __Instance = Marshal.AllocHGlobal(12);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Byte-for-byte copy of the source's 12 bytes into a newly owned block registered under
        /// the new address.
        /// </summary>
        public D3D10TEX3D_RTV(D3D10TEX3D_RTV _0)
        {
            __Instance = Marshal.AllocHGlobal(12);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((D3D10TEX3D_RTV.__Internal*) __Instance) = *((D3D10TEX3D_RTV.__Internal*) _0.__Instance);
        }
        
        ~D3D10TEX3D_RTV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// After this runs the wrapper holds no memory; using `__Instance` afterwards yields zero.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            D3D10TEX3D_RTV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
    
    /// <summary>
    /// Wraps the 20-byte render-target view description: a format, a view dimension and one
    /// view-specific descriptor stored at a shared offset.
    /// </summary>
    public unsafe class D3D10RENDER_TARGET_VIEW_DESC : IDisposable
    {
        /// <summary>
        /// Explicit layout lets all view-specific members occupy the same bytes. Size = 20 comes
        /// from 8 bytes of header plus the largest 12-byte member.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 20)]
        public struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_RENDER_TARGET_VIEW_DESC@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
            
            /// <summary>
            /// Format and ViewDimension each take 4 bytes, which is why the shared region starts at
            /// offset 8.
            /// </summary>
            [FieldOffset(0)]
            internal global::SpoutDX.DXGI_FORMAT Format;
            
            /// <summary>
            /// In Direct3D 10, the view dimension decides which of the overlapping members at
            /// offset 8 holds meaningful data.
            /// </summary>
            [FieldOffset(4)]
            internal global::SpoutDX.D3D10RTV_DIMENSION ViewDimension;
            
            /// <summary>
            /// Every member from here on starts at offset 8, so writing one overwrites the bytes of
            /// the others. Example: writing Texture2DArray sets bytes 8–19, and reading
            /// Texture2DMSArray then returns its FirstArraySlice and ArraySize from bytes 8–15.
            /// </summary>
            [FieldOffset(8)]
            internal global::SpoutDX.D3D10BUFFER_RTV.__Internal Buffer;
            
            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEX1D_RTV.__Internal Texture1D;
            
            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEX1D_ARRAY_RTV.__Internal Texture1DArray;
            
            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEX2D_RTV.__Internal Texture2D;
            
            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEX2D_ARRAY_RTV.__Internal Texture2DArray;
            
            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEX2DMS_RTV.__Internal Texture2DMS;
            
            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEX2DMS_ARRAY_RTV.__Internal Texture2DMSArray;
            
            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEX3D_RTV.__Internal Texture3D;
        }
        
        /// <summary>
        /// Points at all 20 bytes; the union members are reached by casting this address to
        /// `__Internal*`.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;
        
        internal static readonly ConcurrentDictionary<IntPtr, D3D10RENDER_TARGET_VIEW_DESC> NativeToManagedMap = new ConcurrentDictionary<IntPtr, D3D10RENDER_TARGET_VIEW_DESC>();
        
        internal static D3D10RENDER_TARGET_VIEW_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10RENDER_TARGET_VIEW_DESC((void*) native, skipVTables);
        }
        
        /// <summary>
        /// Same lookup rules as the smaller wrappers: zero gives null, a map entry wins, otherwise
        /// a borrowing wrapper is created and registered only when saveInstance is true.
        /// </summary>
        internal static D3D10RENDER_TARGET_VIEW_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D10RENDER_TARGET_VIEW_DESC ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = D3D10RENDER_TARGET_VIEW_DESC.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }
        
        internal static D3D10RENDER_TARGET_VIEW_DESC __CreateInstance(D3D10RENDER_TARGET_VIEW_DESC.__Internal native, bool skipVTables = false)
        {
            return new D3D10RENDER_TARGET_VIEW_DESC(native, skipVTables);
        }
        
        /// <summary>
        /// 20 bytes copy the whole union regardless of which member is active, so no view-specific
        /// data is lost.
        /// </summary>
        private static void* __CopyValue(D3D10RENDER_TARGET_VIEW_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(20);
            *(D3D10RENDER_TARGET_VIEW_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// The value overload ends up owning a private 20-byte copy registered under its own
        /// address.
        /// </summary>
        private D3D10RENDER_TARGET_VIEW_DESC(D3D10RENDER_TARGET_VIEW_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        protected D3D10RENDER_TARGET_VIEW_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
        
        /// <summary>
        /// The allocated 20 bytes are not cleared, so Format, ViewDimension and the union bytes
        /// must be written before the block is handed to native code.
        /// </summary>
        public D3D10RENDER_TARGET_VIEW_DESC()
        {
            __Instance = Marshal.AllocHGlobal(20);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// The full 20-byte copy carries over whichever union member the source had in use; `_0`
        /// must be non-null and undisposed.
        /// </summary>
        public D3D10RENDER_TARGET_VIEW_DESC(D3D10RENDER_TARGET_VIEW_DESC _0)
        {
            __Instance = Marshal.AllocHGlobal(20);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((D3D10RENDER_TARGET_VIEW_DESC.__Internal*) __Instance) = *((D3D10RENDER_TARGET_VIEW_DESC.__Internal*) _0.__Instance);
        }
        
        /// <summary>
        /// Finalizer fallback releases owned memory when the wrapper is collected without Dispose.
        /// </summary>
        ~D3D10RENDER_TARGET_VIEW_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Frees only memory this wrapper allocated; a borrowing wrapper just drops its address and
        /// map entry.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            D3D10RENDER_TARGET_VIEW_DESC __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
    
    /// <summary>
    /// Wraps a 4-byte texture-1D depth-stencil slice descriptor holding a single mip index.
    /// </summary>
    public unsafe class D3D10TEX1D_DSV : IDisposable
    {
        /// <summary>
        /// One uint, so Size = 4; allocations and copies below use 4 bytes accordingly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        public struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_TEX1D_DSV@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
            
            internal uint MipSlice;
        }
        
        public global::System.IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;
        
        internal static readonly ConcurrentDictionary<IntPtr, D3D10TEX1D_DSV> NativeToManagedMap = new ConcurrentDictionary<IntPtr, D3D10TEX1D_DSV>();
        
        /// <summary>
        /// Borrowing wrapper, neither registered nor owning, around an existing 4-byte native
        /// value.
        /// </summary>
        internal static D3D10TEX1D_DSV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10TEX1D_DSV((void*) native, skipVTables);
        }
        
        internal static D3D10TEX1D_DSV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D10TEX1D_DSV ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = D3D10TEX1D_DSV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }
        
        internal static D3D10TEX1D_DSV __CreateInstance(D3D10TEX1D_DSV.__Internal native, bool skipVTables = false)
        {
            return new D3D10TEX1D_DSV(native, skipVTables);
        }
        
        /// <summary>
        /// Allocates 4 bytes and writes the single MipSlice value into them.
        /// </summary>
        private static void* __CopyValue(D3D10TEX1D_DSV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(4);
            *(D3D10TEX1D_DSV.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        private D3D10TEX1D_DSV(D3D10TEX1D_DSV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        protected D3D10TEX1D_DSV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
        
        /// <summary>
        /// Owned, uninitialised 4-byte block; MipSlice must be set before it is read.
        /// </summary>
        public D3D10TEX1D_DSV()
        {
            __Instance = Marshal.AllocHGlobal(4);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Copies the source's single uint; the source wrapper must still hold a live address.
        /// </summary>
        public D3D10TEX1D_DSV(D3D10TEX1D_DSV _0)
        {
            __Instance = Marshal.AllocHGlobal(4);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((D3D10TEX1D_DSV.__Internal*) __Instance) = *((D3D10TEX1D_DSV.__Internal*) _0.__Instance);
        }
        
        ~D3D10TEX1D_DSV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Release order matches the other wrappers: guard on zero, unregister, free if owned,
        /// clear the address.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            D3D10TEX1D_DSV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
    
    /// <summary>
    /// Wraps a 12-byte texture-1D array depth-stencil descriptor with the same field order as the
    /// texture-2D array render-target descriptor.
    /// </summary>
    public unsafe class D3D10TEX1D_ARRAY_DSV : IDisposable
    {
        /// <summary>
        /// Three sequential uints: mip level, first array slice and slice count, 12 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        public struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_TEX1D_ARRAY_DSV@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
            
            internal uint MipSlice;
            
            internal uint FirstArraySlice;
            
            internal uint ArraySize;
        }
        
        public global::System.IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;
        
        internal static readonly ConcurrentDictionary<IntPtr, D3D10TEX1D_ARRAY_DSV> NativeToManagedMap = new ConcurrentDictionary<IntPtr, D3D10TEX1D_ARRAY_DSV>();
        
        internal static D3D10TEX1D_ARRAY_DSV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10TEX1D_ARRAY_DSV((void*) native, skipVTables);
        }
        
        /// <summary>
        /// With saveInstance true, later lookups of the same address return this same wrapper until
        /// it is disposed and unregistered.
        /// </summary>
        internal static D3D10TEX1D_ARRAY_DSV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D10TEX1D_ARRAY_DSV ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = D3D10TEX1D_ARRAY_DSV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }
        
        internal static D3D10TEX1D_ARRAY_DSV __CreateInstance(D3D10TEX1D_ARRAY_DSV.__Internal native, bool skipVTables = false)
        {
            return new D3D10TEX1D_ARRAY_DSV(native, skipVTables);
        }
        
        /// <summary>
        /// Fresh 12-byte owned block holding a copy of the passed value.
        /// </summary>
        private static void* __CopyValue(D3D10TEX1D_ARRAY_DSV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(12);
            *(D3D10TEX1D_ARRAY_DSV.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// Chained construction: copy, store the address, then mark ownership and register.
        /// </summary>
        private D3D10TEX1D_ARRAY_DSV(D3D10TEX1D_ARRAY_DSV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        protected D3D10TEX1D_ARRAY_DSV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
        
        public D3D10TEX1D_ARRAY_DSV()
        {
            __Instance = Marshal.AllocHGlobal(12);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Requires a live source; the 12-byte copy goes into a separately owned and registered
        /// block.
        /// </summary>
        public D3D10TEX1D_ARRAY_DSV(D3D10TEX1D_ARRAY_DSV _0)
        {
            __Instance = Marshal.AllocHGlobal(12);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((D3D10TEX1D_ARRAY_DSV.__Internal*) __Instance) = *((D3D10TEX1D_ARRAY_DSV.__Internal*) _0.__Instance);
        }
        
        /// <summary>
        /// Runs at collection only if Dispose was never called, since Dispose suppresses
        /// finalization.
        /// </summary>
        ~D3D10TEX1D_ARRAY_DSV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Zeroing `__Instance` last makes any later Dispose or finalizer call return at the first
        /// check.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            D3D10TEX1D_ARRAY_DSV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
