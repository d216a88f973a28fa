/*
 * Exposes a 36-byte native record of nine unsigned capability fields as a managed object with
 * explicit lifetime. Public constructors and the by-value factory allocate and own an unmanaged
 * block and register it in NativeToManagedMap under its address. Wrappers over an existing pointer
 * borrow memory they never free. __GetOrCreateInstance resolves an address through the map first,
 * and Dispose reverses registration and allocation.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// <para>Describes the capabilities of a video processor.</para>
    /// </summary>
    public unsafe class D3D11VIDEO_PROCESSOR_CAPS : IDisposable
    {
        /// <summary>
        /// Nine uint fields at 4 bytes each give the declared 36 bytes with no padding, which is
        /// the size passed to every AllocHGlobal below.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 36)]
        public struct __Internal
        {
            internal uint DeviceCaps;
            
            internal uint FeatureCaps;
            
            internal uint FilterCaps;
            
            internal uint InputFormatCaps;
            
            /// <summary>
            /// <para>A bitwise OR of zero or more flags from the
            /// D3D11_VIDEO_PROCESSOR_AUTO_STREAM_CAPS enumeration.</para>
            /// </summary>
            internal uint AutoStreamCaps;
            
            /// <summary>
            /// <para>A bitwise OR of zero or more flags from the
            /// D3D11_VIDEO_PROCESSOR_STEREO_CAPS enumeration, indicating the
            /// device's stereoscopic capabilities.</para>
            /// </summary>
            internal uint StereoCaps;
            
            internal uint RateConversionCapsCount;
            
            internal uint MaxInputStreams;
            
            internal uint MaxStreamStates;
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_VIDEO_PROCESSOR_CAPS@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        public global::System.IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;
        
        /// <summary>
        /// One entry per registered native address, shared across threads; constructors that own
        /// memory add themselves, and Dispose takes the entry out.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11VIDEO_PROCESSOR_CAPS> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11VIDEO_PROCESSOR_CAPS>();
        
        internal static D3D11VIDEO_PROCESSOR_CAPS __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11VIDEO_PROCESSOR_CAPS(native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// A hit in the map returns the existing wrapper. A miss builds a borrowing one, stored
        /// only if saveInstance is true, so an unsaved result is never found by a later lookup.
        /// </summary>
        internal static global::SpoutDX.D3D11VIDEO_PROCESSOR_CAPS __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
            {
                return null;
            }
            global::SpoutDX.D3D11VIDEO_PROCESSOR_CAPS ret;
            if (global::SpoutDX.D3D11VIDEO_PROCESSOR_CAPS.NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D11VIDEO_PROCESSOR_CAPS.__CreateInstance(native, skipVTables);
            if (saveInstance)
            {
                global::SpoutDX.D3D11VIDEO_PROCESSOR_CAPS.NativeToManagedMap[native] = result;
            }
            return result;
        }
        
        /// <summary>
        /// The result owns a private copy, so changes to the passed struct after this call are not
        /// seen through the wrapper.
        /// </summary>
        internal static D3D11VIDEO_PROCESSOR_CAPS __CreateInstance(global::SpoutDX.D3D11VIDEO_PROCESSOR_CAPS.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11VIDEO_PROCESSOR_CAPS(native, skipVTables);
        }
        
        /// <summary>
        /// Returns the address of a new 36-byte block holding the value; ownership passes to the
        /// constructor that receives it.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11VIDEO_PROCESSOR_CAPS.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIDEO_PROCESSOR_CAPS.__Internal));
            *(global::SpoutDX.D3D11VIDEO_PROCESSOR_CAPS.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        private D3D11VIDEO_PROCESSOR_CAPS(global::SpoutDX.D3D11VIDEO_PROCESSOR_CAPS.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Wraps memory owned elsewhere; since ownership stays false, the block outlives this
        /// wrapper's Dispose.
        /// </summary>
        protected D3D11VIDEO_PROCESSOR_CAPS(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
        
        /// <summary>
        /// The new block is registered before any field is written, and its contents stay undefined
        /// until set.
        /// </summary>
        public D3D11VIDEO_PROCESSOR_CAPS()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIDEO_PROCESSOR_CAPS.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Copies all nine fields from _0's native block into new memory, so _0 must be non-null
        /// and not yet disposed.
        /// </summary>
        public D3D11VIDEO_PROCESSOR_CAPS(global::SpoutDX.D3D11VIDEO_PROCESSOR_CAPS _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIDEO_PROCESSOR_CAPS.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.D3D11VIDEO_PROCESSOR_CAPS.__Internal*) __Instance = *(global::SpoutDX.D3D11VIDEO_PROCESSOR_CAPS.__Internal*) _0.__Instance;
        }
        
        ~D3D11VIDEO_PROCESSOR_CAPS()
        {
            this.Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        /// <summary>
        /// Cleans up at once and suppresses the finalizer, which would otherwise repeat the same
        /// zero-guarded work.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Owned blocks are freed with FreeHGlobal to match their AllocHGlobal, and clearing
        /// __Instance makes repeat calls return early.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11VIDEO_PROCESSOR_CAPS __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
