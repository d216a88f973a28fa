/*
 * Gives a managed, disposable object over a 20-byte native record. The object either points at
 * memory that lives elsewhere or holds its own copy in unmanaged heap memory.
 * __CreateInstance(IntPtr) and __GetOrCreateInstance wrap an existing address without copying it
 * and do not take ownership. Building from an __Internal value copies it through __CopyValue, owns
 * the new block and registers it in NativeToManagedMap. Dispose, called directly or from the
 * finalizer, drops the table entry, frees the block when owned and zeroes __Instance.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Managed wrapper over a native D3D10_BUFFER_DESC. It is the base class that owns the map,
    /// the __Instance handle and the public Dispose entry point for CD3D10BUFFER_DESC.
    /// </summary>
    public unsafe class D3D10BUFFER_DESC : IDisposable
    {
        /// <summary>
        /// Five 4-byte fields, 5 × 4 = 20 bytes, in native order. CD3D10BUFFER_DESC derives from this
        /// class and redeclares the same layout with `new`.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 20)]
        public struct __Internal
        {
            internal uint ByteWidth;

            internal global::SpoutDX.D3D10USAGE Usage;

            internal uint BindFlags;

            internal uint CPUAccessFlags;

            internal uint MiscFlags;
        }

        /// <summary>
        /// Address of the native record. It stays Zero when the object is built from a null
        /// pointer, and Dispose resets it to Zero.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Static table from native address to wrapper, so repeated lookups of one address can
        /// return the same object. While an entry exists, the table keeps its wrapper reachable, so
        /// that wrapper's finalizer cannot run until Dispose removes the entry.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D10BUFFER_DESC> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.D3D10BUFFER_DESC>();

        /// <summary>
        /// True when this object allocated the block itself; only then does Dispose free it with
        /// FreeHGlobal.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static D3D10BUFFER_DESC __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new D3D10BUFFER_DESC(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Returns null for Zero, and a registered wrapper when one exists. Otherwise it returns a
        /// new non-owning wrapper, which goes into the table only when saveInstance is set.
        /// </summary>
        internal static D3D10BUFFER_DESC __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            D3D10BUFFER_DESC managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static D3D10BUFFER_DESC __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new D3D10BUFFER_DESC(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            // Allocates sizeof(__Internal) bytes, 20 by the declared layout, and copies the value
            // in. The caller takes ownership of the block.
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D10BUFFER_DESC(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected D3D10BUFFER_DESC(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        ~D3D10BUFFER_DESC()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // A Zero address marks an empty or already disposed object, so repeated calls stop
            // here.
            if (__Instance == global::System.IntPtr.Zero)
                return;
            D3D10BUFFER_DESC removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }
}
