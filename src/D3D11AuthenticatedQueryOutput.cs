/*
 * Wraps four native Direct3D 11 authenticated-query layouts so managed code can hold, copy and
 * hand over their bytes. The base output is 48 bytes, and the protection and channel-type outputs
 * embed it at offset 0 and add one field after it. The three class wrappers point at native memory
 * through __Instance. That memory is either a block they allocated with Marshal.AllocHGlobal,
 * which they own and free in Dispose, or an outside address they only borrow. Each class keeps a
 * static map from native address to wrapper, so a lookup by pointer can return an existing managed
 * object. The protection-flags struct instead keeps its 4 bytes inline, and its nested class wraps
 * a heap copy of the same 4 bytes.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    /// <summary>
    /// Holds an address to a 48-byte block laid out as __Internal. Every read or write through this
    /// wrapper goes to that native memory, not to managed fields.
    /// </summary>
    public unsafe class D3D11AUTHENTICATED_QUERY_OUTPUT : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 48)]
        public struct __Internal
        {
            /// <summary>
            /// The field order must follow the native struct exactly because the layout is
            /// sequential. The fields (16 + 16 + 8 + 4 + 4) fill the 48 bytes exactly, with no
            /// padding after ReturnCode.
            /// </summary>
            internal global::SpoutDX.D3D11OMAC.__Internal omac;

            internal global::SpoutDX.GUID.__Internal QueryType;

            /// <summary>
            /// With the 16-byte omac and QueryType first, hChannel starts at offset 32,
            /// SequenceNumber at 40 and ReturnCode at 44.
            /// </summary>
            internal global::System.IntPtr hChannel;

            internal uint SequenceNumber;

            internal int ReturnCode;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_QUERY_OUTPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Zero when the wrapper was built from a null pointer or after Dispose has run, and
        /// Dispose treats zero as nothing to release.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Set only by the constructors that call AllocHGlobal, and Dispose frees the block only
        /// when this is true; wrappers around outside addresses leave it false.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps the given address as is, with no copy, no ownership and no map entry, so the
        /// caller must keep that memory alive while the wrapper is used.
        /// </summary>
        internal static D3D11AUTHENTICATED_QUERY_OUTPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11AUTHENTICATED_QUERY_OUTPUT(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Zero returns null, and an address already in the map returns that wrapper. Otherwise a
        /// new borrowing wrapper is made, and it is stored only when saveInstance is true. For
        /// example, two calls with the same unmapped pointer and saveInstance false give two
        /// distinct wrappers.
        /// </summary>
        internal static D3D11AUTHENTICATED_QUERY_OUTPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D11AUTHENTICATED_QUERY_OUTPUT ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
            {
                NativeToManagedMap[native] = result;
            }
            return result;
        }

        /// <summary>
        /// Keyed by native address. Owning constructors add themselves here and Dispose removes the
        /// entry, so the map holds live wrappers until they are disposed or finalized.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11AUTHENTICATED_QUERY_OUTPUT>
            NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11AUTHENTICATED_QUERY_OUTPUT>();

        /// <summary>
        /// The struct arrives by value, so the new wrapper gets its own heap copy and owns it;
        /// later changes to the caller's struct do not reach it.
        /// </summary>
        internal static D3D11AUTHENTICATED_QUERY_OUTPUT __CreateInstance(D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal native, bool skipVTables = false)
        {
            return new D3D11AUTHENTICATED_QUERY_OUTPUT(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof(__Internal) bytes, 48 here, and writes the struct into them in one
        /// assignment. The caller takes over the returned block.
        /// </summary>
        private static void* __CopyValue(D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal));
            *(D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained constructor runs first and sets __Instance to the fresh block, so the map
        /// entry below is keyed by the copy's address.
        /// </summary>
        private D3D11AUTHENTICATED_QUERY_OUTPUT(D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero, so such a wrapper is inert and Dispose returns
        /// at once.
        /// </summary>
        protected D3D11AUTHENTICATED_QUERY_OUTPUT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// AllocHGlobal does not zero the block, so every field holds whatever bytes were there
        /// until it is written.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_OUTPUT()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies all 48 bytes from the other wrapper's block into a block of its own. Disposing
        /// either wrapper afterwards leaves the other's memory intact.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal*) __Instance) =
                *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal*) _0.__Instance);
        }

        /// <summary>
        /// Runs only if Dispose was never called, and releases an owned block when the object is
        /// collected.
        /// </summary>
        ~D3D11AUTHENTICATED_QUERY_OUTPUT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Suppressing finalization after the release stops the finalizer from running this path a
        /// second time.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Removes the map entry, frees the block if it is owned, then zeroes __Instance, so a
        /// second call hits the early return. A borrowed wrapper from __GetOrCreateInstance(p,
        /// true) drops p from the map but never frees p.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            D3D11AUTHENTICATED_QUERY_OUTPUT __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// A value type that stores the 4 native bytes inline in __instance, so assigning it copies the
    /// bytes and it has no memory to dispose.
    /// </summary>
    public unsafe struct D3D11AUTHENTICATED_PROTECTION_FLAGS
    {
        /// <summary>
        /// A class wrapper around a 4-byte heap block with the same owning and borrowing rules, map
        /// and Dispose steps as D3D11AUTHENTICATED_QUERY_OUTPUT.
        /// </summary>
        public class MIDL_MIDL_itfD3d11_0000_0034_0001 : IDisposable
        {
            /// <summary>
            /// All three fields sit at offset 0 and share the same 4 bytes, so writing any one of
            /// them changes what the other two read.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 4)]
            public struct __Internal
            {
                [FieldOffset(0)]
                internal uint ProtectionEnabled;

                [FieldOffset(0)]
                internal uint OverlayOrFullscreenRequired;

                [FieldOffset(0)]
                internal uint Reserved;

                [SuppressUnmanagedCodeSecurity]
                [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0__MIDL___MIDL_itf_d3d11_0000_0034_0001@D3D11_AUTHENTICATED_PROTECTION_FLAGS@@QEAA@AEBU01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
            }

            public global::System.IntPtr __Instance { get; protected set; }

            protected bool __ownsNativeInstance;

            /// <summary>
            /// Borrows the address without copying or registering it.
            /// </summary>
            internal static MIDL_MIDL_itfD3d11_0000_0034_0001 __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new MIDL_MIDL_itfD3d11_0000_0034_0001(native.ToPointer(), skipVTables);
            }

            /// <summary>
            /// Same lookup rule as the other wrappers: zero gives null, a mapped address gives the
            /// stored wrapper, and anything else gives a new borrowing wrapper saved only on
            /// request.
            /// </summary>
            internal static MIDL_MIDL_itfD3d11_0000_0034_0001 __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
            {
                if (native == global::System.IntPtr.Zero)
                    return null;
                MIDL_MIDL_itfD3d11_0000_0034_0001 ret;
                if (NativeToManagedMap.TryGetValue(native, out ret))
                    return ret;
                var result = __CreateInstance(native, skipVTables);
                if (saveInstance)
                {
                    NativeToManagedMap[native] = result;
                }
                return result;
            }

            internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, MIDL_MIDL_itfD3d11_0000_0034_0001>
                NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, MIDL_MIDL_itfD3d11_0000_0034_0001>();

            internal static MIDL_MIDL_itfD3d11_0000_0034_0001 __CreateInstance(D3D11AUTHENTICATED_PROTECTION_FLAGS.MIDL_MIDL_itfD3d11_0000_0034_0001.__Internal native, bool skipVTables = false)
            {
                return new MIDL_MIDL_itfD3d11_0000_0034_0001(native, skipVTables);
            }

            /// <summary>
            /// Copies the 4-byte value into a new AllocHGlobal block that the caller then owns.
            /// </summary>
            private static void* __CopyValue(D3D11AUTHENTICATED_PROTECTION_FLAGS.MIDL_MIDL_itfD3d11_0000_0034_0001.__Internal native)
            {
                var ret = Marshal.AllocHGlobal(sizeof(D3D11AUTHENTICATED_PROTECTION_FLAGS.MIDL_MIDL_itfD3d11_0000_0034_0001.__Internal));
                *(D3D11AUTHENTICATED_PROTECTION_FLAGS.MIDL_MIDL_itfD3d11_0000_0034_0001.__Internal*) ret = native;
                return ret.ToPointer();
            }

            /// <summary>
            /// Used by the outer struct's Flags getter, so each such read yields a wrapper that
            /// owns its own heap copy.
            /// </summary>
            private MIDL_MIDL_itfD3d11_0000_0034_0001(D3D11AUTHENTICATED_PROTECTION_FLAGS.MIDL_MIDL_itfD3d11_0000_0034_0001.__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            protected MIDL_MIDL_itfD3d11_0000_0034_0001(void* native, bool skipVTables = false)
            {
                if (native == null)
                    return;
                __Instance = new global::System.IntPtr(native);
            }

            /// <summary>
            /// The 4 bytes are not initialized until one of the overlapping fields is written.
            /// </summary>
            public MIDL_MIDL_itfD3d11_0000_0034_0001()
            {
                __Instance = Marshal.AllocHGlobal(sizeof(D3D11AUTHENTICATED_PROTECTION_FLAGS.MIDL_MIDL_itfD3d11_0000_0034_0001.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            /// <summary>
            /// Takes a bitwise copy of the other wrapper's 4 bytes into its own block.
            /// </summary>
            public MIDL_MIDL_itfD3d11_0000_0034_0001(global::SpoutDX.D3D11AUTHENTICATED_PROTECTION_FLAGS.MIDL_MIDL_itfD3d11_0000_0034_0001 _0)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_PROTECTION_FLAGS.MIDL_MIDL_itfD3d11_0000_0034_0001.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                *((global::SpoutDX.D3D11AUTHENTICATED_PROTECTION_FLAGS.MIDL_MIDL_itfD3d11_0000_0034_0001.__Internal*) __Instance) =
                    *((global::SpoutDX.D3D11AUTHENTICATED_PROTECTION_FLAGS.MIDL_MIDL_itfD3d11_0000_0034_0001.__Internal*) _0.__Instance);
            }

            ~MIDL_MIDL_itfD3d11_0000_0034_0001()
            {
                Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
            }

            public void Dispose()
            {
                Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Frees only an owned block, and zeroing __Instance makes repeat calls do nothing.
            /// </summary>
            protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
            {
                if (__Instance == IntPtr.Zero)
                    return;
                MIDL_MIDL_itfD3d11_0000_0034_0001 __dummy;
                NativeToManagedMap.TryRemove(__Instance, out __dummy);
                if (__ownsNativeInstance)
                    Marshal.FreeHGlobal(__Instance);
                __Instance = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Flags and Value overlap at offset 0, so they are two views of one 4-byte value.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 4)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::SpoutDX.D3D11AUTHENTICATED_PROTECTION_FLAGS.MIDL_MIDL_itfD3d11_0000_0034_0001.__Internal Flags;

            [FieldOffset(0)]
            internal uint Value;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_PROTECTION_FLAGS@@QEAA@AEBT0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// The property returns a copy of this field, so changing the returned struct does not
        /// alter the stored bytes.
        /// </summary>
        private D3D11AUTHENTICATED_PROTECTION_FLAGS.__Internal __instance;
        internal D3D11AUTHENTICATED_PROTECTION_FLAGS.__Internal __Instance { get { return __instance; } }

        /// <summary>
        /// Reads 4 bytes from the address into the inline field; the pointer itself is not kept.
        /// </summary>
        internal static D3D11AUTHENTICATED_PROTECTION_FLAGS __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11AUTHENTICATED_PROTECTION_FLAGS(native.ToPointer(), skipVTables);
        }

        internal static D3D11AUTHENTICATED_PROTECTION_FLAGS __CreateInstance(D3D11AUTHENTICATED_PROTECTION_FLAGS.__Internal native, bool skipVTables = false)
        {
            return new D3D11AUTHENTICATED_PROTECTION_FLAGS(native, skipVTables);
        }

        private D3D11AUTHENTICATED_PROTECTION_FLAGS(D3D11AUTHENTICATED_PROTECTION_FLAGS.__Internal native, bool skipVTables = false)
        {
            __instance = native;
        }

        /// <summary>
        /// Dereferences native with no null check, so callers must pass a valid address.
        /// </summary>
        private D3D11AUTHENTICATED_PROTECTION_FLAGS(void* native, bool skipVTables = false)
        {
            __instance = *(D3D11AUTHENTICATED_PROTECTION_FLAGS.__Internal*) native;
        }

        /// <summary>
        /// _0's bytes are first copied to a local so they have a stack address to pass. The field
        /// address is pinned with fixed for the call, because a struct's own fields may lie in
        /// movable memory. The native cctor receives the destination as its first argument and the
        /// source as its second.
        /// </summary>
        public D3D11AUTHENTICATED_PROTECTION_FLAGS(global::SpoutDX.D3D11AUTHENTICATED_PROTECTION_FLAGS _0)
        {
            var __arg0 = _0.__Instance;
            var __slot0 = new global::System.IntPtr(&__arg0);
            fixed (global::SpoutDX.D3D11AUTHENTICATED_PROTECTION_FLAGS.__Internal* __instancePtr = &__instance)
            {
                global::SpoutDX.D3D11AUTHENTICATED_PROTECTION_FLAGS.__Internal.cctor(new IntPtr(__instancePtr), __slot0);
            }
        }

        /// <summary>
        /// Each read returns a new, separately owning wrapper holding a heap copy of the current
        /// bytes. Edits made to it only take effect when the wrapper is assigned back through this
        /// setter.
        /// </summary>
        public D3D11AUTHENTICATED_PROTECTION_FLAGS.MIDL_MIDL_itfD3d11_0000_0034_0001 Flags
        {
            get
            {
                return global::SpoutDX.D3D11AUTHENTICATED_PROTECTION_FLAGS.MIDL_MIDL_itfD3d11_0000_0034_0001.__CreateInstance(__instance.Flags);
            }

            set
            {
                // The wrapper's bytes are copied into this struct by value, so a null wrapper has
                // nothing to read.
                if (ReferenceEquals(value, null))
                    throw new global::System.ArgumentNullException("value", "Cannot be null because it is passed by value.");
                // Reads 4 bytes from the wrapper's native block, so the wrapper must not have been
                // disposed.
                var __value0 = *((D3D11AUTHENTICATED_PROTECTION_FLAGS.MIDL_MIDL_itfD3d11_0000_0034_0001.__Internal*) value.__Instance);
                __instance.Flags = __value0;
            }
        }

        /// <summary>
        /// Reads the same 4 bytes as Flags; for example, setting Value to 1 makes
        /// Flags.ProtectionEnabled read 1 as well. Because this is a struct, setting it on a
        /// temporary copy leaves the original unchanged.
        /// </summary>
        public uint Value
        {
            get
            {
                return this.__instance.Value;
            }

            set
            {
                // Writing Value replaces every bit that Flags views.
                this.__instance.Value = value;
            }
        }
    }

    /// <summary>
    /// Wraps a block that starts with the 48-byte base output, followed by the protection flags,
    /// with the same lifetime rules as the base wrapper.
    /// </summary>
    public unsafe class D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT : IDisposable
    {
        /// <summary>
        /// The fields take 48 + 4 = 52 bytes, and Size = 56 reserves 56, so allocations and copies
        /// through sizeof move 56 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 56)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal Output;

            /// <summary>
            /// Begins at offset 48, right after the embedded base output.
            /// </summary>
            internal global::SpoutDX.D3D11AUTHENTICATED_PROTECTION_FLAGS.__Internal ProtectionFlags;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_QUERY_PROTECTION_OUTPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Same lookup order as the base wrapper, and only saveInstance decides whether a newly
        /// made borrowing wrapper is remembered.
        /// </summary>
        internal static D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
            {
                NativeToManagedMap[native] = result;
            }
            return result;
        }

        /// <summary>
        /// Holds only wrappers of this type; an address that is also registered in another class's
        /// map has no link to this entry.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT>
            NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT>();

        internal static D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT __CreateInstance(D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT.__Internal native, bool skipVTables = false)
        {
            return new D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT(native, skipVTables);
        }

        private static void* __CopyValue(D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT.__Internal));
            *(D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Gets its own 56-byte copy of the passed struct and registers under that copy's address.
        /// </summary>
        private D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT(D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// The 56 bytes are left uninitialized by AllocHGlobal.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies all 56 bytes from the other wrapper into a new owned block.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT.__Internal*) __Instance) =
                *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT.__Internal*) _0.__Instance);
        }

        /// <summary>
        /// Only for wrappers that were never disposed.
        /// </summary>
        ~D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees only when owned and zeroes __Instance, so calling it again is harmless.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            D3D11AUTHENTICATED_QUERY_PROTECTION_OUTPUT __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Wraps a block holding the 48-byte base output followed by a channel type value, with the
    /// same ownership and map rules as the other class wrappers.
    /// </summary>
    public unsafe class D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT : IDisposable
    {
        /// <summary>
        /// Output fills offsets 0 to 47 and ChannelType begins at offset 48, with Size fixing the
        /// whole block at 56 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 56)]
        public struct __Internal
        {
            internal global::SpoutDX.D3D11AUTHENTICATED_QUERY_OUTPUT.__Internal Output;

            internal global::SpoutDX.D3D11AUTHENTICATED_CHANNEL_TYPE ChannelType;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D11_AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Borrows the given address, so the caller must keep it valid while the wrapper is used.
        /// </summary>
        internal static D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// A zero address gives null, a mapped address returns the stored wrapper, and otherwise a
        /// borrowing wrapper is made and saved only when saveInstance is true.
        /// </summary>
        internal static D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
            {
                NativeToManagedMap[native] = result;
            }
            return result;
        }

        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT>
            NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT>();

        internal static D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT __CreateInstance(D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT.__Internal native, bool skipVTables = false)
        {
            return new D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT(native, skipVTables);
        }

        /// <summary>
        /// Allocates 56 bytes and copies the struct into them for the new owner.
        /// </summary>
        private static void* __CopyValue(D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT.__Internal));
            *(D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained constructor sets __Instance before registration, so the map key is the new
        /// copy's address.
        /// </summary>
        private D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT(D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// The block is owned but not initialized.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies the other wrapper's 56 bytes, so the two wrappers hold independent blocks.
        /// </summary>
        public D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT(global::SpoutDX.D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT.__Internal*) __Instance) =
                *((global::SpoutDX.D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT.__Internal*) _0.__Instance);
        }

        /// <summary>
        /// Frees an owned block only when Dispose was skipped.
        /// </summary>
        ~D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// An early return on zero, map removal, a free only when owned, then a zeroed address: the
        /// same steps as the other wrappers.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            D3D11AUTHENTICATED_QUERY_CHANNEL_TYPE_OUTPUT __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
