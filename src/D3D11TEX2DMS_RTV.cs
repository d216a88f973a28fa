/*
 * Wraps the render-target parameters for a multisampled 2D texture, which carry no data: the
 * native block is a single 4-byte placeholder uint and no properties are exposed. The class still
 * provides the shared borrow-or-own lifetime: owned blocks are copied to HGlobal memory,
 * registered by address in NativeToManagedMap and released by Dispose.
 */
using System;
using System.Runtime.InteropServices;
namespace SpoutDX
{
    public unsafe class D3D11TEX2DMS_RTV : IDisposable
    {
        /// <summary>
        /// The 4-byte placeholder gives sizeof(__Internal) its value of 4, which is the amount
        /// __CopyValue allocates.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        public struct __Internal
        {
            internal uint UnusedField_NothingToDefine;
        }
        /// <summary>
        /// Zero after Dispose or when the wrapper was built from a null pointer.
        /// </summary>
        public nint __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static D3D11TEX2DMS_RTV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11TEX2DMS_RTV((void*) native, skipVTables);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX2DMS_RTV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11TEX2DMS_RTV>();

        /// <summary>
        /// A cached wrapper takes priority over a new one. A new wrapper for an unseen address
        /// borrows it and enters the map only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.D3D11TEX2DMS_RTV __GetOrCreateInstance(nint native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D11TEX2DMS_RTV __CreateInstance(global::SpoutDX.D3D11TEX2DMS_RTV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX2DMS_RTV(native, skipVTables);
        }

        private static void* __CopyValue(D3D11TEX2DMS_RTV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX2DMS_RTV.__Internal));
            *(global::SpoutDX.D3D11TEX2DMS_RTV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Copies the value to fresh unmanaged memory, then marks this wrapper as owner and maps
        /// the new address to it.
        /// </summary>
        private D3D11TEX2DMS_RTV(global::SpoutDX.D3D11TEX2DMS_RTV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11TEX2DMS_RTV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public  void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        ~D3D11TEX2DMS_RTV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Frees only owned memory; borrowed addresses are just unmapped. Zeroing __Instance
        /// afterwards makes repeat calls no-ops.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
