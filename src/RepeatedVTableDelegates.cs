/*
 * Declares the delegate signatures from which the vtable thunks are built; each takes the native
 * instance pointer first and returns an int marshalled as I4.
 */
using System;
using System.Runtime.InteropServices;

namespace SpoutDX
{
    namespace Delegates
    {
        [return: MarshalAs(UnmanagedType.I4)]
        public unsafe delegate int Func_int___IntPtr___IntPtr(IntPtr __instance, IntPtr arg1);
        [return: MarshalAs(UnmanagedType.I4)]
        public unsafe delegate int Func_int___IntPtr_uint_charPtrPtr(IntPtr __instance, uint dwReserved, char** pBstrKey);
        [return: MarshalAs(UnmanagedType.I4)]
        public unsafe delegate int Func_int___IntPtr_uintPtr(IntPtr __instance, IntPtr pcti);
    }
}
