/*
 * Wraps a native 16-byte record that holds an object pointer and a uint cookie. A wrapper either
 * points at memory owned elsewhere or allocates and owns its own copy. Owning instances register
 * in NativeToManagedMap and free their block in Dispose, and the map lets __GetOrCreateInstance
 * return the same wrapper for an address it already knows.
 */
namespace SpoutDX
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe class TagCONNECTDATA : IDisposable
    {
        /// <summary>
        /// pUnk takes 8 bytes at offset 0 and dwCookie 4 bytes at offset 8; those 12 bytes are
        /// padded to the declared 16.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct __Internal
        {
            internal global::System.IntPtr pUnk;

            internal uint dwCookie;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0tagCONNECTDATA@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static TagCONNECTDATA __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new TagCONNECTDATA((void*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for zero and the cached wrapper for a known address. Otherwise it builds a
        /// non-owning wrapper and caches it only when saveInstance is true.
        /// </summary>
        internal static TagCONNECTDATA __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            TagCONNECTDATA managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;

            managed = TagCONNECTDATA.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = managed;
            return managed;
        }

        internal static readonly ConcurrentDictionary<IntPtr, TagCONNECTDATA> NativeToManagedMap = new ConcurrentDictionary<IntPtr, TagCONNECTDATA>();

        internal static TagCONNECTDATA __CreateInstance(TagCONNECTDATA.__Internal native, bool skipVTables = false)
        {
            return new TagCONNECTDATA(native, skipVTables);
        }

        /// <summary>
        /// Copies a by-value struct into a fresh 16-byte unmanaged block and returns its address;
        /// the caller takes ownership of the block.
        /// </summary>
        private static void* __CopyValue(TagCONNECTDATA.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(TagCONNECTDATA.__Internal));
            *(TagCONNECTDATA.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor with that copy, then marks the block owned and
        /// registers it, so Dispose frees it.
        /// </summary>
        private TagCONNECTDATA(TagCONNECTDATA.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Borrows existing memory without owning or registering it. A null pointer leaves
        /// __Instance at zero.
        /// </summary>
        protected TagCONNECTDATA(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// pUnk and dwCookie are not set here. Marshal.AllocHGlobal does not clear memory, so both
        /// fields hold leftover bytes until written.
        /// </summary>
        public TagCONNECTDATA()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(TagCONNECTDATA.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies all 16 bytes from _0's native record into a new owned block, so _0 must be
        /// non-null with a live __Instance. pUnk is copied as a bare pointer.
        /// </summary>
        public TagCONNECTDATA(global::SpoutDX.TagCONNECTDATA _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(TagCONNECTDATA.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((
              TagCONNECTDATA.__Internal*)__Instance) = *((global::SpoutDX.TagCONNECTDATA.__Internal*) _0.__Instance);
        }

        ~TagCONNECTDATA()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Repeat calls stop at the zero check. Only owned blocks are freed; borrowed memory is
        /// unregistered and left to its owner.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            TagCONNECTDATA __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
