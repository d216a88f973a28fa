/*
 * Wraps a native device pointer, whose first word is a method table pointer, in a managed object,
 * and lets managed overrides stand in for native methods. Calls from C# go through
 * ID3D11DeviceInternal, which fetches a delegate for a numbered slot of table 0 and invokes it
 * with the native pointer. In the other direction, VTableLoader builds one shared copy of the
 * native table, patches eleven slots with thunks to the static hook methods, and writes it into an
 * instance. Native callers then reach the hooks, which find the managed object in
 * NativeToManagedMap and call its abstract member. Ownership decides cleanup: only wrappers built
 * from a by-value struct allocate memory, register themselves, and restore and free it in Dispose.
 */
namespace SpoutDX
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using Runtime = global::CppSharp.Runtime;

    unsafe public abstract partial class ID3D11Device : IDisposable
    {
        /// <summary>
        /// Eight bytes: just the pointer to the native method table, the word this class reads and
        /// overwrites at the start of the native object.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;
        }

        /// <summary>
        /// Links a native address to its wrapper so hooks called from native code can recover the
        /// managed object. Entries are added by the owning constructor or by __GetOrCreateInstance
        /// with saveInstance, and removed in Dispose. Because it is a concurrent dictionary,
        /// removals from the finalizer thread need no lock.
        /// </summary>
        internal readonly static global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.ID3D11Device> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.ID3D11Device>();

        /// <summary>
        /// Public handle to the native object; the hooks receive this same address as their
        /// __instance argument and look it up in NativeToManagedMap.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        internal static global::SpoutDX.ID3D11Device __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            // Borrows the pointer: the void* constructor neither takes ownership nor registers the
            // wrapper.
            return new global::SpoutDX.ID3D11DeviceInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Returns null for a zero pointer, the registered wrapper if one exists, and otherwise a
        /// new borrowing wrapper. With saveInstance false, the default, the new wrapper is not
        /// stored, so two calls for the same unregistered pointer give two different objects.
        /// </summary>
        internal static global::SpoutDX.ID3D11Device __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.ID3D11Device managed;
            if (global::SpoutDX.ID3D11Device.NativeToManagedMap.TryGetValue(native, out managed))
                return managed;

            var result = global::SpoutDX.ID3D11Device.__CreateInstance(native, skipVTables);
            // Registering makes later lookups, including __GetInstance from the hooks, return this
            // same object.
            if (saveInstance)
                global::SpoutDX.ID3D11Device.NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// Used by the hooks: a native call for a pointer with no registered wrapper throws here,
        /// so an instance must be registered before native code calls into its patched table. For
        /// owning wrappers it also calls SetupVTables before returning.
        /// </summary>
        internal static global::SpoutDX.ID3D11Device __GetInstance(global::System.IntPtr native)
        {
            if (!global::SpoutDX.ID3D11Device.NativeToManagedMap.TryGetValue(native, out var managed))
                throw new global::System.Exception("No managed instance was found");

            if (managed.__ownsNativeInstance)
                managed.SetupVTables();
            return managed;
        }

        /// <summary>
        /// Copies the struct into new unmanaged memory via ID3D11DeviceInternal, which then owns,
        /// registers and later frees it.
        /// </summary>
        internal static global::SpoutDX.ID3D11Device __CreateInstance(global::SpoutDX.ID3D11Device.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.ID3D11DeviceInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero, so Dispose does nothing for such an object.
        /// </summary>
        protected ID3D11Device(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }


        /// <summary>
        /// Runs only if Dispose was not called, since Dispose suppresses finalization.
        /// </summary>
        ~ID3D11Device()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Removes the map entry before freeing so no hook can resolve to a wrapper whose memory is
        /// going away.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // Second and later calls, and objects made from a null pointer, stop here.
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.ID3D11Device __dummy;
            global::SpoutDX.ID3D11Device.NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Puts back the table pointer recorded when __VTables was first read or set, undoing
            // the managed table installed by SetupVTables. Only memory from __CopyValue is
            // restored and freed. A borrowed pointer stays with its native owner.
            if (__ownsNativeInstance)
            {
                *((IntPtr*) __Instance + 0) = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }

            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Entry for native calls to slot 5 of the patched table. Each hook follows one pattern:
        /// find the registered wrapper for __instance, wrap each pointer argument, call the
        /// abstract member, and hand its result straight back as the native return value.
        /// </summary>
        private static unsafe int _CreateTexture2DDelegateHook(global::System.IntPtr __instance, global::System.IntPtr pDesc, global::System.IntPtr pInitialData, global::System.IntPtr ppTexture2D)
        {
            var _this = global::SpoutDX.ID3D11Device.__GetInstance(__instance);
            var __pDesc = global::SpoutDX.D3D11TEXTURE2D_DESC.__GetOrCreateInstance(pDesc);
            var __pInitialData = global::SpoutDX.D3D11SUBRESOURCE_DATA.__GetOrCreateInstance(pInitialData);
            // The texture argument is a pointer to a pointer: a zero outer pointer becomes a null
            // wrapper, otherwise the inner pointer it holds is wrapped. The override therefore
            // sees the texture currently stored at that address, not the address itself.
            var __ppTexture2D = global::SpoutDX.ID3D11Texture2D.__GetOrCreateInstance(ppTexture2D == IntPtr.Zero ? IntPtr.Zero : *(IntPtr*) ppTexture2D);
            var __ret = _this.CreateTexture2D(__pDesc, __pInitialData, __ppTexture2D);
            return __ret;
        }

        private static unsafe int _CreateDeferredContextDelegateHook(global::System.IntPtr __instance, uint ContextFlags, global::System.IntPtr ppDeferredContext)
        {
            var _this = global::SpoutDX.ID3D11Device.__GetInstance(__instance);
            // Same pointer-to-pointer handling as the texture argument in
            // _CreateTexture2DDelegateHook.
            var __ppDeferredContext = global::SpoutDX.ID3D11DeviceContext.__GetOrCreateInstance(ppDeferredContext == IntPtr.Zero ? IntPtr.Zero : *(IntPtr*) ppDeferredContext);
            var __ret = _this.CreateDeferredContext(ContextFlags, __ppDeferredContext);
            return __ret;
        }

        private static void _CheckCounterInfoDelegateHook(global::System.IntPtr __instance, global::System.IntPtr pCounterInfo)
        {
            var _this = global::SpoutDX.ID3D11Device.__GetInstance(__instance);
            var __pCounterInfo = global::SpoutDX.D3D11COUNTER_INFO.__GetOrCreateInstance(pCounterInfo);
            _this.CheckCounterInfo(__pCounterInfo);
        }

        /// <summary>
        /// Each type and length pointer is turned into a ref that aliases the caller's memory, so
        /// values the override assigns are seen by the native caller without copying back; the
        /// string buffers pass through as raw pointers.
        /// </summary>
        private static int _CheckCounterDelegateHook(global::System.IntPtr __instance, global::System.IntPtr pDesc, global::SpoutDX.D3D11COUNTER_TYPE* pType, uint* pActiveCounters, sbyte* szName, uint* pNameLength, sbyte* szUnits, uint* pUnitsLength, sbyte* szDescription, uint* pDescriptionLength)
        {
            var _this = global::SpoutDX.ID3D11Device.__GetInstance(__instance);
            var __pDesc = global::SpoutDX.D3D11COUNTER_DESC.__GetOrCreateInstance(pDesc);
            var __ret = _this.CheckCounter(__pDesc, ref *pType, ref *pActiveCounters, szName, ref *pNameLength, szUnits, ref *pUnitsLength, szDescription, ref *pDescriptionLength);
            return __ret;
        }

        /// <summary>
        /// pFeatureSupportData is passed unwrapped, together with its size, because the struct it
        /// points to depends on Feature.
        /// </summary>
        private static int _CheckFeatureSupportDelegateHook(global::System.IntPtr __instance, global::SpoutDX.D3D11FEATURE Feature, global::System.IntPtr pFeatureSupportData, uint FeatureSupportDataSize)
        {
            var _this = global::SpoutDX.ID3D11Device.__GetInstance(__instance);
            var __ret = _this.CheckFeatureSupport(Feature, pFeatureSupportData, FeatureSupportDataSize);
            return __ret;
        }

        /// <summary>
        /// Getter hooks map native get calls onto the abstract properties; slots 37, 38, 39 and 42
        /// use this shape.
        /// </summary>
        private static global::SpoutDX.D3D_FEATURE_LEVEL _GetFeatureLevelDelegateHook(global::System.IntPtr __instance)
        {
            var _this = global::SpoutDX.ID3D11Device.__GetInstance(__instance);
            var __ret = _this.FeatureLevel;
            return __ret;
        }

        private static uint _GetCreationFlagsDelegateHook(global::System.IntPtr __instance)
        {
            var _this = global::SpoutDX.ID3D11Device.__GetInstance(__instance);
            var __ret = _this.CreationFlags;
            return __ret;
        }

        private static int _GetDeviceRemovedReasonDelegateHook(global::System.IntPtr __instance)
        {
            var _this = global::SpoutDX.ID3D11Device.__GetInstance(__instance);
            var __ret = _this.DeviceRemovedReason;
            return __ret;
        }

        /// <summary>
        /// Void hook: the override's effect is its only output, and the context wrapper is built
        /// from the pointer stored at ppImmediateContext, as in the texture hook.
        /// </summary>
        private static unsafe void _GetImmediateContextDelegateHook(global::System.IntPtr __instance, global::System.IntPtr ppImmediateContext)
        {
            var _this = global::SpoutDX.ID3D11Device.__GetInstance(__instance);
            var __ppImmediateContext = global::SpoutDX.ID3D11DeviceContext.__GetOrCreateInstance(ppImmediateContext == IntPtr.Zero ? IntPtr.Zero : *(IntPtr*) ppImmediateContext);
            _this.GetImmediateContext(__ppImmediateContext);
        }

        private static int _SetExceptionModeDelegateHook(global::System.IntPtr __instance, uint RaiseFlags)
        {
            var _this = global::SpoutDX.ID3D11Device.__GetInstance(__instance);
            var __ret = _this.SetExceptionMode(RaiseFlags);
            return __ret;
        }

        private static uint _GetExceptionModeDelegateHook(global::System.IntPtr __instance)
        {
            var _this = global::SpoutDX.ID3D11Device.__GetInstance(__instance);
            var __ret = _this.ExceptionMode;
            return __ret;
        }

        /// <summary>
        /// SetupVTables reads this property before patching anything, so the pointer recorded here
        /// on first read is the unpatched native table.
        /// </summary>
        internal virtual Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                    __vtables.Tables = new [] { *(IntPtr*) __Instance };
                return __vtables;
            }

            // Set by SetupVTables to the loader's shared VTables, so every patched instance ends
            // up holding one object.
            set
            {
                __vtables = value;
            }
        }

        /// <summary>
        /// Builds one patched table for the whole class on first use and installs it in each
        /// instance passed to SetupVTables.
        /// </summary>
        internal static class VTableLoader
        {
            /// <summary>
            /// Volatile so the unlocked first check in SetupVTables sees a write made by another
            /// thread inside the lock.
            /// </summary>
            static volatile bool initialized;
            /// <summary>
            /// Holds the single patched table pointer; the array also serves as the lock object.
            /// </summary>
            static readonly unsafe IntPtr*[] ManagedVTables = new IntPtr*[1];
            /// <summary>
            /// Native-callable entry points for the eleven hooks, in the order they are wired in
            /// the static constructor; SetupVTables maps each index to a table slot.
            /// </summary>
            static readonly IntPtr[] Thunks = new IntPtr[11];
            /// <summary>
            /// Shared result: Tables holds the original table pointer of the first instance set up,
            /// and Methods one delegate array sized to the cloned table.
            /// </summary>
            static Runtime.VTables VTables = new Runtime.VTables();
            /// <summary>
            /// Passed to CloneTable; as a static field it keeps whatever it holds alive for the
            /// life of the process.
            /// </summary>
            static readonly System.Collections.Generic.List<Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new System.Collections.Generic.List<Runtime.SafeUnmanagedMemoryHandle>();

            /// <summary>
            /// Subscribing each hook to a still-null static delegate field creates the delegate and
            /// stores it there. The static fields keep those delegates alive, which the pointers
            /// from GetFunctionPointerForDelegate need; a collected delegate would leave its thunk
            /// invalid.
            /// </summary>
            static VTableLoader()
            {
                global::SpoutDX.ID3D11Device._CreateTexture2DDelegateInstance += _CreateTexture2DDelegateHook;
                global::SpoutDX.ID3D11Device._CreateDeferredContextDelegateInstance += _CreateDeferredContextDelegateHook;
                global::SpoutDX.ID3D11Device._CheckCounterInfoDelegateInstance += _CheckCounterInfoDelegateHook;
                global::SpoutDX.ID3D11Device._CheckCounterDelegateInstance += _CheckCounterDelegateHook;
                global::SpoutDX.ID3D11Device._CheckFeatureSupportDelegateInstance += _CheckFeatureSupportDelegateHook;
                global::SpoutDX.ID3D11Device._GetFeatureLevelDelegateInstance += _GetFeatureLevelDelegateHook;
                global::SpoutDX.ID3D11Device._GetCreationFlagsDelegateInstance += _GetCreationFlagsDelegateHook;
                global::SpoutDX.ID3D11Device._GetDeviceRemovedReasonDelegateInstance += _GetDeviceRemovedReasonDelegateHook;
                global::SpoutDX.ID3D11Device._GetImmediateContextDelegateInstance += _GetImmediateContextDelegateHook;
                global::SpoutDX.ID3D11Device._SetExceptionModeDelegateInstance += _SetExceptionModeDelegateHook;
                global::SpoutDX.ID3D11Device._GetExceptionModeDelegateInstance += _GetExceptionModeDelegateHook;
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.ID3D11Device._CreateTexture2DDelegateInstance);
                Thunks[1] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.ID3D11Device._CreateDeferredContextDelegateInstance);
                Thunks[2] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.ID3D11Device._CheckCounterInfoDelegateInstance);
                Thunks[3] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.ID3D11Device._CheckCounterDelegateInstance);
                Thunks[4] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.ID3D11Device._CheckFeatureSupportDelegateInstance);
                Thunks[5] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.ID3D11Device._GetFeatureLevelDelegateInstance);
                Thunks[6] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.ID3D11Device._GetCreationFlagsDelegateInstance);
                Thunks[7] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.ID3D11Device._GetDeviceRemovedReasonDelegateInstance);
                Thunks[8] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.ID3D11Device._GetImmediateContextDelegateInstance);
                Thunks[9] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.ID3D11Device._SetExceptionModeDelegateInstance);
                Thunks[10] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.ID3D11Device._GetExceptionModeDelegateInstance);
            }

            /// <summary>
            /// Double-checked initialization: the first caller copies this instance's 43-slot
            /// table, overwrites 11 slots with thunks and records the original pointer; every call
            /// then writes the patched table into the instance's first word. Example: Thunks[0]
            /// goes to slot 5, so a native call through slot 5 lands in
            /// _CreateTexture2DDelegateHook.
            /// </summary>
            public static Runtime.VTables SetupVTables(IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            // Saves the unpatched pointer before it is replaced below; Dispose
                            // writes it back for owning wrappers.
                            VTables.Tables = new [] { *(IntPtr*) instance };
                            VTables.Methods = new System.Delegate[1][];
                            // 43 entries because the highest patched slot is 42, so the copy must
                            // cover slots 0 through 42. Unpatched slots keep the native entries,
                            // for example AddRef in slot 1.
                            ManagedVTables[0] = Runtime.VTables.CloneTable(SafeHandles, instance, 0, 43);
                            // Slot numbers must match the ones ID3D11DeviceInternal passes to
                            // GetMethodDelegate for the same member, for example 27 for
                            // CreateDeferredContext and 40 for GetImmediateContext.
                            ManagedVTables[0][5] = Thunks[0];
                            ManagedVTables[0][27] = Thunks[1];
                            ManagedVTables[0][31] = Thunks[2];
                            ManagedVTables[0][32] = Thunks[3];
                            ManagedVTables[0][33] = Thunks[4];
                            ManagedVTables[0][37] = Thunks[5];
                            ManagedVTables[0][38] = Thunks[6];
                            ManagedVTables[0][39] = Thunks[7];
                            ManagedVTables[0][40] = Thunks[8];
                            ManagedVTables[0][41] = Thunks[9];
                            ManagedVTables[0][42] = Thunks[10];
                            // Sized to match the 43 cloned entries.
                            VTables.Methods[0] = new System.Delegate[43];
                            initialized = true;

                            // With destructorOnly, the initializing caller returns without writing
                            // the patched table into the instance; later calls skip this block and
                            // always install it.
                            if (destructorOnly)
                                return VTables;
                        }
                    }
                }

                *(void**) instance = ManagedVTables[0];

                return VTables;
            }
        }

        /// <summary>
        /// Patches only when the current tables report IsTransient; the getter has already recorded
        /// the native table before this check.
        /// </summary>
        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
                __VTables = global::SpoutDX.ID3D11Device.VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        /// <summary>
        /// Abstract surface that native calls reach through the hooks; ID3D11DeviceInternal
        /// implements each member by calling its native slot.
        /// </summary>
        public abstract int CreateTexture2D(global::SpoutDX.D3D11TEXTURE2D_DESC pDesc, global::SpoutDX.D3D11SUBRESOURCE_DATA pInitialData, global::SpoutDX.ID3D11Texture2D ppTexture2D);

        public abstract int CreateDeferredContext(uint ContextFlags, global::SpoutDX.ID3D11DeviceContext ppDeferredContext);

        public abstract void CheckCounterInfo(global::SpoutDX.D3D11COUNTER_INFO pCounterInfo);

        public abstract int CheckCounter(global::SpoutDX.D3D11COUNTER_DESC pDesc, ref global::SpoutDX.D3D11COUNTER_TYPE pType, ref uint pActiveCounters, sbyte* szName, ref uint pNameLength, sbyte* szUnits, ref uint pUnitsLength, sbyte* szDescription, ref uint pDescriptionLength);

        public abstract int CheckFeatureSupport(global::SpoutDX.D3D11FEATURE Feature, IntPtr pFeatureSupportData, uint FeatureSupportDataSize);

        public abstract void GetImmediateContext(global::SpoutDX.ID3D11DeviceContext ppImmediateContext);

        public abstract int SetExceptionMode(uint RaiseFlags);

        /// <summary>
        /// These properties stand for the native get methods; their hooks sit in slots 37, 38, 39
        /// and 42.
        /// </summary>
        public abstract global::SpoutDX.D3D_FEATURE_LEVEL FeatureLevel { get; }

        public abstract uint CreationFlags { get; }

        public abstract int DeviceRemovedReason { get; }

        public abstract uint ExceptionMode { get; }

        /// <summary>
        /// True only for wrappers whose memory came from __CopyValue; decides whether Dispose
        /// restores the table and frees the memory, and whether __GetInstance sets up the tables.
        /// </summary>
        protected bool __ownsNativeInstance;
        /// <summary>
        /// Backing store for __VTables; empty until first read.
        /// </summary>
        protected Runtime.VTables __vtables;
        /// <summary>
        /// Static delegates created in VTableLoader's static constructor; they also keep the
        /// thunks' targets reachable.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr___IntPtr___IntPtr _CreateTexture2DDelegateInstance;
        private static global::SpoutDX.Delegates.Func_int___IntPtr_uint___IntPtr _CreateDeferredContextDelegateInstance;
        private static global::SpoutDX.Delegates.Action___IntPtr___IntPtr _CheckCounterInfoDelegateInstance;
        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr_SpoutDX_D3D11COUNTER_TYPEPtr_uintPtr_sbytePtr_uintPtr_sbytePtr_uintPtr_sbytePtr_uintPtr _CheckCounterDelegateInstance;
        private static global::SpoutDX.Delegates.Func_int___IntPtr_SpoutDX_D3D11FEATURE___IntPtr_uint _CheckFeatureSupportDelegateInstance;
        private static global::SpoutDX.Delegates.Func_SpoutDX_D3D_FEATURE_LEVEL___IntPtr _GetFeatureLevelDelegateInstance;
        private static global::SpoutDX.Delegates.Func_uint___IntPtr _GetCreationFlagsDelegateInstance;
        private static global::SpoutDX.Delegates.Func_int___IntPtr _GetDeviceRemovedReasonDelegateInstance;
        private static global::SpoutDX.Delegates.Action___IntPtr___IntPtr _GetImmediateContextDelegateInstance;
        private static global::SpoutDX.Delegates.Func_int___IntPtr_uint _SetExceptionModeDelegateInstance;
        private static global::SpoutDX.Delegates.Func_uint___IntPtr _GetExceptionModeDelegateInstance;
    }

    /// <summary>
    /// Concrete wrapper that forwards each member to the native method in a fixed slot of table 0,
    /// passing __Instance as the first argument.
    /// </summary>
    public unsafe class ID3D11DeviceInternal : ID3D11Device, IDisposable
    {
        /// <summary>
        /// Owning path: the struct is copied to new unmanaged memory and the wrapper is registered
        /// so hooks and __GetOrCreateInstance find it. Dispose later restores its table and frees
        /// the copy.
        /// </summary>
        internal ID3D11DeviceInternal(global::SpoutDX.ID3D11Device.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Borrowing path: the pointer stays with its native owner and the wrapper is not
        /// registered.
        /// </summary>
        internal ID3D11DeviceInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~ID3D11DeviceInternal()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Null wrappers become zero pointers. The texture argument is a pointer to a pointer, so
        /// the wrapper's address is put in a stack local and the local's address is passed for the
        /// duration of the call.
        /// </summary>
        public override int CreateTexture2D(global::SpoutDX.D3D11TEXTURE2D_DESC pDesc, global::SpoutDX.D3D11SUBRESOURCE_DATA pInitialData, global::SpoutDX.ID3D11Texture2D ppTexture2D)
        {
            var __ppTexture2D = ppTexture2D is null ? global::System.IntPtr.Zero : ppTexture2D.__Instance;
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr___IntPtr___IntPtr>(0, 5, 0)(__Instance, pDesc is null ? global::System.IntPtr.Zero : pDesc.__Instance, pInitialData is null ? global::System.IntPtr.Zero : pInitialData.__Instance, new IntPtr(&__ppTexture2D));
            return __ret;
        }

        public override int CreateDeferredContext(uint ContextFlags, global::SpoutDX.ID3D11DeviceContext ppDeferredContext)
        {
            var __ppDeferredContext = ppDeferredContext is null ? global::System.IntPtr.Zero : ppDeferredContext.__Instance;
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_uint___IntPtr>(0, 27, 0)(__Instance, ContextFlags, new IntPtr(&__ppDeferredContext));
            return __ret;
        }

        public override void CheckCounterInfo(global::SpoutDX.D3D11COUNTER_INFO pCounterInfo)
        {
            __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr___IntPtr>(0, 31, 0)(__Instance, pCounterInfo is null ? global::System.IntPtr.Zero : pCounterInfo.__Instance);
        }

        public override int CheckCounter(global::SpoutDX.D3D11COUNTER_DESC pDesc, ref global::SpoutDX.D3D11COUNTER_TYPE pType, ref uint pActiveCounters, sbyte* szName, ref uint pNameLength, sbyte* szUnits, ref uint pUnitsLength, sbyte* szDescription, ref uint pDescriptionLength)
        {
            // fixed pins each ref target so native code can write through the pointers while the
            // garbage collector cannot move them; the sbyte buffers are already raw pointers.
            fixed (global::SpoutDX.D3D11COUNTER_TYPE* __pType = &pType)
            fixed (uint* __pActiveCounters = &pActiveCounters, __pNameLength = &pNameLength, __pUnitsLength = &pUnitsLength, __pDescriptionLength = &pDescriptionLength)
                return __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr_SpoutDX_D3D11COUNTER_TYPEPtr_uintPtr_sbytePtr_uintPtr_sbytePtr_uintPtr_sbytePtr_uintPtr>(0, 32, 0)(__Instance, pDesc is null ? global::System.IntPtr.Zero : pDesc.__Instance, __pType, __pActiveCounters, szName, __pNameLength, szUnits, __pUnitsLength, szDescription, __pDescriptionLength);
        }

        /// <summary>
        /// Buffer and size go through unchanged; the caller owns the buffer and must size it for
        /// the struct Feature selects.
        /// </summary>
        public override int CheckFeatureSupport(global::SpoutDX.D3D11FEATURE Feature, IntPtr pFeatureSupportData, uint FeatureSupportDataSize)
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_SpoutDX_D3D11FEATURE___IntPtr_uint>(0, 33, 0)(__Instance, Feature, pFeatureSupportData, FeatureSupportDataSize);
            return __ret;
        }

        public override void GetImmediateContext(global::SpoutDX.ID3D11DeviceContext ppImmediateContext)
        {
            var __ppImmediateContext = ppImmediateContext is null ? global::System.IntPtr.Zero : ppImmediateContext.__Instance;
            // Same pointer-to-local pattern as CreateTexture2D, applied to the context.
            __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr___IntPtr>(0, 40, 0)(__Instance, new IntPtr(&__ppImmediateContext));
        }

        public override int SetExceptionMode(uint RaiseFlags)
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_uint>(0, 41, 0)(__Instance, RaiseFlags);
            return __ret;
        }

        /// <summary>
        /// Reference counting through slots 1 and 2. Nothing in this class calls them on its own,
        /// Dispose included.
        /// </summary>
        public virtual uint AddRef()
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 1, 0)(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 2, 0)(__Instance);
            return __ret;
        }

        public override global::SpoutDX.D3D_FEATURE_LEVEL FeatureLevel
        {
            get
            {
                var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_SpoutDX_D3D_FEATURE_LEVEL___IntPtr>(0, 37, 0)(__Instance);
                return __ret;
            }
        }

        public override uint CreationFlags
        {
            get
            {
                var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 38, 0)(__Instance);
                return __ret;
            }
        }

        public override int DeviceRemovedReason
        {
            get
            {
                var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr>(0, 39, 0)(__Instance);
                return __ret;
            }
        }

        public override uint ExceptionMode
        {
            get
            {
                var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 42, 0)(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// Allocates sizeof(__Internal), 8 bytes here, on the unmanaged heap and copies the struct
        /// in, so the copy holds the same table pointer as the source. Dispose frees it with
        /// FreeHGlobal.
        /// </summary>
        private static void* __CopyValue(ID3D11Device.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ID3D11Device.__Internal));
            *(ID3D11Device.__Internal*) ret = native;
            return ret.ToPointer();
        }
    }

    /// <summary>
    /// Texture wrapper with the same owning and borrowing constructors as ID3D11DeviceInternal; its
    /// members call slots 8 to 10 and the reference-counting slots 1 and 2.
    /// </summary>
    unsafe public class ID3D11Texture2DInternal : global::SpoutDX.ID3D11Texture2D, IDisposable
    {
        internal ID3D11Texture2DInternal(global::SpoutDX.ID3D11Texture2D.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal ID3D11Texture2DInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~ID3D11Texture2DInternal()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// The caller supplies the description object; native code fills the memory at its
        /// __Instance.
        /// </summary>
        public override void GetDesc(global::SpoutDX.D3D11TEXTURE2D_DESC pDesc)
        {
            __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr___IntPtr>(0, 10, 0)(__Instance, pDesc is null ? global::System.IntPtr.Zero : pDesc.__Instance);
        }

        public virtual void SetEvictionPriority(uint EvictionPriority)
        {
            __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr_uint>(0, 8, 0)(__Instance, EvictionPriority);
        }

        public virtual uint AddRef()
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 1, 0)(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 2, 0)(__Instance);
            return __ret;
        }

        /// <summary>
        /// Getter reads slot 9, next to the setter in slot 8.
        /// </summary>
        public virtual uint EvictionPriority
        {
            get
            {
                var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 9, 0)(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// Same copy-to-unmanaged-memory step as the device's __CopyValue, sized for the texture
        /// struct.
        /// </summary>
        private static void* __CopyValue(ID3D11Texture2D.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ID3D11Texture2D.__Internal));
            *(ID3D11Texture2D.__Internal*) ret = native;
            return ret.ToPointer();
        }
    }

    /// <summary>
    /// Context wrapper: each member maps to one slot, spread from 12 to 113, and the slot number in
    /// each call is its only link to the native method.
    /// </summary>
    unsafe public class ID3D11DeviceContextInternal : global::SpoutDX.ID3D11DeviceContext, IDisposable
    {
        internal ID3D11DeviceContextInternal(global::SpoutDX.ID3D11DeviceContext.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal ID3D11DeviceContextInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~ID3D11DeviceContextInternal()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Counts and offsets pass straight through; BaseVertexLocation is signed because it may be
        /// negative and is added to each index.
        /// </summary>
        public override void DrawIndexed(uint IndexCount, uint StartIndexLocation, int BaseVertexLocation)
        {
            __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr_uint_uint_int>(0, 12, 0)(__Instance, IndexCount, StartIndexLocation, BaseVertexLocation);
        }

        public override void Draw(uint VertexCount, uint StartVertexLocation)
        {
            __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr_uint_uint>(0, 13, 0)(__Instance, VertexCount, StartVertexLocation);
        }

        public override void DrawIndexedInstanced(uint IndexCountPerInstance, uint InstanceCount, uint StartIndexLocation, int BaseVertexLocation, uint StartInstanceLocation)
        {
            __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr_uint_uint_uint_int_uint>(0, 20, 0)(__Instance, IndexCountPerInstance, InstanceCount, StartIndexLocation, BaseVertexLocation, StartInstanceLocation);
        }

        public override void DrawInstanced(uint VertexCountPerInstance, uint InstanceCount, uint StartVertexLocation, uint StartInstanceLocation)
        {
            __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr_uint_uint_uint_uint>(0, 21, 0)(__Instance, VertexCountPerInstance, InstanceCount, StartVertexLocation, StartInstanceLocation);
        }

        public override void IASetPrimitiveTopology(global::SpoutDX.D3D_PRIMITIVE_TOPOLOGY Topology)
        {
            __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr_SpoutDX_D3D_PRIMITIVE_TOPOLOGY>(0, 24, 0)(__Instance, Topology);
        }

        public override void DrawAuto()
        {
            __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr>(0, 38, 0)(__Instance);
        }

        public override void Dispatch(uint ThreadGroupCountX, uint ThreadGroupCountY, uint ThreadGroupCountZ)
        {
            __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr_uint_uint_uint>(0, 41, 0)(__Instance, ThreadGroupCountX, ThreadGroupCountY, ThreadGroupCountZ);
        }

        /// <summary>
        /// pViewports points at the first of NumViewports viewport structs.
        /// </summary>
        public override void RSSetViewports(uint NumViewports, global::SpoutDX.D3D11VIEWPORT pViewports)
        {
            __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr_uint___IntPtr>(0, 44, 0)(__Instance, NumViewports, pViewports is null ? global::System.IntPtr.Zero : pViewports.__Instance);
        }

        /// <summary>
        /// Native code writes the topology through the pinned pointer straight into the caller's
        /// variable.
        /// </summary>
        public override void IAGetPrimitiveTopology(ref global::SpoutDX.D3D_PRIMITIVE_TOPOLOGY pTopology)
        {
            fixed (global::SpoutDX.D3D_PRIMITIVE_TOPOLOGY* __pTopology = &pTopology)
                __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr_SpoutDX_D3D_PRIMITIVE_TOPOLOGYPtr>(0, 83, 0)(__Instance, __pTopology);
        }

        /// <summary>
        /// pNumViewports goes both ways: pinned so native code can read the buffer capacity and
        /// write back the count.
        /// </summary>
        public override void RSGetViewports(ref uint pNumViewports, global::SpoutDX.D3D11VIEWPORT pViewports)
        {
            fixed (uint* __pNumViewports = &pNumViewports)
                __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr_uintPtr___IntPtr>(0, 95, 0)(__Instance, __pNumViewports, pViewports is null ? global::System.IntPtr.Zero : pViewports.__Instance);
        }

        public override void ClearState()
        {
            __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr>(0, 110, 0)(__Instance);
        }

        public override void Flush()
        {
            __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr>(0, 111, 0)(__Instance);
        }

        public virtual uint AddRef()
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 1, 0)(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 2, 0)(__Instance);
            return __ret;
        }

        public override global::SpoutDX.D3D11DEVICE_CONTEXT_TYPE Type
        {
            get
            {
                var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_SpoutDX_D3D11DEVICE_CONTEXT_TYPE___IntPtr>(0, 112, 0)(__Instance);
                return __ret;
            }
        }

        public override uint ContextFlags
        {
            get
            {
                var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 113, 0)(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// Same allocation as the other __CopyValue methods, sized for the context struct.
        /// </summary>
        private static void* __CopyValue(ID3D11DeviceContext.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ID3D11DeviceContext.__Internal));
            *(ID3D11DeviceContext.__Internal*) ret = native;
            return ret.ToPointer();
        }
    }
}
