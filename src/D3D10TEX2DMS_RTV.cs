/*
 * Wraps the 4-byte native description of a multisampled 2D texture render-target subresource in a
 * disposable managed object. An instance either allocates and owns a block on the unmanaged heap
 * or wraps an address owned elsewhere. Owning instances are registered in the static
 * NativeToManagedMap, and __GetOrCreateInstance consults that map before creating a new wrapper.
 * Dispose, from user code or from the finalizer, unregisters the instance, frees owned memory and
 * zeroes __Instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    // <summary>
    // <para>Describes the subresource from a multi-sampling 2D texture accessible to a</para>
    // <para>render-target view (RTV).</para>
    // </summary>
    public unsafe class D3D10TEX2DMS_RTV : IDisposable
    {
        /// <summary>
        /// The struct holds a single 4-byte field, which fills the whole declared Size of 4. Copies
        /// therefore move exactly those 4 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        public struct __Internal
        {
            internal uint UnusedField_NothingToDefine;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_TEX2DMS_RTV@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Decides whether Dispose frees the block. It is set only by constructors that called
        /// AllocHGlobal.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static new global::SpoutDX.D3D10TEX2DMS_RTV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEX2DMS_RTV((void*) native, skipVTables);
        }

        internal static global::SpoutDX.D3D10TEX2DMS_RTV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            // A zero address returns null, and a registered address returns its wrapper. Any other
            // address is wrapped without ownership and stored only when saveInstance is true.
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D10TEX2DMS_RTV ret;
            if (global::SpoutDX.D3D10TEX2DMS_RTV.NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D10TEX2DMS_RTV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D10TEX2DMS_RTV.NativeToManagedMap[native] = result;
            return result;
        }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10TEX2DMS_RTV> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10TEX2DMS_RTV>();

        internal static global::SpoutDX.D3D10TEX2DMS_RTV __CreateInstance(global::SpoutDX.D3D10TEX2DMS_RTV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10TEX2DMS_RTV(native, skipVTables);
        }

        private static void* __CopyValue(global::SpoutDX.D3D10TEX2DMS_RTV.__Internal native)
        {
            // Allocates 4 bytes, the struct's size, and copies the value in. The resulting block
            // belongs to the constructor that receives it.
            var ret = Marshal.AllocHGlobal(4);
            *(global::SpoutDX.D3D10TEX2DMS_RTV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D10TEX2DMS_RTV(global::SpoutDX.D3D10TEX2DMS_RTV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // The chained pointer constructor has set __Instance to the new block and left
            // ownership false, so this constructor claims ownership and registers the block.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps the address as given. A null pointer leaves __Instance at zero, so Dispose later
        /// does nothing.
        /// </summary>
        protected D3D10TEX2DMS_RTV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D10TEX2DMS_RTV()
        {
            // The 4 bytes are not cleared by AllocHGlobal.
            __Instance = Marshal.AllocHGlobal(4);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public D3D10TEX2DMS_RTV(global::SpoutDX.D3D10TEX2DMS_RTV _0)
        {
            // The source must be non-null and undisposed, because its block is read after this
            // allocation and registration.
            __Instance = Marshal.AllocHGlobal(4);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            ((global::SpoutDX.D3D10TEX2DMS_RTV.__Internal*) __Instance)[0] = ((global::SpoutDX.D3D10TEX2DMS_RTV.__Internal*) _0.__Instance)[0];
        }

        ~D3D10TEX2DMS_RTV()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // Once __Instance is zero, repeat calls return before touching the map or memory.
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10TEX2DMS_RTV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
