/*
 * Gives managed code a 24-byte native CONTROLINFO-shaped record at a native address, either
 * wrapping one that exists or allocating its own. Every allocation path registers the block in
 * NativeToManagedMap and marks it owned, and Dispose unregisters the block and frees it only when
 * it is owned. Copies are plain bitwise copies of the 24 bytes, and there is no vtable.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace SpoutDX
{
    public class TagCONTROLINFO : IDisposable
    {
        /// <summary>
        /// With sequential layout, cb sits at offset 0 and hAccel at 8 after 4 bytes of padding.
        /// cAccel follows at 16 and dwFlags at 20 after 2 bytes of padding, for 24 bytes in total.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public struct __Internal
        {
            internal uint cb;

            internal global::System.IntPtr hAccel;

            internal ushort cAccel;

            internal uint dwFlags;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0tagCONTROLINFO@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static unsafe TagCONTROLINFO __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new TagCONTROLINFO(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Zero gives null, and a registered wrapper is reused. Otherwise a new wrapper is created
        /// over the address and added to the map only when saveInstance is true.
        /// </summary>
        internal static TagCONTROLINFO __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            TagCONTROLINFO managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                    return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// This copies a struct value into freshly allocated unmanaged memory. The private
        /// constructor then takes ownership of that memory.
        /// </summary>
        private unsafe static void* __CopyValue(TagCONTROLINFO.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(TagCONTROLINFO.__Internal));
            *(TagCONTROLINFO.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal static TagCONTROLINFO __CreateInstance(TagCONTROLINFO.__Internal native, bool skipVTables = false)
        {
            return new TagCONTROLINFO(native, skipVTables);
        }

        private unsafe TagCONTROLINFO(TagCONTROLINFO.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected unsafe TagCONTROLINFO(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public unsafe TagCONTROLINFO()
        {
            // The 24 bytes come from AllocHGlobal, which does not zero memory, so every field
            // starts with whatever the allocation held.
            __Instance = Marshal.AllocHGlobal(24);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public unsafe TagCONTROLINFO(global::SpoutDX.TagCONTROLINFO _0)
        {
            // This copies all 24 bytes of _0's native block into a new owned block, without using
            // the native copy constructor.
            __Instance = Marshal.AllocHGlobal(24);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.TagCONTROLINFO.__Internal*) __Instance = *(global::SpoutDX.TagCONTROLINFO.__Internal*)_0.__Instance;
        }

        ~TagCONTROLINFO()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Repeat calls return once __Instance is zero. Memory is freed only for owned blocks, so a
        /// wrapper over someone else's block merely unregisters itself.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            TagCONTROLINFO __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, TagCONTROLINFO> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, TagCONTROLINFO>();
    }
}
