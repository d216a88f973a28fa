/*
 * Forms the root wrapper for a 44-byte native 2D texture descriptor that embeds a sample
 * descriptor. It keeps the native pointer, an ownership flag and a static pointer-to-wrapper map,
 * which subclasses and ID3D11Texture2D's native callback also use. Wrapping a pointer borrows it,
 * while wrapping an __Internal value copies it into an owned, registered AllocHGlobal block.
 * Dispose removes the map entry, frees owned memory, and calls no native destructor.
 */
namespace SpoutDX
{
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using __IntPtr = global::System.IntPtr;
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Concurrent;
    
    public unsafe class D3D11TEXTURE2D_DESC : global::System.IDisposable
    {
        /// <summary>
        /// The 44-byte size fixes how much memory __CopyValue allocates, and it must match the
        /// native struct that this pointer refers to.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 44)]
        public struct __Internal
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

        }
        
        public global::System.IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;
        
        internal static D3D11TEXTURE2D_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11TEXTURE2D_DESC(native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// ID3D11Texture2D's callback calls this with saveInstance false, so each native GetDesc
        /// call gets a fresh, unregistered, non-owning wrapper unless one is already in the map.
        /// </summary>
        internal static D3D11TEXTURE2D_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var __result0))
                return __result0;
            var __result1 = D3D11TEXTURE2D_DESC.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = __result1;
            return __result1;
        }
        
        internal static D3D11TEXTURE2D_DESC __CreateInstance(D3D11TEXTURE2D_DESC.__Internal native, bool skipVTables = false)
        {
            return new D3D11TEXTURE2D_DESC(native, skipVTables);
        }

        /// <summary>
        /// Copies the struct bitwise into new unmanaged memory, which the private constructor then
        /// owns.
        /// </summary>
        private static void* __CopyValue(D3D11TEXTURE2D_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(D3D11TEXTURE2D_DESC.__Internal));
            *(D3D11TEXTURE2D_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        private D3D11TEXTURE2D_DESC(D3D11TEXTURE2D_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// skipVTables has no effect, and a null pointer simply leaves __Instance zero.
        /// </summary>
        protected D3D11TEXTURE2D_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        ~D3D11TEXTURE2D_DESC()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            // Normal disposal frees the block only when this wrapper owns it.
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Maps native addresses to the wrappers made for them; it is concurrent because finalizers
        /// remove entries on another thread.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, D3D11TEXTURE2D_DESC> NativeToManagedMap = new ConcurrentDictionary<IntPtr, D3D11TEXTURE2D_DESC>();
        
        /// <summary>
        /// The callNativeDtor flag is accepted but ignored at this level.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            D3D11TEXTURE2D_DESC __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
