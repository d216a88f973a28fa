// Stand-in for the binding generator's runtime helper (CppSharp.Runtime.VTables and SafeUnmanagedMemoryHandle):
// native vtable pointers with a per-slot delegate cache, and copies of native vtables in unmanaged memory.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CppSharp.Runtime
{
    public struct VTables
    {
        /// <summary>The native vtable pointers, one a table.</summary>
        public IntPtr[] Tables { get; set; }

        /// <summary>A delegate cache a table; null when the delegates are not kept.</summary>
        public Delegate[][] Methods { get; set; }

        public VTables(IntPtr[] tables, Delegate[][] methods = null)
        {
            Tables = tables;
            Methods = methods;
        }

        public bool IsEmpty => Tables == null;

        public bool IsTransient => Methods == null;

        /// <summary>The delegate for a slot of a table, cached when this instance keeps a cache.</summary>
        public unsafe T GetMethodDelegate<T>(short table, int slot, short specialiation = 0) where T : Delegate
        {
            if (Methods == null || Methods[table] == null)
                return Marshal.GetDelegateForFunctionPointer<T>(((IntPtr*)Tables[table])[slot]);
            var cache = Methods[table];
            if (cache[slot] is not T method)
                cache[slot] = method = Marshal.GetDelegateForFunctionPointer<T>(((IntPtr*)Tables[table])[slot]);
            return method;
        }

        /// <summary>Copies size entries of the vtable found at instance + offset into memory that cache keeps alive.</summary>
        public static unsafe IntPtr* CloneTable(List<SafeUnmanagedMemoryHandle> cache, IntPtr instance, int offset, int size)
        {
            var sizeInBytes = size * sizeof(IntPtr);
            var src = *(IntPtr**)(instance + offset);
            var mem = Marshal.AllocHGlobal(sizeInBytes);
            Buffer.MemoryCopy(src, (void*)mem, sizeInBytes, sizeInBytes);
            cache.Add(new SafeUnmanagedMemoryHandle(mem, true));
            return (IntPtr*)mem;
        }
    }

    public sealed class SafeUnmanagedMemoryHandle : SafeHandle
    {
        public SafeUnmanagedMemoryHandle(IntPtr handle, bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
        {
            SetHandle(handle);
        }

        public override bool IsInvalid => handle == IntPtr.Zero;

        protected override bool ReleaseHandle()
        {
            Marshal.FreeHGlobal(handle);
            handle = IntPtr.Zero;
            return true;
        }
    }
}
