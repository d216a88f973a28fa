/*
 * Holds a 100-byte native decoder configuration record behind a disposable wrapper: three GUID
 * blocks followed by twelve uint and two ushort settings. Wrappers built by the public
 * constructors or from a by-value __Internal own an AllocHGlobal block and register it in
 * NativeToManagedMap. Wrappers built over a raw pointer only borrow it. Dispose, called directly
 * or from the finalizer, unregisters the address, frees owned memory and zeroes __Instance.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// <para>Describes the configuration of a video decoder.</para>
    /// </summary>
    public unsafe class D3D11VIDEO_DECODER_CONFIG : IDisposable
    {
        /// <summary>
        /// Twelve uints take 48 bytes and two ushorts take 4, 52 in all, so the three
        /// GUID.__Internal blocks fill the remaining 48 of the declared 100; changing any field
        /// type or order breaks that sum.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 100)]
        public struct __Internal
        {
            internal global::SpoutDX.GUID.__Internal guidConfigBitstreamEncryption;
            
            internal global::SpoutDX.GUID.__Internal guidConfigMBcontrolEncryption;
            
            internal global::SpoutDX.GUID.__Internal guidConfigResidDiffEncryption;
            
            internal uint ConfigBitstreamRaw;
            
            internal uint ConfigMBcontrolRasterOrder;
            
            internal uint ConfigResidDiffHost;
            
            internal uint ConfigSpatialResid8;
            
            internal uint ConfigResid8Subtraction;
            
            internal uint ConfigSpatialHost8or9Clipping;
            
            internal uint ConfigSpatialResidInterleaved;
            
            internal uint ConfigIntraResidUnsigned;
            
            internal uint ConfigResidDiffAccelerator;
            
            internal uint ConfigHostInverseScan;
            
            internal uint ConfigSpecificIDCT;
            
            internal uint Config4GroupedCoefs;
            
            /// <summary>
            /// With 96 bytes before it, this ushort sits at offset 96 and the next at 98, so
            /// together they end exactly at byte 100.
            /// </summary>
            internal ushort ConfigMinRenderTargetBuffCount;
            
            internal ushort ConfigDecoderSpecific;
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_VIDEO_DECODER_CONFIG@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        public global::System.IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;
        
        /// <summary>
        /// Static and thread-safe, keyed by native address; a wrapper stays reachable from here
        /// until its Dispose runs, even if user code drops it.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11VIDEO_DECODER_CONFIG> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11VIDEO_DECODER_CONFIG>();
        
        internal static D3D11VIDEO_DECODER_CONFIG __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11VIDEO_DECODER_CONFIG(native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// With saveInstance true, the first call for an address wraps and registers it, and a
        /// second call for that address returns the same object from the map; zero returns null.
        /// </summary>
        internal static global::SpoutDX.D3D11VIDEO_DECODER_CONFIG __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
            {
                return null;
            }
            global::SpoutDX.D3D11VIDEO_DECODER_CONFIG ret;
            if (global::SpoutDX.D3D11VIDEO_DECODER_CONFIG.NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D11VIDEO_DECODER_CONFIG.__CreateInstance(native, skipVTables);
            if (saveInstance)
            {
                global::SpoutDX.D3D11VIDEO_DECODER_CONFIG.NativeToManagedMap[native] = result;
            }
            return result;
        }
        
        internal static D3D11VIDEO_DECODER_CONFIG __CreateInstance(global::SpoutDX.D3D11VIDEO_DECODER_CONFIG.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11VIDEO_DECODER_CONFIG(native, skipVTables);
        }
        
        /// <summary>
        /// Allocates the full 100 bytes and copies the value in, so the new wrapper never aliases
        /// the caller's struct.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11VIDEO_DECODER_CONFIG.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIDEO_DECODER_CONFIG.__Internal));
            *(global::SpoutDX.D3D11VIDEO_DECODER_CONFIG.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        private D3D11VIDEO_DECODER_CONFIG(global::SpoutDX.D3D11VIDEO_DECODER_CONFIG.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Leaves ownership false, so disposing this wrapper only clears its pointer and never
        /// frees the borrowed memory.
        /// </summary>
        protected D3D11VIDEO_DECODER_CONFIG(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
        
        /// <summary>
        /// AllocHGlobal does not zero memory, so every field must be written before the record is
        /// read.
        /// </summary>
        public D3D11VIDEO_DECODER_CONFIG()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIDEO_DECODER_CONFIG.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Duplicates all 100 bytes of _0's record into a new owned block; _0 must be non-null with
        /// a nonzero __Instance.
        /// </summary>
        public D3D11VIDEO_DECODER_CONFIG(global::SpoutDX.D3D11VIDEO_DECODER_CONFIG _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIDEO_DECODER_CONFIG.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.D3D11VIDEO_DECODER_CONFIG.__Internal*) __Instance = *(global::SpoutDX.D3D11VIDEO_DECODER_CONFIG.__Internal*) _0.__Instance;
        }
        
        ~D3D11VIDEO_DECODER_CONFIG()
        {
            this.Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        /// <summary>
        /// Suppressing finalization after the explicit call stops the finalizer from running the
        /// same cleanup again.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// A zero __Instance, from an earlier Dispose or a null borrowed pointer, makes this return
        /// without touching the map or memory.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11VIDEO_DECODER_CONFIG __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
