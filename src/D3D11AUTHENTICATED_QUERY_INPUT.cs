/*
 * Wraps one native 32-byte authenticated-query input header that lives in unmanaged memory, and
 * exposes its address as __Instance. A wrapper either owns its block or only views a pointer
 * passed to __CreateInstance. It owns the block when a public constructor or the private
 * struct-value constructor allocated it with Marshal.AllocHGlobal. Owning wrappers register in the
 * static NativeToManagedMap, so __GetOrCreateInstance returns the same object for the same
 * address. Dispose, or the finalizer, removes the map entry and frees the block only when this
 * wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    public unsafe class D3D11AUTHENTICATED_QUERY_INPUT : IDisposable
    {
        /// <summary>
        /// Size is pinned to 32 bytes: the 16-byte GUID, the 8-byte channel handle at offset 16 and
        /// the 4-byte sequence number at offset 24, plus 4 bytes of tail padding for 8-byte
        /// alignment. The query input structs embed this header by value, so the size must stay 32.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 32)]
        public struct __Internal
        {
            internal global::SpoutDX.GUID.__Internal QueryType;

            internal global::System.IntPtr hChannel;

            internal uint SequenceNumber;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_QUERY_INPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Stays zero when the wrapper is built from a null pointer. Dispose resets it to zero, so
        /// any later Dispose call returns early.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only when this wrapper allocated the block itself. Dispose frees memory only in
        /// that case, so a wrapper over a foreign pointer never releases it.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static D3D11AUTHENTICATED_QUERY_INPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11AUTHENTICATED_QUERY_INPUT(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// With saveInstance false, two calls for the same unregistered address return two distinct
        /// non-owning wrappers. With true, the first call stores its wrapper and the second call
        /// returns that same object.
        /// </summary>
        internal static D3D11AUTHENTICATED_QUERY_INPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D11AUTHENTICATED_QUERY_INPUT ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
            {
                NativeToManagedMap[native] = result;
            }
            return result;
        }

        /// <summary>
        /// The map holds strong references, so an owning wrapper stays reachable until Dispose
        /// removes its entry, and its finalizer cannot run before then.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11AUTHENTICATED_QUERY_INPUT>
            NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11AUTHENTICATED_QUERY_INPUT>();

        internal static D3D11AUTHENTICATED_QUERY_INPUT __CreateInstance(D3D11AUTHENTICATED_QUERY_INPUT.__Internal native, bool skipVTables = false)
        {
            return new D3D11AUTHENTICATED_QUERY_INPUT(native, skipVTables);
        }

        /// <summary>
        /// Returns a fresh copy of the value. The private constructor that calls this marks the
        /// wrapper as the owner of that copy.
        /// </summary>
        private static void* __CopyValue(D3D11AUTHENTICATED_QUERY_INPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(D3D11AUTHENTICATED_QUERY_INPUT.__Internal));
            *(D3D11AUTHENTICATED_QUERY_INPUT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11AUTHENTICATED_QUERY_INPUT(D3D11AUTHENTICATED_QUERY_INPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11AUTHENTICATED_QUERY_INPUT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11AUTHENTICATED_QUERY_INPUT()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_INPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies all 32 bytes from _0's block into a newly owned block, so later writes through
        /// either object do not affect the other. _0 must still hold a live block.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_INPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_INPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_INPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_INPUT.__Internal*) __Instance) =
                *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_INPUT.__Internal*) _0.__Instance);
        }

        ~D3D11AUTHENTICATED_QUERY_INPUT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The map entry is removed before the memory is freed, so later lookups of this address no
        /// longer find this wrapper. callNativeDtor is not read here.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            D3D11AUTHENTICATED_QUERY_INPUT __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
