/*
 * Lets native code and managed code share an object whose virtual table has two slots, Open and
 * Close. ID3DIncludeInternal wraps an existing native object and calls those slots through
 * delegates. A managed subclass gets a new native block, built by the native constructor or copy
 * constructor, whose table pointer is replaced with a shared clone. In that clone, slots 0 and 1
 * lead to managed thunks, which find the object in NativeToManagedMap through __GetInstance and
 * call the overrides. VTableLoader builds that clone once, under a lock, and every
 * managed-implemented instance then points at it.
 */
namespace SpoutDX
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class ID3DInclude : IDisposable
    {
        /// <summary>
        /// Eight bytes: just the table pointer that the loader replaces and Dispose restores.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            internal global::System.IntPtr vfptr_ID3DInclude;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ID3DInclude@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ID3DInclude@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Shared address-to-wrapper map. The Open and Close thunks depend on it, so a managed
        /// implementation must stay registered while native code can call it.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, ID3DInclude> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ID3DInclude>();

        protected bool __ownsNativeInstance;

        /// <summary>
        /// ppData is a raw pointer so the override can write the data address back to the native
        /// caller. pBytes is passed by reference over the caller's count.
        /// </summary>
        public abstract int Open(global::SpoutDX.D3D_INCLUDE_TYPE IncludeType, string pFileName, global::System.IntPtr pParentData, global::System.IntPtr* ppData, ref uint pBytes);

        public abstract int Close(global::System.IntPtr pData);

        /// <summary>
        /// Always produces ID3DIncludeInternal, since ID3DInclude itself is abstract.
        /// </summary>
        internal static ID3DInclude __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ID3DIncludeInternal(native.ToPointer(), skipVTables);
        }

        internal static ID3DInclude __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            ID3DInclude result;
            if (NativeToManagedMap.TryGetValue(native, out result))
                return result;
            var target = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = target;
            return target;
        }

        /// <summary>
        /// Throws for an address that is not registered. For owned instances it re-runs
        /// SetupVTables, which is a single check once the table is set.
        /// </summary>
        internal static ID3DInclude __GetInstance(IntPtr native)
        {
            ID3DInclude result;
            if (!NativeToManagedMap.TryGetValue(native, out result))
                throw new global::System.Exception("No managed instance was found");
                
            if (result.__ownsNativeInstance)
            result.SetupVTables();
            return result;
        }

        internal static ID3DInclude __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ID3DIncludeInternal(native, skipVTables);
        }

        /// <summary>
        /// Stores a borrowed address; a null pointer leaves __Instance zero.
        /// </summary>
        protected ID3DInclude(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// Registers the block before the native constructor and the table patch, so the thunks can
        /// find it once the clone is in place.
        /// </summary>
        protected ID3DInclude()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ID3DInclude.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Writes the original table pointer into the block; SetupVTables then clones from it.
            ID3DInclude.__Internal.ctor(__Instance);
            SetupVTables(GetType().FullName == "SpoutDX.ID3DInclude");
        }

        /// <summary>
        /// Copy constructor for managed subclasses: a new owned block, initialised by the native
        /// copy constructor from _0's block, then patched like the default constructor.
        /// </summary>
        protected ID3DInclude(ID3DInclude _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ID3DInclude.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // _0 must be non-null; a null source throws ArgumentNullException.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = _0.__Instance;
            // The native code copies from the source block into this one, including its table
            // pointer, before SetupVTables captures that pointer.
            ID3DInclude.__Internal.cctor(__Instance, __arg0);
            SetupVTables(GetType().FullName == "SpoutDX.ID3DInclude");
        }

        ~ID3DInclude()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unregisters first. For an owned block, the table pointer captured before patching is
        /// written back and the block is freed; a borrowed block is only unregistered.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ID3DInclude __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
            {
                ((void**) __Instance)[0] = (void*) __VTables.Tables[0];
                Marshal.FreeHGlobal(__Instance);
            }
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Static fields keep the hook delegates reachable for the life of the process; their
        /// function pointers sit in the shared table.
        /// </summary>
        private static global::SpoutDX.Delegates.Func_int___IntPtr_SpoutDX_D3D_INCLUDE_TYPE_string8___IntPtr___IntPtrPtr_uintPtr _OpenDelegateInstance;

        private static global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr _CloseDelegateInstance;

        /// <summary>
        /// pBytes must be non-null, because it is dereferenced to form the ref argument. ppData is
        /// forwarded untouched.
        /// </summary>
        static int _OpenDelegateHook(global::System.IntPtr __instance, global::SpoutDX.D3D_INCLUDE_TYPE IncludeType, string pFileName, global::System.IntPtr pParentData, global::System.IntPtr* ppData, uint* pBytes)
        {
            var __target = __GetInstance(__instance);
            return __target.Open(IncludeType, pFileName, pParentData, ppData, ref *pBytes);
        }

        static int _CloseDelegateHook(global::System.IntPtr __instance, global::System.IntPtr pData)
        {
            var __target = __GetInstance(__instance);
            return __target.Close(pData);
        }

        protected CppSharp.Runtime.VTables __vtables;
        /// <summary>
        /// Lazily captures the block's current table pointer on first read. For borrowing wrappers,
        /// that is the native object's own table, which Open and Close index.
        /// </summary>
        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                    __vtables.Tables = new[] { *((IntPtr*)__Instance) };
                return __vtables;
            }
            set { __vtables = value; }
        }

        /// <summary>
        /// Only a transient table is swapped for the loader's shared one.
        /// </summary>
        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        /// <summary>
        /// Builds a two-slot managed table once and points managed-implemented instances at it.
        /// </summary>
        internal static class VTableLoader
        {
            static readonly void*[] ManagedVTables = new void*[1];

            static readonly IntPtr[] Thunks = new IntPtr[2];

            static CppSharp.Runtime.VTables VTables = default(CppSharp.Runtime.VTables);
            
            static readonly System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            static volatile bool initialized;
            /// <summary>
            /// Order matters: Thunks[0] is Open and goes into slot 0, and Thunks[1] is Close and
            /// goes into slot 1.
            /// </summary>
            static VTableLoader()
            {
                _OpenDelegateInstance += _OpenDelegateHook;
                _CloseDelegateInstance += _CloseDelegateHook;
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(_OpenDelegateInstance);
                Thunks[1] = Marshal.GetFunctionPointerForDelegate(_CloseDelegateInstance);
            }

            /// <summary>
            /// The double-checked lock on ManagedVTables, with the volatile flag, lets exactly one
            /// caller build the table. Every caller except a destructorOnly first caller then
            /// writes the clone's address into its instance.
            /// </summary>
            public static CppSharp.Runtime.VTables SetupVTables(global::System.IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            VTables.Tables = new[] { *((IntPtr*)instance) };
                            VTables.Methods = new Delegate[1][];
                            // Clones two entries from the first instance's table; SafeHandles
                            // keeps that memory alive for the process.
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles,
                                instance, 0, 2);
                            ((IntPtr*)ManagedVTables[0])[0] = Thunks[0];
                            ((IntPtr*)ManagedVTables[0])[1] = Thunks[1];
                            VTables.Methods[0] = new Delegate[2];
                            initialized = true;

                            // A destructorOnly first call returns here, leaving its own instance
                            // on the original table.
                            if (destructorOnly) return VTables;
                        }
                    }
                }

                *((IntPtr*)instance) = (IntPtr)ManagedVTables[0];

                return VTables;
            }
        }
    }

    public unsafe partial class ID3DIncludeInternal : ID3DInclude, IDisposable
    {
        private static void* __CopyValue(ID3DInclude.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ID3DInclude.__Internal));
            *(ID3DInclude.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Owns a copy of the given struct, including whatever table pointer it held.
        /// </summary>
        internal ID3DIncludeInternal(ID3DInclude.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal ID3DIncludeInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~ID3DIncludeInternal()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Calls slot 0 of the captured table. pBytes is pinned so the native code can write the
        /// byte count directly into the caller's variable.
        /// </summary>
        public override int Open(global::SpoutDX.D3D_INCLUDE_TYPE IncludeType, string pFileName, global::System.IntPtr pParentData, global::System.IntPtr* ppData, ref uint pBytes)
        {
            fixed (uint* __pBytes = &pBytes)
                return __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr_SpoutDX_D3D_INCLUDE_TYPE_string8___IntPtr___IntPtrPtr_uintPtr>(0, 0, 0).Invoke(__Instance, IncludeType, pFileName, pParentData, ppData, __pBytes);
        }

        /// <summary>
        /// Calls slot 1 with the data pointer that an earlier Open produced.
        /// </summary>
        public override int Close(global::System.IntPtr pData)
        {
            var __ret = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr>(0, 1, 0).Invoke(__Instance, pData);
            return __ret;
        }
    }
}
