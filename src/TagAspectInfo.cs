/*
 * Wraps an 8-byte native struct of two 32-bit fields, cb and dwFlags, in a disposable object. A
 * wrapper either owns an unmanaged block it allocated, in which case it is registered in
 * NativeToManagedMap and frees the block in Dispose, or borrows a pointer supplied from elsewhere
 * and frees nothing. The __GetOrCreateInstance and __CreateInstance helpers choose between reusing
 * a registered wrapper, borrowing a pointer and copying a value.
 */
using System;
using System.Runtime.InteropServices;

namespace SpoutDX
{
    public class TagAspectInfo : IDisposable
    {
        /// <summary>
        /// Sequential layout puts cb at offset 0 and dwFlags at offset 4, 8 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public unsafe struct __Internal
        {
            internal uint cb;

            internal uint dwFlags;

            [global::System.Runtime.InteropServices.DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0tagAspectInfo@@QEAA@AEBU0@@Z")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Lets a native address be traced back to its owning wrapper; entries are added by the
        /// owning constructors and removed in Dispose.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.TagAspectInfo> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.TagAspectInfo>();

        internal static unsafe global::SpoutDX.TagAspectInfo __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.TagAspectInfo((void*) native, skipVTables);
        }

        /// <summary>
        /// A zero address yields null; otherwise a registered wrapper is reused, or a borrowing
        /// wrapper is made and stored only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.TagAspectInfo __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (global::SpoutDX.TagAspectInfo.NativeToManagedMap.TryGetValue(native, out var __result0))
                return __result0;
            var __result1 = global::SpoutDX.TagAspectInfo.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.TagAspectInfo.NativeToManagedMap[native] = __result1;
            return __result1;
        }

        internal static global::SpoutDX.TagAspectInfo __CreateInstance(global::SpoutDX.TagAspectInfo.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.TagAspectInfo(native, skipVTables);
        }

        /// <summary>
        /// Allocates an unmanaged block and copies the struct into it; whoever receives the pointer
        /// becomes responsible for freeing it.
        /// </summary>
        private static unsafe void* __CopyValue(global::SpoutDX.TagAspectInfo.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.TagAspectInfo.__Internal));
            *(global::SpoutDX.TagAspectInfo.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Takes ownership of the block made by __CopyValue, so Dispose will free it.
        /// </summary>
        private unsafe TagAspectInfo(global::SpoutDX.TagAspectInfo.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Borrows the pointer without owning or registering it; null leaves __Instance zero.
        /// </summary>
        protected unsafe TagAspectInfo(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public unsafe TagAspectInfo()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.TagAspectInfo.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies the 8 bytes from _0's block, so _0 must be non-null and not yet disposed; the two
        /// objects then change independently.
        /// </summary>
        public unsafe TagAspectInfo(global::SpoutDX.TagAspectInfo _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.TagAspectInfo.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.TagAspectInfo.__Internal*) __Instance) = *((global::SpoutDX.TagAspectInfo.__Internal*) _0.__Instance);
        }

        ~TagAspectInfo()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees only owned memory; zeroing __Instance makes a second call return at the first
        /// check.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.TagAspectInfo __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
