/*
 * Provides a disposable managed object over an 8-byte native record holding MostDetailedMip and
 * MipLevels. It borrows an existing address through __CreateInstance(IntPtr) or
 * __GetOrCreateInstance. It also owns a heap copy made by __CopyValue from an __Internal value,
 * registered in NativeToManagedMap. Dispose removes the entry, frees an owned copy and zeroes
 * __Instance.
 */
namespace SpoutDX
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe class D3D10TEXCUBE_SRV : IDisposable
    {
        
        public IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Maps a native address to its registered wrapper; entries are added by the owning
        /// constructor or a saved lookup.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10TEXCUBE_SRV> NativeToManagedMap = new ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10TEXCUBE_SRV>();
        
        internal static D3D10TEXCUBE_SRV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            // The pointer is only retyped to __Internal*, and the address is stored without
            // copying.
            return new D3D10TEXCUBE_SRV((__Internal*) native.ToPointer(), skipVTables);
        }
        
        internal static global::SpoutDX.D3D10TEXCUBE_SRV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }
        
        internal static D3D10TEXCUBE_SRV __CreateInstance(D3D10TEXCUBE_SRV.__Internal native, bool skipVTables = false)
        {
            return new D3D10TEXCUBE_SRV(native, skipVTables);
        }
        
        private static void* __CopyValue(D3D10TEXCUBE_SRV.__Internal native)
        {
            // The literal 8 must match the Size = 8 layout of __Internal.
            var ret = Marshal.AllocHGlobal(8);
            *(D3D10TEXCUBE_SRV.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        private D3D10TEXCUBE_SRV(D3D10TEXCUBE_SRV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Both steps run after the chained constructor has set __Instance to the new block, so
            // the table key is that block's address.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        protected D3D10TEXCUBE_SRV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }
        
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal uint MostDetailedMip;

            internal uint MipLevels;
        }
        
        ~D3D10TEXCUBE_SRV()
        {
            // Runs only for objects not finalizer-suppressed by Dispose, and frees an owned block
            // left behind.
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10TEXCUBE_SRV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            // Zeroing last lets later calls stop at the guard, such as a finalizer run after a
            // direct Dispose(bool, bool).
            __Instance = IntPtr.Zero;
        }
    }
}
