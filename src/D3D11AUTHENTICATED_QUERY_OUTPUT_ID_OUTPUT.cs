/*
 * Keeps an 80-byte unmanaged record in native memory behind a disposable wrapper. The record is a
 * nested query output struct, two handles, a uint index and a ulong value. Owning wrappers come
 * from the public constructors or from copying a struct value, and each registers its address in
 * NativeToManagedMap. Borrowing wrappers come from pointers handed to the factories. Disposal
 * removes the map entry, frees memory the wrapper owns and zeroes __Instance.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe class D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT : System.IDisposable
    {
        /// <summary>
        /// Sequential layout keeps the declared field order, and Size = 80 sets the minimum length
        /// that sizeof reports for every allocation and copy below.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 80)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal Output;

            internal global::System.IntPtr DeviceHandle;

            internal global::System.IntPtr CryptoSessionHandle;

            internal uint OutputIDIndex;

            /// <summary>
            /// The runtime pads as needed so this 8-byte field starts on an 8-byte boundary after
            /// the 4-byte uint before it.
            /// </summary>
            internal ulong OutputID;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Guards the FreeHGlobal call in Dispose; it stays false for wrappers over memory passed
        /// in from elsewhere.
        /// </summary>
        protected bool __ownsNativeInstance;

        public global::System.IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Reuses the registered wrapper when there is one, so callers see the same object per
        /// address; only saveInstance makes a new borrowed wrapper findable later.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// Unlike the IntPtr overload, this one copies the value into owned memory and registers
        /// it.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT __CreateInstance(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT(native, skipVTables);
        }

        /// <summary>
        /// Raw bit copy of sizeof(__Internal) bytes, at least 80; both handle fields are copied as
        /// numbers, and nothing they point at is duplicated.
        /// </summary>
        private static void* __CopyValue(D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT.__Internal));
            *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance zero; otherwise the address is kept as given, with no
        /// ownership and no map entry.
        /// </summary>
        protected D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Allocates, registers, then copies the source's bytes, so _0 must be non-null and not
        /// disposed, and the result owns memory independent of _0.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT.__Internal*) __Instance = *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT.__Internal*) _0.__Instance;
        }

        /// <summary>
        /// The collector calls this only for an unreachable wrapper, which excludes any still held
        /// in NativeToManagedMap.
        /// </summary>
        ~D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // Zero means the wrapper was never attached or is already disposed, so repeat calls do
            // nothing.
            if (__Instance == IntPtr.Zero)
                return;

            global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// The map holds strong references, so an owning wrapper stays reachable until Dispose
        /// removes its entry.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT_ID_OUTPUT>();
    }
}
