/*
 * Gives a disposable managed object over an 8-byte native record holding FirstArraySlice and
 * ArraySize. __CreateInstance(IntPtr) and __GetOrCreateInstance wrap an existing address without
 * copying it. An __Internal value is instead copied into a new unmanaged block, which the object
 * owns and lists in NativeToManagedMap. Dispose unlists the address, frees an owned block and
 * zeroes __Instance.
 */
namespace SpoutDX
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe class D3D10TEX2DMS_ARRAY_SRV : IDisposable
    {
        
        public IntPtr __Instance { get; protected set; }
        
        /// <summary>
        /// Set only on the __Internal constructor path; it decides whether Dispose calls
        /// FreeHGlobal.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static readonly ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10TEX2DMS_ARRAY_SRV> NativeToManagedMap = new ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10TEX2DMS_ARRAY_SRV>();
        
        internal static D3D10TEX2DMS_ARRAY_SRV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            // The cast to __Internal* changes only the pointer type; the pointer constructor
            // stores the same address.
            return new D3D10TEX2DMS_ARRAY_SRV((__Internal*) native.ToPointer(), skipVTables);
        }
        
        internal static global::SpoutDX.D3D10TEX2DMS_ARRAY_SRV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            // Without saveInstance the new wrapper is not listed, so the next call for the same
            // address builds another one.
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }
        
        internal static D3D10TEX2DMS_ARRAY_SRV __CreateInstance(D3D10TEX2DMS_ARRAY_SRV.__Internal native, bool skipVTables = false)
        {
            return new D3D10TEX2DMS_ARRAY_SRV(native, skipVTables);
        }
        
        private static void* __CopyValue(D3D10TEX2DMS_ARRAY_SRV.__Internal native)
        {
            // The literal 8 matches the Size = 8 layout of __Internal, so the two must change
            // together.
            var ret = Marshal.AllocHGlobal(8);
            *(D3D10TEX2DMS_ARRAY_SRV.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        private D3D10TEX2DMS_ARRAY_SRV(D3D10TEX2DMS_ARRAY_SRV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        protected D3D10TEX2DMS_ARRAY_SRV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }
        
        /// <summary>
        /// A sequential layout with an explicit size keeps this struct byte-compatible with the
        /// 8-byte block that __CopyValue writes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal uint FirstArraySlice;

            internal uint ArraySize;
        }
        
        ~D3D10TEX2DMS_ARRAY_SRV()
        {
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
            global::SpoutDX.D3D10TEX2DMS_ARRAY_SRV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Frees only blocks this object allocated; borrowed memory is left to its owner.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
