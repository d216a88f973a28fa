/*
 * Wraps one native spoutDX object from the SpoutDX library, held in unmanaged memory, so managed
 * code can run a DirectX 11 sender or receiver, share textures or pixel buffers, and query
 * senders, adapters and shared memory buffers. Each method and property forwards to a static
 * extern in the nested __Internal struct, passing __Instance as the native object. On the way in,
 * wrapper arguments become raw addresses. On the way out, raw addresses become wrappers. A static
 * map from native address to wrapper lets an address resolve to a wrapper created earlier. The
 * public constructors allocate and register native memory, and Dispose or the finalizer later
 * unregisters, destroys and frees it, leaving __Instance at zero.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    /// <summary>
    /// A wrapper either owns its native block, which it allocated itself and will free, or only
    /// points at memory allocated by someone else, which it never frees.
    /// </summary>
    public unsafe class SpoutDX : IDisposable
    {
        /// <summary>
        /// Assembly-qualified name of the custom marshaler named by every string parameter in
        /// __Internal, so managed strings reach the native side as UTF-8 bytes.
        /// </summary>
        private const string Utf8Marshaller = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=0.10.6.0, Culture=neutral, PublicKeyToken=null";

        /// <summary>
        /// Set only by the constructors that allocate the block. Dispose reads it to decide whether
        /// to free the memory, and the public Dispose and the finalizer also pass it as the flag
        /// that runs the native destructor.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Address of the native object. It is zero when a null pointer was wrapped or after
        /// disposal, and every forwarded call then passes zero as the native object.
        /// </summary>
        public nint __Instance { get; protected set; }

        /// <summary>
        /// Thread-safe map from native address to the wrapper made for it, so __GetOrCreateInstance
        /// can hand back a wrapper seen before. Owning constructors add entries, callers can add
        /// them on request, and Dispose removes them.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<nint, SpoutDX> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<nint, SpoutDX>();

        /// <summary>
        /// Wraps an existing native address as it stands. The memory is neither copied, nor owned,
        /// nor registered in the map.
        /// </summary>
        internal static SpoutDX __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new SpoutDX(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Resolves a native address to a wrapper. Zero gives null, a registered address gives its
        /// stored wrapper, and any other address gives a new non-owning wrapper.
        /// </summary>
        internal static SpoutDX __GetOrCreateInstance(nint native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            // Without saveInstance the new wrapper stays out of the map, so a later lookup of the
            // same unregistered address builds yet another wrapper.
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        /// <summary>
        /// Builds an owning wrapper from a struct value by way of the private constructor, which
        /// copies the value into fresh unmanaged memory.
        /// </summary>
        internal static SpoutDX __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new SpoutDX(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof(__Internal), fixed at 1856 bytes by the StructLayout, and copies the
        /// struct bit for bit. No native constructor runs on the copy, and the caller becomes
        /// responsible for the block.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor with the fresh copy, then marks it owned and registers
        /// it, so Dispose later frees the copy.
        /// </summary>
        private SpoutDX(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Non-owning wrapper around memory allocated elsewhere, and a null pointer leaves
        /// __Instance at zero. Because it stays unowned, disposing it only removes any map entry
        /// and clears __Instance.
        /// </summary>
        protected SpoutDX(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// Allocates 1856 uninitialised bytes, marks them owned and registers the address. Only
        /// then does it run the native default constructor in place, so the fields start as that
        /// constructor sets them.
        /// </summary>
        public SpoutDX()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Must follow the allocation, because the native constructor fills the block at
            // __Instance rather than allocating its own.
            __Internal.ctor(__Instance);
        }

        /// <summary>
        /// Allocates a new owned block and copies the source's 1856 native bytes straight across.
        /// Pointer members such as the device, context and texture addresses therefore hold the
        /// same values in both objects.
        /// </summary>
        public SpoutDX(SpoutDX _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *(__Internal*)__Instance = *(__Internal*)_0.__Instance;
        }

        /// <summary>
        /// Runs only if Dispose was never called. It passes the ownership flag as the destructor
        /// flag, so an owned native object is still destroyed and freed.
        /// </summary>
        ~SpoutDX()
        {
            Dispose(false, __ownsNativeInstance);
        }

        /// <summary>
        /// Destroys and frees an owned native object at once. Suppressing finalization keeps the
        /// finalizer from doing the same work a second time.
        /// </summary>
        public void Dispose()
        {
            Dispose(true, __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The steps run in a fixed order. The map entry goes first, so later lookups of this
        /// address no longer return this wrapper. The native destructor runs while the memory is
        /// still valid, and the block is freed last. Zeroing __Instance makes any second call
        /// return at once. The method is virtual so subclasses can extend the teardown.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // Either this wrapper was already disposed or it wraps a null pointer, so there is
            // nothing to release.
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            // The disposing flag is not consulted. Only callNativeDtor decides whether the native
            // destructor runs, and both callers pass the ownership flag.
            if (callNativeDtor)
                __Internal.dtor(__Instance);
            // A non-owning wrapper skips this step, since it did not allocate the block.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// The device goes in as its raw native address, with a null wrapper sent as zero. The
        /// wrapper object itself is not kept.
        /// </summary>
        public bool OpenDirectX11(ID3D11Device pDevice)
        {
            var __arg0 = pDevice is null ? IntPtr.Zero : pDevice.__Instance;
            return __Internal.OpenDirectX11(__Instance, __arg0);
        }

        /// <summary>
        /// Takes no arguments beyond the native object, and the native side reports nothing back.
        /// </summary>
        public void CloseDirectX11()
        {
            __Internal.CloseDirectX11(__Instance);
        }

        /// <summary>
        /// The name is converted to UTF-8 by the custom marshaler for the length of the call, and
        /// the native bool comes back as one byte.
        /// </summary>
        public bool SetSenderName(string sendername)
        {
            return __Internal.SetSenderName(__Instance, sendername);
        }

        public void ReleaseSender()
        {
            __Internal.ReleaseSender(__Instance);
        }

        /// <summary>
        /// Whole-texture overload. A null wrapper is sent as a zero pointer.
        /// </summary>
        public bool SendTexture(ID3D11Texture2D pTexture)
        {
            var __arg0 = pTexture is null ? IntPtr.Zero : pTexture.__Instance;
            return __Internal.SendTexture(__Instance, __arg0);
        }

        /// <summary>
        /// Region overload. The offsets and size pass through unchecked as unsigned 32-bit values,
        /// so the native side alone decides how a region beyond the texture is handled.
        /// </summary>
        public bool SendTexture(ID3D11Texture2D pTexture, uint xoffset, uint yoffset, uint width, uint height)
        {
            var __arg0 = pTexture is null ? IntPtr.Zero : pTexture.__Instance;
            return __Internal.SendTexture(__Instance, __arg0, xoffset, yoffset, width, height);
        }

        /// <summary>
        /// Only the raw pointer travels with width and height, and no length is checked here. The
        /// caller must supply a buffer large enough for what the native code reads at those
        /// dimensions.
        /// </summary>
        public bool SendImage(byte* pData, uint width, uint height)
        {
            return __Internal.SendImage(__Instance, pData, width, height);
        }

        /// <summary>
        /// The name is sent as UTF-8. The native call returns nothing, so this wrapper cannot
        /// report whether the name was accepted.
        /// </summary>
        public void SetReceiverName(string sendername)
        {
            __Internal.SetReceiverName(__Instance, sendername);
        }

        public void ReleaseReceiver()
        {
            __Internal.ReleaseReceiver(__Instance);
        }

        /// <summary>
        /// Overload with no texture argument. Its result comes straight from the native call.
        /// </summary>
        public bool ReceiveTexture()
        {
            return __Internal.ReceiveTexture(__Instance);
        }

        /// <summary>
        /// The native parameter is a pointer to a texture pointer. The wrapper's address is
        /// therefore copied into the local __arg0, and the address of that local is passed. The
        /// local exists only for the duration of this call.
        /// </summary>
        public bool ReceiveTexture(ID3D11Texture2D ppTexture)
        {
            var __arg0 = ppTexture is null ? IntPtr.Zero : ppTexture.__Instance;
            var __arg0Ref = new IntPtr(&__arg0);
            return __Internal.ReceiveTexture(__Instance, __arg0Ref);
        }

        /// <summary>
        /// As with SendImage, the caller owns pixels and must size it for width and height. The two
        /// flags pass through unchanged.
        /// </summary>
        public bool ReceiveImage(byte* pixels, uint width, uint height, bool bRGB, bool bInvert)
        {
            return __Internal.ReceiveImage(__Instance, pixels, width, height, bRGB, bInvert);
        }

        public void SelectSender()
        {
            __Internal.SelectSender(__Instance);
        }

        /// <summary>
        /// fps is passed unchanged, with no range check here for zero or negative values.
        /// </summary>
        public void HoldFps(int fps)
        {
            __Internal.HoldFps(__Instance, fps);
        }

        public void DisableFrameCount()
        {
            __Internal.DisableFrameCount(__Instance);
        }

        public void SetFrameSync(string SenderName)
        {
            __Internal.SetFrameSync(__Instance, SenderName);
        }

        /// <summary>
        /// dwTimeout is an unsigned 32-bit value passed through unchanged.
        /// </summary>
        public bool WaitFrameSync(string SenderName, uint dwTimeout)
        {
            return __Internal.WaitFrameSync(__Instance, SenderName, dwTimeout);
        }

        /// <summary>
        /// sendername is a buffer owned by the caller, and MaxSize is passed as its capacity.
        /// Nothing here checks that the two agree.
        /// </summary>
        public bool GetSender(int index, sbyte* sendername, int MaxSize)
        {
            return __Internal.GetSender(__Instance, index, sendername, MaxSize);
        }

        /// <summary>
        /// Only the buffer pointer is passed, with no capacity argument. The caller's buffer must
        /// be large enough for whatever the native side writes.
        /// </summary>
        public bool GetActiveSender(sbyte* sendername)
        {
            return __Internal.GetActiveSender(__Instance, sendername);
        }

        public bool SetActiveSender(string sendername)
        {
            return __Internal.SetActiveSender(__Instance, sendername);
        }

        /// <summary>
        /// Same pattern as GetSender: the caller owns the buffer and passes its capacity as
        /// maxchars.
        /// </summary>
        public bool GetAdapterName(int index, sbyte* adaptername, int maxchars)
        {
            return __Internal.GetAdapterName(__Instance, index, adaptername, maxchars);
        }

        /// <summary>
        /// The two buffers share one capacity value, maxchars, so each must hold at least that many
        /// characters.
        /// </summary>
        public bool GetAdapterInfo(sbyte* renderdescription, sbyte* displaydescription, int maxchars)
        {
            return __Internal.GetAdapterInfo(__Instance, renderdescription, displaydescription, maxchars);
        }

        public bool SetAdapter(int index)
        {
            return __Internal.SetAdapter(__Instance, index);
        }

        /// <summary>
        /// Returns an int straight from native code, while the adapter name goes to the
        /// caller-owned buffer bounded by maxchars.
        /// </summary>
        public int GetSenderAdapter(string sendername, sbyte* adaptername, int maxchars)
        {
            return __Internal.GetSenderAdapter(__Instance, sendername, adaptername, maxchars);
        }

        public void CheckSenderFormat(string sendername)
        {
            __Internal.CheckSenderFormat(__Instance, sendername);
        }

        /// <summary>
        /// Both name and data go through the UTF-8 marshaler, but length is passed separately and
        /// is not computed from data here. With non-ASCII text the UTF-8 byte count can exceed
        /// data.Length: "é" has Length 1 but encodes to 2 bytes.
        /// </summary>
        public bool WriteMemoryBuffer(string name, string data, int length)
        {
            return __Internal.WriteMemoryBuffer(__Instance, name, data, length);
        }

        /// <summary>
        /// The native side reads into the caller's buffer, with maxlength passed as its capacity.
        /// The int result comes straight back from the native call.
        /// </summary>
        public int ReadMemoryBuffer(string name, sbyte* data, int maxlength)
        {
            return __Internal.ReadMemoryBuffer(__Instance, name, data, maxlength);
        }

        /// <summary>
        /// The name is sent as UTF-8, and length is passed unchanged, with no check for zero or
        /// negative values here.
        /// </summary>
        public bool CreateMemoryBuffer(string name, int length)
        {
            return __Internal.CreateMemoryBuffer(__Instance, name, length);
        }

        public bool DeleteMemoryBuffer()
        {
            return __Internal.DeleteMemoryBuffer(__Instance);
        }

        /// <summary>
        /// The name is sent as UTF-8, and the int size comes straight from native code.
        /// </summary>
        public int GetMemoryBufferSize(string name)
        {
            return __Internal.GetMemoryBufferSize(__Instance, name);
        }

        /// <summary>
        /// Protected forwarders, available to subclasses. The format is a 32-bit value passed
        /// through unchanged.
        /// </summary>
        protected bool CheckSender(uint width, uint height, uint dwFormat)
        {
            return __Internal.CheckSender(__Instance, width, height, dwFormat);
        }

        /// <summary>
        /// The returned native texture address is turned into an ID3D11Texture2D wrapper by that
        /// type's lookup, with saveInstance false. dxShareHandle goes in as a raw handle value.
        /// </summary>
        protected ID3D11Texture2D CheckSenderTexture(sbyte* sendername, nint dxShareHandle)
        {
            var __ret = __Internal.CheckSenderTexture(__Instance, sendername, dxShareHandle);
            return ID3D11Texture2D.__GetOrCreateInstance(__ret, false, false);
        }

        protected bool ReceiveSenderData()
        {
            return __Internal.ReceiveSenderData(__Instance);
        }

        /// <summary>
        /// The name is sent as UTF-8, and the size and format pass through unchanged.
        /// </summary>
        protected void CreateReceiver(string sendername, uint width, uint height, uint dwFormat)
        {
            __Internal.CreateReceiver(__Instance, sendername, width, height, dwFormat);
        }

        /// <summary>
        /// A null staging wrapper is sent as zero. destpixels is owned by the caller and must be
        /// large enough for width by height as the native code writes it.
        /// </summary>
        protected bool ReadPixelData(ID3D11Texture2D pStagingSource, byte* destpixels, uint width, uint height, bool bRGB, bool bInvert, bool bSwap)
        {
            var __arg0 = pStagingSource is null ? IntPtr.Zero : pStagingSource.__Instance;
            return __Internal.ReadPixelData(__Instance, __arg0, destpixels, width, height, bRGB, bInvert, bSwap);
        }

        protected bool CheckStagingTextures(uint width, uint height, uint dwFormat)
        {
            return __Internal.CheckStagingTextures(__Instance, width, height, dwFormat);
        }

        protected bool CheckTexture(uint width, uint height, uint dwFormat)
        {
            return __Internal.CheckTexture(__Instance, width, height, dwFormat);
        }

        protected void SelectSenderPanel()
        {
            __Internal.SelectSenderPanel(__Instance);
        }

        /// <summary>
        /// The caller-owned buffer and its capacity are passed as they stand.
        /// </summary>
        protected bool CheckSpoutPanel(sbyte* sendername, int maxchars)
        {
            return __Internal.CheckSpoutPanel(__Instance, sendername, maxchars);
        }

        /// <summary>
        /// Each read asks native code for the current device address and resolves it through
        /// ID3D11Device.__GetOrCreateInstance without registering it.
        /// </summary>
        public ID3D11Device DX11Device
        {
            get
            {
                var __ret = __Internal.GetDX11Device(__Instance);
                return ID3D11Device.__GetOrCreateInstance(__ret, false, false);
            }
        }

        /// <summary>
        /// Same pattern as DX11Device: the context address is fetched on every read and resolved
        /// without registration.
        /// </summary>
        public ID3D11DeviceContext DX11Context
        {
            get
            {
                var __ret = __Internal.GetDX11Context(__Instance);
                return ID3D11DeviceContext.__GetOrCreateInstance(__ret, false, false);
            }
        }

        public bool IsClassDevice
        {
            get
            {
                return __Internal.IsClassDevice(__Instance);
            }
        }

        /// <summary>
        /// The getter decodes the returned character pointer as UTF-8 into a new managed string on
        /// every read. The setter forwards to the native SetSenderName and drops its bool result,
        /// so a rejected name goes unreported.
        /// </summary>
        public string SenderName
        {
            get
            {
                var __ret = __Internal.GetSenderName(__Instance);
                return CppSharp.Runtime.MarshalUtil.GetString(System.Text.Encoding.UTF8, __ret);
            }
            set
            {
                __Internal.SetSenderName(__Instance, value);
            }
        }

        /// <summary>
        /// Read-only view of a native bool, fetched on each access.
        /// </summary>
        public bool SendBackBuffer
        {
            get
            {
                return __Internal.SendBackBuffer(__Instance);
            }
        }

        public bool IsInitialized
        {
            get
            {
                return __Internal.IsInitialized(__Instance);
            }
        }

        /// <summary>
        /// Decoded from UTF-8 on each read, in the same way as the SenderName getter.
        /// </summary>
        public string Name
        {
            get
            {
                var __ret = __Internal.GetName(__Instance);
                return CppSharp.Runtime.MarshalUtil.GetString(System.Text.Encoding.UTF8, __ret);
            }
        }

        /// <summary>
        /// Width and Height are unsigned 32-bit values read from native code on every access, with
        /// nothing cached here.
        /// </summary>
        public uint Width
        {
            get
            {
                return __Internal.GetWidth(__Instance);
            }
        }

        public uint Height
        {
            get
            {
                return __Internal.GetHeight(__Instance);
            }
        }

        /// <summary>
        /// Returned as a double straight from native code.
        /// </summary>
        public double Fps
        {
            get
            {
                return __Internal.GetFps(__Instance);
            }
        }

        /// <summary>
        /// Frame count as a signed 32-bit value from native code.
        /// </summary>
        public int Frame
        {
            get
            {
                return __Internal.GetFrame(__Instance);
            }
        }

        public bool IsUpdated
        {
            get
            {
                return __Internal.IsUpdated(__Instance);
            }
        }

        public bool IsConnected
        {
            get
            {
                return __Internal.IsConnected(__Instance);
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
        /// Resolved to a wrapper through ID3D11Texture2D.__GetOrCreateInstance with saveInstance
        /// false, so it yields null when the native address is zero.
        /// </summary>
        public ID3D11Texture2D SenderTexture
        {
            get
            {
                var __ret = __Internal.GetSenderTexture(__Instance);
                return ID3D11Texture2D.__GetOrCreateInstance(__ret, false, false);
            }
        }

        /// <summary>
        /// Raw handle value, returned as it stands without any wrapper.
        /// </summary>
        public nint SenderHandle
        {
            get
            {
                return __Internal.GetSenderHandle(__Instance);
            }
        }

        /// <summary>
        /// SenderWidth and SenderHeight come from native code on every read, separately from Width
        /// and Height.
        /// </summary>
        public uint SenderWidth
        {
            get
            {
                return __Internal.GetSenderWidth(__Instance);
            }
        }

        public uint SenderHeight
        {
            get
            {
                return __Internal.GetSenderHeight(__Instance);
            }
        }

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

        public bool IsFrameCountEnabled
        {
            get
            {
                return __Internal.IsFrameCountEnabled(__Instance);
            }
        }

        /// <summary>
        /// Current count straight from native code. Pair it with GetSender, whose index argument
        /// picks one entry.
        /// </summary>
        public int SenderCount
        {
            get
            {
                return __Internal.GetSenderCount(__Instance);
            }
        }

        /// <summary>
        /// The setter passes the value through unchanged, with no range check here.
        /// </summary>
        public int MaxSenders
        {
            get
            {
                return __Internal.GetMaxSenders(__Instance);
            }
            set
            {
                __Internal.SetMaxSenders(__Instance, value);
            }
        }

        public int NumAdapters
        {
            get
            {
                return __Internal.GetNumAdapters(__Instance);
            }
        }

        /// <summary>
        /// The setter calls the same native SetAdapter as the SetAdapter method but throws away its
        /// bool result. Use the method where that result matters.
        /// </summary>
        public int Adapter
        {
            get
            {
                return __Internal.GetAdapter(__Instance);
            }
            set
            {
                __Internal.SetAdapter(__Instance, value);
            }
        }

        /// <summary>
        /// Both directions forward to native code, with the bool passed through on set.
        /// </summary>
        public bool AdapterAuto
        {
            get
            {
                return __Internal.GetAdapterAuto(__Instance);
            }
            set
            {
                __Internal.SetAdapterAuto(__Instance, value);
            }
        }

        public bool DX9
        {
            get
            {
                return __Internal.GetDX9(__Instance);
            }
        }

        public bool MemoryShareMode
        {
            get
            {
                return __Internal.GetMemoryShareMode(__Instance);
            }
        }

        /// <summary>
        /// Mirrors the native object's memory layout field by field. Size = 1856 fixes
        /// sizeof(__Internal), which the constructors use to allocate, so field order and size must
        /// match the native class. The nested __Internal structs of the other types are embedded by
        /// value.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 1856)]
        public unsafe struct __Internal
        {
            internal SpoutSenderNames.__Internal sendernames;
            internal SpoutFrameCount.__Internal frame;
            internal SpoutDirectX.__Internal spoutdx;
            internal SpoutCopy.__Internal spoutcopy;
            /// <summary>
            /// Single-byte fields that hold native bool values.
            /// </summary>
            internal byte m_bMirror;
            internal byte m_bSwapRB;
            /// <summary>
            /// The nint fields hold native pointers and match the platform pointer width.
            /// </summary>
            internal nint m_pd3dDevice;
            internal nint m_pImmediateContext;
            internal nint m_pSharedTexture;
            internal nint m_pTexture;
            /// <summary>
            /// Two 64-bit slots stored inline as a fixed long array.
            /// </summary>
            internal fixed long m_pStaging[2];
            internal int m_Index;
            internal int m_NextIndex;
            internal nint m_dxShareHandle;
            internal uint m_dwFormat;
            internal SharedTextureInfo.__Internal m_SenderInfo;
            /// <summary>
            /// Two 256-byte inline character arrays. The struct carries the name storage itself,
            /// not pointers to it.
            /// </summary>
            internal fixed sbyte m_SenderNameSetup[256];
            internal fixed sbyte m_SenderName[256];
            internal uint m_Width;
            internal uint m_Height;
            internal byte m_bUpdated;
            internal byte m_bConnected;
            internal byte m_bSpoutInitialized;
            internal byte m_bSpoutPanelOpened;
            internal byte m_bSpoutPanelActive;
            internal byte m_bClassDevice;
            internal byte m_bAdapt;
            internal byte m_bMemoryShare;
            /// <summary>
            /// Embedded by value, so its size counts toward the fixed 1856 bytes.
            /// </summary>
            internal SHELLEXECUTEINFOA.__Internal m_ShExecInfo;
            internal SpoutSharedMemory.__Internal memorybuffer;

            /// <summary>
            /// Each extern takes the native object address first, in the position of the C++ this
            /// pointer, and binds by exported symbol name with cdecl. SuppressUnmanagedCodeSecurity
            /// skips the per-call security stack walk on runtimes that perform it. This one runs
            /// the default constructor in place on memory the caller allocated.
            /// </summary>
            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "??0spoutDX@@QEAA@XZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern nint ctor(nint __instance);

            /// <summary>
            /// Takes the target address and the address of the source object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "??0spoutDX@@QEAA@AEBV0@@Z", CallingConvention = CallingConvention.Cdecl)]
            internal static extern nint cctor(nint __instance, nint _0);

            /// <summary>
            /// Destructor entry point, called by Dispose only when callNativeDtor is true, before
            /// the memory is freed.
            /// </summary>
            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "??1spoutDX@@QEAA@XZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void dtor(nint __instance);

            /// <summary>
            /// The [return: MarshalAs(I1)] attribute reads the native one-byte bool. Without it,
            /// default marshaling would treat the return as a 4-byte Win32 BOOL.
            /// </summary>
            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?OpenDirectX11@spoutDX@@QEAA_NPEAUID3D11Device@@@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool OpenDirectX11(nint __instance, nint pDevice);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?CloseDirectX11@spoutDX@@QEAAXXZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void CloseDirectX11(nint __instance);

            /// <summary>
            /// The string parameter carries the custom marshaler named by Utf8Marshaller.
            /// </summary>
            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?SetSenderName@spoutDX@@QEAA_NPEBD@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool SetSenderName(nint __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = Utf8Marshaller)] string sendername);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?ReleaseSender@spoutDX@@QEAAXXZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void ReleaseSender(nint __instance);

            /// <summary>
            /// The two SendTexture externs share a managed name but bind to different exported
            /// entry points.
            /// </summary>
            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?SendTexture@spoutDX@@QEAA_NPEAUID3D11Texture2D@@@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool SendTexture(nint __instance, nint pTexture);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?SendTexture@spoutDX@@QEAA_NPEAUID3D11Texture2D@@IIII@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool SendTexture(nint __instance, nint pTexture, uint xoffset, uint yoffset, uint width, uint height);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?SendImage@spoutDX@@QEAA_NPEAEII@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool SendImage(nint __instance, byte* pData, uint width, uint height);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?SetReceiverName@spoutDX@@QEAAXPEBD@Z", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void SetReceiverName(nint __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = Utf8Marshaller)] string sendername);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?ReleaseReceiver@spoutDX@@QEAAXXZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void ReleaseReceiver(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?ReceiveTexture@spoutDX@@QEAA_NXZ", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool ReceiveTexture(nint __instance);

            /// <summary>
            /// ppTexture receives the address of a pointer, built by the matching ReceiveTexture
            /// wrapper.
            /// </summary>
            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?ReceiveTexture@spoutDX@@QEAA_NPEAPEAUID3D11Texture2D@@@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool ReceiveTexture(nint __instance, nint ppTexture);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?ReceiveImage@spoutDX@@QEAA_NPEAEII_N1@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool ReceiveImage(nint __instance, byte* pixels, uint width, uint height, bool bRGB, bool bInvert);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?SelectSender@spoutDX@@QEAAXXZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void SelectSender(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?HoldFps@spoutDX@@QEAAXH@Z", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void HoldFps(nint __instance, int fps);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?DisableFrameCount@spoutDX@@QEAAXXZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void DisableFrameCount(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?SetFrameSync@spoutDX@@QEAAXPEBD@Z", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void SetFrameSync(nint __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = Utf8Marshaller)] string SenderName);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?WaitFrameSync@spoutDX@@QEAA_NPEBDK@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool WaitFrameSync(nint __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = Utf8Marshaller)] string SenderName, uint dwTimeout);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetSender@spoutDX@@QEAA_NHPEADH@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool GetSender(nint __instance, int index, sbyte* sendername, int MaxSize);

            /// <summary>
            /// Takes the sender name plus four pointers for width, height, share handle and format.
            /// </summary>
            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetSenderInfo@spoutDX@@QEAA_NPEBDAEAI1AEAPEAXAEAK@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool GetSenderInfo(nint __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = Utf8Marshaller)] string sendername, uint* width, uint* height, nint* dxShareHandle, uint* dwFormat);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetActiveSender@spoutDX@@QEAA_NPEAD@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool GetActiveSender(nint __instance, sbyte* sendername);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?SetActiveSender@spoutDX@@QEAA_NPEBD@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool SetActiveSender(nint __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = Utf8Marshaller)] string sendername);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetAdapterName@spoutDX@@QEAA_NHPEADH@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool GetAdapterName(nint __instance, int index, sbyte* adaptername, int maxchars);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetAdapterInfo@spoutDX@@QEAA_NPEAD0H@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool GetAdapterInfo(nint __instance, sbyte* renderdescription, sbyte* displaydescription, int maxchars);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?SetAdapter@spoutDX@@QEAA_NH@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool SetAdapter(nint __instance, int index);

            /// <summary>
            /// Returns an int and also takes a caller buffer bounded by maxchars.
            /// </summary>
            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetSenderAdapter@spoutDX@@QEAAHPEBDPEADH@Z", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int GetSenderAdapter(nint __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = Utf8Marshaller)] string sendername, sbyte* adaptername, int maxchars);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?CheckSenderFormat@spoutDX@@QEAAXPEBD@Z", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void CheckSenderFormat(nint __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = Utf8Marshaller)] string sendername);

            /// <summary>
            /// The name and the data each pass through the UTF-8 marshaler, and length is sent as
            /// its own argument.
            /// </summary>
            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?WriteMemoryBuffer@spoutDX@@QEAA_NPEBD0H@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool WriteMemoryBuffer(nint __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = Utf8Marshaller)] string name, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = Utf8Marshaller)] string data, int length);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?ReadMemoryBuffer@spoutDX@@QEAAHPEBDPEADH@Z", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int ReadMemoryBuffer(nint __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = Utf8Marshaller)] string name, sbyte* data, int maxlength);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?CreateMemoryBuffer@spoutDX@@QEAA_NPEBDH@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool CreateMemoryBuffer(nint __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = Utf8Marshaller)] string name, int length);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?DeleteMemoryBuffer@spoutDX@@QEAA_NXZ", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool DeleteMemoryBuffer(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetMemoryBufferSize@spoutDX@@QEAAHPEBD@Z", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int GetMemoryBufferSize(nint __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = Utf8Marshaller)] string name);

            /// <summary>
            /// The externs from here through CheckSpoutPanel back the protected wrapper methods.
            /// </summary>
            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?CheckSender@spoutDX@@IEAA_NIIK@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool CheckSender(nint __instance, uint width, uint height, uint dwFormat);

            /// <summary>
            /// Returns a raw texture address that the wrapper resolves to an ID3D11Texture2D.
            /// </summary>
            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?CheckSenderTexture@spoutDX@@IEAAPEAUID3D11Texture2D@@PEADPEAX@Z", CallingConvention = CallingConvention.Cdecl)]
            internal static extern nint CheckSenderTexture(nint __instance, sbyte* sendername, nint dxShareHandle);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?ReceiveSenderData@spoutDX@@IEAA_NXZ", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool ReceiveSenderData(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?CreateReceiver@spoutDX@@IEAAXPEBDIIK@Z", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void CreateReceiver(nint __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = Utf8Marshaller)] string sendername, uint width, uint height, uint dwFormat);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?ReadPixelData@spoutDX@@IEAA_NPEAUID3D11Texture2D@@PEAEII_N22@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool ReadPixelData(nint __instance, nint pStagingSource, byte* destpixels, uint width, uint height, bool bRGB, bool bInvert, bool bSwap);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?CheckStagingTextures@spoutDX@@IEAA_NIIK@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool CheckStagingTextures(nint __instance, uint width, uint height, uint dwFormat);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?CheckTexture@spoutDX@@IEAA_NIIK@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool CheckTexture(nint __instance, uint width, uint height, uint dwFormat);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?SelectSenderPanel@spoutDX@@IEAAXXZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void SelectSenderPanel(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?CheckSpoutPanel@spoutDX@@IEAA_NPEADH@Z", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool CheckSpoutPanel(nint __instance, sbyte* sendername, int maxchars);

            /// <summary>
            /// The externs from here to the end back the properties, each returning a raw value
            /// that the getter converts or passes on.
            /// </summary>
            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetDX11Device@spoutDX@@QEAAPEAUID3D11Device@@XZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern nint GetDX11Device(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetDX11Context@spoutDX@@QEAAPEAUID3D11DeviceContext@@XZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern nint GetDX11Context(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?IsClassDevice@spoutDX@@QEAA_NXZ", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool IsClassDevice(nint __instance);

            /// <summary>
            /// Returns a raw character pointer that the SenderName getter decodes as UTF-8.
            /// </summary>
            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetSenderName@spoutDX@@QEAAPEBDXZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern nint GetSenderName(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?SendBackBuffer@spoutDX@@QEAA_NXZ", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool SendBackBuffer(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?IsInitialized@spoutDX@@QEAA_NXZ", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool IsInitialized(nint __instance);

            /// <summary>
            /// Returns a raw character pointer that the Name getter decodes in the same way.
            /// </summary>
            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetName@spoutDX@@QEAAPEBDXZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern nint GetName(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetWidth@spoutDX@@QEAAIXZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint GetWidth(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetHeight@spoutDX@@QEAAIXZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint GetHeight(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetFps@spoutDX@@QEAANXZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern double GetFps(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetFrame@spoutDX@@QEAAJXZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int GetFrame(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?IsUpdated@spoutDX@@QEAA_NXZ", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool IsUpdated(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?IsConnected@spoutDX@@QEAA_NXZ", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool IsConnected(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?IsFrameNew@spoutDX@@QEAA_NXZ", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool IsFrameNew(nint __instance);

            /// <summary>
            /// Returns a raw texture address that the SenderTexture getter resolves.
            /// </summary>
            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetSenderTexture@spoutDX@@QEAAPEAUID3D11Texture2D@@XZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern nint GetSenderTexture(nint __instance);

            /// <summary>
            /// Returns a raw handle that SenderHandle exposes without conversion.
            /// </summary>
            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetSenderHandle@spoutDX@@QEAAPEAXXZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern nint GetSenderHandle(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetSenderWidth@spoutDX@@QEAAIXZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint GetSenderWidth(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetSenderHeight@spoutDX@@QEAAIXZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint GetSenderHeight(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetSenderFps@spoutDX@@QEAANXZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern double GetSenderFps(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetSenderFrame@spoutDX@@QEAAJXZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int GetSenderFrame(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?IsFrameCountEnabled@spoutDX@@QEAA_NXZ", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool IsFrameCountEnabled(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetSenderCount@spoutDX@@QEAAHXZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int GetSenderCount(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetMaxSenders@spoutDX@@QEAAHXZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int GetMaxSenders(nint __instance);

            /// <summary>
            /// Backs the MaxSenders setter, passing the value unchanged.
            /// </summary>
            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?SetMaxSenders@spoutDX@@QEAAXH@Z", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void SetMaxSenders(nint __instance, int maxSenders);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetNumAdapters@spoutDX@@QEAAHXZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int GetNumAdapters(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetAdapter@spoutDX@@QEAAHXZ", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int GetAdapter(nint __instance);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetAdapterAuto@spoutDX@@QEAA_NXZ", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool GetAdapterAuto(nint __instance);

            /// <summary>
            /// Backs the AdapterAuto setter.
            /// </summary>
            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?SetAdapterAuto@spoutDX@@QEAAX_N@Z", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void SetAdapterAuto(nint __instance, bool bAuto);

            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetDX9@spoutDX@@QEAA_NXZ", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool GetDX9(nint __instance);

            /// <summary>
            /// Backs the read-only MemoryShareMode property.
            /// </summary>
            [SuppressUnmanagedCodeSecurity, DllImport("SpoutDX", EntryPoint = "?GetMemoryShareMode@spoutDX@@QEAA_NXZ", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool GetMemoryShareMode(nint __instance);
        }
    }
}
