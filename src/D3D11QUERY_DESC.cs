/*
 * Holds an 8-byte unmanaged query description behind __Instance and keeps a process-wide map from
 * native addresses to their wrappers. Wrappers either borrow an address or own a block copied from
 * a struct value. Dispose and the finalizer drop the map entry and free only owned memory;
 * CD3D11QUERY_DESC shares the map and extends disposal with a native destructor call.
 */
namespace SpoutDX
{
    #region Dependencies

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion

    public unsafe class D3D11QUERY_DESC : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11QUERY Query;

            internal uint MiscFlags;
        }

        /// <summary>
        /// Address of the native block; IntPtr.Zero after disposal or when built from a null
        /// pointer.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only when this wrapper allocated the block and must free it.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal

        static D3D11QUERY_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11QUERY_DESC((void*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for zero, then any registered wrapper, even one of a derived class, and
        /// otherwise a new borrowing wrapper.
        /// </summary>
        internal

        static D3D11QUERY_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = global::SpoutDX.D3D11QUERY_DESC.__CreateInstance(native, skipVTables);
            // The indexer overwrites any entry already stored for this address.
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        private

        static void* __CopyValue(D3D11QUERY_DESC.__Internal native)
        {
            // Copies the 8-byte struct into a new block that the caller then owns.
            var ret = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11QUERY_DESC.__Internal));
            *((global::SpoutDX.D3D11QUERY_DESC.__Internal*) ret) = native;
            return ret.ToPointer();
        }

        internal

        static global::SpoutDX.D3D11QUERY_DESC __CreateInstance(global::SpoutDX.D3D11QUERY_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11QUERY_DESC(native, skipVTables);
        }

        /// <summary>
        /// Shared with derived classes and keyed by address, so the same address should not be
        /// registered by two live wrappers at once.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11QUERY_DESC> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11QUERY_DESC>();

        private

        D3D11QUERY_DESC(global::SpoutDX.D3D11QUERY_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected

        D3D11QUERY_DESC(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at zero, for constructors that allocate afterwards.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        ~D3D11QUERY_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            // The finalizer is suppressed because the memory has already been released.
            global::System.GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            // Unregisters before freeing, so a reused address does not resolve to this wrapper; no
            // native destructor is called at this level.
            NativeToManagedMap.TryRemove(__Instance, out var _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
