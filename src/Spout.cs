/*
 * Wraps a native C++ object that lives in an unmanaged memory block, so managed code can send and
 * receive frames through its exported functions. Every public method and property passes the
 * wrapper's __Instance pointer to a matching DllImport in the nested __Internal struct, whose
 * sequential 1960-byte layout mirrors the native object. Wrappers are kept in NativeToManagedMap,
 * keyed by native pointer, so a call arriving from native code can be routed back to its wrapper.
 * During setup the object's first pointer field is pointed at a cloned table whose first slot
 * calls back into managed code. Dispose puts the original table back before it runs the native
 * destructor and frees any block the wrapper owns.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe class Spout : SpoutGL, IDisposable
    {
        /// <summary>
        /// Static delegate that the VTableLoader static constructor combines with
        /// _dtorDelegateHook; its function pointer becomes the thunk written into the cloned
        /// tables. Holding it in a static field keeps the delegate reachable, which a pointer from
        /// Marshal.GetFunctionPointerForDelegate needs for as long as native code may call through
        /// it.
        /// </summary>
        private static Delegates.Action___IntPtr_int _dtorDelegateInstance;

        /// <summary>
        /// Wraps an existing native pointer without adding it to NativeToManagedMap. Unless
        /// skipVTables is true, the protected constructor swaps the object's table pointer for the
        /// destructor-only clone.
        /// </summary>
        internal static Spout __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new Spout(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Returns null for a zero pointer, the registered wrapper if there is one, and otherwise a
        /// new wrapper. The new wrapper is registered only when saveInstance is true, so with false
        /// two calls for the same unregistered pointer give two distinct wrappers. The cast to
        /// Spout throws InvalidCastException if the map holds a SpoutGL wrapper of another type at
        /// that address.
        /// </summary>
        internal static Spout __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            SpoutGL ret;
            // A hit returns the wrapper already tied to this address, so repeated lookups with
            // registration keep one managed identity per native object.
            if (NativeToManagedMap.TryGetValue(native, out ret))
                return (Spout) ret;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// Used by _dtorDelegateHook to resolve the wrapper behind a native callback. It throws
        /// when the pointer was never registered or Dispose has already removed it.
        /// </summary>
        internal static Spout __GetInstance(IntPtr native)
        {
            SpoutGL ret;
            if (!NativeToManagedMap.TryGetValue(native, out ret))
                throw new global::System.Exception("No managed instance was found");

            var managed = (Spout) ret;
            // Only owning wrappers get a setup attempt here, using the default destructorOnly of
            // false; wrappers over borrowed pointers are returned as found.
            if (managed.__ownsNativeInstance)
                managed.SetupVTables();
            return managed;
        }

        /// <summary>
        /// Builds a wrapper from a struct value; the private constructor copies that value into a
        /// new owned block rather than pointing at the caller's struct.
        /// </summary>
        internal static Spout __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new Spout(native, skipVTables);
        }

        /// <summary>
        /// Reserves sizeof(__Internal), at least 1960 bytes, with AllocHGlobal and fills it by
        /// running the native copy constructor with the address of the by-value parameter as its
        /// source. The result therefore does not depend on the caller's struct. The private
        /// constructor marks the block owned, so Dispose frees it with FreeHGlobal.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            __Internal.cctor(ret, new IntPtr(&native));
            return ret.ToPointer();
        }

        /// <summary>
        /// Unlike the public constructors, this path sets up the tables inside the chained
        /// constructor, before this body adds the new block to NativeToManagedMap.
        /// </summary>
        private Spout(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // Registering under the new block's address lets _dtorDelegateHook find this wrapper;
            // Dispose removes the entry again.
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Base constructor for every path. A null pointer returns at once, which lets the public
        /// constructors allocate and construct the native object themselves afterwards. With a real
        /// pointer and skipVTables false, the destructor-only table is installed.
        /// </summary>
        protected Spout(void* native, bool skipVTables = false)
            : base(native, false)
        {
            if (native == null)
                return;
            if (!skipVTables)
                SetupVTables(true);
        }

        /// <summary>
        /// Registration in NativeToManagedMap happens before the native constructor runs, so any
        /// callback during construction can already resolve the wrapper. The destructor-only table
        /// is used only when the runtime type is exactly global::SpoutDX.Spout. A derived type gets the
        /// full managed table.
        /// </summary>
        public Spout()
            : this((void*) null)
        {
            // The block holds no valid object until __Internal.ctor runs two lines below, so
            // nothing may read it through this wrapper before then.
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance);
            SetupVTables(GetType().FullName == "SpoutDX.Spout");
        }

        /// <summary>
        /// Copy constructor that allocates a fresh owned block and runs the native copy constructor
        /// from the source wrapper's __Instance, so the two wrappers never share native memory. A
        /// null source throws ArgumentNullException because the native parameter is a reference.
        /// </summary>
        public Spout(global::SpoutDX.Spout _0)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = _0.__Instance;
            __Internal.cctor(__Instance, __arg0);
            SetupVTables(GetType().FullName == "SpoutDX.Spout");
        }

        /// <summary>
        /// Runs the native destructor only for blocks this wrapper allocated; wrappers over
        /// borrowed pointers only unregister and restore the table. Dispose sets __Instance to
        /// zero, so a finalizer that runs after an earlier Dispose returns at once.
        /// </summary>
        ~Spout()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Tears down the link to the native object in a fixed order: unregister, restore the table
        /// pointer, destroy, free, clear. Writing __VTables.Tables[0] back into the object's first
        /// field leaves the native object with its own table while its destructor runs. After that,
        /// no slot in the object leads back to a wrapper that has already been removed from the
        /// map.
        /// </summary>
        protected internal override void Dispose(bool disposing, bool callNativeDtor)
        {
            // A zero __Instance means the wrapper is already disposed or never got an object, so
            // repeated Dispose calls and a later finalizer do nothing.
            if (__Instance == IntPtr.Zero)
                return;
            SpoutGL __dummy;
            // TryRemove tolerates a missing entry, as happens for wrappers made by
            // __CreateInstance without registration.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            *(IntPtr*) (__Instance + 0) = __VTables.Tables[0];
            if (callNativeDtor)
                __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr_int>(0, 0, 0).Invoke(__Instance, 0);
            // Only owned blocks are freed here; a borrowed block stays with whoever allocated it.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        public void ReleaseSender()
        {
            __Internal.ReleaseSender(__Instance);
        }

        public bool SendFbo(uint FboID, uint width, uint height, bool bInvert)
        {
            var __ret = __Internal.SendFbo(__Instance, FboID, width, height, bInvert);
            return __ret;
        }

        public bool SendTexture(uint TextureID, uint TextureTarget, uint width, uint height, bool bInvert, uint HostFBO)
        {
            var __ret = __Internal.SendTexture(__Instance, TextureID, TextureTarget, width, height, bInvert, HostFBO);
            return __ret;
        }

        /// <summary>
        /// pixels is passed as a raw pointer with no length, so a managed array must stay pinned,
        /// for example with fixed, for the whole call.
        /// </summary>
        public bool SendImage(byte* pixels, uint width, uint height, uint glFormat, bool bInvert, uint HostFBO)
        {
            var __ret = __Internal.SendImage(__Instance, pixels, width, height, glFormat, bInvert, HostFBO);
            return __ret;
        }

        /// <summary>
        /// The string goes through CppSharp's UTF8Marshaller, which gives native code a UTF-8 char
        /// pointer; every string parameter in this class is marshalled the same way.
        /// </summary>
        public void SetReceiverName(string sendername)
        {
            __Internal.SetReceiverName(__Instance, sendername);
        }

        public void ReleaseReceiver()
        {
            __Internal.ReleaseReceiver(__Instance);
        }

        public bool ReceiveTexture()
        {
            var __ret = __Internal.ReceiveTexture(__Instance);
            return __ret;
        }

        /// <summary>
        /// Overload that hands native code a destination texture ID and target, a flip flag and a
        /// host framebuffer, where the parameterless form passes only the instance.
        /// </summary>
        public bool ReceiveTexture(uint TextureID, uint TextureTarget, bool bInvert, uint HostFbo)
        {
            var __ret = __Internal.ReceiveTexture(__Instance, TextureID, TextureTarget, bInvert, HostFbo);
            return __ret;
        }

        /// <summary>
        /// Like SendImage, pixels carries no length; any managed buffer must stay pinned for the
        /// duration of the call.
        /// </summary>
        public bool ReceiveImage(byte* pixels, uint glFormat, bool bInvert, uint HostFbo)
        {
            var __ret = __Internal.ReceiveImage(__Instance, pixels, glFormat, bInvert, HostFbo);
            return __ret;
        }

        public void SelectSender()
        {
            __Internal.SelectSender(__Instance);
        }

        public void SetFrameCount(bool bEnable)
        {
            __Internal.SetFrameCount(__Instance, bEnable);
        }

        public void DisableFrameCount()
        {
            __Internal.DisableFrameCount(__Instance);
        }

        /// <summary>
        /// No range check is made here; any int, including zero or a negative value, reaches native
        /// code unchanged.
        /// </summary>
        public void HoldFps(int fps)
        {
            __Internal.HoldFps(__Instance, fps);
        }

        public void SetFrameSync(string SenderName)
        {
            __Internal.SetFrameSync(__Instance, SenderName);
        }

        /// <summary>
        /// SenderName is marshalled as UTF-8 and dwTimeout is forwarded as is; the bool result is
        /// the native return read as one byte.
        /// </summary>
        public bool WaitFrameSync(string SenderName, uint dwTimeout)
        {
            var __ret = __Internal.WaitFrameSync(__Instance, SenderName, dwTimeout);
            return __ret;
        }

        /// <summary>
        /// Native code writes a name into a buffer that the caller allocates, for example with
        /// stackalloc sbyte[256]; MaxSize is passed along with it as the limit.
        /// </summary>
        public bool GetSender(int index, sbyte* sendername, int MaxSize)
        {
            var __ret = __Internal.GetSender(__Instance, index, sendername, MaxSize);
            return __ret;
        }

        /// <summary>
        /// No size goes with this buffer, so the caller must make it large enough for any name the
        /// native side can write.
        /// </summary>
        public bool GetActiveSender(sbyte* sendername)
        {
            var __ret = __Internal.GetActiveSender(__Instance, sendername);
            return __ret;
        }

        public bool SetActiveSender(string sendername)
        {
            var __ret = __Internal.SetActiveSender(__Instance, sendername);
            return __ret;
        }

        /// <summary>
        /// Works like GetSender, with maxchars passed as the limit for the adapter name written
        /// into the caller's buffer.
        /// </summary>
        public bool GetAdapterName(int index, sbyte* adaptername, int maxchars)
        {
            var __ret = __Internal.GetAdapterName(__Instance, index, adaptername, maxchars);
            return __ret;
        }

        /// <summary>
        /// index is forwarded without a check against NumAdapters; the bool result reports the
        /// native outcome.
        /// </summary>
        public bool SetAdapter(int index)
        {
            var __ret = __Internal.SetAdapter(__Instance, index);
            return __ret;
        }

        public int GetSenderAdapter(string sendername, sbyte* adaptername, int maxchars)
        {
            var __ret = __Internal.GetSenderAdapter(__Instance, sendername, adaptername, maxchars);
            return __ret;
        }

        /// <summary>
        /// The single maxchars value is passed for both buffers, so each buffer must be at least
        /// that large.
        /// </summary>
        public bool GetAdapterInfo(sbyte* renderdescription, sbyte* displaydescription, int maxchars)
        {
            var __ret = __Internal.GetAdapterInfo(__Instance, renderdescription, displaydescription, maxchars);
            return __ret;
        }

        /// <summary>
        /// Sendername is converted to UTF-8; width, height and dwFormat are passed through as raw
        /// unsigned values with no mapping to DXGI_FORMAT.
        /// </summary>
        public bool CreateSender(string Sendername, uint width, uint height, uint dwFormat)
        {
            var __ret = __Internal.CreateSender(__Instance, Sendername, width, height, dwFormat);
            return __ret;
        }

        public bool UpdateSender(string Sendername, uint width, uint height)
        {
            var __ret = __Internal.UpdateSender(__Instance, Sendername, width, height);
            return __ret;
        }

        /// <summary>
        /// message is forwarded as UTF-8; the result is the native bool.
        /// </summary>
        public bool SelectSenderPanel(string message)
        {
            var __ret = __Internal.SelectSenderPanel(__Instance, message);
            return __ret;
        }

        /// <summary>
        /// Fills a caller-supplied buffer, with maxchars passed as its bound, in the same way as
        /// GetAdapterName.
        /// </summary>
        public bool CheckSpoutPanel(sbyte* sendername, int maxchars)
        {
            var __ret = __Internal.CheckSpoutPanel(__Instance, sendername, maxchars);
            return __ret;
        }

        /// <summary>
        /// This and the next two wrappers are protected, so they can be called only from types that
        /// derive from Spout.
        /// </summary>
        protected bool CheckSender(uint width, uint height)
        {
            var __ret = __Internal.CheckSender(__Instance, width, height);
            return __ret;
        }

        protected void InitReceiver(string sendername, uint width, uint height, uint dwFormat)
        {
            __Internal.InitReceiver(__Instance, sendername, width, height, dwFormat);
        }

        protected bool ReceiveSenderData()
        {
            var __ret = __Internal.ReceiveSenderData(__Instance);
            return __ret;
        }

        /// <summary>
        /// The getter decodes the returned char pointer as UTF-8 into a new managed string, a copy
        /// that does not follow later native changes. The setter passes value through the UTF-8
        /// marshaller.
        /// </summary>
        public string SenderName
        {
            get
            {
                var __ret = __Internal.GetSenderName(__Instance);
                return CppSharp.Runtime.MarshalUtil.GetString(global::System.Text.Encoding.UTF8, __ret);
            }

            set
            {
                __Internal.SetSenderName(__Instance, value);
            }
        }

        /// <summary>
        /// The format travels as a raw uint in both directions; no conversion happens in the
        /// wrapper.
        /// </summary>
        public uint SenderFormat
        {
            get
            {
                var __ret = __Internal.GetSenderFormat(__Instance);
                return __ret;
            }

            set
            {
                __Internal.SetSenderFormat(__Instance, value);
            }
        }

        public bool IsInitialized
        {
            get
            {
                var __ret = __Internal.IsInitialized(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// Read-only, with the same UTF-8 decoding as the SenderName getter.
        /// </summary>
        public string Name
        {
            get
            {
                var __ret = __Internal.GetName(__Instance);
                return CppSharp.Runtime.MarshalUtil.GetString(global::System.Text.Encoding.UTF8, __ret);
            }
        }

        /// <summary>
        /// This getter and the ones below call into native code on every read and the wrapper
        /// caches nothing, so two reads in a row can differ as the native state changes.
        /// </summary>
        public uint Width
        {
            get
            {
                var __ret = __Internal.GetWidth(__Instance);
                return __ret;
            }
        }

        public uint Height
        {
            get
            {
                var __ret = __Internal.GetHeight(__Instance);
                return __ret;
            }
        }

        public double Fps
        {
            get
            {
                var __ret = __Internal.GetFps(__Instance);
                return __ret;
            }
        }

        public int Frame
        {
            get
            {
                var __ret = __Internal.GetFrame(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// The handle is returned as a raw IntPtr; the wrapper neither takes ownership of it nor
        /// closes it.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                var __ret = __Internal.GetHandle(__Instance);
                return __ret;
            }
        }

        public bool CPU
        {
            get
            {
                var __ret = __Internal.GetCPU(__Instance);
                return __ret;
            }
        }

        public bool GLDX
        {
            get
            {
                var __ret = __Internal.GetGLDX(__Instance);
                return __ret;
            }
        }

        public bool IsUpdated
        {
            get
            {
                var __ret = __Internal.IsUpdated(__Instance);
                return __ret;
            }
        }

        public bool IsConnected
        {
            get
            {
                var __ret = __Internal.IsConnected(__Instance);
                return __ret;
            }
        }

        public bool IsFrameNew
        {
            get
            {
                var __ret = __Internal.IsFrameNew(__Instance);
                return __ret;
            }
        }

        public uint SenderWidth
        {
            get
            {
                var __ret = __Internal.GetSenderWidth(__Instance);
                return __ret;
            }
        }

        public uint SenderHeight
        {
            get
            {
                var __ret = __Internal.GetSenderHeight(__Instance);
                return __ret;
            }
        }

        public double SenderFps
        {
            get
            {
                var __ret = __Internal.GetSenderFps(__Instance);
                return __ret;
            }
        }

        public int SenderFrame
        {
            get
            {
                var __ret = __Internal.GetSenderFrame(__Instance);
                return __ret;
            }
        }

        public IntPtr SenderHandle
        {
            get
            {
                var __ret = __Internal.GetSenderHandle(__Instance);
                return __ret;
            }
        }

        public bool SenderCPU
        {
            get
            {
                var __ret = __Internal.GetSenderCPU(__Instance);
                return __ret;
            }
        }

        public bool SenderGLDX
        {
            get
            {
                var __ret = __Internal.GetSenderGLDX(__Instance);
                return __ret;
            }
        }

        public bool IsFrameCountEnabled
        {
            get
            {
                var __ret = __Internal.IsFrameCountEnabled(__Instance);
                return __ret;
            }
        }

        public int SenderCount
        {
            get
            {
                var __ret = __Internal.GetSenderCount(__Instance);
                return __ret;
            }
        }

        public int NumAdapters
        {
            get
            {
                var __ret = __Internal.GetNumAdapters(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// Returns the native char pointer unconverted, unlike Name and SenderName, so reading it
        /// as text is left to unsafe caller code.
        /// </summary>
        public sbyte* AdapterName
        {
            get
            {
                var __ret = __Internal.AdapterName(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// The setter calls the same native SetAdapter as the SetAdapter method but drops its bool
        /// result; call the method when success matters.
        /// </summary>
        public int Adapter
        {
            get
            {
                var __ret = __Internal.GetAdapter(__Instance);
                return __ret;
            }

            set
            {
                __Internal.SetAdapter(__Instance, value);
            }
        }

        /// <summary>
        /// Managed target of the thunk placed in slot 0 of the cloned tables, so a native call
        /// through that slot on a wrapped object arrives here. It resolves the wrapper with
        /// __GetInstance, which throws if no wrapper is registered, and disposes it with the native
        /// destructor enabled; the delete argument is not read.
        /// </summary>
        private static void _dtorDelegateHook(IntPtr __instance, int delete)
        {
            var __target = __GetInstance(__instance);
            __target.Dispose(true, true);
        }

        /// <summary>
        /// When empty, the getter fills Tables from the object's current first pointer field, so a
        /// read before any setup records the native table. SetupVTables replaces the whole value
        /// with the loader's shared VTables.
        /// </summary>
        internal override CppSharp.Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                    __vtables.Tables = new[] {*(IntPtr*) (__Instance + 0)};
                return __vtables;
            }
            set
            {
                __vtables = value;
            }
        }

        /// <summary>
        /// Runs the loader only while __VTables reports IsTransient. The loader's result, whose
        /// Tables holds the original native table pointer, then becomes this wrapper's tables.
        /// </summary>
        internal override void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
                __VTables = Spout.VTableLoader.SetupVTables(__Instance, destructorOnly);
        }

        /// <summary>
        /// Shares one pair of cloned tables among all wrappers: both are built once, from the first
        /// object set up, and each later object only has its first pointer field redirected to one
        /// of them.
        /// </summary>
        internal static class VTableLoader
        {
            /// <summary>
            /// The flag is volatile so that a thread seeing true also sees the tables written
            /// before it inside the lock. It is checked outside the lock to skip locking once setup
            /// is done, and again inside so the tables are built only once.
            /// </summary>
            private static volatile bool initialized;
            private static readonly IntPtr*[] ManagedVTables = new IntPtr*[1];
            private static readonly IntPtr*[] ManagedVTablesDtorOnly = new IntPtr*[1];
            private static readonly IntPtr[] Thunks = new IntPtr[1];
            private static CppSharp.Runtime.VTables VTables;
            /// <summary>
            /// Receives the handles passed to every CloneTable call; as a static list it keeps
            /// whatever is added reachable for the life of the process.
            /// </summary>
            private static readonly System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            /// <summary>
            /// Runs once before the loader is first used: it attaches _dtorDelegateHook to the
            /// static delegate and stores that delegate's native function pointer in Thunks[0].
            /// </summary>
            static VTableLoader()
            {
                Spout._dtorDelegateInstance += _dtorDelegateHook;
                Thunks[0] = Marshal.GetFunctionPointerForDelegate<global::SpoutDX.Delegates.Action___IntPtr_int>(_dtorDelegateInstance);
            }

            public static CppSharp.Runtime.VTables SetupVTables(IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock(ManagedVTables)
                    {
                        if (!initialized)
                        {
                            // The first object's table pointer becomes the original for every
                            // instance. Dispose later writes Tables[0] back into each object, so
                            // all wrapped objects must share that native table.
                            VTables.Tables = new IntPtr[] {*(IntPtr*) (instance + 0)};
                            VTables.Methods = new global::System.Delegate[1][];
                            // Two clones of the native table are made, and the first slot of each
                            // is overwritten with the thunk. Both get the same single change, so
                            // here the destructor-only and full choices install tables with the
                            // same first entry.
                            ManagedVTablesDtorOnly[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 1);
                            *ManagedVTablesDtorOnly[0] = Thunks[0];
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 1);
                            *ManagedVTables[0] = Thunks[0];
                            // Sized for the single table and single slot that the
                            // GetMethodDelegate(0, 0, 0) call in Dispose asks for.
                            VTables.Methods[0] = new global::System.Delegate[1];
                            // Set last, so another thread cannot see initialized as true before
                            // the tables exist.
                            initialized = true;
                        }
                    }
                }
                // Redirects the object's first pointer field, where vfptr_spoutGL sits in
                // __Internal, to the chosen clone. This happens on every call, not only the first.
                if (destructorOnly)
                    *(IntPtr*) (instance + 0) = new IntPtr(ManagedVTablesDtorOnly[0]);
                else
                    *(IntPtr*) (instance + 0) = new IntPtr(ManagedVTables[0]);
                // The returned value carries the original table pointer that Dispose restores.
                return VTables;
            }
        }

        /// <summary>
        /// Laid out to mirror the native object field by field. Size = 1960 makes the struct at
        /// least 1960 bytes, the amount every AllocHGlobal in this class reserves. vfptr_spoutGL at
        /// offset 0 is the slot the table code reads and overwrites through *(IntPtr*)(__Instance +
        /// 0).
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 1960)]
        public unsafe struct __Internal
        {
            internal global::System.IntPtr vfptr_spoutGL;
            internal global::SpoutDX.SpoutDirectX.__Internal spoutdx;
            internal global::SpoutDX.SpoutCopy.__Internal spoutcopy;
            internal global::SpoutDX.SpoutSenderNames.__Internal sendernames;
            internal global::SpoutDX.SpoutFrameCount.__Internal frame;
            internal global::SpoutDX.SpoutSharedMemory.__Internal memoryshare;
            internal fixed uint m_pbo[4];
            internal int PboIndex;
            internal int NextPboIndex;
            internal int m_nBuffers;
            internal fixed long m_pStaging[2];
            internal int m_Index;
            internal int m_NextIndex;
            internal fixed sbyte m_SenderName[256];
            internal fixed sbyte m_SenderNameSetup[256];
            internal uint m_Width;
            internal uint m_Height;
            internal uint m_fbo;
            internal uint m_TexID;
            internal uint m_TexWidth;
            internal uint m_TexHeight;
            internal uint m_TexFormat;
            internal uint m_glTexture;
            internal global::System.IntPtr m_pSharedTexture;
            internal global::System.IntPtr m_dxShareHandle;
            internal uint m_dwFormat;
            internal global::SpoutDX.DXGI_FORMAT m_DX11format;
            internal global::System.IntPtr m_hInteropDevice;
            internal global::System.IntPtr m_hInteropObject;
            internal global::System.IntPtr m_hWnd;
            internal int m_SpoutVersion;
            internal global::System.IntPtr m_hdc;
            internal global::System.IntPtr m_hwndButton;
            internal global::System.IntPtr m_hRc;
            /// <summary>
            /// The native bool flags are stored as single bytes, so read them as byte values, where
            /// nonzero means true.
            /// </summary>
            internal byte m_bConnected;
            internal byte m_bUpdated;
            internal byte m_bInitialized;
            internal byte m_bMirror;
            internal byte m_bSwapRB;
            internal byte m_bGLDXdone;
            internal byte m_bAuto;
            internal byte m_bCPU;
            internal byte m_bUseGLDX;
            internal byte m_bTextureShare;
            internal byte m_bCPUshare;
            internal byte m_bMemoryShare;
            internal byte m_bSenderCPU;
            internal byte m_bSenderGLDX;
            internal byte m_bSpoutPanelOpened;
            internal byte m_bSpoutPanelActive;
            internal global::SpoutDX.SHELLEXECUTEINFOA.__Internal m_ShExecInfo;
            internal uint m_caps;
            internal byte m_bGLDXavailable;
            internal byte m_bFBOavailable;
            internal byte m_bBLITavailable;
            internal byte m_bPBOavailable;
            internal byte m_bSWAPavailable;
            internal byte m_bBGRAavailable;
            internal byte m_bCOPYavailable;
            internal byte m_bCONTEXTavailable;
            internal byte m_bExtensionsLoaded;
            /// <summary>
            /// Nine flag bytes follow m_caps, and these three padding bytes bring that to twelve,
            /// so m_AdapterName starts a multiple of four bytes past m_caps instead of directly
            /// after the last flag.
            /// </summary>
            internal fixed byte m_AdapterNamePadding[3];
            internal fixed sbyte m_AdapterName[256];
            internal byte m_bAdapt;

            /// <summary>
            /// Runs the native default constructor in place on memory the caller has already
            /// allocated; the public constructor ignores the returned pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Spout@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Constructs __instance in place from the object at _0; both __CopyValue and the
            /// public copy constructor use it.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Spout@@QEAA@AEBV0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            /// <summary>
            /// Each import skips the runtime security stack walk through
            /// SuppressUnmanagedCodeSecurity and binds by exported symbol name with the cdecl
            /// convention.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReleaseSender@Spout@@QEAAXXZ")]
            internal static extern void ReleaseSender(global::System.IntPtr __instance);

            /// <summary>
            /// MarshalAs(UnmanagedType.I1) reads the native bool return as one byte instead of the
            /// default four-byte BOOL; every bool-returning import here does the same.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SendFbo@Spout@@QEAA_NIII_N@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SendFbo(global::System.IntPtr __instance, uint FboID, uint width, uint height, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SendTexture@Spout@@QEAA_NIIII_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SendTexture(global::System.IntPtr __instance, uint TextureID, uint TextureTarget, uint width, uint height, bool bInvert, uint HostFBO);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SendImage@Spout@@QEAA_NPEBEIII_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SendImage(global::System.IntPtr __instance, byte* pixels, uint width, uint height, uint glFormat, bool bInvert, uint HostFBO);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetReceiverName@Spout@@QEAAXPEBD@Z")]
            internal static extern void SetReceiverName(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string sendername);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReleaseReceiver@Spout@@QEAAXXZ")]
            internal static extern void ReleaseReceiver(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReceiveTexture@Spout@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool ReceiveTexture(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReceiveTexture@Spout@@QEAA_NII_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool ReceiveTexture(global::System.IntPtr __instance, uint TextureID, uint TextureTarget, bool bInvert, uint HostFbo);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReceiveImage@Spout@@QEAA_NPEAEI_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool ReceiveImage(global::System.IntPtr __instance, byte* pixels, uint glFormat, bool bInvert, uint HostFbo);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SelectSender@Spout@@QEAAXXZ")]
            internal static extern void SelectSender(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetFrameCount@Spout@@QEAAX_N@Z")]
            internal static extern void SetFrameCount(global::System.IntPtr __instance, bool bEnable);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?DisableFrameCount@Spout@@QEAAXXZ")]
            internal static extern void DisableFrameCount(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?HoldFps@Spout@@QEAAXH@Z")]
            internal static extern void HoldFps(global::System.IntPtr __instance, int fps);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetFrameSync@Spout@@QEAAXPEBD@Z")]
            internal static extern void SetFrameSync(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string SenderName);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?WaitFrameSync@Spout@@QEAA_NPEBDK@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool WaitFrameSync(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string SenderName, uint dwTimeout);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSender@Spout@@QEAA_NHPEADH@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetSender(global::System.IntPtr __instance, int index, sbyte* sendername, int MaxSize);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSenderInfo@Spout@@QEAA_NPEBDAEAI1AEAPEAXAEAK@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetSenderInfo(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string sendername, uint* width, uint* height, global::System.IntPtr* dxShareHandle, uint* dwFormat);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetActiveSender@Spout@@QEAA_NPEAD@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetActiveSender(global::System.IntPtr __instance, sbyte* sendername);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetActiveSender@Spout@@QEAA_NPEBD@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SetActiveSender(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string sendername);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetAdapterName@Spout@@QEAA_NHPEADH@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetAdapterName(global::System.IntPtr __instance, int index, sbyte* adaptername, int maxchars);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetAdapter@Spout@@QEAA_NH@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SetAdapter(global::System.IntPtr __instance, int index);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSenderAdapter@Spout@@QEAAHPEBDPEADH@Z")]
            internal static extern int GetSenderAdapter(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string sendername, sbyte* adaptername, int maxchars);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetAdapterInfo@Spout@@QEAA_NPEAD0H@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetAdapterInfo(global::System.IntPtr __instance, sbyte* renderdescription, sbyte* displaydescription, int maxchars);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?FindNVIDIA@Spout@@QEAA_NAEAH@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool FindNVIDIA(global::System.IntPtr __instance, int* nAdapter);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetAdapterInfo@Spout@@QEAA_NPEAD0000HAEA_N@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetAdapterInfo(global::System.IntPtr __instance, sbyte* renderadapter, sbyte* renderdescription, sbyte* renderversion, sbyte* displaydescription, sbyte* displayversion, int maxsize, bool* bUseDX9);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CreateSender@Spout@@QEAA_NPEBDIIK@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool CreateSender(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string Sendername, uint width, uint height, uint dwFormat);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?UpdateSender@Spout@@QEAA_NPEBDII@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool UpdateSender(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string Sendername, uint width, uint height);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CreateReceiver@Spout@@QEAA_NPEADAEAI1_N@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool CreateReceiver(global::System.IntPtr __instance, sbyte* Sendername, uint* width, uint* height, bool bUseActive);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CheckReceiver@Spout@@QEAA_NPEADAEAI1AEA_N@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool CheckReceiver(global::System.IntPtr __instance, sbyte* Sendername, uint* width, uint* height, bool* bConnected);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReceiveTexture@Spout@@QEAA_NPEADAEAI1II_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool ReceiveTexture(global::System.IntPtr __instance, sbyte* Sendername, uint* width, uint* height, uint TextureID, uint TextureTarget, bool bInvert, uint HostFBO);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReceiveImage@Spout@@QEAA_NPEADAEAI1PEAEI_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool ReceiveImage(global::System.IntPtr __instance, sbyte* Sendername, uint* width, uint* height, byte* pixels, uint glFormat, bool bInvert, uint HostFBO);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SelectSenderPanel@Spout@@QEAA_NPEBD@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SelectSenderPanel(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string message);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CheckSpoutPanel@Spout@@QEAA_NPEADH@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool CheckSpoutPanel(global::System.IntPtr __instance, sbyte* sendername, int maxchars);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CheckSender@Spout@@IEAA_NII@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool CheckSender(global::System.IntPtr __instance, uint width, uint height);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?InitReceiver@Spout@@IEAAXPEBDIIK@Z")]
            internal static extern void InitReceiver(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string sendername, uint width, uint height, uint dwFormat);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReceiveSenderData@Spout@@IEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool ReceiveSenderData(global::System.IntPtr __instance);

            /// <summary>
            /// Returns a pointer to native characters that the SenderName getter converts; the
            /// import itself does no string marshalling on return.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSenderName@Spout@@QEAAPEBDXZ")]
            internal static extern global::System.IntPtr GetSenderName(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetSenderName@Spout@@QEAAXPEBD@Z")]
            internal static extern void SetSenderName(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string sendername);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSenderFormat@Spout@@QEAAKXZ")]
            internal static extern uint GetSenderFormat(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetSenderFormat@Spout@@QEAAXK@Z")]
            internal static extern void SetSenderFormat(global::System.IntPtr __instance, uint dwFormat);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsInitialized@Spout@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsInitialized(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetName@Spout@@QEAAPEBDXZ")]
            internal static extern global::System.IntPtr GetName(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetWidth@Spout@@QEAAIXZ")]
            internal static extern uint GetWidth(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetHeight@Spout@@QEAAIXZ")]
            internal static extern uint GetHeight(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFps@Spout@@QEAANXZ")]
            internal static extern double GetFps(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFrame@Spout@@QEAAJXZ")]
            internal static extern int GetFrame(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetHandle@Spout@@QEAAPEAXXZ")]
            internal static extern global::System.IntPtr GetHandle(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetCPU@Spout@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetCPU(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetGLDX@Spout@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetGLDX(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsUpdated@Spout@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsUpdated(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsConnected@Spout@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsConnected(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsFrameNew@Spout@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsFrameNew(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSenderWidth@Spout@@QEAAIXZ")]
            internal static extern uint GetSenderWidth(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSenderHeight@Spout@@QEAAIXZ")]
            internal static extern uint GetSenderHeight(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSenderFps@Spout@@QEAANXZ")]
            internal static extern double GetSenderFps(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSenderFrame@Spout@@QEAAJXZ")]
            internal static extern int GetSenderFrame(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSenderHandle@Spout@@QEAAPEAXXZ")]
            internal static extern global::System.IntPtr GetSenderHandle(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSenderCPU@Spout@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetSenderCPU(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSenderGLDX@Spout@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetSenderGLDX(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsFrameCountEnabled@Spout@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsFrameCountEnabled(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSenderCount@Spout@@QEAAHXZ")]
            internal static extern int GetSenderCount(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetNumAdapters@Spout@@QEAAHXZ")]
            internal static extern int GetNumAdapters(global::System.IntPtr __instance);

            /// <summary>
            /// Unlike GetName and GetSenderName, the result is typed as sbyte* and passed to
            /// callers unconverted by the AdapterName property.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?AdapterName@Spout@@QEAAPEADXZ")]
            internal static extern sbyte* AdapterName(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetAdapter@Spout@@QEAAHXZ")]
            internal static extern int GetAdapter(global::System.IntPtr __instance);
        }
    }
}
