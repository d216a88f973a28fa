/*
 * Represents a native 8-byte record of MostDetailedMip and MipLevels as a disposable object. The
 * public default and copy constructors each allocate their own block, own it and register it in
 * NativeToManagedMap. The internal factories either borrow an existing address or copy an
 * __Internal value the same way. Dispose removes the table entry, frees an owned block and sets
 * __Instance to Zero.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Wraps a native 2D texture view record of two 4-byte fields, 8 bytes in all. It follows the
    /// same ownership and table rules.
    /// </summary>
    public unsafe class D3D10TEX2D_SRV : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal uint MostDetailedMip;

            internal uint MipLevels;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_TEX2D_SRV@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10TEX2D_SRV> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D10TEX2D_SRV>();

        protected bool __ownsNativeInstance;

        internal static D3D10TEX2D_SRV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10TEX2D_SRV(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// The lookup comes first, so an address registered by a constructor or a saved call
        /// returns the existing wrapper.
        /// </summary>
        internal static D3D10TEX2D_SRV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D10TEX2D_SRV ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static D3D10TEX2D_SRV __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new D3D10TEX2D_SRV(native, skipVTables);
        }

        /// <summary>
        /// Heap copy used by the private value constructor; sizeof(__Internal) is 8 here.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D10TEX2D_SRV(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D10TEX2D_SRV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Marshal.AllocHGlobal does not clear memory, so both fields are undefined until they are
        /// written through __Instance.
        /// </summary>
        public D3D10TEX2D_SRV()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// _0 must be non-null and not disposed, because its __Instance is dereferenced directly
        /// and a Zero address cannot be read.
        /// </summary>
        public D3D10TEX2D_SRV(global::SpoutDX.D3D10TEX2D_SRV _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            // Registration happens before the bitwise copy of _0's 8 bytes. The two objects then
            // hold separate blocks, so disposing one leaves the other intact.
            NativeToManagedMap[__Instance] = this;
            *((__Internal*) __Instance) = *((__Internal*) _0.__Instance);
        }

        ~D3D10TEX2D_SRV()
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
            // Discards both the result and the removed wrapper; only the removal of the key
            // matters.
            _ = NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
