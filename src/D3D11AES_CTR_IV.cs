/*
 * Wraps a 16-byte native record of two 64-bit counters in a disposable object that either owns
 * unmanaged memory it allocated or only points at memory held elsewhere. Owning constructors
 * allocate sizeof(__Internal) bytes with AllocHGlobal and register the address in the static
 * NativeToManagedMap. __GetOrCreateInstance checks that map first, so a registered address
 * resolves to its existing wrapper. Dispose, or the finalizer, removes the entry and frees owned
 * memory.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// <para>Contains the initialization vector and block count for AES counter-mode
    /// encryption.</para>
    /// </summary>
    public unsafe class D3D11AES_CTR_IV : IDisposable
    {
        /// <summary>
        /// Sequential layout puts IV at offset 0 and Count at offset 8, exactly the declared 16
        /// bytes; every allocation below uses this size, so field order and types must stay as they
        /// are.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct __Internal
        {
            /// <summary>
            /// <para>The high 8 bytes of the CTR.</para>
            /// </summary>
            internal ulong IV;
            
            /// <summary>
            /// <para>The low 8 bytes of the CTR.</para>
            /// </summary>
            internal ulong Count;
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0_D3D11_AES_CTR_IV@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        public global::System.IntPtr __Instance { get; protected set; }
        
        /// <summary>
        /// Set only by constructors that allocate the block; Dispose frees memory only when it is
        /// true.
        /// </summary>
        protected bool __ownsNativeInstance;
        
        /// <summary>
        /// Shared by all instances and threads and keyed by native address, so it registers at most
        /// one wrapper per address, and a later registration replaces the earlier one.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11AES_CTR_IV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11AES_CTR_IV>();
        
        internal static D3D11AES_CTR_IV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11AES_CTR_IV(native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// Returns null for a zero address, and otherwise the registered wrapper if there is one. A
        /// new wrapper does not own the memory and is registered only when saveInstance is true, so
        /// two calls for one unregistered address with saveInstance false give two distinct
        /// objects.
        /// </summary>
        internal static global::SpoutDX.D3D11AES_CTR_IV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
            {
                return null;
            }
            global::SpoutDX.D3D11AES_CTR_IV ret;
            if (global::SpoutDX.D3D11AES_CTR_IV.NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D11AES_CTR_IV.__CreateInstance(native, skipVTables);
            if (saveInstance)
            {
                global::SpoutDX.D3D11AES_CTR_IV.NativeToManagedMap[native] = result;
            }
            return result;
        }
        
        internal static D3D11AES_CTR_IV __CreateInstance(global::SpoutDX.D3D11AES_CTR_IV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AES_CTR_IV(native, skipVTables);
        }
        
        /// <summary>
        /// Copies the struct by value into a new 16-byte unmanaged block, and the caller must free
        /// it.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11AES_CTR_IV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AES_CTR_IV.__Internal));
            *(global::SpoutDX.D3D11AES_CTR_IV.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        private D3D11AES_CTR_IV(global::SpoutDX.D3D11AES_CTR_IV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Borrows the address without ownership, so Dispose never frees it; a null pointer leaves
        /// __Instance at zero, and Dispose then returns at once.
        /// </summary>
        protected D3D11AES_CTR_IV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
        
        public D3D11AES_CTR_IV()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AES_CTR_IV.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Reads 16 bytes from _0.__Instance into the new block, so _0 must be non-null and not yet
        /// disposed.
        /// </summary>
        public D3D11AES_CTR_IV(global::SpoutDX.D3D11AES_CTR_IV _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AES_CTR_IV.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.D3D11AES_CTR_IV.__Internal*) __Instance = *(global::SpoutDX.D3D11AES_CTR_IV.__Internal*) _0.__Instance;
        }
        
        ~D3D11AES_CTR_IV()
        {
            this.Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Clearing __Instance at the end makes a second call, including the finalizer's, stop at
        /// the zero guard, so owned memory is freed once.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11AES_CTR_IV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
