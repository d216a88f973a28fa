/*
 * Exposes the native spoutGL C++ object to .NET, with every public and protected member forwarding
 * to a cdecl export of the native Spout library and passing __Instance as the this pointer. The
 * public constructors allocate a block the size of the nested __Internal struct and run the native
 * constructor or copy constructor in it. They register the wrapper in NativeToManagedMap and
 * replace the object's vtable pointer with a one-slot managed table whose destructor slot calls
 * back into _dtorDelegateHook. Wrappers over existing native pointers come from __CreateInstance
 * or __GetOrCreateInstance, and are added to the map only on request. Dispose is reached from user
 * code, from the finalizer, or from native code calling the destructor through that slot. It
 * restores the native vtable pointer, runs the native destructor when asked, frees owned memory
 * and zeroes __Instance.
 */
namespace SpoutDX
{
    using __CallingConvention = System.Runtime.InteropServices.CallingConvention;
    using __DllImport = System.Runtime.InteropServices.DllImportAttribute;
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    /// <remarks>
    /// SpoutGL DirectX interop
    /// </remarks>
    public unsafe class SpoutGL : IDisposable
    {
        /// <summary>
        /// Sequential layout with an explicit Size fixes sizeof(__Internal), which the constructors
        /// and __CopyValue pass to AllocHGlobal. Offsets follow declaration order, and native code
        /// reads and writes this same memory. Fields must therefore stay in order and keep their
        /// sizes: reordering, inserting or resizing one silently shifts every field after it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 1696)]
        public struct __Internal
        {
            /// <summary>
            /// First word of the object. It holds the native vtable pointer.
            /// VTableLoader.SetupVTables overwrites it with a managed one-slot table, and Dispose
            /// writes the saved native value back before destruction.
            /// </summary>
            internal global::System.IntPtr vfptr_spoutGL;
            /// <summary>
            /// Other wrapped classes are embedded by value as their own __Internal structs, so
            /// their sizes count toward this layout and a change in any of them moves every later
            /// offset.
            /// </summary>
            internal global::SpoutDX.SpoutDirectX.__Internal spoutdx;
            internal global::SpoutDX.SpoutCopy.__Internal spoutcopy;
            internal global::SpoutDX.SpoutSenderNames.__Internal sendernames;
            internal global::SpoutDX.SpoutFrameCount.__Internal frame;
            internal global::SpoutDX.SpoutSharedMemory.__Internal memoryshare;
            /// <summary>
            /// Fixed buffers sit inline in the struct. m_pbo holds four 32-bit values, and
            /// m_pStaging below holds two 64-bit slots stored as long rather than as typed
            /// pointers.
            /// </summary>
            internal fixed uint m_pbo[4];
            internal int PboIndex;
            internal int NextPboIndex;
            internal int m_nBuffers;
            internal fixed long m_pStaging[2];
            internal int m_Index;
            internal int m_NextIndex;
            /// <summary>
            /// Two inline 256-byte character arrays take up that space inside the struct itself;
            /// they are not pointers to strings stored elsewhere.
            /// </summary>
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
            /// Flags are held as single bytes rather than C# bool, so the struct stays a plain
            /// byte-for-byte image of native memory. This run of one-byte fields also decides where
            /// padding falls before the next wider field.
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
            /// <summary>
            /// Another struct embedded by value; its layout adds to the total and fixes the offset
            /// of m_caps that follows.
            /// </summary>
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
            /// SuppressUnmanagedCodeSecurity skips the runtime's security stack walk on each call.
            /// ctor runs the native default constructor in the memory at __instance, which the
            /// caller must already have allocated with sizeof(__Internal) bytes. The returned
            /// pointer is ignored by the constructors shown.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="??0spoutGL@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Runs the native copy constructor into uninitialised memory at __instance, reading
            /// from the object at _0. __CopyValue and the public copy constructor both allocate
            /// that memory first.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="??0spoutGL@@QEAA@AEBV0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            /// <summary>
            /// MarshalAs I1 reads the native one-byte bool result. Without it the default
            /// marshalling reads a four-byte Win32 BOOL and could take in whatever happens to sit
            /// in the upper bytes.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?BindSharedTexture@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool BindSharedTexture(global::System.IntPtr __instance);

            /// <summary>
            /// Every import takes the native object's address as its first argument, standing in
            /// for the C++ this pointer; the wrappers always pass __Instance there.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?SetDX9@spoutGL@@QEAA_N_N@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SetDX9(global::System.IntPtr __instance, bool bDX9);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?SetMemoryShareMode@spoutGL@@QEAA_N_N@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SetMemoryShareMode(global::System.IntPtr __instance, bool bMem);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?SetCPUmode@spoutGL@@QEAA_N_N@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SetCPUmode(global::System.IntPtr __instance, bool bCPU);

            /// <summary>
            /// The sender name is converted by CppSharp's UTF8Marshaller into a zero-terminated
            /// UTF-8 buffer that lives only for the call. hostpath is caller memory, and maxchars
            /// tells the native side how much of it may be used.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?GetHostPath@spoutGL@@QEAA_NPEBDPEADH@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetHostPath(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string sendername, sbyte* hostpath, int maxchars);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?SetVerticalSync@spoutGL@@QEAA_N_N@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SetVerticalSync(global::System.IntPtr __instance, bool bSync);

            /// <summary>
            /// Texture ids, targets and the host framebuffer id are raw GL values passed through
            /// unchanged; nothing on the managed side checks them.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?CopyTexture@spoutGL@@QEAA_NIIIIII_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool CopyTexture(global::System.IntPtr __instance, uint SourceID, uint SourceTarget, uint DestID, uint DestTarget, uint width, uint height, bool bInvert, uint HostFBO);

            /// <summary>
            /// No result is returned. source and dest are raw pointers passed through with no
            /// pinning here, so the caller must keep both valid and large enough for the whole
            /// call.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?RemovePadding@spoutGL@@QEAAXPEBEPEAEIIII@Z")]
            internal static extern void RemovePadding(global::System.IntPtr __instance, byte* source, byte* dest, uint width, uint height, uint stride, uint glFormat);

            /// <summary>
            /// The parameter is a pointer to a texture pointer. ReadTexture, WriteTexture and
            /// WriteTextureReadback pass the address of a local that holds the wrapper's native
            /// pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?ReadTexture@spoutGL@@QEAA_NPEAPEAUID3D11Texture2D@@@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool ReadTexture(global::System.IntPtr __instance, global::System.IntPtr texture);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?WriteTexture@spoutGL@@QEAA_NPEAPEAUID3D11Texture2D@@@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool WriteTexture(global::System.IntPtr __instance, global::System.IntPtr texture);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?WriteTextureReadback@spoutGL@@QEAA_NPEAPEAUID3D11Texture2D@@IIII_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool WriteTextureReadback(global::System.IntPtr __instance, global::System.IntPtr texture, uint TextureID, uint TextureTarget, uint width, uint height, bool bInvert, uint HostFBO);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?OpenSpout@spoutGL@@QEAA_N_N@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool OpenSpout(global::System.IntPtr __instance, bool bRetest);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?OpenDirectX@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool OpenDirectX(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?CloseDirectX@spoutGL@@QEAAXXZ")]
            internal static extern void CloseDirectX(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?CreateOpenGL@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool CreateOpenGL(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?CloseOpenGL@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool CloseOpenGL(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?SetHostPath@spoutGL@@QEAA_NPEBD@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SetHostPath(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string sendername);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?SetSenderID@spoutGL@@QEAA_NPEBD_N1@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SetSenderID(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string sendername, bool bCPU, bool bGLDX);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?OpenDirectX11@spoutGL@@QEAA_NPEAUID3D11Device@@@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool OpenDirectX11(global::System.IntPtr __instance, global::System.IntPtr pDevice);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?CleanupDirectX@spoutGL@@QEAAXXZ")]
            internal static extern void CleanupDirectX(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?CleanupDX11@spoutGL@@QEAAXXZ")]
            internal static extern void CleanupDX11(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?LoadGLextensions@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool LoadGLextensions(global::System.IntPtr __instance);

            /// <summary>
            /// Returns a native handle as a bare IntPtr. LinkGLDXtextures below hands it to the
            /// caller without wrapping or checking it.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?LinkGLDXtextures@spoutGL@@QEAAPEAXPEAX0I@Z")]
            internal static extern global::System.IntPtr LinkGLDXtextures(global::System.IntPtr __instance, global::System.IntPtr pDXdevice, global::System.IntPtr pSharedTexture, uint glTextureID);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?WriteDX11texture@spoutGL@@QEAA_NIIII_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool WriteDX11texture(global::System.IntPtr __instance, uint TextureID, uint TextureTarget, uint width, uint height, bool bInvert, uint HostFBO);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?ReadDX11texture@spoutGL@@QEAA_NIIII_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool ReadDX11texture(global::System.IntPtr __instance, uint TextureID, uint TextureTarget, uint width, uint height, bool bInvert, uint HostFBO);

            /// <summary>
            /// Both name and data go through the UTF-8 marshaller, so data reaches the native side
            /// as a zero-terminated UTF-8 string. length is a separate argument and is not derived
            /// from data.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?WriteMemoryBuffer@spoutGL@@QEAA_NPEBD0H@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool WriteMemoryBuffer(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string name, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string data, int length);

            /// <summary>
            /// The int result is returned without I1 marshalling. data must be writable caller
            /// memory of at least maxlength bytes.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?ReadMemoryBuffer@spoutGL@@QEAAHPEBDPEADH@Z")]
            internal static extern int ReadMemoryBuffer(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string name, sbyte* data, int maxlength);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?CreateMemoryBuffer@spoutGL@@QEAA_NPEBDH@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool CreateMemoryBuffer(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string name, int length);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?DeleteMemoryBuffer@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool DeleteMemoryBuffer(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?GetMemoryBufferSize@spoutGL@@QEAAHPEBD@Z")]
            internal static extern int GetMemoryBufferSize(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string name);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?CreateInterop@spoutGL@@IEAA_NIIK_N@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool CreateInterop(global::System.IntPtr __instance, uint width, uint height, uint dwFormat, bool bReceive);

            /// <summary>
            /// Returns the native int status unchanged. hObject points at an IntPtr slot in caller
            /// memory, so that slot has to be fixed in place or on the stack for the call.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?LockInteropObject@spoutGL@@IEAAJPEAXPEAPEAX@Z")]
            internal static extern int LockInteropObject(global::System.IntPtr __instance, global::System.IntPtr hDevice, global::System.IntPtr* hObject);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?UnlockInteropObject@spoutGL@@IEAAJPEAXPEAPEAX@Z")]
            internal static extern int UnlockInteropObject(global::System.IntPtr __instance, global::System.IntPtr hDevice, global::System.IntPtr* hObject);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?CleanupGL@spoutGL@@IEAAXXZ")]
            internal static extern void CleanupGL(global::System.IntPtr __instance);

            /// <summary>
            /// texID is passed by pointer, so any id the native code stores ends up in the caller's
            /// variable.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?CheckOpenGLTexture@spoutGL@@IEAAXAEAIIII@Z")]
            internal static extern void CheckOpenGLTexture(global::System.IntPtr __instance, uint* texID, uint GLformat, uint width, uint height);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?InitTexture@spoutGL@@IEAAXAEAIIII@Z")]
            internal static extern void InitTexture(global::System.IntPtr __instance, uint* texID, uint GLformat, uint width, uint height);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?WriteGLDXtexture@spoutGL@@IEAA_NIIII_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool WriteGLDXtexture(global::System.IntPtr __instance, uint TextureID, uint TextureTarget, uint width, uint height, bool bInvert, uint HostFBO);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?ReadGLDXtexture@spoutGL@@IEAA_NIIII_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool ReadGLDXtexture(global::System.IntPtr __instance, uint TextureID, uint TextureTarget, uint width, uint height, bool bInvert, uint HostFBO);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?SetSharedTextureData@spoutGL@@IEAA_NIIII_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SetSharedTextureData(global::System.IntPtr __instance, uint TextureID, uint TextureTarget, uint width, uint height, bool bInvert, uint HostFBO);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?GetSharedTextureData@spoutGL@@IEAA_NIIII_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetSharedTextureData(global::System.IntPtr __instance, uint TextureID, uint TextureTarget, uint width, uint height, bool bInvert, uint HostFBO);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?WriteGLDXpixels@spoutGL@@IEAA_NPEBEIII_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool WriteGLDXpixels(global::System.IntPtr __instance, byte* pixels, uint width, uint height, uint glFormat, bool bInvert, uint HostFBO);

            /// <summary>
            /// Pixel buffers in these imports are raw and unpinned; the caller keeps them valid and
            /// sized for width, height and format during the call.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?ReadGLDXpixels@spoutGL@@IEAA_NPEAEIII_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool ReadGLDXpixels(global::System.IntPtr __instance, byte* pixels, uint width, uint height, uint glFormat, bool bInvert, uint HostFBO);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?UnloadTexturePixels@spoutGL@@IEAA_NIIIIIPEAEI_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool UnloadTexturePixels(global::System.IntPtr __instance, uint TextureID, uint TextureTarget, uint width, uint height, uint pitch, byte* data, uint glFormat, bool bInvert, uint HostFBO);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?ReadTextureData@spoutGL@@IEAA_NIIIIIPEAEI_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool ReadTextureData(global::System.IntPtr __instance, uint SourceID, uint SourceTarget, uint width, uint height, uint pitch, byte* dest, uint GLformat, bool bInvert, uint HostFBO);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?WriteDX11pixels@spoutGL@@IEAA_NPEBEIII_N@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool WriteDX11pixels(global::System.IntPtr __instance, byte* pixels, uint width, uint height, uint glFormat, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?ReadDX11pixels@spoutGL@@IEAA_NPEAEIII_N@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool ReadDX11pixels(global::System.IntPtr __instance, byte* pixels, uint width, uint height, uint glFormat, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?WritePixelData@spoutGL@@IEAA_NPEBEPEAUID3D11Texture2D@@III_N@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool WritePixelData(global::System.IntPtr __instance, byte* pixels, global::System.IntPtr pStagingTexture, uint width, uint height, uint glFormat, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?ReadPixelData@spoutGL@@IEAA_NPEAUID3D11Texture2D@@PEAEIII_N@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool ReadPixelData(global::System.IntPtr __instance, global::System.IntPtr pStagingTexture, byte* pixels, uint width, uint height, uint glFormat, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?CheckStagingTextures@spoutGL@@IEAA_NIIH@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool CheckStagingTextures(global::System.IntPtr __instance, uint width, uint height, int nTextures);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?ReadMemoryTexture@spoutGL@@IEAA_NPEBDIIII_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool ReadMemoryTexture(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string sendername, uint TexID, uint TextureTarget, uint width, uint height, bool bInvert, uint HostFBO);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?ReadMemoryPixels@spoutGL@@IEAA_NPEBDPEAEIII_N@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool ReadMemoryPixels(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string sendername, byte* pixels, uint width, uint height, uint glFormat, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?WriteMemoryPixels@spoutGL@@IEAA_NPEBDPEBEIII_N@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool WriteMemoryPixels(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string sendername, byte* pixels, uint width, uint height, uint glFormat, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?OpenDeviceKey@spoutGL@@IEAA_NPEBDHPEAD1@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool OpenDeviceKey(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CppSharp.Runtime.UTF8Marshaller))] string key, int maxsize, sbyte* description, sbyte* version);

            /// <summary>
            /// Trim gets only the buffer pointer and returns nothing, so any result can appear only
            /// in that buffer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?trim@spoutGL@@IEAAXPEAD@Z")]
            internal static extern void Trim(global::System.IntPtr __instance, sbyte* s);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?PrintFBOstatus@spoutGL@@IEAAXI@Z")]
            internal static extern void PrintFBOstatus(global::System.IntPtr __instance, uint status);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?UnBindSharedTexture@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool UnBindSharedTexture(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?GetSharedTextureID@spoutGL@@QEAAIXZ")]
            internal static extern uint GetSharedTextureID(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?GetAutoShare@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetAutoShare(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?SetAutoShare@spoutGL@@QEAAX_N@Z")]
            internal static extern void SetAutoShare(global::System.IntPtr __instance, bool bAuto);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?GetCPUshare@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetCPUshare(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?SetCPUshare@spoutGL@@QEAAX_N@Z")]
            internal static extern void SetCPUshare(global::System.IntPtr __instance, bool bCPU);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?IsGLDXready@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsGLDXready(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?GetBufferMode@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetBufferMode(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?SetBufferMode@spoutGL@@QEAAX_N@Z")]
            internal static extern void SetBufferMode(global::System.IntPtr __instance, bool bActive);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?GetBuffers@spoutGL@@QEAAHXZ")]
            internal static extern int GetBuffers(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?SetBuffers@spoutGL@@QEAAXH@Z")]
            internal static extern void SetBuffers(global::System.IntPtr __instance, int nBuffers);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?GetMaxSenders@spoutGL@@QEAAHXZ")]
            internal static extern int GetMaxSenders(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?SetMaxSenders@spoutGL@@QEAAXH@Z")]
            internal static extern void SetMaxSenders(global::System.IntPtr __instance, int maxSenders);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?GetDX9@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetDX9(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?GetMemoryShareMode@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetMemoryShareMode(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?GetCPUmode@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetCPUmode(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?GetShareMode@spoutGL@@QEAAHXZ")]
            internal static extern int GetShareMode(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?SetShareMode@spoutGL@@QEAAXH@Z")]
            internal static extern void SetShareMode(global::System.IntPtr __instance, int mode);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?GetVerticalSync@spoutGL@@QEAAHXZ")]
            internal static extern int GetVerticalSync(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?GetSpoutVersion@spoutGL@@QEAAHXZ")]
            internal static extern int GetSpoutVersion(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?IsSpoutInitialized@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsSpoutInitialized(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?GLDXready@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GLDXready(global::System.IntPtr __instance);

            /// <summary>
            /// Returns a raw device pointer; the DX11Device property wraps it through
            /// ID3D11Device.__GetOrCreateInstance.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?GetDX11Device@spoutGL@@QEAAPEAUID3D11Device@@XZ")]
            internal static extern global::System.IntPtr GetDX11Device(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?GetDX11Context@spoutGL@@QEAAPEAUID3D11DeviceContext@@XZ")]
            internal static extern global::System.IntPtr GetDX11Context(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?CleanupInterop@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool CleanupInterop(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?IsGLDXavailable@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsGLDXavailable(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?IsBLITavailable@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsBLITavailable(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?IsSWAPavailable@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsSWAPavailable(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?IsBGRAavailable@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsBGRAavailable(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?IsCOPYavailable@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsCOPYavailable(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?IsPBOavailable@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsPBOavailable(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?IsCONTEXTavailable@spoutGL@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsCONTEXTavailable(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?GetInteropDevice@spoutGL@@QEAAPEAXXZ")]
            internal static extern global::System.IntPtr GetInteropDevice(global::System.IntPtr __instance);

            /// <summary>
            /// Reached only through the protected GLerror property, whose getter makes this call on
            /// every read.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="?GLerror@spoutGL@@IEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GLerror(global::System.IntPtr __instance);
        }

        /// <summary>
        /// Address of the native object. It is allocated by this wrapper when owned and borrowed
        /// otherwise, and Dispose sets it to zero. Every member passes it as the this pointer
        /// without checking it first.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only when this wrapper allocated the native block. It decides whether Dispose runs
        /// the native destructor by default and frees the memory. It also decides whether
        /// __GetInstance reinstalls the full managed table.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Holds the native table pointer saved before the swap, plus the method cache used to call
        /// the native destructor. __VTables fills it lazily and SetupVTables replaces it.
        /// </summary>
        protected CppSharp.Runtime.VTables __vtables;

        /// <summary>
        /// Wraps an existing native pointer without taking ownership or adding it to
        /// NativeToManagedMap. Unless skipVTables is set, the object's vtable pointer is still
        /// swapped for the destructor-only managed table when its tables are transient.
        /// </summary>
        internal static SpoutGL __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new SpoutGL(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Maps native addresses to their managed wrappers so that the destructor thunk and the
        /// lookups find the same object. It is a concurrent dictionary, so entries removed by
        /// Dispose on the finalizer thread and entries added elsewhere need no extra locking.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, SpoutGL> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, SpoutGL>();

        /// <summary>
        /// Returns null for a zero pointer, and the mapped wrapper when one exists. Otherwise it
        /// returns a new wrapper that does not own the pointer. The new wrapper is stored only when
        /// saveInstance is true, so two calls with saveInstance false for the same unmapped pointer
        /// give two distinct wrappers.
        /// </summary>
        internal static SpoutGL __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == System.IntPtr.Zero)
                return null;
            SpoutGL managed;
            if (NativeToManagedMap.TryGetValue(native, out managed))
                return managed;

            var result = __CreateInstance(native, skipVTables);
            // Storing the new wrapper makes later lookups return it, and lets __GetInstance find
            // it when the destructor thunk fires.
            if (saveInstance)
            {
                NativeToManagedMap[native] = result;
            }
            return result;
        }

        /// <summary>
        /// Used by the destructor thunk. It throws when the address was never registered, which is
        /// the case for wrappers from __CreateInstance and from __GetOrCreateInstance without
        /// saveInstance.
        /// </summary>
        internal static SpoutGL __GetInstance(global::System.IntPtr native)
        {
            if (!NativeToManagedMap.TryGetValue(native, out var managed)) {
              throw new Exception("No managed instance was found");
            }
            // Owned objects get the full managed table reinstalled if their tables are still
            // transient; wrappers that borrow their memory are returned as they are.
            if (managed.__ownsNativeInstance)
                managed.SetupVTables(destructorOnly : false);
            return managed;
        }

        /// <summary>
        /// Takes a native value by copy and produces an owned wrapper: __CopyValue makes a heap
        /// copy, and the private constructor registers it.
        /// </summary>
        internal static SpoutGL __CreateInstance(SpoutGL.__Internal native, bool skipVTables = false)
        {
            return new SpoutGL(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof(__Internal) bytes and runs the native copy constructor from the address
        /// of the parameter. That parameter is a stack copy, valid only during this call. The
        /// caller takes ownership of the returned block and must release it with FreeHGlobal, which
        /// Dispose does for owned wrappers.
        /// </summary>
        private static void* __CopyValue(SpoutGL.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(SpoutGL.__Internal));
            SpoutGL.__Internal.cctor(ret, new global::System.IntPtr(&native));
            return (void*) ret;
        }

        /// <summary>
        /// Marks the copy as owned and registers it. Registration happens after the chained
        /// constructor has already put the destructor-only table in place, whereas the public
        /// constructors register before touching the tables.
        /// </summary>
        private SpoutGL(SpoutGL.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Base constructor for memory that already exists. It neither takes ownership nor
        /// registers in NativeToManagedMap, so __GetInstance cannot find wrappers built only this
        /// way.
        /// </summary>
        protected SpoutGL(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at zero. Dispose then returns at once, and any
            // native call would receive a zero this pointer.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Unless skipVTables is set, the object's first word is replaced with the
            // destructor-only managed table, provided its tables are transient.
            if (!skipVTables)
              SetupVTables(true);
        }

        /// <summary>
        /// Allocates an owned block, registers it, runs the native constructor and then installs
        /// the managed tables. The native constructor must run before SetupVTables, because the
        /// table swap copies the vtable pointer the constructor writes.
        /// </summary>
        public SpoutGL()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(SpoutGL.__Internal));
            __ownsNativeInstance = true;
            // Registered before the native constructor runs, so __GetInstance can find this
            // wrapper from here on.
            NativeToManagedMap[__Instance] = this;
            SpoutGL.__Internal.ctor(__Instance);
            // The argument is true only when the runtime type is exactly SpoutGL, giving the
            // destructor-only table, while subclasses get the full table. Both tables have a
            // single slot holding the same destructor thunk, so they differ only in which table
            // the object points at.
            SetupVTables(GetType().FullName == "SpoutDX.SpoutGL");
        }

        /// <summary>
        /// Copy constructor. It allocates and registers a new owned block, and the native copy
        /// constructor fills it from _0's native object.
        /// </summary>
        public SpoutGL(global::SpoutDX.SpoutGL _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(SpoutGL.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // A null source throws ArgumentNullException, because the native parameter is a C++
            // reference and cannot be empty.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = _0.__Instance;
            SpoutGL.__Internal.cctor(__Instance, __arg0);
            SetupVTables(GetType().FullName == "SpoutDX.SpoutGL");
        }

        /// <summary>
        /// Finalizer. The native destructor runs and the memory is freed only when this wrapper
        /// owns the block; the map entry is removed either way.
        /// </summary>
        ~SpoutGL()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public bool BindSharedTexture()
        {
            var __ret = SpoutGL.__Internal.BindSharedTexture(__Instance);
            return __ret;
        }

        public bool SetDX9(bool bDX9)
        {
            var __ret = SpoutGL.__Internal.SetDX9(__Instance, bDX9);
            return __ret;
        }

        public bool SetMemoryShareMode(bool bMem)
        {
            var __ret = SpoutGL.__Internal.SetMemoryShareMode(__Instance, bMem);
            return __ret;
        }

        public bool SetCPUmode(bool bCPU)
        {
            var __ret = SpoutGL.__Internal.SetCPUmode(__Instance, bCPU);
            return __ret;
        }

        /// <summary>
        /// hostpath must point to at least maxchars writable bytes, since that is the size reported
        /// to the native side; the pointer is passed through without pinning.
        /// </summary>
        public bool GetHostPath(string sendername, sbyte* hostpath, int maxchars)
        {
            var __ret = SpoutGL.__Internal.GetHostPath(__Instance, sendername, hostpath, maxchars);
            return __ret;
        }

        public bool SetVerticalSync(bool bSync)
        {
            var __ret = SpoutGL.__Internal.SetVerticalSync(__Instance, bSync);
            return __ret;
        }

        public bool CopyTexture(uint SourceID, uint SourceTarget, uint DestID, uint DestTarget, uint width, uint height, bool bInvert, uint HostFBO)
        {
            var __ret = SpoutGL.__Internal.CopyTexture(__Instance, SourceID, SourceTarget, DestID, DestTarget, width, height, bInvert, HostFBO);
            return __ret;
        }

        /// <summary>
        /// Returns nothing, so a failure cannot be reported here. The caller sizes dest for width
        /// by height pixels of glFormat and source for the given stride.
        /// </summary>
        public void RemovePadding(byte* source, byte* dest, uint width, uint height, uint stride, uint glFormat)
        {
            SpoutGL.__Internal.RemovePadding(__Instance, source, dest, width, height, stride, glFormat);
        }

        /// <summary>
        /// A null texture becomes a zero pointer. The native side receives the address of the local
        /// __arg0, which is valid only during the call; anything written through it changes that
        /// local, not the texture wrapper.
        /// </summary>
        public bool ReadTexture(global::SpoutDX.ID3D11Texture2D texture)
        {
            var __arg0 = ReferenceEquals(texture, null) ? global::System.IntPtr.Zero : texture.__Instance;
            var __ret = SpoutGL.__Internal.ReadTexture(__Instance, new IntPtr(&__arg0));
            return __ret;
        }

        public bool WriteTexture(global::SpoutDX.ID3D11Texture2D texture)
        {
            var __arg0 = ReferenceEquals(texture, null) ? global::System.IntPtr.Zero : texture.__Instance;
            var __ret = SpoutGL.__Internal.WriteTexture(__Instance, new IntPtr(&__arg0));
            return __ret;
        }

        /// <summary>
        /// Passes the texture with the same pointer-to-pointer scheme as WriteTexture, followed by
        /// the GL texture description, the invert flag and the host framebuffer id.
        /// </summary>
        public bool WriteTextureReadback(global::SpoutDX.ID3D11Texture2D texture, uint TextureID, uint TextureTarget, uint width, uint height, bool bInvert, uint HostFBO)
        {
            var __arg0 = ReferenceEquals(texture, null) ? global::System.IntPtr.Zero : texture.__Instance;
            var __ret = SpoutGL.__Internal.WriteTextureReadback(__Instance, new IntPtr(&__arg0), TextureID, TextureTarget, width, height, bInvert, HostFBO);
            return __ret;
        }

        public bool OpenSpout(bool bRetest)
        {
            var __ret = SpoutGL.__Internal.OpenSpout(__Instance, bRetest);
            return __ret;
        }

        public bool OpenDirectX()
        {
            var __ret = SpoutGL.__Internal.OpenDirectX(__Instance);
            return __ret;
        }

        public void CloseDirectX()
        {
            SpoutGL.__Internal.CloseDirectX(__Instance);
        }

        public bool CreateOpenGL()
        {
            var __ret = SpoutGL.__Internal.CreateOpenGL(__Instance);
            return __ret;
        }

        public bool CloseOpenGL()
        {
            var __ret = SpoutGL.__Internal.CloseOpenGL(__Instance);
            return __ret;
        }

        public bool SetHostPath(string sendername)
        {
            var __ret = SpoutGL.__Internal.SetHostPath(__Instance, sendername);
            return __ret;
        }

        public bool SetSenderID(string sendername, bool bCPU, bool bGLDX)
        {
            var __ret = SpoutGL.__Internal.SetSenderID(__Instance, sendername, bCPU, bGLDX);
            return __ret;
        }

        /// <summary>
        /// A null device is passed as a zero pointer. Otherwise the wrapper's native address goes
        /// across directly, without the extra indirection the texture methods use.
        /// </summary>
        public bool OpenDirectX11(global::SpoutDX.ID3D11Device pDevice)
        {
            var __arg0 = ReferenceEquals(pDevice, null) ? global::System.IntPtr.Zero : pDevice.__Instance;
            var __ret = SpoutGL.__Internal.OpenDirectX11(__Instance, __arg0);
            return __ret;
        }

        public void CleanupDirectX()
        {
            SpoutGL.__Internal.CleanupDirectX(__Instance);
        }

        public void CleanupDX11()
        {
            SpoutGL.__Internal.CleanupDX11(__Instance);
        }

        public bool LoadGLextensions()
        {
            var __ret = SpoutGL.__Internal.LoadGLextensions(__Instance);
            return __ret;
        }

        /// <summary>
        /// Arguments and result are raw handles that this wrapper neither checks nor wraps.
        /// </summary>
        public global::System.IntPtr LinkGLDXtextures(global::System.IntPtr pDXdevice, global::System.IntPtr pSharedTexture, uint glTextureID)
        {
            var __ret = SpoutGL.__Internal.LinkGLDXtextures(__Instance, pDXdevice, pSharedTexture, glTextureID);
            return __ret;
        }

        public bool WriteDX11texture(uint TextureID, uint TextureTarget, uint width, uint height, bool bInvert, uint HostFBO)
        {
            var __ret = SpoutGL.__Internal.WriteDX11texture(__Instance, TextureID, TextureTarget, width, height, bInvert, HostFBO);
            return __ret;
        }

        public bool ReadDX11texture(uint TextureID, uint TextureTarget, uint width, uint height, bool bInvert, uint HostFBO)
        {
            var __ret = SpoutGL.__Internal.ReadDX11texture(__Instance, TextureID, TextureTarget, width, height, bInvert, HostFBO);
            return __ret;
        }

        /// <summary>
        /// data passes through the UTF-8 marshaller like name. length is forwarded unchanged and is
        /// not compared with data here.
        /// </summary>
        public bool WriteMemoryBuffer(string name, string data, int length)
        {
            var __ret = SpoutGL.__Internal.WriteMemoryBuffer(__Instance, name, data, length);
            return __ret;
        }

        /// <summary>
        /// data must be writable memory of at least maxlength bytes; the native int result is
        /// returned as is.
        /// </summary>
        public int ReadMemoryBuffer(string name, sbyte* data, int maxlength)
        {
            var __ret = SpoutGL.__Internal.ReadMemoryBuffer(__Instance, name, data, maxlength);
            return __ret;
        }

        public bool CreateMemoryBuffer(string name, int length)
        {
            var __ret = SpoutGL.__Internal.CreateMemoryBuffer(__Instance, name, length);
            return __ret;
        }

        public bool DeleteMemoryBuffer()
        {
            var __ret = SpoutGL.__Internal.DeleteMemoryBuffer(__Instance);
            return __ret;
        }

        public int GetMemoryBufferSize(string name)
        {
            var __ret = SpoutGL.__Internal.GetMemoryBufferSize(__Instance, name);
            return __ret;
        }

        /// <summary>
        /// The members from here through PrintFBOstatus are protected, so only SpoutGL and its
        /// subclasses can reach these native calls.
        /// </summary>
        protected bool CreateInterop(uint width, uint height, uint dwFormat, bool bReceive)
        {
            var __ret = SpoutGL.__Internal.CreateInterop(__Instance, width, height, dwFormat, bReceive);
            return __ret;
        }

        /// <summary>
        /// hObject points to caller memory holding the interop object handle, and the int status is
        /// returned unchanged. UnlockInteropObject below takes the same arguments in the same form.
        /// </summary>
        protected int LockInteropObject(global::System.IntPtr hDevice, global::System.IntPtr* hObject)
        {
            var __ret = SpoutGL.__Internal.LockInteropObject(__Instance, hDevice, hObject);
            return __ret;
        }

        protected int UnlockInteropObject(global::System.IntPtr hDevice, global::System.IntPtr* hObject)
        {
            var __ret = SpoutGL.__Internal.UnlockInteropObject(__Instance, hDevice, hObject);
            return __ret;
        }

        protected void CleanupGL()
        {
            SpoutGL.__Internal.CleanupGL(__Instance);
        }

        protected bool WriteGLDXtexture(uint TextureID, uint TextureTarget, uint width, uint height, bool bInvert, uint HostFBO)
        {
            var __ret = SpoutGL.__Internal.WriteGLDXtexture(__Instance, TextureID, TextureTarget, width, height, bInvert, HostFBO);
            return __ret;
        }

        protected bool ReadGLDXtexture(uint TextureID, uint TextureTarget, uint width, uint height, bool bInvert, uint HostFBO)
        {
            var __ret = SpoutGL.__Internal.ReadGLDXtexture(__Instance, TextureID, TextureTarget, width, height, bInvert, HostFBO);
            return __ret;
        }

        protected bool SetSharedTextureData(uint TextureID, uint TextureTarget, uint width, uint height, bool bInvert, uint HostFBO)
        {
            var __ret = SpoutGL.__Internal.SetSharedTextureData(__Instance, TextureID, TextureTarget, width, height, bInvert, HostFBO);
            return __ret;
        }

        protected bool GetSharedTextureData(uint TextureID, uint TextureTarget, uint width, uint height, bool bInvert, uint HostFBO)
        {
            var __ret = SpoutGL.__Internal.GetSharedTextureData(__Instance, TextureID, TextureTarget, width, height, bInvert, HostFBO);
            return __ret;
        }

        protected bool WriteGLDXpixels(byte* pixels, uint width, uint height, uint glFormat, bool bInvert, uint HostFBO)
        {
            var __ret = SpoutGL.__Internal.WriteGLDXpixels(__Instance, pixels, width, height, glFormat, bInvert, HostFBO);
            return __ret;
        }

        protected bool ReadGLDXpixels(byte* pixels, uint width, uint height, uint glFormat, bool bInvert, uint HostFBO)
        {
            var __ret = SpoutGL.__Internal.ReadGLDXpixels(__Instance, pixels, width, height, glFormat, bInvert, HostFBO);
            return __ret;
        }

        protected bool UnloadTexturePixels(uint TextureID, uint TextureTarget, uint width, uint height, uint pitch, byte* data, uint glFormat, bool bInvert, uint HostFBO)
        {
            var __ret = SpoutGL.__Internal.UnloadTexturePixels(__Instance, TextureID, TextureTarget, width, height, pitch, data, glFormat, bInvert, HostFBO);
            return __ret;
        }

        protected bool ReadTextureData(uint SourceID, uint SourceTarget, uint width, uint height, uint pitch, byte* dest, uint GLformat, bool bInvert, uint HostFBO)
        {
            var __ret = SpoutGL.__Internal.ReadTextureData(__Instance, SourceID, SourceTarget, width, height, pitch, dest, GLformat, bInvert, HostFBO);
            return __ret;
        }

        protected bool WriteDX11pixels(byte* pixels, uint width, uint height, uint glFormat, bool bInvert)
        {
            var __ret = SpoutGL.__Internal.WriteDX11pixels(__Instance, pixels, width, height, glFormat, bInvert);
            return __ret;
        }

        protected bool ReadDX11pixels(byte* pixels, uint width, uint height, uint glFormat, bool bInvert)
        {
            var __ret = SpoutGL.__Internal.ReadDX11pixels(__Instance, pixels, width, height, glFormat, bInvert);
            return __ret;
        }

        /// <summary>
        /// The staging texture is passed as its native pointer directly, with null becoming zero.
        /// pixels must stay valid for the size implied by width, height and glFormat.
        /// </summary>
        protected bool WritePixelData(byte* pixels, global::SpoutDX.ID3D11Texture2D pStagingTexture, uint width, uint height, uint glFormat, bool bInvert)
        {
            var __arg1 = ReferenceEquals(pStagingTexture, null) ? global::System.IntPtr.Zero : pStagingTexture.__Instance;
            var __ret = SpoutGL.__Internal.WritePixelData(__Instance, pixels, __arg1, width, height, glFormat, bInvert);
            return __ret;
        }

        /// <summary>
        /// Same null handling as WritePixelData, but the texture comes before the pixel pointer in
        /// the argument order.
        /// </summary>
        protected bool ReadPixelData(global::SpoutDX.ID3D11Texture2D pStagingTexture, byte* pixels, uint width, uint height, uint glFormat, bool bInvert)
        {
            var __arg0 = ReferenceEquals(pStagingTexture, null) ? global::System.IntPtr.Zero : pStagingTexture.__Instance;
            var __ret = SpoutGL.__Internal.ReadPixelData(__Instance, __arg0, pixels, width, height, glFormat, bInvert);
            return __ret;
        }

        protected bool CheckStagingTextures(uint width, uint height, int nTextures)
        {
            var __ret = SpoutGL.__Internal.CheckStagingTextures(__Instance, width, height, nTextures);
            return __ret;
        }

        protected bool ReadMemoryTexture(string sendername, uint TexID, uint TextureTarget, uint width, uint height, bool bInvert, uint HostFBO)
        {
            var __ret = SpoutGL.__Internal.ReadMemoryTexture(__Instance, sendername, TexID, TextureTarget, width, height, bInvert, HostFBO);
            return __ret;
        }

        protected bool ReadMemoryPixels(string sendername, byte* pixels, uint width, uint height, uint glFormat, bool bInvert)
        {
            var __ret = SpoutGL.__Internal.ReadMemoryPixels(__Instance, sendername, pixels, width, height, glFormat, bInvert);
            return __ret;
        }

        protected bool WriteMemoryPixels(string sendername, byte* pixels, uint width, uint height, uint glFormat, bool bInvert)
        {
            var __ret = SpoutGL.__Internal.WriteMemoryPixels(__Instance, sendername, pixels, width, height, glFormat, bInvert);
            return __ret;
        }

        /// <summary>
        /// description and version are caller buffers, and maxsize is forwarded as given without
        /// being checked against them here.
        /// </summary>
        protected bool OpenDeviceKey(string key, int maxsize, sbyte* description, sbyte* version)
        {
            var __ret = SpoutGL.__Internal.OpenDeviceKey(__Instance, key, maxsize, description, version);
            return __ret;
        }

        protected void Trim(sbyte* s)
        {
            SpoutGL.__Internal.Trim(__Instance, s);
        }

        protected void PrintFBOstatus(uint status)
        {
            SpoutGL.__Internal.PrintFBOstatus(__Instance, status);
        }

        /// <summary>
        /// Reading this property makes the native unbind call and returns its result. Each read
        /// repeats the call, and so does a debugger evaluating the property.
        /// </summary>
        public bool UnBindSharedTexture
        {
            get
            {
                var __ret = SpoutGL.__Internal.UnBindSharedTexture(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// Each read asks the native object for the id; nothing is cached on the managed side.
        /// </summary>
        public uint SharedTextureID
        {
            get
            {
                var __ret = SpoutGL.__Internal.GetSharedTextureID(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// Getter and setter are separate native calls. The setter's native function returns
        /// nothing, so a failure to apply the value cannot be seen here.
        /// </summary>
        public bool AutoShare
        {
            get
            {
                var __ret = SpoutGL.__Internal.GetAutoShare(__Instance);
                return __ret;
            }

            set
            {
                SpoutGL.__Internal.SetAutoShare(__Instance, value);
            }
        }

        public bool CPUshare
        {
            get
            {
                var __ret = SpoutGL.__Internal.GetCPUshare(__Instance);
                return __ret;
            }

            set
            {
                SpoutGL.__Internal.SetCPUshare(__Instance, value);
            }
        }

        /// <summary>
        /// IsGLDXready and the GLDXready property below are distinct native calls; both are
        /// read-only.
        /// </summary>
        public bool IsGLDXready
        {
            get
            {
                var __ret = SpoutGL.__Internal.IsGLDXready(__Instance);
                return __ret;
            }
        }

        public bool BufferMode
        {
            get
            {
                var __ret = SpoutGL.__Internal.GetBufferMode(__Instance);
                return __ret;
            }

            set
            {
                SpoutGL.__Internal.SetBufferMode(__Instance, value);
            }
        }

        /// <summary>
        /// The setters of Buffers and MaxSenders forward the value with no range check on the
        /// managed side.
        /// </summary>
        public int Buffers
        {
            get
            {
                var __ret = SpoutGL.__Internal.GetBuffers(__Instance);
                return __ret;
            }

            set
            {
                SpoutGL.__Internal.SetBuffers(__Instance, value);
            }
        }

        public int MaxSenders
        {
            get
            {
                var __ret = SpoutGL.__Internal.GetMaxSenders(__Instance);
                return __ret;
            }

            set
            {
                SpoutGL.__Internal.SetMaxSenders(__Instance, value);
            }
        }

        /// <summary>
        /// The getter calls GetDX9. The setter reuses SetDX9 and drops its bool result, so call the
        /// SetDX9 method when the outcome matters.
        /// </summary>
        public bool DX9
        {
            get
            {
                var __ret = SpoutGL.__Internal.GetDX9(__Instance);
                return __ret;
            }

            set
            {
                SpoutGL.__Internal.SetDX9(__Instance, value);
            }
        }

        /// <summary>
        /// As with DX9, the setters of MemoryShareMode and CPUmode drop the bool returned by the
        /// native setter; the methods of the same names return it.
        /// </summary>
        public bool MemoryShareMode
        {
            get
            {
                var __ret = SpoutGL.__Internal.GetMemoryShareMode(__Instance);
                return __ret;
            }

            set
            {
                SpoutGL.__Internal.SetMemoryShareMode(__Instance, value);
            }
        }

        public bool CPUmode
        {
            get
            {
                var __ret = SpoutGL.__Internal.GetCPUmode(__Instance);
                return __ret;
            }

            set
            {
                SpoutGL.__Internal.SetCPUmode(__Instance, value);
            }
        }

        /// <summary>
        /// The int mode is forwarded without validation, and the getter returns whatever the native
        /// object reports.
        /// </summary>
        public int ShareMode
        {
            get
            {
                var __ret = SpoutGL.__Internal.GetShareMode(__Instance);
                return __ret;
            }

            set
            {
                SpoutGL.__Internal.SetShareMode(__Instance, value);
            }
        }

        /// <summary>
        /// Read-only. Vertical sync is changed through the SetVerticalSync method, which returns
        /// the native result.
        /// </summary>
        public int VerticalSync
        {
            get
            {
                var __ret = SpoutGL.__Internal.GetVerticalSync(__Instance);
                return __ret;
            }
        }

        public int SpoutVersion
        {
            get
            {
                var __ret = SpoutGL.__Internal.GetSpoutVersion(__Instance);
                return __ret;
            }
        }

        public bool IsSpoutInitialized
        {
            get
            {
                var __ret = SpoutGL.__Internal.IsSpoutInitialized(__Instance);
                return __ret;
            }
        }

        public bool GLDXready
        {
            get
            {
                var __ret = SpoutGL.__Internal.GLDXready(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// A zero device pointer yields null. Otherwise the result is the mapped wrapper or a fresh
        /// one that borrows the pointer and is not stored, so repeated reads can return different
        /// wrapper objects for the same device.
        /// </summary>
        public global::SpoutDX.ID3D11Device DX11Device
        {
            get
            {
                var __ret = SpoutGL.__Internal.GetDX11Device(__Instance);
                return global::SpoutDX.ID3D11Device.__GetOrCreateInstance(__ret, false);
            }
        }

        /// <summary>
        /// Same wrapping rules as DX11Device: zero gives null, and unmapped pointers get a new
        /// unstored wrapper each time.
        /// </summary>
        public global::SpoutDX.ID3D11DeviceContext DX11Context
        {
            get
            {
                var __ret = SpoutGL.__Internal.GetDX11Context(__Instance);
                return global::SpoutDX.ID3D11DeviceContext.__GetOrCreateInstance(__ret, false);
            }
        }

        /// <summary>
        /// Like UnBindSharedTexture, reading this property runs the native cleanup and returns its
        /// result, once per read.
        /// </summary>
        public bool CleanupInterop
        {
            get
            {
                var __ret = SpoutGL.__Internal.CleanupInterop(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// These capability properties each make a native call per read and return its one-byte
        /// bool; no value is cached here.
        /// </summary>
        public bool IsGLDXavailable
        {
            get
            {
                var __ret = SpoutGL.__Internal.IsGLDXavailable(__Instance);
                return __ret;
            }
        }

        public bool IsBLITavailable
        {
            get
            {
                var __ret = SpoutGL.__Internal.IsBLITavailable(__Instance);
                return __ret;
            }
        }

        public bool IsSWAPavailable
        {
            get
            {
                var __ret = SpoutGL.__Internal.IsSWAPavailable(__Instance);
                return __ret;
            }
        }

        public bool IsBGRAavailable
        {
            get
            {
                var __ret = SpoutGL.__Internal.IsBGRAavailable(__Instance);
                return __ret;
            }
        }

        public bool IsCOPYavailable
        {
            get
            {
                var __ret = SpoutGL.__Internal.IsCOPYavailable(__Instance);
                return __ret;
            }
        }

        public bool IsPBOavailable
        {
            get
            {
                var __ret = SpoutGL.__Internal.IsPBOavailable(__Instance);
                return __ret;
            }
        }

        public bool IsCONTEXTavailable
        {
            get
            {
                var __ret = SpoutGL.__Internal.IsCONTEXTavailable(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// Returned as a bare pointer with no wrapper and no ownership.
        /// </summary>
        public global::System.IntPtr InteropDevice
        {
            get
            {
                var __ret = SpoutGL.__Internal.GetInteropDevice(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// Protected, and each read makes the native call afresh.
        /// </summary>
        protected bool GLerror
        {
            get
            {
                var __ret = SpoutGL.__Internal.GLerror(__Instance);
                return __ret;
            }

        }

        /// <summary>
        /// Static, so the delegate stays reachable for the life of the type. The function pointer
        /// in Thunks[0] refers to it and would be invalid if the delegate were collected.
        /// </summary>
        private static global::SpoutDX.Delegates.Action___IntPtr_int _dtorDelegateInstance;

        /// <summary>
        /// Target of the managed table's only slot. When native code calls the object's destructor
        /// through its vtable, this looks up the registered wrapper and disposes it, running the
        /// native destructor. The lookup throws for unregistered objects, and the int argument is
        /// not passed on.
        /// </summary>
        private static void _dtorDelegateHook(global::System.IntPtr __instance, int delete)
        {
            __GetInstance(__instance).Dispose(disposing : true, callNativeDtor : true);
        }

        /// <summary>
        /// When no tables are held yet, this records the object's current first word as table 0. On
        /// an owned object just after construction, that word is the native table pointer written
        /// by the native constructor.
        /// </summary>
        internal virtual CppSharp.Runtime.VTables __VTables
        {
            get
            {
                if (__vtables.IsEmpty)
                    __vtables.Tables = new global::System.IntPtr[] { *(global::System.IntPtr*) __Instance };
                return __vtables;
            }

            set
            {
                __vtables = value;
            }
        }

        /// <summary>
        /// Builds the managed tables once per process and installs them into objects; every
        /// instance points at the same shared tables.
        /// </summary>
        internal static class VTableLoader
        {
            /// <summary>
            /// volatile, so the unlocked first check sees the value published by the thread that
            /// built the tables.
            /// </summary>
            private static volatile bool initialized;

            /// <summary>
            /// One entry per native vtable, and this class has one. Each array holds the address of
            /// a cloned table: the full one and the destructor-only one.
            /// </summary>
            private static readonly global::System.IntPtr*[] ManagedVTables = new global::System.IntPtr*[1];
            private static readonly global::System.IntPtr*[] ManagedVTablesDtorOnly = new global::System.IntPtr*[1];
            private static readonly global::System.IntPtr[] Thunks = new global::System.IntPtr[1];
            private static CppSharp.Runtime.VTables VTables;
            /// <summary>
            /// Keeps the memory handles of the cloned tables referenced from this static list, so
            /// the table memory objects point at is not released.
            /// </summary>
            private static readonly global::System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle> SafeHandles = new global::System.Collections.Generic.List<CppSharp.Runtime.SafeUnmanagedMemoryHandle>();

            /// <summary>
            /// Creates the destructor delegate and its native function pointer before any table is
            /// cloned, so the thunk is ready for the first SetupVTables call.
            /// </summary>
            static VTableLoader()
            {
                _dtorDelegateInstance += _dtorDelegateHook;
                Thunks[0] = Marshal.GetFunctionPointerForDelegate(_dtorDelegateInstance);
            }

            /// <summary>
            /// Double-checked initialisation. The first caller clones the table of the instance it
            /// is given, and every caller then writes a managed table pointer into its own object.
            /// </summary>
            public static CppSharp.Runtime.VTables SetupVTables(global::System.IntPtr instance, bool destructorOnly = false)
            {
                if (!initialized)
                {
                    lock (ManagedVTables)
                    {
                        if (!initialized)
                        {
                            // The first instance's native table pointer is saved as the shared
                            // original. Dispose later writes it back into each object and takes
                            // the native destructor from it.
                            VTables.Tables = new global::System.IntPtr[] { *(global::System.IntPtr*) instance };
                            VTables.Methods = new global::System.Delegate[1][];

                            // CloneTable copies one slot, starting at index 0, from the instance's
                            // current table into new memory tracked by SafeHandles. Slot 0 is then
                            // overwritten with the destructor thunk.
                            ManagedVTablesDtorOnly[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 1);
                            *ManagedVTablesDtorOnly[0] = Thunks[0];

                            // Built the same way as the destructor-only table. With a single slot,
                            // both tables end up holding only the thunk.
                            ManagedVTables[0] = CppSharp.Runtime.VTables.CloneTable(SafeHandles, instance, 0, 1);
                            *ManagedVTables[0] = Thunks[0];

                            VTables.Methods[0] = new global::System.Delegate[1];
                            // Set last, after both tables are complete, so a thread that sees true
                            // on the unlocked check never uses a half-built table.
                            initialized = true;
                        }
                    }
                }

                // Points the object's first word at the chosen managed table, so a native call
                // through its destructor slot lands in _dtorDelegateHook.
                if (destructorOnly)
                    *(global::System.IntPtr*) instance = (global::System.IntPtr) ManagedVTablesDtorOnly[0];
                else
                    *(global::System.IntPtr*) instance = (global::System.IntPtr) ManagedVTables[0];
                return VTables;
            }
        }

        /// <summary>
        /// Swaps in managed tables only when __VTables reports IsTransient, and then keeps the
        /// shared VTables returned by the loader as this object's tables.
        /// </summary>
        internal virtual void SetupVTables(bool destructorOnly = false)
        {
            if (__VTables.IsTransient)
            {
                __VTables = VTableLoader.SetupVTables(__Instance, destructorOnly);
            }
        }

        /// <summary>
        /// Shared teardown for Dispose, the finalizer and the destructor thunk. The order of the
        /// steps below matters.
        /// </summary>
        protected internal virtual unsafe void Dispose(bool disposing, bool callNativeDtor)
        {
            // A zero __Instance means the wrapper was already disposed or never attached, so
            // repeated calls do nothing.
            if (__Instance == IntPtr.Zero)
                return;

            // The map entry is removed first, so no lookup finds a dying object. Then the saved
            // native table pointer is written back into the first word, so native code running
            // during destruction sees the native table, not the managed thunk table.
            NativeToManagedMap.TryRemove(__Instance, out var val);
            *(global::System.IntPtr*) __Instance = __VTables.Tables[0];
            // The native destructor is taken from slot 0 of the saved native table and called with
            // 0 as its int argument; the memory is freed separately below.
            if (callNativeDtor)
                __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr_int>(0, 0, 0).Invoke(__Instance, 0);

            // Only owned blocks came from AllocHGlobal, so borrowed memory is left to whoever
            // allocated it.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            // Marks the wrapper as disposed; any later member call passes a zero this pointer.
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Runs the native destructor only for owned objects, then tells the GC the finalizer no
        /// longer needs to run.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }
    }
}
