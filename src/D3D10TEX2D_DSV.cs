/*
 * Wraps a 4-byte unmanaged block holding a single MipSlice value, so it can be passed by address
 * to the SpoutDX library. Its __Internal layout is also the Texture2D overlay in
 * D3D10DEPTH_STENCIL_VIEW_DESC.__Internal. A wrapper either allocates its own block or borrows an
 * address handed to it, and __ownsNativeInstance records which. Blocks the wrapper allocated are
 * registered in a static address map. Dispose, called directly or from the finalizer, unregisters
 * the block and frees it only when owned.
 */
namespace SpoutDX
{
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    public unsafe class D3D10TEX2D_DSV : IDisposable
    {
        /// <summary>
        /// MipSlice alone fills the declared 4 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        public struct __Internal
        {
            /// <summary>
            /// Imports a Cdecl SpoutDX function that takes a destination block address and a source
            /// block address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = __CallingConvention.Cdecl, EntryPoint = "??0D3D10_TEX2D_DSV@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            internal uint MipSlice;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only after one of the allocating constructors has run. A borrowed address leaves it
        /// false, so Dispose leaves that memory alone.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps the address without copying or registering it, and the wrapper does not own it.
        /// </summary>
        internal static global::SpoutDX.D3D10TEX2D_DSV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEX2D_DSV((void*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for a zero address and the existing wrapper when the address is mapped.
        /// Otherwise it returns a new borrowing wrapper, which enters the map only if saveInstance
        /// is true.
        /// </summary>
        internal static global::SpoutDX.D3D10TEX2D_DSV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10TEX2D_DSV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10TEX2D_DSV>();

        internal static global::SpoutDX.D3D10TEX2D_DSV __CreateInstance(global::SpoutDX.D3D10TEX2D_DSV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEX2D_DSV(native, skipVTables);
        }

        /// <summary>
        /// Allocates 4 bytes and copies the value in, handing ownership of the block to the caller.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D10TEX2D_DSV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10TEX2D_DSV.__Internal));
            *(global::SpoutDX.D3D10TEX2D_DSV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Runs the pointer constructor first so that __Instance exists, then marks the copy as
        /// owned and registers it.
        /// </summary>
        private D3D10TEX2D_DSV(global::SpoutDX.D3D10TEX2D_DSV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D10TEX2D_DSV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// The allocated 4 bytes are not cleared, so MipSlice is unspecified until it is written.
        /// </summary>
        public D3D10TEX2D_DSV()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10TEX2D_DSV.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies _0's 4 bytes into a new owned block, so _0 must be non-null and still allocated.
        /// </summary>
        public D3D10TEX2D_DSV(global::SpoutDX.D3D10TEX2D_DSV _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10TEX2D_DSV.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D10TEX2D_DSV.__Internal*) __Instance) = *((global::SpoutDX.D3D10TEX2D_DSV.__Internal*) _0.__Instance);
        }

        ~D3D10TEX2D_DSV()
        {
            Dispose(false, __ownsNativeInstance);
        }
        
                /// <summary>
                /// Releases the block now and suppresses finalization so the finalizer does not
                /// repeat the work.
                /// </summary>
                public void Dispose()
        {
            Dispose(disposing: true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
                    /// <summary>
                    /// Returns early when __Instance is already zero. Otherwise it removes the map
                    /// entry, frees owned memory, and zeroes the address.
                    /// </summary>
                    protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
            {
                if (__Instance == IntPtr.Zero)
                    return;


                global::SpoutDX.D3D10TEX2D_DSV __dummy;
                NativeToManagedMap.TryRemove(__Instance, out __dummy);
                if (__ownsNativeInstance)
                    Marshal.FreeHGlobal(__Instance);
                __Instance = IntPtr.Zero;
            }
    }
}
