/*
 * Wraps a 32-byte unmanaged message block in the same way, using a shared address-to-wrapper map
 * and a flag for ownership of the block. It also manages the description string that the block
 * points to. A second flag records whether the current string buffer was allocated by this
 * wrapper, and only such buffers are freed: by the setter when the string is replaced, and by
 * Dispose before the block itself. The copy constructor duplicates an owned string instead of
 * sharing it, so two wrappers never free the same buffer.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Collections.Concurrent;

namespace SpoutDX
{
    public unsafe partial class D3D10MESSAGE : IDisposable
    {
        /// <summary>
        /// Size 32 must agree with the 32 passed to AllocHGlobal in __CopyValue and in both public
        /// constructors, because whole-struct copies write that many bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 32)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D10MESSAGE_CATEGORY Category;

            internal global::SpoutDX.D3D10MESSAGE_SEVERITY Severity;

            internal global::SpoutDX.D3D10MESSAGE_ID ID;

            internal global::System.IntPtr pDescription;

            /// <summary>
            /// The description setter never updates this length, so after PDescription is assigned
            /// it still holds whatever the block held before.
            /// </summary>
            internal ulong DescriptionByteLength;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_MESSAGE@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Starts false, so a string reached through a block wrapped from native code is read but
        /// never freed here.
        /// </summary>
        private bool __pDescription_OwnsNativeMemory = false;

        public global::System.IntPtr __Instance { get; protected set; }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10MESSAGE> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10MESSAGE>();

        protected bool __ownsNativeInstance;

        internal static D3D10MESSAGE __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10MESSAGE((global::SpoutDX.D3D10MESSAGE.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Zero yields null and a registered address yields its existing wrapper. Otherwise a new
        /// non-owning view is created, and saveInstance decides whether it is remembered.
        /// </summary>
        internal static global::SpoutDX.D3D10MESSAGE __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = global::SpoutDX.D3D10MESSAGE.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static D3D10MESSAGE __CreateInstance(global::SpoutDX.D3D10MESSAGE.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10MESSAGE(native, skipVTables);
        }

        private static void* __CopyValue(global::SpoutDX.D3D10MESSAGE.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(32);
            *(global::SpoutDX.D3D10MESSAGE.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D10MESSAGE(global::SpoutDX.D3D10MESSAGE.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D10MESSAGE(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public D3D10MESSAGE()
        {
            // The block is not cleared and the ownership flag is false, so pDescription holds
            // leftover bytes until PDescription is assigned.
            __Instance = Marshal.AllocHGlobal(32);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public D3D10MESSAGE(global::SpoutDX.D3D10MESSAGE _0)
        {
            __Instance = Marshal.AllocHGlobal(32);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(global::SpoutDX.D3D10MESSAGE.__Internal*) __Instance = *(global::SpoutDX.D3D10MESSAGE.__Internal*) _0.__Instance;
            // Reassigning makes a private copy. The setter frees nothing first because this
            // wrapper's flag is still false, so the source's buffer survives.
            if (_0.__pDescription_OwnsNativeMemory)
                PDescription = _0.PDescription;
        }

        ~D3D10MESSAGE()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            System.GC.SuppressFinalize(this);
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
            // The string buffer is already freed at this point, but the block is still readable,
            // because __Instance is only released below.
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
                if (__pDescription_OwnsNativeMemory)
                    Marshal.FreeHGlobal(((__Internal*)__Instance)->pDescription);
                if (value == null)
                {
                    ((__Internal*)__Instance)->pDescription = global::System.IntPtr.Zero;
                    __pDescription_OwnsNativeMemory = false;
                    return;
                }
                // For "héllo" UTF-8 gives 6 bytes (é takes two), so 7 are allocated and byte 6 is
                // the terminator. An empty string gives a 1-byte buffer holding only the
                // terminator: a non-zero pointer, not null.
                var __bytes0 = global::System.Text.Encoding.UTF8.GetBytes(value);
                var __bytePtr0 = Marshal.AllocHGlobal(__bytes0.Length + 1);
                Marshal.Copy(__bytes0, 0, __bytePtr0, __bytes0.Length);
                Marshal.WriteByte(__bytePtr0 + __bytes0.Length, 0);
                ((__Internal*)__Instance)->pDescription = __bytePtr0;
                __pDescription_OwnsNativeMemory = true;
            }
        }
    }
}
