/*
 * Wraps fixed-layout native description blocks for Direct3D 11 textures and shader resource views
 * in disposable managed classes, each holding the block's address in __Instance. Each class uses
 * one pattern: a nested __Internal struct fixes the byte layout, a static NativeToManagedMap maps
 * block addresses to wrappers, __GetOrCreateInstance reuses or wraps an existing address without
 * owning it, and the private constructor from __Internal copies a value into newly allocated
 * unmanaged memory that the wrapper owns and registers. Dispose, or the finalizer, unregisters the
 * wrapper, frees owned memory and zeroes __Instance. CD3D11TEXTURE3D_DESC extends the 3D texture
 * description, shares its base's map and adds native constructor and destructor calls into the
 * SpoutDX library.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    /// <summary>
    /// <para>Describes a 3D texture.</para>
    /// </summary>
    public unsafe class D3D11TEXTURE3D_DESC : IDisposable
    {
        /// <summary>
        /// Sequential layout keeps the nine fields in declaration order, and Size = 36 makes
        /// sizeof(__Internal) at least 36; that size decides how many bytes __CopyValue allocates
        /// and copies.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 36)]
        public struct __Internal
        {
            internal uint Width;

            internal uint Height;

            internal uint Depth;

            internal uint MipLevels;

            internal DXGI_FORMAT Format;

            internal D3D11USAGE Usage;

            internal uint BindFlags;

            internal uint CPUAccessFlags;

            internal uint MiscFlags;

        }

        /// <summary>
        /// Static registry from native block address to the wrapper that represents it, usable from
        /// any thread because it is a ConcurrentDictionary; CD3D11TEXTURE3D_DESC stores its
        /// instances here too, so a key may map to either type.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEXTURE3D_DESC> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEXTURE3D_DESC>();

        /// <summary>
        /// True only when this wrapper allocated the block itself, through a value copy or a public
        /// constructor; Dispose frees the block only in that case, so wrappers over borrowed
        /// addresses leave the memory alone.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Address of the native block, or IntPtr.Zero before it is set and after Dispose; the zero
        /// value is what makes a repeated Dispose return at once.
        /// </summary>
        public IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Wraps an existing address without copying, registering or taking ownership, so disposing
        /// the result frees nothing.
        /// </summary>
        internal static global::SpoutDX.D3D11TEXTURE3D_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEXTURE3D_DESC(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Returns the registered wrapper for an address if there is one, otherwise a new
        /// non-owning wrapper that is registered only when saveInstance is true. For example, two
        /// calls with the same pointer and saveInstance false give two distinct objects, while with
        /// true the second call returns the object made by the first.
        /// </summary>
        internal static global::SpoutDX.D3D11TEXTURE3D_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            // IntPtr.Zero yields null rather than a wrapper around no memory.
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11TEXTURE3D_DESC ret;
            if (global::SpoutDX.D3D11TEXTURE3D_DESC.NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D11TEXTURE3D_DESC.__CreateInstance(native, skipVTables);
            // The indexer replaces any entry already stored under this key, so if two threads miss
            // the lookup together, the later write is the one kept.
            if (saveInstance)
                global::SpoutDX.D3D11TEXTURE3D_DESC.NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// Creates an owning wrapper around a fresh copy of the given struct value; later changes
        /// to the value passed in do not reach the copy.
        /// </summary>
        internal static global::SpoutDX.D3D11TEXTURE3D_DESC __CreateInstance(global::SpoutDX.D3D11TEXTURE3D_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEXTURE3D_DESC(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof(__Internal) bytes with Marshal.AllocHGlobal and copies the struct into
        /// them bit for bit; the block must later be released with Marshal.FreeHGlobal, which
        /// Dispose does when __ownsNativeInstance is set.
        /// </summary>
        private static void* __CopyValue(D3D11TEXTURE3D_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEXTURE3D_DESC.__Internal));
            *(global::SpoutDX.D3D11TEXTURE3D_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor with the copied block, then marks it owned and
        /// registers it, so a later __GetOrCreateInstance for this address returns this object.
        /// </summary>
        private D3D11TEXTURE3D_DESC(global::SpoutDX.D3D11TEXTURE3D_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance at IntPtr.Zero; derived public constructors pass null
        /// on purpose and allocate their own block afterwards.
        /// </summary>
        protected D3D11TEXTURE3D_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Runs only when Dispose was never called, since Dispose suppresses finalization; it
        /// passes disposing as false but still frees an owned block.
        /// </summary>
        ~D3D11TEXTURE3D_DESC()
        {
            Dispose(false, __ownsNativeInstance);
        }

        /// <summary>
        /// Calling this again does nothing, because the first call zeroes __Instance and the
        /// cleanup returns early on zero.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            // Stops the finalizer from running a second cleanup after this one.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This base version reads neither disposing nor callNativeDtor; only __ownsNativeInstance
        /// decides whether memory is freed.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11TEXTURE3D_DESC __dummy;
            // Removing the address first means a later __GetOrCreateInstance for it no longer
            // returns this wrapper; TryRemove does nothing when the key is absent, as it is for
            // wrappers that were never registered.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Extends the 3D texture description with a native copy constructor and destructor from the
    /// SpoutDX library, and reuses the base class's __Instance, ownership flag and
    /// NativeToManagedMap.
    /// </summary>
    public unsafe class CD3D11TEXTURE3D_DESC : global::SpoutDX.D3D11TEXTURE3D_DESC, IDisposable
    {
        /// <summary>
        /// Hides the base __Internal with the same nine-field, 36-byte layout and also hosts the
        /// P/Invoke entry points, so blocks allocated here have the same size as base blocks.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 36)]
        public new struct __Internal
        {
            /// <summary>
            /// Native constructor that builds a description in the memory given as __instance from
            /// the block at o. EntryPoint names the exported symbol exactly and Cdecl sets the
            /// calling convention, so both must match the library's export.
            /// SuppressUnmanagedCodeSecurity skips the unmanaged-code permission check on each call
            /// where the runtime performs one.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl
             , EntryPoint="??0CD3D11_TEXTURE3D_DESC@@QEAA@AEBUD3D11_TEXTURE3D_DESC@@@Z")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance, global::System.IntPtr o);

            /// <summary>
            /// Native destructor run in place on a block; Dispose calls it while the memory is
            /// still allocated.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl
             , EntryPoint="??1CD3D11_TEXTURE3D_DESC@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);

            internal uint Width;

            internal uint Height;

            internal uint Depth;

            internal uint MipLevels;

            internal DXGI_FORMAT Format;

            internal D3D11USAGE Usage;

            internal uint BindFlags;

            internal uint CPUAccessFlags;

            internal uint MiscFlags;

        }

        /// <summary>
        /// Non-owning wrapper around an existing address; the new modifier hides the base factory
        /// so callers receive the derived type.
        /// </summary>
        internal static new global::SpoutDX.CD3D11TEXTURE3D_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.CD3D11TEXTURE3D_DESC(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Works like the base lookup, but a registered entry is reused only when it is a
        /// CD3D11TEXTURE3D_DESC; an entry of the plain base type leads to a new wrapper instead.
        /// </summary>
        internal static new global::SpoutDX.CD3D11TEXTURE3D_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11TEXTURE3D_DESC ret;
            if (global::SpoutDX.D3D11TEXTURE3D_DESC.NativeToManagedMap.TryGetValue(native, out ret) && ret is global::SpoutDX.CD3D11TEXTURE3D_DESC derived)
                return derived;
            var result = global::SpoutDX.CD3D11TEXTURE3D_DESC.__CreateInstance(native, skipVTables);
            // TryAdd leaves an existing entry untouched, so if the address is already mapped, for
            // example to a base-class wrapper, the new wrapper is returned but not registered.
            if (saveInstance)
                global::SpoutDX.D3D11TEXTURE3D_DESC.NativeToManagedMap.TryAdd(native, result);
            return result;
        }

        /// <summary>
        /// Owning wrapper built from a struct value, through __CopyValue and the private
        /// constructor below.
        /// </summary>
        internal static global::SpoutDX.CD3D11TEXTURE3D_DESC __CreateInstance(global::SpoutDX.CD3D11TEXTURE3D_DESC.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.CD3D11TEXTURE3D_DESC(native, skipVTables);
        }

        /// <summary>
        /// Copies raw bytes only; no native constructor runs on the new block.
        /// </summary>
        private static void* __CopyValue(CD3D11TEXTURE3D_DESC.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11TEXTURE3D_DESC.__Internal));
            *(global::SpoutDX.CD3D11TEXTURE3D_DESC.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Marks the copied block owned and registers it under its new address, as the base
        /// constructor from __Internal does.
        /// </summary>
        private CD3D11TEXTURE3D_DESC(global::SpoutDX.CD3D11TEXTURE3D_DESC.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Hands the pointer to the base constructor; skipVTables is not forwarded, and false is
        /// passed in its place.
        /// </summary>
        protected CD3D11TEXTURE3D_DESC(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        /// <summary>
        /// Starting from a null pointer keeps __Instance zero until this body allocates and
        /// registers an owned block; no native constructor is called, and the block's contents are
        /// not set here.
        /// </summary>
        public CD3D11TEXTURE3D_DESC()
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11TEXTURE3D_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Builds a new owned block and has the native constructor fill it from o's block; o must
        /// not be null.
        /// </summary>
        public CD3D11TEXTURE3D_DESC(global::SpoutDX.D3D11TEXTURE3D_DESC o)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.CD3D11TEXTURE3D_DESC.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // A null o throws ArgumentNullException, because the native side takes the source by
            // reference.
            if (ReferenceEquals(o, null))
                throw new global::System.ArgumentNullException("o", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = ReferenceEquals(o, null) ? global::System.IntPtr.Zero : o.__Instance;
            // Runs the native constructor in place on the freshly allocated block, copying from
            // o's block; o keeps its own memory and ownership.
            __Internal.ctor(__Instance, __arg0);
        }

        /// <summary>
        /// After this finalizer runs, C# also runs the base finalizer; that second Dispose call
        /// finds __Instance zero and returns at once.
        /// </summary>
        ~CD3D11TEXTURE3D_DESC()
        {
            Dispose(false, __ownsNativeInstance);
        }

        /// <summary>
        /// Reached from the base Dispose() and from both finalizers, which pass callNativeDtor as
        /// __ownsNativeInstance; unlike the base version, it acts on that flag.
        /// </summary>
        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11TEXTURE3D_DESC __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // The native destructor has to run before FreeHGlobal, since it works on memory that
            // must still be allocated.
            if (callNativeDtor)
                __Internal.dtor(__Instance);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// <para>Describes a buffer SRV.</para>
    /// </summary>
    public unsafe class D3D11BUFFER_SRV : IDisposable
    {
        /// <summary>
        /// A union of two 4-byte slots, 8 bytes in total. FirstElement and ElementOffset share
        /// offset 0, and NumElements and ElementWidth share offset 4, so writing one name
        /// overwrites the other.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        public struct __Internal
        {
            /// <summary>
            /// For example, setting FirstElement to 10 makes ElementOffset read 10 as well.
            /// </summary>
            [FieldOffset(0)]
            internal uint FirstElement;

            [FieldOffset(0)]
            internal uint ElementOffset;

            /// <summary>
            /// Likewise, setting NumElements to 64 makes ElementWidth read 64.
            /// </summary>
            [FieldOffset(4)]
            internal uint NumElements;

            [FieldOffset(4)]
            internal uint ElementWidth;

        }

        /// <summary>
        /// Registry for this class alone, keyed by the address of an 8-byte union block; entries
        /// appear only through the owning constructor or __GetOrCreateInstance with saveInstance
        /// set.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11BUFFER_SRV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11BUFFER_SRV>();

        /// <summary>
        /// Set only by the constructor from __Internal; wrappers made from a bare pointer leave it
        /// false.
        /// </summary>
        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.D3D11BUFFER_SRV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11BUFFER_SRV(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Lookup-or-wrap: a registered wrapper is returned as is, otherwise a non-owning one is
        /// made and stored only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.D3D11BUFFER_SRV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11BUFFER_SRV ret;
            if (global::SpoutDX.D3D11BUFFER_SRV.NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D11BUFFER_SRV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D11BUFFER_SRV.NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D11BUFFER_SRV __CreateInstance(global::SpoutDX.D3D11BUFFER_SRV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11BUFFER_SRV(native, skipVTables);
        }

        /// <summary>
        /// Allocates 8 bytes and copies both slots at once, so whichever field names were written
        /// last survive the copy.
        /// </summary>
        private static void* __CopyValue(D3D11BUFFER_SRV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11BUFFER_SRV.__Internal));
            *(global::SpoutDX.D3D11BUFFER_SRV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Owns the copied block and registers it under its new address.
        /// </summary>
        private D3D11BUFFER_SRV(global::SpoutDX.D3D11BUFFER_SRV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D11BUFFER_SRV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Finalizer fallback that frees an owned block when Dispose was never called.
        /// </summary>
        ~D3D11BUFFER_SRV()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Repeated calls return early on a zero __Instance.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11BUFFER_SRV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Only memory this wrapper allocated is freed; a wrapper from __GetOrCreateInstance
            // just drops its pointer.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// <para>D3D11 Buffer Extended SRV description.</para>
    /// </summary>
    public unsafe class D3D11BUFFEREX_SRV : IDisposable
    {
        /// <summary>
        /// Three 4-byte fields give 4 + 4 + 4 = 12 bytes, matching Size = 12 with no padding:
        /// FirstElement at offset 0, NumElements at 4, Flags at 8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        public struct __Internal
        {
            internal uint FirstElement;

            internal uint NumElements;

            internal uint Flags;

        }

        /// <summary>
        /// Separate from the other classes' maps, so the same address can be registered here and in
        /// another class at once.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11BUFFEREX_SRV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11BUFFEREX_SRV>();

        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.D3D11BUFFEREX_SRV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11BUFFEREX_SRV(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// IntPtr.Zero returns null; a known address returns its registered wrapper; any other
        /// address gets a new wrapper that does not own the block.
        /// </summary>
        internal static global::SpoutDX.D3D11BUFFEREX_SRV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11BUFFEREX_SRV ret;
            if (global::SpoutDX.D3D11BUFFEREX_SRV.NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D11BUFFEREX_SRV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D11BUFFEREX_SRV.NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D11BUFFEREX_SRV __CreateInstance(global::SpoutDX.D3D11BUFFEREX_SRV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11BUFFEREX_SRV(native, skipVTables);
        }

        /// <summary>
        /// Allocates the 12-byte block and copies all three fields into it.
        /// </summary>
        private static void* __CopyValue(D3D11BUFFEREX_SRV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11BUFFEREX_SRV.__Internal));
            *(global::SpoutDX.D3D11BUFFEREX_SRV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The copy becomes owned and registered, so Dispose will free it.
        /// </summary>
        private D3D11BUFFEREX_SRV(global::SpoutDX.D3D11BUFFEREX_SRV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves the wrapper empty, and Dispose then returns at once.
        /// </summary>
        protected D3D11BUFFEREX_SRV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        ~D3D11BUFFEREX_SRV()
        {
            Dispose(false, __ownsNativeInstance);
        }

        /// <summary>
        /// Passes __ownsNativeInstance as callNativeDtor, though this class has no native
        /// destructor to call.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unregisters, frees owned memory, then zeroes __Instance so later calls stop at the first
        /// check.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11BUFFEREX_SRV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// <para>Describes a 1D texture SRV.</para>
    /// </summary>
    public unsafe class D3D11TEX1D_SRV : IDisposable
    {
        /// <summary>
        /// Two 4-byte fields fill the 8 bytes: MostDetailedMip at offset 0 and MipLevels at 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal uint MostDetailedMip;

            internal uint MipLevels;

        }

        /// <summary>
        /// Per-class registry of wrappers for 8-byte mip-range blocks.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX1D_SRV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX1D_SRV>();

        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.D3D11TEX1D_SRV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX1D_SRV(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Wrappers created here do not own the block, so disposing them leaves the memory in
        /// place.
        /// </summary>
        internal static global::SpoutDX.D3D11TEX1D_SRV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11TEX1D_SRV ret;
            if (global::SpoutDX.D3D11TEX1D_SRV.NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D11TEX1D_SRV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D11TEX1D_SRV.NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D11TEX1D_SRV __CreateInstance(global::SpoutDX.D3D11TEX1D_SRV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX1D_SRV(native, skipVTables);
        }

        /// <summary>
        /// Copies the 8-byte value into fresh unmanaged memory that Dispose later frees.
        /// </summary>
        private static void* __CopyValue(D3D11TEX1D_SRV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX1D_SRV.__Internal));
            *(global::SpoutDX.D3D11TEX1D_SRV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Registration lets __GetOrCreateInstance return this same object for the copied address.
        /// </summary>
        private D3D11TEX1D_SRV(global::SpoutDX.D3D11TEX1D_SRV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Stores the address as given; nothing is copied or allocated.
        /// </summary>
        protected D3D11TEX1D_SRV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Frees an owned block if the object is collected without Dispose.
        /// </summary>
        ~D3D11TEX1D_SRV()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The early return on zero makes both repeated Dispose calls and a finalizer after cleanup
        /// harmless.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11TEX1D_SRV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// <para>Describes a 1D texture array SRV.</para>
    /// </summary>
    public unsafe class D3D11TEX1D_ARRAY_SRV : IDisposable
    {
        /// <summary>
        /// Four 4-byte fields fill the 16 bytes in order, at offsets 0, 4, 8 and 12.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct __Internal
        {
            internal uint MostDetailedMip;

            internal uint MipLevels;

            internal uint FirstArraySlice;

            internal uint ArraySize;

        }

        /// <summary>
        /// Registry keyed by the address of each 16-byte block.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX1D_ARRAY_SRV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX1D_ARRAY_SRV>();

        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.D3D11TEX1D_ARRAY_SRV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX1D_ARRAY_SRV(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Reuses a registered wrapper when one exists, so saving the result keeps one managed
        /// object per address.
        /// </summary>
        internal static global::SpoutDX.D3D11TEX1D_ARRAY_SRV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11TEX1D_ARRAY_SRV ret;
            if (global::SpoutDX.D3D11TEX1D_ARRAY_SRV.NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D11TEX1D_ARRAY_SRV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D11TEX1D_ARRAY_SRV.NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D11TEX1D_ARRAY_SRV __CreateInstance(global::SpoutDX.D3D11TEX1D_ARRAY_SRV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX1D_ARRAY_SRV(native, skipVTables);
        }

        /// <summary>
        /// Allocates 16 bytes and copies all four fields.
        /// </summary>
        private static void* __CopyValue(D3D11TEX1D_ARRAY_SRV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX1D_ARRAY_SRV.__Internal));
            *(global::SpoutDX.D3D11TEX1D_ARRAY_SRV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Marks the copy owned, so this wrapper is responsible for freeing it.
        /// </summary>
        private D3D11TEX1D_ARRAY_SRV(global::SpoutDX.D3D11TEX1D_ARRAY_SRV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance at IntPtr.Zero.
        /// </summary>
        protected D3D11TEX1D_ARRAY_SRV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Runs cleanup only if Dispose was never called.
        /// </summary>
        ~D3D11TEX1D_ARRAY_SRV()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees the block only when this wrapper allocated it.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11TEX1D_ARRAY_SRV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// <para>Describes a 2D texture SRV.</para>
    /// </summary>
    public unsafe class D3D11TEX2D_SRV : IDisposable
    {
        /// <summary>
        /// Same 8-byte layout as the 1D texture view: MostDetailedMip at offset 0, MipLevels at 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal uint MostDetailedMip;

            internal uint MipLevels;

        }

        /// <summary>
        /// Independent of the 1D registry even though the layouts match.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX2D_SRV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX2D_SRV>();

        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.D3D11TEX2D_SRV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX2D_SRV(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Zero gives null; otherwise lookup first, then a non-owning wrapper that is stored only
        /// when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.D3D11TEX2D_SRV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11TEX2D_SRV ret;
            if (global::SpoutDX.D3D11TEX2D_SRV.NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D11TEX2D_SRV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D11TEX2D_SRV.NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D11TEX2D_SRV __CreateInstance(global::SpoutDX.D3D11TEX2D_SRV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX2D_SRV(native, skipVTables);
        }

        /// <summary>
        /// The value is copied, so the wrapper never points at the caller's struct.
        /// </summary>
        private static void* __CopyValue(D3D11TEX2D_SRV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX2D_SRV.__Internal));
            *(global::SpoutDX.D3D11TEX2D_SRV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Owning constructor that registers the wrapper under the copied block's address.
        /// </summary>
        private D3D11TEX2D_SRV(global::SpoutDX.D3D11TEX2D_SRV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps a borrowed address; ownership stays false.
        /// </summary>
        protected D3D11TEX2D_SRV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Finalizer fallback for an owned block.
        /// </summary>
        ~D3D11TEX2D_SRV()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unregisters first, then frees owned memory and clears the address.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11TEX2D_SRV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// <para>Describes a 2D texture array SRV.</para>
    /// </summary>
    public unsafe class D3D11TEX2D_ARRAY_SRV : IDisposable
    {
        /// <summary>
        /// Four 4-byte fields in order fill the 16 bytes with no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct __Internal
        {
            internal uint MostDetailedMip;

            internal uint MipLevels;

            internal uint FirstArraySlice;

            internal uint ArraySize;

        }

        /// <summary>
        /// Registry for 16-byte 2D array view blocks.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX2D_ARRAY_SRV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX2D_ARRAY_SRV>();

        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.D3D11TEX2D_ARRAY_SRV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX2D_ARRAY_SRV(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// A borrowed address becomes a non-owning wrapper unless one is already registered for it.
        /// </summary>
        internal static global::SpoutDX.D3D11TEX2D_ARRAY_SRV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11TEX2D_ARRAY_SRV ret;
            if (global::SpoutDX.D3D11TEX2D_ARRAY_SRV.NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D11TEX2D_ARRAY_SRV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D11TEX2D_ARRAY_SRV.NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D11TEX2D_ARRAY_SRV __CreateInstance(global::SpoutDX.D3D11TEX2D_ARRAY_SRV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX2D_ARRAY_SRV(native, skipVTables);
        }

        /// <summary>
        /// Allocates and fills a 16-byte copy of the value.
        /// </summary>
        private static void* __CopyValue(D3D11TEX2D_ARRAY_SRV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX2D_ARRAY_SRV.__Internal));
            *(global::SpoutDX.D3D11TEX2D_ARRAY_SRV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Owns and registers the copy.
        /// </summary>
        private D3D11TEX2D_ARRAY_SRV(global::SpoutDX.D3D11TEX2D_ARRAY_SRV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Keeps the pointer as given, or IntPtr.Zero when it is null.
        /// </summary>
        protected D3D11TEX2D_ARRAY_SRV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Frees an owned block when the object is collected without Dispose.
        /// </summary>
        ~D3D11TEX2D_ARRAY_SRV()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// No native destructor exists here, so callNativeDtor has no effect.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11TEX2D_ARRAY_SRV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Managed wrapper for the 8-byte mip-range block of a 3D texture view, built on the same
    /// pattern as the other view classes.
    /// </summary>
    public unsafe class D3D11TEX3D_SRV : IDisposable
    {
        /// <summary>
        /// MostDetailedMip at offset 0 and MipLevels at 4, 8 bytes in total.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal uint MostDetailedMip;

            internal uint MipLevels;

        }

        /// <summary>
        /// Registry for this class's wrappers, keyed by block address.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX3D_SRV> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.D3D11TEX3D_SRV>();

        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.D3D11TEX3D_SRV __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX3D_SRV(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Returns null for zero, the registered wrapper when there is one, or else a new
        /// non-owning wrapper.
        /// </summary>
        internal static global::SpoutDX.D3D11TEX3D_SRV __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D11TEX3D_SRV ret;
            if (global::SpoutDX.D3D11TEX3D_SRV.NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.D3D11TEX3D_SRV.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.D3D11TEX3D_SRV.NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.D3D11TEX3D_SRV __CreateInstance(global::SpoutDX.D3D11TEX3D_SRV.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D11TEX3D_SRV(native, skipVTables);
        }

        /// <summary>
        /// Copies the 8-byte value into newly allocated unmanaged memory.
        /// </summary>
        private static void* __CopyValue(D3D11TEX3D_SRV.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D11TEX3D_SRV.__Internal));
            *(global::SpoutDX.D3D11TEX3D_SRV.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The copy is owned, so Dispose or the finalizer will free it.
        /// </summary>
        private D3D11TEX3D_SRV(global::SpoutDX.D3D11TEX3D_SRV.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Stores a borrowed address without taking ownership.
        /// </summary>
        protected D3D11TEX3D_SRV(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Fallback cleanup when Dispose was not called.
        /// </summary>
        ~D3D11TEX3D_SRV()
        {
            Dispose(false, __ownsNativeInstance);
        }

        /// <summary>
        /// Cleans up now and suppresses the finalizer.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Repeated calls stop at the zero check once the first call has cleared __Instance.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D11TEX3D_SRV __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
