/*
 * Holds a 52-byte unmanaged sampler description behind __Instance, either borrowed by address or
 * owned as a copy of a struct value. A concurrent map shared with CD3D11SAMPLER_DESC ties each
 * registered address to its wrapper, so lookups can return an existing object instead of a new
 * one. Disposal drops the map entry, frees only owned memory and zeroes __Instance, which makes
 * further calls no-ops.
 */
namespace SpoutDX
{
    #region Dependencies

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion

    public unsafe class D3D11SAMPLER_DESC : IDisposable
    {
        /// <summary>
        /// With four-byte enums the fields sum to 52: four enums 16, two floats and a uint 12,
        /// BorderColor 16, MinLOD and MaxLOD 8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 52)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11FILTER Filter;

            internal global::SpoutDX.D3D11TEXTURE_ADDRESS_MODE AddressU;

            internal global::SpoutDX.D3D11TEXTURE_ADDRESS_MODE AddressV;

            internal global::SpoutDX.D3D11TEXTURE_ADDRESS_MODE AddressW;

            internal float MipLODBias;

            internal uint MaxAnisotropy;

            internal global::SpoutDX.D3D11COMPARISON_FUNC ComparisonFunc;

            /// <summary>
            /// Fixed buffer of four floats stored inline, taking 16 bytes of the struct.
            /// </summary>
            internal fixed float BorderColor[4];

            internal float MinLOD;

            internal float MaxLOD;
        }

        /// <summary>
        /// Native block address; zero once disposed or when constructed from null.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Set only by constructors that allocate the block; decides whether Dispose frees it.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal

        static D3D11SAMPLER_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11SAMPLER_DESC((void*) native, skipVTables);
        }

        /// <summary>
        /// Zero gives null; otherwise a registered wrapper of any class is returned, or a new
        /// borrowing one is built.
        /// </summary>
        internal

        static D3D11SAMPLER_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = global::SpoutDX.D3D11SAMPLER_DESC.__CreateInstance(native, skipVTables);
            // Unlike TryAdd in the derived class, the indexer replaces any existing entry.
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        private

        static void* __CopyValue(D3D11SAMPLER_DESC.__Internal native)
        {
            // Allocates 52 bytes and copies the struct into them; the caller owns the result.
            var ret = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11SAMPLER_DESC.__Internal));
            *((global::SpoutDX.D3D11SAMPLER_DESC.__Internal*) ret) = native;
            return ret.ToPointer();
        }

        internal

        static global::SpoutDX.D3D11SAMPLER_DESC __CreateInstance(global::SpoutDX.D3D11SAMPLER_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11SAMPLER_DESC(native, skipVTables);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11SAMPLER_DESC> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11SAMPLER_DESC>();

        private

        D3D11SAMPLER_DESC(global::SpoutDX.D3D11SAMPLER_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected

        D3D11SAMPLER_DESC(void* native, bool skipVTables = false)
        {
            // Null leaves __Instance at zero so allocating constructors can set it afterwards.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        ~D3D11SAMPLER_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            // Skips the finalizer, whose work is already done.
            global::System.GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            // Dropped from the map before freeing, so the address cannot later resolve to a dead
            // wrapper.
            NativeToManagedMap.TryRemove(__Instance, out var _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
