/*
 * Wraps a native object whose vtable is patched so that native callers of two of its slots reach
 * managed overrides of GetLicInfo and RequestLicKey. An instance created from managed code
 * allocates the native block, registers itself in NativeToManagedMap, runs the native constructor,
 * and then swaps the block's vtable pointer for a cloned table. VTableLoader builds that cloned
 * table once, and every owned instance shares it. The static hooks behind the patched slots look
 * the managed object up by its native address. Dispose unregisters the address, restores the
 * recorded vtable pointer and frees memory the object owns.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    public abstract unsafe class IClassFactory2 : IDisposable
    {
        /// <summary>
        /// The only field is the vtable pointer at offset 0, so the 8-byte size is one pointer in a
        /// 64-bit process, and the owning constructor allocates sizeof of this struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IClassFactory2@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// This is true only for blocks this object allocated itself. It decides whether Dispose
        /// restores the vtable and frees the block, and whether __GetInstance runs SetupVTables
        /// again.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static IClassFactory2 __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IClassFactory2Internal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// A zero address returns null, and a wrapper already registered for the address is reused.
        /// Otherwise a new non-owning wrapper is built and registered only when saveInstance is
        /// true, so unsaved calls on the same address yield a fresh wrapper each time.
        /// </summary>
        internal static IClassFactory2 __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            IClassFactory2 managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                    return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// The hooks use this to turn a native this pointer into its managed object. An address
        /// that was never registered, or was removed by Dispose, throws.
        /// </summary>
        internal static IClassFactory2 __GetInstance(global::System.IntPtr native)
        {
            IClassFactory2 managed;
            if (!NativeToManagedMap.TryGetValue(native, out managed))
                throw new global::System.Exception("No managed instance was found");

            if (managed.__ownsNativeInstance)
                managed.SetupVTables();
            return managed;
        }

        internal static IClassFactory2 __CreateInstance(IClassFactory2.__Internal native, bool skipVTables = false)
        {
            return new IClassFactory2Internal(native, skipVTables);
        }

        /// <summary>
        /// This is a non-owning wrapper: it stores the address without registering it or touching
        /// its vtable, and a null pointer leaves __Instance at IntPtr.Zero.
        /// </summary>
        protected IClassFactory2(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        protected IClassFactory2()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IClassFactory2.__Internal));
            __ownsNativeInstance = true;
            // The object is registered before any vtable swap, so __GetInstance can resolve this
            // address by the time a thunk is reachable.
            NativeToManagedMap[__Instance] = this;
            // The native constructor writes the original vtable pointer at offset 0, and
            // SetupVTables reads it next. Reversing the two calls would record and clone
            // uninitialized AllocHGlobal bytes.
            __Internal.ctor(__Instance);
            // destructorOnly is true only when the runtime type's full name is exactly
            // SpoutDX.IClassFactory2, so for a derived type the managed table is installed into
            // this block.
            SetupVTables(GetType().FullName == "SpoutDX.IClassFactory2");
        }

        ~IClassFactory2()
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
            // A zeroed __Instance means the object was already disposed or never attached, so a
            // second Dispose returns at once.
            if (__Instance == IntPtr.Zero)
                return;
            IClassFactory2 __dummy;
            // Once the entry is removed, hooks called with this address throw in __GetInstance
            // instead of reaching a released block.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
            {
                ((__Internal*) __Instance)->vfptr_IUnknown = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Native calls to vtable slot 5 land here. pLicInfo is wrapped in an unregistered,
        /// non-owning TagLICINFO (null when zero), and the override's int result is returned to the
        /// caller unchanged.
        /// </summary>
        private static int _GetLicInfoDelegateHook(IntPtr __instance, IntPtr pLicInfo)
        {
            var __target = __GetInstance(__instance);
            var __marshal_pLicInfo = TagLICINFO.__GetOrCreateInstance(pLicInfo, saveInstance: false, skipVTables: false);
            return __target.GetLicInfo(__marshal_pLicInfo);
        }

        private static int _RequestLicKeyDelegateHook(IntPtr __instance, uint dwReserved, char** pBstrKey)
        {
            var __target = __GetInstance(__instance);
            return __target.RequestLicKey(dwReserved, pBstrKey);
        }

        public abstract int GetLicInfo(TagLICINFO pLicInfo);

        public abstract int RequestLicKey(uint dwReserved, char** pBstrKey);

        /// <summary>
        /// These static delegate fields keep the hook delegates reachable, which
        /// GetFunctionPointerForDelegate needs for as long as native code may call the thunks.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr _GetLicInfoDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr_uint_charPtrPtr _RequestLicKeyDelegateInstance;

        protected CppSharp.Runtime.VTables __vtables;

        /// <summary>
        /// On the first read of an empty value, this snapshots the pointer currently at offset 0 as
        /// the only table. SetupVTables later replaces the whole value with the loader's shared
        /// one.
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

        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IClassFactory2> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IClassFactory2>();

        internal static class VTableLoader
        {
            private static volatile bool initialized;

            private static readonly IntPtr*[] ManagedVTables = new IntPtr*[1];

            private static readonly IntPtr[] Thunks = new IntPtr[2];

            private static CppSharp.Runtime.VTables VTables;

            /// <summary>
            /// This list collects the handles that CloneTable creates for the cloned table's
            /// memory.
            /// </summary>
            private static readonly global::System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new global::System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            static VTableLoader()
            {
                global::SpoutDX.IClassFactory2._GetLicInfoDelegateInstance += _GetLicInfoDelegateHook;
                global::SpoutDX.IClassFactory2._RequestLicKeyDelegateInstance += _RequestLicKeyDelegateHook;
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IClassFactory2._GetLicInfoDelegateInstance);
                Thunks[1] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IClassFactory2._RequestLicKeyDelegateInstance);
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
                            // The first instance to arrive has its original vtable pointer
                            // recorded here. All later instances receive this same value, so
                            // Dispose on any of them writes back this one pointer.
                            VTables.Tables = new IntPtr[] { *(IntPtr*)(instance + 0) };
                            VTables.Methods = new Delegate[1][];

                            // This copies 8 entries from this instance's vtable. Every entry other
                            // than 5 and 6 keeps pointing at the native implementation.
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 8 );

                            {
                                ManagedVTables[0][ 5 ] = Thunks[0];
                            }

                            {
                                ManagedVTables[0][ 6 ] = Thunks[1];
                            }

                            {
                                VTables.Methods[0] = new Delegate[8];
                            }
                            // The flag is set only after the table is complete, and it is
                            // volatile, so threads that skip the lock see a fully built
                            // ManagedVTables[0].
                            initialized = true;

                            // Only the call that performs initialization can return here without
                            // patching. Every later call installs the managed table whatever
                            // destructorOnly is.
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
