/*
 * Wraps the 12-byte native description of a render-target view over a range of 1D texture array
 * slices in a disposable managed object. An instance either allocates and owns its block on the
 * unmanaged heap or borrows an existing address. Owning instances are registered in the static
 * NativeToManagedMap, which __GetOrCreateInstance checks before it builds a new non-owning
 * wrapper. Dispose, called directly or by the finalizer, undoes the registration, frees owned
 * memory and zeroes __Instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    // <summary>
    // <para>Describes the subresources from an array of 1D textures that is part of a</para>
    // <para>render-target view (RTV).</para>
    // </summary>
    public unsafe class D3D10TEX1D_ARRAY_RTV : IDisposable
    {
        /// <summary>
        /// Sequential layout puts MipSlice at offset 0, FirstArraySlice at 4 and ArraySize at 8.
        /// That makes 12 bytes in all, with no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        public struct __Internal
        {
            internal uint MipSlice;

            internal uint FirstArraySlice;

            internal uint ArraySize;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_TEX1D_ARRAY_RTV@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// When true, Dispose releases the block with FreeHGlobal. It is false for wrappers created
        /// from a borrowed pointer.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static new global::SpoutDX.D3D10TEX1D_ARRAY_RTV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEX1D_ARRAY_RTV((void*) native, skipVTables);
        }

        internal static global::SpoutDX.D3D10TEX1D_ARRAY_RTV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            // A zero address returns null, and a registered address returns its wrapper. Any other
            // address is wrapped without ownership and stored in the map only when saveInstance is
            // true.
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D10TEX1D_ARRAY_RTV ret;
            if (global::SpoutDX.D3D10TEX1D_ARRAY_RTV.NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D10TEX1D_ARRAY_RTV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D10TEX1D_ARRAY_RTV.NativeToManagedMap[native] = result;
            return result;
        }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10TEX1D_ARRAY_RTV> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10TEX1D_ARRAY_RTV>();

        internal static global::SpoutDX.D3D10TEX1D_ARRAY_RTV __CreateInstance(global::SpoutDX.D3D10TEX1D_ARRAY_RTV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEX1D_ARRAY_RTV(native, skipVTables);
        }

        private static void* __CopyValue(global::SpoutDX.D3D10TEX1D_ARRAY_RTV.__Internal native)
        {
            // Allocates exactly 12 bytes, the struct's size, and writes the value into them.
            // Ownership passes to the constructor that calls this method.
            var ret = Marshal.AllocHGlobal(12);
            *(global::SpoutDX.D3D10TEX1D_ARRAY_RTV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained this(...) constructor runs first and sets __Instance. Only after that can
        /// the address be registered.
        /// </summary>
        private D3D10TEX1D_ARRAY_RTV(global::SpoutDX.D3D10TEX1D_ARRAY_RTV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // This constructor sets ownership itself because the chained pointer constructor
            // leaves the flag false.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D10TEX1D_ARRAY_RTV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D10TEX1D_ARRAY_RTV()
        {
            // The block is not cleared, so MipSlice, FirstArraySlice and ArraySize hold arbitrary
            // values until they are written.
            __Instance = Marshal.AllocHGlobal(12);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public D3D10TEX1D_ARRAY_RTV(global::SpoutDX.D3D10TEX1D_ARRAY_RTV _0)
        {
            __Instance = Marshal.AllocHGlobal(12);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            ((global::SpoutDX.D3D10TEX1D_ARRAY_RTV.__Internal*) __Instance)[0] = ((global::SpoutDX.D3D10TEX1D_ARRAY_RTV.__Internal*) _0.__Instance)[0];
        }

        ~D3D10TEX1D_ARRAY_RTV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            // Suppressing finalization after the release keeps the finalizer from running Dispose
            // again. Even if it did run, the zero check would stop it.
            global::System.GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // After the first Dispose, __Instance is zero, so later calls return without touching
            // the map or freeing memory.
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10TEX1D_ARRAY_RTV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
