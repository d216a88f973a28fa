namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// <para>Describes a request for extended features for the ID3D11VideoContext.DecoderExtension method.</para>
    /// </summary>
    public unsafe class D3D11VIDEO_DECODER_EXTENSION : IDisposable
    {
        /// <summary>
        /// 48 bytes on 64-bit: each IntPtr needs 8-byte alignment, so 4 bytes of padding follow
        /// Function and PrivateInputDataSize; the uint pair fills 8 bytes, so none precedes
        /// ppResourceList.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 48)]
        public struct __Internal
        {
            /// <summary>
            /// <para>Number of the extended function to perform.</para>
            /// </summary>
            internal uint Function;
            
            /// <summary>
            /// <para>Pointer to the input data passed by the application to the driver.</para>
            /// </summary>
            internal global::System.IntPtr pPrivateInputData;
            
            /// <summary>
            /// <para>The size, in bytes, of the buffer pointed to by pPrivateInputData.</para>
            /// </summary>
            internal uint PrivateInputDataSize;
            
            /// <summary>
            /// <para>Pointer to the buffer that receives the data returned by the driver.</para>
            /// </summary>
            internal global::System.IntPtr pPrivateOutputData;
            
            /// <summary>
            /// <para>The size, in bytes, of the buffer pointed to by pPrivateOutputData.</para>
            /// </summary>
            internal uint PrivateOutputDataSize;
            
            /// <summary>
            /// <para>The number of resources in the list referenced by ppResourceList.</para>
            /// </summary>
            internal uint ResourceCount;
            
            /// <summary>
            /// <para>An array of resources that the driver reads or writes to perform
            /// the extended function.</para>
            /// </summary>
            internal global::System.IntPtr ppResourceList;
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_VIDEO_DECODER_EXTENSION@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        public global::System.IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;
        
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11VIDEO_DECODER_EXTENSION> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11VIDEO_DECODER_EXTENSION>();
        
        internal static D3D11VIDEO_DECODER_EXTENSION __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11VIDEO_DECODER_EXTENSION(native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// Zero yields null. An existing mapped wrapper is returned; otherwise a new borrowing one,
        /// stored only if saveInstance is set.
        /// </summary>
        internal static global::SpoutDX.D3D11VIDEO_DECODER_EXTENSION __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
            {
                return null;
            }
            global::SpoutDX.D3D11VIDEO_DECODER_EXTENSION ret;
            if (global::SpoutDX.D3D11VIDEO_DECODER_EXTENSION.NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D11VIDEO_DECODER_EXTENSION.__CreateInstance(native, skipVTables);
            if (saveInstance)
            {
                global::SpoutDX.D3D11VIDEO_DECODER_EXTENSION.NativeToManagedMap[native] = result;
            }
            return result;
        }
        
        internal static D3D11VIDEO_DECODER_EXTENSION __CreateInstance(global::SpoutDX.D3D11VIDEO_DECODER_EXTENSION.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11VIDEO_DECODER_EXTENSION(native, skipVTables);
        }
        
        /// <summary>
        /// Shallow copy: the input, output and resource-list pointers are copied as addresses, not
        /// the data behind them.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11VIDEO_DECODER_EXTENSION.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIDEO_DECODER_EXTENSION.__Internal));
            *(global::SpoutDX.D3D11VIDEO_DECODER_EXTENSION.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        private D3D11VIDEO_DECODER_EXTENSION(global::SpoutDX.D3D11VIDEO_DECODER_EXTENSION.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Neither this block nor anything its pointers reference is owned, so Dispose frees
        /// nothing.
        /// </summary>
        protected D3D11VIDEO_DECODER_EXTENSION(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
        
        /// <summary>
        /// Uninitialised memory; the three pointers and their sizes must be set together before
        /// native use.
        /// </summary>
        public D3D11VIDEO_DECODER_EXTENSION()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIDEO_DECODER_EXTENSION.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// The copy shares the input, output and resource buffers with the source; only the 48-byte
        /// struct is duplicated.
        /// </summary>
        public D3D11VIDEO_DECODER_EXTENSION(global::SpoutDX.D3D11VIDEO_DECODER_EXTENSION _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIDEO_DECODER_EXTENSION.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.D3D11VIDEO_DECODER_EXTENSION.__Internal*) __Instance = *(global::SpoutDX.D3D11VIDEO_DECODER_EXTENSION.__Internal*) _0.__Instance;
        }
        
        ~D3D11VIDEO_DECODER_EXTENSION()
        {
            this.Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Releases only the struct block it owns; pointed-to buffers and resources stay with their
        /// owners.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11VIDEO_DECODER_EXTENSION __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
