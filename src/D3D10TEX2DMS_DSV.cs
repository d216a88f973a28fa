/*
 * Wraps a 4-byte unmanaged block with a single unsigned field, so it can be passed by address to
 * the SpoutDX library. Its __Internal layout is also the Texture2DMS overlay inside
 * D3D10DEPTH_STENCIL_VIEW_DESC.__Internal. A wrapper either allocates and owns its block or
 * borrows an address given to it, and __ownsNativeInstance records which. Owning wrappers are
 * entered in a static address map that __GetOrCreateInstance checks. Dispose, called directly or
 * through the finalizer, removes the entry and frees only owned memory.
 */
namespace SpoutDX
{
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    public unsafe class D3D10TEX2DMS_DSV : IDisposable
    {
        /// <summary>
        /// The one uint field fills the whole declared size of 4 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        public struct __Internal
        {
            /// <summary>
            /// Imports a Cdecl SpoutDX function that takes a destination block address and a source
            /// block address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = __CallingConvention.Cdecl, EntryPoint = "??0D3D10_TEX2DMS_DSV@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            internal uint UnusedField_NothingToDefine;
        }

        /// <summary>
        /// Holds the native block address. Zero means the wrapper has nothing to release, either
        /// because Dispose has run or because it was built from a null pointer.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.D3D10TEX2DMS_DSV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEX2DMS_DSV((void*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for a zero address and the mapped wrapper when one exists. Otherwise it
        /// returns a new borrowing wrapper, which is kept in the map only when saveInstance is
        /// true.
        /// </summary>
        internal static global::SpoutDX.D3D10TEX2DMS_DSV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;

            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;


            var __result0 = __CreateInstance(native, skipVTables);
            if (saveInstance) {
                NativeToManagedMap[native] = __result0;
            }
            return __result0;
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10TEX2DMS_DSV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10TEX2DMS_DSV>();

        internal static global::SpoutDX.D3D10TEX2DMS_DSV __CreateInstance(global::SpoutDX.D3D10TEX2DMS_DSV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEX2DMS_DSV(native, skipVTables);
        }

        /// <summary>
        /// Allocates 4 bytes, copies the value into them, and returns the address for an owning
        /// wrapper to take.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D10TEX2DMS_DSV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10TEX2DMS_DSV.__Internal));
            *(global::SpoutDX.D3D10TEX2DMS_DSV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Reached through __CreateInstance(__Internal). The value is first copied out to unmanaged
        /// memory, then this wrapper claims that copy and registers it.
        /// </summary>
        private D3D10TEX2DMS_DSV(global::SpoutDX.D3D10TEX2DMS_DSV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D10TEX2DMS_DSV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// AllocHGlobal does not zero the block, so its field is unspecified until it is set.
        /// </summary>
        public D3D10TEX2DMS_DSV()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10TEX2DMS_DSV.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies the 4 bytes from _0's block, so _0 must be non-null and not disposed.
        /// </summary>
        public D3D10TEX2DMS_DSV(global::SpoutDX.D3D10TEX2DMS_DSV _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10TEX2DMS_DSV.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D10TEX2DMS_DSV.__Internal*) __Instance) = *((global::SpoutDX.D3D10TEX2DMS_DSV.__Internal*) _0.__Instance);
        }

        ~D3D10TEX2DMS_DSV()
        {
            Dispose(false, __ownsNativeInstance);
        }
        
                public void Dispose()
        {
            Dispose(disposing: true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
                    /// <summary>
                    /// Order matters here. The map entry is dropped before the block is freed, and
                    /// __Instance is zeroed last so that repeat calls return early.
                    /// </summary>
                    protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
            {
                if (__Instance == IntPtr.Zero)
                    return;


                global::SpoutDX.D3D10TEX2DMS_DSV __dummy;
                NativeToManagedMap.TryRemove(__Instance, out __dummy);
                if (__ownsNativeInstance)
                    Marshal.FreeHGlobal(__Instance);
                __Instance = IntPtr.Zero;
            }
    }
}
