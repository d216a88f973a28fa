/*
 * Wraps a native 16-byte record that holds two string pointers and exposes them as the UTF-8
 * strings Name and Definition. A wrapper either borrows a given address or allocates and owns its
 * own block, with the same rules for registering in NativeToManagedMap and freeing in Dispose.
 * Each string pointer has its own ownership flag, so one field can point at a buffer this wrapper
 * allocated while the other still points at memory it merely copied or borrowed. Dispose and the
 * setters consult only the matching flag. A new owned block starts with both flags false, so its
 * pointers are treated as borrowed until assigned.
 */
namespace SpoutDX
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe partial class D3D_SHADER_MACRO : IDisposable
    {
        /// <summary>
        /// Two 8-byte pointers fill the 16 bytes, so Name sits at offset 0 and Definition at offset
        /// 8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct __Internal
        {
            internal global::System.IntPtr Name;
            internal global::System.IntPtr Definition;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0_D3D_SHADER_MACRO@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Zero after Dispose, or when the void* constructor received null. Every property access
        /// dereferences it, so no property may be used once it is zero.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// One map serves all D3D_SHADER_MACRO wrappers. A registered wrapper stays strongly
        /// referenced, and so unfinalized, until Dispose removes its entry.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, D3D_SHADER_MACRO> NativeToManagedMap = new ConcurrentDictionary<IntPtr, D3D_SHADER_MACRO>();

        /// <summary>
        /// Set only by the Name setter after it allocates a buffer; it tells Dispose and later sets
        /// whether that buffer must be freed.
        /// </summary>
        private bool __Name_OwnsNativeMemory = false;
        /// <summary>
        /// Tracks Definition independently of Name. For example, after Name = "A" alone, only the
        /// Name buffer is freed on Dispose.
        /// </summary>
        private bool __Definition_OwnsNativeMemory = false;
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Borrows the address without copying or registering it; Dispose will neither free the
        /// block nor either string.
        /// </summary>
        internal static D3D_SHADER_MACRO __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new D3D_SHADER_MACRO(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// A zero address gives null. A registered address gives the existing wrapper, so two
        /// lookups of a saved address share one object and one set of ownership flags.
        /// </summary>
        internal static D3D_SHADER_MACRO __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            D3D_SHADER_MACRO result;
            if (NativeToManagedMap.TryGetValue(native, out result))
                return result;
            var target = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = target;
            return target;
        }

        internal static D3D_SHADER_MACRO __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new D3D_SHADER_MACRO(native, skipVTables);
        }

        /// <summary>
        /// Copies both pointer values as they are; the strings they address are neither copied nor
        /// claimed.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The new block is owned and registered, but both of its string flags start false.
        /// </summary>
        private D3D_SHADER_MACRO(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D_SHADER_MACRO(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// The block comes back from AllocHGlobal uninitialised, so Name and Definition must be
        /// assigned before they are read.
        /// </summary>
        public D3D_SHADER_MACRO()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copy constructor: it bitwise-copies the 16 bytes from a non-null source, then decides
        /// for each string separately whether to duplicate it.
        /// </summary>
        public D3D_SHADER_MACRO(D3D_SHADER_MACRO _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((__Internal*) __Instance) = *((__Internal*) _0.__Instance);
            // Only a string the source allocated is re-copied. The setter sees this wrapper's flag
            // still false, so it overwrites the shared pointer without freeing it.
            if (_0.__Name_OwnsNativeMemory)
                Name = _0.Name;
            // If the source owns Name but borrowed Definition, the new wrapper ends up with its
            // own Name buffer while sharing the Definition pointer.
            if (_0.__Definition_OwnsNativeMemory)
                Definition = _0.Definition;
        }

        ~D3D_SHADER_MACRO()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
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
            // String buffers are freed first, because their addresses are read from the block,
            // which may be freed below.
            if (__Name_OwnsNativeMemory)
            {
                Marshal.FreeHGlobal(((__Internal*)__Instance)->Name);
                ((__Internal*)__Instance)->Name = global::System.IntPtr.Zero;
                __Name_OwnsNativeMemory = false;
            }
            if (__Definition_OwnsNativeMemory)
            {
                Marshal.FreeHGlobal(((__Internal*)__Instance)->Definition);
                ((__Internal*)__Instance)->Definition = global::System.IntPtr.Zero;
                __Definition_OwnsNativeMemory = false;
            }
            // The entry is removed whether or not the block is owned, so a saved borrowing wrapper
            // also leaves the map.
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
        public string Name
        {
            get
            {
                return CppSharp.Runtime.MarshalUtil.GetString(global::System.Text.Encoding.UTF8, ((__Internal*)__Instance)->Name);
            }

            set
            {
                // A pointer this wrapper never allocated is not freed; it is simply replaced
                // below.
                if (__Name_OwnsNativeMemory)
                    Marshal.FreeHGlobal(((__Internal*)__Instance)->Name);
                // Assigning null stores a zero pointer and drops ownership, so a later Dispose
                // frees nothing for Name.
                if (value == null)
                {
                    ((__Internal*)__Instance)->Name = global::System.IntPtr.Zero;
                    __Name_OwnsNativeMemory = false;
                    return;
                }
                var __bytes0 = global::System.Text.Encoding.UTF8.GetBytes(value);
                // The UTF-8 length plus one for the terminator: "PI" needs 3 bytes, and "é" needs
                // 3 bytes (2 plus 1).
                var __bytePtr0 = Marshal.AllocHGlobal(__bytes0.Length + 1);
                Marshal.Copy(__bytes0, 0, __bytePtr0, __bytes0.Length);
                Marshal.WriteByte(__bytePtr0 + __bytes0.Length, 0);
                ((__Internal*)__Instance)->Name = __bytePtr0;
                __Name_OwnsNativeMemory = true;
            }
        }

        /// <summary>
        /// Reads the native UTF-8 string, or null when the pointer is zero. Setting frees the old
        /// buffer only if this wrapper allocated it, then stores a new UTF-8 copy with a NUL
        /// terminator that this wrapper owns and frees in Dispose.
        /// </summary>
        public string Definition
        {
            get
            {
                return CppSharp.Runtime.MarshalUtil.GetString(global::System.Text.Encoding.UTF8, ((__Internal*)__Instance)->Definition);
            }

            set
            {
                // Frees only a buffer this wrapper's own setter allocated, before the field is
                // replaced.
                if (__Definition_OwnsNativeMemory)
                    Marshal.FreeHGlobal(((__Internal*)__Instance)->Definition);
                if (value == null)
                {
                    ((__Internal*)__Instance)->Definition = global::System.IntPtr.Zero;
                    __Definition_OwnsNativeMemory = false;
                    return;
                }
                var __bytes0 = global::System.Text.Encoding.UTF8.GetBytes(value);
                // Sized like the Name buffer: the encoded byte count plus a trailing zero byte
                // written after the copy.
                var __bytePtr0 = Marshal.AllocHGlobal(__bytes0.Length + 1);
                Marshal.Copy(__bytes0, 0, __bytePtr0, __bytes0.Length);
                Marshal.WriteByte(__bytePtr0 + __bytes0.Length, 0);
                ((__Internal*)__Instance)->Definition = __bytePtr0;
                __Definition_OwnsNativeMemory = true;
            }
        }
    }
}
