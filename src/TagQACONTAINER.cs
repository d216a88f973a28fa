using System;
using System.Runtime.InteropServices;
using System.Security;
namespace SpoutDX
{
    public unsafe partial class TagQACONTAINER : IDisposable
    {
        /// <summary>
        /// Sequential layout with 8-byte pointers. cbSize is at 0 and padded to 8, the four
        /// pointers run from 8 to 40, and the three uints fill 40 to 52 with padding to 56. pFont
        /// and pUndoMgr sit at 56 and 64, dwAppearance and lcid at 72 and 76, and the last four
        /// pointers at 80 to 104, ending at 112.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 112)]
        public struct __Internal
        {
            internal uint cbSize;
            internal global::System.IntPtr pClientSite;
            internal global::System.IntPtr pAdviseSink;
            internal global::System.IntPtr pPropertyNotifySink;
            internal global::System.IntPtr pUnkEventSink;
            internal uint dwAmbientFlags;
            internal uint colorFore;
            internal uint colorBack;
            internal global::System.IntPtr pFont;
            internal global::System.IntPtr pUndoMgr;
            internal uint dwAppearance;
            internal int lcid;
            internal global::System.IntPtr hpal;
            internal global::System.IntPtr pBindHost;
            internal global::System.IntPtr pOleControlSite;
            internal global::System.IntPtr pServiceProvider;
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0tagQACONTAINER@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance,
                global::System.IntPtr _0);
        }

        protected bool __ownsNativeInstance;

        public global::System.IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.TagQACONTAINER __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.TagQACONTAINER((void*) native, skipVTables);
        }

        /// <summary>
        /// Zero gives null and registered addresses return their wrapper. Any other address gets a
        /// new unowned view, saved only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.TagQACONTAINER __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.TagQACONTAINER ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.TagQACONTAINER.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.TagQACONTAINER __CreateInstance(global::SpoutDX.TagQACONTAINER.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.TagQACONTAINER(native, skipVTables);
        }

        /// <summary>
        /// Copies the 112-byte value into a newly allocated block that the caller then owns.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.TagQACONTAINER.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(112);
            *(global::SpoutDX.TagQACONTAINER.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Owning constructor: the copy is marked as owned and registered under its new address.
        /// </summary>
        private TagQACONTAINER(global::SpoutDX.TagQACONTAINER.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected TagQACONTAINER(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at zero, so Dispose does nothing later.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public TagQACONTAINER()
        {
            // AllocHGlobal does not clear memory, so every field must be written before it is
            // read.
            __Instance = Marshal.AllocHGlobal(112);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public TagQACONTAINER(global::SpoutDX.TagQACONTAINER _0)
        {
            // _0 must be non-null, because its __Instance is dereferenced. Its 112 bytes are
            // copied as-is without calling the native copy constructor.
            __Instance = Marshal.AllocHGlobal(112);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            ((global::SpoutDX.TagQACONTAINER.__Internal*) __Instance)[0] = *((global::SpoutDX.TagQACONTAINER.__Internal*) _0.__Instance);
        }

        ~TagQACONTAINER()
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
            // A zero __Instance means the object was already disposed or never bound.
            if (__Instance == IntPtr.Zero)
            {
                return;
            }
            global::SpoutDX.TagQACONTAINER __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Only blocks this wrapper allocated are freed. Views of native memory just drop their
            // map entry.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Registry of wrappers keyed by native address, shared by all instances and used by
        /// __GetOrCreateInstance.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.TagQACONTAINER> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.TagQACONTAINER>();
    }
}
