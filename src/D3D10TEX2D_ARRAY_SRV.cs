/*
 * Wraps a native 16-byte record of four unsigned counts as a disposable object.
 * __CreateInstance(IntPtr) and __GetOrCreateInstance wrap an address the object does not own. An
 * __Internal value is instead copied by __CopyValue into heap memory that the object owns and
 * registers in NativeToManagedMap. Dispose, from user code or the finalizer, removes the entry,
 * frees the copy when owned and sets __Instance to Zero.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    /// <summary>
    /// <para>Describes a 2D texture array SRV.</para>
    /// </summary>
    public unsafe class D3D10TEX2D_ARRAY_SRV : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct __Internal
        {
            internal uint MostDetailedMip;

            internal uint MipLevels;

            internal uint FirstArraySlice;

            internal uint ArraySize;

        }

        /// <summary>
        /// Static table keyed by native address. __GetOrCreateInstance reads it, the owning
        /// constructor adds to it and Dispose removes from it.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10TEX2D_ARRAY_SRV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10TEX2D_ARRAY_SRV>();

        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Wraps the given address as is, with no copy, no ownership and no table entry.
        /// </summary>
        internal static global::SpoutDX.D3D10TEX2D_ARRAY_SRV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEX2D_ARRAY_SRV(native.ToPointer(), skipVTables);
        }

        internal static global::SpoutDX.D3D10TEX2D_ARRAY_SRV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D10TEX2D_ARRAY_SRV ret;
            if (global::SpoutDX.D3D10TEX2D_ARRAY_SRV.NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D10TEX2D_ARRAY_SRV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D10TEX2D_ARRAY_SRV.NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D10TEX2D_ARRAY_SRV __CreateInstance(global::SpoutDX.D3D10TEX2D_ARRAY_SRV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEX2D_ARRAY_SRV(native, skipVTables);
        }

        /// <summary>
        /// The size comes from sizeof(__Internal), 4 × 4 = 16 bytes, matching the declared layout.
        /// </summary>
        private static void* __CopyValue(D3D10TEX2D_ARRAY_SRV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10TEX2D_ARRAY_SRV.__Internal));
            *(global::SpoutDX.D3D10TEX2D_ARRAY_SRV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D10TEX2D_ARRAY_SRV(global::SpoutDX.D3D10TEX2D_ARRAY_SRV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Ownership and registration come after the chained constructor has stored the new
            // address in __Instance.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D10TEX2D_ARRAY_SRV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        ~D3D10TEX2D_ARRAY_SRV()
        {
            // Finalizer path for objects that were never disposed; it relies on the same Zero
            // guard as Dispose.
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // A Zero __Instance marks an empty or already disposed object, so repeated calls
            // return here.
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10TEX2D_ARRAY_SRV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
