/*
 * Wraps a 48-byte unmanaged filter-description block and ties each block address to one managed
 * wrapper through a shared static map. A wrapper either owns its block, or only views a block
 * handed over by address. An owned block is allocated here with AllocHGlobal and freed by Dispose
 * or the finalizer, while a viewed block is left allocated by Dispose. The allocating constructors
 * register themselves, __GetOrCreateInstance reuses registered wrappers, and Dispose unregisters
 * before freeing.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Collections.Concurrent;

namespace SpoutDX
{
    public unsafe class D3D10INFO_QUEUE_FILTER_DESC : IDisposable
    {
        /// <summary>
        /// Size 48 fits a 64-bit layout: each uint count takes 4 bytes plus 4 of padding before its
        /// 8-byte list pointer, so three count/pointer pairs give 3 × 16 = 48.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 48)]
        public struct __Internal
        {
            internal uint NumCategories;

            internal global::SpoutDX.D3D10MESSAGE_CATEGORY* pCategoryList;

            internal uint NumSeverities;

            internal global::SpoutDX.D3D10MESSAGE_SEVERITY* pSeverityList;

            internal uint NumIDs;

            internal global::SpoutDX.D3D10MESSAGE_ID* pIDList;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_INFO_QUEUE_FILTER_DESC@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Holds a static strong reference, so a registered wrapper is not finalized until Dispose
        /// removes its entry.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10INFO_QUEUE_FILTER_DESC> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10INFO_QUEUE_FILTER_DESC>();

        protected bool __ownsNativeInstance;

        internal static D3D10INFO_QUEUE_FILTER_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10INFO_QUEUE_FILTER_DESC((global::SpoutDX.D3D10INFO_QUEUE_FILTER_DESC.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Without saveInstance, each call for an unregistered address returns a different
        /// non-owning wrapper for that same address.
        /// </summary>
        internal static global::SpoutDX.D3D10INFO_QUEUE_FILTER_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = global::SpoutDX.D3D10INFO_QUEUE_FILTER_DESC.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static D3D10INFO_QUEUE_FILTER_DESC __CreateInstance(global::SpoutDX.D3D10INFO_QUEUE_FILTER_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10INFO_QUEUE_FILTER_DESC(native, skipVTables);
        }

        /// <summary>
        /// The returned block is freed only if the caller marks itself as owner, as the private
        /// constructor does.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D10INFO_QUEUE_FILTER_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(48);
            *(global::SpoutDX.D3D10INFO_QUEUE_FILTER_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D10INFO_QUEUE_FILTER_DESC(global::SpoutDX.D3D10INFO_QUEUE_FILTER_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero, which makes Dispose return at once.
        /// </summary>
        protected D3D10INFO_QUEUE_FILTER_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D10INFO_QUEUE_FILTER_DESC()
        {
            // AllocHGlobal does not clear the block, so the counts and list pointers are
            // unspecified until written.
            __Instance = Marshal.AllocHGlobal(48);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies _0's 48 bytes shallowly, so both blocks point at the same three lists; _0 must be
        /// non-null and not yet disposed.
        /// </summary>
        public D3D10INFO_QUEUE_FILTER_DESC(global::SpoutDX.D3D10INFO_QUEUE_FILTER_DESC _0)
        {
            __Instance = Marshal.AllocHGlobal(48);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.D3D10INFO_QUEUE_FILTER_DESC.__Internal*) __Instance = *(global::SpoutDX.D3D10INFO_QUEUE_FILTER_DESC.__Internal*) _0.__Instance;
        }

        ~D3D10INFO_QUEUE_FILTER_DESC()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            System.GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // __Instance is zero after an earlier Dispose, so repeated calls stop here.
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10INFO_QUEUE_FILTER_DESC __dummy;
            // Unregistering before the free stops __GetOrCreateInstance from returning this
            // wrapper for an address that may be reused.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
