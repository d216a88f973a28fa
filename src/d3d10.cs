/*
 * Exposes one native calculation and a set of static properties over native global values.
 * D3D10CalcSubresource forwards its three arguments unchanged to the SpoutDX export of the same
 * name through the nested __Internal binding. Each Ifspec property treats a field of
 * __Symbols.SpoutDX as the address of a pointer-sized slot, reading the slot on get and
 * overwriting it on set. The C and S properties of each number use separate fields and do not
 * affect each other, and the class holds no state of its own.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    public unsafe class d3d10
    {
        /// <summary>
        /// Under the Direct3D 10 definition the result is MipSlice + ArraySlice × MipLevels. For
        /// mip 2 of array slice 1 in a texture with 4 mip levels this gives 2 + 1 × 4 = 6; the
        /// arguments are passed on without any range check here.
        /// </summary>
        public static uint D3D10CalcSubresource(uint MipSlice, uint ArraySlice, uint MipLevels)
        {
            return __Internal.D3D10CalcSubresource(MipSlice, ArraySlice, MipLevels);
        }

        /// <summary>
        /// The value is read through the pointer on every get rather than cached, so a write made
        /// by native code shows on the next read.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0000V0_0CIfspec
        {
            get
            {
                // The cast reinterprets the symbol field as the address of an IntPtr; the slot is
                // 8 bytes in a 64-bit process and 4 in a 32-bit one.
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0000_v0_0_c_ifspec;
                return *__ptr;
            }
            // Assigning writes straight into that memory, so every later reader of the slot,
            // managed or native, sees the new value.
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0000_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Pairs with the C property of the same number but goes through a different symbol field,
        /// so setting one leaves the other unchanged.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0000V0_0SIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0000_v0_0_s_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0000_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Assigning IntPtr.Zero stores zero in the slot; nothing here checks or rejects any value.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0001V0_0CIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0001_v0_0_c_ifspec;
                return *__ptr;
            }
            // No lock guards this write, so this code does not order concurrent sets from several
            // threads.
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0001_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Each accessor recomputes its local pointer from the symbol field, so no address is kept
        /// between calls.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0001V0_0SIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0001_v0_0_s_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0001_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// The getter returns the slot's current raw pointer; turning it into an object or
        /// structure is left to the caller.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0002V0_0CIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0002_v0_0_c_ifspec;
                return *__ptr;
            }
            // The previous value is overwritten without being read or released, so whatever it
            // referred to stays the caller's concern.
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0002_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Reading copies only the pointer value; the memory it points to is not touched.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0002V0_0SIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0002_v0_0_s_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0002_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Like every accessor here, this one requires the symbol field to hold a readable and
        /// writable address.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0003V0_0CIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0003_v0_0_c_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0003_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Get and set use the same slot, so a set value is exactly what the next get returns
        /// unless native code writes in between.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0003V0_0SIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0003_v0_0_s_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0003_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Static, so there is one slot per process and no d3d10 instance is needed to reach it.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0004V0_0CIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0004_v0_0_c_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0004_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// If native code has stored address A in the slot, get returns A; after setting
        /// IntPtr.Zero, the next get returns zero.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0004V0_0SIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0004_v0_0_s_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0004_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Two successive gets can return different values if native code writes to the slot
        /// between them.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0005V0_0CIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0005_v0_0_c_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0005_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Setting this S slot leaves the C slot of number 0005 untouched.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0005V0_0SIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0005_v0_0_s_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0005_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// The value is returned as a bare IntPtr, so no ownership or lifetime rule comes with it.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0006V0_0CIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0006_v0_0_c_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0006_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Reads the slot for number 0006 through its own symbol field, separate from the C variant
        /// above.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0006V0_0SIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0006_v0_0_s_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0006_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// A set replaces the slot's contents immediately; there is no deferred or batched write.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0007V0_0CIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0007_v0_0_c_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0007_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Reading this property has no side effect on the slot or on the C property of the same
        /// number.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0007V0_0SIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0007_v0_0_s_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0007_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// The get and set accessors compute the same address independently; they share no cached
        /// pointer.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0008V0_0CIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0008_v0_0_c_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0008_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Writing here changes the process-wide value for every caller, not a per-thread or
        /// per-instance copy.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0008V0_0SIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0008_v0_0_s_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0008_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// The getter dereferences at call time, so a value captured earlier can go stale if the
        /// slot is later rewritten.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0009V0_0CIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0009_v0_0_c_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0009_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// An assignment followed by a get on the C variant of 0009 still returns that variant's
        /// own value.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0009V0_0SIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0009_v0_0_s_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0009_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Setting a value equal to the current one still performs the write; no comparison is made
        /// first.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0010V0_0CIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0010_v0_0_c_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0010_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// The slot keeps whatever value was last stored, including a value set by an earlier call
        /// from managed code.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0010V0_0SIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0010_v0_0_s_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0010_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Since the accessors hold no state, reading this property many times costs only one
        /// dereference each time.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0011V0_0CIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0011_v0_0_c_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0011_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// The S slot for number 0011 is reached only through its own symbol field.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0011V0_0SIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0011_v0_0_s_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0011_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// A value stored here persists after the call returns, as it lives in the slot rather than
        /// in managed memory.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0012V0_0CIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0012_v0_0_c_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0012_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// The getter reads the slot for 0012 and returns it unchanged, without masking or
        /// conversion.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0012V0_0SIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0012_v0_0_s_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0012_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Follows the same read-through and write-through pattern, bound to the 0017 C symbol
        /// field.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0017V0_0CIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0017_v0_0_c_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0017_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Setting this slot does not alter the C variant of 0017 nor any other number's slot.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0017V0_0SIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0017_v0_0_s_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0017_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// No validation is applied on set, so any pointer value, including one not pointing
        /// anywhere meaningful, is stored as is.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0018V0_0CIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0018_v0_0_c_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0018_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// A get right after a set from the same thread returns the stored value, because both act
        /// on the same address.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0018V0_0SIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0018_v0_0_s_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0018_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Bound to the 0019 C symbol field; its value is independent of the S property that
        /// follows.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0019V0_0CIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0019_v0_0_c_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0019_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Reading returns the current slot value for 0019 S, which may differ from the C slot of
        /// the same number.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0019V0_0SIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0019_v0_0_s_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0019_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Like the others, this property exposes native memory directly, so the slot's lifetime is
        /// that of the loaded module holding it.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0021V0_0CIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0021_v0_0_c_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0021_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// The setter stores one pointer-sized value and never frees or reallocates anything.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0021V0_0SIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0021_v0_0_s_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0021_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Each read of the 0023 C slot reflects the latest write from either side of the boundary.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0023V0_0CIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0023_v0_0_c_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0023_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// The S slot for 0023 has its own address, so writes to it are invisible through the C
        /// property.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0023V0_0SIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0023_v0_0_s_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0023_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// A value read here is only a copy; changing the returned IntPtr variable does not change
        /// the slot.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0024V0_0CIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0024_v0_0_c_ifspec;
                return *__ptr;
            }
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0024_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// The last S slot follows the same rules: read on every get, overwritten on every set,
        /// unrelated to its C partner.
        /// </summary>
        public static IntPtr MIDL_itfD3d10_0000_0024V0_0SIfspec
        {
            get
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0024_v0_0_s_ifspec;
                return *__ptr;
            }
            // Assignment writes the given value into the slot for number 0024 S through the
            // recomputed address.
            set
            {
                var __ptr = (IntPtr*)__Symbols.SpoutDX.__MIDL_itf_d3d10_0000_0024_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// The calling convention and the uint parameter types must match the native export,
        /// because a mismatch corrupts the call instead of failing at compile time.
        /// </summary>
        public struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="D3D10CalcSubresource")]
            internal static extern uint D3D10CalcSubresource(uint MipSlice, uint ArraySlice, uint MipLevels);
        }
    }
}
