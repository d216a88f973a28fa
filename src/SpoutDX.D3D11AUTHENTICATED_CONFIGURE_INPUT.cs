/*
 * Manages a 48-byte unmanaged block described by __Internal. The same layout also sits at the
 * start of D3D11AUTHENTICATED_CONFIGURE_INITIALIZE_INPUT.__Internal. Wrappers store the block
 * address in __Instance, and a static concurrent map links addresses back to wrappers so
 * __GetOrCreateInstance reuses them. Allocating and copying constructors own and register their
 * block. Wrapping an existing pointer through __CreateInstance(IntPtr) does neither. Dispose
 * unregisters the address, frees the block only when it is owned, and zeroes __Instance, so a
 * second call has no effect.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe class D3D11AUTHENTICATED_CONFIGURE_INPUT : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 48)]
        public partial struct __Internal
        {
            internal global::SpoutDX.D3D11OMAC.__Internal omac;

            internal global::SpoutDX.GUID.__Internal ConfigureType;

            /// <summary>
            /// Kept as a raw pointer-sized value; nothing in this class reads or interprets it.
            /// </summary>
            internal global::System.IntPtr hChannel;

            internal uint SequenceNumber;

            /// <summary>
            /// This extern is bound by entry point to the SpoutDX library with Cdecl. The security
            /// attribute skips the per-call stack walk.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0D3D11_AUTHENTICATED_CONFIGURE_INPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Zero marks a wrapper with no block, which happens after a null wrap or after Dispose.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// One dictionary is shared by all instances. Registering constructors and Dispose keep it
        /// in step with which owned blocks are still live.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT> NativeToManagedMap =
            new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT>();

        /// <summary>
        /// Set only by constructors that allocate memory themselves, and checked by Dispose before
        /// it frees.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Creates an unowned, unregistered view of native, which the caller must keep alive for as
        /// long as the wrapper is used.
        /// </summary>
        internal static global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT(native.ToPointer(), skipVTables);
        }

        internal static global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            // Null in means null out.
            if (native == global::System.IntPtr.Zero)
                return null;
            // A known address returns its existing wrapper, so two lookups of a registered block
            // give the same object.
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            // Unless saveInstance is true, the new wrapper is not remembered, and the next call
            // for the same address builds another one.
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT __CreateInstance(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT(native, skipVTables);
        }

        /// <summary>
        /// Moves the by-value struct into 48 freshly allocated bytes whose lifetime is tied to the
        /// wrapper that takes the pointer.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT.__Internal));
            *(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT.__Internal*) ret.ToPointer() = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Marked as owner after the pointer constructor has stored the copied block's address.
        /// </summary>
        private D3D11AUTHENTICATED_CONFIGURE_INPUT(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11AUTHENTICATED_CONFIGURE_INPUT(void* native, bool skipVTables = false)
        {
            // __Instance stays Zero for a null pointer, so Dispose later returns at once.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D11AUTHENTICATED_CONFIGURE_INPUT()
        {
            // The allocated bytes are left as they are; the fields hold no set values until
            // written.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The source must not be disposed, since its __Instance is read through without a Zero
        /// check. All 48 bytes are copied into a new owned block.
        /// </summary>
        public D3D11AUTHENTICATED_CONFIGURE_INPUT(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT.__Internal*) __Instance.ToPointer()) = *((global::SpoutDX.D3D11AUTHENTICATED_CONFIGURE_INPUT.__Internal*) _0.__Instance.ToPointer());
        }

        ~D3D11AUTHENTICATED_CONFIGURE_INPUT()
        {
            // This is the fallback release, and it runs only if Dispose was skipped.
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(true, __ownsNativeInstance);
            // Called after the release so the finalizer does not repeat it.
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // Guards against a second call and against wrappers created around null.
            if (__Instance == global::System.IntPtr.Zero)
                return;
            // Removal comes first, so the map never points at freed memory.
            NativeToManagedMap.TryRemove(__Instance, out _);
            // Borrowed addresses are not freed here.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }
}
