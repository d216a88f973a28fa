/*
 * Holds a 40-byte unmanaged record, a nested query input struct followed by a uint index, and
 * exposes it through a disposable wrapper whose __Instance points at the native copy. The memory
 * comes either from this class or from a caller. This class supplies it through AllocHGlobal in
 * the public constructors or by copying a struct value. A caller-supplied pointer is only borrowed
 * by the wrapper. Owned wrappers are registered in a static address map, and Dispose removes the
 * entry and frees owned memory at most once.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe class D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT : System.IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 40)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11AUTHENTICATED_QUERY_INPUT.__Internal Input;

            internal uint EncryptionGuidIndex;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Non-zero while the wrapper is attached; Dispose resets it to IntPtr.Zero, which is the
        /// signal every later Dispose checks.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Wraps an existing address without copying, claiming ownership or adding a map entry, so
        /// the native memory must outlive the wrapper.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT(native.ToPointer(), skipVTables);
        }

        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            // A hit returns the wrapper already registered for this address, whether it owns the
            // memory or was saved earlier as a borrowed one.
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            // Saving is optional, so lookups made without it leave no borrowed wrappers in the
            // map; saved ones stay until disposed.
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT __CreateInstance(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT(native, skipVTables);
        }

        private static void* __CopyValue(D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT.__Internal));
            *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Takes the struct by value and copies it into new native memory through __CopyValue. It
        /// then records ownership and the map entry, so Dispose frees the copy.
        /// </summary>
        private D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT()
        {
            // With Size = 40, sizeof(__Internal) is at least 40, so each new wrapper owns a block
            // of that length; no field is written into it here.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Registers the new block before copying, and the copy reads sizeof(__Internal) bytes from
        /// _0.__Instance, so _0 must be non-null and not yet disposed.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT.__Internal*) __Instance = *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT.__Internal*) _0.__Instance;
        }

        ~D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT()
        {
            // Runs the same cleanup as Dispose when the collector finalizes a wrapper that was
            // never disposed.
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;

            global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT __dummy;
            // TryRemove tolerates a missing entry, which is the case for borrowed wrappers that
            // were never saved.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Only owned memory is freed; a borrowed pointer stays with whoever supplied it.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Keyed by native address and shared by every instance of this class; lookups and removals
        /// may come from different threads.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACCESSIBILITY_ENCRYPTION_GUID_INPUT>();
    }
}
