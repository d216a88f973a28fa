/*
 * Abstract managed base for a native interface with one callback, QuickActivate, which native code
 * calls through slot 3 of a shared managed vtable. The parameterless constructor allocates the
 * 8-byte native object, registers it, runs the native constructor and then patches its vtable
 * through VTableLoader. The hook turns the raw argument pointers into TagQACONTAINER and
 * TagQACONTROL wrappers before calling the subclass override. Dispose unregisters the object,
 * restores the recorded vtable pointer and frees owned memory.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
namespace SpoutDX
{
    public abstract unsafe class IQuickActivate : IDisposable
    {
        /// <summary>
        /// One vtable pointer of 8 bytes. ctor runs the native parameterless constructor on memory
        /// that has already been allocated.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IQuickActivate@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
        }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Holding the delegate in a static field keeps it alive for as long as native code may
        /// call the thunk made from it.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr___IntPtr _QuickActivateDelegateInstance;

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Creates an unowned, unregistered IQuickActivateInternal over the given pointer.
        /// </summary>
        internal static global::SpoutDX.IQuickActivate __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.IQuickActivateInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Zero gives null and a registered pointer gives its wrapper. Any other pointer gets a new
        /// wrapper, which is saved only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.IQuickActivate __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.IQuickActivate ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = global::SpoutDX.IQuickActivate.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.IQuickActivate __GetInstance(global::System.IntPtr native)
        {

            global::SpoutDX.IQuickActivate ret;
            // A callback for a pointer that is not in the map throws rather than creating a
            // wrapper.
            if (!NativeToManagedMap.TryGetValue(native, out ret))
                throw new global::System.Exception("No managed instance was found");

            // Owned objects re-run SetupVTables, which replaces __VTables only while it reports
            // IsTransient.
            if (ret.__ownsNativeInstance)
                ret.SetupVTables();
            return ret;
        }

        internal static global::SpoutDX.IQuickActivate __CreateInstance(global::SpoutDX.IQuickActivate.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.IQuickActivateInternal(native, skipVTables);
        }

        protected IQuickActivate(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at zero, and Dispose then returns immediately.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        protected IQuickActivate()
        {
            // Allocation and registration come first, the native constructor writes the original
            // vtable pointer, and SetupVTables reads and replaces that pointer. Changing this
            // order would leave it cloning an unset table.
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor((__Instance));
            // destructorOnly is true only when the runtime type's full name equals the base type's
            // name, which a subclass's name never does.
            SetupVTables(GetType().FullName == "SpoutDX.IQuickActivate");
        }

        ~IQuickActivate()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            // Explicit disposal suppresses the finalizer, because cleanup is already done.
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // A zero __Instance marks the object as disposed or unbound, which makes repeated
            // Dispose calls harmless.
            if (__Instance == IntPtr.Zero)
            {
                return;
            }
            global::SpoutDX.IQuickActivate __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Owned blocks get the vtable pointer recorded in __VTables written back at offset 0
            // before the memory is freed.
            if (__ownsNativeInstance)
            {
                *(void**)((byte*) __Instance + 0) = __VTables.Tables[0].ToPointer();
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        public abstract int QuickActivate(global::SpoutDX.TagQACONTAINER pQaContainer,
            global::SpoutDX.TagQACONTROL pQaControl);

        private static int _QuickActivateDelegateHook(global::System.IntPtr __instance, global::System.IntPtr pQaContainer,
            global::System.IntPtr pQaControl)
        {
                // Throws if the native object pointer was never registered.
                var __target = global::SpoutDX.IQuickActivate.__GetInstance(__instance);
                // Argument pointers are wrapped without saving them. A zero pointer becomes null,
                // and an unregistered struct gets a temporary unowned wrapper over the caller's
                // memory.
                var __pQaContainer = global::SpoutDX.TagQACONTAINER.__GetOrCreateInstance(pQaContainer);
                var __pQaControl = global::SpoutDX.TagQACONTROL.__GetOrCreateInstance(pQaControl);
                // The override's int result goes back to the native caller as the slot's return
                // value.
                return __target.QuickActivate(__pQaContainer, __pQaControl);
        }

        /// <summary>
        /// Registry shared by every wrapper of this type, keyed by native address, and used by the
        /// hook to find the target.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.IQuickActivate> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.IQuickActivate>();

        protected CppSharp.Runtime.VTables __vtables = new CppSharp.Runtime.VTables();

        /// <summary>
        /// When empty, it records the vtable pointer currently stored at offset 0 of the native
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

        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
            {
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
            }
        }

        /// <summary>
        /// Shared managed vtable, built once under a double-checked lock and then installed on each
        /// instance.
        /// </summary>
        internal static class VTableLoader
        {
            static VTableLoader()
            {
                // Hooks the delegate and records its function pointer as Thunks[0] before any
                // table is built.
                global::SpoutDX.IQuickActivate._QuickActivateDelegateInstance += global::SpoutDX.IQuickActivate._QuickActivateDelegateHook;
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IQuickActivate._QuickActivateDelegateInstance);
            }

            /// <summary>
            /// volatile lets the check outside the lock see the flag set inside it.
            /// </summary>
            private static volatile bool initialized;
            private static readonly void*[] ManagedVTables = new void*[1];
            private static readonly System.IntPtr[] Thunks = new System.IntPtr[1];

            private static CppSharp.Runtime.VTables VTables = new CppSharp.Runtime.VTables();

            private static readonly global::System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new global::System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            public static CppSharp.Runtime.VTables SetupVTables(global::System.IntPtr instance, bool destructorOnly = false)
            {
                // After initialization, each call writes the shared managed table into offset 0 of
                // the instance, except when the initializing call returns early with
                // destructorOnly set.
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new System.IntPtr[] { *(System.IntPtr*)(instance + 0).ToPointer() };
                            VTables.Methods = new System.Delegate[1][];
                            // Copies 6 entries, slots 0 through 5, of the native table, then
                            // replaces slot 3 with the thunk. Methods[0] is sized to the same 6
                            // entries.
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 6);
                            ((void**)ManagedVTables[0])[3] = Thunks[0].ToPointer();
                            VTables.Methods[0] = new System.Delegate[6];
                            initialized = true;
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
