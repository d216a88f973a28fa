/*
 * Wraps a native render-target-view description that lives in a block of unmanaged memory, reached
 * through __Instance and laid out by the nested __Internal struct. The public constructors
 * allocate a block and own it. The static factories either wrap an existing pointer without owning
 * it, or copy a struct value into a new block that the wrapper owns. A static map typed on the
 * base class links each native pointer to its wrapper. Dispose removes that link, runs the native
 * destructor when asked, frees the block only if this wrapper owns it, and zeroes __Instance.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    public unsafe class CD3D11RENDER_TARGET_VIEW_DESC : global::SpoutDX.D3D11RENDER_TARGET_VIEW_DESC, IDisposable
    {
        /// <summary>
        /// Total size is 20 bytes. Format (4 bytes) and ViewDimension (4 bytes) fill offsets 0 to
        /// 7, and every view-specific member overlays the same region starting at offset 8, so that
        /// shared region is 20 − 8 = 12 bytes. ViewDimension selects which overlaid member carries
        /// the description.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 20)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::SpoutDX.DXGI_FORMAT Format;
            
            [FieldOffset(4)]
            internal global::SpoutDX.D3D11RTV_DIMENSION ViewDimension;
            
            [FieldOffset(8)]
            internal global::SpoutDX.D3D11BUFFER_RTV.__Internal Buffer;
            
            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX1D_RTV.__Internal Texture1D;
            
            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX1D_ARRAY_RTV.__Internal Texture1DArray;
            
            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX2D_RTV.__Internal Texture2D;
            
            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX2D_ARRAY_RTV.__Internal Texture2DArray;
            
            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX2DMS_RTV.__Internal Texture2DMS;
            
            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX2DMS_ARRAY_RTV.__Internal Texture2DMSArray;
            
            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX3D_RTV.__Internal Texture3D;
            
            /// <summary>
            /// Native constructor that fills the block at __instance from the description at o;
            /// both arguments are raw native addresses.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_RENDER_TARGET_VIEW_DESC@@QEAA@AEBUD3D11_RENDER_TARGET_VIEW_DESC@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::System.IntPtr o);
            
            /// <summary>
            /// Native destructor for the block at __instance, called from Dispose only when
            /// callNativeDtor is true; Dispose releases the memory separately with FreeHGlobal.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1CD3D11_RENDER_TARGET_VIEW_DESC@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);
        }
        
        /// <summary>
        /// Wraps the given address as-is, with no copy, and this path does not set the ownership
        /// flag, so disposing the wrapper never frees that memory and its owner must keep it alive
        /// while the wrapper is used.
        /// </summary>
        internal static new CD3D11RENDER_TARGET_VIEW_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new CD3D11RENDER_TARGET_VIEW_DESC((__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for a zero pointer. Otherwise it reuses the mapped wrapper only if that
        /// wrapper is of this derived type; a base-type entry for the same address is passed over
        /// and a new wrapper is built. With saveInstance, TryAdd stores the new wrapper only when
        /// the address has no entry yet, so an existing entry is never replaced.
        /// </summary>
        internal static new CD3D11RENDER_TARGET_VIEW_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed) && managed is CD3D11RENDER_TARGET_VIEW_DESC derived)
                return derived;
            var result = CD3D11RENDER_TARGET_VIEW_DESC.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap.TryAdd(native, result);
            return result;
        }

        internal static new CD3D11RENDER_TARGET_VIEW_DESC __CreateInstance(global::SpoutDX.CD3D11RENDER_TARGET_VIEW_DESC.__Internal native, bool skipVTables = false)
        {
            return new CD3D11RENDER_TARGET_VIEW_DESC(native, skipVTables);
        }
        
        /// <summary>
        /// Allocates a 20-byte unmanaged block and copies the struct value into it; the private
        /// constructor below then marks the block owned.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.CD3D11RENDER_TARGET_VIEW_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11RENDER_TARGET_VIEW_DESC.__Internal));
            *(global::SpoutDX.CD3D11RENDER_TARGET_VIEW_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        private CD3D11RENDER_TARGET_VIEW_DESC(global::SpoutDX.CD3D11RENDER_TARGET_VIEW_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // The block came from __CopyValue, so this wrapper must free it on Dispose, and it
            // registers itself so lookups by that address return it.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        protected CD3D11RENDER_TARGET_VIEW_DESC(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        /// <summary>
        /// Allocates an owned 20-byte block without running any native constructor, and
        /// AllocHGlobal does not zero memory, so the fields hold no defined values until they are
        /// written.
        /// </summary>
        public CD3D11RENDER_TARGET_VIEW_DESC()
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11RENDER_TARGET_VIEW_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Allocates and registers an owned block, then throws ArgumentNullException for a null
        /// source because the native constructor takes a reference. The native copy constructor
        /// then fills the new block from o's block. Any D3D11RENDER_TARGET_VIEW_DESC works as the
        /// source, since only its __Instance is read.
        /// </summary>
        public CD3D11RENDER_TARGET_VIEW_DESC(global::SpoutDX.D3D11RENDER_TARGET_VIEW_DESC o)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11RENDER_TARGET_VIEW_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            if (ReferenceEquals(o, null))
                throw new global::System.ArgumentNullException("o", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = o.__Instance;
            __Internal.ctor(__Instance, __arg0);
        }

        /// <summary>
        /// Runs the native destructor only when this wrapper owns its block, so a wrapper over
        /// borrowed memory never destroys it.
        /// </summary>
        ~CD3D11RENDER_TARGET_VIEW_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        /// <summary>
        /// The zero check turns a second call into a no-op. The map entry is removed before the
        /// memory is released, so the address no longer resolves to this wrapper. Zeroing
        /// __Instance last marks the wrapper disposed.
        /// </summary>
        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11RENDER_TARGET_VIEW_DESC __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (callNativeDtor)
                __Internal.dtor(__Instance);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
