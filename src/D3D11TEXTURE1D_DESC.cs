/*
 * Forms the root wrapper for a 32-byte native 1D texture descriptor. It holds the native pointer,
 * an ownership flag and a static pointer-to-wrapper map that subclasses also use. A wrapper built
 * from a raw pointer borrows the memory, while a wrapper built from an __Internal value owns a
 * copied AllocHGlobal block and registers itself. Disposal removes the map entry and frees only
 * owned memory, and it never runs a native destructor.
 */
namespace SpoutDX
{
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using __IntPtr = global::System.IntPtr;
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Concurrent;
    
    public unsafe class D3D11TEXTURE1D_DESC : global::System.IDisposable
    {
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
        public struct __Internal
        {
            internal uint Width;

            internal uint MipLevels;

            internal uint ArraySize;

            internal global::SpoutDX.DXGI_FORMAT Format;

            internal global::SpoutDX.D3D11USAGE Usage;

            internal uint BindFlags;

            internal uint CPUAccessFlags;

            internal uint MiscFlags;

        }
        
        public global::System.IntPtr __Instance { get; protected set; }
        
        /// <summary>
        /// True only when this wrapper allocated the block, and it decides whether Dispose frees
        /// it.
        /// </summary>
        protected bool __ownsNativeInstance;
        
        internal static D3D11TEXTURE1D_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11TEXTURE1D_DESC(native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// Any registered wrapper is returned, including a derived one; otherwise a new borrowing
        /// wrapper is made and stored only when saveInstance is true.
        /// </summary>
        internal static D3D11TEXTURE1D_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var __result0))
                return __result0;
            var __result1 = D3D11TEXTURE1D_DESC.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = __result1;
            return __result1;
        }
        
        internal static D3D11TEXTURE1D_DESC __CreateInstance(D3D11TEXTURE1D_DESC.__Internal native, bool skipVTables = false)
        {
            return new D3D11TEXTURE1D_DESC(native, skipVTables);
        }

        /// <summary>
        /// The unmanaged copy made here is released by Dispose through FreeHGlobal, because the
        /// calling constructor marks it owned.
        /// </summary>
        private static void* __CopyValue(D3D11TEXTURE1D_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(D3D11TEXTURE1D_DESC.__Internal));
            *(D3D11TEXTURE1D_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        private D3D11TEXTURE1D_DESC(D3D11TEXTURE1D_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// A null pointer leaves __Instance zero; skipVTables is not used here.
        /// </summary>
        protected D3D11TEXTURE1D_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        ~D3D11TEXTURE1D_DESC()
        {
            Dispose(false, __ownsNativeInstance);
        }

        /// <summary>
        /// Disposal passes ownership as callNativeDtor, and suppressing finalization then stops the
        /// finalizer from running a second pass.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Because the map is static, one map serves every instance of this class and of its
        /// subclasses across threads, and each entry keeps its wrapper reachable until Dispose
        /// removes it.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, D3D11TEXTURE1D_DESC> NativeToManagedMap = new ConcurrentDictionary<IntPtr, D3D11TEXTURE1D_DESC>();
        
        /// <summary>
        /// Ignores callNativeDtor here; an owned block is simply released with FreeHGlobal.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            D3D11TEXTURE1D_DESC __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
