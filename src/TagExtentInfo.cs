/*
 * Wraps a 16-byte native struct holding cb, dwExtentMode and an embedded TagSIZE value in a
 * disposable object. A wrapper either owns an unmanaged block it allocated, in which case it is
 * registered in NativeToManagedMap and freed by Dispose, or borrows a pointer it never frees.
 * Copying from a struct value or from another wrapper gives an owning wrapper with its own block.
 */
using System;
using System.Runtime.InteropServices;

namespace SpoutDX
{
    public class TagExtentInfo : IDisposable
    {
        /// <summary>
        /// cb sits at offset 0, dwExtentMode at 4 and sizelProposed from offset 8, for 16 bytes in
        /// all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public unsafe struct __Internal
        {
            internal uint cb;

            internal uint dwExtentMode;

            /// <summary>
            /// Stored inline in the TagSIZE native layout rather than as a pointer, so copying this
            /// struct copies the size as well.
            /// </summary>
            internal global::SpoutDX.TagSIZE.__Internal sizelProposed;

            [global::System.Runtime.InteropServices.DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0tagExtentInfo@@QEAA@AEBU0@@Z")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Lets a native address be traced back to its owning wrapper; owning constructors add
        /// entries and Dispose removes them.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.TagExtentInfo> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.TagExtentInfo>();

        internal static unsafe global::SpoutDX.TagExtentInfo __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.TagExtentInfo((void*) native, skipVTables);
        }

        /// <summary>
        /// A zero address yields null; otherwise a registered wrapper is reused, or a borrowing
        /// wrapper is made and stored only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.TagExtentInfo __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (global::SpoutDX.TagExtentInfo.NativeToManagedMap.TryGetValue(native, out var __result0))
                return __result0;
            var __result1 = global::SpoutDX.TagExtentInfo.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.TagExtentInfo.NativeToManagedMap[native] = __result1;
            return __result1;
        }

        internal static global::SpoutDX.TagExtentInfo __CreateInstance(global::SpoutDX.TagExtentInfo.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.TagExtentInfo(native, skipVTables);
        }

        /// <summary>
        /// Allocates an unmanaged block and copies all 16 bytes into it; the receiver of the
        /// pointer must free it.
        /// </summary>
        private static unsafe void* __CopyValue(global::SpoutDX.TagExtentInfo.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.TagExtentInfo.__Internal));
            *(global::SpoutDX.TagExtentInfo.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Takes ownership of the block made by __CopyValue, so Dispose will free it.
        /// </summary>
        private unsafe TagExtentInfo(global::SpoutDX.TagExtentInfo.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Borrows the pointer without owning or registering it; null leaves __Instance zero.
        /// </summary>
        protected unsafe TagExtentInfo(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public unsafe TagExtentInfo()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.TagExtentInfo.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies all 16 bytes, including sizelProposed, from _0's block, so _0 must be non-null
        /// and not yet disposed.
        /// </summary>
        public unsafe TagExtentInfo(global::SpoutDX.TagExtentInfo _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.TagExtentInfo.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.TagExtentInfo.__Internal*) __Instance) = *((global::SpoutDX.TagExtentInfo.__Internal*) _0.__Instance);
        }

        ~TagExtentInfo()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees only owned memory; zeroing __Instance makes a repeated call from the finalizer or
        /// Dispose return early.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.TagExtentInfo __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
