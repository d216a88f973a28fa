/*
 * Wraps a native depth-stencil description in 52 bytes of unmanaged memory: depth and stencil
 * settings plus front-face and back-face stencil operations. Each public constructor allocates its
 * own block, registers it in NativeToManagedMap, then fills it through a matching native
 * constructor. The block can be copied from another description, built from a CD3D11DEFAULT value,
 * or set from every setting passed as an argument. The internal factories either wrap a borrowed
 * pointer or copy a struct value into an owned block. Dispose removes the map entry, runs the
 * native destructor when requested and frees only memory the wrapper owns.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
namespace SpoutDX
{
    public unsafe partial class CD3D11DEPTH_STENCIL_DESC : global::SpoutDX.D3D11DEPTH_STENCIL_DESC, IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 52)]
        public partial struct __Internal
        {
            /// <summary>
            /// The layout must match the native struct field for field. Four 4-byte fields end at
            /// offset 16 and the two mask bytes sit at 16 and 17. Padding to 20 keeps FrontFace (16
            /// bytes) 4-aligned, and BackFace runs from 36 to the declared Size of 52.
            /// </summary>
            internal int DepthEnable;
            internal global::SpoutDX.D3D11DEPTH_WRITE_MASK DepthWriteMask;
            internal global::SpoutDX.D3D11COMPARISON_FUNC DepthFunc;
            internal int StencilEnable;
            internal byte StencilReadMask;
            internal byte StencilWriteMask;
            /// <summary>
            /// Both face blocks are embedded by value, not by pointer, so their bytes live inside
            /// this block and are freed with it.
            /// </summary>
            internal global::SpoutDX.D3D11DEPTH_STENCILOP_DESC.__Internal FrontFace;
            internal global::SpoutDX.D3D11DEPTH_STENCILOP_DESC.__Internal BackFace;
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_DEPTH_STENCIL_DESC@@QEAA@AEBUD3D11_DEPTH_STENCIL_DESC@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::System.IntPtr o);
            /// <summary>
            /// Takes CD3D11DEFAULT's internal struct by value, so the caller copies the bytes out
            /// of the CD3D11DEFAULT wrapper before the call.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_DEPTH_STENCIL_DESC@@QEAA@UCD3D11_DEFAULT@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::SpoutDX.CD3D11DEFAULT.__Internal _0);
            /// <summary>
            /// The argument order is fixed by the native signature. It starts with the depth
            /// settings, then stencil enable and the two masks. Next come the fail, depth-fail and
            /// pass operations and the comparison function for the front face, then the same four
            /// for the back face.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_DEPTH_STENCIL_DESC@@QEAA@HW4D3D11_DEPTH_WRITE_MASK@@W4D3D11_COMPARISON_FUNC@@HEEW4D3D11_STENCIL_OP@@2212221@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, int depthEnable, global::SpoutDX.D3D11DEPTH_WRITE_MASK depthWriteMask, global::SpoutDX.D3D11COMPARISON_FUNC depthFunc, int stencilEnable, byte stencilReadMask, byte stencilWriteMask, global::SpoutDX.D3D11STENCIL_OP frontStencilFailOp, global::SpoutDX.D3D11STENCIL_OP frontStencilDepthFailOp, global::SpoutDX.D3D11STENCIL_OP frontStencilPassOp, global::SpoutDX.D3D11COMPARISON_FUNC frontStencilFunc, global::SpoutDX.D3D11STENCIL_OP backStencilFailOp, global::SpoutDX.D3D11STENCIL_OP backStencilDepthFailOp, global::SpoutDX.D3D11STENCIL_OP backStencilPassOp, global::SpoutDX.D3D11COMPARISON_FUNC backStencilFunc);
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1CD3D11_DEPTH_STENCIL_DESC@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);
        }
        /// <summary>
        /// Wraps the pointer without copying or registering it, and the result does not own the
        /// memory.
        /// </summary>
        internal static new CD3D11DEPTH_STENCIL_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new CD3D11DEPTH_STENCIL_DESC((CD3D11DEPTH_STENCIL_DESC.__Internal*) native, skipVTables);
        }
        /// <summary>
        /// Uses the base class map. A plain D3D11DEPTH_STENCIL_DESC already registered at this
        /// address gets a new wrapper that does not own the memory or replace that registration.
        /// </summary>
        internal static new CD3D11DEPTH_STENCIL_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out global::SpoutDX.D3D11DEPTH_STENCIL_DESC __result0) && __result0 is CD3D11DEPTH_STENCIL_DESC derived)
                return derived;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap.TryAdd(native, result);
            return result;
        }

        /// <summary>
        /// Unlike the pointer overload, this copies the value into a new owned block and registers
        /// it.
        /// </summary>
        internal static new CD3D11DEPTH_STENCIL_DESC __CreateInstance(global::SpoutDX.CD3D11DEPTH_STENCIL_DESC.__Internal native, bool skipVTables = false)
        {
            return new CD3D11DEPTH_STENCIL_DESC(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof(__Internal), 52 bytes, and copies the whole struct, both embedded face
        /// blocks included, in one assignment.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.CD3D11DEPTH_STENCIL_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11DEPTH_STENCIL_DESC.__Internal));
            *((global::SpoutDX.CD3D11DEPTH_STENCIL_DESC.__Internal*) ret) = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Ownership is set after the protected constructor returns, so Dispose frees the copied
        /// block.
        /// </summary>
        private CD3D11DEPTH_STENCIL_DESC(global::SpoutDX.CD3D11DEPTH_STENCIL_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected CD3D11DEPTH_STENCIL_DESC(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        public CD3D11DEPTH_STENCIL_DESC()
            : this((global::SpoutDX.CD3D11DEPTH_STENCIL_DESC.__Internal*) null)
        {
            // No native constructor runs here, and AllocHGlobal does not clear memory, so all 52
            // bytes are undefined until set.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11DEPTH_STENCIL_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        public CD3D11DEPTH_STENCIL_DESC(global::SpoutDX.D3D11DEPTH_STENCIL_DESC o)
            : this((global::SpoutDX.CD3D11DEPTH_STENCIL_DESC.__Internal*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11DEPTH_STENCIL_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            if (ReferenceEquals(o, null))
                throw new global::System.ArgumentNullException("o", "Cannot be null because it is a C++ reference (&).");
            // Passes o's native address as the C++ reference. o must not be disposed yet, because
            // disposing zeroes its __Instance.
            var __arg0 = o.__Instance;
            __Internal.ctor(__Instance, __arg0);
        }

        public CD3D11DEPTH_STENCIL_DESC(global::SpoutDX.CD3D11DEFAULT _0)
            : this((global::SpoutDX.CD3D11DEPTH_STENCIL_DESC.__Internal*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11DEPTH_STENCIL_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is passed by value.");
            // Copies the CD3D11DEFAULT struct by value out of _0's native block, matching the
            // native constructor's by-value parameter.
            global::SpoutDX.CD3D11DEFAULT.__Internal __arg0 = *(global::SpoutDX.CD3D11DEFAULT.__Internal*) _0.__Instance;
            __Internal.ctor(__Instance, __arg0);
        }

        public CD3D11DEPTH_STENCIL_DESC(int depthEnable, global::SpoutDX.D3D11DEPTH_WRITE_MASK depthWriteMask, global::SpoutDX.D3D11COMPARISON_FUNC depthFunc, int stencilEnable, byte stencilReadMask, byte stencilWriteMask, global::SpoutDX.D3D11STENCIL_OP frontStencilFailOp, global::SpoutDX.D3D11STENCIL_OP frontStencilDepthFailOp, global::SpoutDX.D3D11STENCIL_OP frontStencilPassOp, global::SpoutDX.D3D11COMPARISON_FUNC frontStencilFunc, global::SpoutDX.D3D11STENCIL_OP backStencilFailOp, global::SpoutDX.D3D11STENCIL_OP backStencilDepthFailOp, global::SpoutDX.D3D11STENCIL_OP backStencilPassOp, global::SpoutDX.D3D11COMPARISON_FUNC backStencilFunc)
            : this((global::SpoutDX.CD3D11DEPTH_STENCIL_DESC.__Internal*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11DEPTH_STENCIL_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Each argument goes to the native constructor unchanged, with no managed check on the
            // values.
            __Internal.ctor(__Instance, depthEnable, depthWriteMask, depthFunc, stencilEnable, stencilReadMask, stencilWriteMask, frontStencilFailOp, frontStencilDepthFailOp, frontStencilPassOp, frontStencilFunc, backStencilFailOp, backStencilDepthFailOp, backStencilPassOp, backStencilFunc);
        }

        /// <summary>
        /// Passing __ownsNativeInstance as callNativeDtor limits the destructor call to blocks this
        /// wrapper allocated.
        /// </summary>
        ~CD3D11DEPTH_STENCIL_DESC()
        {
            Dispose(false, __ownsNativeInstance);
        }

        /// <summary>
        /// Overrides the base version to add the native destructor call. That call runs before
        /// FreeHGlobal, so the destructor still works on valid memory.
        /// </summary>
        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            // Removing the entry first means a later __GetOrCreateInstance at a reused address
            // builds a fresh wrapper instead of returning this one.
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (callNativeDtor)
                __Internal.dtor(__Instance);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            // With __Instance zeroed, any further Dispose returns at the first check.
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Creates a new owned wrapper through the CD3D11DEFAULT constructor, and the caller must
        /// dispose it.
        /// </summary>
        public static explicit operator global::SpoutDX.CD3D11DEPTH_STENCIL_DESC(global::SpoutDX.CD3D11DEFAULT _0)
        {
            return new global::SpoutDX.CD3D11DEPTH_STENCIL_DESC(_0);
        }
    }
}
