/*
 * Exposes six pointer-sized native global variables as static properties. Each getter and setter
 * takes the variable's address from a field of __Symbols.SpoutDX, casts it to IntPtr*, and reads
 * or writes the value stored there. The values come in pairs whose names differ only by a c or s
 * suffix, for the numbers 0000, 0001 and 0002.
 */
namespace SpoutDX
{
    using System;
    using System.Security;

    /// <summary>
    /// Holds no state of its own; every value lives in native memory.
    /// </summary>
    public unsafe class d3dcommon
    {
        public static System.IntPtr MIDL_itfD3dcommon0000_0000V0_0CIfspec
        {
            get
            {
                // The symbol field is the address of the variable, not its value, so it is
                // dereferenced once to read the stored IntPtr.
                var ptr = (global::System.IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3dcommon_0000_0000_v0_0_c_ifspec;
                return *ptr;
            }

            set
            {
                // The write goes straight into native memory, so native code that reads this
                // variable sees the new value too.
                var ptr = (global::System.IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3dcommon_0000_0000_v0_0_c_ifspec;
                *ptr = value;
            }
        }

        public static System.IntPtr MIDL_itfD3dcommon0000_0000V0_0SIfspec
        {
            get
            {
                // Same pattern with the s-suffixed symbol: one cast and one dereference, with no
                // caching in managed code.
                var ptr = (global::System.IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3dcommon_0000_0000_v0_0_s_ifspec;
                return *ptr;
            }

            set
            {
                var ptr = (global::System.IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3dcommon_0000_0000_v0_0_s_ifspec;
                *ptr = value;
            }
        }

        public static System.IntPtr MIDL_itfD3dcommon0000_0001V0_0CIfspec
        {
            get
            {
                // Each getter reads afresh, so a change made on the native side shows up on the
                // next read.
                var ptr = (global::System.IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3dcommon_0000_0001_v0_0_c_ifspec;
                return *ptr;
            }

            set
            {
                var ptr = (global::System.IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3dcommon_0000_0001_v0_0_c_ifspec;
                *ptr = value;
            }
        }

        public static System.IntPtr MIDL_itfD3dcommon0000_0001V0_0SIfspec
        {
            get
            {
                var ptr = (global::System.IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3dcommon_0000_0001_v0_0_s_ifspec;
                return *ptr;
            }

            set
            {
                var ptr = (global::System.IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3dcommon_0000_0001_v0_0_s_ifspec;
                *ptr = value;
            }
        }

        public static System.IntPtr MIDL_itfD3dcommon0000_0002V0_0CIfspec
        {
            get
            {
                var ptr = (global::System.IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3dcommon_0000_0002_v0_0_c_ifspec;
                return *ptr;
            }

            set
            {
                var ptr = (global::System.IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3dcommon_0000_0002_v0_0_c_ifspec;
                *ptr = value;
            }
        }

        public static System.IntPtr MIDL_itfD3dcommon0000_0002V0_0SIfspec
        {
            get
            {
                var ptr = (global::System.IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3dcommon_0000_0002_v0_0_s_ifspec;
                return *ptr;
            }

            set
            {
                var ptr = (global::System.IntPtr*) global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_d3dcommon_0000_0002_v0_0_s_ifspec;
                *ptr = value;
            }
        }
    }
}
