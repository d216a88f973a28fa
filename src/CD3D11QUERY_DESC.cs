/*
 * Wraps the native query-description helper type so managed code can build, copy and destroy it
 * through the SpoutDX library. Each public constructor first runs the protected pointer
 * constructor with null, then allocates its own unmanaged block, marks it owned, registers it in
 * the NativeToManagedMap inherited from D3D11QUERY_DESC, and lets a native constructor fill it.
 * Dispose, reached from the base's public Dispose or from the finalizer, unregisters the address,
 * runs the native destructor when asked and frees owned memory.
 */
namespace SpoutDX
{
    #region Dependencies

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    #endregion

    public unsafe class CD3D11QUERY_DESC : global::SpoutDX.D3D11QUERY_DESC
    {
        /// <summary>
        /// Eight bytes in total: the query kind followed by the 32-bit MiscFlags word.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11QUERY Query;

            internal uint MiscFlags;

            /// <summary>
            /// Native copy constructor: fills the block at __instance from the description at o.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_QUERY_DESC@@QEAA@AEBUD3D11_QUERY_DESC@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::System.IntPtr o);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_QUERY_DESC@@QEAA@W4D3D11_QUERY@@I@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::SpoutDX.D3D11QUERY query, uint miscFlags);

            /// <summary>
            /// Native destructor, run on the block in place; Dispose frees the memory separately
            /// after it.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1CD3D11_QUERY_DESC@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);
        }

        /// <summary>
        /// Wraps an existing address without copying it or taking ownership, so disposing the
        /// result neither runs the destructor nor frees the memory.
        /// </summary>
        internal static new CD3D11QUERY_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.CD3D11QUERY_DESC((void*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for a zero address and reuses a registered wrapper of this class. Otherwise
        /// it builds a non-owning wrapper and registers it only when saveInstance is true.
        /// </summary>
        internal new static CD3D11QUERY_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            // The shared map can hold a plain D3D11QUERY_DESC for the same address; that entry
            // fails the type test and a new wrapper is built.
            if (NativeToManagedMap.TryGetValue(native, out var managed) && managed is CD3D11QUERY_DESC derived)
                return derived;
            var result = global::SpoutDX.CD3D11QUERY_DESC.__CreateInstance(native, skipVTables);
            // TryAdd leaves an existing entry in place, so in that case the base-class wrapper
            // stays registered.
            if (saveInstance)
                NativeToManagedMap.TryAdd(native, result);
            return result;
        }

        private

        static void* __CopyValue(CD3D11QUERY_DESC.__Internal native)
        {
            // Copies the struct into a fresh 8-byte unmanaged block that the caller then owns.
            var ret = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11QUERY_DESC.__Internal));
            *((global::SpoutDX.CD3D11QUERY_DESC.__Internal*) ret) = native;
            return ret.ToPointer();
        }

        internal

        static new CD3D11QUERY_DESC __CreateInstance(global::SpoutDX.CD3D11QUERY_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.CD3D11QUERY_DESC(native, skipVTables);
        }

        private

        CD3D11QUERY_DESC(global::SpoutDX.CD3D11QUERY_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // No native constructor runs on the copied block, yet Dispose will run the destructor
            // on it and free it.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected

        CD3D11QUERY_DESC(void* native, bool skipVTables = false)
            : base(native, skipVTables)
        {
        }

        public

        CD3D11QUERY_DESC()
            : this((void*) null)
        {
            // AllocHGlobal does not zero memory, so Query and MiscFlags hold whatever was there
            // until they are written.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11QUERY_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public

        CD3D11QUERY_DESC(global::SpoutDX.D3D11QUERY_DESC o)
            : this((void*) null)
        {
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11QUERY_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The check runs before o.__Instance is read.
            if (ReferenceEquals(o, null))
                throw new global::System.ArgumentNullException("o", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = o.__Instance;
            __Internal.ctor(__Instance, __arg0);
        }

        public

        CD3D11QUERY_DESC(global::SpoutDX.D3D11QUERY query, uint miscFlags)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11QUERY_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = query;
            var __arg1 = miscFlags;
            __Internal.ctor(__Instance, __arg0, __arg1);
        }

        ~CD3D11QUERY_DESC()
        {
            // Only owned blocks get the destructor call here.
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            // A zero __Instance means already disposed or never bound, so repeated calls do
            // nothing.
            if (__Instance == IntPtr.Zero)
                return;
            // Unregisters before freeing, so an address that a later allocation reuses does not
            // map back to this wrapper.
            NativeToManagedMap.TryRemove(__Instance, out var _);
            if (callNativeDtor)
                __Internal.dtor(__Instance);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
