/*
 * Gives managed code read and write access to a native 32-byte record kept in unmanaged memory,
 * and surfaces its description pointer as a UTF-8 string. A wrapper either borrows an address it
 * is handed (the IntPtr factories) or allocates and owns its own block (the public constructors
 * and the struct-value factory). Owned blocks are registered in NativeToManagedMap when they are
 * created. A borrowed block is registered only when __GetOrCreateInstance is asked to save it, and
 * lookups check that map first. A description set through the property lives in a separate buffer
 * with its own ownership flag, and Dispose frees that buffer before the block.
 */
namespace SpoutDX
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe partial class D3D11MESSAGE : IDisposable
    {
        /// <summary>
        /// Size pads the struct to at least 32 bytes, and sizeof(__Internal), which sizes every
        /// block allocated in this class, uses that figure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 32)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11MESSAGE_CATEGORY Category;
            internal global::SpoutDX.D3D11MESSAGE_SEVERITY Severity;
            internal global::SpoutDX.D3D11MESSAGE_ID ID;
            internal global::System.IntPtr pDescription;
            internal ulong DescriptionByteLength;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_MESSAGE@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native record. It stays zero when the void* constructor receives null,
        /// and it is set back to zero by Dispose.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Shared by every D3D11MESSAGE wrapper and keyed by block address. Because the map holds a
        /// strong reference, a registered wrapper is not collected, and so not finalized, until
        /// Dispose removes it.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, D3D11MESSAGE> NativeToManagedMap = new ConcurrentDictionary<IntPtr, D3D11MESSAGE>();

        /// <summary>
        /// True only while pDescription points at a buffer that this wrapper's setter allocated.
        /// Both the setter and Dispose check it before freeing that pointer.
        /// </summary>
        private bool __pDescription_OwnsNativeMemory = false;
        /// <summary>
        /// True when this wrapper allocated the block itself. A block borrowed through the IntPtr
        /// factory is unregistered on Dispose but never freed here.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing address without copying it, owning it or registering it.
        /// </summary>
        internal static D3D11MESSAGE __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new D3D11MESSAGE(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Returns null for a zero address and the registered wrapper if one exists. Otherwise it
        /// returns a new borrowing wrapper, which is added to the map only when saveInstance is
        /// true.
        /// </summary>
        internal static D3D11MESSAGE __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            D3D11MESSAGE result;
            if (NativeToManagedMap.TryGetValue(native, out result))
                return result;
            var target = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = target;
            return target;
        }

        internal static D3D11MESSAGE __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new D3D11MESSAGE(native, skipVTables);
        }

        /// <summary>
        /// Copies the struct by value into a fresh unmanaged block; the description pointer inside
        /// is copied as a raw address, not duplicated.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The copied block is owned and registered. The description pointer it carries is not
        /// owned, because __pDescription_OwnsNativeMemory stays false.
        /// </summary>
        private D3D11MESSAGE(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11MESSAGE(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// AllocHGlobal does not zero memory, so each field holds whatever the allocator returned
        /// until it is assigned.
        /// </summary>
        public D3D11MESSAGE()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copy constructor: _0 must be non-null, because its __Instance is dereferenced for a
        /// bitwise copy of the whole record.
        /// </summary>
        public D3D11MESSAGE(D3D11MESSAGE _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((__Internal*) __Instance) = *((__Internal*) _0.__Instance);
            // The setter sees this wrapper's flag still false, so it does not free the pointer
            // shared with the source; it replaces that pointer with a private copy. A borrowed
            // description stays shared.
            if (_0.__pDescription_OwnsNativeMemory)
                PDescription = _0.PDescription;
        }

        ~D3D11MESSAGE()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            // After Dispose has run, the finalizer would find a zero __Instance and return at
            // once; suppressing it saves that pass.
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
            if (__pDescription_OwnsNativeMemory)
            {
                Marshal.FreeHGlobal(((__Internal*)__Instance)->pDescription);
                ((__Internal*)__Instance)->pDescription = global::System.IntPtr.Zero;
                __pDescription_OwnsNativeMemory = false;
            }
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }

        /// <summary>
        /// Reads the native UTF-8 string, or null when the pointer is zero. Setting frees the old
        /// buffer only if this wrapper allocated it, then stores a new UTF-8 copy with a NUL
        /// terminator that this wrapper owns and frees in Dispose.
        /// </summary>
        public string PDescription
        {
            get
            {
                return CppSharp.Runtime.MarshalUtil.GetString(global::System.Text.Encoding.UTF8, ((__Internal*)__Instance)->pDescription);
            }

            set
            {
                // This must run before the field is overwritten. When the flag is false, the old
                // pointer belongs to someone else and is left alone.
                if (__pDescription_OwnsNativeMemory)
                    Marshal.FreeHGlobal(((__Internal*)__Instance)->pDescription);
                if (value == null)
                {
                    ((__Internal*)__Instance)->pDescription = global::System.IntPtr.Zero;
                    __pDescription_OwnsNativeMemory = false;
                    return;
                }
                var __bytes0 = global::System.Text.Encoding.UTF8.GetBytes(value);
                // Adds one byte for the NUL terminator. For example, "abc" encodes to 3 bytes in a
                // 4-byte buffer, and "é" encodes to 2 bytes in a 3-byte buffer.
                var __bytePtr0 = Marshal.AllocHGlobal(__bytes0.Length + 1);
                Marshal.Copy(__bytes0, 0, __bytePtr0, __bytes0.Length);
                Marshal.WriteByte(__bytePtr0 + __bytes0.Length, 0);
                ((__Internal*)__Instance)->pDescription = __bytePtr0;
                __pDescription_OwnsNativeMemory = true;
            }
        }
    }
}
