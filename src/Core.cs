using System;

namespace SpoutDX
{
    /// <summary>
    /// Native values are shared across API generations, so several names map to one number; a
    /// switch over this enum can list only one name per value, and ToString may return any of the
    /// aliases.
    /// </summary>
    public enum D3D_SRV_DIMENSION
    {
        D3D_SRV_DIMENSION_UNKNOWN = 0,
        D3D_SRV_DIMENSION_BUFFER = 1,
        D3D_SRV_DIMENSION_TEXTURE1D = 2,
        D3D_SRV_DIMENSION_TEXTURE1DARRAY = 3,
        D3D_SRV_DIMENSION_TEXTURE2D = 4,
        D3D_SRV_DIMENSION_TEXTURE2DARRAY = 5,
        D3D_SRV_DIMENSION_TEXTURE2DMS = 6,
        D3D_SRV_DIMENSION_TEXTURE2DMSARRAY = 7,
        D3D_SRV_DIMENSION_TEXTURE3D = 8,
        D3D_SRV_DIMENSION_TEXTURECUBE = 9,
        D3D_SRV_DIMENSION_TEXTURECUBEARRAY = 10,
        D3D_SRV_DIMENSION_BUFFEREX = 11,
        /// <summary>
        /// The D3D10 aliases stop at TEXTURECUBE (9); TEXTURECUBEARRAY and BUFFEREX have no D3D10
        /// name.
        /// </summary>
        D3D10SRV_DIMENSION_UNKNOWN = 0,
        D3D10SRV_DIMENSION_BUFFER = 1,
        D3D10SRV_DIMENSION_TEXTURE1D = 2,
        D3D10SRV_DIMENSION_TEXTURE1DARRAY = 3,
        D3D10SRV_DIMENSION_TEXTURE2D = 4,
        D3D10SRV_DIMENSION_TEXTURE2DARRAY = 5,
        D3D10SRV_DIMENSION_TEXTURE2DMS = 6,
        D3D10SRV_DIMENSION_TEXTURE2DMSARRAY = 7,
        D3D10SRV_DIMENSION_TEXTURE3D = 8,
        D3D10SRV_DIMENSION_TEXTURECUBE = 9,
        /// <summary>
        /// The D3D10_1 aliases add TEXTURECUBEARRAY (10) but have no BUFFEREX (11).
        /// </summary>
        D3D10_1SRV_DIMENSION_UNKNOWN = 0,
        D3D10_1SRV_DIMENSION_BUFFER = 1,
        D3D10_1SRV_DIMENSION_TEXTURE1D = 2,
        D3D10_1SRV_DIMENSION_TEXTURE1DARRAY = 3,
        D3D10_1SRV_DIMENSION_TEXTURE2D = 4,
        D3D10_1SRV_DIMENSION_TEXTURE2DARRAY = 5,
        D3D10_1SRV_DIMENSION_TEXTURE2DMS = 6,
        D3D10_1SRV_DIMENSION_TEXTURE2DMSARRAY = 7,
        D3D10_1SRV_DIMENSION_TEXTURE3D = 8,
        D3D10_1SRV_DIMENSION_TEXTURECUBE = 9,
        D3D10_1SRV_DIMENSION_TEXTURECUBEARRAY = 10,
        D3D11SRV_DIMENSION_UNKNOWN = 0,
        D3D11SRV_DIMENSION_BUFFER = 1,
        D3D11SRV_DIMENSION_TEXTURE1D = 2,
        D3D11SRV_DIMENSION_TEXTURE1DARRAY = 3,
        D3D11SRV_DIMENSION_TEXTURE2D = 4,
        D3D11SRV_DIMENSION_TEXTURE2DARRAY = 5,
        D3D11SRV_DIMENSION_TEXTURE2DMS = 6,
        D3D11SRV_DIMENSION_TEXTURE2DMSARRAY = 7,
        D3D11SRV_DIMENSION_TEXTURE3D = 8,
        D3D11SRV_DIMENSION_TEXTURECUBE = 9,
        D3D11SRV_DIMENSION_TEXTURECUBEARRAY = 10,
        D3D11SRV_DIMENSION_BUFFEREX = 11
    }

    /// <summary>
    /// Each D3D11 name repeats the value of the matching D3D_ name, so both spellings compare
    /// equal.
    /// </summary>
    public enum D3D_TESSELLATOR_DOMAIN
    {
        D3D_TESSELLATOR_DOMAIN_UNDEFINED = 0,
        D3D_TESSELLATOR_DOMAIN_ISOLINE = 1,
        D3D_TESSELLATOR_DOMAIN_TRI = 2,
        D3D_TESSELLATOR_DOMAIN_QUAD = 3,
        D3D11TESSELLATOR_DOMAIN_UNDEFINED = 0,
        D3D11TESSELLATOR_DOMAIN_ISOLINE = 1,
        D3D11TESSELLATOR_DOMAIN_TRI = 2,
        D3D11TESSELLATOR_DOMAIN_QUAD = 3
    }

    public enum D3D_TESSELLATOR_OUTPUT_PRIMITIVE
    {
        D3D_TESSELLATOR_OUTPUT_UNDEFINED = 0,
        D3D_TESSELLATOR_OUTPUT_POINT = 1,
        D3D_TESSELLATOR_OUTPUT_LINE = 2,
        D3D_TESSELLATOR_OUTPUT_TRIANGLE_CW = 3,
        D3D_TESSELLATOR_OUTPUT_TRIANGLE_CCW = 4,
        D3D11TESSELLATOR_OUTPUT_UNDEFINED = 0,
        D3D11TESSELLATOR_OUTPUT_POINT = 1,
        D3D11TESSELLATOR_OUTPUT_LINE = 2,
        D3D11TESSELLATOR_OUTPUT_TRIANGLE_CW = 3,
        D3D11TESSELLATOR_OUTPUT_TRIANGLE_CCW = 4
    }

    public enum D3D_TESSELLATOR_PARTITIONING
    {
        D3D_TESSELLATOR_PARTITIONING_UNDEFINED = 0,
        D3D_TESSELLATOR_PARTITIONING_INTEGER = 1,
        D3D_TESSELLATOR_PARTITIONING_POW2 = 2,
        D3D_TESSELLATOR_PARTITIONING_FRACTIONAL_ODD = 3,
        D3D_TESSELLATOR_PARTITIONING_FRACTIONAL_EVEN = 4,
        D3D11TESSELLATOR_PARTITIONING_UNDEFINED = 0,
        D3D11TESSELLATOR_PARTITIONING_INTEGER = 1,
        D3D11TESSELLATOR_PARTITIONING_POW2 = 2,
        D3D11TESSELLATOR_PARTITIONING_FRACTIONAL_ODD = 3,
        D3D11TESSELLATOR_PARTITIONING_FRACTIONAL_EVEN = 4
    }

    /// <summary>
    /// Bit flags, so values may be OR-ed, for example OLEDC_NODRAW | OLEDC_OFFSCREEN = 5.
    /// </summary>
    [Flags]
    public enum TagOLEDCFLAGS
    {
        OLEDC_NODRAW = 1, OLEDC_PAINTBKGND = 2, OLEDC_OFFSCREEN = 4
    }

    public enum TagREADYSTATE
    {
        READYSTATE_UNINITIALIZED = 0,
        READYSTATE_LOADING = 1,
        READYSTATE_LOADED = 2,
        READYSTATE_INTERACTIVE = 3,
        READYSTATE_COMPLETE = 4
    }

    public enum TagACTIVATEFLAGS
    {
        ACTIVATE_WINDOWLESS = 0x00000001
    }

    /// <summary>
    /// Numeric values must match the native result codes; reordering or renumbering would misread
    /// native returns.
    /// </summary>
    public enum SpoutCreateResult
    {
        SPOUT_CREATE_FAILED = 0, SPOUT_CREATE_SUCCESS = 1, SPOUT_ALREADY_EXISTS = 2, SPOUT_ALREADY_CREATED = 3
    }

    /// <summary>
    /// Values rise with severity from VERBOSE (1) to FATAL (5), so a threshold test such as level
    /// &gt;= LOG_WARNING passes WARNING, ERROR and FATAL.
    /// </summary>
    public enum LogLevel
    {
        LOG_SILENT = 0,
        LOG_VERBOSE = 1,
        LOG_NOTICE = 2,
        LOG_WARNING = 3,
        LOG_ERROR = 4,
        LOG_FATAL = 5,
        LOG_NONE = 6
    }

    public enum TagAspectInfoFlag
    {
        DVASPECTINFOFLAG_CANOPTIMIZE = 1
    }

    public enum TagCTRLINFO
    {
        CTRLINFO_EATS_RETURN = 1,
        CTRLINFO_EATS_ESCAPE = 2
    }

    /// <summary>
    /// DVASPECT_OPAQUE and DVASPECT_TRANSPARENT are distinct bits (16 and 32), so both can be set
    /// at once.
    /// </summary>
    [Flags]
    public enum TagDVASPECT2
    {
        DVASPECT_OPAQUE = 16,
        DVASPECT_TRANSPARENT = 32
    }

    public enum TagExtentMode
    {
        DVEXTENT_CONTENT = 0,
        DVEXTENT_INTEGRAL = 1
    }

    public enum TagGUIDKIND
    {
        GUIDKIND_DEFAULT_SOURCE_DISP_IID = 1
    }

    public enum TagHITRESULT
    {
        HITRESULT_OUTSIDE = 0,
        HITRESULT_TRANSPARENT = 1,
        HITRESULT_CLOSE = 2,
        HITRESULT_HIT = 3
    }

    [Flags]
    public enum TagPOINTERINACTIVE
    {
        POINTERINACTIVE_ACTIVATEONENTRY = 1,
        POINTERINACTIVE_DEACTIVATEONLEAVE = 2,
        POINTERINACTIVE_ACTIVATEONDRAG = 4
    }

    public enum TagPROPBAG2TYPE
    {
        PROPBAG2TYPE_UNDEFINED = 0,
        PROPBAG2TYPE_DATA = 1,
        PROPBAG2TYPE_URL = 2,
        PROPBAG2TYPE_OBJECT = 3,
        PROPBAG2TYPE_STREAM = 4,
        PROPBAG2TYPE_STORAGE = 5,
        PROPBAG2TYPE_MONIKER = 6
    }

    [Flags]
    public enum TagPROPPAGESTATUS
    {
        PROPPAGESTATUS_DIRTY = 1,
        PROPPAGESTATUS_VALIDATE = 2,
        PROPPAGESTATUS_CLEAN = 4
    }

    public enum TagPictureAttributes
    {
        PICTURE_SCALABLE = 1,
        PICTURE_TRANSPARENT = 2
    }

    [Flags]
    public enum TagQACONTAINERFLAGS
    {
        QACONTAINER_SHOWHATCHING = 1,
        QACONTAINER_SHOWGRABHANDLES = 2,
        QACONTAINER_USERMODE = 4,
        QACONTAINER_DISPLAYASDEFAULT = 8,
        QACONTAINER_UIDEAD = 16,
        QACONTAINER_AUTOCLIP = 32,
        QACONTAINER_MESSAGEREFLECT = 64,
        QACONTAINER_SUPPORTSMNEMONICS = 128
    }

    /// <summary>
    /// UAS_MASK (3) covers both UAS_BLOCKED (1) and UAS_NOPARENTENABLE (2), so AND with it to
    /// extract those bits.
    /// </summary>
    public enum TagUASFLAGS
    {
        UAS_NORMAL = 0,
        UAS_BLOCKED = 1,
        UAS_NOPARENTENABLE = 2,
        UAS_MASK = 3
    }

    /// <summary>
    /// Each member is a single bit from 1 to 32, so any combination fits in the low six bits.
    /// </summary>
    [Flags]
    public enum TagVIEWSTATUS
    {
        VIEWSTATUS_OPAQUE = 1,
        VIEWSTATUS_SOLIDBKGND = 2,
        VIEWSTATUS_DVASPECTOPAQUE = 4,
        VIEWSTATUS_DVASPECTTRANSPARENT = 8,
        VIEWSTATUS_SURFACE = 16,
        VIEWSTATUS_3DSURFACE = 32
    }

    [Flags]
    public enum TagXFORMCOORDS
    {
        XFORMCOORDS_POSITION = 1,
        XFORMCOORDS_SIZE = 2,
        XFORMCOORDS_HIMETRICTOCONTAINER = 4,
        XFORMCOORDS_CONTAINERTOHIMETRIC = 8,
        XFORMCOORDS_EVENTCOMPAT = 16
    }
}
