/*
 * Keeps a 12-byte native block of three unsigned integers (a mip slice, a first array slice and an
 * array size) behind a disposable object. __Instance points either to a block this object
 * allocated and owns, or to one passed in from outside that it only views. Owning instances
 * register in the static NativeToManagedMap under their address, so __GetOrCreateInstance can
 * return the same wrapper for a known pointer. Dispose or the finalizer removes the entry and
 * frees the block only when this object owns it.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    public unsafe class D3D11TEX2D_ARRAY_VPOV : IDisposable
    {
        public IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only when this object allocated the block itself, and Dispose frees memory only
        /// then.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.D3D11TEX2D_ARRAY_VPOV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX2D_ARRAY_VPOV((global::SpoutDX.D3D11TEX2D_ARRAY_VPOV.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for a zero pointer and the registered wrapper if the address is in the map.
        /// Otherwise it makes a new non-owning wrapper, which is registered only when saveInstance
        /// is true.
        /// </summary>
        internal static global::SpoutDX.D3D11TEX2D_ARRAY_VPOV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11TEX2D_ARRAY_VPOV ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            ret = global::SpoutDX.D3D11TEX2D_ARRAY_VPOV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = ret;
            return ret;
        }

        internal static global::SpoutDX.D3D11TEX2D_ARRAY_VPOV __CreateInstance(global::SpoutDX.D3D11TEX2D_ARRAY_VPOV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX2D_ARRAY_VPOV(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof(__Internal), which is 12 bytes, and writes the value into it, so the
        /// caller's struct and the new block are separate.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11TEX2D_ARRAY_VPOV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX2D_ARRAY_VPOV.__Internal));
            *(global::SpoutDX.D3D11TEX2D_ARRAY_VPOV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11TEX2D_ARRAY_VPOV(global::SpoutDX.D3D11TEX2D_ARRAY_VPOV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// For a null pointer this leaves __Instance at zero, so a later Dispose returns at once.
        /// It never takes ownership.
        /// </summary>
        protected D3D11TEX2D_ARRAY_VPOV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11TEX2D_ARRAY_VPOV()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX2D_ARRAY_VPOV.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies _0's 12 bytes bitwise into a block of its own, so later writes to either object
        /// do not reach the other. _0 must still hold a live block.
        /// </summary>
        public D3D11TEX2D_ARRAY_VPOV(global::SpoutDX.D3D11TEX2D_ARRAY_VPOV _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX2D_ARRAY_VPOV.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11TEX2D_ARRAY_VPOV.__Internal*) __Instance) = *((global::SpoutDX.D3D11TEX2D_ARRAY_VPOV.__Internal*) _0.__Instance);
        }

        ~D3D11TEX2D_ARRAY_VPOV()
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
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Static and shared by all instances. Its strong references keep a registered wrapper
        /// reachable, so the finalizer cannot run for it until Dispose removes the entry.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX2D_ARRAY_VPOV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX2D_ARRAY_VPOV>();

        /// <summary>
        /// Three sequential 4-byte uints sit at offsets 0, 4 and 8, giving 3 × 4 = 12 bytes, which
        /// matches Size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        public struct __Internal
        {
            internal uint MipSlice;

            internal uint FirstArraySlice;

            internal uint ArraySize;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_TEX2D_ARRAY_VPOV@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
    }
}
