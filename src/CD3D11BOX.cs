/*
 * Wraps a native box of six uint fields (left, top, front, right, bottom, back) held in unmanaged
 * memory. A wrapper either owns its block or borrows a pointer handed to __CreateInstance. An
 * owned block is allocated with Marshal.AllocHGlobal and filled by a native constructor or by a
 * copied struct value. Owned wrappers are registered by address in NativeToManagedMap, so
 * __GetOrCreateInstance can hand back the same object for the same pointer. Dispose removes the
 * entry, runs the native destructor when asked, frees owned memory and zeroes __Instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
namespace SpoutDX
{
    public unsafe partial class CD3D11BOX : global::SpoutDX.D3D11BOX, IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public partial struct __Internal
        {
            /// <summary>
            /// Size = 24 is six uint fields at four bytes each, with no padding. The field order
            /// must match the native layout, because the native constructors write into this block
            /// by offset.
            /// </summary>
            internal uint left;
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_BOX@@QEAA@AEBUD3D11_BOX@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::System.IntPtr o);
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_BOX@@QEAA@JJJJJJ@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, int Left, int Top, int Front, int Right, int Bottom, int Back);
            /// <summary>
            /// Called only from Dispose when callNativeDtor is true, and before the block is freed.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1CD3D11_BOX@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);
            /// <summary>
            /// The static extern declarations above take no space in the struct, so top sits at
            /// offset 4, right after left.
            /// </summary>
            internal uint top;
            internal uint front;
            internal uint right;
            internal uint bottom;
            internal uint back;
        }
        internal static new CD3D11BOX __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new CD3D11BOX((CD3D11BOX.__Internal*) native, skipVTables);
        }
        /// <summary>
        /// Returns null for a zero pointer. A registered CD3D11BOX at the address is reused. An
        /// entry of another D3D11BOX type is not, and a fresh wrapper over the pointer is made
        /// instead. With saveInstance, TryAdd keeps any existing entry, so that fresh wrapper stays
        /// unregistered.
        /// </summary>
        internal static new CD3D11BOX __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out global::SpoutDX.D3D11BOX __result0) && __result0 is CD3D11BOX derived)
                return derived;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap.TryAdd(native, result);
            return result;
        }

        internal static new CD3D11BOX __CreateInstance(global::SpoutDX.CD3D11BOX.__Internal native, bool skipVTables = false)
        {
            return new CD3D11BOX(native, skipVTables);
        }

        /// <summary>
        /// Copies the struct by value into a new 24-byte unmanaged block, which the wrapper built
        /// from it then owns.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.CD3D11BOX.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11BOX.__Internal));
            *((global::SpoutDX.CD3D11BOX.__Internal*) ret) = native;
            return ret.ToPointer();
        }

        private CD3D11BOX(global::SpoutDX.CD3D11BOX.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Passes the pointer to the base without allocating. The public constructors call this
        /// with null and then allocate their own block.
        /// </summary>
        protected CD3D11BOX(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        public CD3D11BOX()
            : this((global::SpoutDX.CD3D11BOX.__Internal*) null)
        {
            // AllocHGlobal does not clear memory, and no native constructor runs on this path. The
            // six fields hold whatever the block contained until they are written.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11BOX.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        public CD3D11BOX(global::SpoutDX.D3D11BOX o)
            : this((global::SpoutDX.CD3D11BOX.__Internal*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11BOX.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            if (ReferenceEquals(o, null))
                throw new global::System.ArgumentNullException("o", "Cannot be null because it is a C++ reference (&).");
            // o's native address stands in for the C++ reference. The native copy constructor
            // reads from it and writes into this wrapper's new block.
            var __arg0 = o.__Instance;
            __Internal.ctor(__Instance, __arg0);
        }

        public CD3D11BOX(int Left, int Top, int Front, int Right, int Bottom, int Back)
            : this((global::SpoutDX.CD3D11BOX.__Internal*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11BOX.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance, Left, Top, Front, Right, Bottom, Back);
        }

        /// <summary>
        /// Passes __ownsNativeInstance as callNativeDtor, so a wrapper whose flag is false neither
        /// destructs nor frees its block here.
        /// </summary>
        ~CD3D11BOX()
        {
            Dispose(false, __ownsNativeInstance);
        }

        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            // A zero __Instance means the wrapper was already disposed or never allocated, so
            // repeated Dispose calls do nothing.
            if (__Instance == IntPtr.Zero)
                return;
            // The entry is removed before the memory is freed, so a later lookup at this address
            // does not find a wrapper whose block has been released.
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (callNativeDtor)
                __Internal.dtor(__Instance);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
