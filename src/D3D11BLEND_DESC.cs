/*
 * Holds a native blend description in unmanaged memory: two int flags and a 256-byte render-target
 * block. A wrapper either borrows a pointer or owns a block copied from a struct value. Owned
 * wrappers are registered by address in NativeToManagedMap, so __GetOrCreateInstance can return
 * the same wrapper for that address. Dispose removes the entry, frees owned memory and zeroes
 * __Instance.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
namespace SpoutDX
{
    public unsafe partial class D3D11BLEND_DESC : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 264)]
        public partial struct __Internal
        {
            internal int AlphaToCoverageEnable;
            internal int IndependentBlendEnable;
            /// <summary>
            /// The 256 bytes are 8 × 32, room for eight blocks the size of
            /// D3D11RENDER_TARGET_BLEND_DESC.__Internal. They are kept as raw bytes, reached by
            /// offset from the address of FixedElementField.
            /// </summary>
            internal __Internal__D3D11_RENDER_TARGET_BLEND_DESC RenderTarget;
            [StructLayout(LayoutKind.Sequential, Size = 256)]
            [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute]
            public partial struct __Internal__D3D11_RENDER_TARGET_BLEND_DESC
            {
                public byte FixedElementField;
            }
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Stays false unless a constructor allocated the block, and it decides whether Dispose
        /// frees the memory.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Shared by all instances and keyed by native address, so one address maps to at most one
        /// registered wrapper.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11BLEND_DESC> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11BLEND_DESC>();

        internal static D3D11BLEND_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11BLEND_DESC((global::SpoutDX.D3D11BLEND_DESC.__Internal*) native, skipVTables);
        }

        internal static global::SpoutDX.D3D11BLEND_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out global::SpoutDX.D3D11BLEND_DESC __result0))
                return __result0;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D11BLEND_DESC __CreateInstance(global::SpoutDX.D3D11BLEND_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11BLEND_DESC(native, skipVTables);
        }

        private static void* __CopyValue(global::SpoutDX.D3D11BLEND_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11BLEND_DESC.__Internal));
            *((global::SpoutDX.D3D11BLEND_DESC.__Internal*) ret) = native;
            return ret.ToPointer();
        }

        private D3D11BLEND_DESC(global::SpoutDX.D3D11BLEND_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance zero, which Dispose treats as nothing to release.
        /// </summary>
        protected D3D11BLEND_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new System.IntPtr(native);
        }

        ~D3D11BLEND_DESC()
        {
            Dispose(false, __ownsNativeInstance);
        }

        /// <summary>
        /// Frees only owned memory, and SuppressFinalize then keeps the finalizer from running the
        /// release a second time.
        /// </summary>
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
    }
}
