/*
 * Lets managed subclasses implement three native COM-style interfaces that native code can call,
 * and wraps a small native struct. Each abstract class allocates a one-pointer native block and
 * runs the native constructor on it. It then registers the wrapper in a static map keyed by the
 * block's address and points the block at a shared managed function table. Each managed slot leads
 * to a static hook that finds the wrapper by the instance pointer and forwards to the abstract
 * member. Dispose drops the map entry, writes back the saved table pointer and frees the block,
 * while TagCAUUID only owns or borrows a 16-byte block holding a count and a pointer.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Generic;
    using System.Collections.Concurrent;


    public unsafe abstract partial class IPropertyNotifySink : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public partial struct __Internal
        {
            /// <summary>
            /// The block's only field, at offset 0: the pointer to the function table. The declared
            /// size of 8 bytes is exactly one pointer on a 64-bit process.
            /// </summary>
            internal IntPtr vfptr_IUnknown;

            /// <summary>
            /// Runs the native constructor on the block at instance, which as a C++ constructor
            /// stores the native table pointer in the first field. The entry point is a decorated
            /// export name and must match the SpoutDX library exactly.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPropertyNotifySink@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr instance);
        }

        /// <summary>
        /// True only when this wrapper allocated the block itself; Dispose frees memory and
        /// restores the table pointer only in that case.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Static so the delegate stays reachable while native code holds the function pointer made
        /// from it; the static constructor of VTableLoader fills this field and the next one.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr_int _OnChangedDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr_int _OnRequestEditDelegateInstance;

        /// <summary>
        /// Address of the native block; set to IntPtr.Zero once disposed, which makes further
        /// Dispose calls return at once.
        /// </summary>
        public IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Always builds a new IPropertyNotifySinkInternal through the borrowing constructor, so
        /// the result never owns or frees the native memory.
        /// </summary>
        internal static IPropertyNotifySink __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPropertyNotifySinkInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// A zero pointer gives null, and a registered pointer gives its existing wrapper. Any
        /// other pointer gets a fresh borrowing wrapper, which enters the map only when
        /// saveInstance is true.
        /// </summary>
        internal static IPropertyNotifySink __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            IPropertyNotifySink managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// Used by the hooks to route a native call to its wrapper. A pointer that was never
        /// registered, or whose wrapper was disposed, throws. Owning wrappers rerun SetupVTables,
        /// which does work only when __VTables reports IsTransient.
        /// </summary>
        internal static IPropertyNotifySink __GetInstance(global::System.IntPtr native)
        {
            IPropertyNotifySink managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
            {
                if (managed.__ownsNativeInstance)
                    managed.SetupVTables();
                return managed;
            }
            throw new global::System.Exception("No managed instance was found");
        }

        internal static IPropertyNotifySink __CreateInstance(IPropertyNotifySink.__Internal native, bool skipVTables = false)
        {
            return new IPropertyNotifySinkInternal(native, skipVTables);
        }

        /// <summary>
        /// Borrowing constructor: it only records the address, leaving the ownership flag false and
        /// the map untouched. A null pointer leaves __Instance at zero, so Dispose on such a
        /// wrapper does nothing.
        /// </summary>
        protected IPropertyNotifySink(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// Owning constructor used by subclasses; the order of steps below matters.
        /// </summary>
        protected IPropertyNotifySink()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IPropertyNotifySink.__Internal));
            __ownsNativeInstance = true;
            // Registered before the managed table is installed, because the hooks find wrappers
            // only through this map.
            NativeToManagedMap[__Instance] = this;
            // Must precede SetupVTables, which reads the table pointer this constructor writes;
            // before it, the first field holds whatever bytes AllocHGlobal left there.
            __Internal.ctor((__Instance));
            // Passes true only when the runtime type's full name is exactly that of this class.
            SetupVTables(GetType().FullName == "SpoutDX.IPropertyNotifySink");
        }

        /// <summary>
        /// The finalizer takes the same path as Dispose, so an undisposed owning wrapper still has
        /// its block freed on collection.
        /// </summary>
        ~IPropertyNotifySink()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing and callNativeDtor arguments do not change what this body does.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            IPropertyNotifySink __dummy;
            // Removing the entry first means a native call arriving afterwards fails in
            // __GetInstance instead of reaching a disposed wrapper.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Before freeing, the first field is set back to the table pointer saved in
            // __VTables.Tables[0], which is the native table read before the managed one was
            // installed.
            if (__ownsNativeInstance)
            {
                *(IntPtr*) (void*) (__Instance + 0) = __VTables.Tables[0]; // Vftable ptr;
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// The int each override returns is handed back unchanged to the native caller by the
        /// hooks.
        /// </summary>
        public abstract int OnChanged(int dispID);
        public abstract int OnRequestEdit(int dispID);
    }

    public unsafe partial class IPropertyNotifySink
    {
        /// <summary>
        /// Shared by every wrapper of this class and by the hooks; ConcurrentDictionary allows
        /// lookups and removals from any thread.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, IPropertyNotifySink> NativeToManagedMap = new  ConcurrentDictionary<IntPtr, IPropertyNotifySink>();

        /// <summary>
        /// Target of the first managed slot: resolves the wrapper from the native this-pointer and
        /// calls the override.
        /// </summary>
        private static int _OnChangedDelegateHook(global::System.IntPtr instance, int dispID)
        {
            return __GetInstance(instance).OnChanged(dispID);
        }

        private static int _OnRequestEditDelegateHook(global::System.IntPtr instance, int dispID)
        {
            return __GetInstance(instance).OnRequestEdit(dispID);
        }

        protected CppSharp.Runtime.VTables __vtables;

        /// <summary>
        /// On the first read of an empty value, the getter records the instance's current first
        /// field as Tables[0]. That is why reading it in SetupVTables captures the native table
        /// before any swap.
        /// </summary>
        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                    __vtables.Tables = new IntPtr[] { *(IntPtr*) (void*) (__Instance + 0) };
                return __vtables;
            }
            set => __vtables = value;
        }

        /// <summary>
        /// A new shared value is fetched and stored only when the current one reports IsTransient;
        /// otherwise nothing changes.
        /// </summary>
        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        /// <summary>
        /// Holds one managed function table for the whole class, built once and installed into
        /// every owning instance.
        /// </summary>
        internal static class VTableLoader
        {
            /// <summary>
            /// Volatile so a thread that sees true outside the lock also sees the finished table
            /// and thunks.
            /// </summary>
            static volatile bool initialized;
            /// <summary>
            /// One table pointer per native table; this class has one, and the array also serves as
            /// the lock object.
            /// </summary>
            static readonly IntPtr*[] ManagedVTables = new IntPtr*[1];

            /// <summary>
            /// Function pointers for the two hooks, in slot order: OnChanged, then OnRequestEdit.
            /// </summary>
            static readonly IntPtr[] Thunks = new IntPtr[2];

            static CppSharp.Runtime.VTables VTables;

            /// <summary>
            /// Passed to CloneTable together with each table it builds.
            /// </summary>
            static readonly System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            /// <summary>
            /// Runs once before the first SetupVTables call. Combining with the null field leaves
            /// just the hook, and GetFunctionPointerForDelegate turns each delegate into a pointer
            /// native code can call.
            /// </summary>
            static VTableLoader()
            {
                _OnChangedDelegateInstance += _OnChangedDelegateHook;
                _OnRequestEditDelegateInstance += _OnRequestEditDelegateHook;

                Thunks[0] = Marshal.GetFunctionPointerForDelegate(_OnChangedDelegateInstance);
                Thunks[1] = Marshal.GetFunctionPointerForDelegate(_OnRequestEditDelegateInstance);
            }

            /// <summary>
            /// Double-checked locking: the first caller builds the table from the native table of
            /// the instance it passes, and every later caller receives that same table.
            /// </summary>
            public static CppSharp.Runtime.VTables SetupVTables(IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            // Saves the native table pointer so Dispose can put it back.
                            VTables.Tables = new IntPtr[] { *(IntPtr*) (void*) (instance + 0) };
                            VTables.Methods = new Delegate[1][];
                            // Asks CloneTable for five entries: IUnknown's three COM methods at
                            // slots 0 to 2, then OnChanged at 3 and OnRequestEdit at 4.
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 5);
                            // Only slots 3 and 4 are replaced here; slots 0 to 2 keep what
                            // CloneTable put there. For example, a native call to slot 3 reaches
                            // _OnChangedDelegateHook.
                            ManagedVTables[0][3] = Thunks[0];
                            ManagedVTables[0][4] = Thunks[1];

                            // Sized to match the five table entries.
                            VTables.Methods[0] = new  Delegate[5];
                            // Raised only once the table is built, so that a caller reading it outside the
                            // lock never installs a half-built table.
                            initialized = true;

                            // With destructorOnly true on the first call, the method returns
                            // before the table pointer is written into this instance.
                            if (destructorOnly)
                                return VTables;
                        }
                    }
                }

                *(IntPtr*) (void*) (instance + 0) = (IntPtr) ManagedVTables[0];

                // All paths return the same shared VTables value, whose Tables[0] is the native
                // table captured on the first call.
                return VTables;
            }
        }
    }
}

namespace SpoutDX
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Generic;
    using System.Collections.Concurrent;

    public unsafe partial class TagCAUUID : IDisposable
    {
        /// <summary>
        /// True for blocks this class allocated, either empty, copied from an __Internal value, or
        /// copied from another wrapper.
        /// </summary>
        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Creates a borrowing wrapper around native memory; it never frees that memory.
        /// </summary>
        internal static TagCAUUID __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new TagCAUUID(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Same lookup rules as the interface wrappers: zero gives null, and a new borrowing
        /// wrapper is mapped only when saveInstance is true.
        /// </summary>
        internal static TagCAUUID __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            TagCAUUID managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// Copies the value into fresh unmanaged memory through the private constructor below, so
        /// the wrapper owns its copy.
        /// </summary>
        internal static TagCAUUID __CreateInstance(TagCAUUID.__Internal native, bool skipVTables = false)
        {
            return new TagCAUUID(native, skipVTables);
        }

        /// <summary>
        /// Allocates a 16-byte block and writes the whole value into it; the caller takes ownership
        /// of the returned memory.
        /// </summary>
        private static void* __CopyValue(TagCAUUID.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(TagCAUUID.__Internal));
            *(TagCAUUID.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the borrowing constructor with the copied block, then marks it owned and
        /// registers it.
        /// </summary>
        private TagCAUUID(TagCAUUID.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected TagCAUUID(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// Allocates and registers an owned block without writing its fields.
        /// </summary>
        public TagCAUUID()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(TagCAUUID.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Copies both fields bit for bit from _0, so the new block's pElems holds the same address
        /// as the source and the elements themselves are not duplicated.
        /// </summary>
        public TagCAUUID(global::SpoutDX.TagCAUUID _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(TagCAUUID.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((TagCAUUID.__Internal*) __Instance) = *((TagCAUUID.__Internal*) _0.__Instance);
        }

        ~TagCAUUID()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the 16-byte block is freed for owned wrappers; whatever pElems points to is left
        /// alone.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.TagCAUUID __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public partial struct __Internal
        {
            /// <summary>
            /// Element count at offset 0.
            /// </summary>
            internal uint cElems;

            /// <summary>
            /// Pointer to the elements at offset 8, after four padding bytes, which gives the
            /// 16-byte size.
            /// </summary>
            internal IntPtr pElems;

            /// <summary>
            /// Native copy constructor import, taking the destination block and the source block.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0tagCAUUID@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr instance, global::System.IntPtr _0);
        }
    }

    public unsafe partial class TagCAUUID
    {
        /// <summary>
        /// Maps block addresses to their TagCAUUID wrappers; the GetPages hook looks up existing
        /// wrappers here.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, TagCAUUID> NativeToManagedMap = new  ConcurrentDictionary<IntPtr, TagCAUUID>();
    }
}

namespace SpoutDX
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Generic;
    using System.Collections.Concurrent;


    public unsafe abstract partial class ISpecifyPropertyPages : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public partial struct __Internal
        {
            /// <summary>
            /// Same single-pointer layout as the other interfaces: the table pointer at offset 0.
            /// </summary>
            internal IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ISpecifyPropertyPages@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr instance);
        }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Kept in a static field so the delegate behind Thunks[0] is not collected while native
        /// code can call it.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr _GetPagesDelegateInstance;

        public IntPtr __Instance { get; protected set; }

        internal static ISpecifyPropertyPages __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ISpecifyPropertyPagesInternal(native.ToPointer(), skipVTables);
        }

        internal static ISpecifyPropertyPages __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            ISpecifyPropertyPages managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// Resolves the wrapper for native calls, rerunning SetupVTables for owning wrappers and
        /// throwing when the pointer is not registered.
        /// </summary>
        internal static ISpecifyPropertyPages __GetInstance(global::System.IntPtr native)
        {
            ISpecifyPropertyPages managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
            {
                if (managed.__ownsNativeInstance)
                    managed.SetupVTables();
                return managed;
            }
            throw new global::System.Exception("No managed instance was found");
        }

        internal static ISpecifyPropertyPages __CreateInstance(ISpecifyPropertyPages.__Internal native, bool skipVTables = false)
        {
            return new ISpecifyPropertyPagesInternal(native, skipVTables);
        }

        protected ISpecifyPropertyPages(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// The same order applies as in the other interfaces: allocate, mark owned, register, run
        /// the native constructor, then install the managed table.
        /// </summary>
        protected ISpecifyPropertyPages()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ISpecifyPropertyPages.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor((__Instance));
            SetupVTables(GetType().FullName == "SpoutDX.ISpecifyPropertyPages");
        }

        ~ISpecifyPropertyPages()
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
            ISpecifyPropertyPages __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Owning wrappers get the original table pointer written back before their block is
            // freed; borrowing ones only lose their map entry.
            if (__ownsNativeInstance)
            {
                *(IntPtr*) (void*) (__Instance + 0) = __VTables.Tables[0]; // Vftable ptr;
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Receives a wrapper over the native struct that the caller passed, or null if that
        /// pointer was zero.
        /// </summary>
        public abstract int GetPages(global::SpoutDX.TagCAUUID pPages);
    }

    public unsafe partial class ISpecifyPropertyPages
    {
        internal static readonly ConcurrentDictionary<IntPtr, ISpecifyPropertyPages> NativeToManagedMap = new  ConcurrentDictionary<IntPtr, ISpecifyPropertyPages>();

        /// <summary>
        /// Converts the raw struct pointer to a TagCAUUID before calling the override.
        /// </summary>
        private static int _GetPagesDelegateHook(global::System.IntPtr instance, global::System.IntPtr pPages)
        {
            var __target = __GetInstance(instance);
            // With saveInstance false, an unregistered pointer gets a borrowing wrapper that is
            // not added to the map, so the override writes straight into the caller's memory.
            var __pPages = global::SpoutDX.TagCAUUID.__GetOrCreateInstance(pPages, false);
            var __ret = __target.GetPages(__pPages);
            return __ret;
        }

        protected CppSharp.Runtime.VTables __vtables;

        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                    __vtables.Tables = new IntPtr[] { *(IntPtr*) (void*) (__Instance + 0) };
                return __vtables;
            }
            set => __vtables = value;
        }

        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        internal static class VTableLoader
        {
            static volatile bool initialized;
            static readonly IntPtr*[] ManagedVTables = new IntPtr*[1];

            /// <summary>
            /// One thunk, for GetPages.
            /// </summary>
            static readonly IntPtr[] Thunks = new IntPtr[1];

            static CppSharp.Runtime.VTables VTables;

            static readonly System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            static VTableLoader()
            {
                _GetPagesDelegateInstance += _GetPagesDelegateHook;

                Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetPagesDelegateInstance);
            }

            public static CppSharp.Runtime.VTables SetupVTables(IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new IntPtr[] { *(IntPtr*) (void*) (instance + 0) };
                            VTables.Methods = new Delegate[1][];
                            // Four entries: IUnknown's three methods, then GetPages at slot 3.
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 4);
                            // Only slot 3 is pointed at managed code.
                            ManagedVTables[0][3] = Thunks[0];

                            VTables.Methods[0] = new  Delegate[4];
                            initialized = true;

                            if (destructorOnly)
                                return VTables;
                        }
                    }
                }

                *(IntPtr*) (void*) (instance + 0) = (IntPtr) ManagedVTables[0];

                return VTables;
            }
        }
    }
}

namespace SpoutDX
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Generic;
    using System.Collections.Concurrent;




    public unsafe abstract partial class IPersistMemory : IDisposable
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public partial struct __Internal
        {
            internal IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPersistMemory@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr instance);
        }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// One static delegate per managed slot: IsDirty, Load, Save, GetSizeMax and InitNew.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr _IsDirtyDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr_uint _LoadDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr_int_uint _SaveDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr_uintPtr _GetSizeMaxDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr _InitNewDelegateInstance;

        public IntPtr __Instance { get; protected set; }

        internal static IPersistMemory __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPersistMemoryInternal(native.ToPointer(), skipVTables);
        }

        internal static IPersistMemory __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            IPersistMemory managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static IPersistMemory __GetInstance(global::System.IntPtr native)
        {
            IPersistMemory managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
            {
                if (managed.__ownsNativeInstance)
                    managed.SetupVTables();
                return managed;
            }
            throw new global::System.Exception("No managed instance was found");
        }

        internal static IPersistMemory __CreateInstance(IPersistMemory.__Internal native, bool skipVTables = false)
        {
            return new IPersistMemoryInternal(native, skipVTables);
        }

        protected IPersistMemory(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        protected IPersistMemory()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IPersistMemory.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor((__Instance));
            SetupVTables(GetType().FullName == "SpoutDX.IPersistMemory");
        }

        ~IPersistMemory()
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
            IPersistMemory __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
            {
                *(IntPtr*) (void*) (__Instance + 0) = __VTables.Tables[0]; // Vftable ptr;
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// The pointer and sizes are passed through untouched; the override must read or write
        /// within cbSize bytes at pMem.
        /// </summary>
        public abstract int Load(IntPtr pMem, uint cbSize);
        public abstract int Save(IntPtr pMem, int fClearDirty, uint cbSize);
        /// <summary>
        /// The hook binds this ref to the caller's native variable, so a value assigned here is
        /// what the native caller sees.
        /// </summary>
        public abstract int GetSizeMax(ref uint pCbSize);
        /// <summary>
        /// Exposed as properties, yet each still fills a slot in the function table through its
        /// hook.
        /// </summary>
        public abstract int IsDirty { get; }
        public abstract int InitNew { get; }
    }

    public unsafe partial class IPersistMemory
    {
        internal static readonly ConcurrentDictionary<IntPtr, IPersistMemory> NativeToManagedMap = new  ConcurrentDictionary<IntPtr, IPersistMemory>();

        private static int _IsDirtyDelegateHook(global::System.IntPtr instance)
        {
            return __GetInstance(instance).IsDirty;
        }

        private static int _LoadDelegateHook(global::System.IntPtr instance, global::System.IntPtr pMem, uint cbSize)
        {
            return __GetInstance(instance).Load(pMem, cbSize);
        }

        private static int _SaveDelegateHook(global::System.IntPtr instance, global::System.IntPtr pMem, int fClearDirty, uint cbSize)
        {
            return __GetInstance(instance).Save(pMem, fClearDirty, cbSize);
        }

        /// <summary>
        /// Dereferences pCbSize to pass it by reference, so no copy is made and the override writes
        /// directly into native memory.
        /// </summary>
        private static int _GetSizeMaxDelegateHook(global::System.IntPtr instance, uint* pCbSize)
        {
            return __GetInstance(instance).GetSizeMax(ref *pCbSize);
        }

        private static int _InitNewDelegateHook(global::System.IntPtr instance)
        {
            return __GetInstance(instance).InitNew;
        }

        protected CppSharp.Runtime.VTables __vtables;

        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                    __vtables.Tables = new IntPtr[] { *(IntPtr*) (void*) (__Instance + 0) };
                return __vtables;
            }
            set => __vtables = value;
        }

        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        internal static class VTableLoader
        {
            static volatile bool initialized;
            static readonly IntPtr*[] ManagedVTables = new IntPtr*[1];

            /// <summary>
            /// Five thunks in slot order, from IsDirty at index 0 to InitNew at index 4.
            /// </summary>
            static readonly IntPtr[] Thunks = new IntPtr[5];

            static CppSharp.Runtime.VTables VTables;

            static readonly System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            /// <summary>
            /// Fills all five delegate fields and their function pointers once, before any table is
            /// built.
            /// </summary>
            static VTableLoader()
            {
                _IsDirtyDelegateInstance += _IsDirtyDelegateHook;
                _LoadDelegateInstance += _LoadDelegateHook;
                _SaveDelegateInstance += _SaveDelegateHook;
                _GetSizeMaxDelegateInstance += _GetSizeMaxDelegateHook;
                _InitNewDelegateInstance += _InitNewDelegateHook;

                Thunks[0] = Marshal.GetFunctionPointerForDelegate(_IsDirtyDelegateInstance);
                Thunks[1] = Marshal.GetFunctionPointerForDelegate(_LoadDelegateInstance);
                Thunks[2] = Marshal.GetFunctionPointerForDelegate(_SaveDelegateInstance);
                Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetSizeMaxDelegateInstance);
                Thunks[4] = Marshal.GetFunctionPointerForDelegate(_InitNewDelegateInstance);
            }

            public static CppSharp.Runtime.VTables SetupVTables(IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new IntPtr[] { *(IntPtr*) (void*) (instance + 0) };
                            VTables.Methods = new Delegate[1][];
                            // Nine entries: IUnknown's three methods at 0 to 2, the inherited
                            // GetClassID at 3, then the five methods of this interface at 4 to 8.
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 9);
                            // Thunk i goes to slot i + 4, so, for example, Thunks[3] for
                            // GetSizeMax lands in slot 7. Slot 3 keeps what CloneTable put there
                            // and is never routed to managed code.
                            ManagedVTables[0][4] = Thunks[0];
                            ManagedVTables[0][5] = Thunks[1];
                            ManagedVTables[0][6] = Thunks[2];
                            ManagedVTables[0][7] = Thunks[3];
                            ManagedVTables[0][8] = Thunks[4];

                            VTables.Methods[0] = new  Delegate[9];
                            initialized = true;

                            if (destructorOnly)
                                return VTables;
                        }
                    }
                }

                *(IntPtr*) (void*) (instance + 0) = (IntPtr) ManagedVTables[0];

                // Every instance installed through this method shares this one nine-slot table,
                // built from the native table of the first instance passed in.
                return VTables;
            }
        }
    }
}
