/*
 * Lets managed subclasses implement three native undo interfaces and be called from native code.
 * Building a subclass allocates an 8-byte native object that holds only a vtable pointer. The
 * object is registered in a static native-to-managed map, the native constructor runs, and the
 * object is then pointed at a cloned vtable whose chosen slots hold function pointers for static
 * hook methods. A native call through such a slot lands in a hook, which looks up the wrapper in
 * the map and calls the abstract method, wrapping object-pointer arguments on the way in. Dispose
 * reverses the steps: the map entry is removed, the native vtable pointer is put back and the
 * memory is freed.
 */
using System;
using SpoutDX.Delegates;
using System.Runtime.InteropServices;
using System.Security;
using CppSharp.Runtime;

namespace SpoutDX
{
    #region Abstract Classes

    /// <summary>
    /// Objects built by the parameterless constructor own their native memory and get the managed
    /// vtable. Objects built from an existing pointer through __CreateInstance or
    /// __GetOrCreateInstance reach the protected pointer constructor, which only records the
    /// address.
    /// </summary>
    public unsafe abstract class IOleUndoUnit : IDisposable
    {
        /// <summary>
        /// These delegate fields are static, so the delegates behind the function pointers in the
        /// shared native table stay reachable for as long as the class is loaded. A collected
        /// delegate would leave a dangling table entry.
        /// </summary>
        private static Func_int___IntPtr___IntPtr _DoDelegateInstance;
        private static Func_int___IntPtr_charPtrPtr _GetDescriptionDelegateInstance;
        private static Func_int___IntPtr _OnNextAddDelegateInstance;

        #region Virtual table interop

        #region VTable for IL2CPP, AOT-compiled platforms (iOS and Consoles)

        /// <summary>
        /// Builds one managed copy of the native vtable for this class. All instances that reach it
        /// share that copy, and it is installed into each instance's first word.
        /// </summary>
        internal static class VTableLoader
        {
            /// <summary>
            /// Volatile, so the unlocked first check sees the write made at the end of the locked
            /// block. Together the two checks form double-checked initialization.
            /// </summary>
            private static volatile bool initialized;
            /// <summary>
            /// Holds the single cloned table. The array also serves as the lock object.
            /// </summary>
            private static readonly IntPtr*[] ManagedVTables = new IntPtr*[1];
            /// <summary>
            /// Function pointers for the hooks in the order Do, GetDescription, OnNextAdd. They are
            /// copied into slots 3, 4 and 6 of the clone.
            /// </summary>
            private static readonly IntPtr[] Thunks = new IntPtr[3];
            private static VTables VTables;
            /// <summary>
            /// Collects the handles CloneTable creates for the cloned table's memory, keeping them
            /// referenced from a static field.
            /// </summary>
            private static readonly System.Collections.Generic.List<SafeUnmanagedMemoryHandle> SafeHandles = new System.Collections.Generic.List<SafeUnmanagedMemoryHandle>();
            /// <summary>
            /// Runs before SetupVTables is first used, so the thunks exist by the time the clone is
            /// patched.
            /// </summary>
            static VTableLoader()
            {
                _DoDelegateInstance += _DoDelegateHook;
                _GetDescriptionDelegateInstance += _GetDescriptionDelegateHook;
                _OnNextAddDelegateInstance += _OnNextAddDelegateHook;
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(_DoDelegateInstance);
                Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetDescriptionDelegateInstance);
                Thunks[2] = Marshal.GetFunctionPointerForDelegate(_OnNextAddDelegateInstance);
            }

            /// <summary>
            /// The first call records the instance's current vtable pointer as the original, clones
            /// 7 entries and overwrites slots 3, 4 and 6. Slots 0 to 2 and 5 keep the native
            /// entries. Every call then writes the clone's address into the instance, except the
            /// building call when destructorOnly is set. The original captured from the first
            /// instance is returned to every later caller. Dispose restores that original, so all
            /// instances must start with the same native table.
            /// </summary>
            public static VTables SetupVTables(IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock(ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new IntPtr[1];

                            // Reads the pointer the native constructor stored at offset 0. This
                            // must happen before the instance's first word is overwritten below,
                            // or the native table would be lost.
                            VTables.Tables[0] = *(IntPtr*)(instance + 0);
                            VTables.Methods = new Delegate[1][];
                            // Copies the first 7 entries of the table that offset 0 points to into
                            // newly allocated memory.
                            ManagedVTables[0] = VTables.CloneTable(SafeHandles, instance, 0, 7);
                            ManagedVTables[0][3] = Thunks[0];
                            ManagedVTables[0][4] = Thunks[1];
                            ManagedVTables[0][6] = Thunks[2];

                            // Sized to match the 7 cloned entries. Nothing in this class fills it.
                            VTables.Methods[0] = new Delegate[7];
                            // Set only after the clone is fully patched, so a thread that passes
                            // the unlocked check never uses a half-built table.
                            initialized = true;

                            // Takes effect only on the building call: the instance keeps its
                            // native vtable, but the shared tables now exist. Once initialized is
                            // true, the flag is no longer read and the managed table is installed
                            // on every call.
                            if (destructorOnly) 
                                return VTables;
                        }
                    }
                }

                *(IntPtr*)(instance + 0) = (IntPtr) ManagedVTables[0];

                return VTables;
            }
        }

        /// <summary>
        /// Reached through slot 3. The manager pointer is wrapped through IOleUndoManager's lookup
        /// with saveInstance false.
        /// </summary>
        private static int _DoDelegateHook(IntPtr __instance, IntPtr pUndoManager)
        {
            // Throws if the pointer is not mapped, for example after Dispose has removed the
            // entry.
            var __target = __GetInstance(__instance);
            var __ret = __target.Do(IOleUndoManager.__GetOrCreateInstance(pUndoManager, false));
            return __ret;
        }
        
        /// <summary>
        /// Reached through slot 4. pBstr is passed on as a raw pointer, with no marshaling done
        /// here.
        /// </summary>
        private static int _GetDescriptionDelegateHook(IntPtr __instance, char** pBstr)
        {
            var __target = __GetInstance(__instance);
            var __ret = __target.GetDescription(pBstr);
            return __ret;
        }
        
        /// <summary>
        /// Reached through slot 6. The int from OnNextAdd goes back to the native caller unchanged.
        /// </summary>
        private static int _OnNextAddDelegateHook(IntPtr __instance)
        {
            var __target = __GetInstance(__instance);
            var __ret = __target.OnNextAdd();
            return __ret;
        }
        

        #endregion

        internal virtual VTables __VTables
        {
            get
            {
                // On first read, copies the instance's current first word into Tables. In the
                // constructor this runs after the native constructor, so it captures the native
                // table pointer.
                if (__vtables.IsEmpty)
                {
                    __vtables.Tables = new IntPtr[]
                    {
                        *(IntPtr*)( __Instance + 0)
                    };
                }
                return __vtables;
            }
            set
            {
                __vtables = value;
            }
        }

        /// <summary>
        /// Asks the loader for the shared tables only while the current value reports IsTransient.
        /// The result replaces __vtables, and the loader also writes the managed table into the
        /// instance. Runs from the constructor, and from __GetInstance before each hook dispatch
        /// for owning instances.
        /// </summary>
        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
            {
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
            }
        }

        #endregion

        /// <summary>
        /// Address of the native object. It is zero after Dispose, which makes a second Dispose
        /// return at once.
        /// </summary>
        public IntPtr __Instance { get; protected set; }
        
        /// <summary>
        /// Set by the parameterless constructor. It controls vtable setup in __GetInstance and the
        /// restore-and-free step in Dispose.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Builds a new wrapper on each call, with no map lookup and no registration. skipVTables
        /// is passed along unchanged.
        /// </summary>
        internal static IOleUndoUnit __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new IOleUndoUnitInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for a zero pointer and the mapped wrapper if one exists. Otherwise it
        /// returns a new wrapper that is stored only when saveInstance is true. Example: the hooks
        /// pass false, so two callbacks carrying the same unmapped pointer receive two distinct
        /// wrappers.
        /// </summary>
        internal static IOleUndoUnit __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;

            if (NativeToManagedMap.TryGetValue(native, out var __result))
                return __result;

            var __ret = __CreateInstance(native, skipVTables);
            
            if (saveInstance)
                NativeToManagedMap[native] = __ret;
            return __ret;
        }

        /// <summary>
        /// Used by every hook to find its receiver. For owning instances it runs SetupVTables
        /// again, which does nothing unless the tables report IsTransient.
        /// </summary>
        internal static IOleUndoUnit __GetInstance(IntPtr native)
        {
            if (!NativeToManagedMap.ContainsKey(native))
                throw new global::System.Exception("No managed instance was found");

            var managed = NativeToManagedMap[native];
            if (managed.__ownsNativeInstance)
                managed.SetupVTables();
            return managed;
        }

        internal  static IOleUndoUnit __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IOleUndoUnitInternal(native, skipVTables);
        }

        /// <summary>
        /// Wraps an existing native object without allocating, mapping or touching its vtable. A
        /// null pointer leaves __Instance at zero, which lets a derived constructor allocate its
        /// own object.
        /// </summary>
        protected IOleUndoUnit(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// Order matters. The object is mapped before SetupVTables installs the thunks, so any hook
        /// call can find it. The native constructor runs before SetupVTables, so the loader
        /// captures the native vtable rather than uninitialized memory. SetupVTables is virtual, so
        /// an override runs here.
        /// </summary>
        protected IOleUndoUnit()
        {
            // sizeof(__Internal) is 8 bytes, room for the vtable pointer only.
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance);
            // The argument is true only when the runtime type's full name equals this class's own
            // name. For a subclass it is false, so the managed table is installed.
            SetupVTables(GetType().FullName == "SpoutDX.IOleUndoUnit");
        }

        /// <summary>
        /// Covers owning wrappers that were never disposed: their native memory is restored and
        /// freed here.
        /// </summary>
        ~IOleUndoUnit()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Suppressing finalization keeps the finalizer from running Dispose again. A repeat would
        /// return early anyway, because __Instance is then zero.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The order matters. The map entry goes first so that no callback can reach a half-freed
        /// object. Then, only if this wrapper allocated the object, the native vtable is restored
        /// and the memory is freed. callNativeDtor is not read here.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
            {
                *((IntPtr*) (__Instance + 0)) = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Mirrors the native layout: 8 bytes with the vtable pointer at offset 0. That is why
        /// every vtable access uses __Instance + 0.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IOleUndoUnit@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
        }

        /// <summary>
        /// Native callers reach implementations through slot 3, and the returned int is handed back
        /// as is.
        /// </summary>
        public abstract int Do(IOleUndoManager pUndoManager);

        public abstract int GetDescription(char** pBstr);

        public abstract int OnNextAdd();

        /// <summary>
        /// Keyed by native address. IOleParentUndoUnit inherits this static field and shares it,
        /// which is why its lookups cast the result.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IOleUndoUnit> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IOleUndoUnit>();

        /// <summary>
        /// Starts empty, which makes the __VTables getter fill it on first read.
        /// </summary>
        protected VTables __vtables;
    }

    public unsafe abstract partial class IOleParentUndoUnit
    {
        /// <summary>
        /// Separate from the base class's delegates because this class has its own hooks and
        /// loader. They are static so the thunks built from them stay valid.
        /// </summary>
        private static Func_int___IntPtr___IntPtr _DoDelegateInstance;
        private static Func_int___IntPtr_charPtrPtr _GetDescriptionDelegateInstance;
        private static Func_int___IntPtr _OnNextAddDelegateInstance;
        private static Func_int___IntPtr___IntPtr _OpenDelegateInstance;
        private static Func_int___IntPtr___IntPtr_int _CloseDelegateInstance;
        private static Func_int___IntPtr___IntPtr _AddDelegateInstance;
        private static Func_int___IntPtr___IntPtr _FindUnitDelegateInstance;
        private static Func_int___IntPtr_uintPtr _GetParentStateDelegateInstance;

        #region Virtual table interop

        #region VTable for IL2CPP, AOT-compiled platforms (iOS and Consoles)

        /// <summary>
        /// Has its own static state, so the parent-unit table is built and captured apart from
        /// IOleUndoUnit's loader. The first instance that reaches it supplies the original native
        /// table.
        /// </summary>
        internal static class VTableLoader
        {
            private static volatile bool initialized;
            private static readonly IntPtr*[] ManagedVTables = new IntPtr*[1];
            /// <summary>
            /// Thunks[0] to Thunks[2] go to slots 3, 4 and 6 as in the base class. Thunks[3] to
            /// Thunks[7] fill slots 7 to 11 for Open, Close, Add, FindUnit and GetParentState.
            /// </summary>
            private static readonly IntPtr[] Thunks = new IntPtr[8];
            private static VTables VTables;
            private static readonly System.Collections.Generic.List<SafeUnmanagedMemoryHandle> SafeHandles = new System.Collections.Generic.List<SafeUnmanagedMemoryHandle>();
            static VTableLoader()
            {
                _DoDelegateInstance += _DoDelegateHook;
                _GetDescriptionDelegateInstance += _GetDescriptionDelegateHook;
                _OnNextAddDelegateInstance += _OnNextAddDelegateHook;
                _OpenDelegateInstance += _OpenDelegateHook;
                _CloseDelegateInstance += _CloseDelegateHook;
                _AddDelegateInstance += _AddDelegateHook;
                _FindUnitDelegateInstance += _FindUnitDelegateHook;
                _GetParentStateDelegateInstance += _GetParentStateDelegateHook;
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(_DoDelegateInstance);
                Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetDescriptionDelegateInstance);
                Thunks[2] = Marshal.GetFunctionPointerForDelegate(_OnNextAddDelegateInstance);
                Thunks[3] = Marshal.GetFunctionPointerForDelegate(_OpenDelegateInstance);
                Thunks[4] = Marshal.GetFunctionPointerForDelegate(_CloseDelegateInstance);
                Thunks[5] = Marshal.GetFunctionPointerForDelegate(_AddDelegateInstance);
                Thunks[6] = Marshal.GetFunctionPointerForDelegate(_FindUnitDelegateInstance);
                Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetParentStateDelegateInstance);
            }

            public static VTables SetupVTables(IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock(ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new IntPtr[1];

                            VTables.Tables[0] = *(IntPtr*)(instance + 0);
                            VTables.Methods = new Delegate[1][];
                            // Clones 12 entries. Slots 0 to 2 and 5 keep the native entries, and
                            // the rest are overwritten below.
                            ManagedVTables[0] = VTables.CloneTable(SafeHandles, instance, 0, 12);
                            ManagedVTables[0][3] = Thunks[0];
                            ManagedVTables[0][4] = Thunks[1];
                            ManagedVTables[0][6] = Thunks[2];
                            ManagedVTables[0][7] = Thunks[3];
                            ManagedVTables[0][8] = Thunks[4];
                            ManagedVTables[0][9] = Thunks[5];
                            ManagedVTables[0][10] = Thunks[6];
                            ManagedVTables[0][11] = Thunks[7];

                            VTables.Methods[0] = new Delegate[12];
                            initialized = true;

                            if (destructorOnly) 
                                return VTables;
                        }
                    }
                }

                *(IntPtr*)(instance + 0) = (IntPtr) ManagedVTables[0];

                return VTables;
            }
        }

        private static int _DoDelegateHook(IntPtr __instance, IntPtr pUndoManager)
        {
            var __target = __GetInstance(__instance);
            var __ret = __target.Do(IOleUndoManager.__GetOrCreateInstance(pUndoManager, false));
            return __ret;
        }
        
        private static int _GetDescriptionDelegateHook(IntPtr __instance, char** pBstr)
        {
            var __target = __GetInstance(__instance);
            var __ret = __target.GetDescription(pBstr);
            return __ret;
        }
        
        private static int _OnNextAddDelegateHook(IntPtr __instance)
        {
            var __target = __GetInstance(__instance);
            var __ret = __target.OnNextAdd();
            return __ret;
        }
        
        /// <summary>
        /// pPUU goes through this class's lookup. Zero becomes null, a mapped pointer returns its
        /// wrapper cast to IOleParentUndoUnit, and any other pointer gets a new, unsaved wrapper.
        /// </summary>
        private static int _OpenDelegateHook(IntPtr __instance, IntPtr pPUU)
        {
            var __target = __GetInstance(__instance);
            var __ret = __target.Open(IOleParentUndoUnit.__GetOrCreateInstance(pPUU, false));
            return __ret;
        }
        
        /// <summary>
        /// fCommit is passed as a plain int; no conversion to bool happens here.
        /// </summary>
        private static int _CloseDelegateHook(IntPtr __instance, IntPtr pPUU, int fCommit)
        {
            var __target = __GetInstance(__instance);
            var __ret = __target.Close(IOleParentUndoUnit.__GetOrCreateInstance(pPUU, false), fCommit);
            return __ret;
        }
        
        /// <summary>
        /// Uses the base lookup, so a mapped parent unit comes back as that same object, typed as
        /// IOleUndoUnit.
        /// </summary>
        private static int _AddDelegateHook(IntPtr __instance, IntPtr pUU)
        {
            var __target = __GetInstance(__instance);
            var __ret = __target.Add(IOleUndoUnit.__GetOrCreateInstance(pUU, false));
            return __ret;
        }
        
        private static int _FindUnitDelegateHook(IntPtr __instance, IntPtr pUU)
        {
            var __target = __GetInstance(__instance);
            var __ret = __target.FindUnit(IOleUndoUnit.__GetOrCreateInstance(pUU, false));
            return __ret;
        }
        
        /// <summary>
        /// ref *pdwState binds the ref parameter directly to the native caller's storage, so
        /// whatever GetParentState assigns is visible to native code without a copy-back.
        /// </summary>
        private static int _GetParentStateDelegateHook(IntPtr __instance, uint* pdwState)
        {
            var __target = __GetInstance(__instance);
            var __ret = __target.GetParentState(ref *pdwState);
            return __ret;
        }
        

        #endregion

        internal override VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                {
                    __vtables.Tables = new IntPtr[]
                    {
                        *(IntPtr*)( __Instance + 0)
                    };
                }
                return __vtables;
            }
            set
            {
                __vtables = value;
            }
        }

        /// <summary>
        /// Sends parent units to this class's loader and its 12-slot table. The constructor here
        /// resolves to this override through virtual dispatch.
        /// </summary>
        internal override void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
            {
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
            }
        }

        #endregion

        /// <summary>
        /// new hides the base factory, so a lookup through this type yields an IOleParentUndoUnit
        /// wrapper.
        /// </summary>
        internal static new IOleParentUndoUnit __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new IOleParentUndoUnitInternal((void*) native, skipVTables);
        }

        internal static new IOleParentUndoUnit __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;

            // The shared map is typed IOleUndoUnit. If the pointer was registered as a wrapper
            // that is not a parent unit, this cast throws InvalidCastException.
            if (NativeToManagedMap.TryGetValue(native, out var __result))
                return (IOleParentUndoUnit) __result;

            var __ret = __CreateInstance(native, skipVTables);
            
            if (saveInstance)
                NativeToManagedMap[native] = __ret;
            return __ret;
        }

        internal static new IOleParentUndoUnit __GetInstance(IntPtr native)
        {
            if (!NativeToManagedMap.ContainsKey(native))
                throw new global::System.Exception("No managed instance was found");

            // Same cast as above, applied before the owning check and vtable setup.
            var managed = (IOleParentUndoUnit) NativeToManagedMap[native];
            if (managed.__ownsNativeInstance)
                managed.SetupVTables();
            return managed;
        }

        internal new static IOleParentUndoUnit __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IOleParentUndoUnitInternal(native, skipVTables);
        }

        /// <summary>
        /// Only forwards to the base, which records the pointer or, for null, leaves __Instance at
        /// zero.
        /// </summary>
        protected IOleParentUndoUnit(void* native, bool skipVTables = false)
            : base(native, skipVTables)
        {
        }

        /// <summary>
        /// Chains to this(null) instead of the base parameterless constructor. The base therefore
        /// allocates, maps and patches nothing, and this body does all of it in the same order:
        /// map, native constructor, vtable setup.
        /// </summary>
        protected IOleParentUndoUnit()
            : this(null)
        {

            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance);
            // Virtual dispatch picks this class's override, which installs the parent-unit table.
            SetupVTables(GetType().FullName == "SpoutDX.IOleParentUndoUnit");
        }

        /// <summary>
        /// C# chains finalizers, so the base finalizer runs after this one. It calls the same
        /// override, which returns at once because __Instance is already zero.
        /// </summary>
        ~IOleParentUndoUnit()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// The public Dispose inherited from IOleUndoUnit routes here. Tables[0] holds the table
        /// captured by this class's loader, and that is what gets written back.
        /// </summary>
        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
            {
                *((IntPtr*) (__Instance + 0)) = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Same 8-byte layout as the base, declared again with this class's native constructor
        /// entry points.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public new struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IOleParentUndoUnit@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IOleParentUndoUnit@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
    }
    
    public abstract partial class IOleParentUndoUnit : global::SpoutDX.IOleUndoUnit
    {
        /// <summary>
        /// Native callers reach these five methods through slots 7 to 11, in declaration order.
        /// </summary>
        public abstract int Open(IOleParentUndoUnit pPUU);
        
        public abstract int Close(IOleParentUndoUnit pPUU, int fCommit);
        
        public abstract int Add(IOleUndoUnit pUU);
        
        public abstract int FindUnit(IOleUndoUnit pUU);
        
        /// <summary>
        /// The ref aliases the native caller's uint, as set up by the hook.
        /// </summary>
        public abstract int GetParentState(ref uint pdwState);
    }

    public unsafe abstract partial class IEnumOleUndoUnits : IDisposable
    {
        /// <summary>
        /// Kept in static fields so the function pointers placed in the enumerator table stay
        /// valid.
        /// </summary>
        private static Func_int___IntPtr_uint___IntPtr_uintPtr _NextDelegateInstance;
        private static Func_int___IntPtr_uint _SkipDelegateInstance;
        private static Func_int___IntPtr _ResetDelegateInstance;
        private static Func_int___IntPtr___IntPtr _CloneDelegateInstance;

        #region Virtual table interop

        #region VTable for IL2CPP, AOT-compiled platforms (iOS and Consoles)

        internal static class VTableLoader
        {
            private static volatile bool initialized;
            private static readonly IntPtr*[] ManagedVTables = new IntPtr*[1];
            /// <summary>
            /// The four thunks fill slots 3 to 6 in order for Next, Skip, Reset and Clone. Only
            /// slots 0 to 2 keep native entries.
            /// </summary>
            private static readonly IntPtr[] Thunks = new IntPtr[4];
            private static VTables VTables;
            private static readonly System.Collections.Generic.List<SafeUnmanagedMemoryHandle> SafeHandles = new System.Collections.Generic.List<SafeUnmanagedMemoryHandle>();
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

            public static VTables SetupVTables(IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock(ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new IntPtr[1];

                            VTables.Tables[0] = *(IntPtr*)(instance + 0);
                            VTables.Methods = new Delegate[1][];
                            // Clones 7 entries, the same count as IOleUndoUnit's table but patched
                            // at different slots.
                            ManagedVTables[0] = VTables.CloneTable(SafeHandles, instance, 0, 7);
                            ManagedVTables[0][3] = Thunks[0];
                            ManagedVTables[0][4] = Thunks[1];
                            ManagedVTables[0][5] = Thunks[2];
                            ManagedVTables[0][6] = Thunks[3];

                            VTables.Methods[0] = new Delegate[7];
                            initialized = true;

                            if (destructorOnly) 
                                return VTables;
                        }
                    }
                }

                *(IntPtr*)(instance + 0) = (IntPtr) ManagedVTables[0];

                return VTables;
            }
        }

        /// <summary>
        /// Reads only the first pointer slot of rgElt. If rgElt is zero, Next gets null; otherwise
        /// it gets the wrapper for rgElt[0], which is null when that entry is zero. cElt is passed
        /// as a number, and pcEltFetched is bound by reference to native storage.
        /// </summary>
        private static int _NextDelegateHook(IntPtr __instance, uint cElt, IntPtr rgElt, uint* pcEltFetched)
        {
            var __target = __GetInstance(__instance);
            var __ret = __target.Next(cElt, IOleUndoUnit.__GetOrCreateInstance(rgElt == IntPtr.Zero ? IntPtr.Zero : *(IntPtr*) rgElt, false), ref *pcEltFetched);
            return __ret;
        }
        
        /// <summary>
        /// Reached through slot 4. cElt is passed unchanged.
        /// </summary>
        private static int _SkipDelegateHook(IntPtr __instance, uint cElt)
        {
            var __target = __GetInstance(__instance);
            var __ret = __target.Skip(cElt);
            return __ret;
        }
        
        /// <summary>
        /// Reached through slot 5.
        /// </summary>
        private static int _ResetDelegateHook(IntPtr __instance)
        {
            var __target = __GetInstance(__instance);
            var __ret = __target.Reset();
            return __ret;
        }
        
        /// <summary>
        /// ppEnum is an out pointer. A null address is treated as no enumerator, and otherwise the
        /// pointer it holds is dereferenced before wrapping. If that pointer is still null, Clone
        /// receives null. The enumerator Clone leaves in its argument is written back there.
        /// </summary>
        private static int _CloneDelegateHook(IntPtr __instance, IntPtr ppEnum)
        {
            var __target = __GetInstance(__instance);
            var __ppEnum = IEnumOleUndoUnits.__GetOrCreateInstance(ppEnum == IntPtr.Zero ? IntPtr.Zero : *(IntPtr*) ppEnum, false);
            var __ret = __target.Clone(ref __ppEnum);
            if (ppEnum != IntPtr.Zero)
                *(IntPtr*) ppEnum = __ppEnum == null ? IntPtr.Zero : __ppEnum.__Instance;
            return __ret;
        }
        

        #endregion

        internal virtual VTables __VTables
        {
            get
            {
                // Captures the current first word on first read, as in the undo-unit classes.
                if (__vtables.IsEmpty)
                {
                    __vtables.Tables = new IntPtr[]
                    {
                        *(IntPtr*)( __Instance + 0)
                    };
                }
                return __vtables;
            }
            set
            {
                __vtables = value;
            }
        }

        /// <summary>
        /// Runs from the constructor and from __GetInstance for owning enumerators.
        /// </summary>
        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
            {
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
            }
        }

        #endregion

        public IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Builds a new wrapper each time, without consulting or updating the map.
        /// </summary>
        internal static IEnumOleUndoUnits __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new IEnumOleUndoUnitsInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Example: the Clone hook passes IntPtr.Zero when ppEnum or the pointer it holds is zero,
        /// and gets null back.
        /// </summary>
        internal static IEnumOleUndoUnits __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;

            if (NativeToManagedMap.TryGetValue(native, out var __result))
                return __result;

            var __ret = __CreateInstance(native, skipVTables);
            
            if (saveInstance)
                NativeToManagedMap[native] = __ret;
            return __ret;
        }

        /// <summary>
        /// Throws when the native pointer has no registered enumerator, for example after Dispose.
        /// </summary>
        internal static IEnumOleUndoUnits __GetInstance(IntPtr native)
        {
            if (!NativeToManagedMap.ContainsKey(native))
                throw new global::System.Exception("No managed instance was found");

            var managed = NativeToManagedMap[native];
            if (managed.__ownsNativeInstance)
                managed.SetupVTables();
            return managed;
        }

        internal  static IEnumOleUndoUnits __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IEnumOleUndoUnitsInternal(native, skipVTables);
        }

        /// <summary>
        /// Records the pointer only. A null pointer leaves __Instance at zero.
        /// </summary>
        protected IEnumOleUndoUnits(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// Same order as the undo-unit constructor: map first, then the native constructor, then
        /// setup, so the loader captures the native table.
        /// </summary>
        protected IEnumOleUndoUnits()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance);
            SetupVTables(GetType().FullName == "SpoutDX.IEnumOleUndoUnits");
        }

        ~IEnumOleUndoUnits()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A wrapper that does not own its object only loses its map entry. Its native memory and
        /// vtable are left as they are.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
            {
                *((IntPtr*) (__Instance + 0)) = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// 8 bytes holding the vtable pointer only, read and written at offset 0.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IEnumOleUndoUnits@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
        }

        /// <summary>
        /// rgElt is the single wrapper the hook builds from the first array slot.
        /// </summary>
        public abstract int Next(uint cElt, IOleUndoUnit rgElt, ref uint pcEltFetched);

        public abstract int Skip(uint cElt);

        public abstract int Reset();

        public abstract int Clone(ref IEnumOleUndoUnits ppEnum);

        /// <summary>
        /// A separate map, since this class does not derive from IOleUndoUnit. Enumerator and
        /// undo-unit pointers are looked up independently.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IEnumOleUndoUnits> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IEnumOleUndoUnits>();

        protected VTables __vtables;
    }

    #endregion
}
