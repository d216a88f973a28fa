/*
 * Holds a 4-byte native record with a single uint in unmanaged memory, reached through __Instance.
 * A wrapper either borrows an existing address or owns a new block holding a copy of a struct
 * value. A static per-class map links addresses to wrappers. Dispose unregisters the address,
 * frees the block if owned, and zeroes __Instance.
 */
namespace SpoutDX
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    
    public unsafe class D3D11TEX2D_DSV : IDisposable
    {
        /// <summary>
        /// One 4-byte uint makes the struct exactly 4 bytes, matching Size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        public struct __Internal
        {
            internal uint MipSlice;
        }

        /// <summary>
        /// Address-to-wrapper map for this class only, filled by the owning constructor and
        /// optional saves, and cleared entry by entry in Dispose.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX2D_DSV> NativeToManagedMap = new ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX2D_DSV>();
        
        protected bool __ownsNativeInstance;
        
        public IntPtr __Instance { get; protected set; }
        
        internal static D3D11TEX2D_DSV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11TEX2D_DSV((__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for a zero address and reuses a mapped wrapper if present. Otherwise it
        /// creates a non-owning wrapper, and with saveInstance the indexer stores it, overwriting
        /// any existing key.
        /// </summary>
        internal static D3D11TEX2D_DSV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = D3D11TEX2D_DSV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static D3D11TEX2D_DSV __CreateInstance(global::SpoutDX.D3D11TEX2D_DSV.__Internal native, bool skipVTables = false)
        {
            return new D3D11TEX2D_DSV(native, skipVTables);
        }
        
        /// <summary>
        /// Allocates 4 bytes and copies the value in; ownership is set by the private constructor
        /// that calls this.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11TEX2D_DSV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX2D_DSV.__Internal));
            *(global::SpoutDX.D3D11TEX2D_DSV.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        private D3D11TEX2D_DSV(global::SpoutDX.D3D11TEX2D_DSV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// A null pointer leaves __Instance zero, so Dispose is a no-op; ownership is left false
        /// here.
        /// </summary>
        protected D3D11TEX2D_DSV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
        
        /// <summary>
        /// Disposes with disposing true, then suppresses finalization so cleanup runs once.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        ~D3D11TEX2D_DSV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        /// <summary>
        /// The zero check guards against repeat calls. The map entry goes first so the address
        /// can't be looked up after release, and only owned memory is freed.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11TEX2D_DSV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
