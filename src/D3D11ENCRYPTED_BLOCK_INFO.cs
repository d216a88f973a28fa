/*
 * Gives managed code an owned or borrowed handle on a 12-byte native record of three unsigned
 * counts. Memory allocated here comes from AllocHGlobal and is tracked in the static
 * NativeToManagedMap by address. Dispose or the finalizer releases it, while addresses passed in
 * from outside are only wrapped. __GetOrCreateInstance reuses a registered wrapper before building
 * a new one.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// <para>Describes which bytes of a buffer are encrypted: a run at the start followed
    /// by a repeating pattern of skipped and encrypted bytes.</para>
    /// </summary>
    public unsafe class D3D11ENCRYPTED_BLOCK_INFO : IDisposable
    {
        /// <summary>
        /// Three uint fields at offsets 0, 4 and 8 fill the declared 12 bytes with no padding, and
        /// every allocation in this class uses that byte count.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        public struct __Internal
        {
            /// <summary>
            /// <para>Number of bytes encrypted at the start of this buffer.</para>
            /// </summary>
            internal uint NumEncryptedBytesAtBeginning;
            
            internal uint NumBytesInSkipPattern;
            
            internal uint NumBytesInEncryptPattern;
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_ENCRYPTED_BLOCK_INFO@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        public global::System.IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;
        
        /// <summary>
        /// Entries are added by the owning constructors and by __GetOrCreateInstance with
        /// saveInstance set, and removed only in Dispose.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11ENCRYPTED_BLOCK_INFO> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11ENCRYPTED_BLOCK_INFO>();
        
        /// <summary>
        /// Builds a borrowing wrapper and leaves it out of the map, so later lookups for the same
        /// address will not find it.
        /// </summary>
        internal static D3D11ENCRYPTED_BLOCK_INFO __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11ENCRYPTED_BLOCK_INFO(native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// Passing an address that a public constructor allocated returns that same constructed
        /// object, because those constructors registered it; a zero address yields null.
        /// </summary>
        internal static global::SpoutDX.D3D11ENCRYPTED_BLOCK_INFO __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
            {
                return null;
            }
            global::SpoutDX.D3D11ENCRYPTED_BLOCK_INFO ret;
            if (global::SpoutDX.D3D11ENCRYPTED_BLOCK_INFO.NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D11ENCRYPTED_BLOCK_INFO.__CreateInstance(native, skipVTables);
            if (saveInstance)
            {
                global::SpoutDX.D3D11ENCRYPTED_BLOCK_INFO.NativeToManagedMap[native] = result;
            }
            return result;
        }
        
        internal static D3D11ENCRYPTED_BLOCK_INFO __CreateInstance(global::SpoutDX.D3D11ENCRYPTED_BLOCK_INFO.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11ENCRYPTED_BLOCK_INFO(native, skipVTables);
        }
        
        /// <summary>
        /// Writes the whole 12-byte value into the new block through a typed pointer in one
        /// assignment.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11ENCRYPTED_BLOCK_INFO.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11ENCRYPTED_BLOCK_INFO.__Internal));
            *(global::SpoutDX.D3D11ENCRYPTED_BLOCK_INFO.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        private D3D11ENCRYPTED_BLOCK_INFO(global::SpoutDX.D3D11ENCRYPTED_BLOCK_INFO.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// A null pointer leaves __Instance at zero and the object unowned, and Dispose then does
        /// nothing.
        /// </summary>
        protected D3D11ENCRYPTED_BLOCK_INFO(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
        
        public D3D11ENCRYPTED_BLOCK_INFO()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11ENCRYPTED_BLOCK_INFO.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Copies the three counts from _0's native block into fresh memory, so later writes
        /// through either object do not reach the other; _0 must still hold a nonzero __Instance.
        /// </summary>
        public D3D11ENCRYPTED_BLOCK_INFO(global::SpoutDX.D3D11ENCRYPTED_BLOCK_INFO _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11ENCRYPTED_BLOCK_INFO.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.D3D11ENCRYPTED_BLOCK_INFO.__Internal*) __Instance = *(global::SpoutDX.D3D11ENCRYPTED_BLOCK_INFO.__Internal*) _0.__Instance;
        }
        
        /// <summary>
        /// Runs only when Dispose was never called, because Dispose suppresses finalization; it
        /// frees owned memory the same way.
        /// </summary>
        ~D3D11ENCRYPTED_BLOCK_INFO()
        {
            this.Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// The map entry is removed before the block is freed and __Instance cleared, so after this
        /// returns no map lookup yields this wrapper.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11ENCRYPTED_BLOCK_INFO __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
