/*
 * Loads the native SpoutDX library once and records, for each named export it needs, the address
 * ResolveSymbol returns, so other code can read those addresses as IntPtr values without looking
 * names up itself. All the work happens in the static constructor: it loads the library by name,
 * throws DllNotFoundException if that yields IntPtr.Zero, then makes one ResolveSymbol call per
 * property and stores the result. The CLR runs a static constructor before the first access to any
 * static member, so callers need no set-up call and face no call order. After initialization the
 * properties hold no shared, changing state; none has a setter.
 */
namespace SpoutDX.__Symbols
{
    using global::System;

    /// <summary>
    /// Holds only static, get-only properties, one per native symbol name, plus a static
    /// constructor that fills them, so instances carry no state and code reads the values through
    /// the type name. The class shares its name with the outer SpoutDX namespace, so code outside
    /// this namespace may need the full name SpoutDX.__Symbols.SpoutDX to reach it. Being internal,
    /// it is reachable only from inside this assembly.
    /// </summary>
    internal unsafe class SpoutDX
    {
        public static IntPtr _D3D11_DEFAULT__3UCD3D11_DEFAULT__B { get; }

        /// <summary>
        /// The __MIDL_itf properties come in pairs that differ only in the _c_ or _s_ before
        /// ifspec, with c declared before s for each number. Their symbol names contain only
        /// letters, digits and underscores. The property name is therefore the symbol name
        /// unchanged, and the constructor passes that same text to ResolveSymbol.
        /// </summary>
        public static IntPtr __MIDL_itf_d3d11_0000_0000_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0000_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0001_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0001_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0002_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0002_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0003_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0003_v0_0_s_ifspec { get; }

        /// <summary>
        /// A symbol added to this list needs a matching assignment in the static constructor. The
        /// compiler does not require that assignment, and a static auto-property that is never
        /// assigned keeps its default of IntPtr.Zero without any error.
        /// </summary>
        public static IntPtr __MIDL_itf_d3d11_0000_0004_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0004_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0005_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0005_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0006_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0006_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0007_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0007_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0008_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0008_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0009_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0009_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0010_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0010_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0011_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0011_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0012_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0012_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0013_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0013_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0021_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0021_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0022_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0022_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0023_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0023_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0025_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0025_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0026_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0026_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0029_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0029_v0_0_s_ifspec { get; }

        /// <summary>
        /// This decorated-name property sits between the 0029 and 0030 interface pairs, and its
        /// assignment sits at the matching spot in the constructor. Declarations and assignments
        /// can therefore be compared entry against entry. Its name follows the same '?' and '@' to
        /// '_' rule as _D3D11_DEFAULT__3UCD3D11_DEFAULT__B above.
        /// </summary>
        public static IntPtr _D3D11_VIDEO_DEFAULT__3UCD3D11_VIDEO_DEFAULT__B { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0030_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0030_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0031_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0031_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0032_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0032_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0033_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0033_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0034_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0034_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0035_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0035_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0036_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0036_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0037_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0037_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0040_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0040_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0041_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11_0000_0041_v0_0_s_ifspec { get; }

        /// <summary>
        /// The ocidl pairs follow the same c-then-s layout and the same unchanged-name rule as the
        /// d3d11 pairs above.
        /// </summary>
        public static IntPtr __MIDL_itf_ocidl_0000_0000_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_ocidl_0000_0000_v0_0_s_ifspec { get; }

        /// <summary>
        /// Unlike the __MIDL_itf names, this property carries a leading underscore that its symbol
        /// lacks. The constructor resolves IOleControlTypes_v1_0_c_ifspec, without an underscore,
        /// and stores the result here. The property can be renamed without touching the lookup, but
        /// the string must keep the exact export spelling.
        /// </summary>
        public static IntPtr _IOleControlTypes_v1_0_c_ifspec { get; }

        public static IntPtr _IOleControlTypes_v1_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_ocidl_0000_0001_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_ocidl_0000_0001_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_ocidl_0000_0005_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_ocidl_0000_0005_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_ocidl_0000_0036_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_ocidl_0000_0036_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_ocidl_0000_0037_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_ocidl_0000_0037_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_ocidl_0000_0038_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_ocidl_0000_0038_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_ocidl_0000_0039_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_ocidl_0000_0039_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_ocidl_0000_0040_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_ocidl_0000_0040_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_ocidl_0000_0041_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_ocidl_0000_0041_v0_0_s_ifspec { get; }

        /// <summary>
        /// The d3dcommon, d3d11sdklayers, d3d10_1, d3d10 and d3d10sdklayers pairs below keep the
        /// same pattern. Each declared pair has a matching pair of ResolveSymbol calls, in the same
        /// relative order.
        /// </summary>
        public static IntPtr __MIDL_itf_d3dcommon_0000_0000_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3dcommon_0000_0000_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3dcommon_0000_0001_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3dcommon_0000_0001_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3dcommon_0000_0002_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3dcommon_0000_0002_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11sdklayers_0000_0000_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11sdklayers_0000_0000_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11sdklayers_0000_0001_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11sdklayers_0000_0001_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11sdklayers_0000_0002_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11sdklayers_0000_0002_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11sdklayers_0000_0005_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11sdklayers_0000_0005_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11sdklayers_0000_0006_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d11sdklayers_0000_0006_v0_0_s_ifspec { get; }

        /// <summary>
        /// The underscore inside the d3d10_1 prefix is part of the symbol itself. The property name
        /// is still the symbol name verbatim, and no character mapping applies.
        /// </summary>
        public static IntPtr __MIDL_itf_d3d10_1_0000_0000_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_1_0000_0000_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_1_0000_0001_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_1_0000_0001_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_1_0000_0002_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_1_0000_0002_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_1_0000_0003_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_1_0000_0003_v0_0_s_ifspec { get; }

        /// <summary>
        /// The d3d10 block is the longest run of pairs. Like the others, its order here matches the
        /// order of its lookups in the constructor.
        /// </summary>
        public static IntPtr __MIDL_itf_d3d10_0000_0000_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0000_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0001_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0001_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0002_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0002_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0003_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0003_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0004_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0004_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0005_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0005_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0006_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0006_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0007_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0007_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0008_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0008_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0009_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0009_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0010_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0010_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0011_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0011_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0012_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0012_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0017_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0017_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0018_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0018_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0019_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0019_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0021_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0021_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0023_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0023_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0024_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10_0000_0024_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10sdklayers_0000_0000_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10sdklayers_0000_0000_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10sdklayers_0000_0002_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10sdklayers_0000_0002_v0_0_s_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10sdklayers_0000_0003_v0_0_c_ifspec { get; }

        public static IntPtr __MIDL_itf_d3d10sdklayers_0000_0003_v0_0_s_ifspec { get; }

        /// <summary>
        /// From here on every property comes from a Microsoft C++ decorated name beginning with
        /// '?'. Its identifier part, here wglDXOpenDeviceNV, lies between the '?' and the first
        /// '@@'. The rest of the string encodes the declared C++ type and must match the native
        /// declaration exactly, so a type change on the native side changes the string this class
        /// needs.
        /// </summary>
        public static IntPtr _wglDXOpenDeviceNV__3P6APEAXPEAX_ZEA { get; }

        public static IntPtr _wglDXCloseDeviceNV__3P6AHPEAX_ZEA { get; }

        public static IntPtr _wglDXRegisterObjectNV__3P6APEAXPEAX0III_ZEA { get; }

        public static IntPtr _wglDXUnregisterObjectNV__3P6AHPEAX0_ZEA { get; }

        public static IntPtr _wglDXSetResourceShareHandleNV__3P6AHPEAX0_ZEA { get; }

        public static IntPtr _wglDXLockObjectsNV__3P6AHPEAXHPEAPEAX_ZEA { get; }

        public static IntPtr _wglDXUnlockObjectsNV__3P6AHPEAXHPEAPEAX_ZEA { get; }

        public static IntPtr _glBindFramebufferEXT__3P6AXII_ZEA { get; }

        public static IntPtr _glBindRenderbufferEXT__3P6AXII_ZEA { get; }

        public static IntPtr _glCheckFramebufferStatusEXT__3P6AII_ZEA { get; }

        public static IntPtr _glDeleteFramebuffersEXT__3P6AXHPEBI_ZEA { get; }

        /// <summary>
        /// The identifier part here is glDeleteRenderBuffersEXT, with a capital B, in both the
        /// property and the constructor's string. Export names are matched with case, so the string
        /// must keep exactly the casing the native export uses.
        /// </summary>
        public static IntPtr _glDeleteRenderBuffersEXT__3P6AXHPEBI_ZEA { get; }

        public static IntPtr _glFramebufferRenderbufferEXT__3P6AXIIII_ZEA { get; }

        public static IntPtr _glFramebufferTexture1DEXT__3P6AXIIIIH_ZEA { get; }

        public static IntPtr _glFramebufferTexture2DEXT__3P6AXIIIIH_ZEA { get; }

        public static IntPtr _glFramebufferTexture3DEXT__3P6AXIIIIHH_ZEA { get; }

        public static IntPtr _glGenFramebuffersEXT__3P6AXHPEAI_ZEA { get; }

        public static IntPtr _glGenRenderbuffersEXT__3P6AXHPEAI_ZEA { get; }

        public static IntPtr _glGenerateMipmapEXT__3P6AXI_ZEA { get; }

        public static IntPtr _glGetFramebufferAttachmentParameterivEXT__3P6AXIIIPEAH_ZEA { get; }

        public static IntPtr _glGetRenderbufferParameterivEXT__3P6AXIIPEAH_ZEA { get; }

        public static IntPtr _glIsFramebufferEXT__3P6AEI_ZEA { get; }

        public static IntPtr _glIsRenderbufferEXT__3P6AEI_ZEA { get; }

        public static IntPtr _glRenderbufferStorageEXT__3P6AXIIHH_ZEA { get; }

        public static IntPtr _glBlitFramebufferEXT__3P6AXHHHHHHHHII_ZEA { get; }

        public static IntPtr _wglSwapIntervalEXT__3P6AHH_ZEA { get; }

        public static IntPtr _wglGetSwapIntervalEXT__3P6AHXZEA { get; }

        /// <summary>
        /// The buffer-object names, glGenBuffersEXT through glGetBufferParameterivEXT, follow the
        /// same decorated-name rule. Their strings appear in the constructor in this same order.
        /// </summary>
        public static IntPtr _glGenBuffersEXT__3P6AXHPEBI_ZEA { get; }

        public static IntPtr _glDeleteBuffersEXT__3P6AXHPEBI_ZEA { get; }

        public static IntPtr _glBindBufferEXT__3P6AXII_ZEA { get; }

        public static IntPtr _glBufferDataEXT__3P6AXI_JPEBXI_ZEA { get; }

        public static IntPtr _glBufferStorageEXT__3P6AXI_JPEBXI_ZEA { get; }

        public static IntPtr _glMapBufferEXT__3P6APEAXII_ZEA { get; }

        public static IntPtr _glMapBufferRangeEXT__3P6APEAXI_J0I_ZEA { get; }

        public static IntPtr _glUnmapBufferEXT__3P6AXI_ZEA { get; }

        public static IntPtr _glGetBufferParameterivEXT__3P6AXIIPEAH_ZEA { get; }

        public static IntPtr _glClientWaitSyncEXT__3P6AIPEAU__GLsync__I_K_ZEA { get; }

        /// <summary>
        /// Here three '@' characters in a row follow GLsync in the symbol, which gives three
        /// underscores before ZEA in the property name.
        /// </summary>
        public static IntPtr _glDeleteSyncEXT__3P6AXPEAU__GLsync___ZEA { get; }

        public static IntPtr _glFenceSyncEXT__3P6APEAU__GLsync__II_ZEA { get; }

        /// <summary>
        /// The last two identifiers, glCopyImageSubData and glGetInternalFormativ, have no EXT
        /// suffix; the mapping rule is unchanged.
        /// </summary>
        public static IntPtr _glCopyImageSubData__3P6AXIIHHHHIIHHHHHHH_ZEA { get; }

        /// <summary>
        /// This is the last declared symbol, and its assignment is also the constructor's last
        /// statement. A symbol appended here belongs after that assignment, so the two lists stay
        /// in the same order.
        /// </summary>
        public static IntPtr _glGetInternalFormativ__3P6AXIIIHPEAH_ZEA { get; }

        /// <summary>
        /// The CLR runs this once, before the first read of any property, even if several threads
        /// touch the class at the same moment. Because the class declares an explicit static
        /// constructor, it is not marked beforefieldinit, so the run happens at first access and
        /// not at an earlier point the runtime chooses. If it throws, the runtime wraps the
        /// exception in TypeInitializationException. Every later access to the class then throws
        /// again for the rest of the application domain's life, with no retry.
        /// </summary>
        static SpoutDX()
        {
            // The name passed to the loader has no directory and no file extension. Turning it
            // into a file on disk is left to CppSharp.SymbolResolver.LoadImage.
            var lib = "SpoutDX";
            // lib is passed by ref, so LoadImage may replace it; the exception below reports
            // whatever lib holds after the call. Every ResolveSymbol call that follows uses the
            // handle returned here.
            var loadedLib = CppSharp.SymbolResolver.LoadImage(ref lib);
            // A zero handle is the only failure checked in this constructor. If it occurs,
            // initialization stops with DllNotFoundException before any property is assigned.
            // Because the type then fails to initialize, no caller can read a property left
            // half-set by a failed load.
            if (loadedLib == IntPtr.Zero)
                throw new System.DllNotFoundException(lib);

            // Each call below looks up one exact string in the loaded library and stores the
            // returned IntPtr in the matching property. Unlike the library handle above, no result
            // here is compared with IntPtr.Zero; a reader sees exactly what ResolveSymbol gave.
            // This first string shows the decorated form, whose property name is the string with
            // '?' and '@' replaced by '_'.
            _D3D11_DEFAULT__3UCD3D11_DEFAULT__B = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?D3D11_DEFAULT@@3UCD3D11_DEFAULT@@B");
            // The undecorated MIDL names are passed exactly as the property names spell them. Each
            // c lookup is followed immediately by its s partner, mirroring the declarations.
            __MIDL_itf_d3d11_0000_0000_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0000_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0000_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0000_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0001_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0001_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0001_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0001_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0002_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0002_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0002_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0002_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0003_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0003_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0003_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0003_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0004_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0004_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0004_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0004_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0005_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0005_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0005_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0005_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0006_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0006_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0006_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0006_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0007_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0007_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0007_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0007_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0008_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0008_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0008_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0008_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0009_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0009_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0009_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0009_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0010_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0010_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0010_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0010_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0011_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0011_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0011_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0011_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0012_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0012_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0012_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0012_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0013_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0013_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0013_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0013_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0021_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0021_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0021_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0021_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0022_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0022_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0022_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0022_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0023_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0023_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0023_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0023_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0025_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0025_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0025_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0025_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0026_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0026_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0026_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0026_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0029_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0029_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0029_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0029_v0_0_s_ifspec");
            // The decorated video default name is resolved between the 0029 and 0030 pairs, the
            // same position its property holds among the declarations.
            _D3D11_VIDEO_DEFAULT__3UCD3D11_VIDEO_DEFAULT__B = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?D3D11_VIDEO_DEFAULT@@3UCD3D11_VIDEO_DEFAULT@@B");
            __MIDL_itf_d3d11_0000_0030_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0030_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0030_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0030_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0031_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0031_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0031_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0031_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0032_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0032_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0032_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0032_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0033_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0033_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0033_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0033_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0034_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0034_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0034_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0034_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0035_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0035_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0035_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0035_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0036_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0036_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0036_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0036_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0037_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0037_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0037_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0037_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0040_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0040_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0040_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0040_v0_0_s_ifspec");
            __MIDL_itf_d3d11_0000_0041_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0041_v0_0_c_ifspec");
            __MIDL_itf_d3d11_0000_0041_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11_0000_0041_v0_0_s_ifspec");
            // The ocidl lookups start here, still one c lookup and one s lookup per number.
            __MIDL_itf_ocidl_0000_0000_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_ocidl_0000_0000_v0_0_c_ifspec");
            __MIDL_itf_ocidl_0000_0000_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_ocidl_0000_0000_v0_0_s_ifspec");
            // The string has no leading underscore, though the property does. Changing the string
            // to match the property would look up a different name.
            _IOleControlTypes_v1_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "IOleControlTypes_v1_0_c_ifspec");
            _IOleControlTypes_v1_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "IOleControlTypes_v1_0_s_ifspec");
            __MIDL_itf_ocidl_0000_0001_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_ocidl_0000_0001_v0_0_c_ifspec");
            __MIDL_itf_ocidl_0000_0001_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_ocidl_0000_0001_v0_0_s_ifspec");
            __MIDL_itf_ocidl_0000_0005_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_ocidl_0000_0005_v0_0_c_ifspec");
            __MIDL_itf_ocidl_0000_0005_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_ocidl_0000_0005_v0_0_s_ifspec");
            __MIDL_itf_ocidl_0000_0036_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_ocidl_0000_0036_v0_0_c_ifspec");
            __MIDL_itf_ocidl_0000_0036_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_ocidl_0000_0036_v0_0_s_ifspec");
            __MIDL_itf_ocidl_0000_0037_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_ocidl_0000_0037_v0_0_c_ifspec");
            __MIDL_itf_ocidl_0000_0037_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_ocidl_0000_0037_v0_0_s_ifspec");
            __MIDL_itf_ocidl_0000_0038_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_ocidl_0000_0038_v0_0_c_ifspec");
            __MIDL_itf_ocidl_0000_0038_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_ocidl_0000_0038_v0_0_s_ifspec");
            __MIDL_itf_ocidl_0000_0039_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_ocidl_0000_0039_v0_0_c_ifspec");
            __MIDL_itf_ocidl_0000_0039_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_ocidl_0000_0039_v0_0_s_ifspec");
            __MIDL_itf_ocidl_0000_0040_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_ocidl_0000_0040_v0_0_c_ifspec");
            __MIDL_itf_ocidl_0000_0040_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_ocidl_0000_0040_v0_0_s_ifspec");
            __MIDL_itf_ocidl_0000_0041_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_ocidl_0000_0041_v0_0_c_ifspec");
            __MIDL_itf_ocidl_0000_0041_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_ocidl_0000_0041_v0_0_s_ifspec");
            // The d3dcommon through d3d10sdklayers lookups follow in the same order as their
            // declarations. Each string is the property name copied unchanged.
            __MIDL_itf_d3dcommon_0000_0000_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3dcommon_0000_0000_v0_0_c_ifspec");
            __MIDL_itf_d3dcommon_0000_0000_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3dcommon_0000_0000_v0_0_s_ifspec");
            __MIDL_itf_d3dcommon_0000_0001_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3dcommon_0000_0001_v0_0_c_ifspec");
            __MIDL_itf_d3dcommon_0000_0001_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3dcommon_0000_0001_v0_0_s_ifspec");
            __MIDL_itf_d3dcommon_0000_0002_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3dcommon_0000_0002_v0_0_c_ifspec");
            __MIDL_itf_d3dcommon_0000_0002_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3dcommon_0000_0002_v0_0_s_ifspec");
            __MIDL_itf_d3d11sdklayers_0000_0000_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11sdklayers_0000_0000_v0_0_c_ifspec");
            __MIDL_itf_d3d11sdklayers_0000_0000_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11sdklayers_0000_0000_v0_0_s_ifspec");
            __MIDL_itf_d3d11sdklayers_0000_0001_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11sdklayers_0000_0001_v0_0_c_ifspec");
            __MIDL_itf_d3d11sdklayers_0000_0001_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11sdklayers_0000_0001_v0_0_s_ifspec");
            __MIDL_itf_d3d11sdklayers_0000_0002_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11sdklayers_0000_0002_v0_0_c_ifspec");
            __MIDL_itf_d3d11sdklayers_0000_0002_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11sdklayers_0000_0002_v0_0_s_ifspec");
            __MIDL_itf_d3d11sdklayers_0000_0005_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11sdklayers_0000_0005_v0_0_c_ifspec");
            __MIDL_itf_d3d11sdklayers_0000_0005_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11sdklayers_0000_0005_v0_0_s_ifspec");
            __MIDL_itf_d3d11sdklayers_0000_0006_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11sdklayers_0000_0006_v0_0_c_ifspec");
            __MIDL_itf_d3d11sdklayers_0000_0006_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d11sdklayers_0000_0006_v0_0_s_ifspec");
            __MIDL_itf_d3d10_1_0000_0000_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_1_0000_0000_v0_0_c_ifspec");
            __MIDL_itf_d3d10_1_0000_0000_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_1_0000_0000_v0_0_s_ifspec");
            __MIDL_itf_d3d10_1_0000_0001_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_1_0000_0001_v0_0_c_ifspec");
            __MIDL_itf_d3d10_1_0000_0001_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_1_0000_0001_v0_0_s_ifspec");
            __MIDL_itf_d3d10_1_0000_0002_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_1_0000_0002_v0_0_c_ifspec");
            __MIDL_itf_d3d10_1_0000_0002_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_1_0000_0002_v0_0_s_ifspec");
            __MIDL_itf_d3d10_1_0000_0003_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_1_0000_0003_v0_0_c_ifspec");
            __MIDL_itf_d3d10_1_0000_0003_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_1_0000_0003_v0_0_s_ifspec");
            __MIDL_itf_d3d10_0000_0000_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0000_v0_0_c_ifspec");
            __MIDL_itf_d3d10_0000_0000_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0000_v0_0_s_ifspec");
            __MIDL_itf_d3d10_0000_0001_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0001_v0_0_c_ifspec");
            __MIDL_itf_d3d10_0000_0001_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0001_v0_0_s_ifspec");
            __MIDL_itf_d3d10_0000_0002_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0002_v0_0_c_ifspec");
            __MIDL_itf_d3d10_0000_0002_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0002_v0_0_s_ifspec");
            __MIDL_itf_d3d10_0000_0003_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0003_v0_0_c_ifspec");
            __MIDL_itf_d3d10_0000_0003_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0003_v0_0_s_ifspec");
            __MIDL_itf_d3d10_0000_0004_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0004_v0_0_c_ifspec");
            __MIDL_itf_d3d10_0000_0004_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0004_v0_0_s_ifspec");
            __MIDL_itf_d3d10_0000_0005_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0005_v0_0_c_ifspec");
            __MIDL_itf_d3d10_0000_0005_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0005_v0_0_s_ifspec");
            __MIDL_itf_d3d10_0000_0006_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0006_v0_0_c_ifspec");
            __MIDL_itf_d3d10_0000_0006_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0006_v0_0_s_ifspec");
            __MIDL_itf_d3d10_0000_0007_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0007_v0_0_c_ifspec");
            __MIDL_itf_d3d10_0000_0007_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0007_v0_0_s_ifspec");
            __MIDL_itf_d3d10_0000_0008_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0008_v0_0_c_ifspec");
            __MIDL_itf_d3d10_0000_0008_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0008_v0_0_s_ifspec");
            __MIDL_itf_d3d10_0000_0009_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0009_v0_0_c_ifspec");
            __MIDL_itf_d3d10_0000_0009_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0009_v0_0_s_ifspec");
            __MIDL_itf_d3d10_0000_0010_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0010_v0_0_c_ifspec");
            __MIDL_itf_d3d10_0000_0010_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0010_v0_0_s_ifspec");
            __MIDL_itf_d3d10_0000_0011_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0011_v0_0_c_ifspec");
            __MIDL_itf_d3d10_0000_0011_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0011_v0_0_s_ifspec");
            __MIDL_itf_d3d10_0000_0012_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0012_v0_0_c_ifspec");
            __MIDL_itf_d3d10_0000_0012_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0012_v0_0_s_ifspec");
            __MIDL_itf_d3d10_0000_0017_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0017_v0_0_c_ifspec");
            __MIDL_itf_d3d10_0000_0017_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0017_v0_0_s_ifspec");
            __MIDL_itf_d3d10_0000_0018_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0018_v0_0_c_ifspec");
            __MIDL_itf_d3d10_0000_0018_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0018_v0_0_s_ifspec");
            __MIDL_itf_d3d10_0000_0019_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0019_v0_0_c_ifspec");
            __MIDL_itf_d3d10_0000_0019_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0019_v0_0_s_ifspec");
            __MIDL_itf_d3d10_0000_0021_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0021_v0_0_c_ifspec");
            __MIDL_itf_d3d10_0000_0021_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0021_v0_0_s_ifspec");
            __MIDL_itf_d3d10_0000_0023_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0023_v0_0_c_ifspec");
            __MIDL_itf_d3d10_0000_0023_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0023_v0_0_s_ifspec");
            __MIDL_itf_d3d10_0000_0024_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0024_v0_0_c_ifspec");
            __MIDL_itf_d3d10_0000_0024_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10_0000_0024_v0_0_s_ifspec");
            // These are the last undecorated names; every string after them begins with '?'.
            __MIDL_itf_d3d10sdklayers_0000_0000_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10sdklayers_0000_0000_v0_0_c_ifspec");
            __MIDL_itf_d3d10sdklayers_0000_0000_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10sdklayers_0000_0000_v0_0_s_ifspec");
            __MIDL_itf_d3d10sdklayers_0000_0002_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10sdklayers_0000_0002_v0_0_c_ifspec");
            __MIDL_itf_d3d10sdklayers_0000_0002_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10sdklayers_0000_0002_v0_0_s_ifspec");
            __MIDL_itf_d3d10sdklayers_0000_0003_v0_0_c_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10sdklayers_0000_0003_v0_0_c_ifspec");
            __MIDL_itf_d3d10sdklayers_0000_0003_v0_0_s_ifspec = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "__MIDL_itf_d3d10sdklayers_0000_0003_v0_0_s_ifspec");
            // From here each string is a decorated C++ name, and its property name is derived by
            // replacing '?' and '@' with '_'. For example, ?wglDXCloseDeviceNV@@3P6AHPEAX@ZEA
            // becomes _wglDXCloseDeviceNV__3P6AHPEAX_ZEA. If the native declaration's type
            // changes, the tail of the string changes too, so the string and the property must be
            // updated together.
            _wglDXOpenDeviceNV__3P6APEAXPEAX_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?wglDXOpenDeviceNV@@3P6APEAXPEAX@ZEA");
            _wglDXCloseDeviceNV__3P6AHPEAX_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?wglDXCloseDeviceNV@@3P6AHPEAX@ZEA");
            _wglDXRegisterObjectNV__3P6APEAXPEAX0III_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?wglDXRegisterObjectNV@@3P6APEAXPEAX0III@ZEA");
            _wglDXUnregisterObjectNV__3P6AHPEAX0_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?wglDXUnregisterObjectNV@@3P6AHPEAX0@ZEA");
            _wglDXSetResourceShareHandleNV__3P6AHPEAX0_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?wglDXSetResourceShareHandleNV@@3P6AHPEAX0@ZEA");
            // The lock and unlock strings have identical tails after their identifiers, so only
            // the identifier part tells them apart. An edit to one must keep the two identifiers
            // distinct.
            _wglDXLockObjectsNV__3P6AHPEAXHPEAPEAX_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?wglDXLockObjectsNV@@3P6AHPEAXHPEAPEAX@ZEA");
            _wglDXUnlockObjectsNV__3P6AHPEAXHPEAPEAX_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?wglDXUnlockObjectsNV@@3P6AHPEAXHPEAPEAX@ZEA");
            // The framebuffer and renderbuffer lookups resolve EXT-suffixed identifiers, one
            // ResolveSymbol call each, in declaration order.
            _glBindFramebufferEXT__3P6AXII_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glBindFramebufferEXT@@3P6AXII@ZEA");
            _glBindRenderbufferEXT__3P6AXII_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glBindRenderbufferEXT@@3P6AXII@ZEA");
            _glCheckFramebufferStatusEXT__3P6AII_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glCheckFramebufferStatusEXT@@3P6AII@ZEA");
            _glDeleteFramebuffersEXT__3P6AXHPEBI_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glDeleteFramebuffersEXT@@3P6AXHPEBI@ZEA");
            // The string uses the capital-B spelling glDeleteRenderBuffersEXT, matching its
            // property. This exact casing is what the lookup searches for.
            _glDeleteRenderBuffersEXT__3P6AXHPEBI_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glDeleteRenderBuffersEXT@@3P6AXHPEBI@ZEA");
            _glFramebufferRenderbufferEXT__3P6AXIIII_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glFramebufferRenderbufferEXT@@3P6AXIIII@ZEA");
            // The 1D, 2D and 3D texture-attach strings differ in their tails as well as their
            // identifiers. The 1D and 2D strings end IIIIH@ZEA, while the 3D string ends
            // IIIIHH@ZEA, so each tail must be copied from its own native declaration.
            _glFramebufferTexture1DEXT__3P6AXIIIIH_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glFramebufferTexture1DEXT@@3P6AXIIIIH@ZEA");
            _glFramebufferTexture2DEXT__3P6AXIIIIH_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glFramebufferTexture2DEXT@@3P6AXIIIIH@ZEA");
            _glFramebufferTexture3DEXT__3P6AXIIIIHH_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glFramebufferTexture3DEXT@@3P6AXIIIIHH@ZEA");
            _glGenFramebuffersEXT__3P6AXHPEAI_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glGenFramebuffersEXT@@3P6AXHPEAI@ZEA");
            _glGenRenderbuffersEXT__3P6AXHPEAI_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glGenRenderbuffersEXT@@3P6AXHPEAI@ZEA");
            _glGenerateMipmapEXT__3P6AXI_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glGenerateMipmapEXT@@3P6AXI@ZEA");
            _glGetFramebufferAttachmentParameterivEXT__3P6AXIIIPEAH_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glGetFramebufferAttachmentParameterivEXT@@3P6AXIIIPEAH@ZEA");
            _glGetRenderbufferParameterivEXT__3P6AXIIPEAH_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glGetRenderbufferParameterivEXT@@3P6AXIIPEAH@ZEA");
            _glIsFramebufferEXT__3P6AEI_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glIsFramebufferEXT@@3P6AEI@ZEA");
            _glIsRenderbufferEXT__3P6AEI_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glIsRenderbufferEXT@@3P6AEI@ZEA");
            _glRenderbufferStorageEXT__3P6AXIIHH_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glRenderbufferStorageEXT@@3P6AXIIHH@ZEA");
            _glBlitFramebufferEXT__3P6AXHHHHHHHHII_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glBlitFramebufferEXT@@3P6AXHHHHHHHHII@ZEA");
            // The setter's string ends in @ZEA, while the getter's on the next line ends in ZEA
            // with no '@' before it. That is why the getter's property has no underscore before
            // ZEA.
            _wglSwapIntervalEXT__3P6AHH_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?wglSwapIntervalEXT@@3P6AHH@ZEA");
            _wglGetSwapIntervalEXT__3P6AHXZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?wglGetSwapIntervalEXT@@3P6AHXZEA");
            // The gen and delete buffer strings share the tail HPEBI@ZEA and differ only in their
            // identifiers. The bind, data, storage, map and unmap lookups follow.
            _glGenBuffersEXT__3P6AXHPEBI_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glGenBuffersEXT@@3P6AXHPEBI@ZEA");
            _glDeleteBuffersEXT__3P6AXHPEBI_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glDeleteBuffersEXT@@3P6AXHPEBI@ZEA");
            _glBindBufferEXT__3P6AXII_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glBindBufferEXT@@3P6AXII@ZEA");
            // The data and storage strings also share a tail, I_JPEBXI@ZEA. The '_J' in it stays
            // '_J' in the property, because only '?' and '@' are replaced: the property is
            // _glBufferDataEXT__3P6AXI_JPEBXI_ZEA.
            _glBufferDataEXT__3P6AXI_JPEBXI_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glBufferDataEXT@@3P6AXI_JPEBXI@ZEA");
            _glBufferStorageEXT__3P6AXI_JPEBXI_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glBufferStorageEXT@@3P6AXI_JPEBXI@ZEA");
            _glMapBufferEXT__3P6APEAXII_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glMapBufferEXT@@3P6APEAXII@ZEA");
            _glMapBufferRangeEXT__3P6APEAXI_J0I_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glMapBufferRangeEXT@@3P6APEAXI_J0I@ZEA");
            _glUnmapBufferEXT__3P6AXI_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glUnmapBufferEXT@@3P6AXI@ZEA");
            _glGetBufferParameterivEXT__3P6AXIIPEAH_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glGetBufferParameterivEXT@@3P6AXIIPEAH@ZEA");
            // In ?glClientWaitSyncEXT@@3P6AIPEAU__GLsync@@I_K@ZEA, the '_K' is part of the string
            // and stays as it is, while the '@@' after GLsync turns into two underscores.
            _glClientWaitSyncEXT__3P6AIPEAU__GLsync__I_K_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glClientWaitSyncEXT@@3P6AIPEAU__GLsync@@I_K@ZEA");
            _glDeleteSyncEXT__3P6AXPEAU__GLsync___ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glDeleteSyncEXT@@3P6AXPEAU__GLsync@@@ZEA");
            // ?glFenceSyncEXT@@3P6APEAU__GLsync@@II@ZEA maps to
            // _glFenceSyncEXT__3P6APEAU__GLsync__II_ZEA by the same rule. Here the '@@' after
            // GLsync and the final '@' become three underscores in total.
            _glFenceSyncEXT__3P6APEAU__GLsync__II_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glFenceSyncEXT@@3P6APEAU__GLsync@@II@ZEA");
            // The last two lookups use identifiers without the EXT suffix. When they finish,
            // initialization is complete, and every property keeps its value for the rest of the
            // run.
            _glCopyImageSubData__3P6AXIIHHHHIIHHHHHHH_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glCopyImageSubData@@3P6AXIIHHHHIIHHHHHHH@ZEA");
            _glGetInternalFormativ__3P6AXIIIHPEAH_ZEA = CppSharp.SymbolResolver.ResolveSymbol(loadedLib, "?glGetInternalFormativ@@3P6AXIIIHPEAH@ZEA");
        }
    }
}
