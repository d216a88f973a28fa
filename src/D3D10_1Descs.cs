/*
 * Wraps five fixed-layout native structures in disposable managed classes that keep their data in
 * an unmanaged block addressed by __Instance, plus a class of static properties over pointer-sized
 * native globals. A wrapper either allocates and owns its block, through a public constructor or
 * through the private constructor fed by __CopyValue, or only points at memory handed to the
 * protected pointer constructor. Owning wrappers register in a per-type static map keyed by block
 * address, and __GetOrCreateInstance checks that map first so that a registered address yields the
 * same wrapper. Dispose, called directly or from the finalizer, unregisters the address, frees the
 * block only when owned, and zeroes __Instance so later calls do nothing. The two classes with a
 * SemanticName string also own and free the UTF-8 buffers their setter allocates.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Managed handle over a 24-byte native shader-resource-view description whose only storage is
    /// the unmanaged block at __Instance, so reads and writes of its data go through that pointer.
    /// </summary>
    public unsafe class D3D10SHADER_RESOURCE_VIEW_DESC1 : IDisposable
    {
        /// <summary>
        /// The explicit layout fixes the block at 24 bytes, with Format at offset 0, ViewDimension
        /// at offset 4, and offsets 8 through 23 left for the view members.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::SpoutDX.DXGI_FORMAT Format;

            [FieldOffset(4)]
            internal global::SpoutDX.D3D_SRV_DIMENSION ViewDimension;

            /// <summary>
            /// Every view member starts at offset 8, so they overlay one another: writing one
            /// rewrites the bytes the others read, and only one of them describes the view at a
            /// time.
            /// </summary>
            [FieldOffset(8)]
            internal global::SpoutDX.D3D10BUFFER_SRV.__Internal Buffer;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEX1D_SRV.__Internal Texture1D;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEX1D_ARRAY_SRV.__Internal Texture1DArray;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEX2D_SRV.__Internal Texture2D;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEX2D_ARRAY_SRV.__Internal Texture2DArray;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEX2DMS_SRV.__Internal Texture2DMS;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEX2DMS_ARRAY_SRV.__Internal Texture2DMSArray;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEX3D_SRV.__Internal Texture3D;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEXCUBE_SRV.__Internal TextureCube;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D10TEXCUBE_ARRAY_SRV1.__Internal TextureCubeArray;

            /// <summary>
            /// Imports a cdecl export from the SpoutDX library that takes a destination and a
            /// source address and returns an address; SuppressUnmanagedCodeSecurity skips the
            /// runtime's security stack walk on each call.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_SHADER_RESOURCE_VIEW_DESC1@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the unmanaged block holding the fields; it is zero after construction from a
        /// null pointer and after Dispose.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only when this wrapper allocated the block; Dispose frees the block only in that
        /// case, so a wrapper over memory handed in from elsewhere never releases it.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// One map per wrapper type, shared by all its instances and keyed by block address; owning
        /// constructors add themselves, Dispose removes the entry, and the concurrent dictionary
        /// lets threads look up and register at the same time.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC1> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC1>();

        /// <summary>
        /// Wraps an existing native address without copying, owning or registering it, so disposing
        /// the result frees nothing and a later map lookup by that address will not find it.
        /// </summary>
        internal static D3D10SHADER_RESOURCE_VIEW_DESC1 __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10SHADER_RESOURCE_VIEW_DESC1(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Returns null for a zero address and the registered wrapper if the address is already
        /// mapped. Otherwise it returns a new non-owning wrapper that is stored only when
        /// saveInstance is true, so two calls on the same unregistered address with saveInstance
        /// false give two distinct wrappers.
        /// </summary>
        internal static D3D10SHADER_RESOURCE_VIEW_DESC1 __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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
        /// Takes the struct by value, so the result owns a fresh copy and later changes through it
        /// do not reach the caller's struct.
        /// </summary>
        internal static D3D10SHADER_RESOURCE_VIEW_DESC1 __CreateInstance(global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC1.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC1(native, skipVTables);
        }

        /// <summary>
        /// Allocates exactly sizeof(__Internal) bytes (24 here) and copies the struct bitwise into
        /// them; freeing that memory becomes the caller's duty.
        /// </summary>
        private static void* __CopyValue(D3D10SHADER_RESOURCE_VIEW_DESC1.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC1.__Internal));
            *(global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC1.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor with the copied block, then marks the block owned and
        /// registers it, so Dispose or the finalizer frees that copy.
        /// </summary>
        private D3D10SHADER_RESOURCE_VIEW_DESC1(global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC1.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Stores the pointer as given; a null pointer leaves __Instance at zero, which makes
        /// Dispose return at once.
        /// </summary>
        protected D3D10SHADER_RESOURCE_VIEW_DESC1(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// AllocHGlobal does not clear memory, so every field holds whatever bytes the block
        /// already had until it is written.
        /// </summary>
        public D3D10SHADER_RESOURCE_VIEW_DESC1()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC1.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Registers the new block before filling it, then copies all 24 bytes from the source's
        /// block into an independent owned copy; the source's __Instance is dereferenced, so it
        /// must still point at a live block.
        /// </summary>
        public D3D10SHADER_RESOURCE_VIEW_DESC1(global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC1 _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC1.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC1.__Internal*) __Instance) = *((global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC1.__Internal*) _0.__Instance);
        }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization; it frees
        /// an owned block the same way Dispose does.
        /// </summary>
        ~D3D10SHADER_RESOURCE_VIEW_DESC1()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Suppressing finalization after the free stops the finalizer from running later; a second
        /// Dispose call finds __Instance zero and returns.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The map entry is removed under the current address before __Instance is cleared, so no
        /// entry is left keyed by a freed block.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC1 __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Each static property reads or writes an IntPtr at the address held in the matching
    /// __Symbols.SpoutDX field, so a set is seen by any native code that reads the same location.
    /// </summary>
    public unsafe class d3d10_1
    {
        /// <summary>
        /// The getter reinterprets the symbol address as an IntPtr pointer and dereferences it on
        /// each access, so it returns the current native value rather than a cached one.
        /// </summary>
        public static global::System.IntPtr MIDL_itfD3d10_1_0000_0000V0_0CIfspec
        {
            get {
                var __ptr = (global::System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d10_1_0000_0000_v0_0_c_ifspec;
                return *__ptr;
            }
            // Writes straight into native memory at the symbol address; nothing here checks or
            // records the value written.
            set {
                var __ptr = (global::System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d10_1_0000_0000_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Same read-through and write-through pattern, bound to the field ending in s_ifspec
        /// instead of c_ifspec.
        /// </summary>
        public static global::System.IntPtr MIDL_itfD3d10_1_0000_0000V0_0SIfspec
        {
            get {
                var __ptr = (global::System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d10_1_0000_0000_v0_0_s_ifspec;
                return *__ptr;
            }
            set {
                var __ptr = (global::System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d10_1_0000_0000_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// The remaining pairs repeat the pattern for the 0001, 0002 and 0003 symbol fields, one
        /// c_ifspec and one s_ifspec property each.
        /// </summary>
        public static global::System.IntPtr MIDL_itfD3d10_1_0000_0001V0_0CIfspec
        {
            get {
                var __ptr = (global::System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d10_1_0000_0001_v0_0_c_ifspec;
                return *__ptr;
            }
            set {
                var __ptr = (global::System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d10_1_0000_0001_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        public static global::System.IntPtr MIDL_itfD3d10_1_0000_0001V0_0SIfspec
        {
            get {
                var __ptr = (global::System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d10_1_0000_0001_v0_0_s_ifspec;
                return *__ptr;
            }
            set {
                var __ptr = (global::System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d10_1_0000_0001_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        public static global::System.IntPtr MIDL_itfD3d10_1_0000_0002V0_0CIfspec
        {
            get {
                var __ptr = (global::System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d10_1_0000_0002_v0_0_c_ifspec;
                return *__ptr;
            }
            set {
                var __ptr = (global::System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d10_1_0000_0002_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        public static global::System.IntPtr MIDL_itfD3d10_1_0000_0002V0_0SIfspec
        {
            get {
                var __ptr = (global::System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d10_1_0000_0002_v0_0_s_ifspec;
                return *__ptr;
            }
            set {
                var __ptr = (global::System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d10_1_0000_0002_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        public static global::System.IntPtr MIDL_itfD3d10_1_0000_0003V0_0CIfspec
        {
            get {
                var __ptr = (global::System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d10_1_0000_0003_v0_0_c_ifspec;
                return *__ptr;
            }
            set {
                var __ptr = (global::System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d10_1_0000_0003_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        public static global::System.IntPtr MIDL_itfD3d10_1_0000_0003V0_0SIfspec
        {
            get {
                var __ptr = (global::System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d10_1_0000_0003_v0_0_s_ifspec;
                return *__ptr;
            }
            set {
                var __ptr = (global::System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d10_1_0000_0003_v0_0_s_ifspec;
                *__ptr = value;
            }
        }
    }

    public unsafe partial class D3D10INPUT_ELEMENT_DESC : IDisposable
    {
        /// <summary>
        /// Sequential layout with an explicit 32-byte size: if the two enum fields take 4 bytes
        /// each, an 8-byte IntPtr plus six 4-byte fields fills exactly 8 + 6 × 4 = 32 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 32)]
        public struct __Internal
        {
            /// <summary>
            /// Holds only the address of a NUL-terminated UTF-8 buffer, not the text; the
            /// SemanticName property reads and replaces it.
            /// </summary>
            internal global::System.IntPtr SemanticName;

            internal uint SemanticIndex;

            internal global::SpoutDX.DXGI_FORMAT Format;

            internal uint InputSlot;

            internal uint AlignedByteOffset;

            internal global::SpoutDX.D3D10INPUT_CLASSIFICATION InputSlotClass;

            internal uint InstanceDataStepRate;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_INPUT_ELEMENT_DESC@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Records whether the buffer at SemanticName came from this wrapper's setter; only then do
        /// the setter and Dispose free it, so a pointer copied in from native memory or from
        /// another wrapper is left alone.
        /// </summary>
        private bool __SemanticName_OwnsNativeMemory;

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10INPUT_ELEMENT_DESC> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10INPUT_ELEMENT_DESC>();

        internal static D3D10INPUT_ELEMENT_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10INPUT_ELEMENT_DESC(native.ToPointer(), skipVTables);
        }

        internal static D3D10INPUT_ELEMENT_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static D3D10INPUT_ELEMENT_DESC __CreateInstance(global::SpoutDX.D3D10INPUT_ELEMENT_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10INPUT_ELEMENT_DESC(native, skipVTables);
        }

        /// <summary>
        /// The bitwise copy duplicates the SemanticName pointer but not its text, so the new block
        /// points at the caller's buffer, and the wrapper that owns the block starts with its
        /// string-ownership flag false.
        /// </summary>
        private static void* __CopyValue(D3D10INPUT_ELEMENT_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10INPUT_ELEMENT_DESC.__Internal));
            *(global::SpoutDX.D3D10INPUT_ELEMENT_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D10INPUT_ELEMENT_DESC(global::SpoutDX.D3D10INPUT_ELEMENT_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Non-owning view over existing memory: neither the block nor any string buffer it points
        /// to will be freed by this wrapper.
        /// </summary>
        protected D3D10INPUT_ELEMENT_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// The string-ownership flag starts false, so the first assignment to SemanticName does not
        /// try to free whatever pointer value the fresh block happens to hold.
        /// </summary>
        public D3D10INPUT_ELEMENT_DESC()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10INPUT_ELEMENT_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public D3D10INPUT_ELEMENT_DESC(global::SpoutDX.D3D10INPUT_ELEMENT_DESC _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10INPUT_ELEMENT_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D10INPUT_ELEMENT_DESC.__Internal*) __Instance) = *((global::SpoutDX.D3D10INPUT_ELEMENT_DESC.__Internal*) _0.__Instance);
            // After the bitwise copy both blocks hold the same string pointer. When the source
            // owns its buffer, reassigning SemanticName gives this wrapper a private copy: this
            // flag is still false, so the setter allocates without freeing the shared buffer.
            // Otherwise the pointer stays shared and unowned here.
            if (_0.__SemanticName_OwnsNativeMemory)
                SemanticName = _0.SemanticName;
        }

        ~D3D10INPUT_ELEMENT_DESC()
        {
            // Reaches the string-buffer and block release in Dispose only when the finalizer runs,
            // which Dispose prevents once called.
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees the string buffers this wrapper allocated (their pointers are read from the block,
        /// so this comes first), unregisters the address, frees the block only if this wrapper owns
        /// it, then zeroes __Instance so a repeat call returns early.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            if (__SemanticName_OwnsNativeMemory)
            {
                // The pointer is cleared and the flag reset so the buffer is not freed twice, even
                // when the block itself is not owned and stays in use.
                Marshal.FreeHGlobal(((__Internal*)__Instance)->SemanticName);
                ((__Internal*)__Instance)->SemanticName = global::System.IntPtr.Zero;
                __SemanticName_OwnsNativeMemory = false;
            }
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }

        /// <summary>
        /// Reads the native UTF-8 string, or null when the pointer is zero. Setting frees the old
        /// buffer only if this wrapper allocated it, then stores a new UTF-8 copy with a NUL
        /// terminator that this wrapper owns and frees in Dispose.
        /// </summary>
        public string SemanticName
        {
            get
            {
                return CppSharp.Runtime.MarshalUtil.GetString(global::System.Text.Encoding.UTF8, ((__Internal*)__Instance)->SemanticName);
            }

            set
            {
                // Freeing comes before the null check, so assigning null also releases an owned
                // buffer and leaves a zero pointer.
                if (__SemanticName_OwnsNativeMemory)
                    Marshal.FreeHGlobal(((__Internal*)__Instance)->SemanticName);
                if (value == null)
                {
                    ((__Internal*)__Instance)->SemanticName = global::System.IntPtr.Zero;
                    __SemanticName_OwnsNativeMemory = false;
                    return;
                }
                // Example: "POSITION" is 8 UTF-8 bytes, so 9 bytes are allocated and byte 8 is set
                // to 0; "é" encodes to 2 bytes and gets a 3-byte buffer.
                var __bytes0 = global::System.Text.Encoding.UTF8.GetBytes(value);
                var __bytePtr0 = Marshal.AllocHGlobal(__bytes0.Length + 1);
                Marshal.Copy(__bytes0, 0, __bytePtr0, __bytes0.Length);
                // Writes the terminating zero explicitly because AllocHGlobal leaves the extra
                // byte uninitialized.
                Marshal.WriteByte(__bytePtr0 + __bytes0.Length, 0);
                ((__Internal*)__Instance)->SemanticName = __bytePtr0;
                // The flag is set only after the new pointer is stored, so Dispose and the next
                // assignment free this buffer and not an earlier one.
                __SemanticName_OwnsNativeMemory = true;
            }
        }
    }

    public unsafe partial class D3D10SO_DECLARATION_ENTRY : IDisposable
    {
        /// <summary>
        /// Size 16: an 8-byte pointer, a 4-byte index and three 1-byte fields take 15 bytes, and
        /// the struct is padded to 16 so the pointer stays 8-byte aligned when entries sit in an
        /// array.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct __Internal
        {
            internal global::System.IntPtr SemanticName;

            internal uint SemanticIndex;

            /// <summary>
            /// The three single-byte fields sit after SemanticIndex at offsets 12, 13 and 14, so
            /// values above 255 cannot be stored in them.
            /// </summary>
            internal byte StartComponent;

            internal byte ComponentCount;

            internal byte OutputSlot;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_SO_DECLARATION_ENTRY@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Same rule as for the input element: only a buffer allocated by this wrapper's setter is
        /// ever freed here.
        /// </summary>
        private bool __SemanticName_OwnsNativeMemory;

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10SO_DECLARATION_ENTRY> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10SO_DECLARATION_ENTRY>();

        internal static D3D10SO_DECLARATION_ENTRY __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10SO_DECLARATION_ENTRY(native.ToPointer(), skipVTables);
        }

        internal static D3D10SO_DECLARATION_ENTRY __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static D3D10SO_DECLARATION_ENTRY __CreateInstance(global::SpoutDX.D3D10SO_DECLARATION_ENTRY.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10SO_DECLARATION_ENTRY(native, skipVTables);
        }

        /// <summary>
        /// As with the input element, the copied block shares the caller's string pointer and does
        /// not own it.
        /// </summary>
        private static void* __CopyValue(D3D10SO_DECLARATION_ENTRY.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10SO_DECLARATION_ENTRY.__Internal));
            *(global::SpoutDX.D3D10SO_DECLARATION_ENTRY.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D10SO_DECLARATION_ENTRY(global::SpoutDX.D3D10SO_DECLARATION_ENTRY.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Points at existing memory without taking ownership of the block or of the string buffer
        /// inside it.
        /// </summary>
        protected D3D10SO_DECLARATION_ENTRY(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D10SO_DECLARATION_ENTRY()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10SO_DECLARATION_ENTRY.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public D3D10SO_DECLARATION_ENTRY(global::SpoutDX.D3D10SO_DECLARATION_ENTRY _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10SO_DECLARATION_ENTRY.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D10SO_DECLARATION_ENTRY.__Internal*) __Instance) = *((global::SpoutDX.D3D10SO_DECLARATION_ENTRY.__Internal*) _0.__Instance);
            // Re-running the setter turns a shared owned pointer into this wrapper's own copy; an
            // unowned pointer is kept shared.
            if (_0.__SemanticName_OwnsNativeMemory)
                SemanticName = _0.SemanticName;
        }

        ~D3D10SO_DECLARATION_ENTRY()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees the string buffers this wrapper allocated (their pointers are read from the block,
        /// so this comes first), unregisters the address, frees the block only if this wrapper owns
        /// it, then zeroes __Instance so a repeat call returns early.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            if (__SemanticName_OwnsNativeMemory)
            {
                // Released first because the pointer is read from the block, which may be freed
                // just below.
                Marshal.FreeHGlobal(((__Internal*)__Instance)->SemanticName);
                ((__Internal*)__Instance)->SemanticName = global::System.IntPtr.Zero;
                __SemanticName_OwnsNativeMemory = false;
            }
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }

        /// <summary>
        /// Reads the native UTF-8 string, or null when the pointer is zero. Setting frees the old
        /// buffer only if this wrapper allocated it, then stores a new UTF-8 copy with a NUL
        /// terminator that this wrapper owns and frees in Dispose.
        /// </summary>
        public string SemanticName
        {
            get
            {
                return CppSharp.Runtime.MarshalUtil.GetString(global::System.Text.Encoding.UTF8, ((__Internal*)__Instance)->SemanticName);
            }

            set
            {
                // An unowned pointer, such as one written by native code or copied from another
                // block, is never passed to FreeHGlobal.
                if (__SemanticName_OwnsNativeMemory)
                    Marshal.FreeHGlobal(((__Internal*)__Instance)->SemanticName);
                if (value == null)
                {
                    ((__Internal*)__Instance)->SemanticName = global::System.IntPtr.Zero;
                    __SemanticName_OwnsNativeMemory = false;
                    return;
                }
                var __bytes0 = global::System.Text.Encoding.UTF8.GetBytes(value);
                // Allocates one byte more than the encoded length to hold the terminating zero.
                var __bytePtr0 = Marshal.AllocHGlobal(__bytes0.Length + 1);
                Marshal.Copy(__bytes0, 0, __bytePtr0, __bytes0.Length);
                Marshal.WriteByte(__bytePtr0 + __bytes0.Length, 0);
                ((__Internal*)__Instance)->SemanticName = __bytePtr0;
                __SemanticName_OwnsNativeMemory = true;
            }
        }
    }

    /// <summary>
    /// Managed handle over a 24-byte viewport record: two signed 4-byte integers, two unsigned
    /// 4-byte integers and two 4-byte floats in sequence.
    /// </summary>
    public unsafe class D3D10VIEWPORT : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public struct __Internal
        {
            /// <summary>
            /// The origin fields are signed, so negative positions can be stored, while Width and
            /// Height are unsigned and cannot be negative.
            /// </summary>
            internal int TopLeftX;

            internal int TopLeftY;

            internal uint Width;

            internal uint Height;

            /// <summary>
            /// The depth range is kept as two floats at offsets 16 and 20.
            /// </summary>
            internal float MinDepth;

            internal float MaxDepth;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_VIEWPORT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10VIEWPORT> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10VIEWPORT>();

        internal static D3D10VIEWPORT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10VIEWPORT(native.ToPointer(), skipVTables);
        }

        internal static D3D10VIEWPORT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static D3D10VIEWPORT __CreateInstance(global::SpoutDX.D3D10VIEWPORT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10VIEWPORT(native, skipVTables);
        }

        /// <summary>
        /// Bitwise copy of the 24 bytes; with no pointers inside, the copy shares nothing with the
        /// source.
        /// </summary>
        private static void* __CopyValue(D3D10VIEWPORT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10VIEWPORT.__Internal));
            *(global::SpoutDX.D3D10VIEWPORT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D10VIEWPORT(global::SpoutDX.D3D10VIEWPORT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D10VIEWPORT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D10VIEWPORT()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10VIEWPORT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Gives an independent owned copy of the source's six fields; later changes to either
        /// block do not affect the other.
        /// </summary>
        public D3D10VIEWPORT(global::SpoutDX.D3D10VIEWPORT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10VIEWPORT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D10VIEWPORT.__Internal*) __Instance) = *((global::SpoutDX.D3D10VIEWPORT.__Internal*) _0.__Instance);
        }

        ~D3D10VIEWPORT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unregisters, frees an owned block and zeroes the address, in that order, so the map
        /// never keeps a freed address.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10VIEWPORT __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Managed handle over a 24-byte box of six unsigned 4-byte coordinates: left, top, front, then
    /// right, bottom, back.
    /// </summary>
    public unsafe class D3D10BOX : IDisposable
    {
        /// <summary>
        /// Six uint fields at offsets 0 through 20 fill the 24 bytes with no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public struct __Internal
        {
            internal uint left;

            internal uint top;

            internal uint front;

            internal uint right;

            internal uint bottom;

            internal uint back;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_BOX@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10BOX> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10BOX>();

        internal static D3D10BOX __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10BOX(native.ToPointer(), skipVTables);
        }

        internal static D3D10BOX __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static D3D10BOX __CreateInstance(global::SpoutDX.D3D10BOX.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10BOX(native, skipVTables);
        }

        /// <summary>
        /// The block holds only plain integers, so this bitwise copy is complete and independent.
        /// </summary>
        private static void* __CopyValue(D3D10BOX.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10BOX.__Internal));
            *(global::SpoutDX.D3D10BOX.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D10BOX(global::SpoutDX.D3D10BOX.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A wrapper built this way does not own the block, so Dispose only clears __Instance and
        /// frees nothing.
        /// </summary>
        protected D3D10BOX(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D10BOX()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10BOX.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies all six coordinates from the source's live block into a new block that this
        /// wrapper owns and registers.
        /// </summary>
        public D3D10BOX(global::SpoutDX.D3D10BOX _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10BOX.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D10BOX.__Internal*) __Instance) = *((global::SpoutDX.D3D10BOX.__Internal*) _0.__Instance);
        }

        ~D3D10BOX()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A wrapper built from a borrowed pointer was never put in the map by its constructor, so
        /// removing its address finds nothing unless __GetOrCreateInstance saved it.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10BOX __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
