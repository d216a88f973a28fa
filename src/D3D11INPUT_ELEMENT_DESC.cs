/*
 * Holds one vertex input element description in a 32-byte unmanaged block whose first field points
 * at a separately allocated semantic name string. Wrappers built from a __Internal value own a
 * copied block, and wrappers built from a pointer only borrow one. Disposal releases the name
 * buffer when this wrapper owns it, then unregisters the address and frees an owned block.
 */
namespace SpoutDX
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    public unsafe partial class D3D11INPUT_ELEMENT_DESC : IDisposable
    {
        /// <summary>
        /// SemanticName is a raw pointer rather than a string, so its buffer's lifetime is tracked
        /// apart from the block's.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 32)]
        public struct __Internal
        {
            internal global::System.IntPtr SemanticName;

            internal uint SemanticIndex;

            internal global::SpoutDX.DXGI_FORMAT Format;

            internal uint InputSlot;

            internal uint AlignedByteOffset;

            internal global::SpoutDX.D3D11INPUT_CLASSIFICATION InputSlotClass;

            internal uint InstanceDataStepRate;
        }

        /// <summary>
        /// When true, Dispose frees the buffer SemanticName points to and clears the pointer. It is
        /// independent of __ownsNativeInstance, so a borrowed block can still carry a name buffer
        /// that this wrapper must release.
        /// </summary>
        private bool __SemanticName_OwnsNativeMemory;

        // <summary>
        // Represents the native instance of this C++ class.
        // </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.D3D11INPUT_ELEMENT_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11INPUT_ELEMENT_DESC(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Returns null for zero, a registered wrapper if one exists, or a new borrowing wrapper
        /// that is cached only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.D3D11INPUT_ELEMENT_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;

            if (global::SpoutDX.D3D11INPUT_ELEMENT_DESC.NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;

            var result = global::SpoutDX.D3D11INPUT_ELEMENT_DESC.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D11INPUT_ELEMENT_DESC.NativeToManagedMap[native] = result;
            return result;
        }

        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.D3D11INPUT_ELEMENT_DESC __CreateInstance(global::SpoutDX.D3D11INPUT_ELEMENT_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11INPUT_ELEMENT_DESC(native, skipVTables);
        }

        /// <summary>
        /// The copy is shallow: the new block holds the same SemanticName address as the source
        /// value, not a new string.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11INPUT_ELEMENT_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11INPUT_ELEMENT_DESC.__Internal));
            *(global::SpoutDX.D3D11INPUT_ELEMENT_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11INPUT_ELEMENT_DESC(global::SpoutDX.D3D11INPUT_ELEMENT_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Borrows the address without taking ownership; a null pointer leaves __Instance zero.
        /// </summary>
        protected D3D11INPUT_ELEMENT_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        ~D3D11INPUT_ELEMENT_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees the string buffers this wrapper allocated (their pointers are read from the block,
        /// so this comes first), unregisters the address, frees the block only if this wrapper owns
        /// it, then zeroes __Instance so a repeat call returns early.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            // Zeroing the field in the block matters when the block is borrowed and outlives this
            // wrapper, since it would otherwise keep the freed address. Resetting the flag
            // prevents a second free.
            if (__SemanticName_OwnsNativeMemory)
            {
                Marshal.FreeHGlobal(((__Internal*)__Instance)->SemanticName);
                ((__Internal*)__Instance)->SemanticName = global::System.IntPtr.Zero;
                __SemanticName_OwnsNativeMemory = false;
            }
            NativeToManagedMap.TryRemove(__Instance, out _);
            // Only __ownsNativeInstance decides this free; the disposing and callNativeDtor
            // arguments are not read.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11INPUT_ELEMENT_DESC> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11INPUT_ELEMENT_DESC>();
    }
}
