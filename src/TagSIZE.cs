/*
 * Wraps an 8-byte native size record (cx, cy) in a managed object that either owns a block from
 * the process heap or borrows a pointer handed in by native code. A static map from native address
 * to wrapper lets __GetOrCreateInstance return the wrapper already registered for an address.
 * Owning constructors register themselves, while borrowed wrappers are registered only on request.
 * Dispose and the finalizer both unregister the address, free the block only when the wrapper owns
 * it, and then zero the handle so a second call does nothing.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1049:TypesThatOwnNativeResourcesShouldBeDisposable")]
    public unsafe class TagSIZE : IDisposable
    {
        /// <summary>
        /// Two 4-byte signed integers, cx then cy, give the fixed size of 8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal int cx;

            internal int cy;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0tagSIZE@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Zero means no native block is attached, either from a null pointer at construction or
        /// after Dispose.
        /// </summary>
        public IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Shared by every TagSIZE and keyed by native address, so two wrappers registered for the
        /// same address replace each other and the later one wins.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, TagSIZE> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, TagSIZE>();

        internal static TagSIZE __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new TagSIZE((TagSIZE.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// A null address gives null, and an address already in the map gives its existing wrapper.
        /// Otherwise a new borrowing wrapper is built and stored only when saveInstance is true, so
        /// repeated calls without it each return a fresh wrapper.
        /// </summary>
        internal static TagSIZE __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static TagSIZE __CreateInstance(TagSIZE.__Internal native, bool skipVTables = false)
        {
            return new TagSIZE(native, skipVTables);
        }

        private static void* __CopyValue(TagSIZE.__Internal native)
        {
            // The 8-byte heap block receives a copy of both fields, and the private constructor
            // takes ownership of it.
            var ret = Marshal.AllocHGlobal(sizeof(TagSIZE.__Internal));
            *(TagSIZE.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private TagSIZE(TagSIZE.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // A copied value is always owned, so Dispose frees the buffer this allocated.
            NativeToManagedMap[__Instance] = this;
        }

        protected TagSIZE(void* native, bool skipVTables = false)
        {
            // A null pointer leaves the handle at zero, which makes Dispose do nothing.
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public TagSIZE()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.TagSIZE.__Internal));
            __ownsNativeInstance = true;
            // The new memory is not zeroed, so cx and cy hold whatever was in the block until they
            // are written.
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The new wrapper gets its own block and copies cx and cy from the source's memory, so
        /// later writes to one wrapper do not reach the other.
        /// </summary>
        public TagSIZE(global::SpoutDX.TagSIZE _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.TagSIZE.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.TagSIZE.__Internal*) __Instance) = *((global::SpoutDX.TagSIZE.__Internal*) _0.__Instance);
        }

        ~TagSIZE()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            // Dispose has already released the block, so the finalizer's work is skipped.
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            // Borrowed wrappers are only removed from the map; their native memory is freed only
            // when this wrapper allocated it.
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                 Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
