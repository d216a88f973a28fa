/*
 * Lets managed subclasses stand in for three native interface layouts. Each class either wraps an
 * existing native pointer, or allocates its own 8-byte native object, runs the native constructor
 * on it and swaps its vtable pointer for a cloned table. In that table, chosen slots point at
 * managed thunks. A native call through a patched slot lands in a static hook, which looks up the
 * managed owner in the class's NativeToManagedMap and forwards to the abstract member a subclass
 * overrides. Each class keeps its map and its cloned table in static state shared by all its
 * instances. Dispose unregisters the wrapper, restores the original vtable pointer and frees owned
 * memory.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using SpoutDX.Delegates;

namespace SpoutDX
{
    /// <summary>
    /// Base for managed implementations of the native IPersistStreamInit layout. __Instance is
    /// either a borrowed pointer or memory this object allocated, and __ownsNativeInstance records
    /// which.
    /// </summary>
    public unsafe abstract class IPersistStreamInit : IDisposable
    {
        /// <summary>
        /// Mirrors the native object: a single pointer at offset 0 naming its vtable, hence Size =
        /// 8. Every vtable read and write in this class uses that offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            /// <summary>
            /// Runs the native constructor in place on memory the managed side allocated. It fills
            /// the vtable pointer that SetupVTables later clones.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPersistStreamInit@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            internal global::System.IntPtr vfptr_IUnknown;
        }
        
        /// <summary>
        /// Address of the native object. It is Zero after Dispose or when built from a null
        /// pointer, and Dispose treats Zero as already cleaned up.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only for objects made by the parameterless constructor. It decides whether
        /// __GetInstance re-runs SetupVTables and whether Dispose frees the memory.
        /// </summary>
        protected bool __ownsNativeInstance;
        
        /// <summary>
        /// Wraps an existing native pointer in a new non-owning wrapper without reading or adding
        /// to NativeToManagedMap, so two calls with the same pointer give two distinct wrappers.
        /// </summary>
        internal static global::SpoutDX.IPersistStreamInit __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.IPersistStreamInitInternal((IPersistStreamInit.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for Zero. Otherwise it returns the registered wrapper if there is one, so a
        /// managed-allocated object comes back as itself. Failing that, it builds a new non-owning
        /// wrapper and records it only when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.IPersistStreamInit __GetOrCreateInstance(global::System.IntPtr native,
            bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.IPersistStreamInit managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
            {
                return managed;
            }

            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// Used by the hooks to find the managed object behind a native this pointer. Unlike
        /// __GetOrCreateInstance it never creates one, so a pointer that was never registered, or
        /// was already disposed, throws.
        /// </summary>
        internal static global::SpoutDX.IPersistStreamInit __GetInstance(global::System.IntPtr native)
        {
            global::SpoutDX.IPersistStreamInit managed;
            if (!NativeToManagedMap.TryGetValue(native, out managed))
            {
                throw new global::System.Exception("No managed instance was found");
            }

            // Owned objects get SetupVTables called again, which does nothing unless the cached
            // tables still report IsTransient.
            if (managed.__ownsNativeInstance)
                managed.SetupVTables();

            return managed;
        }

        /// <summary>
        /// By-value overload; the wrapper built from it is likewise not registered in the map.
        /// </summary>
        internal static global::SpoutDX.IPersistStreamInit __CreateInstance(IPersistStreamInit.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.IPersistStreamInitInternal(native, skipVTables);
        }
        
        // <summary>
        // <para>IPersistStreamInit interface.</para>
        // </summary>
        protected IPersistStreamInit(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at Zero, so the wrapper is inert and Dispose
            // returns at once. This constructor never registers the wrapper or takes ownership.
            if (native == null)
                return;
            __Instance = (global::System.IntPtr) native;
        }

        // <summary>
        // <para>Constructor used solely to allocate the native instance.</para>
        // </summary>
        protected IPersistStreamInit()
        {
            // Allocates exactly the struct size, 8 bytes, on the unmanaged heap. The block holds
            // no valid vtable pointer until the native constructor runs.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IPersistStreamInit.__Internal));
            __ownsNativeInstance = true;
            // Registered before patching, so a hook fired on this pointer as soon as the managed
            // table is in place can already resolve it.
            NativeToManagedMap[__Instance] = this;
            // Must run before SetupVTables, because the loader clones whatever table pointer sits
            // at offset 0 at that moment.
            __Internal.ctor((__Instance));
            // destructorOnly is true only when the runtime type's full name is exactly the base
            // name. For a subclass it is false, so the object's vtable pointer is swapped for the
            // managed table.
            SetupVTables(GetType().FullName == "SpoutDX.IPersistStreamInit");
        }
        
        ~IPersistStreamInit()
        {
            // Runs on the finalizer thread if Dispose was never called. It takes the same cleanup
            // path, so owned memory is still freed.
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            // After an explicit Dispose the finalizer is suppressed, so cleanup runs once.
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Cleanup shared by Dispose and the finalizer. It unregisters the pointer so hooks can no
        /// longer reach this wrapper, and for owned memory it restores the vtable pointer before
        /// freeing.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.IPersistStreamInit __dummy;
            // Removal happens whether or not the memory is owned, so a non-owning wrapper saved
            // through __GetOrCreateInstance is dropped too.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Owned memory first gets back __VTables.Tables[0], which after setup is the native
            // table captured by the loader rather than the managed clone. The block is then freed.
            if (__ownsNativeInstance)
            {
                *(void**) ((byte*) __Instance + 0) = (void*) __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            // Zeroing makes a second Dispose, or a later finalizer run, return at the first check.
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Shared by all threads and instances of this class and keyed by native address. Only the
        /// parameterless constructor and __GetOrCreateInstance with saveInstance add entries.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.IPersistStreamInit> NativeToManagedMap = new();
        /// <summary>
        /// Read by the hook behind vtable slot 4; the subclass's getter supplies the int the native
        /// caller receives.
        /// </summary>
        public abstract int IsDirty { get; }
        /// <summary>
        /// Kept in a static field so the delegate behind Thunks[0] stays reachable. A pointer from
        /// Marshal.GetFunctionPointerForDelegate is valid only while its delegate is alive.
        /// </summary>
        private static Func_int___IntPtr _IsDirtyDelegateInstance;
        
        /// <summary>
        /// Entry for native calls through slot 4. It maps the native this pointer back to the
        /// managed object and returns its IsDirty value unchanged.
        /// </summary>
        private static int _IsDirtyDelegateHook(IntPtr __instance)
        {
            var __ret = __GetInstance(__instance).IsDirty;
            return __ret;
        }

        /// <summary>
        /// Reached through vtable slot 8 via Thunks[1].
        /// </summary>
        public abstract int InitNew { get; }
        private static Func_int___IntPtr _InitNewDelegateInstance;
        
        /// <summary>
        /// Same path as the IsDirty hook, for slot 8. If the pointer is unregistered, __GetInstance
        /// throws inside the native call.
        /// </summary>
        private static int _InitNewDelegateHook(IntPtr __instance)
        {
            var __ret = __GetInstance(__instance).InitNew;
            return __ret;
        }

        /// <summary>
        /// Per-instance cache of the tables: empty until first read, then replaced by whatever the
        /// loader returns.
        /// </summary>
        protected CppSharp.Runtime.VTables __vtables;
        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                // On first read with nothing cached, it records the table pointer currently at
                // offset 0. For a wrapped pointer that is the native object's own table.
                if (__vtables.IsEmpty)
                {
                    __vtables.Tables = new[]{*((IntPtr*) ((byte*) __Instance + 0))};
                }
                return __vtables;
            }
            set
            {
                __vtables = value;
            }
        }
        
        /// <summary>
        /// Takes the loader's shared tables only while IsTransient reports true. Otherwise the
        /// cache is kept and the object's vtable pointer is not touched.
        /// </summary>
        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if(__VTables.IsTransient)
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        /// <summary>
        /// Builds one cloned vtable for the class, shared by every instance it patches, and points
        /// each patched instance at it.
        /// </summary>
        internal static class VTableLoader
        {
            /// <summary>
            /// volatile so that the unlocked first check in SetupVTables sees the value written
            /// inside the lock.
            /// </summary>
            private static volatile bool initialized;
            /// <summary>
            /// Holds the cloned table; the array also serves as the lock object.
            /// </summary>
            private static unsafe readonly void*[] ManagedVTables;
            /// <summary>
            /// Native-callable thunks, indexed in the order the slot patches below expect.
            /// </summary>
            private static readonly IntPtr[] Thunks;
            /// <summary>
            /// A single static value returned to every instance, so all of them share the original
            /// table pointer captured from the first instance set up.
            /// </summary>
            private static CppSharp.Runtime.VTables VTables;
            /// <summary>
            /// Passed to CloneTable and kept in a static field for as long as the class is loaded.
            /// </summary>
            private static readonly System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles;
            /// <summary>
            /// Runs once before the loader is first used. It binds each hook into its static
            /// delegate field, then takes a native pointer for it: Thunks[0] is IsDirty and
            /// Thunks[1] is InitNew.
            /// </summary>
            static unsafe VTableLoader()
            {
                ManagedVTables = new void*[1];
                Thunks = new IntPtr[2];
                SafeHandles = new System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();
                global::SpoutDX.IPersistStreamInit._IsDirtyDelegateInstance += global::SpoutDX.IPersistStreamInit._IsDirtyDelegateHook;
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPersistStreamInit._IsDirtyDelegateInstance);
                global::SpoutDX.IPersistStreamInit._InitNewDelegateInstance += global::SpoutDX.IPersistStreamInit._InitNewDelegateHook;
                Thunks[1] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPersistStreamInit._InitNewDelegateInstance);
            }
            
            /// <summary>
            /// Uses double-checked setup. The first caller, under the lock, records its instance's
            /// native table pointer, clones 9 entries (slots 0 to 8) and points slot 4 at IsDirty
            /// and slot 8 at InitNew; slots 0 to 3 and 5 to 7 keep native targets. Every caller
            /// then has the clone written to its offset 0, except a first caller passing
            /// destructorOnly, which returns unpatched. After that, destructorOnly has no effect.
            /// </summary>
            public static unsafe CppSharp.Runtime.VTables SetupVTables(IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new IntPtr[] { *((IntPtr*) ((byte*) instance + 0)) };
                            VTables.Methods = new Delegate[1][];
                            // Example: once patched, a native call to slot 4 jumps to Thunks[0],
                            // runs _IsDirtyDelegateHook and returns the subclass's IsDirty value.
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 9);
                            ((IntPtr*) ManagedVTables[0])[4] = Thunks[0];
                            ((IntPtr*) ManagedVTables[0])[8] = Thunks[1];
                            VTables.Methods[0] = new Delegate[9];
                            // Raised only once the table is built, so that a caller reading it outside the
                            // lock never installs a half-built table.
                            initialized = true;
                            if (destructorOnly)
                                return VTables;
                        }
                    }
                }
                *(void**) ((byte*) instance + 0) = ManagedVTables[0];
                // Every instance receives this same value, whose Tables[0] is what Dispose later
                // writes back.
                return VTables;
            }
        }
    }

    /// <summary>
    /// Uses the same wrapping, registration and disposal scheme as IPersistStreamInit, with its own
    /// map and loader. Only InitNew is routed to managed code.
    /// </summary>
    public unsafe abstract class IPersistPropertyBag : IDisposable
    {
        /// <summary>
        /// A single 8-byte vtable pointer at offset 0.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            /// <summary>
            /// Native constructor for this layout, run in place by the parameterless constructor.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPersistPropertyBag@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            internal global::System.IntPtr vfptr_IUnknown;
        }
        
        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;
        
        /// <summary>
        /// Wraps without registering. Use __GetOrCreateInstance with saveInstance when later
        /// lookups must find the same wrapper.
        /// </summary>
        internal static global::SpoutDX.IPersistPropertyBag __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.IPersistPropertyBagInternal((IPersistPropertyBag.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Returns null for Zero, a registered wrapper if present, and otherwise a fresh one, which
        /// is stored only when saveInstance is set.
        /// </summary>
        internal static global::SpoutDX.IPersistPropertyBag __GetOrCreateInstance(global::System.IntPtr native,
            bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.IPersistPropertyBag managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
            {
                return managed;
            }

            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// Throws when the pointer is absent from this class's map, which is separate from the
        /// other classes' maps.
        /// </summary>
        internal static global::SpoutDX.IPersistPropertyBag __GetInstance(global::System.IntPtr native)
        {
            global::SpoutDX.IPersistPropertyBag managed;
            if (!NativeToManagedMap.TryGetValue(native, out managed))
            {
                throw new global::System.Exception("No managed instance was found");
            }

            // Re-runs setup only for owned objects, and only while IsTransient holds.
            if (managed.__ownsNativeInstance)
                managed.SetupVTables();

            return managed;
        }

        internal static global::SpoutDX.IPersistPropertyBag __CreateInstance(IPersistPropertyBag.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.IPersistPropertyBagInternal(native, skipVTables);
        }
        
        // <summary>
        // <para>IPersistPropertyBag interface.</para>
        // </summary>
        protected IPersistPropertyBag(void* native, bool skipVTables = false)
        {
            // Null leaves the wrapper unowned with __Instance at Zero.
            if (native == null)
                return;
            __Instance = (global::System.IntPtr) native;
        }

        // <summary>
        // <para>Constructor used solely to allocate the native instance.</para>
        // </summary>
        protected IPersistPropertyBag()
        {
            // The order is allocate, register, construct natively, then patch: the clone needs the
            // native table in place, and hooks need the map entry.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IPersistPropertyBag.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor((__Instance));
            SetupVTables(GetType().FullName == "SpoutDX.IPersistPropertyBag");
        }
        
        ~IPersistPropertyBag()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Removes the map entry in every case; for owned memory it writes back the loader's
        /// recorded original table pointer before freeing.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.IPersistPropertyBag __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
            {
                *(void**) ((byte*) __Instance + 0) = (void*) __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Separate from IPersistStreamInit's map, so the same address can be registered in both.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.IPersistPropertyBag> NativeToManagedMap = new();
        /// <summary>
        /// Reached from vtable slot 4 via Thunks[0]. Here InitNew sits at slot 4, not at slot 8 as
        /// in IPersistStreamInit.
        /// </summary>
        public abstract int InitNew { get; }
        private static Func_int___IntPtr _InitNewDelegateInstance;
        
        /// <summary>
        /// Maps the native this pointer to its registered owner; an unregistered pointer throws
        /// inside the native call.
        /// </summary>
        private static int _InitNewDelegateHook(IntPtr __instance)
        {
            var __ret = __GetInstance(__instance).InitNew;
            return __ret;
        }

        protected CppSharp.Runtime.VTables __vtables;
        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                // Lazily captures the table pointer now at offset 0.
                if (__vtables.IsEmpty)
                {
                    __vtables.Tables = new[]{*((IntPtr*) ((byte*) __Instance + 0))};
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
            // Takes the shared tables only while IsTransient reports true.
            if(__VTables.IsTransient)
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        internal static class VTableLoader
        {
            private static volatile bool initialized;
            private static unsafe readonly void*[] ManagedVTables;
            private static readonly IntPtr[] Thunks;
            private static CppSharp.Runtime.VTables VTables;
            private static readonly System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles;
            /// <summary>
            /// A single thunk, for InitNew.
            /// </summary>
            static unsafe VTableLoader()
            {
                ManagedVTables = new void*[1];
                Thunks = new IntPtr[1];
                SafeHandles = new System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();
                global::SpoutDX.IPersistPropertyBag._InitNewDelegateInstance += global::SpoutDX.IPersistPropertyBag._InitNewDelegateHook;
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPersistPropertyBag._InitNewDelegateInstance);
            }
            
            /// <summary>
            /// The first caller clones 7 entries (slots 0 to 6) and patches only slot 4; slots 0 to
            /// 3, 5 and 6 keep native targets. Later calls just write the clone pointer into the
            /// instance, and destructorOnly matters only on the first call.
            /// </summary>
            public static unsafe CppSharp.Runtime.VTables SetupVTables(IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new IntPtr[] { *((IntPtr*) ((byte*) instance + 0)) };
                            VTables.Methods = new Delegate[1][];
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 7);
                            ((IntPtr*) ManagedVTables[0])[4] = Thunks[0];
                            VTables.Methods[0] = new Delegate[7];
                            initialized = true;
                            if (destructorOnly)
                                return VTables;
                        }
                    }
                }
                *(void**) ((byte*) instance + 0) = ManagedVTables[0];
                return VTables;
            }
        }
    }

    public unsafe abstract partial class IPicture : IDisposable
    {
        /// <summary>
        /// An 8-byte layout holding only the vtable pointer at offset 0.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            /// <summary>
            /// Native constructor, run in place on memory allocated by the parameterless
            /// constructor.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPicture@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            internal global::System.IntPtr vfptr_IUnknown;
        }
        
        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;
        
        /// <summary>
        /// Non-owning and unregistered, so repeated calls yield distinct wrappers.
        /// </summary>
        internal static global::SpoutDX.IPicture __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.IPictureInternal((IPicture.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Zero gives null. Otherwise it returns the registered wrapper or a fresh one, saved only
        /// when saveInstance is true.
        /// </summary>
        internal static global::SpoutDX.IPicture __GetOrCreateInstance(global::System.IntPtr native,
            bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.IPicture managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
            {
                return managed;
            }

            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// Resolves the native this pointer for every IPicture hook and throws if it is
        /// unregistered or disposed.
        /// </summary>
        internal static global::SpoutDX.IPicture __GetInstance(global::System.IntPtr native)
        {
            global::SpoutDX.IPicture managed;
            if (!NativeToManagedMap.TryGetValue(native, out managed))
            {
                throw new global::System.Exception("No managed instance was found");
            }

            // For owned objects, re-runs setup only while IsTransient holds.
            if (managed.__ownsNativeInstance)
                managed.SetupVTables();

            return managed;
        }

        internal static global::SpoutDX.IPicture __CreateInstance(IPicture.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.IPictureInternal(native, skipVTables);
        }
        
        // <summary>
        // <para>IPicture interface.</para>
        // </summary>
        protected IPicture(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at Zero and the wrapper inert.
            if (native == null)
                return;
            __Instance = (global::System.IntPtr) native;
        }

        // <summary>
        // <para>Constructor used solely to allocate the native instance.</para>
        // </summary>
        protected IPicture()
        {
            // Allocates 8 bytes. The constructor registers them, runs the native constructor and
            // then patches the vtable, so both the clone source and the map entry exist before any
            // hook can fire.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IPicture.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor((__Instance));
            // This call uses the parameterless object.GetType, not the GetType(ref short) member
            // below, so it still yields the runtime type.
            SetupVTables(GetType().FullName == "SpoutDX.IPicture");
        }
        
        ~IPicture()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Unregisters the wrapper; for owned memory it restores the recorded original table
        /// pointer and then frees the block.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            global::SpoutDX.IPicture __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
            {
                *(void**) ((byte*) __Instance + 0) = (void*) __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Independent of the other classes' maps; keyed by native address.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::SpoutDX.IPicture> NativeToManagedMap = new();
        /// <summary>
        /// Bound to slot 3 via Thunks[0]. The hook passes the native out-pointer as ref, so
        /// whatever the override assigns lands directly in the caller's memory.
        /// </summary>
        public abstract int GetHandle(ref uint pHandle);
        private static Func_int___IntPtr_uintPtr _GetHandleDelegateInstance;

        /// <summary>
        /// Dereferences pHandle to form the ref; the return value passes back to the native caller
        /// unchanged.
        /// </summary>
        private static int _GetHandleDelegateHook(IntPtr __instance, uint* pHandle)
        {
            var __ret = __GetInstance(__instance).GetHandle(ref *pHandle);
            return __ret;
        }

        /// <summary>
        /// Slot 4 via Thunks[1], with the same ref-through-pointer pattern.
        /// </summary>
        public abstract int GetHPal(ref uint phPal);
        private static Func_int___IntPtr_uintPtr _GetHPalDelegateInstance;

        private static int _GetHPalDelegateHook(IntPtr __instance, uint* phPal)
        {
            var __ret = __GetInstance(__instance).GetHPal(ref *phPal);
            return __ret;
        }

        /// <summary>
        /// An overload beside object.GetType(), not a replacement. Bound to slot 5 via Thunks[2].
        /// </summary>
        public abstract int GetType(ref short pType);
        private static Func_int___IntPtr_shortPtr _GetTypeDelegateInstance;

        private static int _GetTypeDelegateHook(IntPtr __instance, short* pType)
        {
            var __ret = __GetInstance(__instance).GetType(ref *pType);
            return __ret;
        }

        /// <summary>
        /// Slot 6 via Thunks[3].
        /// </summary>
        public abstract int GetWidth(ref int pWidth);
        private static Func_int___IntPtr_intPtr _GetWidthDelegateInstance;

        private static int _GetWidthDelegateHook(IntPtr __instance, int* pWidth)
        {
            var __ret = __GetInstance(__instance).GetWidth(ref *pWidth);
            return __ret;
        }

        /// <summary>
        /// Slot 7 via Thunks[4].
        /// </summary>
        public abstract int GetHeight(ref int pHeight);
        private static Func_int___IntPtr_intPtr _GetHeightDelegateInstance;

        private static int _GetHeightDelegateHook(IntPtr __instance, int* pHeight)
        {
            var __ret = __GetInstance(__instance).GetHeight(ref *pHeight);
            return __ret;
        }

        /// <summary>
        /// Slot 9 via Thunks[5]. The value arrives by value, so nothing is written back to the
        /// caller.
        /// </summary>
        public abstract int SetHPal( uint hPal);
        private static Func_int___IntPtr_uint _SetHPalDelegateInstance;
        
        private static int _SetHPalDelegateHook(IntPtr __instance, uint hPal)
        {
            var __ret = __GetInstance(__instance).SetHPal(hPal);
            return __ret;
        }

        /// <summary>
        /// Slot 12 via Thunks[6].
        /// </summary>
        public abstract int GetKeepOriginalFormat(ref int pKeep);
        private static Func_int___IntPtr_intPtr _GetKeepOriginalFormatDelegateInstance;

        private static int _GetKeepOriginalFormatDelegateHook(IntPtr __instance, int* pKeep)
        {
            var __ret = __GetInstance(__instance).GetKeepOriginalFormat(ref *pKeep);
            return __ret;
        }

        /// <summary>
        /// Slot 13 via Thunks[7]; takes the flag by value.
        /// </summary>
        public abstract int PutKeepOriginalFormat(int keep);
        private static Func_int___IntPtr_int _PutKeepOriginalFormatDelegateInstance;
        
        private static int _PutKeepOriginalFormatDelegateHook(IntPtr __instance, int keep)
        {
            var __ret = __GetInstance(__instance).PutKeepOriginalFormat(keep);
            return __ret;
        }

        /// <summary>
        /// Slot 14 via Thunks[8]. It is a getter whose int goes straight back to the native caller.
        /// </summary>
        public abstract int PictureChanged { get; }
        private static Func_int___IntPtr _PictureChangedDelegateInstance;
        
        private static int _PictureChangedDelegateHook(IntPtr __instance)
        {
            var __ret = __GetInstance(__instance).PictureChanged;
            return __ret;
        }

        /// <summary>
        /// Slot 16 via Thunks[9].
        /// </summary>
        public abstract int GetAttributes(ref uint pDwAttr);
        private static Func_int___IntPtr_uintPtr _GetAttributesDelegateInstance;

        private static int _GetAttributesDelegateHook(IntPtr __instance, uint* pDwAttr)
        {
            var __ret = __GetInstance(__instance).GetAttributes(ref *pDwAttr);
            return __ret;
        }


        protected CppSharp.Runtime.VTables __vtables;
        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                // Lazily captures the table pointer currently at offset 0.
                if (__vtables.IsEmpty)
                {
                    __vtables.Tables = new[]{*((IntPtr*) ((byte*) __Instance + 0))};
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
            // Takes the loader's shared tables only while IsTransient reports true.
            if(__VTables.IsTransient)
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        internal static class VTableLoader
        {
            private static volatile bool initialized;
            private static unsafe readonly void*[] ManagedVTables;
            private static readonly IntPtr[] Thunks;
            private static CppSharp.Runtime.VTables VTables;
            private static readonly System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles;
            /// <summary>
            /// Fills Thunks in member order. Index i then maps to slots 3, 4, 5, 6, 7, 9, 12, 13,
            /// 14 and 16 in turn, and each delegate stays in its static field so its pointer
            /// remains valid.
            /// </summary>
            static unsafe VTableLoader()
            {
                ManagedVTables = new void*[1];
                Thunks = new IntPtr[10];
                SafeHandles = new System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();
                global::SpoutDX.IPicture._GetHandleDelegateInstance += global::SpoutDX.IPicture._GetHandleDelegateHook;
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPicture._GetHandleDelegateInstance);
                global::SpoutDX.IPicture._GetHPalDelegateInstance += global::SpoutDX.IPicture._GetHPalDelegateHook;
                Thunks[1] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPicture._GetHPalDelegateInstance);
                global::SpoutDX.IPicture._GetTypeDelegateInstance += global::SpoutDX.IPicture._GetTypeDelegateHook;
                Thunks[2] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPicture._GetTypeDelegateInstance);
                global::SpoutDX.IPicture._GetWidthDelegateInstance += global::SpoutDX.IPicture._GetWidthDelegateHook;
                Thunks[3] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPicture._GetWidthDelegateInstance);
                global::SpoutDX.IPicture._GetHeightDelegateInstance += global::SpoutDX.IPicture._GetHeightDelegateHook;
                Thunks[4] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPicture._GetHeightDelegateInstance);
                global::SpoutDX.IPicture._SetHPalDelegateInstance += global::SpoutDX.IPicture._SetHPalDelegateHook;
                Thunks[5] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPicture._SetHPalDelegateInstance);
                global::SpoutDX.IPicture._GetKeepOriginalFormatDelegateInstance += global::SpoutDX.IPicture._GetKeepOriginalFormatDelegateHook;
                Thunks[6] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPicture._GetKeepOriginalFormatDelegateInstance);
                global::SpoutDX.IPicture._PutKeepOriginalFormatDelegateInstance += global::SpoutDX.IPicture._PutKeepOriginalFormatDelegateHook;
                Thunks[7] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPicture._PutKeepOriginalFormatDelegateInstance);
                global::SpoutDX.IPicture._PictureChangedDelegateInstance += global::SpoutDX.IPicture._PictureChangedDelegateHook;
                Thunks[8] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPicture._PictureChangedDelegateInstance);
                global::SpoutDX.IPicture._GetAttributesDelegateInstance += global::SpoutDX.IPicture._GetAttributesDelegateHook;
                Thunks[9] = Marshal.GetFunctionPointerForDelegate(global::SpoutDX.IPicture._GetAttributesDelegateInstance);
            }
            
            /// <summary>
            /// The first caller clones 17 entries (slots 0 to 16) and patches ten of them; slots 0
            /// to 2, 8, 10, 11 and 15 keep native targets. Example: a native GetWidth call through
            /// slot 6 reaches Thunks[3], then _GetWidthDelegateHook, then the subclass's GetWidth,
            /// which writes through pWidth.
            /// </summary>
            public static unsafe CppSharp.Runtime.VTables SetupVTables(IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new IntPtr[] { *((IntPtr*) ((byte*) instance + 0)) };
                            VTables.Methods = new Delegate[1][];
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 17);
                            ((IntPtr*) ManagedVTables[0])[3] = Thunks[0];
                            ((IntPtr*) ManagedVTables[0])[4] = Thunks[1];
                            ((IntPtr*) ManagedVTables[0])[5] = Thunks[2];
                            ((IntPtr*) ManagedVTables[0])[6] = Thunks[3];
                            ((IntPtr*) ManagedVTables[0])[7] = Thunks[4];
                            ((IntPtr*) ManagedVTables[0])[9] = Thunks[5];
                            ((IntPtr*) ManagedVTables[0])[12] = Thunks[6];
                            ((IntPtr*) ManagedVTables[0])[13] = Thunks[7];
                            ((IntPtr*) ManagedVTables[0])[14] = Thunks[8];
                            ((IntPtr*) ManagedVTables[0])[16] = Thunks[9];
                            VTables.Methods[0] = new Delegate[17];
                            // Set only after all patches, so an unlocked reader never installs a
                            // partial table.
                            initialized = true;
                            if (destructorOnly)
                                return VTables;
                        }
                    }
                }
                *(void**) ((byte*) instance + 0) = ManagedVTables[0];
                // The same value for every instance; its Tables[0] is the first instance's native
                // table, which Dispose restores.
                return VTables;
            }
        }
    }
}
