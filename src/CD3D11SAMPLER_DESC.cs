/*
 * Wraps the native sampler-description helper type, with constructors that fill an owned unmanaged
 * block through the SpoutDX library. Each public constructor runs the protected pointer
 * constructor with null, allocates 52 bytes, marks them owned and registers the address in the
 * NativeToManagedMap inherited from D3D11SAMPLER_DESC before the native constructor runs. A block
 * can be filled by copying another description or from a CD3D11DEFAULT value, which an explicit
 * cast also reaches. Lookup, copying and disposal follow the same sequence as the other CD3D11
 * wrappers: unregister, run the destructor if asked, then free owned memory.
 */
namespace SpoutDX
{
    #region Dependencies

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    #endregion

    public unsafe class CD3D11SAMPLER_DESC : global::SpoutDX.D3D11SAMPLER_DESC
    {
        /// <summary>
        /// With each enum field taking four bytes, the size works out as Filter 4 + three address
        /// modes 12 + MipLODBias 4 + MaxAnisotropy 4 + ComparisonFunc 4 + BorderColor 16 + MinLOD 4
        /// + MaxLOD 4 = 52.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 52)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11FILTER Filter;

            internal global::SpoutDX.D3D11TEXTURE_ADDRESS_MODE AddressU;

            internal global::SpoutDX.D3D11TEXTURE_ADDRESS_MODE AddressV;

            internal global::SpoutDX.D3D11TEXTURE_ADDRESS_MODE AddressW;

            internal float MipLODBias;

            internal uint MaxAnisotropy;

            internal global::SpoutDX.D3D11COMPARISON_FUNC ComparisonFunc;

            /// <summary>
            /// Four floats stored inline, 16 bytes, rather than a pointer to an array.
            /// </summary>
            internal fixed float BorderColor[4];

            internal float MinLOD;

            internal float MaxLOD;

            /// <summary>
            /// Native copy constructor: fills the block at __instance from the description at o.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_SAMPLER_DESC@@QEAA@AEBUD3D11_SAMPLER_DESC@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::System.IntPtr o);

            /// <summary>
            /// Takes the CD3D11DEFAULT struct by value, so the caller passes a copy of its bytes,
            /// not its address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_SAMPLER_DESC@@QEAA@UCD3D11_DEFAULT@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::SpoutDX.CD3D11DEFAULT.__Internal _0);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0CD3D11_SAMPLER_DESC@@QEAA@W4D3D11_FILTER@@W4D3D11_TEXTURE_ADDRESS_MODE@@11MIW4D3D11_COMPARISON_FUNC@@PEBMMM@Z")]
            internal static extern unsafe global::System.IntPtr ctor(global::System.IntPtr __instance, global::SpoutDX.D3D11FILTER filter, global::SpoutDX.D3D11TEXTURE_ADDRESS_MODE addressU, global::SpoutDX.D3D11TEXTURE_ADDRESS_MODE addressV, global::SpoutDX.D3D11TEXTURE_ADDRESS_MODE addressW, float mipLODBias, uint maxAnisotropy, global::SpoutDX.D3D11COMPARISON_FUNC comparisonFunc, float* borderColor, float minLOD, float maxLOD);

            /// <summary>
            /// Native destructor, run in place; the memory is freed afterwards by Dispose.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1CD3D11_SAMPLER_DESC@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);
        }

        /// <summary>
        /// Wraps an existing address without copying or owning it, so disposing the wrapper leaves
        /// the memory alone.
        /// </summary>
        internal static new CD3D11SAMPLER_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.CD3D11SAMPLER_DESC((void*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for zero and reuses a registered wrapper only when it is of this class.
        /// Otherwise it builds a non-owning one and registers it only if saveInstance is true.
        /// </summary>
        internal new static CD3D11SAMPLER_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed) && managed is CD3D11SAMPLER_DESC derived)
                return derived;
            var result = global::SpoutDX.CD3D11SAMPLER_DESC.__CreateInstance(native, skipVTables);
            // TryAdd keeps any existing entry, such as a plain D3D11SAMPLER_DESC for the same
            // address, so the new wrapper is not registered in that case.
            if (saveInstance)
                NativeToManagedMap.TryAdd(native, result);
            return result;
        }

        private

        static void* __CopyValue(CD3D11SAMPLER_DESC.__Internal native)
        {
            // Copies all 52 bytes into a new unmanaged block that the caller then owns.
            var ret = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11SAMPLER_DESC.__Internal));
            *((global::SpoutDX.CD3D11SAMPLER_DESC.__Internal*) ret) = native;
            return ret.ToPointer();
        }

        internal

        static new CD3D11SAMPLER_DESC __CreateInstance(global::SpoutDX.CD3D11SAMPLER_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.CD3D11SAMPLER_DESC(native, skipVTables);
        }

        private

        CD3D11SAMPLER_DESC(global::SpoutDX.CD3D11SAMPLER_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Owns the copied block, so Dispose will both run the native destructor and free it,
            // though no native constructor ran on the copy.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected

        CD3D11SAMPLER_DESC(void* native, bool skipVTables = false)
            : base(native, skipVTables)
        {
        }

        public

        CD3D11SAMPLER_DESC()
            : this((void*) null)
        {
            // The block comes from AllocHGlobal without zeroing, so every field is unset until
            // written.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11SAMPLER_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public

        CD3D11SAMPLER_DESC(global::SpoutDX.D3D11SAMPLER_DESC o)
            : this((void*) null)
        {
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11SAMPLER_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The null check precedes reading o.__Instance.
            if (ReferenceEquals(o, null))
                throw new global::System.ArgumentNullException("o", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = o.__Instance;
            __Internal.ctor(__Instance, __arg0);
        }

        /// <summary>
        /// The conversion allocates a new owned wrapper on each cast, which the caller must
        /// dispose.
        /// </summary>
        public static explicit operator CD3D11SAMPLER_DESC(CD3D11DEFAULT _0)
        {
            return new global::SpoutDX.CD3D11SAMPLER_DESC(_0);
        }

        public

        CD3D11SAMPLER_DESC(global::SpoutDX.CD3D11DEFAULT _0)
            : this((void*) null)
        {
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11SAMPLER_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // A null wrapper has no bytes to copy for the by-value argument, hence the throw.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is passed by value.");
            var __arg0 = _0.__Instance;
            // Reinterprets the memory behind _0 as CD3D11DEFAULT.__Internal and dereferences it to
            // pass the struct by value.
            __Internal.ctor(__Instance, *((global::SpoutDX.CD3D11DEFAULT.__Internal*) __arg0));
        }

        ~CD3D11SAMPLER_DESC()
        {
            // On the finalizer path the destructor runs only for owned blocks.
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            // Zero means already disposed or never bound, so repeated calls do nothing.
            if (__Instance == IntPtr.Zero)
                return;
            // Removal comes before freeing, so a reused address cannot resolve to this wrapper.
            NativeToManagedMap.TryRemove(__Instance, out var _);
            if (callNativeDtor)
                __Internal.dtor(__Instance);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
