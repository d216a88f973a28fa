/*
 * Wraps a 52-byte unmanaged block that mirrors a native sampler description, so it can be handed
 * to the SpoutDX library by address. The wrapper keeps the address in __Instance and records in
 * __ownsNativeInstance whether it allocated that address. Owned blocks come from AllocHGlobal and
 * start either unset, copied from another wrapper, or copied from an __Internal value. Every
 * owning wrapper registers in a static address map that __GetOrCreateInstance reads. Dispose
 * removes the entry and frees owned memory.
 */
namespace SpoutDX
{
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    public unsafe class D3D10SAMPLER_DESC : IDisposable
    {
        /// <summary>
        /// Sequential layout stores the fields in declaration order. With 4-byte enums, Filter
        /// through ComparisonFunc fill bytes 0 to 27, BorderColor fills 28 to 43, MinLOD sits at 44
        /// and MaxLOD at 48, for 52 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 52)]
        public struct __Internal
        {
            /// <summary>
            /// Imports a Cdecl function from the SpoutDX library that takes a destination block
            /// address and a source block address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = __CallingConvention.Cdecl, EntryPoint = "??0D3D10_SAMPLER_DESC@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            internal global::SpoutDX.D3D10FILTER Filter;

            internal global::SpoutDX.D3D10TEXTURE_ADDRESS_MODE AddressU;

            internal global::SpoutDX.D3D10TEXTURE_ADDRESS_MODE AddressV;

            internal global::SpoutDX.D3D10TEXTURE_ADDRESS_MODE AddressW;

            internal float MipLODBias;

            internal uint MaxAnisotropy;

            internal global::SpoutDX.D3D10COMPARISON_FUNC ComparisonFunc;

            /// <summary>
            /// The fixed buffer stores the four floats inline as 16 bytes instead of as a reference
            /// to an array. This lets the struct be copied as plain bytes.
            /// </summary>
            internal fixed float BorderColor[4];

            internal float MinLOD;

            internal float MaxLOD;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Set only by the constructors that allocate. Dispose frees __Instance only when this is
        /// true.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.D3D10SAMPLER_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10SAMPLER_DESC((void*) native, skipVTables);
        }

        /// <summary>
        /// A zero address gives null, and an address already in the map gives its existing wrapper.
        /// Otherwise a new non-owning wrapper is created and stored in the map only if saveInstance
        /// is true.
        /// </summary>
        internal static global::SpoutDX.D3D10SAMPLER_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10SAMPLER_DESC> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10SAMPLER_DESC>();

        internal static global::SpoutDX.D3D10SAMPLER_DESC __CreateInstance(global::SpoutDX.D3D10SAMPLER_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10SAMPLER_DESC(native, skipVTables);
        }

        /// <summary>
        /// Copies the 52-byte value into a newly allocated block, which the calling constructor
        /// then owns.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D10SAMPLER_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10SAMPLER_DESC.__Internal));
            *(global::SpoutDX.D3D10SAMPLER_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor first, so __Instance is set before it is marked as
        /// owned and used as the map key.
        /// </summary>
        private D3D10SAMPLER_DESC(global::SpoutDX.D3D10SAMPLER_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D10SAMPLER_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D10SAMPLER_DESC()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10SAMPLER_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Reads _0's block directly and copies it byte for byte, so _0 must be non-null and not
        /// yet disposed.
        /// </summary>
        public D3D10SAMPLER_DESC(global::SpoutDX.D3D10SAMPLER_DESC _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10SAMPLER_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D10SAMPLER_DESC.__Internal*) __Instance) = *((global::SpoutDX.D3D10SAMPLER_DESC.__Internal*) _0.__Instance);
        }

        /// <summary>
        /// Runs only if Dispose() was not called, because Dispose() suppresses finalization.
        /// </summary>
        ~D3D10SAMPLER_DESC()
        {
            Dispose(false, __ownsNativeInstance);
        }
        
                public void Dispose()
        {
            Dispose(disposing: true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
                    /// <summary>
                    /// Returns at once when __Instance is zero, so a repeat call does nothing.
                    /// Otherwise it drops the map entry, frees the memory if this wrapper owns it,
                    /// and zeroes __Instance.
                    /// </summary>
                    protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
            {
                if (__Instance == IntPtr.Zero)
                    return;


                global::SpoutDX.D3D10SAMPLER_DESC __dummy;
                NativeToManagedMap.TryRemove(__Instance, out __dummy);
                if (__ownsNativeInstance)
                    Marshal.FreeHGlobal(__Instance);
                __Instance = IntPtr.Zero;
            }
    }
}
