/*
 * Wraps a 44-byte native 2D texture descriptor, which embeds a sample descriptor by value, and
 * extends D3D11TEXTURE2D_DESC. It uses the base's map and pointer field, and it adds a native copy
 * constructor and a native destructor that runs during disposal. An owned wrapper allocates its
 * own unmanaged block and registers it. A wrapper made from a raw pointer only borrows the memory
 * and stays out of the map unless the caller asks for it to be saved.
 */
namespace SpoutDX
{
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using __IntPtr = global::System.IntPtr;
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Concurrent;
    
    public unsafe class CD3D11TEXTURE2D_DESC : D3D11TEXTURE2D_DESC, global::System.IDisposable
    {
        /// <summary>
        /// DXGI_SAMPLE_DESC.__Internal is stored inline rather than through a pointer, so assigning
        /// or copying this struct also copies the sample settings.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 44)]
        public new struct __Internal
        {
            internal uint Width;

            internal uint Height;

            internal uint MipLevels;

            internal uint ArraySize;

            internal global::SpoutDX.DXGI_FORMAT Format;

            internal global::SpoutDX.DXGI_SAMPLE_DESC.__Internal SampleDesc;

            internal global::SpoutDX.D3D11USAGE Usage;

            internal uint BindFlags;

            internal uint CPUAccessFlags;

            internal uint MiscFlags;

            /// <summary>
            /// Writes a copy of the descriptor at o into the block at __instance, and both pointers
            /// must refer to valid native memory.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_TEXTURE2D_DESC@@QEAA@AEBUD3D11_TEXTURE2D_DESC@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::System.IntPtr o);

            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1CD3D11_TEXTURE2D_DESC@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);
        }
        
        /// <summary>
        /// The wrapper made here borrows the memory, so disposing it leaves the block at native in
        /// place.
        /// </summary>
        internal new static CD3D11TEXTURE2D_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new CD3D11TEXTURE2D_DESC(native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// If the pointer is registered under the plain base type, that wrapper is not returned. A
        /// new one is built instead, and TryAdd then leaves the map unchanged because the key is
        /// already taken.
        /// </summary>
        internal static new CD3D11TEXTURE2D_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var __result0) && __result0 is CD3D11TEXTURE2D_DESC derived)
                return derived;
            var __result1 = CD3D11TEXTURE2D_DESC.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap.TryAdd(native, __result1);
            return __result1;
        }
        
        internal static CD3D11TEXTURE2D_DESC __CreateInstance(CD3D11TEXTURE2D_DESC.__Internal native, bool skipVTables = false)
        {
            return new CD3D11TEXTURE2D_DESC(native, skipVTables);
        }

        /// <summary>
        /// Copies the struct into a new block of sizeof(__Internal) bytes, and the caller becomes
        /// responsible for releasing it.
        /// </summary>
        private static void* __CopyValue(CD3D11TEXTURE2D_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(CD3D11TEXTURE2D_DESC.__Internal));
            *(CD3D11TEXTURE2D_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// After the chained constructor sets __Instance to the copied block, the wrapper claims
        /// ownership and registers itself under that address.
        /// </summary>
        private CD3D11TEXTURE2D_DESC(CD3D11TEXTURE2D_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        protected CD3D11TEXTURE2D_DESC(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }
        
        /// <summary>
        /// Produces an owned, registered block that no native code has initialised yet.
        /// </summary>
        public CD3D11TEXTURE2D_DESC()
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(CD3D11TEXTURE2D_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// For example, copying a base wrapper that owns a block yields a second, independently
        /// owned 44-byte block, so disposing either one leaves the other intact.
        /// </summary>
        public CD3D11TEXTURE2D_DESC(global::SpoutDX.D3D11TEXTURE2D_DESC o)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(CD3D11TEXTURE2D_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            if (ReferenceEquals(o, null))
                throw new global::System.ArgumentNullException("o", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = o.__Instance;
            CD3D11TEXTURE2D_DESC.__Internal.ctor(__Instance, __arg0);
        }
        
        ~CD3D11TEXTURE2D_DESC()
        {
            // The finalizer runs the native destructor only when this wrapper owns its block.
            Dispose(false, __ownsNativeInstance);
        }
        
        /// <summary>
        /// The order is: remove the map entry, optionally destroy, free the owned memory, then
        /// clear the pointer.
        /// </summary>
        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11TEXTURE2D_DESC __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (callNativeDtor)
                __Internal.dtor((__Instance));
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            // Zeroing last turns any later Dispose call into an early return.
            __Instance = IntPtr.Zero;
        }
    }
}
