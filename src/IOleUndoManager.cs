/*
 * Lets a managed subclass stand in for a native object whose first pointer-sized field is a
 * vtable, so native callers that invoke table slots 3 to 14 reach the abstract C# methods below.
 * Constructing a subclass allocates the native block, runs the native constructor through
 * P/Invoke, and registers the pair in NativeToManagedMap. It then swaps the object's table pointer
 * for one managed table that VTableLoader builds once and reuses for later objects. Each static
 * hook finds the managed object by its native address, wraps interface-pointer arguments as
 * managed objects, and hands the override's int result back unchanged. Dispose reverses the swap,
 * removes the map entry and frees the block.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Runtime.InteropServices;
    using global::SpoutDX.Delegates;
    using global::System.Collections.Concurrent;
    
    /// <summary>
    /// <para>Native wrapper for undo and redo stacks.</para>
    /// </summary>
    public unsafe abstract partial class IOleUndoManager : IDisposable
    {
        /// <summary>
        /// Runs the native constructor on memory the caller has already allocated; the pointer it
        /// returns is not used by the managed constructor.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0IOleUndoManager@@QEAA@XZ")]
        internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
        
        /// <summary>
        /// Mirrors the native layout, which is a single 8-byte vtable pointer at offset 0, so
        /// sizeof(__Internal) is the size the managed constructor allocates.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;
        }
        
        /// <summary>
        /// Native address of the wrapped object; zero means none was given or it has already been
        /// disposed.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only when the managed constructor allocated the block, which makes this object
        /// responsible for restoring its vtable pointer and freeing it.
        /// </summary>
        protected bool __ownsNativeInstance;
        
        internal static IOleUndoManager __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IOleUndoManagerInternal((IOleUndoManagerInternal.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for a zero pointer and the registered wrapper when the address is already
        /// mapped. Otherwise it builds a new IOleUndoManagerInternal, which is stored in the map
        /// only when saveInstance is true, so two lookups of an unsaved address yield two distinct
        /// wrappers.
        /// </summary>
        internal static IOleUndoManager __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            IOleUndoManager ret;
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return ret;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// Used by every hook to map the native this pointer back to its managed override; an
        /// address missing from the map throws instead of returning null.
        /// </summary>
        internal static IOleUndoManager __GetInstance(global::System.IntPtr native)
        {

            IOleUndoManager ret;
            if (!NativeToManagedMap.TryGetValue(native, out ret))
                throw new global::System.Exception("No managed instance was found");

            // Only objects whose memory this class allocated get SetupVTables here, and
            // SetupVTables replaces the tables only while they are transient.
            if (ret.__ownsNativeInstance)
                ret.SetupVTables();
            return ret;
        }

        internal static IOleUndoManager __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IOleUndoManagerInternal(native, skipVTables);
        }

        /// <summary>
        /// Wraps an existing native object without taking ownership; a null pointer leaves
        /// __Instance at zero, so Dispose later returns at once.
        /// </summary>
        protected IOleUndoManager(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        protected IOleUndoManager()
        {
            // Allocates exactly 8 bytes, which holds the one vtable pointer that the native
            // constructor writes.
            __Instance = Marshal.AllocHGlobal(sizeof(IOleUndoManager.__Internal));
            __ownsNativeInstance = true;
            // Registration happens before the native constructor and the vtable swap, so a hook
            // that fires during or after them can already find this object.
            NativeToManagedMap[__Instance] = this;
            ctor((__Instance));
            // The native constructor has filled offset 0 by this point, so the __VTables getter
            // captures the original native table before the swap replaces it.
            SetupVTables(GetType().FullName == "SpoutDX.IOleUndoManager");
        }

        ~IOleUndoManager()
        {
            // The finalizer path passes disposing as false; the memory is released through the
            // same routine as Dispose.
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A zero __Instance makes repeated calls no-ops. For an owned block, the captured native
        /// table pointer is written back into offset 0 before the memory is freed.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            IOleUndoManager __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
            {
                *((global::System.IntPtr*) (__Instance + 0)) = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = global::System.IntPtr.Zero;
        }

        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                // Captures the instance's current table pointer the first time it is read. For an
                // owned object this happens in the constructor, before the swap, so Tables[0]
                // holds the native table.
                if (__vtables.IsEmpty)
                    __vtables.Tables = new global::System.IntPtr[]{ *((global::System.IntPtr*) (__Instance + 0)) };
                return __vtables;
            }
            set { __vtables = value; }
        }
        protected CppSharp.Runtime.VTables __vtables;

        
        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
        }
        
        /// <summary>
        /// Each delegate is kept in a static field so that the function pointer made from it stays
        /// valid for as long as native code might call it.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr _OpenDelegateInstance;
        
        /// <summary>
        /// Open and Close wrap the parent-unit pointer through IOleParentUndoUnit, while Add,
        /// DiscardFrom, UndoTo and RedoTo use IOleUndoUnit.
        /// </summary>
        private static int _OpenDelegateHook(global::System.IntPtr __instance, global::System.IntPtr pPUU)
        {
            var __target = __GetInstance(__instance);
            var _pPUU = IOleParentUndoUnit.__GetOrCreateInstance(pPUU);
            var __ret = __target.Open(_pPUU);
            return __ret;
        }
        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr_int _CloseDelegateInstance;
        
        private static int _CloseDelegateHook(global::System.IntPtr __instance, global::System.IntPtr pPUU, int fCommit)
        {
            var __target = __GetInstance(__instance);
            var _pPUU = IOleParentUndoUnit.__GetOrCreateInstance(pPUU);
            var __ret = __target.Close(_pPUU, fCommit);
            return __ret;
        }
        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr _AddDelegateInstance;
        
        private static int _AddDelegateHook(global::System.IntPtr __instance, global::System.IntPtr pUU)
        {
            var __target = __GetInstance(__instance);
            var _pUU = IOleUndoUnit.__GetOrCreateInstance(pUU);
            var __ret = __target.Add(_pUU);
            return __ret;
        }
        private static global::SpoutDX.Delegates.Func_int___IntPtr_uintPtr _GetOpenParentStateDelegateInstance;
        
        /// <summary>
        /// The override receives a reference into native memory, so assigning pdwState writes
        /// directly to the caller's variable.
        /// </summary>
        private static int _GetOpenParentStateDelegateHook(global::System.IntPtr __instance, uint* pdwState)
        {
            var __target = __GetInstance(__instance);
            var __ret = __target.GetOpenParentState(ref *pdwState);
            return __ret;
        }

        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr _DiscardFromDelegateInstance;
        
        private static int _DiscardFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr pUU)
        {
            var __target = __GetInstance(__instance);
            var _pUU = IOleUndoUnit.__GetOrCreateInstance(pUU);
            var __ret = __target.DiscardFrom(_pUU);
            return __ret;
        }
        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr _UndoToDelegateInstance;
        
        private static int _UndoToDelegateHook(global::System.IntPtr __instance, global::System.IntPtr pUU)
        {
            var __target = __GetInstance(__instance);
            var _pUU = IOleUndoUnit.__GetOrCreateInstance(pUU);
            var __ret = __target.UndoTo(_pUU);
            return __ret;
        }
        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr _RedoToDelegateInstance;
        
        private static int _RedoToDelegateHook(global::System.IntPtr __instance, global::System.IntPtr pUU)
        {
            var __target = __GetInstance(__instance);
            var _pUU = IOleUndoUnit.__GetOrCreateInstance(pUU);
            var __ret = __target.RedoTo(_pUU);
            return __ret;
        }
        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr _EnumUndoableDelegateInstance;
        
        /// <summary>
        /// ppEnum points to a pointer, so it is read through one level; a zero outer pointer is
        /// passed on as null rather than dereferenced. The enumerator the override leaves in its
        /// argument is written back there.
        /// </summary>
        private static int _EnumUndoableDelegateHook(global::System.IntPtr __instance, global::System.IntPtr ppEnum)
        {
            var __target = __GetInstance(__instance);
            var _ppEnum = IEnumOleUndoUnits.__GetOrCreateInstance(ppEnum == IntPtr.Zero ? IntPtr.Zero : new IntPtr(*((void**) ppEnum)));
            var __ret = __target.EnumUndoable(ref _ppEnum);
            if (ppEnum != IntPtr.Zero)
                *((void**) ppEnum) = (void*) (_ppEnum == null ? IntPtr.Zero : _ppEnum.__Instance);
            return __ret;
        }
        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr _EnumRedoableDelegateInstance;
        
        private static int _EnumRedoableDelegateHook(global::System.IntPtr __instance, global::System.IntPtr ppEnum)
        {
            var __target = __GetInstance(__instance);
            var _ppEnum = IEnumOleUndoUnits.__GetOrCreateInstance(ppEnum == IntPtr.Zero ? IntPtr.Zero : new IntPtr(*((void**) ppEnum)));
            var __ret = __target.EnumRedoable(ref _ppEnum);
            if (ppEnum != IntPtr.Zero)
                *((void**) ppEnum) = (void*) (_ppEnum == null ? IntPtr.Zero : _ppEnum.__Instance);
            return __ret;
        }
        private static global::SpoutDX.Delegates.Func_int___IntPtr_charPtrPtr _GetLastUndoDescriptionDelegateInstance;
        
        /// <summary>
        /// The char** is passed through untouched; the override itself must write any description
        /// through it.
        /// </summary>
        private static int _GetLastUndoDescriptionDelegateHook(global::System.IntPtr __instance, char** pBstr)
        {
            var __target = __GetInstance(__instance);
            var __ret = __target.GetLastUndoDescription(pBstr);
            return __ret;
        }
        private static global::SpoutDX.Delegates.Func_int___IntPtr_charPtrPtr _GetLastRedoDescriptionDelegateInstance;
        
        private static int _GetLastRedoDescriptionDelegateHook(global::System.IntPtr __instance, char** pBstr)
        {
            var __target = __GetInstance(__instance);
            var __ret = __target.GetLastRedoDescription(pBstr);
            return __ret;
        }
        private static global::SpoutDX.Delegates.Func_int___IntPtr_int _EnableDelegateInstance;
        
        /// <summary>
        /// fEnable arrives as a plain int and is forwarded without being converted to bool.
        /// </summary>
        private static int _EnableDelegateHook(global::System.IntPtr __instance, int fEnable)
        {
            var __target = __GetInstance(__instance);
            var __ret = __target.Enable(fEnable);
            return __ret;
        }
        
        /// <summary>
        /// Keyed by native address and shared by all subclasses, so hooks can be called from any
        /// thread and still resolve their target.
        /// </summary>
        static internal readonly ConcurrentDictionary<IntPtr, IOleUndoManager> NativeToManagedMap = new ConcurrentDictionary<IntPtr, IOleUndoManager>();
        
        static internal class VTableLoader
        {
            /// <summary>
            /// Volatile so the unlocked first check in SetupVTables sees the value set inside the
            /// lock.
            /// </summary>
            private static volatile bool initialized;
            
            /// <summary>
            /// Holds the one cloned table that every initialized instance is pointed at; the array
            /// also serves as the lock object.
            /// </summary>
            private readonly static IntPtr*[] ManagedVTables = new IntPtr*[1];
            
            /// <summary>
            /// Function pointers for the twelve hooks, indexed in the same order as the abstract
            /// methods.
            /// </summary>
            private readonly static IntPtr[] Thunks = new IntPtr[12];

            private static CppSharp.Runtime.VTables VTables;
            
            /// <summary>
            /// Passed to CloneTable so the memory backing the cloned table is tracked for the
            /// process lifetime.
            /// </summary>
            private static readonly System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>
                SafeHandles = new System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();
            
            /// <summary>
            /// The delegate fields must be assigned before the function pointers are taken; the
            /// static constructor guarantees this happens once, before SetupVTables first runs.
            /// </summary>
            static VTableLoader()
            {
                _OpenDelegateInstance += _OpenDelegateHook;
                _CloseDelegateInstance += _CloseDelegateHook;
                _AddDelegateInstance += _AddDelegateHook;
                _GetOpenParentStateDelegateInstance += _GetOpenParentStateDelegateHook;
                _DiscardFromDelegateInstance += _DiscardFromDelegateHook;
                _UndoToDelegateInstance += _UndoToDelegateHook;
                _RedoToDelegateInstance += _RedoToDelegateHook;
                _EnumUndoableDelegateInstance += _EnumUndoableDelegateHook;
                _EnumRedoableDelegateInstance += _EnumRedoableDelegateHook;
                _GetLastUndoDescriptionDelegateInstance += _GetLastUndoDescriptionDelegateHook;
                _GetLastRedoDescriptionDelegateInstance += _GetLastRedoDescriptionDelegateHook;
                _EnableDelegateInstance += _EnableDelegateHook;
                

                Thunks[0] = Marshal.GetFunctionPointerForDelegate(
                    IOleUndoManager._OpenDelegateInstance);
                Thunks[1] = Marshal.GetFunctionPointerForDelegate(
                    IOleUndoManager._CloseDelegateInstance);
                Thunks[2] = Marshal.GetFunctionPointerForDelegate(
                    IOleUndoManager._AddDelegateInstance);
                Thunks[3] = Marshal.GetFunctionPointerForDelegate(
                    IOleUndoManager._GetOpenParentStateDelegateInstance);
                Thunks[4] = Marshal.GetFunctionPointerForDelegate(
                    IOleUndoManager._DiscardFromDelegateInstance);
                Thunks[5] = Marshal.GetFunctionPointerForDelegate(
                    IOleUndoManager._UndoToDelegateInstance);
                Thunks[6] = Marshal.GetFunctionPointerForDelegate(
                    IOleUndoManager._RedoToDelegateInstance);
                Thunks[7] = Marshal.GetFunctionPointerForDelegate(
                    IOleUndoManager._EnumUndoableDelegateInstance);
                Thunks[8] = Marshal.GetFunctionPointerForDelegate(
                    IOleUndoManager._EnumRedoableDelegateInstance);
                Thunks[9] = Marshal.GetFunctionPointerForDelegate(
                    IOleUndoManager._GetLastUndoDescriptionDelegateInstance);
                Thunks[10] = Marshal.GetFunctionPointerForDelegate(
                    IOleUndoManager._GetLastRedoDescriptionDelegateInstance);
                Thunks[11] = Marshal.GetFunctionPointerForDelegate(
                    IOleUndoManager._EnableDelegateInstance);
            }
            
            /// <summary>
            /// Uses double-checked locking so the table is built only once, from the first instance
            /// passed in. Later calls skip straight to storing the shared table pointer into the
            /// given instance.
            /// </summary>
            public static CppSharp.Runtime.VTables SetupVTables(IntPtr instance,
                bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            // Records the first instance's native table pointer; every instance
                            // then shares one VTables value built from it.
                            VTables.Tables = new IntPtr[] { *(IntPtr*) (instance + 0) };
                            VTables.Methods = new Delegate[1][];
                            
                            // Copies 15 entries, which are the three IUnknown slots 0 to 2 plus
                            // the twelve undo-manager slots. Slots 0 to 2 keep their native
                            // targets.
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(
                                SafeHandles, instance, 0, 15);
                            // Thunks[k] goes to slot k + 3. For example, Thunks[0] (Open) lands in
                            // slot 3 and Thunks[11] (Enable) in slot 14.
                            ManagedVTables[0][3] =  Thunks[0];
                            ManagedVTables[0][4] =  Thunks[1];
                            ManagedVTables[0][5] =  Thunks[2];
                            ManagedVTables[0][6] =  Thunks[3];
                            ManagedVTables[0][7] =  Thunks[4];
                            ManagedVTables[0][8] =  Thunks[5];
                            ManagedVTables[0][9] =  Thunks[6];
                            ManagedVTables[0][10] =  Thunks[7];
                            ManagedVTables[0][11] =  Thunks[8];
                            ManagedVTables[0][12] =  Thunks[9];
                            ManagedVTables[0][13] =  Thunks[10];
                            ManagedVTables[0][14] =  Thunks[11];
                            VTables.Methods[0] = new Delegate[15];
                            initialized = true;
                            // If the first call has destructorOnly set, it returns before
                            // installing the managed table into this instance. Any later call
                            // installs it whatever the flag.
                            if (destructorOnly) return VTables;
                        }
                    }
                }
                        *((void**) (instance + 0)) = ManagedVTables[0];
                return VTables;
            }
        }
        
        /// <summary>
        /// Native calls reach these overrides through vtable slots 3 to 14 in declaration order,
        /// with Open at 3 and Enable at 14; reordering them would break that mapping.
        /// </summary>
        public abstract int Open(IOleParentUndoUnit pPUU);

        public abstract int Close(IOleParentUndoUnit pPUU, int fCommit);

        public abstract int Add(IOleUndoUnit pUU);

        public abstract int GetOpenParentState(ref uint pdwState);
        public abstract int DiscardFrom(IOleUndoUnit pUU);
        public abstract int UndoTo(IOleUndoUnit pUU);
        public abstract int RedoTo(IOleUndoUnit pUU);

        /// <summary>
        /// The override may replace ppEnum. The hook writes the replacement's native address, or
        /// zero for null, back through the caller's pointer.
        /// </summary>
        public abstract int EnumUndoable(ref IEnumOleUndoUnits ppEnum);
        public abstract int EnumRedoable(ref IEnumOleUndoUnits ppEnum);

        public abstract int GetLastUndoDescription(char** pBstr);
        public abstract int GetLastRedoDescription(char** pBstr);
        public abstract int Enable(int fEnable);
    }
}
