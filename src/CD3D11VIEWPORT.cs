/*
 * Wraps a native viewport of six floats stored in unmanaged memory, reached through __Instance and
 * laid out by __Internal. The public constructors allocate and own a block. Depending on the
 * overload, they leave it unset, copy another viewport into it with the native copy constructor,
 * or fill it with the native six-value constructor. The static factories wrap an existing address
 * without owning it, or copy a struct value into an owned block. A static map typed on the base
 * class links addresses to wrappers. Dispose unregisters the address, may run the native
 * destructor, frees owned memory and zeroes __Instance.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    public unsafe class CD3D11VIEWPORT : global::SpoutDX.D3D11VIEWPORT, IDisposable
    {
        /// <summary>
        /// Six 4-byte floats in declaration order give 6 × 4 = 24 bytes, matching Size, at offsets
        /// 0, 4, 8, 12, 16 and 20; reordering the fields would move every offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public struct __Internal
        {
            internal float TopLeftX;
            
            internal float TopLeftY;
            
            internal float Width;
            
            internal float Height;
            
            internal float MinDepth;
            
            internal float MaxDepth;
            
            /// <summary>
            /// Native copy constructor: fills the block at __instance from the viewport at o.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_VIEWPORT@@QEAA@AEBUD3D11_VIEWPORT@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::System.IntPtr o);
            
            /// <summary>
            /// Native value constructor: fills the block at __instance from six floats passed by
            /// value, in the same order as the fields of __Internal.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_VIEWPORT@@QEAA@MMMMMM@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, float topLeftX, float topLeftY, float width, float height, float minDepth, float maxDepth);
            
            /// <summary>
            /// Native destructor, called from Dispose only when callNativeDtor is true; the memory
            /// itself is released separately.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1CD3D11_VIEWPORT@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);
        }
        
        /// <summary>
        /// Wraps an existing address without copying it and without setting the ownership flag, so
        /// Dispose leaves that memory to its owner.
        /// </summary>
        internal static new CD3D11VIEWPORT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new CD3D11VIEWPORT((__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for a zero address, or the mapped wrapper when it is a CD3D11VIEWPORT. A
        /// base-type entry is bypassed and a new wrapper is created. With saveInstance, TryAdd
        /// registers it only if the address is still unmapped.
        /// </summary>
        internal static new CD3D11VIEWPORT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed) && managed is CD3D11VIEWPORT derived)
                return derived;
            var result = CD3D11VIEWPORT.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap.TryAdd(native, result);
            return result;
        }

        internal static new CD3D11VIEWPORT __CreateInstance(global::SpoutDX.CD3D11VIEWPORT.__Internal native, bool skipVTables = false)
        {
            return new CD3D11VIEWPORT(native, skipVTables);
        }
        
        /// <summary>
        /// Allocates 24 bytes and copies the struct value in; the private constructor below takes
        /// ownership of the result.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.CD3D11VIEWPORT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11VIEWPORT.__Internal));
            *(global::SpoutDX.CD3D11VIEWPORT.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        private CD3D11VIEWPORT(global::SpoutDX.CD3D11VIEWPORT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Owning a block from __CopyValue means Dispose will free it; registering makes
            // lookups by this address return this wrapper.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        protected CD3D11VIEWPORT(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        /// <summary>
        /// Allocates an owned 24-byte block and runs no native constructor; AllocHGlobal leaves the
        /// bytes unset, so no field has a defined value yet.
        /// </summary>
        public CD3D11VIEWPORT()
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11VIEWPORT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Allocation and registration happen first. A null o then raises ArgumentNullException,
        /// because the native side takes a reference. Otherwise the native copy constructor reads
        /// o's block into the new one.
        /// </summary>
        public CD3D11VIEWPORT(global::SpoutDX.D3D11VIEWPORT o)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11VIEWPORT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            if (ReferenceEquals(o, null))
                throw new global::System.ArgumentNullException("o", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = o.__Instance;
            __Internal.ctor(__Instance, __arg0);
        }

        /// <summary>
        /// Example: (0, 0, 1280, 720, 0, 1) gives an owned 24-byte block for a 1280 × 720 viewport
        /// at the origin with depth range 0 to 1. The managed side checks none of the values.
        /// </summary>
        public CD3D11VIEWPORT(float topLeftX, float topLeftY, float width, float height, float minDepth, float maxDepth)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11VIEWPORT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance, topLeftX, topLeftY, width, height, minDepth, maxDepth);
        }

        /// <summary>
        /// Runs the native destructor only for a block this wrapper allocated, never for borrowed
        /// memory.
        /// </summary>
        ~CD3D11VIEWPORT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        /// <summary>
        /// A zero __Instance returns at once, so repeated calls do nothing. Unregistering comes
        /// before freeing, and zeroing __Instance last marks the wrapper disposed.
        /// </summary>
        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11VIEWPORT __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (callNativeDtor)
                __Internal.dtor(__Instance);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
