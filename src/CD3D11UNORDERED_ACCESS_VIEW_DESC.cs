/*
 * Wraps the native unordered-access-view description helper type so it can be created, copied and
 * destroyed through the SpoutDX library. Its 20-byte layout holds a format and a view dimension
 * followed by an overlapping union of per-resource descriptions. Public constructors allocate an
 * owned block and register it in the NativeToManagedMap inherited from
 * D3D11UNORDERED_ACCESS_VIEW_DESC. Only the copy constructor fills it natively; the parameterless
 * one leaves it raw. Dispose unregisters the address, runs the native destructor when asked and
 * frees owned memory.
 */
namespace SpoutDX
{
    #region Dependencies

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    #endregion

    public unsafe class CD3D11UNORDERED_ACCESS_VIEW_DESC : global::SpoutDX.D3D11UNORDERED_ACCESS_VIEW_DESC
    {
        /// <summary>
        /// Explicit offsets let the six resource fields overlap. 20 bytes = Format 4 +
        /// ViewDimension 4 + a 12-byte union, so no member at offset 8 may exceed 12 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 20)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::SpoutDX.DXGI_FORMAT Format;

            [FieldOffset(4)]
            internal global::SpoutDX.D3D11UAV_DIMENSION ViewDimension;

            /// <summary>
            /// All members from here on start at offset 8 and share the same bytes; writing one
            /// overwrites the others.
            /// </summary>
            [FieldOffset(8)]
            internal global::SpoutDX.D3D11BUFFER_UAV.__Internal Buffer;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX1D_UAV.__Internal Texture1D;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX1D_ARRAY_UAV.__Internal Texture1DArray;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX2D_UAV.__Internal Texture2D;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX2D_ARRAY_UAV.__Internal Texture2DArray;

            [FieldOffset(8)]
            internal global::SpoutDX.D3D11TEX3D_UAV.__Internal Texture3D;

            /// <summary>
            /// Native copy constructor: fills the block at __instance from the description at o.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_UNORDERED_ACCESS_VIEW_DESC@@QEAA@AEBUD3D11_UNORDERED_ACCESS_VIEW_DESC@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::System.IntPtr o);

            /// <summary>
            /// Native destructor, run in place before Dispose frees the block.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1CD3D11_UNORDERED_ACCESS_VIEW_DESC@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);
        }

        /// <summary>
        /// Wraps an address without copying or owning it; disposing such a wrapper neither destroys
        /// nor frees the memory.
        /// </summary>
        internal static new CD3D11UNORDERED_ACCESS_VIEW_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.CD3D11UNORDERED_ACCESS_VIEW_DESC((void*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for zero and reuses a registered wrapper only if it is of this class;
        /// otherwise it wraps the address afresh.
        /// </summary>
        internal new static CD3D11UNORDERED_ACCESS_VIEW_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed) && managed is CD3D11UNORDERED_ACCESS_VIEW_DESC derived)
                return derived;
            var result = global::SpoutDX.CD3D11UNORDERED_ACCESS_VIEW_DESC.__CreateInstance(native, skipVTables);
            // TryAdd does not replace an existing entry, so a base-class wrapper already mapped to
            // this address stays registered.
            if (saveInstance)
                NativeToManagedMap.TryAdd(native, result);
            return result;
        }

        private

        static void* __CopyValue(CD3D11UNORDERED_ACCESS_VIEW_DESC.__Internal native)
        {
            // Copies the 20-byte struct, union bytes included, into a new block that the caller
            // owns.
            var ret = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11UNORDERED_ACCESS_VIEW_DESC.__Internal));
            *((global::SpoutDX.CD3D11UNORDERED_ACCESS_VIEW_DESC.__Internal*) ret) = native;
            return ret.ToPointer();
        }

        internal

        static new CD3D11UNORDERED_ACCESS_VIEW_DESC __CreateInstance(global::SpoutDX.CD3D11UNORDERED_ACCESS_VIEW_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.CD3D11UNORDERED_ACCESS_VIEW_DESC(native, skipVTables);
        }

        private

        CD3D11UNORDERED_ACCESS_VIEW_DESC(global::SpoutDX.CD3D11UNORDERED_ACCESS_VIEW_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Takes ownership of the copy, so Dispose destroys and frees it, though no native
            // constructor ran on it.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected

        CD3D11UNORDERED_ACCESS_VIEW_DESC(void* native, bool skipVTables = false)
            : base(native, skipVTables)
        {
        }

        public

        CD3D11UNORDERED_ACCESS_VIEW_DESC()
            : this((void*) null)
        {
            // AllocHGlobal does not zero the 20 bytes, so Format, ViewDimension and the union are
            // unset until written.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11UNORDERED_ACCESS_VIEW_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public

        CD3D11UNORDERED_ACCESS_VIEW_DESC(global::SpoutDX.D3D11UNORDERED_ACCESS_VIEW_DESC o)
            : this((void*) null)
        {
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11UNORDERED_ACCESS_VIEW_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Checked before o.__Instance is read.
            if (ReferenceEquals(o, null))
                throw new global::System.ArgumentNullException("o", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = o.__Instance;
            __Internal.ctor(__Instance, __arg0);
        }

        ~CD3D11UNORDERED_ACCESS_VIEW_DESC()
        {
            // On the finalizer path only owned blocks reach the destructor.
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            // Zero means already disposed or never bound, so calling twice does nothing.
            if (__Instance == IntPtr.Zero)
                return;
            // Unregistering first keeps a reused address from resolving to this disposed wrapper.
            NativeToManagedMap.TryRemove(__Instance, out var _);
            if (callNativeDtor)
                __Internal.dtor(__Instance);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
