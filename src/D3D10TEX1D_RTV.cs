/*
 * Wraps the 4-byte native description of a 1D texture render-target subresource in a disposable
 * managed object. An instance either allocates its block on the unmanaged heap and owns it, or
 * holds an address owned elsewhere. Owning instances are registered in the static
 * NativeToManagedMap under their address, and __GetOrCreateInstance returns the registered wrapper
 * when one exists. Dispose and the finalizer share one release path that unregisters, frees owned
 * memory and zeroes __Instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    // <summary>
    // <para>Describes the subresource from a 1D texture accessible to a render-target view</para>
    // <para>(RTV).</para>
    // </summary>
    public unsafe class D3D10TEX1D_RTV : IDisposable
    {
        /// <summary>
        /// The single uint MipSlice fills the whole 4-byte layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        public struct __Internal
        {
            internal uint MipSlice;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_TEX1D_RTV@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only for instances that allocated their own block, and Dispose checks it before
        /// calling FreeHGlobal.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static new global::SpoutDX.D3D10TEX1D_RTV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEX1D_RTV((void*) native, skipVTables);
        }

        internal static global::SpoutDX.D3D10TEX1D_RTV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            // A zero address returns null, and a mapped address returns the existing wrapper.
            // Otherwise a non-owning wrapper is created and stored only when saveInstance is true.
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D10TEX1D_RTV ret;
            if (global::SpoutDX.D3D10TEX1D_RTV.NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D10TEX1D_RTV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D10TEX1D_RTV.NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// One map is shared by every instance of this class and keyed by native address. Assigning
        /// an address that is already present replaces the earlier wrapper.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10TEX1D_RTV> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10TEX1D_RTV>();

        internal static global::SpoutDX.D3D10TEX1D_RTV __CreateInstance(global::SpoutDX.D3D10TEX1D_RTV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEX1D_RTV(native, skipVTables);
        }

        private static void* __CopyValue(global::SpoutDX.D3D10TEX1D_RTV.__Internal native)
        {
            // Allocates 4 bytes to match the layout's Size and copies the value into them. The
            // caller takes ownership.
            var ret = Marshal.AllocHGlobal(4);
            *(global::SpoutDX.D3D10TEX1D_RTV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D10TEX1D_RTV(global::SpoutDX.D3D10TEX1D_RTV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Stores the address without copying it. A null pointer leaves __Instance at zero.
        /// </summary>
        protected D3D10TEX1D_RTV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D10TEX1D_RTV()
        {
            // AllocHGlobal does not clear memory, so MipSlice is arbitrary until written.
            __Instance = Marshal.AllocHGlobal(4);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public D3D10TEX1D_RTV(global::SpoutDX.D3D10TEX1D_RTV _0)
        {
            __Instance = Marshal.AllocHGlobal(4);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            ((global::SpoutDX.D3D10TEX1D_RTV.__Internal*) __Instance)[0] = ((global::SpoutDX.D3D10TEX1D_RTV.__Internal*) _0.__Instance)[0];
        }

        ~D3D10TEX1D_RTV()
        {
            // Runs only when Dispose was never called, since Dispose suppresses finalization. It
            // performs the same release.
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10TEX1D_RTV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            // Zeroing __Instance makes any later Dispose return at once.
            __Instance = IntPtr.Zero;
        }
    }
}
