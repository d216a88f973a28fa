/*
 * Abstract managed base for a native interface whose single abstract method, OnViewStatusChange,
 * native code is meant to call. The parameterless constructor allocates an 8-byte native object
 * and runs its native constructor. It then registers the object in NativeToManagedMap and points
 * its vtable at a shared managed copy whose slot 8 holds a thunk. When native code calls that
 * slot, the hook finds the wrapper by its pointer and forwards the call to the subclass override.
 * Dispose removes the mapping, writes the vtable pointer recorded in __VTables back and frees
 * owned memory.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
namespace SpoutDX
{
    public abstract unsafe class IAdviseSinkEx : IDisposable
    {
        /// <summary>
        /// The native layout is a single vtable pointer of 8 bytes. ctor runs the native
        /// parameterless constructor on a block the caller has already allocated.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IAdviseSinkEx@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
        }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// The static field keeps the hook delegate reachable, so the function pointer taken from
        /// it in VTableLoader stays valid for native callers.
        /// </summary>
        private static global::SpoutDX.Delegates.Action___IntPtr_uint _OnViewStatusChangeDelegateInstance;

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Wraps an existing pointer in IAdviseSinkExInternal without registering it or owning it.
        /// </summary>
        internal static global::SpoutDX.IAdviseSinkEx __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.IAdviseSinkExInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for zero and the registered wrapper if one exists. Otherwise it returns a
        /// new unowned wrapper, which is registered only when saveInstance is true, so repeated
        /// unsaved lookups of one pointer give distinct wrappers.
        /// </summary>
        internal static global::SpoutDX.IAdviseSinkEx __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.IAdviseSinkEx ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.IAdviseSinkEx.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.IAdviseSinkEx __GetInstance(global::System.IntPtr native)
        {

            global::SpoutDX.IAdviseSinkEx ret;
            // Callbacks reach only registered wrappers; an unknown native pointer throws instead
            // of returning null.
            if (!NativeToManagedMap.TryGetValue(native, out ret))
                throw new global::System.Exception("No managed instance was found");

            // Owned objects re-run SetupVTables, which changes __VTables only while it reports
            // IsTransient.
            if (ret.__ownsNativeInstance)
                ret.SetupVTables();
            return ret;
        }

        internal static global::SpoutDX.IAdviseSinkEx __CreateInstance(global::SpoutDX.IAdviseSinkEx.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.IAdviseSinkExInternal(native, skipVTables);
        }

        protected IAdviseSinkEx(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at zero, which makes a later Dispose return at
            // once.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        protected IAdviseSinkEx()
        {
            // The block is allocated and registered before the native constructor runs, so its
            // address is known to the map from the start.
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // SetupVTables must follow this call, because it reads the vtable pointer that the
            // native constructor writes at offset 0 and then replaces it.
            __Internal.ctor((__Instance));
            // Passes destructorOnly as true only when the runtime type's full name is exactly
            // global::SpoutDX.IAdviseSinkEx.
            SetupVTables(GetType().FullName == "SpoutDX.IAdviseSinkEx");
        }

        ~IAdviseSinkEx()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            // Disposing explicitly makes finalization unnecessary, so the finalizer is suppressed.
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // A zero __Instance means the object was already disposed or never bound, so repeated
            // Dispose calls do nothing.
            if (__Instance == IntPtr.Zero)
            {
                return;
            }
            global::SpoutDX.IAdviseSinkEx __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // For owned blocks, the vtable pointer recorded in __VTables is restored at offset 0
            // before the memory is freed. Unowned wrappers only drop their mapping.
            if (__ownsNativeInstance)
            {
                *(void**)((byte*) __Instance + 0) = __VTables.Tables[0].ToPointer();
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        public abstract void OnViewStatusChange(uint dwViewStatus);

        private static void _OnViewStatusChangeDelegateHook(global::System.IntPtr __instance, uint dwViewStatus)
        {
                // Runs on the native caller's thread with the native object pointer. It throws if
                // that pointer was never registered.
                var __target = global::SpoutDX.IAdviseSinkEx.__GetInstance(__instance);
                __target.OnViewStatusChange(dwViewStatus);
        }

        /// <summary>
        /// Shared by every wrapper of this type and keyed by native address. It is a concurrent
        /// dictionary because wrappers are added and removed from constructors, Dispose and
        /// finalizers.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.IAdviseSinkEx> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.IAdviseSinkEx>();

        protected CppSharp.Runtime.VTables __vtables = new CppSharp.Runtime.VTables();

        /// <summary>
        /// When still empty, it records the current vtable pointer found at offset 0 of the native
        /// object.
        /// </summary>
        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                {
                    __vtables.Tables = new System.IntPtr[]{ *(System.IntPtr*)((byte*) __Instance + 0) };
                }
                return __vtables;
            }
            set
            {
                __vtables = value;
            }
        }

        /// <summary>
        /// It assigns the loader's shared VTables to this wrapper, and only while __VTables reports
        /// IsTransient.
        /// </summary>
        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
            {
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
            }
        }

        /// <summary>
        /// Builds one managed vtable copy that all instances share, using a double-checked lock on
        /// ManagedVTables.
        /// </summary>
        internal static class VTableLoader
        {
            static VTableLoader()
            {
                // Binds the hook to the static delegate and stores its function pointer as the
                // only thunk before any table is cloned.
                global::SpoutDX.IAdviseSinkEx._OnViewStatusChangeDelegateInstance += global::SpoutDX.IAdviseSinkEx._OnViewStatusChangeDelegateHook;
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IAdviseSinkEx._OnViewStatusChangeDelegateInstance);
            }

            /// <summary>
            /// volatile makes the unlocked check observe the true value written inside the lock.
            /// </summary>
            private static volatile bool initialized;
            private static readonly void*[] ManagedVTables = new void*[1];
            private static readonly System.IntPtr[] Thunks = new System.IntPtr[1];

            private static CppSharp.Runtime.VTables VTables = new CppSharp.Runtime.VTables();

            private static readonly global::System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new global::System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            public static CppSharp.Runtime.VTables SetupVTables(global::System.IntPtr instance, bool destructorOnly = false)
            {
                // After the one-time build, each call replaces the instance's vtable pointer at
                // offset 0 with the shared managed copy, unless the build call itself had
                // destructorOnly set.
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new System.IntPtr[] { *(System.IntPtr*)(instance + 0).ToPointer() };
                            VTables.Methods = new System.Delegate[1][];
                            // Clones 9 entries, slots 0 through 8, of the native table using
                            // SafeHandles, then overwrites slot 8 with the thunk so native calls
                            // to it reach _OnViewStatusChangeDelegateHook.
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 9);
                            ((void**)ManagedVTables[0])[8] = Thunks[0].ToPointer();
                            VTables.Methods[0] = new System.Delegate[9];
                            initialized = true;
                            // Only the first, initializing call can return early here. Later calls
                            // with destructorOnly true still patch the instance.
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
