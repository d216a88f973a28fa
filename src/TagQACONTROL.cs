using System;
using System.Runtime.InteropServices;
using System.Security;
namespace SpoutDX
{
    public unsafe partial class TagQACONTROL : IDisposable
    {
        /// <summary>
        /// Six 4-byte uints laid out in sequence, 6 × 4 = 24 bytes, with no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public struct __Internal
        {
            internal uint cbSize;
            internal uint dwMiscStatus;
            internal uint dwViewStatus;
            internal uint dwEventCookie;
            internal uint dwPropNotifyCookie;
            internal uint dwPointerActivationPolicy;
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0tagQACONTROL@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance,
                global::System.IntPtr _0);
        }

        protected bool __ownsNativeInstance;

        public global::System.IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.TagQACONTROL __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.TagQACONTROL((void*) native, skipVTables);
        }

        /// <summary>
        /// Zero gives null and a registered address returns its wrapper. Otherwise a new unowned
        /// view is made, registered only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.TagQACONTROL __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.TagQACONTROL ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.TagQACONTROL.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.TagQACONTROL __CreateInstance(global::SpoutDX.TagQACONTROL.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.TagQACONTROL(native, skipVTables);
        }

        /// <summary>
        /// Copies the 24-byte value into a new block that the caller owns afterwards.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.TagQACONTROL.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(24);
            *(global::SpoutDX.TagQACONTROL.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Owning constructor: marks the copied block as owned and registers it.
        /// </summary>
        private TagQACONTROL(global::SpoutDX.TagQACONTROL.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected TagQACONTROL(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at zero, which Dispose treats as nothing to
            // release.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public TagQACONTROL()
        {
            // The block is not cleared, so fields hold arbitrary bytes until they are set.
            __Instance = Marshal.AllocHGlobal(24);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public TagQACONTROL(global::SpoutDX.TagQACONTROL _0)
        {
            // _0 must be non-null. All 24 bytes are copied directly, without calling the native
            // copy constructor.
            __Instance = Marshal.AllocHGlobal(24);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            ((global::SpoutDX.TagQACONTROL.__Internal*) __Instance)[0] = *((global::SpoutDX.TagQACONTROL.__Internal*) _0.__Instance);
        }

        ~TagQACONTROL()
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
            // Returning early on zero makes a second Dispose or a finalizer run after Dispose do
            // nothing.
            if (__Instance == IntPtr.Zero)
            {
                return;
            }
            global::SpoutDX.TagQACONTROL __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Memory is freed only when this wrapper allocated it; views only lose their
            // registration.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Maps native addresses to wrappers, shared across all TagQACONTROL instances.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.TagQACONTROL> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.TagQACONTROL>();
    }
}
