/*
 * Wraps a block of unmanaged memory sized to the native struct so managed code can pass it to
 * native code by pointer. Instances either own memory they allocated themselves (the public
 * constructors and the by-value factory) or borrow a pointer handed in from native code. Every
 * owning instance registers itself in NativeToManagedMap under its address. __GetOrCreateInstance
 * checks that map first, so repeated lookups of a registered address return the same wrapper.
 * Dispose unregisters the wrapper, frees the memory only if it is owned, and zeroes __Instance.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe class CD3D11VIDEO_DEFAULT : IDisposable
    {
        public struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_VIDEO_DEFAULT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Static, so its strong reference keeps every registered wrapper reachable, and its
        /// finalizer from running, until Dispose removes the entry.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, CD3D11VIDEO_DEFAULT> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, CD3D11VIDEO_DEFAULT>();

        internal static CD3D11VIDEO_DEFAULT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new CD3D11VIDEO_DEFAULT((CD3D11VIDEO_DEFAULT.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// A zero pointer yields null, and an address already in the map yields its existing
        /// wrapper; otherwise a borrowing wrapper is made and recorded in the map only when
        /// saveInstance is true.
        /// </summary>
        internal static CD3D11VIDEO_DEFAULT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            CD3D11VIDEO_DEFAULT managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static CD3D11VIDEO_DEFAULT __CreateInstance(CD3D11VIDEO_DEFAULT.__Internal native, bool skipVTables = false)
        {
            return new CD3D11VIDEO_DEFAULT(native, skipVTables);
        }

        private static void* __CopyValue(CD3D11VIDEO_DEFAULT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(CD3D11VIDEO_DEFAULT.__Internal));
            *(CD3D11VIDEO_DEFAULT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private CD3D11VIDEO_DEFAULT(CD3D11VIDEO_DEFAULT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Borrowing path: the pointer is stored as is, __ownsNativeInstance stays false and
        /// nothing is registered, so Dispose will not free it; a null pointer leaves __Instance at
        /// zero.
        /// </summary>
        protected CD3D11VIDEO_DEFAULT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public CD3D11VIDEO_DEFAULT()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(CD3D11VIDEO_DEFAULT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Allocates a fresh owned block and copies _0's bytes into it, so the two wrappers never
        /// share memory; _0 must be non-null and not yet disposed, since its __Instance is
        /// dereferenced directly.
        /// </summary>
        public CD3D11VIDEO_DEFAULT(global::SpoutDX.CD3D11VIDEO_DEFAULT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(CD3D11VIDEO_DEFAULT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(CD3D11VIDEO_DEFAULT.__Internal*) __Instance = *(CD3D11VIDEO_DEFAULT.__Internal*) _0.__Instance;
        }

        ~CD3D11VIDEO_DEFAULT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // Returning on a zero pointer makes repeated calls a no-op, because the end of this
            // method zeroes __Instance.
            if (__Instance == IntPtr.Zero)
                return;
            CD3D11VIDEO_DEFAULT __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
