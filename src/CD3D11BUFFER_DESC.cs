/*
 * Wraps a 24-byte native buffer descriptor in a managed object that either owns an unmanaged block
 * it allocated itself or only points at memory held elsewhere. The public constructors call
 * Marshal.AllocHGlobal and register the wrapper in the inherited pointer-to-wrapper map. They then
 * let the native library fill the block, either by copying another descriptor or from six separate
 * values. Internal factories either wrap an existing pointer or copy a managed __Internal value
 * into a new block. Dispose removes the pointer from the map, runs the native destructor when
 * asked, frees only owned memory and zeroes __Instance.
 */
namespace SpoutDX
{
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using __IntPtr = global::System.IntPtr;
    using System;
    using System.Runtime.InteropServices;
    
    public unsafe class CD3D11BUFFER_DESC : D3D11BUFFER_DESC, global::System.IDisposable
    {
        /// <summary>
        /// Size pins the struct at 24 bytes, so sizeof(__Internal) allocates exactly the block that
        /// the imported native constructors write into.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
        public struct __Internal
        {
            internal uint ByteWidth;

            internal global::SpoutDX.D3D11USAGE Usage;

            internal uint BindFlags;

            internal uint CPUAccessFlags;

            internal uint MiscFlags;

            internal uint StructureByteStride;

            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_BUFFER_DESC@@QEAA@AEBUD3D11_BUFFER_DESC@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::System.IntPtr o);

            /// <summary>
            /// The native constructor takes bindFlags before usage, while __Internal stores Usage
            /// second, so pass arguments by parameter meaning, not by field layout.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_BUFFER_DESC@@QEAA@IIW4D3D11_USAGE@@III@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, uint byteWidth, uint bindFlags, global::SpoutDX.D3D11USAGE usage, uint cpuaccessFlags, uint miscFlags, uint structureByteStride);

            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1CD3D11_BUFFER_DESC@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);
        }
        
        internal new static CD3D11BUFFER_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new CD3D11BUFFER_DESC(native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// A zero pointer gives null. A registered wrapper is reused only when it already is this
        /// derived type; otherwise a new non-owning wrapper is built. With saveInstance, TryAdd
        /// stores that wrapper only if no wrapper of any type is registered for the pointer yet.
        /// </summary>
        internal static new CD3D11BUFFER_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var __result0) && __result0 is CD3D11BUFFER_DESC derived)
                return derived;
            var __result1 = CD3D11BUFFER_DESC.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap.TryAdd(native, __result1);
            return __result1;
        }
        
        internal static new CD3D11BUFFER_DESC __CreateInstance(CD3D11BUFFER_DESC.__Internal native, bool skipVTables = false)
        {
            return new CD3D11BUFFER_DESC(native, skipVTables);
        }

        /// <summary>
        /// Makes a bitwise copy into a new unmanaged block whose ownership passes to the private
        /// constructor, so Dispose later releases it with FreeHGlobal.
        /// </summary>
        private static void* __CopyValue(CD3D11BUFFER_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(CD3D11BUFFER_DESC.__Internal));
            *(CD3D11BUFFER_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        private CD3D11BUFFER_DESC(CD3D11BUFFER_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Hands the pointer to the base unchanged; the public constructors pass null here and set
        /// __Instance themselves afterwards.
        /// </summary>
        protected CD3D11BUFFER_DESC(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }
        
        public CD3D11BUFFER_DESC()
            : this((void*) null)
        {
            // Marshal.AllocHGlobal does not zero the block, and this constructor calls no native
            // constructor, so the fields hold arbitrary bytes until something writes them.
            __Instance = Marshal.AllocHGlobal(sizeof(CD3D11BUFFER_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public CD3D11BUFFER_DESC(global::SpoutDX.D3D11BUFFER_DESC o)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(CD3D11BUFFER_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The native copy constructor takes a reference, so null is rejected before its
            // pointer is read; allocation and registration have already happened by then.
            if (ReferenceEquals(o, null))
                throw new global::System.ArgumentNullException("o", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = o.__Instance;
            CD3D11BUFFER_DESC.__Internal.ctor(__Instance, __arg0);
        }
        
        public CD3D11BUFFER_DESC(uint byteWidth, uint bindFlags, global::SpoutDX.D3D11USAGE usage, uint cpuaccessFlags, uint miscFlags, uint structureByteStride)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(CD3D11BUFFER_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The native constructor fills the freshly allocated block in place; its IntPtr result
            // is not used.
            CD3D11BUFFER_DESC.__Internal.ctor(__Instance, byteWidth, bindFlags, usage, cpuaccessFlags, miscFlags, structureByteStride);
        }
        
        /// <summary>
        /// On the finalizer path disposing is false, and the native destructor runs only for a
        /// block this wrapper owns.
        /// </summary>
        ~CD3D11BUFFER_DESC()
        {
            Dispose(false, __ownsNativeInstance);
        }
        
        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            // A zero __Instance marks a wrapper that was already disposed or never given memory,
            // which makes repeated Dispose calls do nothing.
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11BUFFER_DESC __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // The destructor runs before FreeHGlobal because it works on the memory that is about
            // to be released.
            if (callNativeDtor)
                __Internal.dtor((__Instance));
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
