/*
 * Holds a 64-byte unmanaged record in native memory reached through __Instance. The record is a
 * nested query output struct followed by a bus type value and two int fields. Constructors
 * allocate that memory and register the wrapper in NativeToManagedMap, and factories can wrap
 * addresses owned elsewhere. Dispose or the finalizer releases only what this class allocated.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe class D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT : System.IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 64)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal Output;

            internal global::SpoutDX.D3D11BUS_TYPE BusType;

            internal int AccessibleInContiguousBlocks;

            internal int AccessibleInNonContiguousBlocks;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Decides whether Dispose calls FreeHGlobal; every constructor that allocates sets it, and
        /// the pointer-wrapping one leaves it false.
        /// </summary>
        protected bool __ownsNativeInstance;

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Gives a borrowed view of native memory with no copy, no ownership and no map entry, so
        /// disposing it only clears __Instance.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT(native.ToPointer(), skipVTables);
        }

        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            // A zero address yields null rather than a wrapper with a zero __Instance.
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            // Reached only when no wrapper is registered for the address; the new one borrows the
            // memory.
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT __CreateInstance(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT(native, skipVTables);
        }

        /// <summary>
        /// Copies the struct by value into a fresh AllocHGlobal block of sizeof(__Internal) bytes,
        /// at least 64 here. It returns the raw pointer for the constructor to own.
        /// </summary>
        private static void* __CopyValue(D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT.__Internal));
            *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Order matters: the pointer constructor runs first and sets __Instance, so the map key
        /// written below is the copied block's address.
        /// </summary>
        private D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Allocates an owned block and registers it; no field is written, so the block holds
        /// whatever AllocHGlobal returned until the caller fills it.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Creates an independent owned copy, so later changes to either wrapper's memory don't
        /// show in the other; _0 must be non-null with a non-zero __Instance.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT.__Internal*) __Instance = *(global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT.__Internal*) _0.__Instance;
        }

        ~D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Suppressing finalization after the cleanup stops the finalizer from running it again for
        /// this wrapper.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Example: a wrapper built by __GetOrCreateInstance with saveInstance true loses its map
        /// entry here. Its memory stays, because __ownsNativeInstance is false.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;

            global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Shared only by instances of this class; each other wrapper class keeps its own map keyed
        /// the same way.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11AUTHENTICATED_QUERY_ACESSIBILITY_OUTPUT>();
    }
}
