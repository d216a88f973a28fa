/*
 * Wraps a 24-byte native shader-resource view description in a disposable managed object that owns
 * an unmanaged heap block or refers to one owned elsewhere. Blocks allocated here, by the public
 * constructors or by __CopyValue from a struct value, are registered in NativeToManagedMap by
 * address. __GetOrCreateInstance consults that map before it creates a non-owning wrapper. The
 * copy constructor duplicates all 24 bytes from another instance's block. Dispose removes the
 * registration, frees owned memory and zeroes __Instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    // <summary>
    // <para>Describes the data type of an element and how many elements are in the</para>
    // <para>shader-resource view (SRV).</para>
    // </summary>
    public unsafe class D3D10SHADER_RESOURCE_VIEW_DESC : IDisposable
    {
        /// <summary>
        /// Format sits at offset 0 and ViewDimension at offset 4. Every view-specific member starts
        /// at offset 8, and they all overlap in the remaining 16 bytes (8 to 23). Writing one of
        /// them overwrites the bytes of all the others, and the value in ViewDimension selects
        /// which member the bytes should be read as.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::SpoutDX.DXGI_FORMAT Format;

            [FieldOffset(4)]
            internal global::SpoutDX.D3D_SRV_DIMENSION ViewDimension;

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

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_SHADER_RESOURCE_VIEW_DESC@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Set only by constructors that allocate the 24-byte block themselves. A wrapper made from
        /// an existing pointer leaves it false, so Dispose never frees memory it did not allocate.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static new global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC((void*) native, skipVTables);
        }

        /// <summary>
        /// A zero address returns null, and a mapped address returns the wrapper already
        /// registered. Otherwise the result wraps the address without owning it and is added to the
        /// map only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC ret;
            if (global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC.NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC.NativeToManagedMap[native] = result;
            return result;
        }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10SHADER_RESOURCE_VIEW_DESC> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10SHADER_RESOURCE_VIEW_DESC>();

        internal static global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC __CreateInstance(global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC(native, skipVTables);
        }

        private static void* __CopyValue(global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC.__Internal native)
        {
            // The 24 bytes match the Size in the layout attribute, so the struct assignment below
            // fills the block exactly.
            var ret = Marshal.AllocHGlobal(24);
            *(global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D10SHADER_RESOURCE_VIEW_DESC(global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // The chained constructor has already stored the copied block's address in __Instance,
            // so the registration uses the new block rather than the caller's value.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps the address without copying it or taking ownership. A null pointer leaves
        /// __Instance at zero, which makes a later Dispose return at once.
        /// </summary>
        protected D3D10SHADER_RESOURCE_VIEW_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D10SHADER_RESOURCE_VIEW_DESC()
        {
            __Instance = Marshal.AllocHGlobal(24);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The source must be non-null and not disposed, since its bytes are read through its
        /// __Instance. The new block is registered before the copy, and afterwards the two
        /// instances share no memory.
        /// </summary>
        public D3D10SHADER_RESOURCE_VIEW_DESC(global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC _0)
        {
            __Instance = Marshal.AllocHGlobal(24);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            ((global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC.__Internal*) __Instance)[0] = ((global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC.__Internal*) _0.__Instance)[0];
        }

        ~D3D10SHADER_RESOURCE_VIEW_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10SHADER_RESOURCE_VIEW_DESC __dummy;
            // TryRemove also accepts an address that was never registered, such as one held by an
            // unsaved __GetOrCreateInstance wrapper.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
