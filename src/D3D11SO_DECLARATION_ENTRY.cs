/*
 * Holds one stream-output declaration entry in a 24-byte unmanaged block, with SemanticName
 * pointing to a string buffer kept outside the block. Construction from a __Internal value copies
 * into an owned, registered block, and construction from a pointer borrows one. Dispose releases
 * the name buffer and the block according to two separate ownership flags, and it unregisters the
 * address in between.
 */
namespace SpoutDX
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    public unsafe partial class D3D11SO_DECLARATION_ENTRY : IDisposable
    {
        /// <summary>
        /// On a 64-bit process Stream sits at 0 and four padding bytes align SemanticName to 8.
        /// SemanticIndex is at 16 and the three byte fields at 20, 21 and 22, with one trailing
        /// byte reaching 24.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public struct __Internal
        {
            internal uint Stream;

            internal global::System.IntPtr SemanticName;

            internal uint SemanticIndex;

            internal byte StartComponent;

            internal byte ComponentCount;

            internal byte OutputSlot;
        }

        /// <summary>
        /// Tracks ownership of the name buffer apart from the block; when true, Dispose frees that
        /// buffer and zeroes the pointer.
        /// </summary>
        private bool __SemanticName_OwnsNativeMemory;

        // <summary>
        // Represents the native instance of this C++ class.
        // </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.D3D11SO_DECLARATION_ENTRY __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11SO_DECLARATION_ENTRY(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Zero gives null and an address already mapped gives its wrapper; otherwise a borrowing
        /// wrapper is returned and stored only when saveInstance is set.
        /// </summary>
        internal static global::SpoutDX.D3D11SO_DECLARATION_ENTRY __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;

            if (global::SpoutDX.D3D11SO_DECLARATION_ENTRY.NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;

            var result = global::SpoutDX.D3D11SO_DECLARATION_ENTRY.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D11SO_DECLARATION_ENTRY.NativeToManagedMap[native] = result;
            return result;
        }

        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.D3D11SO_DECLARATION_ENTRY __CreateInstance(global::SpoutDX.D3D11SO_DECLARATION_ENTRY.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11SO_DECLARATION_ENTRY(native, skipVTables);
        }

        /// <summary>
        /// A byte copy, so the new block shares the source value's SemanticName address.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D11SO_DECLARATION_ENTRY.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11SO_DECLARATION_ENTRY.__Internal));
            *(global::SpoutDX.D3D11SO_DECLARATION_ENTRY.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D11SO_DECLARATION_ENTRY(global::SpoutDX.D3D11SO_DECLARATION_ENTRY.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// No ownership is taken here, so Dispose leaves the block itself allocated; a null pointer
        /// leaves __Instance zero.
        /// </summary>
        protected D3D11SO_DECLARATION_ENTRY(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        ~D3D11SO_DECLARATION_ENTRY()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees the string buffers this wrapper allocated (their pointers are read from the block,
        /// so this comes first), unregisters the address, frees the block only if this wrapper owns
        /// it, then zeroes __Instance so a repeat call returns early.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            // The pointer in the block is also cleared, so a borrowed block that lives on does not
            // hold a freed address. The flag reset stops a second free.
            if (__SemanticName_OwnsNativeMemory)
            {
                Marshal.FreeHGlobal(((__Internal*)__Instance)->SemanticName);
                ((__Internal*)__Instance)->SemanticName = global::System.IntPtr.Zero;
                __SemanticName_OwnsNativeMemory = false;
            }
            NativeToManagedMap.TryRemove(__Instance, out _);
            // Freed only when owned; the flag arguments passed in are not consulted.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11SO_DECLARATION_ENTRY> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11SO_DECLARATION_ENTRY>();
    }
}
