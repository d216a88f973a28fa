/*
 * Bridges a native object that exposes RegisterDestructionCallback and
 * UnregisterDestructionCallback through virtual table slots 3 and 4.
 * ID3DDestructionNotifierInternal wraps an existing native object and calls its slots 1 to 4
 * through delegates obtained from __VTables. A managed subclass instead gets a new native block
 * whose table pointer is replaced with a shared cloned table, in which slots 3 and 4 point at
 * managed thunks. Those thunks receive the native this pointer, find the managed object through
 * __GetInstance, and forward the call to the abstract overrides. VTableLoader builds that shared
 * table once, under a lock.
 */
namespace SpoutDX
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class ID3DDestructionNotifier : IDisposable
    {
        /// <summary>
        /// The block holds nothing but the table pointer, 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            /// <summary>
            /// The first word of the block; the patching code and Dispose read and write it as
            /// ((void**)__Instance)[0].
            /// </summary>
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ID3DDestructionNotifier@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Besides mapping addresses to wrappers, this map is how the thunks find the managed
        /// object for a native this pointer. A block that is not registered makes them throw.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, ID3DDestructionNotifier> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ID3DDestructionNotifier>();

        /// <summary>
        /// True for blocks that a managed subclass allocated. __GetInstance re-runs SetupVTables
        /// only for these.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// A managed override must write the new id through pCallbackID; the thunk passes it by
        /// reference straight over the native caller's pointer.
        /// </summary>
        public abstract int RegisterDestructionCallback(global::SpoutDX.PFN_DESTRUCTION_CALLBACK callbackFn, global::System.IntPtr pData, ref uint pCallbackID);

        public abstract int UnregisterDestructionCallback(uint callbackID);

        /// <summary>
        /// Borrowing wrappers are always ID3DDestructionNotifierInternal, because the base is
        /// abstract.
        /// </summary>
        internal static ID3DDestructionNotifier __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ID3DDestructionNotifierInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Looks up the map first; a new wrapper is registered only when saveInstance is true.
        /// </summary>
        internal static ID3DDestructionNotifier __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            ID3DDestructionNotifier result;
            if (NativeToManagedMap.TryGetValue(native, out result))
                return result;
            var target = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = target;
            return target;
        }

        /// <summary>
        /// Used by the thunks. An unregistered address throws, so the managed object must stay
        /// registered, and so undisposed, while native code can still call it.
        /// </summary>
        internal static ID3DDestructionNotifier __GetInstance(IntPtr native)
        {
            ID3DDestructionNotifier result;
            if (!NativeToManagedMap.TryGetValue(native, out result))
                throw new global::System.Exception("No managed instance was found");
                
            // For an owned instance this re-applies the managed table if __VTables is still
            // transient.
            if (result.__ownsNativeInstance)
            result.SetupVTables();
            return result;
        }

        internal static ID3DDestructionNotifier __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ID3DDestructionNotifierInternal(native, skipVTables);
        }

        /// <summary>
        /// Borrowing constructor: it stores the address and leaves ownership false and the map
        /// untouched.
        /// </summary>
        protected ID3DDestructionNotifier(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// Setup for managed implementations. The ordering matters: register, then let the native
        /// constructor write the original table pointer, then let SetupVTables capture it and patch
        /// in the shared table.
        /// </summary>
        protected ID3DDestructionNotifier()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ID3DDestructionNotifier.__Internal));
            // Registered before any thunk can run, so __GetInstance can resolve this block.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The native constructor initialises the table pointer that VTableLoader clones and
            // that Dispose later restores.
            ID3DDestructionNotifier.__Internal.ctor(__Instance);
            // GetType() on an abstract base always returns a subclass, so the argument is the
            // comparison of that subclass's full name.
            SetupVTables(GetType().FullName == "SpoutDX.ID3DDestructionNotifier");
        }

        ~ID3DDestructionNotifier()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ID3DDestructionNotifier __dummy;
            // Removed first, so a thunk call that arrives after this point throws instead of
            // reaching a disposed object.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // For an owned block, the table pointer captured before patching is written back, and
            // then the block is freed. A borrowed block is only unregistered.
            if (__ownsNativeInstance)
            {
                ((void**) __Instance)[0] = (void*) __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Kept in static fields so the delegates behind the thunk function pointers stay
        /// reachable; a collected delegate would leave native callers with a dangling pointer.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr___IntPtr_uintPtr _RegisterDestructionCallbackDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr_uint _UnregisterDestructionCallbackDelegateInstance;

        /// <summary>
        /// pCallbackID must be a valid pointer, because it is dereferenced to form the ref
        /// argument.
        /// </summary>
        static int _RegisterDestructionCallbackDelegateHook(global::System.IntPtr __instance, global::System.IntPtr callbackFn, global::System.IntPtr pData, uint* pCallbackID)
        {
            var __target = __GetInstance(__instance);
            // A zero callback pointer arrives at the override as a null delegate, not as an
            // exception.
            var __callbackFn = callbackFn == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer<global::SpoutDX.PFN_DESTRUCTION_CALLBACK>(callbackFn);
            return __target.RegisterDestructionCallback(__callbackFn, pData, ref *pCallbackID);
        }

        static int _UnregisterDestructionCallbackDelegateHook(global::System.IntPtr __instance, uint callbackID)
        {
            var __target = __GetInstance(__instance);
            return __target.UnregisterDestructionCallback(callbackID);
        }

        protected CppSharp.Runtime.VTables __vtables;
        /// <summary>
        /// On first read, the current table pointer of the block is captured. For borrowing
        /// wrappers, that is the native object's own table, which GetMethodDelegate indexes.
        /// </summary>
        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                // Lazily filled, so the capture reflects the table at the time of first use, not
                // at construction.
                if (__vtables.IsEmpty)
                    __vtables.Tables = new[] { *((IntPtr*)__Instance) };
                return __vtables;
            }
            set { __vtables = value; }
        }

        /// <summary>
        /// Only a transient table is replaced with the loader's shared one, so repeat calls from
        /// __GetInstance cost one check.
        /// </summary>
        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        /// <summary>
        /// Builds the managed table once per process and hands every managed-implemented instance
        /// the same one.
        /// </summary>
        internal static class VTableLoader
        {
            /// <summary>
            /// Holds the shared cloned table; it also serves as the lock object for the one-time
            /// build.
            /// </summary>
            static readonly void*[] ManagedVTables = new void*[1];

            /// <summary>
            /// Function pointers for the two hooks, fixed in the static constructor before any
            /// table is built.
            /// </summary>
            static readonly IntPtr[] Thunks = new IntPtr[2];

            static CppSharp.Runtime.VTables VTables = default(CppSharp.Runtime.VTables);
            
            static readonly System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            /// <summary>
            /// Volatile so a thread that sees true also sees the finished table, which the
            /// double-checked lock relies on.
            /// </summary>
            static volatile bool initialized;
            static VTableLoader()
            {
                _RegisterDestructionCallbackDelegateInstance += _RegisterDestructionCallbackDelegateHook;
                _UnregisterDestructionCallbackDelegateInstance += _UnregisterDestructionCallbackDelegateHook;
                // Slot order here must match the indices written below: Thunks[0] goes into slot 3
                // and Thunks[1] into slot 4.
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(_RegisterDestructionCallbackDelegateInstance);
                Thunks[1] = Marshal.GetFunctionPointerForDelegate(_UnregisterDestructionCallbackDelegateInstance);
            }

            /// <summary>
            /// The first caller clones the instance's table, which has five slots, and redirects
            /// slots 3 and 4 to the thunks. Every call except a destructorOnly first call then
            /// points the instance at the shared clone.
            /// </summary>
            public static CppSharp.Runtime.VTables SetupVTables(global::System.IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            // Records the original native table, which Dispose later writes back.
                            VTables.Tables = new[] { *((IntPtr*)instance) };
                            VTables.Methods = new Delegate[1][];
                            // CloneTable keeps the new memory alive through SafeHandles, which is
                            // a static list, so the shared table lasts for the process.
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles,
                                instance, 0, 5);
                            ((IntPtr*)ManagedVTables[0])[3] = Thunks[0];
                            ((IntPtr*)ManagedVTables[0])[4] = Thunks[1];
                            VTables.Methods[0] = new Delegate[5];
                            initialized = true;

                            // With destructorOnly, the first caller builds the shared table but
                            // leaves its own instance pointing at the original one.
                            if (destructorOnly) return VTables;
                        }
                    }
                }

                *((IntPtr*)instance) = (IntPtr)ManagedVTables[0];

                return VTables;
            }
        }
    }

    public unsafe partial class ID3DDestructionNotifierInternal : ID3DDestructionNotifier, IDisposable
    {
        private static void* __CopyValue(ID3DDestructionNotifier.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ID3DDestructionNotifier.__Internal));
            *(ID3DDestructionNotifier.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Owns a by-value copy of the struct, including the table pointer it carried.
        /// </summary>
        internal ID3DDestructionNotifierInternal(ID3DDestructionNotifier.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// skipVTables is not forwarded; the base always receives false.
        /// </summary>
        internal ID3DDestructionNotifierInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~ID3DDestructionNotifierInternal()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// The caller must keep callbackFn referenced while it is registered, because the function
        /// pointer handed to native code does not keep the delegate alive.
        /// </summary>
        public override int RegisterDestructionCallback(global::SpoutDX.PFN_DESTRUCTION_CALLBACK callbackFn, global::System.IntPtr pData, ref uint pCallbackID)
        {
            // A null delegate is passed as a zero pointer.
            var __arg0 = callbackFn == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(callbackFn);
            fixed (uint* __pCallbackID = &pCallbackID)
                return __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr___IntPtr_uintPtr>(0, 3, 0).Invoke(__Instance, __arg0, pData, __pCallbackID);
        }

        /// <summary>
        /// Calls slot 4 of the captured native table with the id from an earlier registration.
        /// </summary>
        public override int UnregisterDestructionCallback(uint callbackID)
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_uint>(0, 4, 0).Invoke(__Instance, callbackID);
            return __ret;
        }

        /// <summary>
        /// AddRef and Release use slots 1 and 2 of the native table and return the counts that
        /// native code reports.
        /// </summary>
        public virtual uint AddRef()
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 1, 0).Invoke(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 2, 0).Invoke(__Instance);
            return __ret;
        }
    }
}
