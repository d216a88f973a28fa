/*
 * Keeps a fixed-length record in unmanaged memory. The record holds a count, three address fields,
 * an embedded size record and a trailing integer. A wrapper either allocates and owns a 48-byte
 * block or wraps a block held elsewhere; only owned blocks are freed on Dispose. Copies duplicate
 * the record's bytes, so the address fields in a copy still point at the same data as the
 * original's.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1049:TypesThatOwnNativeResourcesShouldBeDisposable")]
    public unsafe class TagPROPPAGEINFO : IDisposable
    {
        /// <summary>
        /// Size pins the block at 48 bytes whatever the fields add up to.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 48)]
        public struct __Internal
        {
            internal uint cb;

            /// <summary>
            /// pszTitle, pszDocString and pszHelpFile hold addresses only; this wrapper never
            /// allocates or frees what they point to.
            /// </summary>
            internal global::System.IntPtr pszTitle;

            internal global::SpoutDX.TagSIZE.__Internal size;

            internal global::System.IntPtr pszDocString;

            internal global::System.IntPtr pszHelpFile;

            internal uint dwHelpContext;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0tagPROPPAGEINFO@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, TagPROPPAGEINFO> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, TagPROPPAGEINFO>();

        /// <summary>
        /// Gives a wrapper over memory the caller keeps; it is neither owned nor mapped, so
        /// disposing it frees nothing.
        /// </summary>
        internal static TagPROPPAGEINFO __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new TagPROPPAGEINFO((TagPROPPAGEINFO.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Zero gives null, and a mapped address gives its wrapper. Any other address yields a new
        /// wrapper, entered in the map only when saveInstance is true.
        /// </summary>
        internal static TagPROPPAGEINFO __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static TagPROPPAGEINFO __CreateInstance(TagPROPPAGEINFO.__Internal native, bool skipVTables = false)
        {
            return new TagPROPPAGEINFO(native, skipVTables);
        }

        /// <summary>
        /// Copies the record into a new unmanaged block; the three address fields are copied as
        /// values, so the strings they refer to stay shared.
        /// </summary>
        private static void* __CopyValue(TagPROPPAGEINFO.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(TagPROPPAGEINFO.__Internal));
            *(TagPROPPAGEINFO.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Builds on the pointer constructor with a private copy, then claims ownership and
        /// registers the wrapper.
        /// </summary>
        private TagPROPPAGEINFO(TagPROPPAGEINFO.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected TagPROPPAGEINFO(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// The new block is not cleared: cb, the addresses and the other fields hold leftover bytes
        /// until set.
        /// </summary>
        public TagPROPPAGEINFO()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.TagPROPPAGEINFO.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Duplicates all 48 bytes of the source into a new owned block. Both records then refer to
        /// the same title, doc and help-file strings.
        /// </summary>
        public TagPROPPAGEINFO(global::SpoutDX.TagPROPPAGEINFO _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.TagPROPPAGEINFO.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.TagPROPPAGEINFO.__Internal*) __Instance) = *((global::SpoutDX.TagPROPPAGEINFO.__Internal*) _0.__Instance);
        }

        ~TagPROPPAGEINFO()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases only the 48-byte block of an owned record; anything the address fields refer to
        /// is untouched. A cleared __Instance makes a later call return at once.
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
