/*
 * Holds a 16-byte native struct made of a uint count and a pointer, either in memory this class
 * allocates or at an address it is handed. Objects built from a struct value, with the public
 * constructors or by copying another object, own their block and register it in
 * NativeToManagedMap. Objects made from a raw pointer do neither. Dispose unregisters the block
 * and frees it only when owned. The copy constructor copies just the 16 bytes, so both copies
 * share the same pElems pointer.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using global::SpoutDX.Delegates;
    using global::System.Collections.Concurrent;
    
    public unsafe class TagCADWORD : IDisposable
    {
        
        /// <summary>
        /// Size 16: cElems takes 4 bytes, 4 bytes of padding put pElems at offset 8, and pElems
        /// takes the last 8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct __Internal
        {
            internal uint cElems;
            
            internal global::System.IntPtr pElems;
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0tagCADWORD@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;
        
        static internal readonly ConcurrentDictionary<IntPtr, TagCADWORD> NativeToManagedMap = new ConcurrentDictionary<IntPtr, TagCADWORD>();
        
        internal static TagCADWORD __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new TagCADWORD((TagCADWORD.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Zero gives null; an unregistered address gives a new non-owning wrapper, kept in the map
        /// only when saveInstance is true.
        /// </summary>
        internal static TagCADWORD __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            TagCADWORD ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static TagCADWORD __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new TagCADWORD(native, skipVTables);
        }
        
        /// <summary>
        /// Copies the struct into a new unmanaged block that the caller must take ownership of; the
        /// private constructor below does so.
        /// </summary>
        private static void* __CopyValue(TagCADWORD.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(TagCADWORD.__Internal));
            *(TagCADWORD.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Takes ownership of the copy made by __CopyValue and registers it, so Dispose will free
        /// it.
        /// </summary>
        private TagCADWORD(TagCADWORD.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected TagCADWORD(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// AllocHGlobal does not zero memory, so cElems and pElems start with whatever bytes the
        /// block held.
        /// </summary>
        public TagCADWORD()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(TagCADWORD.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Shallow copy: the new block gets the same cElems and pElems values, so both objects
        /// refer to one element array. A null _0 throws when its __Instance is read.
        /// </summary>
        public TagCADWORD(global::SpoutDX.TagCADWORD _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(TagCADWORD.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((TagCADWORD.__Internal*) __Instance) = *((TagCADWORD.__Internal*) _0.__Instance);
        }

        ~TagCADWORD()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Repeat calls return early. Only an owned block is freed, and the memory pElems points at
        /// is not released here.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            TagCADWORD __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }
}
