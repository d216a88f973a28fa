/*
 * Wraps a native Spout frame-counting and access-synchronisation object in a disposable managed
 * class. Each wrapper holds a pointer to a 648-byte native block. The block is either allocated
 * here with AllocHGlobal and owned, or borrowed from a native pointer it was handed. Every method
 * and property passes that pointer as the instance argument to a matching P/Invoke import in the
 * nested __Internal struct, marshalling strings as UTF-8 and textures as their native pointers. A
 * static concurrent map links native addresses back to managed wrappers; owning constructors
 * register in it and Dispose removes the entry and zeroes the pointer that every later call would
 * pass.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Managed handle around one native instance; the instance exists only as raw memory at
    /// __Instance, never as a managed struct, so all state is read and changed by native code.
    /// </summary>
    public unsafe class SpoutFrameCount : IDisposable
    {
        /// <summary>
        /// Size fixes sizeof(__Internal) at 648 bytes, and every allocation in this class uses that
        /// sizeof, so the field list and this size must stay in step with the native layout for the
        /// raw copies and allocations to match.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 648)]
        public struct __Internal
        {
            /// <summary>
            /// Handle fields are IntPtr so they follow the process pointer width; the three
            /// one-byte flags after this one sit side by side and are padded up to the alignment of
            /// the next IntPtr under sequential layout.
            /// </summary>
            internal global::System.IntPtr m_hAccessMutex;

            internal byte m_bFrameCount;

            internal byte m_bDisabled;

            internal byte m_bIsNewFrame;

            internal global::System.IntPtr m_hCountSemaphore;

            /// <summary>
            /// The two fixed 256-byte buffers hold characters inline in the struct, so they count
            /// toward the 648 bytes instead of pointing elsewhere, and reading them needs unsafe
            /// code.
            /// </summary>
            internal fixed sbyte m_CountSemaphoreName[256];

            internal fixed sbyte m_SenderName[256];

            internal int m_FrameCount;

            internal int m_LastFrameCount;

            internal double m_FrameTimeTotal;

            internal double m_FrameTimeNumber;

            internal double m_lastFrame;

            internal double m_SenderFps;

            internal double m_millisForFrame;

            internal global::System.IntPtr m_hSyncEvent;

            internal global::System.IntPtr m_FpsStartPtr;

            internal global::System.IntPtr m_FpsEndPtr;

            internal global::System.IntPtr m_FrameStartPtr;

            internal global::System.IntPtr m_FrameEndPtr;

            /// <summary>
            /// PCFreq, CounterStart and m_FrameStart are plain value fields; copying the struct
            /// copies them by value along with every handle above.
            /// </summary>
            internal double PCFreq;

            internal long CounterStart;

            internal double m_FrameStart;

            /// <summary>
            /// Initialises an already allocated block in place; the public parameterless
            /// constructor allocates with AllocHGlobal first and only then passes the pointer here.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0spoutFrameCount@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Unlike the other imports, this one is bound to the SpoutDX library.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0spoutFrameCount@@QEAA@AEBV0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            /// <summary>
            /// Runs native cleanup on the block but does not release it; Dispose calls FreeHGlobal
            /// separately afterwards when the wrapper owns the memory.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1spoutFrameCount@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetFrameCount@spoutFrameCount@@QEAAX_N@Z")]
            internal static extern void SetFrameCount(global::System.IntPtr __instance, bool bEnable);

            /// <summary>
            /// The string parameter goes through the UTF-8 custom marshaller, so a managed string
            /// reaches native code as a UTF-8 byte string; the other string imports below marshal
            /// the same way.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?EnableFrameCount@spoutFrameCount@@QEAAXPEBD@Z")]
            internal static extern void EnableFrameCount(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(global::CppSharp.Runtime.UTF8Marshaller))] string SenderName);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?DisableFrameCount@spoutFrameCount@@QEAAXXZ")]
            internal static extern void DisableFrameCount(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?HoldFps@spoutFrameCount@@QEAAXH@Z")]
            internal static extern void HoldFps(global::System.IntPtr __instance, int fps);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetNewFrame@spoutFrameCount@@QEAAXXZ")]
            internal static extern void SetNewFrame(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CleanupFrameCount@spoutFrameCount@@QEAAXXZ")]
            internal static extern void CleanupFrameCount(global::System.IntPtr __instance);

            /// <summary>
            /// Native bool results use UnmanagedType.I1, reading a single byte as the return value;
            /// the other bool-returning imports carry the same attribute.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CheckTextureAccess@spoutFrameCount@@QEAA_NPEAUID3D11Texture2D@@@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool CheckTextureAccess(global::System.IntPtr __instance, global::System.IntPtr D3D11texture);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?AllowTextureAccess@spoutFrameCount@@QEAAXPEAUID3D11Texture2D@@@Z")]
            internal static extern void AllowTextureAccess(global::System.IntPtr __instance, global::System.IntPtr D3D11texture);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CreateAccessMutex@spoutFrameCount@@QEAA_NPEBD@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool CreateAccessMutex(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(global::CppSharp.Runtime.UTF8Marshaller))] string SenderName);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CloseAccessMutex@spoutFrameCount@@QEAAXXZ")]
            internal static extern void CloseAccessMutex(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CheckAccess@spoutFrameCount@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool CheckAccess(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?AllowAccess@spoutFrameCount@@QEAAXXZ")]
            internal static extern void AllowAccess(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetFrameSync@spoutFrameCount@@QEAAXPEBD@Z")]
            internal static extern void SetFrameSync(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(global::CppSharp.Runtime.UTF8Marshaller))] string name);

            /// <summary>
            /// Takes a name and a timeout and returns the native bool result; the wrapper below
            /// returns it unchanged.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?WaitFrameSync@spoutFrameCount@@QEAA_NPEBDK@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool WaitFrameSync(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(global::CppSharp.Runtime.UTF8Marshaller))] string name, uint dwTimeout);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CloseFrameSync@spoutFrameCount@@QEAAXXZ")]
            internal static extern void CloseFrameSync(global::System.IntPtr __instance);

            /// <summary>
            /// The imports from here through StartCounter are reached only through protected
            /// wrappers, so only this class and subclasses can call them.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CheckKeyedAccess@spoutFrameCount@@IEAA_NPEAUID3D11Texture2D@@@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool CheckKeyedAccess(global::System.IntPtr __instance, global::System.IntPtr D3D11texture);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?AllowKeyedAccess@spoutFrameCount@@IEAAXPEAUID3D11Texture2D@@@Z")]
            internal static extern void AllowKeyedAccess(global::System.IntPtr __instance, global::System.IntPtr D3D11texture);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsKeyedMutex@spoutFrameCount@@IEAA_NPEAUID3D11Texture2D@@@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsKeyedMutex(global::System.IntPtr __instance, global::System.IntPtr D3D11texture);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?UpdateSenderFps@spoutFrameCount@@IEAAXJ@Z")]
            internal static extern void UpdateSenderFps(global::System.IntPtr __instance, int framecount);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?OpenFrameSync@spoutFrameCount@@IEAAXPEBD@Z")]
            internal static extern void OpenFrameSync(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(global::CppSharp.Runtime.UTF8Marshaller))] string SenderName);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?StartCounter@spoutFrameCount@@IEAAXXZ")]
            internal static extern void StartCounter(global::System.IntPtr __instance);

            /// <summary>
            /// The imports from here to the end back the read-only properties; every property read
            /// makes a fresh native call with no managed caching.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsFrameCountEnabled@spoutFrameCount@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsFrameCountEnabled(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsFrameNew@spoutFrameCount@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsFrameNew(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSenderFps@spoutFrameCount@@QEAANXZ")]
            internal static extern double GetSenderFps(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSenderFrame@spoutFrameCount@@QEAAJXZ")]
            internal static extern int GetSenderFrame(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetNewFrame@spoutFrameCount@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetNewFrame(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetRefreshRate@spoutFrameCount@@IEAANXZ")]
            internal static extern double GetRefreshRate(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetCounter@spoutFrameCount@@IEAANXZ")]
            internal static extern double GetCounter(global::System.IntPtr __instance);
        }

        /// <summary>
        /// The address of the native block; zero means the wrapper was built from a null pointer or
        /// has been disposed.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Shared across all wrappers and threads, keyed by native address, so
        /// __GetOrCreateInstance can return the existing wrapper for a pointer instead of building
        /// a second one.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.SpoutFrameCount> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::SpoutDX.SpoutFrameCount>();

        /// <summary>
        /// True when this wrapper allocated the block itself; it decides both whether Dispose frees
        /// the memory and whether the native destructor runs.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing pointer without taking ownership and without adding it to the map;
        /// skipVTables is passed through but the constructor does not use it.
        /// </summary>
        internal static SpoutFrameCount __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new SpoutFrameCount(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Looks up a wrapper for a native pointer, creating a non-owning one when none is
        /// registered. For example, a zero pointer gives null; a pointer already in the map gives
        /// that same object; a new pointer gives a fresh wrapper that is stored only when
        /// saveInstance is true.
        /// </summary>
        internal static SpoutFrameCount __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            // A wrapper created here has __ownsNativeInstance false, so disposing it later neither
            // destroys nor frees the native block.
            var result = __CreateInstance(native, skipVTables);
            // Without saveInstance, repeated calls for the same unregistered pointer each return a
            // different wrapper.
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// Builds an owning wrapper around a copy of the given struct value rather than around the
        /// caller's memory.
        /// </summary>
        internal static SpoutFrameCount __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new SpoutFrameCount(native, skipVTables);
        }

        /// <summary>
        /// Allocates 648 bytes of unmanaged memory and copies the struct into it byte for byte; the
        /// caller becomes responsible for freeing the returned pointer.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor with the fresh copy, then marks it owned and registers
        /// it, so Dispose will both destroy and free that copy.
        /// </summary>
        private SpoutFrameCount(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Records the pointer only when it is non-null; with a null pointer __Instance stays zero
        /// and every later call passes a zero pointer to native code.
        /// </summary>
        protected SpoutFrameCount(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Allocates the block, claims ownership and registers it before running the native
        /// constructor, so the map already points at this wrapper while the native object is being
        /// initialised.
        /// </summary>
        public SpoutFrameCount()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance);
        }

        /// <summary>
        /// Allocates a new owned block and copies all 648 bytes from the source wrapper's block, so
        /// handle fields in the copy hold the same values as in the source; the native constructor
        /// is not run on the copy.
        /// </summary>
        public SpoutFrameCount(global::SpoutDX.SpoutFrameCount _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((__Internal*) __Instance) = *((__Internal*) _0.__Instance);
        }

        /// <summary>
        /// Finalizer path for wrappers never disposed explicitly; it passes the ownership flag so
        /// only owned blocks get the native destructor.
        /// </summary>
        ~SpoutFrameCount()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Explicit cleanup; suppressing finalization afterwards stops the finalizer from running
        /// the same work a second time.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs at most once in effect: the zero check below makes any later call return
        /// immediately. The disposing flag is accepted but not used in this body.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            // Removes the map entry first, so a lookup by this address no longer returns a wrapper
            // whose memory is about to go away.
            NativeToManagedMap.TryRemove(__Instance, out _);
            // Both public paths pass __ownsNativeInstance here, so a borrowed pointer is never
            // destroyed from this side.
            if (callNativeDtor)
                __Internal.dtor(__Instance);
            // Frees only memory this class allocated with AllocHGlobal; a borrowed block is left
            // for its real owner.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            // Zeroing the pointer makes the next Dispose a no-op and makes any later method pass a
            // zero instance pointer.
            __Instance = global::System.IntPtr.Zero;
        }

        /// <summary>
        /// Passes the flag straight through; the managed bool uses the default P/Invoke bool
        /// marshalling since no MarshalAs is set on the parameter.
        /// </summary>
        public void SetFrameCount(bool bEnable)
        {
            __Internal.SetFrameCount(__Instance, bEnable);
        }

        public void EnableFrameCount(string SenderName)
        {
            __Internal.EnableFrameCount(__Instance, SenderName);
        }

        public void DisableFrameCount()
        {
            __Internal.DisableFrameCount(__Instance);
        }

        public void HoldFps(int fps)
        {
            __Internal.HoldFps(__Instance, fps);
        }

        public void SetNewFrame()
        {
            __Internal.SetNewFrame(__Instance);
        }

        public void CleanupFrameCount()
        {
            __Internal.CleanupFrameCount(__Instance);
        }

        /// <summary>
        /// A null texture wrapper is sent as a zero pointer rather than throwing, and the native
        /// bool result is returned unchanged; the other texture-taking wrappers below map null the
        /// same way.
        /// </summary>
        public bool CheckTextureAccess(global::SpoutDX.ID3D11Texture2D D3D11texture)
        {
            var __arg0 = D3D11texture is null ? global::System.IntPtr.Zero : D3D11texture.__Instance;
            return __Internal.CheckTextureAccess(__Instance, __arg0);
        }

        public void AllowTextureAccess(global::SpoutDX.ID3D11Texture2D D3D11texture)
        {
            var __arg0 = D3D11texture is null ? global::System.IntPtr.Zero : D3D11texture.__Instance;
            __Internal.AllowTextureAccess(__Instance, __arg0);
        }

        /// <summary>
        /// Returns the native bool result as is; the sender name reaches native code as UTF-8.
        /// </summary>
        public bool CreateAccessMutex(string SenderName)
        {
            return __Internal.CreateAccessMutex(__Instance, SenderName);
        }

        public void CloseAccessMutex()
        {
            __Internal.CloseAccessMutex(__Instance);
        }

        public bool CheckAccess()
        {
            return __Internal.CheckAccess(__Instance);
        }

        public void AllowAccess()
        {
            __Internal.AllowAccess(__Instance);
        }

        public void SetFrameSync(string name)
        {
            __Internal.SetFrameSync(__Instance, name);
        }

        /// <summary>
        /// Returns the native result of waiting on the named sync; dwTimeout is passed through
        /// unchanged as an unsigned 32-bit value.
        /// </summary>
        public bool WaitFrameSync(string name, uint dwTimeout)
        {
            return __Internal.WaitFrameSync(__Instance, name, dwTimeout);
        }

        public void CloseFrameSync()
        {
            __Internal.CloseFrameSync(__Instance);
        }

        /// <summary>
        /// Protected wrapper, so only subclasses can call it; a null texture becomes a zero pointer
        /// before the call.
        /// </summary>
        protected bool CheckKeyedAccess(global::SpoutDX.ID3D11Texture2D D3D11texture)
        {
            var __arg0 = D3D11texture is null ? global::System.IntPtr.Zero : D3D11texture.__Instance;
            return __Internal.CheckKeyedAccess(__Instance, __arg0);
        }

        protected void AllowKeyedAccess(global::SpoutDX.ID3D11Texture2D D3D11texture)
        {
            var __arg0 = D3D11texture is null ? global::System.IntPtr.Zero : D3D11texture.__Instance;
            __Internal.AllowKeyedAccess(__Instance, __arg0);
        }

        protected bool IsKeyedMutex(global::SpoutDX.ID3D11Texture2D D3D11texture)
        {
            var __arg0 = D3D11texture is null ? global::System.IntPtr.Zero : D3D11texture.__Instance;
            return __Internal.IsKeyedMutex(__Instance, __arg0);
        }

        /// <summary>
        /// Forwards the given count unchanged as a 32-bit int.
        /// </summary>
        protected void UpdateSenderFps(int framecount)
        {
            __Internal.UpdateSenderFps(__Instance, framecount);
        }

        protected void OpenFrameSync(string SenderName)
        {
            __Internal.OpenFrameSync(__Instance, SenderName);
        }

        protected void StartCounter()
        {
            __Internal.StartCounter(__Instance);
        }

        /// <summary>
        /// Each read is a native call, so two reads in a row can return different values if native
        /// state changes between them.
        /// </summary>
        public bool IsFrameCountEnabled
        {
            get
            {
                return __Internal.IsFrameCountEnabled(__Instance);
            }
        }

        public bool IsFrameNew
        {
            get
            {
                return __Internal.IsFrameNew(__Instance);
            }
        }

        /// <summary>
        /// Returned as the native double with no rounding or conversion.
        /// </summary>
        public double SenderFps
        {
            get
            {
                return __Internal.GetSenderFps(__Instance);
            }
        }

        public int SenderFrame
        {
            get
            {
                return __Internal.GetSenderFrame(__Instance);
            }
        }

        /// <summary>
        /// Distinct from IsFrameNew above: each property is bound to its own native entry point.
        /// </summary>
        public bool NewFrame
        {
            get
            {
                return __Internal.GetNewFrame(__Instance);
            }
        }

        /// <summary>
        /// Protected, like Counter below, so only subclasses can read it; each read calls native
        /// code.
        /// </summary>
        protected double RefreshRate
        {
            get
            {
                return __Internal.GetRefreshRate(__Instance);
            }
        }

        protected double Counter
        {
            get
            {
                return __Internal.GetCounter(__Instance);
            }
        }
    }
}
