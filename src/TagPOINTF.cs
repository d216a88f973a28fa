/*
 * Keeps a pair of floats in unmanaged memory so they can be passed to native code by address. A
 * wrapper either allocates and owns an eight-byte block or wraps a block someone else owns. Owned
 * blocks are added to NativeToManagedMap when built and freed on Dispose; wrapped blocks are left
 * for their owner to release.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1049:TypesThatOwnNativeResourcesShouldBeDisposable")]
    public unsafe class TagPOINTF : IDisposable
    {
        /// <summary>
        /// x then y, four bytes each, filling all eight bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal float x;

            internal float y;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0tagPOINTF@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, TagPOINTF> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, TagPOINTF>();

        /// <summary>
        /// Wraps the given address without owning or registering it, so Dispose will not free it.
        /// </summary>
        internal static TagPOINTF __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new TagPOINTF((TagPOINTF.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Null for address zero, the mapped wrapper if one exists, else a new wrapper that is
        /// stored only when saveInstance is true.
        /// </summary>
        internal static TagPOINTF __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static TagPOINTF __CreateInstance(TagPOINTF.__Internal native, bool skipVTables = false)
        {
            return new TagPOINTF(native, skipVTables);
        }

        /// <summary>
        /// Copies the struct by value into a fresh unmanaged block, which the caller then owns.
        /// AllocHGlobal throws OutOfMemoryException instead of returning zero.
        /// </summary>
        private static void* __CopyValue(TagPOINTF.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(TagPOINTF.__Internal));
            *(TagPOINTF.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor with the copied block, then marks it owned so Dispose
        /// frees it.
        /// </summary>
        private TagPOINTF(TagPOINTF.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected TagPOINTF(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// AllocHGlobal does not clear memory, so x and y hold leftover bytes until they are
        /// written.
        /// </summary>
        public TagPOINTF()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.TagPOINTF.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies all eight bytes from the other point into a new owned block; after that, changing
        /// either point does not affect the other.
        /// </summary>
        public TagPOINTF(global::SpoutDX.TagPOINTF _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.TagPOINTF.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.TagPOINTF.__Internal*) __Instance) = *((global::SpoutDX.TagPOINTF.__Internal*) _0.__Instance);
        }

        ~TagPOINTF()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees only an owned block, and clearing __Instance makes any repeat call return at the
        /// first check.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                 Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
