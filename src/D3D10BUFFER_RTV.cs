/*
 * Wraps an 8-byte native buffer render-target description in a disposable managed object that
 * either owns a block on the unmanaged heap or points at memory owned elsewhere. Owning instances
 * come from the public constructors or from a struct value passed through __CopyValue, and they
 * are recorded in the static NativeToManagedMap under their address. __GetOrCreateInstance uses
 * that map to return the same wrapper for an address. Dispose, called directly or by the
 * finalizer, drops the map entry, frees owned memory and clears __Instance, after which further
 * calls do nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    // <summary>
    // <para>Describes the subresources of a buffer that are accessible from a render-target</para>
    // <para>view (RTV).</para>
    // </summary>
    public unsafe class D3D10BUFFER_RTV : IDisposable
    {
        /// <summary>
        /// Explicit 8-byte layout. FirstElement and ElementOffset share bytes 0 to 3, and
        /// NumElements and ElementWidth share bytes 4 to 7, so writing one name also changes
        /// its partner.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal uint FirstElement;

            [FieldOffset(0)]
            internal uint ElementOffset;

            [FieldOffset(4)]
            internal uint NumElements;

            [FieldOffset(4)]
            internal uint ElementWidth;

            /// <summary>
            /// Binds to a native export of the SpoutDX library using the C calling convention; it
            /// takes a destination instance address and a source address and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_BUFFER_RTV@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the 8-byte native block. It is IntPtr.Zero after Dispose, or when the wrapper
        /// was built from a null pointer.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only when this wrapper allocated the block with AllocHGlobal. Dispose frees memory
        /// only in that case, so a wrapper around borrowed memory never releases it.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static new global::SpoutDX.D3D10BUFFER_RTV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10BUFFER_RTV((void*) native, skipVTables);
        }

        internal static global::SpoutDX.D3D10BUFFER_RTV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            // The lookup runs in this order. A zero address gives null, and a registered address
            // gives its existing wrapper. Any other address gets a new non-owning wrapper, which
            // is stored only when saveInstance is true. Two unsaved lookups of the same address
            // therefore yield two distinct objects.
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D10BUFFER_RTV ret;
            if (global::SpoutDX.D3D10BUFFER_RTV.NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D10BUFFER_RTV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D10BUFFER_RTV.NativeToManagedMap[native] = result;
            return result;
        }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10BUFFER_RTV> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10BUFFER_RTV>();

        internal static global::SpoutDX.D3D10BUFFER_RTV __CreateInstance(global::SpoutDX.D3D10BUFFER_RTV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10BUFFER_RTV(native, skipVTables);
        }

        private static void* __CopyValue(global::SpoutDX.D3D10BUFFER_RTV.__Internal native)
        {
            // The 8 bytes come from the unmanaged heap, and the caller now owns them and must
            // release them with FreeHGlobal.
            var ret = Marshal.AllocHGlobal(8);
            *(global::SpoutDX.D3D10BUFFER_RTV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D10BUFFER_RTV(global::SpoutDX.D3D10BUFFER_RTV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D10BUFFER_RTV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D10BUFFER_RTV()
        {
            // AllocHGlobal does not clear memory, so both 4-byte slots hold arbitrary bits until
            // something writes them.
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public D3D10BUFFER_RTV(global::SpoutDX.D3D10BUFFER_RTV _0)
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            ((global::SpoutDX.D3D10BUFFER_RTV.__Internal*) __Instance)[0] = ((global::SpoutDX.D3D10BUFFER_RTV.__Internal*) _0.__Instance)[0];
        }

        ~D3D10BUFFER_RTV()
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
            // The zero check makes repeat calls return at once, so disposing twice never frees the
            // same block twice.
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10BUFFER_RTV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
