/*
 * Wraps a native rectangle held in unmanaged memory and binds the native constructor and
 * destructor that act on it. The four-argument constructor allocates and registers the block
 * before the native constructor writes the edges into it. Owned blocks come from AllocHGlobal,
 * either empty or as copies of a __Internal value, and borrowed blocks come through the pointer
 * constructor and are never freed by this wrapper. NativeToManagedMap links addresses to wrappers
 * so lookups reuse a registered wrapper.
 */
namespace SpoutDX
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    /// <summary>
    /// Four signed ints, 16 bytes; as in the other CD3D11 wrappers, disposal of an owned rect calls
    /// the native destructor before freeing.
    /// </summary>
    public unsafe class CD3D11RECT : IDisposable
    {
        /// <summary>
        /// Fields sit at offsets 0, 4, 8 and 12 in left, top, right, bottom order, matching the
        /// native layout the two entry points read and write.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct __Internal
        {
            internal int left;

            internal int top;

            internal int right;

            internal int bottom;

            /// <summary>
            /// Writes the four edges into the block at __instance; the caller discards the returned
            /// pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_RECT@@QEAA@JJJJ@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, int Left, int Top, int Right, int Bottom);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1CD3D11_RECT@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);
        }

        // <summary>
        // Represents the native instance of this C++ class.
        // </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.CD3D11RECT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.CD3D11RECT(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Returns null for zero, the registered wrapper if any, or else a fresh borrowing wrapper
        /// that is stored only when saveInstance is set.
        /// </summary>
        internal static global::SpoutDX.CD3D11RECT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;

            if (global::SpoutDX.CD3D11RECT.NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;

            var result = global::SpoutDX.CD3D11RECT.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.CD3D11RECT.NativeToManagedMap[native] = result;
            return result;
        }

        protected bool __ownsNativeInstance;

        internal static global::SpoutDX.CD3D11RECT __CreateInstance(global::SpoutDX.CD3D11RECT.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.CD3D11RECT(native, skipVTables);
        }

        private static void* __CopyValue(global::SpoutDX.CD3D11RECT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11RECT.__Internal));
            *(global::SpoutDX.CD3D11RECT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private CD3D11RECT(global::SpoutDX.CD3D11RECT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance zero; otherwise the wrapper borrows the address with
        /// __ownsNativeInstance left false, so Dispose neither destroys nor frees it.
        /// </summary>
        protected CD3D11RECT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        // <summary>
        // <para>Initializes a new instance of the <see cref="CD3D11_RECT"/> struct.</para>
        // </summary>
        public CD3D11RECT()
        {
            // The edges hold whatever bytes AllocHGlobal returned until something writes them;
            // only the four-argument constructor fills them.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11RECT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        // <summary>
        // <para>Initializes a new instance of the <see cref="CD3D11_RECT"/> struct.</para>
        // </summary>
        // <remarks>
        // <para>The four argument constructor can be used to specify all four</para>
        // <para>structure members at once.</para>
        // </remarks>
        public CD3D11RECT(int Left, int Top, int Right, int Bottom)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11RECT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Runs after registration, so the block is already findable by its address. For
            // example, (10, 20, 110, 70) stores left 10, top 20, right 110 and bottom 70 at
            // offsets 0 through 12.
            global::SpoutDX.CD3D11RECT.__Internal.ctor(__Instance, Left, Top, Right, Bottom);
        }

        ~CD3D11RECT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Both callers pass __ownsNativeInstance as callNativeDtor, so a borrowed rect is left
        /// untouched. The map entry is removed first, and __Instance is zeroed last so a repeat
        /// call stops at the first check.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.CD3D11RECT __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (callNativeDtor)
                global::SpoutDX.CD3D11RECT.__Internal.dtor(__Instance);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, CD3D11RECT> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, CD3D11RECT>();
    }
}
