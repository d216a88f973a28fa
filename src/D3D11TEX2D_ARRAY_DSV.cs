/*
 * Holds a 12-byte native record of three uints in unmanaged memory, reached through __Instance and
 * laid out by __Internal. A wrapper is built over an existing address, which it does not own, or
 * from a struct value copied into a new block that it owns. The class's static map links addresses
 * back to wrappers. Dispose unregisters the address, frees owned memory and zeroes __Instance.
 */
namespace SpoutDX
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    
    public unsafe class D3D11TEX2D_ARRAY_DSV : IDisposable
    {
        /// <summary>
        /// Three 4-byte uints in order give 3 × 4 = 12 bytes, at offsets 0, 4 and 8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        public struct __Internal
        {
            internal uint MipSlice;
            
            internal uint FirstArraySlice;
            
            internal uint ArraySize;
        }

        /// <summary>
        /// Per-class address-to-wrapper map. The owning constructor and __GetOrCreateInstance with
        /// saveInstance add entries, and Dispose removes them.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX2D_ARRAY_DSV> NativeToManagedMap = new ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX2D_ARRAY_DSV>();
        
        protected bool __ownsNativeInstance;
        
        public IntPtr __Instance { get; protected set; }
        
        internal static D3D11TEX2D_ARRAY_DSV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11TEX2D_ARRAY_DSV((__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for a zero address and a mapped wrapper when present. Otherwise it wraps
        /// the address without owning it, and with saveInstance stores the result through the
        /// indexer, which overwrites any entry under that key.
        /// </summary>
        internal static D3D11TEX2D_ARRAY_DSV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = D3D11TEX2D_ARRAY_DSV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static D3D11TEX2D_ARRAY_DSV __CreateInstance(global::SpoutDX.D3D11TEX2D_ARRAY_DSV.__Internal native, bool skipVTables = false)
        {
            return new D3D11TEX2D_ARRAY_DSV(native, skipVTables);
        }
        
        /// <summary>
        /// Allocates 12 bytes and copies the value in; the private constructor then marks the block
        /// owned and registers it.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11TEX2D_ARRAY_DSV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX2D_ARRAY_DSV.__Internal));
            *(global::SpoutDX.D3D11TEX2D_ARRAY_DSV.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        private D3D11TEX2D_ARRAY_DSV(global::SpoutDX.D3D11TEX2D_ARRAY_DSV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// A null pointer leaves __Instance at zero, so a later Dispose returns immediately; this
        /// constructor never sets ownership.
        /// </summary>
        protected D3D11TEX2D_ARRAY_DSV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
        
        /// <summary>
        /// Passes disposing true and suppresses finalization so the finalizer won't release again.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        ~D3D11TEX2D_ARRAY_DSV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        /// <summary>
        /// The zero check makes repeat calls no-ops. Removing the map entry first stops the address
        /// from resolving to a released wrapper, and only owned blocks are freed, leaving borrowed
        /// memory to its owner.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11TEX2D_ARRAY_DSV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
