/*
 * Holds a 4-byte native block with a single unsigned mip slice behind a disposable object. An
 * instance either allocates and owns its block, registering it in NativeToManagedMap, or views a
 * block at an outside address without owning it. Cleanup through Dispose or the finalizer
 * unregisters the address, frees the block only when it is owned, and leaves __Instance at zero.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    public unsafe class D3D11TEX2D_VPOV : IDisposable
    {
        /// <summary>
        /// Address of the 4-byte block. It is zero for a wrapper built over a null pointer and
        /// after Dispose.
        /// </summary>
        public IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.D3D11TEX2D_VPOV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX2D_VPOV((global::SpoutDX.D3D11TEX2D_VPOV.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// A zero pointer gives null and a known address gives the registered wrapper. Otherwise a
        /// new wrapper is made that does not own the block and joins the map only if saveInstance
        /// is true.
        /// </summary>
        internal static global::SpoutDX.D3D11TEX2D_VPOV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11TEX2D_VPOV ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            ret = global::SpoutDX.D3D11TEX2D_VPOV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = ret;
            return ret;
        }

        /// <summary>
        /// Copies the struct into newly allocated memory, so the returned wrapper owns that copy
        /// and must be disposed to release it.
        /// </summary>
        internal static global::SpoutDX.D3D11TEX2D_VPOV __CreateInstance(global::SpoutDX.D3D11TEX2D_VPOV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX2D_VPOV(native, skipVTables);
        }

        private static void* __CopyValue(global::SpoutDX.D3D11TEX2D_VPOV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX2D_VPOV.__Internal));
            *(global::SpoutDX.D3D11TEX2D_VPOV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11TEX2D_VPOV(global::SpoutDX.D3D11TEX2D_VPOV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11TEX2D_VPOV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11TEX2D_VPOV()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX2D_VPOV.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Allocates first, then copies the 4-byte MipSlice from _0's block, so the two objects
        /// share no memory afterwards. _0 must not be disposed yet.
        /// </summary>
        public D3D11TEX2D_VPOV(global::SpoutDX.D3D11TEX2D_VPOV _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX2D_VPOV.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11TEX2D_VPOV.__Internal*) __Instance) = *((global::SpoutDX.D3D11TEX2D_VPOV.__Internal*) _0.__Instance);
        }

        /// <summary>
        /// Runs only for objects that were not disposed and are not held by the map. It frees an
        /// owned block through the same path as Dispose.
        /// </summary>
        ~D3D11TEX2D_VPOV()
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
            // Removing the entry first keeps __GetOrCreateInstance from returning a wrapper whose
            // block has been freed.
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX2D_VPOV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX2D_VPOV>();

        /// <summary>
        /// A single 4-byte uint at offset 0 gives Size = 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        public struct __Internal
        {
            internal uint MipSlice;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_TEX2D_VPOV@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
    }
}
