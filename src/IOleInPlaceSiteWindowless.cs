/*
 * Lets managed subclasses implement a native interface object whose virtual calls land in C#
 * overrides. The parameterless constructor allocates an 8-byte native block, registers it in the
 * map inherited from IOleInPlaceSiteEx, runs the native constructor and then points the block's
 * vtable slot at a managed copy of the table in which nine entries call static hook methods. Each
 * hook finds the managed object by its native address through __GetInstance and forwards to the
 * member a subclass overrides. The table copy and its thunks are built once per process in
 * VTableLoader and shared by every instance. Dispose unregisters the address, restores the saved
 * vtable pointer and frees the block.
 */
using System;
using System.Runtime.InteropServices;

namespace SpoutDX
{
    public abstract unsafe partial class IOleInPlaceSiteWindowless : global::SpoutDX.IOleInPlaceSiteEx, IDisposable
    {
        /// <summary>
        /// Native layout is one pointer-sized vtable slot, 8 bytes on 64-bit, which is the only
        /// part the managed side reads or patches.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct @__Internal
        {
            /// <summary>
            /// Holds the active vtable; after SetupVTables it points at the shared managed copy
            /// instead of the native table.
            /// </summary>
            internal global::System.IntPtr vfptr_IUnknown;

            [global::System.Runtime.InteropServices.DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IOleInPlaceSiteWindowless@@QEAA@XZ")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [global::System.Runtime.InteropServices.DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IOleInPlaceSiteWindowless@@QEAA@AEBU0@@Z")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

        }

        /// <summary>
        /// Builds a new IOleInPlaceSiteWindowlessInternal wrapper around the address without
        /// reading or updating the map.
        /// </summary>
        internal static new global::SpoutDX.IOleInPlaceSiteWindowless __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.IOleInPlaceSiteWindowlessInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for a zero address and otherwise reuses a registered wrapper; a new wrapper
        /// enters the map only when saveInstance is true, so with the default each call for an
        /// unregistered address yields a separate object.
        /// </summary>
        internal static new global::SpoutDX.IOleInPlaceSiteWindowless __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (global::SpoutDX.IOleInPlaceSiteEx.NativeToManagedMap.TryGetValue(native, out var __result0))
                return (global::SpoutDX.IOleInPlaceSiteWindowless) __result0;
            var __result1 = global::SpoutDX.IOleInPlaceSiteWindowless.__CreateInstance(native, skipVTables);
            if (saveInstance)
                global::SpoutDX.IOleInPlaceSiteEx.NativeToManagedMap[native] = __result1;
            return __result1;
        }

        /// <summary>
        /// Every hook goes through here; unlike __GetOrCreateInstance it never creates a wrapper,
        /// so a native call on an address that was disposed or never registered throws.
        /// </summary>
        internal static new global::SpoutDX.IOleInPlaceSiteWindowless __GetInstance(global::System.IntPtr native)
        {
            if (!global::SpoutDX.IOleInPlaceSiteEx.NativeToManagedMap.TryGetValue(native, out var obj))
                throw new global::System.Exception("No managed instance was found");

            var result = (global::SpoutDX.IOleInPlaceSiteWindowless) obj;
            // Objects that own their block re-run SetupVTables, which does nothing unless the
            // current tables are marked transient.
            if (result.__ownsNativeInstance)
                result.SetupVTables();
            return result;
        }

        /// <summary>
        /// Wraps a native value in an IOleInPlaceSiteWindowlessInternal object.
        /// </summary>
        internal static global::SpoutDX.IOleInPlaceSiteWindowless __CreateInstance(global::SpoutDX.IOleInPlaceSiteWindowless.__Internal native, bool skipVTables = false)
        {
                        return new global::SpoutDX.IOleInPlaceSiteWindowlessInternal(native, skipVTables);
        }

        /// <summary>
        /// Borrows an existing native pointer; the ownership flag stays false, so Dispose will not
        /// free it.
        /// </summary>
        protected IOleInPlaceSiteWindowless(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        protected IOleInPlaceSiteWindowless()
            : this(null)
        {
            // The block is allocated and registered before the vtable is patched, so any call that
            // later arrives through the patched table can resolve this object.
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(global::SpoutDX.IOleInPlaceSiteWindowless.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            global::SpoutDX.IOleInPlaceSiteWindowless.__Internal.ctor(__Instance);
            // The flag is true only when the runtime type is exactly this class; on the first
            // setup in the process that leaves the native vtable in place, while later setups
            // always patch.
            SetupVTables((GetType().FullName == "SpoutDX.IOleInPlaceSiteWindowless"));
        }

        ~IOleInPlaceSiteWindowless()
        {
            // Runs only if Dispose was never called; the early return in Dispose makes a repeated
            // cleanup harmless.
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }


        /// <summary>
        /// Neither disposing nor callNativeDtor is read; cleanup depends only on whether a block is
        /// held and whether it is owned.
        /// </summary>
        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.IOleInPlaceSiteEx __dummy;
            // Unregistering before the free means hooks on this address throw rather than reach
            // released memory.
            global::SpoutDX.IOleInPlaceSiteEx.NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
            {
                ((global::SpoutDX.IOleInPlaceSiteWindowless.__Internal*) __Instance)->vfptr_IUnknown = __VTables.Tables[0];
                global::System.Runtime.InteropServices.Marshal.FreeHGlobal(__Instance);
            }
            // Zeroing makes any further Dispose call return at the first check.
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// The static delegate fields keep the hooks reachable; a pointer from
        /// GetFunctionPointerForDelegate stays valid only while its delegate is alive, and the
        /// shared table copy holds these pointers for the life of the process.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr_intPtr_uint _OnInPlaceActivateExDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr_int _OnInPlaceDeactivateExDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr _RequestUIActivateDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr _CanWindowlessActivateDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr _GetCaptureDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr_int _SetCaptureDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr _GetFocusDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr_int _SetFocusDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr_uint_ulong_long_longPtr _OnDefWindowMessageDelegateInstance;

        /// <summary>
        /// ref *pfNoRedraw lets the override write the flag straight into the native caller's
        /// variable.
        /// </summary>
        private static int _OnInPlaceActivateExDelegateHook(global::System.IntPtr __instance, int* pfNoRedraw, uint dwFlags)
        {
            return __GetInstance(__instance).OnInPlaceActivateEx(ref *pfNoRedraw, dwFlags);
        }

        private static int _OnInPlaceDeactivateExDelegateHook(global::System.IntPtr __instance, int fNoRedraw)
        {
            return __GetInstance(__instance).OnInPlaceDeactivateEx(fNoRedraw);
        }

        private static int _RequestUIActivateDelegateHook(global::System.IntPtr __instance)
        {
            return __GetInstance(__instance).RequestUIActivate;
        }

        private static int _CanWindowlessActivateDelegateHook(global::System.IntPtr __instance)
        {
            return __GetInstance(__instance).CanWindowlessActivate();
        }

        public abstract int CanWindowlessActivate();

        private static int _GetCaptureDelegateHook(global::System.IntPtr __instance)
        {
            return __GetInstance(__instance).Capture;
        }

        private static int _SetCaptureDelegateHook(global::System.IntPtr __instance, int fCapture)
        {
            return __GetInstance(__instance).SetCapture(fCapture);
        }

        public abstract int SetCapture(int fCapture);

        private static int _GetFocusDelegateHook(global::System.IntPtr __instance)
        {
            return __GetInstance(__instance).Focus;
        }

        private static int _SetFocusDelegateHook(global::System.IntPtr __instance, int fFocus)
        {
            return __GetInstance(__instance).SetFocus(fFocus);
        }

        public abstract int SetFocus(int fFocus);

        /// <summary>
        /// plResult is passed by reference over the native pointer, so the value the override
        /// assigns is what the native caller reads, while the int return is the call's own status.
        /// </summary>
        private static int _OnDefWindowMessageDelegateHook(global::System.IntPtr __instance, uint msg, ulong wParam, long lParam, long* plResult)
        {
            return __GetInstance(__instance).OnDefWindowMessage(msg, wParam, lParam, ref *plResult);
        }

        public abstract int OnDefWindowMessage(uint msg, ulong wParam, long lParam, ref long plResult);

        public abstract int Capture
        {
            get;
        }

        public abstract int Focus
        {
            get;
        }

        /// <summary>
        /// When no tables have been assigned yet, the getter seeds them with whatever vtable
        /// pointer the block currently holds.
        /// </summary>
        internal override unsafe global::CppSharp.Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                    __vtables.Tables = new global::System.IntPtr[] { ((global::SpoutDX.IOleInPlaceSiteWindowless.__Internal*) __Instance)->vfptr_IUnknown };
                return __vtables;
            }
            set
            {
                __vtables = value;
            }
        }

        /// <summary>
        /// Skips the loader unless the current tables are marked transient; otherwise stores the
        /// shared tables the loader returns.
        /// </summary>
        internal override void SetupVTables(bool destructorOnly = false)
        {
            if (!__VTables.IsTransient)
                return;
            __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        internal static class VTableLoader
        {
            /// <summary>
            /// One entry per vtable of the native object; this class patches a single table.
            /// </summary>
            static readonly unsafe global::System.IntPtr*[] ManagedVTables;
            /// <summary>
            /// Native-callable entry points for the nine hooks, in the order SetupVTables places
            /// them into slots.
            /// </summary>
            static readonly global::System.IntPtr[] Thunks;
            /// <summary>
            /// Shared by all instances; Tables[0] keeps the native vtable pointer read from the
            /// first instance set up.
            /// </summary>
            static global::CppSharp.Runtime.VTables VTables;
            /// <summary>
            /// Declared volatile so the unlocked first check sees the value written inside the
            /// lock.
            /// </summary>
            static volatile bool initialized = false;
            /// <summary>
            /// Handle list passed to CloneTable for the copied table memory, kept in a static field
            /// alongside the copy.
            /// </summary>
            static readonly global::System.Collections.Generic.List<global::CppSharp.Runtime.SafeUnmanagedMemoryHandle>
                SafeHandles = new global::System.Collections.Generic.List<global::CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            /// <summary>
            /// Runs once before the loader is first used, so every delegate and its function
            /// pointer exist before any table is patched.
            /// </summary>
            static unsafe VTableLoader()
            {
                ManagedVTables = new global::System.IntPtr*[1];
                Thunks = new global::System.IntPtr[9];
                global::SpoutDX.IOleInPlaceSiteWindowless._OnInPlaceActivateExDelegateInstance += global::SpoutDX.IOleInPlaceSiteWindowless._OnInPlaceActivateExDelegateHook;
                global::SpoutDX.IOleInPlaceSiteWindowless._OnInPlaceDeactivateExDelegateInstance += global::SpoutDX.IOleInPlaceSiteWindowless._OnInPlaceDeactivateExDelegateHook;
                global::SpoutDX.IOleInPlaceSiteWindowless._RequestUIActivateDelegateInstance += global::SpoutDX.IOleInPlaceSiteWindowless._RequestUIActivateDelegateHook;
                global::SpoutDX.IOleInPlaceSiteWindowless._CanWindowlessActivateDelegateInstance += global::SpoutDX.IOleInPlaceSiteWindowless._CanWindowlessActivateDelegateHook;
                global::SpoutDX.IOleInPlaceSiteWindowless._GetCaptureDelegateInstance += global::SpoutDX.IOleInPlaceSiteWindowless._GetCaptureDelegateHook;
                global::SpoutDX.IOleInPlaceSiteWindowless._SetCaptureDelegateInstance += global::SpoutDX.IOleInPlaceSiteWindowless._SetCaptureDelegateHook;
                global::SpoutDX.IOleInPlaceSiteWindowless._GetFocusDelegateInstance += global::SpoutDX.IOleInPlaceSiteWindowless._GetFocusDelegateHook;
                global::SpoutDX.IOleInPlaceSiteWindowless._SetFocusDelegateInstance += global::SpoutDX.IOleInPlaceSiteWindowless._SetFocusDelegateHook;
                global::SpoutDX.IOleInPlaceSiteWindowless._OnDefWindowMessageDelegateInstance += global::SpoutDX.IOleInPlaceSiteWindowless._OnDefWindowMessageDelegateHook;
                // Thunk indices follow the hook order above, from OnInPlaceActivateEx at 0 to
                // OnDefWindowMessage at 8.
                Thunks[0] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IOleInPlaceSiteWindowless._OnInPlaceActivateExDelegateInstance);
                Thunks[1] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IOleInPlaceSiteWindowless._OnInPlaceDeactivateExDelegateInstance);
                Thunks[2] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IOleInPlaceSiteWindowless._RequestUIActivateDelegateInstance);
                Thunks[3] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IOleInPlaceSiteWindowless._CanWindowlessActivateDelegateInstance);
                Thunks[4] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IOleInPlaceSiteWindowless._GetCaptureDelegateInstance);
                Thunks[5] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IOleInPlaceSiteWindowless._SetCaptureDelegateInstance);
                Thunks[6] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IOleInPlaceSiteWindowless._GetFocusDelegateInstance);
                Thunks[7] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IOleInPlaceSiteWindowless._SetFocusDelegateInstance);
                Thunks[8] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IOleInPlaceSiteWindowless._OnDefWindowMessageDelegateInstance);
            }

            /// <summary>
            /// Double-checked lock: the first caller builds the shared table, and every caller then
            /// points its own block at it.
            /// </summary>
            public static unsafe global::CppSharp.Runtime.VTables SetupVTables(global::System.IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            // Read from the first instance only; later instances receive the same
                            // value as their restore target in Dispose.
                            VTables.Tables = new global::System.IntPtr[] { ((global::SpoutDX.IOleInPlaceSiteWindowless.__Internal*) instance)->vfptr_IUnknown };
                            VTables.Methods = new global::System.Delegate[1][];
                            // Copies 30 entries of the native table, so slots not overwritten
                            // below still call the native implementations.
                            ManagedVTables[0] = global::CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 30);
                            // Slots 15 through 22 take thunks 0 to 7 in order; for example slot 20
                            // receives Thunks[5], the SetCapture hook.
                            ManagedVTables[0][15] = Thunks[0];
                            ManagedVTables[0][16] = Thunks[1];
                            ManagedVTables[0][17] = Thunks[2];
                            ManagedVTables[0][18] = Thunks[3];
                            ManagedVTables[0][19] = Thunks[4];
                            ManagedVTables[0][20] = Thunks[5];
                            ManagedVTables[0][21] = Thunks[6];
                            ManagedVTables[0][22] = Thunks[7];
                            // Slot 29 takes the OnDefWindowMessage hook; slots 23 to 28 keep their
                            // native entries.
                            ManagedVTables[0][29] = Thunks[8];
                            VTables.Methods[0] = new global::System.Delegate[30];
                            initialized = true;
                            // Only the very first call can skip the patch; once initialized is
                            // true the flag has no effect.
                            if (destructorOnly)
                                return VTables;
                        }
                    }
                ((global::SpoutDX.IOleInPlaceSiteWindowless.__Internal*) instance)->vfptr_IUnknown = (global::System.IntPtr) ManagedVTables[0];
                // Returns the shared tables struct, which the caller stores as its __VTables.
                return VTables;
            }
        }
    }
}
