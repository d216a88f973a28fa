/*
 * Declares the native function signatures that managed code needs in order to call unmanaged entry
 * points. The first namespace holds OpenGL entry points for buffers, framebuffers, renderbuffers,
 * fences, mapping and image copies, plus the WGL_NV_DX_interop and swap-interval entry points and
 * a one-pointer destruction callback. The second namespace holds internal signatures whose first
 * argument, __instance, is a native object pointer; each name spells out its return type (Action
 * for void, otherwise the first type after Func) and then its parameter types in order. Every
 * delegate uses the Cdecl calling convention.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SpoutDX
{
    /// <summary>
    /// UnmanagedFunctionPointer makes the runtime marshal this delegate to and from a native
    /// function pointer with the Cdecl convention, and SuppressUnmanagedCodeSecurity skips the
    /// runtime security stack walk on each native call; every delegate below repeats both
    /// attributes.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlBindBufferPROC(uint target, uint buffer);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlBindFramebufferEXTPROC(uint target, uint framebuffer);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlBindRenderbufferEXTPROC(uint target, uint renderbuffer);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlBlitFramebufferEXTPROC(int srcX0, int srcY0, int srcX1, int srcY1, int dstX0,
        int dstY0, int dstX1, int dstY1, uint mask, uint filter);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlBufferDataPROC(uint target, long size, IntPtr data, uint usage);

    /// <summary>
    /// Unlike GlBufferDataPROC, this allocates storage for the buffer once with fixed flags, so
    /// later calls can't resize it.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlBufferStoragePROC(uint target, long size, IntPtr data, uint flags);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate uint GlCheckFramebufferStatusEXTPROC(uint target);

    /// <summary>
    /// The timeout is in nanoseconds, and the uint result is a status code that tells whether the
    /// fence signalled or the wait timed out.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate uint GlClientWaitSyncPROC(IntPtr sync, uint flags, ulong timeout);

    /// <summary>
    /// n is the number of names and buffers must point to at least n uints, so callers pin an array
    /// or use stackalloc; the other Gen and Delete delegates below follow the same rule.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlDeleteBuffersPROC(int n, uint* buffers);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlDeleteFramebuffersEXTPROC(int n, uint* framebuffers);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlDeleteRenderBuffersEXTPROC(int n, uint* renderbuffers);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlDeleteSyncPROC(IntPtr sync);

    /// <summary>
    /// The IntPtr result is an opaque fence handle that GlClientWaitSyncPROC waits on and
    /// GlDeleteSyncPROC releases.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate IntPtr GlFenceSyncPROC(uint condition, uint flags);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlFramebufferRenderbufferEXTPROC(uint target, uint attachment,
        uint renderbuffertarget, uint renderbuffer);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlFramebufferTexture1DEXTPROC(uint target, uint attachment, uint textarget,
        uint texture, int level);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlFramebufferTexture2DEXTPROC(uint target, uint attachment, uint textarget,
        uint texture, int level);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlFramebufferTexture3DEXTPROC(uint target, uint attachment, uint textarget,
        uint texture, int level, int zoffset);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlGenBuffersPROC(int n, uint* buffers);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlGenerateMipmapEXTPROC(uint target);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlGenFramebuffersEXTPROC(int n, uint* framebuffers);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlGenRenderbuffersEXTPROC(int n, uint* renderbuffers);

    /// <summary>
    /// The result is written through data, which must point to writable storage for the queried
    /// value.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlGetBufferParameterivPROC(uint target, uint value, int* data);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlGetFramebufferAttachmentParameterivEXTPROC(uint target, uint attachment,
        uint pname, int* _params);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlGetInternalFormativPROC(uint target, uint internalfrmat, uint pname, int buffSize,
        int* _params);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlGetRenderbufferParameterivEXTPROC(uint target, uint pname, int* _params);

    /// <summary>
    /// The byte result carries a GL boolean, where zero means false and any other value means true.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate byte GlIsFramebufferEXTPROC(uint framebuffer);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate byte GlIsRenderbufferEXTPROC(uint renderbuffer);

    /// <summary>
    /// The returned pointer stays valid only until GlUnmapBufferPROC is called for the same target.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate IntPtr GlMapBufferPROC(uint target, uint access);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate IntPtr GlMapBufferRangePROC(uint target, long offset, long length, uint access);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlRenderbufferStorageEXTPROC(uint target, uint internalformat, int width,
        int height);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void GlUnmapBufferPROC(uint target);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void PFNGLCOPYIMAGESUBDATAPROC(uint srcName, uint srcTarget, int srcLevel, int srcX,
        int srcY, int srcZ, uint dstName, uint dstTarget, int dstLevel, int dstX, int dstY, int dstZ, int srcWidth,
        int srcHeight, int srcDepth);

    /// <summary>
    /// The WGL DX interop delegates share one call order: open a device from a Direct3D device
    /// pointer, register each Direct3D resource against a GL name, lock the handles before GL uses
    /// them and unlock them before Direct3D does, then unregister each handle and close the device.
    /// The int results are Win32 BOOL values, where zero means failure.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int PFNWGLDXCLOSEDEVICENVPROC(IntPtr hDevice);

    /// <summary>
    /// count is the number of handles that hObjects points to, so several registered objects can be
    /// locked in one call.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int PFNWGLDXLOCKOBJECTSNVPROC(IntPtr hDevice, int count, IntPtr* hObjects);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate IntPtr PFNWGLDXOPENDEVICENVPROC(IntPtr dxDevice);

    /// <summary>
    /// name is the GL object name that aliases the Direct3D object, type is its GL target, and the
    /// IntPtr result is the handle used for locking and unregistering.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate IntPtr PFNWGLDXREGISTEROBJECTNVPROC(IntPtr hDevice, IntPtr dxObject, uint name, uint type,
        uint access);

    /// <summary>
    /// Attaches a share handle to a Direct3D resource so that it can later be registered through
    /// PFNWGLDXREGISTEROBJECTNVPROC.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int PFNWGLDXSETRESOURCESHAREHANDLENVPROC(IntPtr dxResource, IntPtr shareHandle);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int PFNWGLDXUNLOCKOBJECTSNVPROC(IntPtr hDevice, int count, IntPtr* hObjects);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int PFNWGLDXUNREGISTEROBJECTNVPROC(IntPtr hDevice, IntPtr hObject);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int PFNWGLGETSWAPINTERVALEXTPROC();

    /// <summary>
    /// An interval of 0 turns off waiting for vertical refresh and 1 waits for one refresh per
    /// buffer swap; PFNWGLGETSWAPINTERVALEXTPROC reads back the interval in use.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int PFNWGLSWAPINTERVALEXTPROC(int interval);

    /// <summary>
    /// A callback takes a single opaque data pointer and returns nothing.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void PFN_DESTRUCTION_CALLBACK(IntPtr pData);
}

namespace SpoutDX.Delegates
{
    /// <summary>
    /// In this namespace __instance is the native object that the call acts on and must stay valid
    /// for the whole call; arg1, arg2 and so on follow in native parameter order.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void Action___IntPtr(IntPtr __instance);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void Action___IntPtr_SpoutDX_D3D_PRIMITIVE_TOPOLOGY(IntPtr __instance,
        D3D_PRIMITIVE_TOPOLOGY arg1);

    /// <summary>
    /// The pointer argument receives the topology value, so it must point to writable storage for
    /// one D3D_PRIMITIVE_TOPOLOGY.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate void Action___IntPtr_SpoutDX_D3D_PRIMITIVE_TOPOLOGYPtr(IntPtr __instance,
        D3D_PRIMITIVE_TOPOLOGY* arg1);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void Action___IntPtr___IntPtr(IntPtr __instance, IntPtr arg1);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void Action___IntPtr_int(IntPtr __instance, int arg1);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void Action___IntPtr_uint(IntPtr __instance, uint arg1);

    /// <summary>
    /// arg1 is a pointer to uint, so the native side can read or write a uint that the caller owns.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate void Action___IntPtr_uintPtr___IntPtr(IntPtr __instance, uint* arg1, IntPtr arg2);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void Action___IntPtr_uint___IntPtr(IntPtr __instance, uint arg1, IntPtr arg2);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void Action___IntPtr_uint_int(IntPtr __instance, uint arg1, int arg2);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void Action___IntPtr_uint_uint(IntPtr __instance, uint arg1, uint arg2);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void Action___IntPtr_uint_uint_int(IntPtr __instance, uint arg1, uint arg2, int arg3);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void Action___IntPtr_uint_uint_uint(IntPtr __instance, uint arg1, uint arg2, uint arg3);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void Action___IntPtr_uint_uint_uint_int_uint(IntPtr __instance, uint arg1, uint arg2,
        uint arg3, int arg4, uint arg5);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void Action___IntPtr_uint_uint_uint_uint(IntPtr __instance, uint arg1, uint arg2, uint arg3,
        uint arg4);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate D3D11DEVICE_CONTEXT_TYPE Func_SpoutDX_D3D11DEVICE_CONTEXT_TYPE___IntPtr(IntPtr __instance);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate D3D_FEATURE_LEVEL Func_SpoutDX_D3D_FEATURE_LEVEL___IntPtr(IntPtr __instance);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate int Func_int___IntPtr(IntPtr __instance);

    /// <summary>
    /// arg2 is a raw pointer and arg3 is a uint that goes with it; the int result is returned to
    /// the caller unchanged.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate int Func_int___IntPtr_SpoutDX_D3D11FEATURE___IntPtr_uint(IntPtr __instance,
        D3D11FEATURE arg1, IntPtr arg2, uint arg3);

    /// <summary>
    /// arg2 is converted to a UTF-8, null-terminated native string by the CppSharp runtime
    /// marshaller, and arg4 and arg5 are out slots through which the native side returns a pointer
    /// and a uint.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate int Func_int___IntPtr_SpoutDX_D3D_INCLUDE_TYPE_string8___IntPtr___IntPtrPtr_uintPtr(
        IntPtr __instance, D3D_INCLUDE_TYPE arg1,
        [MarshalAs(UnmanagedType.CustomMarshaler,
            MarshalType = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=0.10.6.0, Culture=neutral, PublicKeyToken=null")]
        string arg2,
        IntPtr arg3, IntPtr* arg4, uint* arg5);

    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate int Func_int___IntPtr___IntPtr(IntPtr __instance, IntPtr arg1);

    /// <summary>
    /// After the counter-type and uint out pointers, the parameters come as three pairs, each an
    /// sbyte* byte buffer followed by a uint* value, so the caller must supply writable storage for
    /// each one.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate int
        Func_int___IntPtr___IntPtr_SpoutDX_D3D11COUNTER_TYPEPtr_uintPtr_sbytePtr_uintPtr_sbytePtr_uintPtr_sbytePtr_uintPtr(
            IntPtr __instance, IntPtr arg1, D3D11COUNTER_TYPE* arg2, uint* arg3, sbyte* arg4, uint* arg5,
            sbyte* arg6, uint* arg7, sbyte* arg8, uint* arg9);

    /// <summary>
    /// Passes two native pointers after the instance and returns an int result.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate int Func_int___IntPtr___IntPtr___IntPtr(IntPtr __instance, IntPtr arg1, IntPtr arg2);
}
