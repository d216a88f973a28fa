/*
 * Lets managed code call methods on native connection points, on enumerators of connection points
 * and on connection-point containers. Each class can be built in two ways. One way copies an
 * 8-byte __Internal value into unmanaged memory that the class allocates, marks that memory as
 * owned and registers it in NativeToManagedMap. The other way wraps an existing native pointer
 * without taking ownership. Every method looks up a delegate for a slot of vtable 0 through
 * __VTables, calls it with __Instance as the object pointer and returns the native result
 * unchanged. AddRef and Release use slots 1 and 2, and the interface methods use the higher slots
 * named in each call.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
namespace SpoutDX
{
    public unsafe class IConnectionPointInternal : global::SpoutDX.IConnectionPoint, IDisposable
    {
        /// <summary>
        /// Value constructor: __CopyValue copies native into fresh unmanaged memory, then the
        /// object is marked as owning that block and is registered under its address, so pointer
        /// lookups return this wrapper.
        /// </summary>
        internal IConnectionPointInternal(global::SpoutDX.IConnectionPoint.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Allocates 8 bytes, room for one 64-bit pointer, and copies the struct into them. The
        /// caller gets the raw block and becomes responsible for it.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.IConnectionPoint.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(8);
            *(global::SpoutDX.IConnectionPoint.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Wrapping constructor: passes the pointer to the base class with skipVTables forced to
        /// false and leaves __ownsNativeInstance at its default of false.
        /// </summary>
        internal IConnectionPointInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        /// <summary>
        /// The finalizer passes the ownership flag as callNativeDtor, so cleanup depends on whether
        /// this wrapper allocated the native block.
        /// </summary>
        ~IConnectionPointInternal()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public override unsafe int GetConnectionPointContainer(global::SpoutDX.IConnectionPointContainer ppCPC)
        {
            // A null ppCPC becomes a zero pointer. The native slot gets the address of this local,
            // not the wrapper's own field.
            var __arg0 = ppCPC == null ? IntPtr.Zero : ppCPC.__Instance;
            // Calls slot 4 of vtable 0 with the object pointer and the address of __arg0.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr>(0, 4, 0)(__Instance, new IntPtr(&__arg0));
            return __ret;
        }

        public override unsafe int Unadvise(uint dwCookie)
        {
            // The cookie goes straight to slot 6, and the native int result is returned unchanged.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_uint>(0, 6, 0)(__Instance, dwCookie);
            return __ret;
        }

        public override unsafe int EnumConnections(global::SpoutDX.IEnumConnections ppEnum)
        {
            var __arg0 = ppEnum == null ? IntPtr.Zero : ppEnum.__Instance;
            // Slot 7 gets the address of a local copy of ppEnum's pointer, which is zero when
            // ppEnum is null.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr>(0, 7, 0)(__Instance, new IntPtr(&__arg0));
            return __ret;
        }

        public virtual unsafe uint AddRef()
        {
            // Slot 1, the native AddRef; the returned uint is whatever count the native side
            // reports.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 1, 0)(__Instance);
            return __ret;
        }

        public virtual unsafe uint Release()
        {
            // Slot 2, the native Release; calling it more times than AddRef is the caller's
            // responsibility.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 2, 0)(__Instance);
            return __ret;
        }
    }

    public unsafe partial class IEnumConnectionPointsInternal : global::SpoutDX.IEnumConnectionPoints, IDisposable
    {
        /// <summary>
        /// Copies native into owned memory and registers the wrapper, in the same way as the
        /// IConnectionPointInternal value constructor.
        /// </summary>
        internal IEnumConnectionPointsInternal(global::SpoutDX.IEnumConnectionPoints.__Internal native,
            bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies the 8-byte struct into newly allocated unmanaged memory and returns the raw
        /// block.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.IEnumConnectionPoints.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(8);
            *(global::SpoutDX.IEnumConnectionPoints.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Wraps an existing native pointer; ownership stays false.
        /// </summary>
        internal IEnumConnectionPointsInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IEnumConnectionPointsInternal()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public override unsafe int Next(uint cConnections, global::SpoutDX.IConnectionPoint ppCP, ref uint pcFetched)
        {
            // ppCP's native pointer is copied into a local, which is zero for null, and the slot
            // receives that local's address.
            var __arg1 = ppCP == null ? IntPtr.Zero : ppCP.__Instance;
            // pcFetched is pinned so the native slot can write the fetched count directly into the
            // caller's variable.
            fixed (uint* __pcFetched = &pcFetched)
                return __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_uint___IntPtr_uintPtr>(0, 3, 0)(__Instance, cConnections, new IntPtr(&__arg1), __pcFetched);
        }

        public override unsafe int Skip(uint cConnections)
        {
            // Slot 4 with the number of entries to skip.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_uint>(0, 4, 0)(__Instance, cConnections);
            return __ret;
        }

        public override unsafe int Reset()
        {
            // Slot 5, which takes no arguments beyond the object pointer.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr>(0, 5, 0)(__Instance);
            return __ret;
        }

        /// <summary>
        /// The address of a local pointer is passed, and the clone native code writes there is
        /// handed back in ppEnum.
        /// </summary>
        public override unsafe int Clone(ref global::SpoutDX.IEnumConnectionPoints ppEnum)
        {
            var __arg0 = ppEnum == null ? IntPtr.Zero : ppEnum.__Instance;
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr>(0, 6, 0)(__Instance, new IntPtr(&__arg0));
            // With saveInstance false, a pointer that is already registered returns its existing
            // wrapper. Otherwise a new unowned, unregistered wrapper is made, and a zero written
            // back gives null.
            ppEnum = global::SpoutDX.IEnumConnectionPoints.__GetOrCreateInstance(__arg0, saveInstance: false);
            return __ret;
        }

        public virtual unsafe uint AddRef()
        {
            // Slot 1 of vtable 0.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 1, 0)(__Instance);
            return __ret;
        }

        public virtual unsafe uint Release()
        {
            // Slot 2 of vtable 0.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 2, 0)(__Instance);
            return __ret;
        }
    }

    public unsafe class IConnectionPointContainerInternal : global::SpoutDX.IConnectionPointContainer, IDisposable
    {
        /// <summary>
        /// Value constructor: owned copy plus registration in NativeToManagedMap.
        /// </summary>
        internal IConnectionPointContainerInternal(global::SpoutDX.IConnectionPointContainer.__Internal native,
            bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies the 8-byte struct into a block the caller then owns.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.IConnectionPointContainer.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(8);
            *(global::SpoutDX.IConnectionPointContainer.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Wraps an existing pointer without ownership.
        /// </summary>
        internal IConnectionPointContainerInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IConnectionPointContainerInternal()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public override unsafe int EnumConnectionPoints(global::SpoutDX.IEnumConnectionPoints ppEnum)
        {
            // Slot 3 receives the address of a local holding ppEnum's pointer, which is zero when
            // ppEnum is null.
            var __arg0 = ppEnum == null ? IntPtr.Zero : ppEnum.__Instance;
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr>(0, 3, 0)(__Instance, new IntPtr(&__arg0));
            return __ret;
        }

        public virtual unsafe uint AddRef()
        {
            // Slot 1, the native reference increment.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 1, 0)(__Instance);
            return __ret;
        }

        public virtual unsafe uint Release()
        {
            // Slot 2, the native reference decrement.
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 2, 0)(__Instance);
            return __ret;
        }
    }
}
