/*
 * Wraps a 12-byte unmanaged block of three unsigned integers, MipSlice, FirstArraySlice and
 * ArraySize, so it can be passed by address to the SpoutDX library. As the Texture2DArray overlay,
 * its 12 bytes starting at offset 8 are what bring D3D10DEPTH_STENCIL_VIEW_DESC to its full 20
 * bytes. A wrapper owns its block when it allocated it with AllocHGlobal and borrows it otherwise.
 * Owning wrappers register in a static address map read by __GetOrCreateInstance, and Dispose
 * removes the registration and frees owned memory.
 */
namespace SpoutDX
{
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    public unsafe class D3D10TEX2D_ARRAY_DSV : IDisposable
    {
        /// <summary>
        /// MipSlice is at byte 0, FirstArraySlice at 4 and ArraySize at 8, for 12 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        public struct __Internal
        {
            /// <summary>
            /// Imports a Cdecl SpoutDX function that takes a destination block address and a source
            /// block address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = __CallingConvention.Cdecl, EntryPoint = "??0D3D10_TEX2D_ARRAY_DSV@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            internal uint MipSlice;

            internal uint FirstArraySlice;

            internal uint ArraySize;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Decides whether Dispose calls FreeHGlobal. It is true only for blocks this class
        /// allocated.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.D3D10TEX2D_ARRAY_DSV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEX2D_ARRAY_DSV((void*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for zero and the registered wrapper if there is one. Otherwise it returns a
        /// new non-owning wrapper, stored only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.D3D10TEX2D_ARRAY_DSV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        /// <summary>
        /// Each wrapper type has its own map, keyed by address. Because it is static, every thread
        /// and instance shares it.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10TEX2D_ARRAY_DSV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10TEX2D_ARRAY_DSV>();

        internal static global::SpoutDX.D3D10TEX2D_ARRAY_DSV __CreateInstance(global::SpoutDX.D3D10TEX2D_ARRAY_DSV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEX2D_ARRAY_DSV(native, skipVTables);
        }

        /// <summary>
        /// Allocates 12 bytes, copies the three fields into them, and returns the address to an
        /// owning constructor.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D10TEX2D_ARRAY_DSV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10TEX2D_ARRAY_DSV.__Internal));
            *(global::SpoutDX.D3D10TEX2D_ARRAY_DSV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D10TEX2D_ARRAY_DSV(global::SpoutDX.D3D10TEX2D_ARRAY_DSV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Stores the given address as it is. A null pointer leaves __Instance at zero.
        /// </summary>
        protected D3D10TEX2D_ARRAY_DSV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D10TEX2D_ARRAY_DSV()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10TEX2D_ARRAY_DSV.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies all three fields from _0's block into a new owned block, so _0 must be non-null
        /// and must still hold its memory.
        /// </summary>
        public D3D10TEX2D_ARRAY_DSV(global::SpoutDX.D3D10TEX2D_ARRAY_DSV _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10TEX2D_ARRAY_DSV.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D10TEX2D_ARRAY_DSV.__Internal*) __Instance) = *((global::SpoutDX.D3D10TEX2D_ARRAY_DSV.__Internal*) _0.__Instance);
        }

        /// <summary>
        /// Passes disposing as false. This runs only when Dispose() was never called.
        /// </summary>
        ~D3D10TEX2D_ARRAY_DSV()
        {
            Dispose(false, __ownsNativeInstance);
        }
        
                public void Dispose()
        {
            Dispose(disposing: true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
                    /// <summary>
                    /// Does nothing once __Instance is zero. Otherwise it removes the map entry
                    /// first, frees the block only if this wrapper owns it, and then clears the
                    /// address.
                    /// </summary>
                    protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
            {
                if (__Instance == IntPtr.Zero)
                    return;


                global::SpoutDX.D3D10TEX2D_ARRAY_DSV __dummy;
                NativeToManagedMap.TryRemove(__Instance, out __dummy);
                if (__ownsNativeInstance)
                    Marshal.FreeHGlobal(__Instance);
                __Instance = IntPtr.Zero;
            }
    }
}
