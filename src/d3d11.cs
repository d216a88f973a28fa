/*
 * Gives managed code access to Direct3D 11 values exported by the native SpoutDX library: one
 * function, two wrapped default objects and a long run of pointer-sized global variables. The
 * function passes its three unsigned arguments through a P/Invoke declaration kept in a nested
 * struct and returns the native result as it comes back. Every property looks up a native symbol
 * address in the __Symbols.SpoutDX table, casts it to a typed pointer, and then either wraps that
 * address or reads and writes through it. No copy of these values is kept on the managed side.
 * Each get reads native memory at that moment, and each set changes the variable that native code
 * reads next.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    /// <summary>
    /// Declared unsafe because its properties cast symbol addresses to raw pointers and dereference
    /// them. All members are static, so no instance of this class carries any state.
    /// </summary>
    public unsafe class d3d11
    {
        /// <summary>
        /// Holds only the extern declaration and no instance fields. Size = 1 makes explicit the
        /// one-byte size the runtime gives any empty struct, so the layout is the same on every
        /// platform.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        public struct __Internal
        {
            /// <summary>
            /// The attribute asks the runtime to skip the unmanaged-code permission check on each
            /// call; this only matters where code access security is enforced. The import binds to
            /// the export by the exact symbol given in EntryPoint, so the managed method name does
            /// not have to match the native export name. Cdecl means the caller clears the three
            /// 32-bit arguments off the stack after the call, and the native side must use that
            /// convention or the stack is left unbalanced on 32-bit builds.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?D3D11CalcSubresource@@YAIIII@Z")]
            internal static extern uint D3D11CalcSubresource(uint MipSlice, uint ArraySlice,
                uint MipLevels);
        }

        /// <summary>
        /// Public entry point that forwards to the native import without checking or changing its
        /// arguments. The Direct3D 11 helper with this name computes MipSlice + ArraySlice *
        /// MipLevels. For example, mip 2 of array slice 3 in a texture with 5 mip levels gives 2 +
        /// 3 * 5 = 17. Because every value is uint, arguments out of range for the texture still
        /// return a number and no error, so callers must keep MipSlice below MipLevels themselves.
        /// </summary>
        public static uint D3D11CalcSubresource(uint MipSlice, uint ArraySlice, uint MipLevels)
        {
            // The call crosses into native code on every use, and nothing is cached. The same
            // arguments therefore cost a transition each time, and the result comes straight from
            // the export.
            var __ret = __Internal.D3D11CalcSubresource(MipSlice, ArraySlice, MipLevels);
            return __ret;
        }

        /// <summary>
        /// Read-only access to the native default object exported by SpoutDX. With no setter,
        /// managed code cannot point this property at a different object. It can only obtain a
        /// wrapper around the fixed exported address.
        /// </summary>
        public static unsafe global::SpoutDX.CD3D11DEFAULT D3D11DEFAULT
        {
            // The getter itself reads none of the object's fields. It only turns the symbol
            // address into a typed pointer and hands that pointer on, leaving all access to the
            // native data to the wrapper that __CreateInstance returns.
            get
            {
                // The symbol value is treated as the address of the exported object and cast to a
                // pointer to its internal layout struct. This cast is only correct if the native
                // object has that exact layout.
                var __ptr = (global::SpoutDX.CD3D11DEFAULT.__Internal*) global::SpoutDX.__Symbols.SpoutDX._D3D11_DEFAULT__3UCD3D11_DEFAULT__B;
                // The address is wrapped in an IntPtr because __CreateInstance takes one. The
                // second argument is passed as false on every call.
                return global::SpoutDX.CD3D11DEFAULT.__CreateInstance(new global::System.IntPtr(__ptr), false);
            }
        }

        /// <summary>
        /// The first of the pointer-sized global accessors. Every one of them follows the same
        /// shape, differing only in the symbol it looks up and in C or S at the end of its name.
        /// The getter and the setter each fetch the symbol address again rather than caching it, so
        /// both always refer to the native variable itself.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0000V0_0CIfspec
        {
            // nint matches the native pointer width: 4 bytes in a 32-bit process and 8 bytes in a
            // 64-bit one. The read therefore covers exactly one native pointer on either platform.
            get
            {
                // Casting the symbol address to nint* lets the next line load the whole
                // pointer-sized value in one dereference.
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0000_v0_0_c_ifspec;
                return *__ptr;
            }

            // Writing here replaces the value stored in the native global, not just a managed
            // copy. Any native code that reads this variable afterwards sees the new value.
            set
            {
                // The address is looked up again inside the setter, so the write goes to the same
                // location the getter reads from. There is no locking, so a value set here can be
                // overwritten by any other writer, managed or native.
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0000_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// The S counterpart of the accessor above. It is backed by its own native symbol, so
        /// setting one of the pair leaves the other unchanged.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0000V0_0SIfspec
        {
            get
            {
                // Reads the current native value each time; two gets in a row can differ if native
                // code writes in between.
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0000_v0_0_s_ifspec;
                return *__ptr;
            }

            // Stores the given value directly through the native pointer without checking it. Zero
            // is written as-is.
            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0000_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Same read/write pattern as the accessors above, bound to the next exported symbol in the
        /// sequence.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0001V0_0CIfspec
        {
            get
            {
                // The dereference reads whatever pointer-sized value is stored at the symbol
                // address, whether or not it was ever set from managed code.
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0001_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0001_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Paired S accessor for the same index. Each C/S pair maps to two independent native
        /// globals.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0001V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0001_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                // A set becomes visible to native readers of this symbol at once, because the
                // write happens in native memory.
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0001_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Identical pattern bound to index 0002. Only the symbol name changes between these
        /// accessors, so a wrong symbol in one of them would silently read or write another
        /// variable.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0002V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0002_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0002_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S variant for index 0002, with the same direct native read and write.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0002V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0002_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0002_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Accessor for index 0003. Like every accessor in this run, it has both a getter and a
        /// setter that use one address.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0003V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0003_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0003_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        public static unsafe nint MIDL_itfD3d11_0000_0003V0_0SIfspec
        {
            get
            {
                // A 64-bit process loads 8 bytes here, and a 32-bit one loads 4. The managed nint
                // adapts the same way, so no value is cut short.
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0003_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0003_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0004 pair, C side.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0004V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0004_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                // The stored value replaces the native one in full. Nothing is merged with or
                // compared to the old value.
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0004_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0004, S side, backed by a separate symbol from the C side.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0004V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0004_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0004_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0005 accessor with the same symbol-address read and write.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0005V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0005_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0005_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// The S accessor for index 0005 reads and writes its own exported variable.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0005V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0005_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0005_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0006 pair. Each get dereferences the symbol afresh, so a value written by native
        /// code shows up on the next read.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0006V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0006_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0006_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0006.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0006V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0006_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0006_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0007 accessor, following the shared pattern.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0007V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0007_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0007_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0007, backed by its own native global.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0007V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0007_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0007_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0008 accessor. A get and then a set are two separate native memory operations, not
        /// one atomic step.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0008V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0008_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0008_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0008.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0008V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0008_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0008_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0009 accessor.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0009V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0009_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0009_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0009.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0009V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0009_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0009_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0010 accessor. The symbol names keep the four-digit index text as it stands, and
        /// the property name repeats it.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0010V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0010_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0010_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0010.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0010V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0010_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0010_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0011 accessor.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0011V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0011_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0011_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0011.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0011V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0011_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0011_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0012 accessor.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0012V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0012_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0012_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0012.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0012V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0012_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0012_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0013 accessor.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0013V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0013_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0013_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0013.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0013V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0013_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0013_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0021 accessor. Its code is the same as the earlier pairs; only the bound symbol
        /// changes.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0021V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0021_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0021_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0021.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0021V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0021_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0021_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0022 accessor.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0022V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0022_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0022_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0022.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0022V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0022_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0022_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0023 accessor.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0023V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0023_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0023_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0023.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0023V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0023_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0023_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0025 accessor.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0025V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0025_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0025_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0025.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0025V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0025_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0025_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0026 accessor.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0026V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0026_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0026_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0026.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0026V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0026_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0026_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0029 accessor.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0029V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0029_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0029_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0029.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0029V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0029_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0029_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Read-only wrapper for the second exported default object. It works the same way as the
        /// D3D11DEFAULT property but uses its own wrapper type and symbol.
        /// </summary>
        public static unsafe global::SpoutDX.CD3D11VIDEO_DEFAULT D3D11VIDEO_DEFAULT
        {
            get
            {
                // The symbol address is cast to the internal layout of this wrapper type, which
                // must match the native object for field access through the wrapper to be correct.
                var __ptr = (global::SpoutDX.CD3D11VIDEO_DEFAULT.__Internal*) global::SpoutDX.__Symbols.SpoutDX._D3D11_VIDEO_DEFAULT__3UCD3D11_VIDEO_DEFAULT__B;
                // Each get passes the fixed exported address to __CreateInstance, again with false
                // as the second argument.
                return global::SpoutDX.CD3D11VIDEO_DEFAULT.__CreateInstance(new global::System.IntPtr(__ptr), false);
            }
        }

        /// <summary>
        /// Index 0030 accessor. After the video default object, the file goes back to the
        /// pointer-sized read/write pattern.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0030V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0030_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0030_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0030.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0030V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0030_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0030_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0031 accessor.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0031V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0031_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0031_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0031.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0031V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0031_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0031_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0032 accessor.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0032V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0032_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0032_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0032.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0032V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0032_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0032_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0033 accessor.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0033V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0033_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0033_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0033.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0033V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0033_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0033_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0034 accessor.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0034V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0034_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0034_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0034.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0034V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0034_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0034_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0035 accessor.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0035V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0035_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0035_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0035.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0035V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0035_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0035_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0036 accessor.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0036V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0036_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0036_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0036.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0036V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0036_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0036_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0037 accessor.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0037V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0037_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0037_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0037.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0037V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0037_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0037_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0040 accessor.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0040V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0040_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0040_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0040.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0040V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0040_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0040_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Index 0041 accessor, the last C-side global in the class.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0041V0_0CIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0041_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0041_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// S side of index 0041. Like every accessor before it, it reads and writes the native
        /// variable directly through its symbol address.
        /// </summary>
        public static unsafe nint MIDL_itfD3d11_0000_0041V0_0SIfspec
        {
            get
            {
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0041_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                // This write is the final setter in the class. It stores the full pointer-sized
                // value into the native global.
                var __ptr = (nint*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3d11_0000_0041_v0_0_s_ifspec;
                *__ptr = value;
            }
        }
    }
}
