/*
 * Lets a managed subclass serve as a native enumerator of connection records. Owned instances
 * allocate native memory, register under its address in NativeToManagedMap and have their table
 * pointer replaced by a shared copy whose slots 3 to 6 call static hooks. Each hook looks up the
 * managed object from the address the native call was made on and forwards to the abstract Next,
 * Skip, Reset or Clone. Next hands over its record buffer as a TagCONNECTDATA wrapper, and Clone
 * writes the enumerator it produces back to the caller. Dispose unregisters and, for owned memory,
 * restores the native table pointer before freeing.
 */
namespace SpoutDX
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Security;
    using CppSharp.Runtime;

    public abstract unsafe partial class IEnumConnections : IDisposable
    {
        /// <summary>
        /// The native object is a single 8-byte table pointer. The imported constructor is run on a
        /// block this class allocates.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IEnumConnections@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr instance);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;
        /// <summary>
        /// Static storage keeps these delegates alive, which the function pointers made from them
        /// in VTableLoader depend on.
        /// </summary>
        private static Delegates.Func_int___IntPtr_uint___IntPtr_uintPtr _NextDelegateInstance;

        private static Delegates.Func_int___IntPtr_uint _SkipDelegateInstance;

        private static Delegates.Func_int___IntPtr _ResetDelegateInstance;

        private static Delegates.Func_int___IntPtr___IntPtr _CloneDelegateInstance;

        protected CppSharp.Runtime.VTables __vtables = new CppSharp.Runtime.VTables();

        internal static IEnumConnections __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IEnumConnectionsInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Zero maps to null and a known address maps to its cached wrapper. A new address gets a
        /// non-owning wrapper that is cached only if saveInstance is true, so unsaved lookups of
        /// the same address are not shared.
        /// </summary>
        internal static IEnumConnections __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            IEnumConnections managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;

            managed = IEnumConnections.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = managed;
            return managed;
        }

        /// <summary>
        /// Every hook resolves its managed target here. Unregistered addresses raise an exception
        /// rather than being wrapped, and owned instances have SetupVTables reapplied before
        /// returning.
        /// </summary>
        internal static IEnumConnections __GetInstance(IntPtr native)
        {
            IEnumConnections managed;
            if (!NativeToManagedMap.TryGetValue(native, out managed))
                throw new global::System.Exception("No managed instance was found");
    
            if (managed.__ownsNativeInstance)
                managed.SetupVTables(false);
    
            return managed;
        }

        /// <summary>
        /// Filled by the owning constructor and by saved lookups, and emptied entry by entry in
        /// Dispose.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, IEnumConnections> NativeToManagedMap = new ConcurrentDictionary<IntPtr, IEnumConnections>();

        internal static IEnumConnections __CreateInstance(IEnumConnections.__Internal native, bool skipVTables = false)
        {
            return new IEnumConnectionsInternal(native, skipVTables);
        }

        /// <summary>
        /// Makes a non-owning, unregistered view of existing native memory. For a null pointer,
        /// __Instance stays zero and Dispose has nothing to do.
        /// </summary>
        protected IEnumConnections(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// The map entry comes first, then the native constructor, then the table change, so hooks
        /// can already resolve this address when they are first called.
        /// </summary>
        protected IEnumConnections()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IEnumConnections.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            global::SpoutDX.IEnumConnections.__Internal.ctor(__Instance);
            // Passing true for this exact class name leaves the native table pointer unchanged;
            // subclasses get the managed thunks installed right away.
            SetupVTables(GetType().FullName == "SpoutDX.IEnumConnections");
        }

        ~IEnumConnections()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A zero __Instance ends the call at once, so a second Dispose or a finalizer after
        /// Dispose does nothing more.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            IEnumConnections __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // For owned memory, the recorded native table pointer is written back into the first
            // word before the block is released.
            if (__ownsNativeInstance)
            {
                ((global::SpoutDX.IEnumConnections.__Internal*) __Instance)->vfptr_IUnknown = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// rgcd is wrapped as it stands, not dereferenced. Next gets the TagCONNECTDATA registered
        /// at that address, or a new non-owning one over the 16 bytes at rgcd, or null when rgcd is
        /// zero; pcFetched is passed by reference so Next's count reaches the native caller.
        /// </summary>
        private static int _NextDelegateHook(global::System.IntPtr __instance, uint cConnections, global::System.IntPtr rgcd, uint* pcFetched)
        {
            var __ret = __GetInstance(__instance).Next(cConnections, global::SpoutDX.TagCONNECTDATA.__GetOrCreateInstance(rgcd, saveInstance: false), ref *pcFetched);
            return __ret;
        }

        public abstract int Next(uint cConnections, global::SpoutDX.TagCONNECTDATA rgcd, ref uint pcFetched);

        /// <summary>
        /// Skip and Reset forward their arguments and hand the managed return value back unchanged.
        /// </summary>
        private static int _SkipDelegateHook(global::System.IntPtr __instance, uint cConnections)
        {
            var __ret = __GetInstance(__instance).Skip(cConnections);
            return __ret;
        }

        public abstract int Skip(uint cConnections);

        private static int _ResetDelegateHook(global::System.IntPtr __instance)
        {
            var __ret = __GetInstance(__instance).Reset();
            return __ret;
        }

        public abstract int Reset();

        private static int _CloneDelegateHook(global::System.IntPtr __instance, global::System.IntPtr ppEnum)
        {
            // A null ppEnum yields a null wrapper; otherwise the pointer it holds is wrapped
            // without being cached. The enumerator Clone leaves there is written back.
            var __ppEnum = global::SpoutDX.IEnumConnections.__GetOrCreateInstance((ppEnum == IntPtr.Zero ? IntPtr.Zero : *(global::System.IntPtr*) ppEnum), saveInstance: false);
            var __ret = __GetInstance(__instance).Clone(ref __ppEnum);
            // Nothing is written when ppEnum is zero. A null result from Clone stores zero, and
            // any other result stores that wrapper's native address.
            if (ppEnum != IntPtr.Zero)
                *(global::System.IntPtr*) ppEnum = __ppEnum == null ? IntPtr.Zero : __ppEnum.__Instance;
            return __ret;
        }

        public abstract int Clone(ref global::SpoutDX.IEnumConnections ppEnum);

        /// <summary>
        /// The first read with no recorded tables captures the instance's current table pointer as
        /// Tables[0], which is the value Dispose later restores.
        /// </summary>
        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                    __vtables.Tables = new IntPtr[]{((global::SpoutDX.IEnumConnections.__Internal*) __Instance)->vfptr_IUnknown};
                return __vtables;
            }
            set
            {
                __vtables = value;
            }
        }

        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient) {
                __VTables = IEnumConnections.VTableLoader.SetupVTables(__Instance, destructorOnly);
            }
        }

        internal static class VTableLoader
        {
            private static volatile bool initialized;

            /// <summary>
            /// Every instance of this type shares one managed table copy, and this array is also
            /// the lock object for building it.
            /// </summary>
            private static readonly System.IntPtr*[] ManagedVTables = new System.IntPtr*[1];

            private static readonly System.IntPtr[] Thunks = new System.IntPtr[4];

            /// <summary>
            /// Records the first set-up instance's native table pointer and is handed to each
            /// caller, so all of them restore that same pointer.
            /// </summary>
            private static CppSharp.Runtime.VTables VTables;

            private static readonly global::System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new global::System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            static VTableLoader()
            {
                _NextDelegateInstance += _NextDelegateHook;
                _SkipDelegateInstance += _SkipDelegateHook;
                _ResetDelegateInstance += _ResetDelegateHook;
                _CloneDelegateInstance += _CloneDelegateHook;
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(_NextDelegateInstance);
                Thunks[1] = Marshal.GetFunctionPointerForDelegate(_SkipDelegateInstance);
                Thunks[2] = Marshal.GetFunctionPointerForDelegate(_ResetDelegateInstance);
                Thunks[3] = Marshal.GetFunctionPointerForDelegate(_CloneDelegateInstance);
            }

            /// <summary>
            /// The first caller, checking the volatile flag again under the lock, records the
            /// native pointer, copies 7 slots and points slots 3 to 6 at the Next, Skip, Reset and
            /// Clone hooks, leaving slots 0 to 2 native. Only on that first call can destructorOnly
            /// skip the swap; every later call stores the shared copy in the instance's first word.
            /// </summary>
            public static CppSharp.Runtime.VTables SetupVTables(global::System.IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new IntPtr[]{(*(global::System.IntPtr*) instance)};
                            VTables.Methods = new Delegate[1][];
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 7);
                            ManagedVTables[0][ 3] = Thunks[0];
                            ManagedVTables[0][ 4] = Thunks[1];
                            ManagedVTables[0][ 5] = Thunks[2];
                            ManagedVTables[0][ 6] = Thunks[3];
                            VTables.Methods[0] = new Delegate[7];
                            initialized = true;
                            if (destructorOnly)
                                return VTables;
                        }
                    }
                }
                (*(global::System.IntPtr*) instance) = (IntPtr) ManagedVTables[0];
                return VTables;
            }
        }
    }
}
