/*
 * Wraps a native object so that native calls to slot 5 of its vtable run a managed
 * GetMultiTypeInfoCount override. Managed construction takes one of two paths: the default native
 * constructor or the native copy constructor. Either way, the new block is registered by address
 * and then has its vtable pointer replaced with a shared 7-entry cloned table from VTableLoader.
 * The hook finds the managed object by its native this pointer. Dispose unregisters the address,
 * writes the recorded vtable pointer back and frees the block the object owns. Wrappers around
 * existing pointers own nothing and patch nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    public abstract unsafe class IProvideMultipleClassInfo : IDisposable
    {
        /// <summary>
        /// The struct is a single vtable pointer of 8 bytes, and both owning constructors allocate
        /// exactly this size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IProvideMultipleClassInfo@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// This is the native copy constructor, which the copying overload calls with the new
            /// block and the source's native address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IProvideMultipleClassInfo@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// When this flag is set, Dispose restores and frees the block and __GetInstance re-runs
        /// SetupVTables; when it is clear, the block belongs to someone else.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static IProvideMultipleClassInfo __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IProvideMultipleClassInfoInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Zero gives null, and a registered wrapper is reused. Otherwise a new non-owning wrapper
        /// is created and kept in the map only when saveInstance is true.
        /// </summary>
        internal static IProvideMultipleClassInfo __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            IProvideMultipleClassInfo managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                    return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// An unregistered address throws, so a disposed object cannot be reached through this
        /// lookup.
        /// </summary>
        internal static IProvideMultipleClassInfo __GetInstance(global::System.IntPtr native)
        {
            IProvideMultipleClassInfo managed;
            if (!NativeToManagedMap.TryGetValue(native, out managed))
                throw new global::System.Exception("No managed instance was found");

            if (managed.__ownsNativeInstance)
                managed.SetupVTables();
            return managed;
        }

        internal static IProvideMultipleClassInfo __CreateInstance(IProvideMultipleClassInfo.__Internal native, bool skipVTables = false)
        {
            return new IProvideMultipleClassInfoInternal(native, skipVTables);
        }

        /// <summary>
        /// This wraps an existing block without taking ownership, registering it or patching its
        /// vtable, and null leaves __Instance zero.
        /// </summary>
        protected IProvideMultipleClassInfo(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        protected IProvideMultipleClassInfo()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IProvideMultipleClassInfo.__Internal));
            __ownsNativeInstance = true;
            // The object is registered before the vtable swap so the hook can find it once the
            // thunk is installed.
            NativeToManagedMap[__Instance] = this;
            // The native constructor runs first because SetupVTables reads the vtable pointer it
            // writes at offset 0.
            __Internal.ctor(__Instance);
            SetupVTables(GetType().FullName == "SpoutDX.IProvideMultipleClassInfo");
        }

        /// <summary>
        /// This allocates a new owned block and lets the native copy constructor fill it from _0's
        /// block. It throws ArgumentNullException when _0 is null, because the native side takes a
        /// reference.
        /// </summary>
        protected IProvideMultipleClassInfo(global::SpoutDX.IProvideMultipleClassInfo _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IProvideMultipleClassInfo.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = _0.__Instance;
            __Internal.cctor(__Instance, __arg0);
            // As in the default constructor, the cloned table is installed for any derived type
            // after the native copy constructor has set the original vtable pointer.
            SetupVTables(GetType().FullName == "SpoutDX.IProvideMultipleClassInfo");
        }

        ~IProvideMultipleClassInfo()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A zero __Instance makes repeat calls return at once. For owned blocks, the pointer
        /// recorded in __VTables is written back over the cloned table just before the memory is
        /// freed.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            IProvideMultipleClassInfo __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
            {
                ((__Internal*) __Instance)->vfptr_IUnknown = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Native calls to slot 5 land here. The object is looked up with the map indexer, which
        /// throws KeyNotFoundException for an unknown address and, unlike __GetInstance, does not
        /// call SetupVTables. The int the override returns goes back to the caller.
        /// </summary>
        private static int _GetMultiTypeInfoCountDelegateHook(IntPtr __instance, uint* pcti)
        {
            var __target = NativeToManagedMap[__instance];
            // The override writes the count straight through pcti.
            var __ret = __target.GetMultiTypeInfoCount(ref *pcti);
            return __ret;
        }

        public abstract int GetMultiTypeInfoCount(ref uint pcti);

        private static global::SpoutDX.Delegates.Func_int___IntPtr_uintPtr _GetMultiTypeInfoCountDelegateInstance;

        protected CppSharp.Runtime.VTables __vtables;

        /// <summary>
        /// The first read of an empty value captures the pointer at offset 0 as the single table
        /// entry.
        /// </summary>
        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                    __vtables.Tables = new IntPtr[] { *(IntPtr*)(__Instance + 0) };
                return __vtables;
            }

            set
            {
                __vtables = value;
            }
        }

        /// <summary>
        /// The loader runs only while the value is transient, and afterwards the shared VTables
        /// value is kept.
        /// </summary>
        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        /// <summary>
        /// This map is shared across threads and instances, and the hook depends on it to map
        /// native addresses back to objects.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IProvideMultipleClassInfo> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IProvideMultipleClassInfo>();

        internal static class VTableLoader
        {
            private static volatile bool initialized;

            /// <summary>
            /// This holds the one cloned table shared by all owned instances, and the array is also
            /// the lock object for setup.
            /// </summary>
            private static readonly IntPtr*[] ManagedVTables = new IntPtr*[1];

            private static readonly IntPtr[] Thunks = new IntPtr[1];

            private static CppSharp.Runtime.VTables VTables;

            private static readonly global::System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new global::System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            static VTableLoader()
            {
                global::SpoutDX.IProvideMultipleClassInfo._GetMultiTypeInfoCountDelegateInstance += _GetMultiTypeInfoCountDelegateHook;
                // The delegate is stored in a static field first, keeping it reachable for as long
                // as its function pointer may be called.
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IProvideMultipleClassInfo._GetMultiTypeInfoCountDelegateInstance);
            }

            /// <remarks>Thread-safe method</remarks>
            public static CppSharp.Runtime.VTables SetupVTables(IntPtr instance, bool destructorOnly = false)
            {
                // Perf. win to avoid taking a lock in most cases as each managed type have their own copy.
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            // This captures the initializing instance's original vtable pointer,
                            // which becomes the value every instance restores on Dispose.
                            VTables.Tables = new IntPtr[] { *(IntPtr*)(instance + 0) };
                            VTables.Methods = new Delegate[1][];

                            // Seven entries are copied into memory tracked by SafeHandles, and
                            // only entry 5 is redirected to the managed hook.
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 7 );

                            {
                                ManagedVTables[0][ 5 ] = Thunks[0];
                            }

                            {
                                VTables.Methods[0] = new Delegate[7];
                            }
                            // The volatile flag is set after the table is complete, so the
                            // unlocked check never observes a partial table.
                            initialized = true;

                            // Only the initializing call can return here unpatched. Every other
                            // call installs the cloned table.
                            if (destructorOnly)
                                return VTables;
                        }
                    }
                }

                *(void**)(instance + 0) = ManagedVTables[0];

                return VTables;
            }
        }
    }
}
