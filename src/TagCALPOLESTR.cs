/*
 * Holds a 16-byte native struct with a uint count and a pointer, in memory this class allocates or
 * at an address supplied by the caller. Objects created from a struct value, with the public
 * constructors or as a copy own their block and add it to NativeToManagedMap. Objects created from
 * a raw pointer neither own nor register it. Dispose drops the map entry and frees the block only
 * when it is owned. Copies duplicate the 16 bytes, so pElems is shared rather than duplicated.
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
    
    public unsafe class TagCALPOLESTR : IDisposable
    {
        
        /// <summary>
        /// 16 bytes in all: a 4-byte cElems, 4 bytes of padding, then the 8-byte pElems at offset
        /// 8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct __Internal
        {
            internal uint cElems;
            
            internal global::System.IntPtr pElems;
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0tagCALPOLESTR@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;
        
        static internal readonly ConcurrentDictionary<IntPtr, TagCALPOLESTR> NativeToManagedMap = new ConcurrentDictionary<IntPtr, TagCALPOLESTR>();
        
        internal static TagCALPOLESTR __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new TagCALPOLESTR((TagCALPOLESTR.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for zero, the mapped wrapper if one exists, or else a new wrapper that owns
        /// nothing and is mapped only when saveInstance is true.
        /// </summary>
        internal static TagCALPOLESTR __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            TagCALPOLESTR ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static TagCALPOLESTR __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new TagCALPOLESTR(native, skipVTables);
        }
        
        /// <summary>
        /// Places a copy of the struct in freshly allocated unmanaged memory; the private
        /// constructor below takes ownership of it.
        /// </summary>
        private static void* __CopyValue(TagCALPOLESTR.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(TagCALPOLESTR.__Internal));
            *(TagCALPOLESTR.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Marks the __CopyValue block as owned and maps it, so Dispose frees it.
        /// </summary>
        private TagCALPOLESTR(TagCALPOLESTR.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected TagCALPOLESTR(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// The new block is not zeroed by AllocHGlobal, so both fields hold leftover bytes until
        /// they are set.
        /// </summary>
        public TagCALPOLESTR()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(TagCALPOLESTR.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies the 16 bytes of _0's block, so both objects share one pElems target; passing null
        /// throws on the __Instance access.
        /// </summary>
        public TagCALPOLESTR(global::SpoutDX.TagCALPOLESTR _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(TagCALPOLESTR.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((TagCALPOLESTR.__Internal*) __Instance) = *((TagCALPOLESTR.__Internal*) _0.__Instance);
        }

        ~TagCALPOLESTR()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Safe to call twice, because the second call sees zero and returns. Only owned blocks are
        /// freed, and whatever pElems points to is left alone.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            TagCALPOLESTR __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }
}
