/*
 * Holds a native counter-info record, made of LastDeviceDependentCounter, NumSimultaneousCounters
 * and NumDetectableParallelUnits, in a 12-byte unmanaged block at __Instance. Instances built by
 * the public constructors or from a struct value copy into their own AllocHGlobal block, enter
 * NativeToManagedMap and release the block in Dispose. Instances built from a raw pointer only
 * view memory allocated elsewhere and never free it.
 */
namespace SpoutDX
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;
    using global::System.Collections.Concurrent;

    /// <summary>
    /// <para>Describes an existing counter.</para>
    /// <para><a href="https://docs.microsoft.com/en-us/previous-versions/windows/desktop/legacy/ff476355(v=vs.85)">Read more on docs.microsoft.com</a>.</para>
    /// </summary>
    public unsafe class D3D10COUNTER_INFO : IDisposable
    {
        /// <summary>
        /// Native address of the record. Dispose resets it to IntPtr.Zero.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Casts the address without copying, so the result shares memory with the caller and does
        /// not own it.
        /// </summary>
        internal static global::SpoutDX.D3D10COUNTER_INFO __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10COUNTER_INFO((global::SpoutDX.D3D10COUNTER_INFO.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Lookup order: null for Zero, then an existing map entry, then a fresh non-owning
        /// wrapper. The fresh wrapper is added to the map only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.D3D10COUNTER_INFO __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.D3D10COUNTER_INFO ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var __result0 = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = __result0;
            return __result0;
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10COUNTER_INFO> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, D3D10COUNTER_INFO>();

        /// <summary>
        /// Size pins the struct at 12 bytes whatever the field widths add up to. Allocations and
        /// copies use sizeof, so changing the fields or Size changes every block.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        public unsafe struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0D3D10_COUNTER_INFO@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            internal global::SpoutDX.D3D10COUNTER LastDeviceDependentCounter;

            internal uint NumSimultaneousCounters;

            internal byte NumDetectableParallelUnits;
        }

        internal static global::SpoutDX.D3D10COUNTER_INFO __CreateInstance(global::SpoutDX.D3D10COUNTER_INFO.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.D3D10COUNTER_INFO(native, skipVTables);
        }

        /// <summary>
        /// The struct argument is already a copy. Writing it into a new 12-byte block lets the
        /// wrapper outlive that argument.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.D3D10COUNTER_INFO.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10COUNTER_INFO.__Internal));
            *(global::SpoutDX.D3D10COUNTER_INFO.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Marks the copied block as owned and registers it only after the chained constructor has
        /// set __Instance.
        /// </summary>
        private D3D10COUNTER_INFO(global::SpoutDX.D3D10COUNTER_INFO.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D10COUNTER_INFO(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="D3D10_COUNTER_INFO"/>
        /// <see langword="struct" />.</para>
        /// </summary>
        public D3D10COUNTER_INFO()
        {
            // The new block is not cleared, so all three fields contain leftover bytes until they
            // are assigned.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10COUNTER_INFO.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Makes a byte-for-byte copy of _0's 12-byte record into a new owned block. _0 must be
        /// non-null and must still hold a block.
        /// </summary>
        public D3D10COUNTER_INFO(global::SpoutDX.D3D10COUNTER_INFO _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.D3D10COUNTER_INFO.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.D3D10COUNTER_INFO.__Internal*) __Instance) = *((global::SpoutDX.D3D10COUNTER_INFO.__Internal*) _0.__Instance);
        }

        ~D3D10COUNTER_INFO()
        {
            // Runs for instances that were never disposed explicitly. It frees the block only when
            // this object owns it.
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // After the first call __Instance is Zero, so this check makes repeated Dispose calls
            // do nothing.
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.D3D10COUNTER_INFO __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Borrowed pointers are only unregistered; only owned blocks are freed.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
