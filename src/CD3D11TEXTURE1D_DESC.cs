/*
 * Wraps a 32-byte native 1D texture descriptor on top of D3D11TEXTURE1D_DESC and shares that
 * base's __Instance, ownership flag and static map. It adds native construction by copying another
 * descriptor, and it calls the native destructor during disposal, which the base class never does.
 * An instance either owns an AllocHGlobal block that it registers in the map, or wraps a pointer
 * held elsewhere without registering it.
 */
namespace SpoutDX
{
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using __IntPtr = global::System.IntPtr;
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Concurrent;
    
    public unsafe class CD3D11TEXTURE1D_DESC : D3D11TEXTURE1D_DESC, global::System.IDisposable
    {
        /// <summary>
        /// The declared Size of 32 sets the allocation size for every constructor here, and it must
        /// equal the native descriptor that the imported copy constructor fills.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
        public new struct __Internal
        {
            internal uint Width;

            internal uint MipLevels;

            internal uint ArraySize;

            internal global::SpoutDX.DXGI_FORMAT Format;

            internal global::SpoutDX.D3D11USAGE Usage;

            internal uint BindFlags;

            internal uint CPUAccessFlags;

            internal uint MiscFlags;

            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_TEXTURE1D_DESC@@QEAA@AEBUD3D11_TEXTURE1D_DESC@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::System.IntPtr o);

            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1CD3D11_TEXTURE1D_DESC@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);
        }
        
        /// <summary>
        /// Builds a non-owning wrapper: the protected constructor leaves __ownsNativeInstance
        /// false, so by default Dispose neither frees the pointer nor destroys it.
        /// </summary>
        internal new static CD3D11TEXTURE1D_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new CD3D11TEXTURE1D_DESC(native.ToPointer(), skipVTables);
        }
        
        internal static new CD3D11TEXTURE1D_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            // A pointer registered as a plain base wrapper gets a new, unregistered wrapper.
            if (NativeToManagedMap.TryGetValue(native, out var __result0) && __result0 is CD3D11TEXTURE1D_DESC derived)
                return derived;
            var __result1 = CD3D11TEXTURE1D_DESC.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap.TryAdd(native, __result1);
            return __result1;
        }
        
        /// <summary>
        /// Unlike the pointer overload, this copies the value, so the returned wrapper owns its own
        /// block and later changes to the wrapper do not touch the caller's struct.
        /// </summary>
        internal static CD3D11TEXTURE1D_DESC __CreateInstance(CD3D11TEXTURE1D_DESC.__Internal native, bool skipVTables = false)
        {
            return new CD3D11TEXTURE1D_DESC(native, skipVTables);
        }

        /// <summary>
        /// Stores the struct bitwise into a block of exactly sizeof(__Internal) bytes and returns
        /// the raw address for the chaining constructor.
        /// </summary>
        private static void* __CopyValue(CD3D11TEXTURE1D_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(CD3D11TEXTURE1D_DESC.__Internal));
            *(CD3D11TEXTURE1D_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// Ownership and registration are set after the chained constructor has stored the pointer,
        /// so the map key is the new block's address.
        /// </summary>
        private CD3D11TEXTURE1D_DESC(CD3D11TEXTURE1D_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Forwards to the base, which leaves __Instance zero for a null pointer; the public
        /// constructors rely on that before they allocate.
        /// </summary>
        protected CD3D11TEXTURE1D_DESC(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }
        
        /// <summary>
        /// Allocates and registers an owned block but runs no native constructor, so its contents
        /// are whatever AllocHGlobal returned.
        /// </summary>
        public CD3D11TEXTURE1D_DESC()
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(CD3D11TEXTURE1D_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public CD3D11TEXTURE1D_DESC(global::SpoutDX.D3D11TEXTURE1D_DESC o)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(CD3D11TEXTURE1D_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The native side receives o's pointer as a C++ reference, so a null wrapper is
            // refused before o.__Instance is read.
            if (ReferenceEquals(o, null))
                throw new global::System.ArgumentNullException("o", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = o.__Instance;
            CD3D11TEXTURE1D_DESC.__Internal.ctor(__Instance, __arg0);
        }
        
        ~CD3D11TEXTURE1D_DESC()
        {
            // Finalization passes disposing as false and asks for the native destructor only when
            // this wrapper owns the block.
            Dispose(false, __ownsNativeInstance);
        }
        
        /// <summary>
        /// Overrides the base disposal so that the native destructor call comes between removing
        /// the map entry and freeing the memory.
        /// </summary>
        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11TEXTURE1D_DESC __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // The public Dispose and the finalizer request this only for owned blocks; a
            // non-owning wrapper reaches it only if a caller passes true explicitly.
            if (callNativeDtor)
                __Internal.dtor((__Instance));
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            // Clearing the pointer last keeps a second call from removing, destroying or freeing
            // anything again.
            __Instance = IntPtr.Zero;
        }
    }
}
