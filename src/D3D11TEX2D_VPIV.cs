/*
 * Holds an 8-byte native block of two unsigned integers, a mip slice and an array slice, behind a
 * disposable object. Constructors that allocate the block with AllocHGlobal mark it owned and add
 * it to NativeToManagedMap. Wrappers built over an outside pointer do neither. Dispose and the
 * finalizer share one cleanup path, which unregisters the address, frees the block if it is owned
 * and sets __Instance to zero.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    public unsafe class D3D11TEX2D_VPIV : IDisposable
    {
        public IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Views the block at the given address in place. Nothing is copied, so the wrapper reads
        /// whatever the native side writes there, and it neither owns nor registers the block.
        /// </summary>
        internal static global::SpoutDX.D3D11TEX2D_VPIV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX2D_VPIV((global::SpoutDX.D3D11TEX2D_VPIV.__Internal*) native, skipVTables);
        }

        internal static global::SpoutDX.D3D11TEX2D_VPIV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11TEX2D_VPIV ret;
            // An address already in the map yields the existing wrapper, so two lookups of one
            // pointer give the same object.
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            ret = global::SpoutDX.D3D11TEX2D_VPIV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = ret;
            return ret;
        }

        internal static global::SpoutDX.D3D11TEX2D_VPIV __CreateInstance(global::SpoutDX.D3D11TEX2D_VPIV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX2D_VPIV(native, skipVTables);
        }

        private static void* __CopyValue(global::SpoutDX.D3D11TEX2D_VPIV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX2D_VPIV.__Internal));
            *(global::SpoutDX.D3D11TEX2D_VPIV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained constructor stores the address of the copy. This body then claims ownership
        /// and registers it, so Dispose will free the copy.
        /// </summary>
        private D3D11TEX2D_VPIV(global::SpoutDX.D3D11TEX2D_VPIV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11TEX2D_VPIV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11TEX2D_VPIV()
        {
            // The block comes back uncleared, so MipSlice and ArraySlice are unset until they are
            // written through __Instance.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX2D_VPIV.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public D3D11TEX2D_VPIV(global::SpoutDX.D3D11TEX2D_VPIV _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX2D_VPIV.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11TEX2D_VPIV.__Internal*) __Instance) = *((global::SpoutDX.D3D11TEX2D_VPIV.__Internal*) _0.__Instance);
        }

        ~D3D11TEX2D_VPIV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            // Keeps the finalizer from running for an object that has already been cleaned up.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Checks ownership through the __ownsNativeInstance field and ignores both arguments.
        /// Setting __Instance to zero last makes any later call return at the first check.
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

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX2D_VPIV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX2D_VPIV>();

        /// <summary>
        /// MipSlice at offset 0 and ArraySlice at offset 4 are two 4-byte uints, which make 2 × 4 =
        /// 8 bytes and match Size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal uint MipSlice;

            internal uint ArraySlice;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_TEX2D_VPIV@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
    }
}
