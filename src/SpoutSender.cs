/*
 * Wraps a native sender object from the Spout library so managed code can create it, call its
 * members and release it. The nested __Internal struct gives the native object's byte size and
 * declares one P/Invoke entry per native member. After Dispose, each public method and property
 * forwards its arguments to the matching entry, with __Instance as the leading object pointer, and
 * returns the native result as is. The exceptions are Name, which decodes its pointer into a
 * string, and setters, which drop any result. Lifetime runs in a fixed order: allocate with
 * AllocHGlobal, register in NativeToManagedMap, initialize through ctor or cctor, then let Dispose
 * or the finalizer unregister, run dtor, free the block and zero __Instance.
 */
namespace SpoutDX
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    /// <summary>
    /// Marked unsafe because several members take or return raw pointers (byte*, sbyte*, void*). It
    /// implements IDisposable because the native object lives in unmanaged memory that the garbage
    /// collector cannot reclaim on its own.
    /// </summary>
    public unsafe class SpoutSender : IDisposable
    {
        /// <summary>
        /// Explicit layout with Size 1960 makes sizeof(__Internal) equal 1960 bytes, which is
        /// exactly what the constructors and __CopyValue request from AllocHGlobal. The native
        /// object must fit in that many bytes, because native code writes into the block directly.
        /// Passing __Internal by value copies all 1960 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 1960)]
        public struct __Internal
        {
            /// <summary>
            /// The embedded Spout.__Internal starts at byte 0, so the first bytes of the native
            /// object are laid out as that type. Managed code treats the rest of the block as
            /// opaque.
            /// </summary>
            [FieldOffset(0)]
            internal Spout.__Internal spout;

            /// <summary>
            /// Each entry binds to the export whose exact symbol text is given as EntryPoint, so
            /// renaming the managed method does not change the binding. The "Spout" library is
            /// resolved on first call, which throws if it cannot be found.
            /// SuppressUnmanagedCodeSecurity skips the per-call code access security stack walk on
            /// .NET Framework and is ignored by newer runtimes. ctor initializes the object inside
            /// a block the caller has already allocated.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0SpoutSender@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// The destination block comes first and the source object second. Both callers pass a
            /// freshly allocated 1960-byte destination; the source is either another wrapper's
            /// __Instance or the address of a by-value __Internal copy.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0SpoutSender@@QEAA@AEBV0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            /// <summary>
            /// Tears down the native object but does not free its memory. Dispose frees the
            /// AllocHGlobal block separately afterward, so dtor has to run while the block is still
            /// valid.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1SpoutSender@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);

            /// <summary>
            /// The string goes through the UTF-8 custom marshaler named in the attribute rather
            /// than the default ANSI conversion. Non-ASCII characters therefore reach native code
            /// as multi-byte UTF-8 sequences.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetSenderName@SpoutSender@@QEAAXPEBD@Z")]
            internal static extern void SetSenderName(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=0.10.6.0, Culture=neutral, PublicKeyToken=null")] string sendername);

            /// <summary>
            /// dwFormat is passed as a raw 32-bit value; managed code neither validates nor
            /// interprets it.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetSenderFormat@SpoutSender@@QEAAXK@Z")]
            internal static extern void SetSenderFormat(global::System.IntPtr __instance, uint dwFormat);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReleaseSender@SpoutSender@@QEAAXXZ")]
            internal static extern void ReleaseSender(global::System.IntPtr __instance);

            /// <summary>
            /// MarshalAs I1 on the return reads the native result as a single byte. Without it, the
            /// runtime would treat bool as a four-byte Win32 BOOL and could read stray upper bytes
            /// as true.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SendFbo@SpoutSender@@QEAA_NIII_N@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SendFbo(global::System.IntPtr __instance, uint FboID, uint width, uint height, bool bInvert);

            /// <summary>
            /// Nothing is checked on the managed side. Zero sizes or unknown IDs go to native code
            /// unchanged, and the bool result is the only failure signal.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SendTexture@SpoutSender@@QEAA_NIIII_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SendTexture(global::System.IntPtr __instance, uint TextureID, uint TextureTarget, uint width, uint height, bool bInvert, uint HostFBO);

            /// <summary>
            /// pixels is a raw pointer with no length alongside it, so managed code places no bound
            /// on how far native code reads. The caller must keep that memory valid, for example
            /// inside a fixed block, until the call returns.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SendImage@SpoutSender@@QEAA_NPEBEIII_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SendImage(global::System.IntPtr __instance, byte* pixels, uint width, uint height, uint glFormat, bool bInvert, uint HostFBO);

            /// <summary>
            /// bEnable is marshalled with the default bool rules, since only returns in this struct
            /// carry an explicit I1 attribute.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetFrameCount@SpoutSender@@QEAAX_N@Z")]
            internal static extern void SetFrameCount(global::System.IntPtr __instance, bool bEnable);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?DisableFrameCount@SpoutSender@@QEAAXXZ")]
            internal static extern void DisableFrameCount(global::System.IntPtr __instance);

            /// <summary>
            /// fps is a signed int passed unchanged; negative or zero values reach native code
            /// without any managed check.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?HoldFps@SpoutSender@@QEAAXH@Z")]
            internal static extern void HoldFps(global::System.IntPtr __instance, int fps);

            /// <summary>
            /// SenderName is converted by the UTF-8 marshaler on every call; nothing is returned to
            /// report success.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetFrameSync@SpoutSender@@QEAAXPEBD@Z")]
            internal static extern void SetFrameSync(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=0.10.6.0, Culture=neutral, PublicKeyToken=null")] string SenderName);

            /// <summary>
            /// dwTimeout is an unsigned 32-bit value passed unchanged, and the byte-sized bool is
            /// the call's only result.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?WaitFrameSync@SpoutSender@@QEAA_NPEBDK@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool WaitFrameSync(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=0.10.6.0, Culture=neutral, PublicKeyToken=null")] string SenderName, uint dwTimeout);

            /// <summary>
            /// data is marshalled as a UTF-8 string, not as a byte array, and length is sent
            /// separately rather than derived from data. A length that differs from the encoded
            /// byte count of data is passed through as given.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?WriteMemoryBuffer@SpoutSender@@QEAA_NPEBD0H@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool WriteMemoryBuffer(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=0.10.6.0, Culture=neutral, PublicKeyToken=null")] string name, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=0.10.6.0, Culture=neutral, PublicKeyToken=null")] string data, int length);

            /// <summary>
            /// Both the name and the int length go to native code unchanged; a negative length is
            /// not rejected here.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CreateMemoryBuffer@SpoutSender@@QEAA_NPEBDH@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool CreateMemoryBuffer(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=0.10.6.0, Culture=neutral, PublicKeyToken=null")] string name, int length);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?DeleteMemoryBuffer@SpoutSender@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool DeleteMemoryBuffer(global::System.IntPtr __instance);

            /// <summary>
            /// The int result comes straight from native code; managed code gives no meaning to
            /// particular values.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetMemoryBufferSize@SpoutSender@@QEAAHPEBD@Z")]
            internal static extern int GetMemoryBufferSize(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=0.10.6.0, Culture=neutral, PublicKeyToken=null")] string name);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?BindSharedTexture@SpoutSender@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool BindSharedTexture(global::System.IntPtr __instance);

            /// <summary>
            /// sendername is a caller-owned buffer that native code writes into, and MaxSize tells
            /// native code its capacity. For example, a stackalloc sbyte[256] buffer goes with
            /// MaxSize 256.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSender@SpoutSender@@QEAA_NHPEADH@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetSender(global::System.IntPtr __instance, int index, sbyte* sendername, int MaxSize);

            /// <summary>
            /// Results come back through four out-pointers that the caller supplies as addresses of
            /// its own locals. dxShareHandle receives a pointer-sized value because it is declared
            /// void**.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSenderInfo@SpoutSender@@QEAA_NPEBDAEAI1AEAPEAXAEAK@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetSenderInfo(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=0.10.6.0, Culture=neutral, PublicKeyToken=null")] string sendername, uint* width, uint* height, void** dxShareHandle, uint* dwFormat);

            /// <summary>
            /// No capacity argument travels with this buffer, unlike GetSender, so the size it
            /// needs is decided on the native side alone.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetActiveSender@SpoutSender@@QEAA_NPEAD@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetActiveSender(global::System.IntPtr __instance, sbyte* sendername);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetActiveSender@SpoutSender@@QEAA_NPEBD@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SetActiveSender(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=0.10.6.0, Culture=neutral, PublicKeyToken=null")] string sendername);

            /// <summary>
            /// adaptername is filled by native code up to maxchars, following the same
            /// caller-buffer pattern as GetSender.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetAdapterName@SpoutSender@@QEAA_NHPEADH@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetAdapterName(global::System.IntPtr __instance, int index, sbyte* adaptername, int maxchars);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetAdapter@SpoutSender@@QEAA_NH@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SetAdapter(global::System.IntPtr __instance, int index);

            /// <summary>
            /// The two output buffers share a single maxchars, so each buffer must be at least
            /// maxchars long.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetAdapterInfo@SpoutSender@@QEAA_NPEAD0H@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetAdapterInfo(global::System.IntPtr __instance, sbyte* renderdescription, sbyte* displaydescription, int maxchars);

            /// <summary>
            /// The managed SetDX9 method and the DX9 property setter both call this entry; only the
            /// method passes its bool result back to the caller.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetDX9@SpoutSender@@QEAA_N_N@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SetDX9(global::System.IntPtr __instance, bool bDX9);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetMemoryShareMode@SpoutSender@@QEAA_N_N@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SetMemoryShareMode(global::System.IntPtr __instance, bool bMem);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetCPUmode@SpoutSender@@QEAA_N_N@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SetCPUmode(global::System.IntPtr __instance, bool bCPU);

            /// <summary>
            /// One string goes in through the marshaler and the answer comes back in hostpath,
            /// capped by maxchars.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetHostPath@SpoutSender@@QEAA_NPEBDPEADH@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetHostPath(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=0.10.6.0, Culture=neutral, PublicKeyToken=null")] string sendername, sbyte* hostpath, int maxchars);

            /// <summary>
            /// The input is a bool, while the matching GetVerticalSync entry returns an int, so
            /// reads and writes of this setting use different types.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetVerticalSync@SpoutSender@@QEAA_N_N@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool SetVerticalSync(global::System.IntPtr __instance, bool bSync);

            /// <summary>
            /// CreateOpenGL and CloseOpenGL are separate exports that take only the object pointer
            /// and return a byte-sized bool.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CreateOpenGL@SpoutSender@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool CreateOpenGL(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CloseOpenGL@SpoutSender@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool CloseOpenGL(global::System.IntPtr __instance);

            /// <summary>
            /// The source and destination arguments are all uint, so swapping them still compiles.
            /// Keep the order SourceID, SourceTarget, DestID, DestTarget.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CopyTexture@SpoutSender@@QEAA_NIIIIII_NI@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool CopyTexture(global::System.IntPtr __instance, uint SourceID, uint SourceTarget, uint DestID, uint DestTarget, uint width, uint height, bool bInvert, uint HostFBO);

            /// <summary>
            /// Sendername is marshalled to UTF-8; width, height and dwFormat are passed unchanged
            /// as 32-bit unsigned values.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CreateSender@SpoutSender@@QEAA_NPEBDIIK@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool CreateSender(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=0.10.6.0, Culture=neutral, PublicKeyToken=null")] string Sendername, uint width, uint height, uint dwFormat);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?UpdateSender@SpoutSender@@QEAA_NPEBDII@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool UpdateSender(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=0.10.6.0, Culture=neutral, PublicKeyToken=null")] string Sendername, uint width, uint height);

            /// <summary>
            /// Returns a byte-sized bool read fresh on each call; the wrapper property caches
            /// nothing.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsInitialized@SpoutSender@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsInitialized(global::System.IntPtr __instance);

            /// <summary>
            /// Returns the address of native-owned characters rather than a string, leaving the
            /// Name property to decode it.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetName@SpoutSender@@QEAAPEBDXZ")]
            internal static extern global::System.IntPtr GetName(global::System.IntPtr __instance);

            /// <summary>
            /// GetWidth and GetHeight each return a uint read straight from the native object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetWidth@SpoutSender@@QEAAIXZ")]
            internal static extern uint GetWidth(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetHeight@SpoutSender@@QEAAIXZ")]
            internal static extern uint GetHeight(global::System.IntPtr __instance);

            /// <summary>
            /// Returns a double, so the Fps property can carry a fractional rate.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFps@SpoutSender@@QEAANXZ")]
            internal static extern double GetFps(global::System.IntPtr __instance);

            /// <summary>
            /// The frame value is a signed 32-bit int.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetFrame@SpoutSender@@QEAAJXZ")]
            internal static extern int GetFrame(global::System.IntPtr __instance);

            /// <summary>
            /// The handle comes back as an opaque IntPtr that managed code never dereferences.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetHandle@SpoutSender@@QEAAPEAXXZ")]
            internal static extern global::System.IntPtr GetHandle(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetCPU@SpoutSender@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetCPU(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetGLDX@SpoutSender@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetGLDX(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsFrameCountEnabled@SpoutSender@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsFrameCountEnabled(global::System.IntPtr __instance);

            /// <summary>
            /// This entry performs an action, yet the wrapper exposes it as a property getter.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?UnBindSharedTexture@SpoutSender@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool UnBindSharedTexture(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSharedTextureID@SpoutSender@@QEAAIXZ")]
            internal static extern uint GetSharedTextureID(global::System.IntPtr __instance);

            /// <summary>
            /// The getter and setter for this setting are separate exports, and the AutoShare
            /// property pairs them.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetAutoShare@SpoutSender@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetAutoShare(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetAutoShare@SpoutSender@@QEAAX_N@Z")]
            internal static extern void SetAutoShare(global::System.IntPtr __instance, bool bAuto);

            /// <summary>
            /// GetCPUshare and SetCPUshare back the CPUshare property in the same paired way.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetCPUshare@SpoutSender@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetCPUshare(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetCPUshare@SpoutSender@@QEAAX_N@Z")]
            internal static extern void SetCPUshare(global::System.IntPtr __instance, bool bCPU);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsGLDXready@SpoutSender@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsGLDXready(global::System.IntPtr __instance);

            /// <summary>
            /// The count comes from native code on each call; nothing in managed code stores it.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSenderCount@SpoutSender@@QEAAHXZ")]
            internal static extern int GetSenderCount(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetNumAdapters@SpoutSender@@QEAAHXZ")]
            internal static extern int GetNumAdapters(global::System.IntPtr __instance);

            /// <summary>
            /// Returns a raw pointer into native memory that the wrapper hands back without
            /// copying.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?AdapterName@SpoutSender@@QEAAPEADXZ")]
            internal static extern sbyte* AdapterName(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetAdapter@SpoutSender@@QEAAHXZ")]
            internal static extern int GetAdapter(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetBufferMode@SpoutSender@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetBufferMode(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetBufferMode@SpoutSender@@QEAAX_N@Z")]
            internal static extern void SetBufferMode(global::System.IntPtr __instance, bool bActive);

            /// <summary>
            /// GetBuffers and SetBuffers use a plain int with no range check on either side of the
            /// boundary.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetBuffers@SpoutSender@@QEAAHXZ")]
            internal static extern int GetBuffers(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetBuffers@SpoutSender@@QEAAXH@Z")]
            internal static extern void SetBuffers(global::System.IntPtr __instance, int nBuffers);

            /// <summary>
            /// The maximum sender count is read and written as int through two separate exports.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetMaxSenders@SpoutSender@@QEAAHXZ")]
            internal static extern int GetMaxSenders(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetMaxSenders@SpoutSender@@QEAAXH@Z")]
            internal static extern void SetMaxSenders(global::System.IntPtr __instance, int maxSenders);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetDX9@SpoutSender@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetDX9(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetMemoryShareMode@SpoutSender@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetMemoryShareMode(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetCPUmode@SpoutSender@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool GetCPUmode(global::System.IntPtr __instance);

            /// <summary>
            /// The share mode is an int whose values are interpreted only by native code.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetShareMode@SpoutSender@@QEAAHXZ")]
            internal static extern int GetShareMode(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetShareMode@SpoutSender@@QEAAXH@Z")]
            internal static extern void SetShareMode(global::System.IntPtr __instance, int mode);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetVerticalSync@SpoutSender@@QEAAHXZ")]
            internal static extern int GetVerticalSync(global::System.IntPtr __instance);

            /// <summary>
            /// Returns the version as an int read from native code on each call.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetSpoutVersion@SpoutSender@@QEAAHXZ")]
            internal static extern int GetSpoutVersion(global::System.IntPtr __instance);
        }

        /// <summary>
        /// Maps a native object's address to its managed wrapper so that one address can resolve to
        /// one wrapper. ConcurrentDictionary makes individual lookups and writes thread-safe.
        /// Entries are strong references, so a registered wrapper stays reachable until Dispose
        /// removes it.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, SpoutSender> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, SpoutSender>();

        /// <summary>
        /// True only when this wrapper allocated the block itself, through a public constructor or
        /// the __Internal copy path. Dispose reads it to decide whether to free the block, and
        /// Dispose() and the finalizer pass it as callNativeDtor. The default of false leaves
        /// foreign pointers untouched.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Address of the native object, passed as the first argument to every native call. It is
        /// IntPtr.Zero after Dispose or when a null pointer was wrapped, and Dispose treats zero as
        /// its already-released marker.
        /// </summary>
        public IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Wraps an existing address without copying it, taking ownership or registering it in
        /// NativeToManagedMap.
        /// </summary>
        internal static SpoutSender __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new SpoutSender(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// A zero address maps to null, and a registered wrapper is returned as is. Otherwise a new
        /// non-owning wrapper is built and stored only when saveInstance is true. With the default
        /// of false, two calls for the same unregistered address return two distinct wrappers.
        /// </summary>
        internal static SpoutSender __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            global::SpoutDX.SpoutSender __result0;
            if (global::SpoutDX.SpoutSender.NativeToManagedMap.TryGetValue(native, out __result0))
                return __result0;
            var __result1 = global::SpoutDX.SpoutSender.__CreateInstance(native, skipVTables);
            if (saveInstance)
            {
                // Indexer assignment adds an entry for this address or replaces an existing one.
                global::SpoutDX.SpoutSender.NativeToManagedMap[native] = __result1;
            }
            return __result1;
        }

        /// <summary>
        /// Takes the native struct by value and returns an owning wrapper around a fresh native
        /// copy of it, made through the private constructor.
        /// </summary>
        internal static SpoutSender __CreateInstance(SpoutSender.__Internal native, bool skipVTables = false)
        {
            return new SpoutSender(native, skipVTables);
        }

        /// <summary>
        /// native is a by-value parameter, so &amp;native is the address of this method's own copy.
        /// cctor copies from it into a new 1960-byte block before the method returns. The caller
        /// owns the returned pointer.
        /// </summary>
        private static void* __CopyValue(SpoutSender.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(SpoutSender.__Internal));
            SpoutSender.__Internal.cctor(ret, new IntPtr(&native));
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained this(...) call runs first and stores the copied pointer in __Instance. By
        /// the time this body marks ownership and registers, __Instance already refers to the new
        /// block.
        /// </summary>
        private SpoutSender(SpoutSender.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer returns early and leaves __Instance at IntPtr.Zero, which turns Dispose
        /// into a no-op. Ownership is not set here, so on Dispose this path neither destroys nor
        /// frees the pointer.
        /// </summary>
        protected SpoutSender(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// The steps run in order: allocate 1960 uninitialized bytes, claim ownership, register the
        /// address, then let the native ctor initialize the block. If AllocHGlobal fails it throws
        /// OutOfMemoryException before anything is registered.
        /// </summary>
        public SpoutSender()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(SpoutSender.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance);
        }

        /// <summary>
        /// Makes an independent native copy of another wrapper's object through cctor. The two
        /// wrappers then own separate blocks and each has to be disposed on its own.
        /// </summary>
        public SpoutSender(global::SpoutDX.SpoutSender _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(SpoutSender.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // A null source raises ArgumentNullException, because the native copy works from a
            // reference.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            var arg0 = _0.__Instance;
            __Internal.cctor(__Instance, arg0);
        }

        /// <summary>
        /// Runs on the finalizer thread when the wrapper becomes unreachable without being
        /// disposed, and tears down with disposing set to false.
        /// </summary>
        ~SpoutSender()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        /// <summary>
        /// Passes the ownership flag as callNativeDtor, so only owned objects get dtor.
        /// SuppressFinalize then takes the wrapper off the finalization queue, even though a later
        /// finalizer would find __Instance zero and return anyway.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag does not change any step here; callNativeDtor and
        /// __ownsNativeInstance decide, independently, whether dtor runs and whether the block is
        /// freed.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // Zero marks a wrapper that was already released or wrapped a null pointer, so a
            // repeated Dispose, or a finalizer after Dispose, stops here.
            if (__Instance == IntPtr.Zero)
                return;
            SpoutSender __dummy;
            // Removing the entry first means __GetOrCreateInstance can no longer hand out this
            // wrapper once teardown has begun. TryRemove simply returns false if the address was
            // never registered.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // The native teardown has to come before FreeHGlobal, because dtor still reads and
            // writes the block.
            if (callNativeDtor)
                __Internal.dtor(__Instance);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            // Zeroing makes any later call to this method return at the first check.
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Forwards directly with no null or length check; native code receives whatever the
        /// marshaler produces.
        /// </summary>
        public void SetSenderName(string sendername)
        {
            __Internal.SetSenderName(__Instance, sendername);
        }

        public void SetSenderFormat(uint dwFormat)
        {
            __Internal.SetSenderFormat(__Instance, dwFormat);
        }

        /// <summary>
        /// Acts only through native code and leaves __Instance and the map entry as they were, so
        /// Dispose is still needed to free the block.
        /// </summary>
        public void ReleaseSender()
        {
            __Internal.ReleaseSender(__Instance);
        }

        /// <summary>
        /// Returns native success unchanged; width and height are not compared with anything on the
        /// managed side.
        /// </summary>
        public bool SendFbo(uint FboID, uint width, uint height, bool bInvert)
        {
            var __ret = __Internal.SendFbo(__Instance, FboID, width, height, bInvert);
            return __ret;
        }

        /// <summary>
        /// All six arguments pass straight through, and a false return is the only sign of failure.
        /// </summary>
        public bool SendTexture(uint TextureID, uint TextureTarget, uint width, uint height, bool bInvert, uint HostFBO)
        {
            var __ret = __Internal.SendTexture(__Instance, TextureID, TextureTarget, width, height, bInvert, HostFBO);
            return __ret;
        }

        /// <summary>
        /// The caller owns pixels and must keep it pinned and sized for the image until this
        /// returns, since no length is passed.
        /// </summary>
        public bool SendImage(byte* pixels, uint width, uint height, uint glFormat, bool bInvert, uint HostFBO)
        {
            var __ret = __Internal.SendImage(__Instance, pixels, width, height, glFormat, bInvert, HostFBO);
            return __ret;
        }

        /// <summary>
        /// The flag is passed on as given; IsFrameCountEnabled reads the current state back from
        /// native code.
        /// </summary>
        public void SetFrameCount(bool bEnable)
        {
            __Internal.SetFrameCount(__Instance, bEnable);
        }

        public void DisableFrameCount()
        {
            __Internal.DisableFrameCount(__Instance);
        }

        /// <summary>
        /// fps goes to native code with no range check.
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
        /// The bool from native code is returned as is; this wrapper adds no timeout handling of
        /// its own.
        /// </summary>
        public bool WaitFrameSync(string SenderName, uint dwTimeout)
        {
            var __ret = __Internal.WaitFrameSync(__Instance, SenderName, dwTimeout);
            return __ret;
        }

        /// <summary>
        /// length is sent exactly as given, independent of how many bytes data encodes to in UTF-8.
        /// </summary>
        public bool WriteMemoryBuffer(string name, string data, int length)
        {
            var __ret = __Internal.WriteMemoryBuffer(__Instance, name, data, length);
            return __ret;
        }

        /// <summary>
        /// Creation is reported only through the returned bool.
        /// </summary>
        public bool CreateMemoryBuffer(string name, int length)
        {
            var __ret = __Internal.CreateMemoryBuffer(__Instance, name, length);
            return __ret;
        }

        public bool DeleteMemoryBuffer()
        {
            var __ret = __Internal.DeleteMemoryBuffer(__Instance);
            return __ret;
        }

        /// <summary>
        /// The size comes straight from native code as an int.
        /// </summary>
        public int GetMemoryBufferSize(string name)
        {
            var __ret = __Internal.GetMemoryBufferSize(__Instance, name);
            return __ret;
        }

        public bool BindSharedTexture()
        {
            var __ret = __Internal.BindSharedTexture(__Instance);
            return __ret;
        }

        /// <summary>
        /// On success, native code has written a zero-terminated name into the caller's buffer,
        /// which can be read back, for example, with Marshal.PtrToStringUTF8((IntPtr)sendername).
        /// </summary>
        public bool GetSender(int index, sbyte* sendername, int MaxSize)
        {
            var __ret = __Internal.GetSender(__Instance, index, sendername, MaxSize);
            return __ret;
        }

        /// <summary>
        /// The caller must supply a buffer large enough for whatever native code writes, because no
        /// size goes with it.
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
        /// maxchars should match the real capacity of adaptername, as with GetSender.
        /// </summary>
        public bool GetAdapterName(int index, sbyte* adaptername, int maxchars)
        {
            var __ret = __Internal.GetAdapterName(__Instance, index, adaptername, maxchars);
            return __ret;
        }

        /// <summary>
        /// Returns whether native code accepted the index, unlike the Adapter setter, which
        /// discards that result.
        /// </summary>
        public bool SetAdapter(int index)
        {
            var __ret = __Internal.SetAdapter(__Instance, index);
            return __ret;
        }

        /// <summary>
        /// Both buffers are filled under the same maxchars limit.
        /// </summary>
        public bool GetAdapterInfo(sbyte* renderdescription, sbyte* displaydescription, int maxchars)
        {
            var __ret = __Internal.GetAdapterInfo(__Instance, renderdescription, displaydescription, maxchars);
            return __ret;
        }

        /// <summary>
        /// Returns native acceptance, which the DX9 property setter drops.
        /// </summary>
        public bool SetDX9(bool bDX9)
        {
            var __ret = __Internal.SetDX9(__Instance, bDX9);
            return __ret;
        }

        /// <summary>
        /// Returns native acceptance, which the MemoryShareMode setter drops.
        /// </summary>
        public bool SetMemoryShareMode(bool bMem)
        {
            var __ret = __Internal.SetMemoryShareMode(__Instance, bMem);
            return __ret;
        }

        /// <summary>
        /// Returns native acceptance, which the CPUmode setter drops.
        /// </summary>
        public bool SetCPUmode(bool bCPU)
        {
            var __ret = __Internal.SetCPUmode(__Instance, bCPU);
            return __ret;
        }

        /// <summary>
        /// On success the path is in hostpath, limited to maxchars.
        /// </summary>
        public bool GetHostPath(string sendername, sbyte* hostpath, int maxchars)
        {
            var __ret = __Internal.GetHostPath(__Instance, sendername, hostpath, maxchars);
            return __ret;
        }

        /// <summary>
        /// Takes a bool, while the VerticalSync property reads back an int.
        /// </summary>
        public bool SetVerticalSync(bool bSync)
        {
            var __ret = __Internal.SetVerticalSync(__Instance, bSync);
            return __ret;
        }

        /// <summary>
        /// Returns native success only; the wrapper tracks no state of its own.
        /// </summary>
        public bool CreateOpenGL()
        {
            var __ret = __Internal.CreateOpenGL(__Instance);
            return __ret;
        }

        public bool CloseOpenGL()
        {
            var __ret = __Internal.CloseOpenGL(__Instance);
            return __ret;
        }

        /// <summary>
        /// Argument order is easy to get wrong because every ID and target is a uint; the compiler
        /// will not catch a swap.
        /// </summary>
        public bool CopyTexture(uint SourceID, uint SourceTarget, uint DestID, uint DestTarget, uint width, uint height, bool bInvert, uint HostFBO)
        {
            var __ret = __Internal.CopyTexture(__Instance, SourceID, SourceTarget, DestID, DestTarget, width, height, bInvert, HostFBO);
            return __ret;
        }

        /// <summary>
        /// Only the returned bool reports whether the sender was created; the wrapper records
        /// nothing.
        /// </summary>
        public bool CreateSender(string Sendername, uint width, uint height, uint dwFormat)
        {
            var __ret = __Internal.CreateSender(__Instance, Sendername, width, height, dwFormat);
            return __ret;
        }

        /// <summary>
        /// Sendername, width and height are forwarded unchanged.
        /// </summary>
        public bool UpdateSender(string Sendername, uint width, uint height)
        {
            var __ret = __Internal.UpdateSender(__Instance, Sendername, width, height);
            return __ret;
        }

        /// <summary>
        /// Queries native code on every read; nothing is cached.
        /// </summary>
        public bool IsInitialized
        {
            get
            {
                var __ret = __Internal.IsInitialized(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// GetName yields a pointer to native-owned characters, and MarshalUtil.GetString copies
        /// them into a new managed string as UTF-8. The string stays valid if the native name later
        /// changes, and each read allocates a fresh one.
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
        /// Width and Height are read from native code on each access, so they always show the
        /// native object's current values.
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

        /// <summary>
        /// The double is returned exactly as native code computes it.
        /// </summary>
        public double Fps
        {
            get
            {
                var __ret = __Internal.GetFps(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// The frame value is a signed int passed through unchanged.
        /// </summary>
        public int Frame
        {
            get
            {
                var __ret = __Internal.GetFrame(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// The IntPtr is returned as is; managed code does not own or release it.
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

        public bool IsFrameCountEnabled
        {
            get
            {
                var __ret = __Internal.IsFrameCountEnabled(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// Unlike the other getters, reading this property performs the native unbind each time and
        /// returns its success flag. A repeated read or a debugger watch therefore repeats the
        /// call.
        /// </summary>
        public bool UnBindSharedTexture
        {
            get
            {
                var __ret = __Internal.UnBindSharedTexture(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// Returns the native texture ID as a uint without any conversion.
        /// </summary>
        public uint SharedTextureID
        {
            get
            {
                var __ret = __Internal.GetSharedTextureID(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// The getter and setter call separate exports and hold no managed copy of the value.
        /// </summary>
        public bool AutoShare
        {
            get
            {
                var __ret = __Internal.GetAutoShare(__Instance);
                return __ret;
            }

            set
            {
                __Internal.SetAutoShare(__Instance, value);
            }
        }

        /// <summary>
        /// Maps to GetCPUshare and SetCPUshare; the value lives only in native code.
        /// </summary>
        public bool CPUshare
        {
            get
            {
                var __ret = __Internal.GetCPUshare(__Instance);
                return __ret;
            }

            set
            {
                __Internal.SetCPUshare(__Instance, value);
            }
        }

        /// <summary>
        /// Asks native code on each read whether the condition holds.
        /// </summary>
        public bool IsGLDXready
        {
            get
            {
                var __ret = __Internal.IsGLDXready(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// The count is fetched fresh on every read.
        /// </summary>
        public int SenderCount
        {
            get
            {
                var __ret = __Internal.GetSenderCount(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// Returns the native adapter count as an int.
        /// </summary>
        public int NumAdapters
        {
            get
            {
                var __ret = __Internal.GetNumAdapters(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// Returns a raw pointer into native memory without copying it, so the text is valid only
        /// as long as native code keeps it.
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
        /// The setter forwards to SetAdapter and drops its bool. Call SetAdapter directly to learn
        /// whether the switch succeeded.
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
        /// Get and set both go straight to native code, with no managed cache.
        /// </summary>
        public bool BufferMode
        {
            get
            {
                var __ret = __Internal.GetBufferMode(__Instance);
                return __ret;
            }

            set
            {
                __Internal.SetBufferMode(__Instance, value);
            }
        }

        /// <summary>
        /// An int passed unchanged in both directions, with no range check.
        /// </summary>
        public int Buffers
        {
            get
            {
                var __ret = __Internal.GetBuffers(__Instance);
                return __ret;
            }

            set
            {
                __Internal.SetBuffers(__Instance, value);
            }
        }

        /// <summary>
        /// The value is stored only natively; reading it again calls native code.
        /// </summary>
        public int MaxSenders
        {
            get
            {
                var __ret = __Internal.GetMaxSenders(__Instance);
                return __ret;
            }

            set
            {
                __Internal.SetMaxSenders(__Instance, value);
            }
        }

        /// <summary>
        /// The setter drops the bool that SetDX9 returns, so call SetDX9 directly to check success.
        /// </summary>
        public bool DX9
        {
            get
            {
                var __ret = __Internal.GetDX9(__Instance);
                return __ret;
            }

            set
            {
                __Internal.SetDX9(__Instance, value);
            }
        }

        /// <summary>
        /// The setter drops the bool from SetMemoryShareMode.
        /// </summary>
        public bool MemoryShareMode
        {
            get
            {
                var __ret = __Internal.GetMemoryShareMode(__Instance);
                return __ret;
            }

            set
            {
                __Internal.SetMemoryShareMode(__Instance, value);
            }
        }

        /// <summary>
        /// The setter drops the bool from SetCPUmode.
        /// </summary>
        public bool CPUmode
        {
            get
            {
                var __ret = __Internal.GetCPUmode(__Instance);
                return __ret;
            }

            set
            {
                __Internal.SetCPUmode(__Instance, value);
            }
        }

        /// <summary>
        /// The mode is an int that only native code interprets; any value passes through.
        /// </summary>
        public int ShareMode
        {
            get
            {
                var __ret = __Internal.GetShareMode(__Instance);
                return __ret;
            }

            set
            {
                __Internal.SetShareMode(__Instance, value);
            }
        }

        /// <summary>
        /// Read-only here; changes go through SetVerticalSync(bool), while this getter reports an
        /// int.
        /// </summary>
        public int VerticalSync
        {
            get
            {
                var __ret = __Internal.GetVerticalSync(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// Returns the version number as an int, fetched from native code on each read.
        /// </summary>
        public int SpoutVersion
        {
            get
            {
                var __ret = __Internal.GetSpoutVersion(__Instance);
                return __ret;
            }
        }
    }
}
