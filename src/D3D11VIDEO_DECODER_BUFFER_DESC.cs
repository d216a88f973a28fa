namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// <para>Describes decoder buffers for the ID3D11VideoContext.GetDecoderBuffer and
    /// ID3D11VideoContext.ReleaseDecoderBuffer methods.</para>
    /// </summary>
    public unsafe class D3D11VIDEO_DECODER_BUFFER_DESC : IDisposable
    {
        /// <summary>
        /// 72 bytes matches the 64-bit native layout: pIV already sits on an 8-byte boundary
        /// (offset 40), and 4 bytes of tail padding follow EncryptedBlockInfo; field order and
        /// types must not change.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 72)]
        public struct __Internal
        {
            /// <summary>
            /// <para>Identifies the buffer type.</para>
            /// </summary>
            internal global::SpoutDX.D3D11VIDEO_DECODER_BUFFER_TYPE BufferType;
            
            /// <summary>
            /// <para>Reserved. Set to 0.</para>
            /// </summary>
            internal uint BufferIndex;
            
            /// <summary>
            /// <para>Byte offset in the buffer to the start of the data to decode in the
            /// buffer.</para>
            /// </summary>
            internal uint DataOffset;
            
            /// <summary>
            /// <para>Size (in bytes) of the data to decode, starting from the
            /// DataOffset offset.</para>
            /// </summary>
            internal uint DataSize;
            
            /// <summary>
            /// <para>The address of the first macroblock or macroblock row to be decoded. For
            /// more information, see D3D11_VIDEO_DECODER_BUFFER_TYPE.</para>
            /// </summary>
            internal uint FirstMBaddress;
            
            /// <summary>
            /// <para>The number of macroblocks or macroblock rows to be decoded. For more
            /// information, see D3D11_VIDEO_DECODER_BUFFER_TYPE.</para>
            /// </summary>
            internal uint NumMBsInBuffer;
            
            /// <summary>
            /// <para>Reserved. Set to 0.</para>
            /// </summary>
            internal uint Width;
            
            /// <summary>
            /// <para>Reserved. Set to 0.</para>
            /// </summary>
            internal uint Height;
            
            /// <summary>
            /// <para>Reserved. Set to 0.</para>
            /// </summary>
            internal uint Stride;
            
            /// <summary>
            /// <para>Reserved. Set to 0.</para>
            /// </summary>
            internal uint ReservedBits;
            
            /// <summary>
            /// <para>Pointer to the initialization vector for encrypted data.</para>
            /// </summary>
            internal global::System.IntPtr pIV;
            
            /// <summary>
            /// <para>Size (in bytes) of the buffer pointed to by pIV.</para>
            /// </summary>
            internal uint IVSize;
            
            /// <summary>
            /// <para>Nonzero if the buffer is only partially encrypted.</para>
            /// </summary>
            internal int PartialEncryption;
            
            /// <summary>
            /// Embedded by value, 12 bytes, not as a pointer, so copying this struct copies the
            /// block layout too.
            /// </summary>
            internal global::SpoutDX.D3D11ENCRYPTED_BLOCK_INFO.__Internal EncryptedBlockInfo;
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_VIDEO_DECODER_BUFFER_DESC@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        public global::System.IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;
        
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11VIDEO_DECODER_BUFFER_DESC> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11VIDEO_DECODER_BUFFER_DESC>();
        
        internal static D3D11VIDEO_DECODER_BUFFER_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11VIDEO_DECODER_BUFFER_DESC(native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// Null for zero. Reuses a mapped wrapper, else builds a borrowing one and records it only
        /// when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.D3D11VIDEO_DECODER_BUFFER_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
            {
                return null;
            }
            global::SpoutDX.D3D11VIDEO_DECODER_BUFFER_DESC ret;
            if (global::SpoutDX.D3D11VIDEO_DECODER_BUFFER_DESC.NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D11VIDEO_DECODER_BUFFER_DESC.__CreateInstance(native, skipVTables);
            if (saveInstance)
            {
                global::SpoutDX.D3D11VIDEO_DECODER_BUFFER_DESC.NativeToManagedMap[native] = result;
            }
            return result;
        }
        
        internal static D3D11VIDEO_DECODER_BUFFER_DESC __CreateInstance(global::SpoutDX.D3D11VIDEO_DECODER_BUFFER_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11VIDEO_DECODER_BUFFER_DESC(native, skipVTables);
        }
        
        /// <summary>
        /// Shallow copy: pIV is copied as an address, so the IV buffer it points to is shared, not
        /// duplicated.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11VIDEO_DECODER_BUFFER_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIDEO_DECODER_BUFFER_DESC.__Internal));
            *(global::SpoutDX.D3D11VIDEO_DECODER_BUFFER_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        private D3D11VIDEO_DECODER_BUFFER_DESC(global::SpoutDX.D3D11VIDEO_DECODER_BUFFER_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Borrowing wrapper; a null pointer leaves it with a zero address and no owned memory.
        /// </summary>
        protected D3D11VIDEO_DECODER_BUFFER_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
        
        /// <summary>
        /// The 72 bytes are not cleared, so the reserved fields and pIV hold leftover data until
        /// set.
        /// </summary>
        public D3D11VIDEO_DECODER_BUFFER_DESC()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIDEO_DECODER_BUFFER_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Copies the struct bytes only; the copy's pIV points at the same IV buffer as the source,
        /// and that buffer must outlive both.
        /// </summary>
        public D3D11VIDEO_DECODER_BUFFER_DESC(global::SpoutDX.D3D11VIDEO_DECODER_BUFFER_DESC _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11VIDEO_DECODER_BUFFER_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.D3D11VIDEO_DECODER_BUFFER_DESC.__Internal*) __Instance = *(global::SpoutDX.D3D11VIDEO_DECODER_BUFFER_DESC.__Internal*) _0.__Instance;
        }
        
        ~D3D11VIDEO_DECODER_BUFFER_DESC()
        {
            this.Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Frees only this struct's own block; memory reached through pIV is never released here.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11VIDEO_DECODER_BUFFER_DESC __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
