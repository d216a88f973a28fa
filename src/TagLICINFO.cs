/*
 * Gives managed code a 12-byte native LICINFO-shaped record, either wrapping an existing address
 * or allocating and owning a new one. Owned blocks are registered in NativeToManagedMap by address
 * and freed by Dispose. The IClassFactory2 hook builds unsaved, non-owning wrappers of this type
 * around the pointer native code passes in.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace SpoutDX
{
    public class TagLICINFO : IDisposable
    {
        /// <summary>
        /// The three 4-byte ints lie at offsets 0, 4 and 8, which gives the 12-byte size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        public struct __Internal
        {
            internal int cbLicInfo;

            internal int fRuntimeKeyAvail;

            internal int fLicVerified;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0tagLICINFO@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static unsafe TagLICINFO __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new TagLICINFO(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// A zero address gives null, and an address already in the map returns that wrapper.
        /// Otherwise a fresh wrapper is built and registered only when saveInstance is true.
        /// </summary>
        internal static TagLICINFO __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            TagLICINFO managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                    return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// This places a copy of the given struct in new unmanaged memory, and the calling
        /// constructor then owns and registers that memory.
        /// </summary>
        private unsafe static void* __CopyValue(TagLICINFO.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(TagLICINFO.__Internal));
            *(TagLICINFO.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal static TagLICINFO __CreateInstance(TagLICINFO.__Internal native, bool skipVTables = false)
        {
            return new TagLICINFO(native, skipVTables);
        }

        private unsafe TagLICINFO(TagLICINFO.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected unsafe TagLICINFO(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public unsafe TagLICINFO()
        {
            // AllocHGlobal leaves the 12 bytes uninitialized, so the three fields hold arbitrary
            // values until they are written.
            __Instance = Marshal.AllocHGlobal(12);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public unsafe TagLICINFO(global::SpoutDX.TagLICINFO _0)
        {
            // The new owned block receives a bitwise copy of _0's 12 bytes, and the two objects
            // share no memory afterwards.
            __Instance = Marshal.AllocHGlobal(12);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.TagLICINFO.__Internal*) __Instance = *(global::SpoutDX.TagLICINFO.__Internal*)_0.__Instance;
        }

        ~TagLICINFO()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Once __Instance is zero, this returns at once. Only an owned block is freed, so
        /// disposing a wrapper over native-owned memory just drops its map entry.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            TagLICINFO __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, TagLICINFO> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, TagLICINFO>();
    }
}
