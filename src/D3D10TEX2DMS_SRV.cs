/*
 * Wraps a native 4-byte record with a single uint field as a disposable object.
 * __CreateInstance(IntPtr) and __GetOrCreateInstance borrow an existing address without copying
 * it. An __Internal value is instead copied to the heap by __CopyValue, and that copy is owned and
 * registered in NativeToManagedMap. Dispose removes the table entry, frees owned memory and zeroes
 * __Instance.
 */
namespace SpoutDX
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe class D3D10TEX2DMS_SRV : IDisposable
    {
        
        public IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Shared by all instances of this class; maps an address to the wrapper registered for it.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10TEX2DMS_SRV> NativeToManagedMap = new ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10TEX2DMS_SRV>();
        
        internal static D3D10TEX2DMS_SRV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10TEX2DMS_SRV((__Internal*) native.ToPointer(), skipVTables);
        }
        
        internal static global::SpoutDX.D3D10TEX2DMS_SRV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            // Zero yields null rather than a wrapper around a null address.
            if (native == System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }
        
        internal static D3D10TEX2DMS_SRV __CreateInstance(D3D10TEX2DMS_SRV.__Internal native, bool skipVTables = false)
        {
            return new D3D10TEX2DMS_SRV(native, skipVTables);
        }
        
        private static void* __CopyValue(D3D10TEX2DMS_SRV.__Internal native)
        {
            // Allocates 4 bytes, the declared size of __Internal, and writes the value there. The
            // block belongs to the constructor that asked for it.
            var ret = Marshal.AllocHGlobal(4);
            *(D3D10TEX2DMS_SRV.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        private D3D10TEX2DMS_SRV(D3D10TEX2DMS_SRV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        protected D3D10TEX2DMS_SRV(void* native, bool skipVTables = false)
        {
            // Null input leaves the object empty and non-owning, and Dispose then returns at once.
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }
        
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        public struct __Internal
        {
            internal uint UnusedField_NothingToDefine;
        }
        
        ~D3D10TEX2DMS_SRV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            // Keeps the finalizer from running a second cleanup after an explicit Dispose.
            GC.SuppressFinalize(this);
        }
        
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10TEX2DMS_SRV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
