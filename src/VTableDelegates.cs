/*
 * Declares delegate types for native functions called with the cdecl convention, so a raw function
 * pointer can be wrapped as a typed managed delegate and invoked. Each name spells out its
 * signature: the return type first, then every parameter type in order, with triple underscores
 * before IntPtr and a Ptr suffix for raw pointers, so Func_int___IntPtr_uint returns int and takes
 * an IntPtr and a uint. Every signature starts with an IntPtr instance argument, the native object
 * the function is called on. Types marked unsafe take raw pointers and can only be invoked from an
 * unsafe context.
 */
using System;
using System.Runtime.InteropServices;

namespace SpoutDX
{
    namespace Delegates
    {
        /// <summary>
        /// Cdecl makes the caller clean up the stack on 32-bit x86; on x64 the platform has a
        /// single convention and this setting has no effect. SuppressUnmanagedCodeSecurity skips
        /// the per-call security stack walk where the runtime performs one.
        /// </summary>
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal delegate int Func_int___IntPtr___IntPtr___IntPtr___IntPtr(IntPtr __instance, IntPtr arg1, IntPtr arg2, IntPtr arg3);

        /// <summary>
        /// Pointer arguments such as arg3 bypass marshaling, so the memory they address must stay
        /// valid, and be pinned if it lives inside a managed object, for the whole call.
        /// </summary>
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal unsafe delegate int Func_int___IntPtr___IntPtr___IntPtr_uintPtr(IntPtr __instance, IntPtr arg1, IntPtr arg2, uint* arg3);

        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal delegate int Func_int___IntPtr___IntPtr_int(IntPtr __instance, IntPtr arg1, int arg2);

        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal delegate int Func_int___IntPtr___IntPtr_int_int(IntPtr __instance, IntPtr arg1, int arg2, int arg3);

        /// <summary>
        /// int and uint are both 32 bits wide, so choosing one only changes how the same bits are
        /// read, e.g. 0xFFFFFFFF is -1 as int but 4294967295 as uint.
        /// </summary>
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal delegate int Func_int___IntPtr___IntPtr_int_uint(IntPtr __instance, IntPtr arg1, int arg2, uint arg3);

        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal delegate int Func_int___IntPtr___IntPtr_uint(IntPtr __instance, IntPtr arg1, uint arg2);

        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal unsafe delegate int Func_int___IntPtr_intPtr(IntPtr __instance, int* arg1);

        /// <summary>
        /// Unlike the other delegates this one returns uint, so a result with the top bit set reads
        /// as a large positive number rather than a negative one.
        /// </summary>
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal delegate uint Func_uint___IntPtr(IntPtr __instance);

        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal delegate int Func_int___IntPtr_int___IntPtr___IntPtr(IntPtr __instance, int arg1, IntPtr arg2, IntPtr arg3);

        /// <summary>
        /// C# char is 16 bits, so char** points to pointers to UTF-16 code units rather than 8-bit
        /// text, and the strings reached through it are neither marshaled nor converted.
        /// </summary>
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal unsafe delegate int Func_int___IntPtr_int_charPtrPtr(IntPtr __instance, int arg1, char** arg2);

        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal unsafe delegate int Func_int___IntPtr_charPtrPtr(IntPtr __instance, char** arg1);

        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal unsafe delegate int Func_int___IntPtr_intPtr_uint(IntPtr __instance, int* arg1, uint arg2);

        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal unsafe delegate int Func_int___IntPtr_shortPtr(IntPtr __instance, short* arg1);

        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal delegate int Func_int___IntPtr_int(IntPtr __instance, int arg1);

        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal delegate int Func_int___IntPtr_uint___IntPtr(IntPtr __instance, uint arg1, IntPtr arg2);

        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal delegate int Func_int___IntPtr_uint(IntPtr __instance, uint arg1);

        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal unsafe delegate int Func_int___IntPtr_uintPtr(IntPtr __instance, uint* arg1);

        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal unsafe delegate int Func_int___IntPtr_uint___IntPtr_uintPtr(IntPtr __instance, uint arg1, IntPtr arg2, uint* arg3);

        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal unsafe delegate int Func_int___IntPtr_uint_charPtrPtr(IntPtr __instance, uint arg1, char** arg2);

        /// <summary>
        /// Four arguments follow the instance, and their order and sizes must match the native
        /// function exactly, since the call is bound by position and width, not by name.
        /// </summary>
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal unsafe delegate int Func_int___IntPtr_uint_uint___IntPtr_uintPtr(IntPtr __instance, uint arg1, uint arg2, IntPtr arg3, uint* arg4);

        /// <summary>
        /// ulong and long are 64 bits on every platform, so arg2 and arg3 each pass eight bytes
        /// even in a 32-bit process, and the native parameters must be 64-bit as well.
        /// </summary>
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal unsafe delegate int Func_int___IntPtr_uint_ulong_long_longPtr(IntPtr __instance, uint arg1, ulong arg2, long arg3, long* arg4);

        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal delegate int Func_int___IntPtr_ulong(IntPtr __instance, ulong arg1);

        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal unsafe delegate int Func_int___IntPtr_ulongPtr(IntPtr __instance, ulong* arg1);

        /// <summary>
        /// LPWStr marshals the string as a null-terminated UTF-16 buffer whose pointer is valid
        /// only for the duration of the call, and a null string arrives as a null pointer.
        /// </summary>
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal delegate int Func_int___IntPtr_wstring(IntPtr __instance, [MarshalAs(UnmanagedType.LPWStr)] string arg1);
    }
}
