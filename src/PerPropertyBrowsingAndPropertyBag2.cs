/*
 * Lets managed subclasses implement three native interfaces and be called from native code, and
 * wraps one plain 40-byte property structure. Each interface wrapper allocates an unmanaged block
 * holding one table pointer, runs the native constructor on it, and registers itself in a per-type
 * map from native address to wrapper. It then points that block at a shared copy of the table, in
 * which chosen slots call delegate hooks. When native code calls one of those slots, the hook
 * finds the wrapper by address and forwards the call to the abstract member, wrapping pointer
 * arguments in wrappers that do not own them. Disposal unregisters the wrapper, restores the
 * recorded table pointer and frees only memory the wrapper allocated itself; TagPROPBAG2 follows
 * the same allocation and map rules but has no table.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Derived classes implement GetDisplayString and GetPredefinedStrings. The parameterless
    /// constructor is the only path shown that makes those overrides reachable from native callers.
    /// </summary>
    public abstract unsafe class IPerPropertyBrowsing : IDisposable
    {
        /// <summary>
        /// The layout is a single pointer at offset 0, 8 bytes in all, and that pointer is what
        /// VTableLoader reads and overwrites.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Runs the native constructor on a block the caller supplies. Here that block comes
            /// from AllocHGlobal and is already sizeof(__Internal) bytes.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPerPropertyBrowsing@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr instance);
        }

        /// <summary>
        /// True only when this wrapper allocated __Instance. It decides whether Dispose restores
        /// the table pointer and frees the block, and whether __GetInstance re-applies the managed
        /// table.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Table record for this instance. The __VTables getter fills it lazily, or it is replaced
        /// by the value VTableLoader returns.
        /// </summary>
        protected CppSharp.Runtime.VTables __vtables;

        /// <summary>
        /// Reached from native code through slot 3 of the managed table. pBstr is the raw pointer
        /// the native caller passed, handed on unchanged.
        /// </summary>
        public abstract int GetDisplayString(int dispID, char** pBstr);

        /// <summary>
        /// Reached through slot 5. Both structure arguments arrive as unregistered, non-owning
        /// wrappers, and each is null when its native pointer is zero.
        /// </summary>
        public abstract int GetPredefinedStrings(int dispID, global::SpoutDX.TagCALPOLESTR pCaStringsOut,
            global::SpoutDX.TagCADWORD pCaCookiesOut);

        public global::System.IntPtr __Instance { get; protected set; }
        
        /// <summary>
        /// Always builds a new wrapper of the concrete IPerPropertyBrowsingInternal type around an
        /// existing address. The wrapper is not registered and does not own the memory.
        /// </summary>
        internal static global::SpoutDX.IPerPropertyBrowsing __CreateInstance(global::System.IntPtr native,
            bool skipVTables = false)
        {
            return new global::SpoutDX.IPerPropertyBrowsingInternal((void*) native, skipVTables);
        }
        
        /// <summary>
        /// A zero address gives null, and a registered address gives its existing wrapper, so an
        /// object built through the managed constructor keeps its identity. Otherwise a fresh
        /// non-owning wrapper is made, and it enters the map only when saveInstance is true.
        /// Example: two calls with the same unregistered address and saveInstance false return two
        /// distinct wrappers.
        /// </summary>
        internal static global::SpoutDX.IPerPropertyBrowsing __GetOrCreateInstance(global::System.IntPtr native,
            bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = global::SpoutDX.IPerPropertyBrowsing.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }
        
        /// <summary>
        /// Shared across threads and keyed by native address. The owning constructor adds entries,
        /// __GetOrCreateInstance adds them only on request, and Dispose removes them.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPerPropertyBrowsing>
            NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPerPropertyBrowsing>();
            
        /// <summary>
        /// The hooks use this to find the managed object a native call targets. It never creates a
        /// wrapper, so a call on an address that was never registered, or is already disposed,
        /// throws.
        /// </summary>
        internal static global::SpoutDX.IPerPropertyBrowsing __GetInstance(global::System.IntPtr native)
        {
            if (!NativeToManagedMap.TryGetValue(native, out var managed))
                throw new global::System.Exception("No managed instance was found");
            // For owned instances the table pointer is re-applied whenever the record reports
            // IsTransient, so the slots keep leading to the hooks.
            if (managed.__ownsNativeInstance)
                managed.SetupVTables(false);
            return managed;
        }

        /// <summary>
        /// This overload takes the layout by value. Turning it into native memory is left to the
        /// concrete type's constructor.
        /// </summary>
        internal static global::SpoutDX.IPerPropertyBrowsing __CreateInstance(IPerPropertyBrowsing.__Internal native,
            bool skipVTables = false)
        {
            return new global::SpoutDX.IPerPropertyBrowsingInternal(native, skipVTables);
        }
        
        /// <summary>
        /// Only records the address and does not take ownership. A null pointer leaves __Instance
        /// at zero, which makes a later Dispose return at once.
        /// </summary>
        protected IPerPropertyBrowsing(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
        
        /// <summary>
        /// The steps run in this order so that the address is registered before the native
        /// constructor and the table swap. Any native call routed back to a hook can then already
        /// be resolved by __GetInstance.
        /// </summary>
        protected IPerPropertyBrowsing()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IPerPropertyBrowsing.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance);
            // An abstract type cannot be created directly, so GetType() is always a derived type
            // here and the comparison yields false. SetupVTables therefore redirects this block to
            // the managed table.
            SetupVTables(GetType().FullName == "SpoutDX.IPerPropertyBrowsing");
        }
        
        /// <summary>
        /// Passes the same ownership flag as Dispose, so a wrapper the garbage collector reclaims
        /// still frees its own block.
        /// </summary>
        ~IPerPropertyBrowsing()
        {
            Dispose(false, __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(true, __ownsNativeInstance);
            // After an explicit Dispose, __Instance is already zero, so a finalizer run would have
            // nothing left to release.
            GC.SuppressFinalize(this);
        }
        
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // A second call, for example Dispose followed by the finalizer, finds zero and
            // returns.
            if (__Instance == IntPtr.Zero)
                return;
            // Order matters. The instance is unregistered, then, if this wrapper owns the block, its
            // table pointer is set back from __VTables and the block is freed. A borrowed object
            // is not touched, as its owner may have released it already.
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
            {
                *(IntPtr*) (__Instance + 0) = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// The delegate is kept in a static field because a function pointer obtained from a
        /// delegate does not keep that delegate reachable. The thunk stays callable only while this
        /// field holds it.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr_int_charPtrPtr _GetDisplayStringDelegateInstance;

        /// <summary>
        /// Native slot 3 lands here. The hook resolves the wrapper from the native this-pointer and
        /// returns the override's int unchanged.
        /// </summary>
        private static int _GetDisplayStringDelegateHook(global::System.IntPtr __instance, int dispID, char** pBstr)
        {
            var __target = global::SpoutDX.IPerPropertyBrowsing.__GetInstance(__instance);
            return __target.GetDisplayString(dispID, pBstr);
        }

        private static global::SpoutDX.Delegates.Func_int___IntPtr_int___IntPtr___IntPtr _GetPredefinedStringsDelegateInstance;

        /// <summary>
        /// Native slot 5 lands here. Besides resolving the target, the hook wraps each structure
        /// pointer for the override; these wrappers are dropped after the call and free no native
        /// memory.
        /// </summary>
        private static int _GetPredefinedStringsDelegateHook(global::System.IntPtr __instance, int dispID,
            global::System.IntPtr pCaStringsOut, global::System.IntPtr pCaCookiesOut)
        {
            var __target = global::SpoutDX.IPerPropertyBrowsing.__GetInstance(__instance);
            var __pCaStringsOut = global::SpoutDX.TagCALPOLESTR.__GetOrCreateInstance(pCaStringsOut, false);
            var __pCaCookiesOut = global::SpoutDX.TagCADWORD.__GetOrCreateInstance(pCaCookiesOut, false);
            var __ret = __target.GetPredefinedStrings(dispID, __pCaStringsOut, __pCaCookiesOut);
            return __ret;
        }

        /// <summary>
        /// Builds the managed table once per process for this interface, and every owned instance
        /// shares it. Its static constructor turns both hooks into native-callable pointers before
        /// any table is built.
        /// </summary>
        internal static class VTableLoader
        {
            /// <summary>
            /// Marked volatile so that a thread seeing true outside the lock also sees the table
            /// that was built inside it.
            /// </summary>
            private static volatile bool initialized;
            private static readonly IntPtr*[] ManagedVTables = new IntPtr*[1];
            private static readonly System.IntPtr[] Thunks = new System.IntPtr[2];
            private static CppSharp.Runtime.VTables VTables;
            private static readonly System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            /// <summary>
            /// Adding a hook to the null field leaves the field holding just that hook. Thunks[0]
            /// is therefore the pointer for GetDisplayString and Thunks[1] the pointer for
            /// GetPredefinedStrings.
            /// </summary>
            static VTableLoader()
            {
                IPerPropertyBrowsing._GetDisplayStringDelegateInstance += _GetDisplayStringDelegateHook;
                IPerPropertyBrowsing._GetPredefinedStringsDelegateInstance += _GetPredefinedStringsDelegateHook;
                Thunks[0] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetDisplayStringDelegateInstance);
                Thunks[1] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetPredefinedStringsDelegateInstance);
            }

            /// <summary>
            /// Uses double-checked initialisation. The first caller records its instance's current
            /// table pointer, clones 7 slots from it and overwrites slots 3 and 5 with the thunks.
            /// Every caller then points its instance at that single shared clone. Because the clone
            /// comes from the first instance only, later instances get the same table whatever
            /// their own pointer held.
            /// </summary>
            public static CppSharp.Runtime.VTables SetupVTables(System.IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            // This recorded pointer is what Dispose writes back into an owned
                            // block before freeing it.
                            VTables.Tables = new IntPtr[] { *(IntPtr*) (instance + 0) };
                            VTables.Methods = new Delegate[1][];
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 7);
                            ManagedVTables[0][3] = Thunks[0];
                            ManagedVTables[0][5] = Thunks[1];
                            VTables.Methods[0] = new Delegate[7];
                            initialized = true;
                            // destructorOnly matters only on the first, initialising call, where
                            // the instance keeps its native pointer and only the record comes
                            // back. On any later call the flag is ignored and the pointer is
                            // redirected.
                            if (destructorOnly)
                                return VTables;
                        }
                    }
                }
                *(IntPtr*) (instance + 0) = (IntPtr) ManagedVTables[0];
                // Returns the shared record by value; its Tables array is the same object for
                // every instance.
                return VTables;
            }
        }

        /// <summary>
        /// When the record was never set, the first read captures whatever pointer sits at offset 0
        /// at that moment. For a borrowed instance that is its native table.
        /// </summary>
        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                    __vtables.Tables = new IntPtr[] { *(IntPtr*) (__Instance + 0) };
                return __vtables;
            }

            set
            {
                __vtables = value;
            }
        }

        /// <summary>
        /// Acts only when the record reports IsTransient. Storing the shared record here is what
        /// gives Dispose the original pointer to restore.
        /// </summary>
        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
        }
    }
    
    /// <summary>
    /// Managed handle over a 40-byte property description. With no table to manage, ownership
    /// decides only whether Dispose frees the block.
    /// </summary>
    public unsafe class TagPROPBAG2 : IDisposable
    {
        /// <summary>
        /// With 8-byte pointers, as the 8-byte interface layouts assume, the four integer fields
        /// take 12 bytes. Four bytes of padding then place pstrName at offset 16, and clsid starts
        /// at offset 24.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 40)]
        public struct __Internal
        {
            internal uint dwType;

            internal ushort vt;

            internal ushort cfType;

            internal uint dwHint;

            internal global::System.IntPtr pstrName;

            internal global::SpoutDX.GUID.__Internal clsid;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0tagPROPBAG2@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr instance,
                global::System.IntPtr _0);
        }

        protected bool __ownsNativeInstance;
        
        /// <summary>
        /// __CopyValue first copies the value into a new heap block, and this constructor then
        /// marks that block owned and registers it. The copy is freed on Dispose without regard to
        /// the source value.
        /// </summary>
        private TagPROPBAG2(TagPROPBAG2.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        public global::System.IntPtr __Instance { get; protected set; }
        
        /// <summary>
        /// Wraps an existing address without owning or registering it.
        /// </summary>
        internal static global::SpoutDX.TagPROPBAG2 __CreateInstance(global::System.IntPtr native,
            bool skipVTables = false)
        {
            return new global::SpoutDX.TagPROPBAG2((void*) native, skipVTables);
        }
        
        /// <summary>
        /// Follows the same lookup rule as the interfaces: zero gives null, a registered address
        /// gives its wrapper, and anything else gets a new non-owning wrapper. The GetPropertyInfo
        /// hook passes saveInstance false.
        /// </summary>
        internal static global::SpoutDX.TagPROPBAG2 __GetOrCreateInstance(global::System.IntPtr native,
            bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = global::SpoutDX.TagPROPBAG2.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }
        
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, TagPROPBAG2>
            NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, TagPROPBAG2>();
            
        internal static global::SpoutDX.TagPROPBAG2 __CreateInstance(TagPROPBAG2.__Internal native,
            bool skipVTables = false)
        {
            return new global::SpoutDX.TagPROPBAG2(native, skipVTables);
        }

        /// <summary>
        /// Allocates 40 bytes and copies the value bitwise. pstrName is copied as a pointer value,
        /// so both copies refer to the same name memory.
        /// </summary>
        private static void* __CopyValue(TagPROPBAG2.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.TagPROPBAG2.__Internal));
            *(global::SpoutDX.TagPROPBAG2.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// A null pointer leaves __Instance at zero and the wrapper owns nothing.
        /// </summary>
        protected TagPROPBAG2(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
        
        /// <summary>
        /// AllocHGlobal does not clear the block, so every field holds arbitrary bytes until it is
        /// written through __Instance.
        /// </summary>
        public TagPROPBAG2()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.TagPROPBAG2.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Copies all 40 bytes out of _0's block, so _0 must be a live wrapper with a non-zero
        /// __Instance. As in __CopyValue, the name pointer is shared, not duplicated.
        /// </summary>
        public TagPROPBAG2(global::SpoutDX.TagPROPBAG2 _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.TagPROPBAG2.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.TagPROPBAG2.__Internal*) __Instance) = *((global::SpoutDX.TagPROPBAG2.__Internal*) _0.__Instance);
        }
        
        ~TagPROPBAG2()
        {
            Dispose(false, __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// A borrowed block is only unregistered; this wrapper frees only memory it allocated.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
    
    public abstract unsafe partial class IPropertyBag2 : IDisposable
    {
        /// <summary>
        /// Uses the same one-pointer layout as the other interfaces; offset 0 is the table pointer
        /// that VTableLoader swaps.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPropertyBag2@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr instance);
        }

        protected bool __ownsNativeInstance;

        protected CppSharp.Runtime.VTables __vtables;

        /// <summary>
        /// Reached through slot 5. pcProperties is bound by ref to the native pointer, so any value
        /// the override assigns goes straight into the caller's memory.
        /// </summary>
        public abstract int CountProperties(ref uint pcProperties);

        /// <summary>
        /// Reached through slot 6. pPropBag arrives as a non-owning TagPROPBAG2 wrapper, null for a
        /// zero pointer, and pcProperties is written through as in CountProperties.
        /// </summary>
        public abstract int GetPropertyInfo(uint iProperty, uint cProperties, global::SpoutDX.TagPROPBAG2 pPropBag,
            ref uint pcProperties);
        
        public global::System.IntPtr __Instance { get; protected set; }
        
        internal static global::SpoutDX.IPropertyBag2 __CreateInstance(global::System.IntPtr native,
            bool skipVTables = false)
        {
            return new global::SpoutDX.IPropertyBag2Internal((void*) native, skipVTables);
        }
        
        /// <summary>
        /// A registered address returns the managed implementation itself. Otherwise the result is
        /// a fresh IPropertyBag2Internal that does not own the address.
        /// </summary>
        internal static global::SpoutDX.IPropertyBag2 __GetOrCreateInstance(global::System.IntPtr native,
            bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = global::SpoutDX.IPropertyBag2.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }
        
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPropertyBag2>
            NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPropertyBag2>();
            
        /// <summary>
        /// Throws for an address that is not registered. Owned instances get their managed table
        /// re-applied when the record reports IsTransient.
        /// </summary>
        internal static global::SpoutDX.IPropertyBag2 __GetInstance(global::System.IntPtr native)
        {
            if (!NativeToManagedMap.TryGetValue(native, out var managed))
                throw new global::System.Exception("No managed instance was found");
            if (managed.__ownsNativeInstance)
                managed.SetupVTables(false);
            return managed;
        }

        internal static global::SpoutDX.IPropertyBag2 __CreateInstance(IPropertyBag2.__Internal native,
            bool skipVTables = false)
        {
            return new global::SpoutDX.IPropertyBag2Internal(native, skipVTables);
        }
        
        protected IPropertyBag2(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
        
        /// <summary>
        /// Uses the same order as the other interfaces: register, run the native constructor, then
        /// swap the table. Hook calls that arrive during the native constructor can therefore be
        /// resolved.
        /// </summary>
        protected IPropertyBag2()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IPropertyBag2.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance);
            SetupVTables(GetType().FullName == "SpoutDX.IPropertyBag2");
        }
        
        ~IPropertyBag2()
        {
            Dispose(false, __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// The table pointer captured by VTableLoader on its first call is written back before the
        /// owned block is released; a borrowed block is only unregistered.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
            {
                *(IntPtr*) (__Instance + 0) = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Both delegates live in static fields so the pointers in Thunks remain callable.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr_uintPtr _CountPropertiesDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr_uint_uint___IntPtr_uintPtr _GetPropertyInfoDelegateInstance;

        /// <summary>
        /// Dereferences the native pointer into a ref, so the native caller must pass a writable
        /// uint location.
        /// </summary>
        private static int _CountPropertiesDelegateHook(global::System.IntPtr __instance, uint* pcProperties)
        {
            var __target = global::SpoutDX.IPropertyBag2.__GetInstance(__instance);
            return __target.CountProperties(ref *pcProperties);
        }

        /// <summary>
        /// Resolves the target, wraps pPropBag without registering it, and forwards the call; the
        /// int result goes back to native code unchanged.
        /// </summary>
        private static int _GetPropertyInfoDelegateHook(global::System.IntPtr __instance, uint iProperty, uint cProperties,
            global::System.IntPtr pPropBag, uint* pcProperties)
        {
            var __target = global::SpoutDX.IPropertyBag2.__GetInstance(__instance);
            var __pPropBag = global::SpoutDX.TagPROPBAG2.__GetOrCreateInstance(pPropBag, false);
            return __target.GetPropertyInfo(iProperty, cProperties, __pPropBag, ref *pcProperties);
        }

        /// <summary>
        /// Follows the same scheme as the first loader, with an 8-slot clone in which slot 5 takes
        /// CountProperties and slot 6 takes GetPropertyInfo.
        /// </summary>
        internal static class VTableLoader
        {
            private static volatile bool initialized;
            private static readonly IntPtr*[] ManagedVTables = new IntPtr*[1];
            private static readonly System.IntPtr[] Thunks = new System.IntPtr[2];
            private static CppSharp.Runtime.VTables VTables;
            private static readonly System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            static VTableLoader()
            {
                IPropertyBag2._CountPropertiesDelegateInstance += _CountPropertiesDelegateHook;
                IPropertyBag2._GetPropertyInfoDelegateInstance += _GetPropertyInfoDelegateHook;
                Thunks[0] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_CountPropertiesDelegateInstance);
                Thunks[1] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetPropertyInfoDelegateInstance);
            }

            /// <summary>
            /// Example: for the first owned instance, initialized is false, so its table pointer P
            /// is recorded, 8 slots are cloned, slots 5 and 6 are replaced, and the instance is
            /// pointed at the clone. A second instance skips the lock and is pointed at the same
            /// clone, while the record still holds P.
            /// </summary>
            public static CppSharp.Runtime.VTables SetupVTables(System.IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new IntPtr[] { *(IntPtr*) (instance + 0) };
                            VTables.Methods = new Delegate[1][];
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 8);
                            ManagedVTables[0][5] = Thunks[0];
                            ManagedVTables[0][6] = Thunks[1];
                            VTables.Methods[0] = new Delegate[8];
                            initialized = true;
                            if (destructorOnly)
                                return VTables;
                        }
                    }
                }
                *(IntPtr*) (instance + 0) = (IntPtr) ManagedVTables[0];
                return VTables;
            }
        }

        /// <summary>
        /// Until a record is stored, the first read captures the pointer currently at offset 0 of
        /// the block.
        /// </summary>
        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                    __vtables.Tables = new IntPtr[] { *(IntPtr*) (__Instance + 0) };
                return __vtables;
            }

            set
            {
                __vtables = value;
            }
        }

        /// <summary>
        /// Does nothing once a non-transient record is in place, so a repeated call from
        /// __GetInstance leaves the pointer as it is.
        /// </summary>
        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
        }
    }
    
    /// <summary>
    /// Native code reaches one method and two read-only properties of this type through the managed
    /// table. The properties are evaluated afresh on each native call, because the hooks read them
    /// every time.
    /// </summary>
    public abstract unsafe class IPersistPropertyBag2 : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPersistPropertyBag2@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr instance);
        }

        protected bool __ownsNativeInstance;

        protected CppSharp.Runtime.VTables __vtables;

        /// <summary>
        /// Reached through slot 6. pPropBag becomes the registered IPropertyBag2 wrapper when the
        /// address belongs to a managed implementation, so a managed bag passed back in is the same
        /// object. Otherwise it is a new non-owning wrapper, or null for zero.
        /// </summary>
        public abstract int Save(global::SpoutDX.IPropertyBag2 pPropBag, int fClearDirty, int fSaveAllProperties);

        /// <summary>
        /// The slot 4 thunk takes only the instance, so the int this getter returns is all native
        /// code receives.
        /// </summary>
        public abstract int InitNew { get; }

        /// <summary>
        /// Reached through slot 7, with the same shape as InitNew.
        /// </summary>
        public abstract int IsDirty { get; }
        
        public global::System.IntPtr __Instance { get; protected set; }
        
        internal static global::SpoutDX.IPersistPropertyBag2 __CreateInstance(global::System.IntPtr native,
            bool skipVTables = false)
        {
            return new global::SpoutDX.IPersistPropertyBag2Internal((void*) native, skipVTables);
        }
        
        internal static global::SpoutDX.IPersistPropertyBag2 __GetOrCreateInstance(global::System.IntPtr native,
            bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = global::SpoutDX.IPersistPropertyBag2.__CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }
        
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPersistPropertyBag2>
            NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPersistPropertyBag2>();
            
        /// <summary>
        /// Throws for any address this type never registered; owned wrappers have their managed
        /// table re-applied if the record reports IsTransient.
        /// </summary>
        internal static global::SpoutDX.IPersistPropertyBag2 __GetInstance(global::System.IntPtr native)
        {
            if (!NativeToManagedMap.TryGetValue(native, out var managed))
                throw new global::System.Exception("No managed instance was found");
            if (managed.__ownsNativeInstance)
                managed.SetupVTables(false);
            return managed;
        }

        internal static global::SpoutDX.IPersistPropertyBag2 __CreateInstance(IPersistPropertyBag2.__Internal native,
            bool skipVTables = false)
        {
            return new global::SpoutDX.IPersistPropertyBag2Internal(native, skipVTables);
        }
        
        protected IPersistPropertyBag2(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
        
        /// <summary>
        /// Registration again precedes the native constructor and the table swap, so all three
        /// hooks can resolve this object from the first native call onward.
        /// </summary>
        protected IPersistPropertyBag2()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IPersistPropertyBag2.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance);
            SetupVTables(GetType().FullName == "SpoutDX.IPersistPropertyBag2");
        }
        
        ~IPersistPropertyBag2()
        {
            Dispose(false, __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
            {
                *(IntPtr*) (__Instance + 0) = __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }
        
        /// <summary>
        /// Held in a static field so the thunk in Thunks[0] stays callable.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr _InitNewDelegateInstance;
        
        private static int _InitNewDelegateHook(global::System.IntPtr __instance)
        {
            var __target = global::SpoutDX.IPersistPropertyBag2.__GetInstance(__instance);
            return __target.InitNew;
        }
        
        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr_int_int _SaveDelegateInstance;
        
        private static int _SaveDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr pPropBag, int fClearDirty, int fSaveAllProperties)
        {
            var __target = global::SpoutDX.IPersistPropertyBag2.__GetInstance(__instance);
            // Reuses a registered IPropertyBag2 wrapper rather than making a new one, which
            // preserves identity for managed bags.
            var __pPropBag = global::SpoutDX.IPropertyBag2.__GetOrCreateInstance(pPropBag, false);
            var __ret = __target.Save(__pPropBag, fClearDirty, fSaveAllProperties);
            return __ret;
        }
        
        private static global::SpoutDX.Delegates.Func_int___IntPtr _IsDirtyDelegateInstance;
        
        private static int _IsDirtyDelegateHook(global::System.IntPtr __instance)
        {
            var __target = global::SpoutDX.IPersistPropertyBag2.__GetInstance(__instance);
            return __target.IsDirty;
        }
        
        /// <summary>
        /// Patches three thunks into an 8-slot clone at slots 4, 6 and 7. The Thunks order follows
        /// the static constructor: InitNew, Save, IsDirty.
        /// </summary>
        internal static class VTableLoader
        {
            private static volatile bool initialized;
            private static readonly IntPtr*[] ManagedVTables = new IntPtr*[1];
            private static readonly System.IntPtr[] Thunks = new System.IntPtr[3];
            private static CppSharp.Runtime.VTables VTables;
            private static readonly System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();
            
            static VTableLoader()
            {
                IPersistPropertyBag2._InitNewDelegateInstance += _InitNewDelegateHook;
                IPersistPropertyBag2._SaveDelegateInstance += _SaveDelegateHook;
                IPersistPropertyBag2._IsDirtyDelegateInstance += _IsDirtyDelegateHook;
                Thunks[0] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_InitNewDelegateInstance);
                Thunks[1] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_SaveDelegateInstance);
                Thunks[2] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_IsDirtyDelegateInstance);
            }
            
            public static CppSharp.Runtime.VTables SetupVTables(System.IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new IntPtr[] { *(IntPtr*) (instance + 0) };
                            VTables.Methods = new Delegate[1][];
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 8);
                            ManagedVTables[0][4] = Thunks[0];
                            ManagedVTables[0][6] = Thunks[1];
                            ManagedVTables[0][7] = Thunks[2];
                            VTables.Methods[0] = new Delegate[8];
                            initialized = true;
                            if (destructorOnly)
                                return VTables;
                        }
                    }
                }
                *(IntPtr*) (instance + 0) = (IntPtr) ManagedVTables[0];
                return VTables;
            }
        }
        
        /// <summary>
        /// The first read on an unset record captures the pointer at offset 0 of the block, which
        /// for an owned block is then still the native table.
        /// </summary>
        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                    __vtables.Tables = new IntPtr[] { *(IntPtr*) (__Instance + 0) };
                return __vtables;
            }
            
            set
            {
                __vtables = value;
            }
        }
        
        /// <summary>
        /// Stores the shared record only when the current one reports IsTransient, which fixes the
        /// pointer that Dispose later writes back.
        /// </summary>
        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
        }
    }
}
