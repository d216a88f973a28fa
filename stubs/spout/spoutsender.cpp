// Stand-in for the native texture-sharing library's OpenGL sender class SpoutSender (libSpout): a SpoutSender
// block is a Spout object, and each export forwards to the work in spoutgl.cpp as the Spout export does.
#include "spoutgl.h"

#define S gls(self)

NATIVE(void*, "??0SpoutSender~~QEAA~XZ", SpoutSender_ctor, void* self) { gls_construct(self); return self; }
NATIVE(void*, "??0SpoutSender~~QEAA~AEBV0~~Z", SpoutSender_cctor, void* self, const void* src) { gls_copy(self, src); return self; }
NATIVE(void, "??1SpoutSender~~QEAA~XZ", SpoutSender_dtor, void* self) { gls_destroy_virtual(self); }

// ---- sending ----
NATIVE(void, "?SetSenderName~SpoutSender~~QEAAXPEBD~Z", SpoutSender_SetSenderName, void* self, const char* name) { set_sender_name(S, name); }
NATIVE(void, "?SetSenderFormat~SpoutSender~~QEAAXK~Z", SpoutSender_SetSenderFormat, void* self, uint32_t format) { S->format = format; }
NATIVE(bool, "?CreateSender~SpoutSender~~QEAA_NPEBDIIK~Z", SpoutSender_CreateSender, void* self, const char* name,
       unsigned width, unsigned height, uint32_t format)
{
    return create_sender(S, name, width, height, format);
}
NATIVE(bool, "?UpdateSender~SpoutSender~~QEAA_NPEBDII~Z", SpoutSender_UpdateSender, void* self, const char* name,
       unsigned width, unsigned height)
{
    return update_sender(S, name, width, height);
}
NATIVE(void, "?ReleaseSender~SpoutSender~~QEAAXXZ", SpoutSender_ReleaseSender, void* self) { release_sender(S); }
NATIVE(bool, "?SendFbo~SpoutSender~~QEAA_NIII_N~Z", SpoutSender_SendFbo, void* self, unsigned fbo, unsigned width,
       unsigned height, BOOL32 invert)
{
    return send_fbo(S, fbo, width, height, invert);
}
NATIVE(bool, "?SendTexture~SpoutSender~~QEAA_NIIII_NI~Z", SpoutSender_SendTexture, void* self, unsigned id, unsigned,
       unsigned width, unsigned height, BOOL32 invert, unsigned)
{
    return send_texture(S, id, width, height, invert);
}
NATIVE(bool, "?SendImage~SpoutSender~~QEAA_NPEBEIII_NI~Z", SpoutSender_SendImage, void* self, const uint8_t* pixels,
       unsigned width, unsigned height, unsigned gl_format, BOOL32 invert, unsigned)
{
    return send_image(S, pixels, width, height, gl_format, invert);
}
NATIVE(bool, "?BindSharedTexture~SpoutSender~~QEAA_NXZ", SpoutSender_BindSharedTexture, void* self) { return bind_shared(S); }
NATIVE(bool, "?UnBindSharedTexture~SpoutSender~~QEAA_NXZ", SpoutSender_UnBindSharedTexture, void* self) { return unbind_shared(S); }
NATIVE(unsigned, "?GetSharedTextureID~SpoutSender~~QEAAIXZ", SpoutSender_GetSharedTextureID, void* self) { return S->gltex; }
NATIVE(bool, "?CopyTexture~SpoutSender~~QEAA_NIIIIII_NI~Z", SpoutSender_CopyTexture, void*, unsigned src, unsigned,
       unsigned dst, unsigned, unsigned width, unsigned height, BOOL32 invert, unsigned)
{
    return copy_gl_texture(src, dst, width, height, invert);
}
NATIVE(bool, "?CreateOpenGL~SpoutSender~~QEAA_NXZ", SpoutSender_CreateOpenGL, void* self) { return S->gl_context = true; }
NATIVE(bool, "?CloseOpenGL~SpoutSender~~QEAA_NXZ", SpoutSender_CloseOpenGL, void* self) { return close_gl(S); }

// ---- the sender's state ----
NATIVE(bool, "?IsInitialized~SpoutSender~~QEAA_NXZ", SpoutSender_IsInitialized, void* self) { return initialized(S); }
NATIVE(const char*, "?GetName~SpoutSender~~QEAAPEBDXZ", SpoutSender_GetName, void* self) { return S->name; }
NATIVE(unsigned, "?GetWidth~SpoutSender~~QEAAIXZ", SpoutSender_GetWidth, void* self) { return S->info.width; }
NATIVE(unsigned, "?GetHeight~SpoutSender~~QEAAIXZ", SpoutSender_GetHeight, void* self) { return S->info.height; }
NATIVE(double, "?GetFps~SpoutSender~~QEAANXZ", SpoutSender_GetFps, void* self) { return S->frame.fps(); }
NATIVE(int32_t, "?GetFrame~SpoutSender~~QEAAJXZ", SpoutSender_GetFrame, void* self) { return int32_t(S->frame.frame()); }
NATIVE(void*, "?GetHandle~SpoutSender~~QEAAPEAXXZ", SpoutSender_GetHandle, void* self)
{
    return reinterpret_cast<void*>(S->info.share_handle);
}
NATIVE(bool, "?GetCPU~SpoutSender~~QEAA_NXZ", SpoutSender_GetCPU, void* self) { return cpu_in_use(S); }
NATIVE(bool, "?GetGLDX~SpoutSender~~QEAA_NXZ", SpoutSender_GetGLDX, void* self) { return gldx_in_use(S); }
NATIVE(bool, "?IsGLDXready~SpoutSender~~QEAA_NXZ", SpoutSender_IsGLDXready, void* self) { return gldx_in_use(S); }

// ---- modes ----
NATIVE(bool, "?SetDX9~SpoutSender~~QEAA_N_N~Z", SpoutSender_SetDX9, void*, BOOL32 dx9) { return !dx9; }
NATIVE(bool, "?GetDX9~SpoutSender~~QEAA_NXZ", SpoutSender_GetDX9, void*) { return false; }
NATIVE(bool, "?SetMemoryShareMode~SpoutSender~~QEAA_N_N~Z", SpoutSender_SetMemoryShareMode, void* self, BOOL32 on) { set_share(S, 2, on); return true; }
NATIVE(bool, "?GetMemoryShareMode~SpoutSender~~QEAA_NXZ", SpoutSender_GetMemoryShareMode, void* self) { return S->share_mode == 2; }
NATIVE(bool, "?SetCPUmode~SpoutSender~~QEAA_N_N~Z", SpoutSender_SetCPUmode, void* self, BOOL32 on) { S->cpu_mode = on; return true; }
NATIVE(bool, "?GetCPUmode~SpoutSender~~QEAA_NXZ", SpoutSender_GetCPUmode, void* self) { return S->cpu_mode; }
NATIVE(void, "?SetCPUshare~SpoutSender~~QEAAX_N~Z", SpoutSender_SetCPUshare, void* self, BOOL32 on) { set_share(S, 1, on); }
NATIVE(bool, "?GetCPUshare~SpoutSender~~QEAA_NXZ", SpoutSender_GetCPUshare, void* self) { return S->share_mode == 1; }
NATIVE(void, "?SetShareMode~SpoutSender~~QEAAXH~Z", SpoutSender_SetShareMode, void* self, int mode) { if (mode >= 0 && mode <= 2) S->share_mode = mode; }
NATIVE(int, "?GetShareMode~SpoutSender~~QEAAHXZ", SpoutSender_GetShareMode, void* self) { return S->share_mode; }
NATIVE(void, "?SetAutoShare~SpoutSender~~QEAAX_N~Z", SpoutSender_SetAutoShare, void* self, BOOL32 on) { S->auto_share = on; }
NATIVE(bool, "?GetAutoShare~SpoutSender~~QEAA_NXZ", SpoutSender_GetAutoShare, void* self) { return S->auto_share; }
NATIVE(void, "?SetBufferMode~SpoutSender~~QEAAX_N~Z", SpoutSender_SetBufferMode, void* self, BOOL32 on) { S->buffer_mode = on; }
NATIVE(bool, "?GetBufferMode~SpoutSender~~QEAA_NXZ", SpoutSender_GetBufferMode, void* self) { return S->buffer_mode; }
NATIVE(void, "?SetBuffers~SpoutSender~~QEAAXH~Z", SpoutSender_SetBuffers, void* self, int n) { set_buffers(S, n); }
NATIVE(int, "?GetBuffers~SpoutSender~~QEAAHXZ", SpoutSender_GetBuffers, void* self) { return S->buffers; }
NATIVE(bool, "?SetVerticalSync~SpoutSender~~QEAA_N_N~Z", SpoutSender_SetVerticalSync, void* self, BOOL32 on) { S->vsync = on ? 1 : 0; return true; }
NATIVE(int, "?GetVerticalSync~SpoutSender~~QEAAHXZ", SpoutSender_GetVerticalSync, void* self) { return S->vsync; }
NATIVE(int, "?GetSpoutVersion~SpoutSender~~QEAAHXZ", SpoutSender_GetSpoutVersion, void*) { return spout_version(); }
NATIVE(bool, "?GetHostPath~SpoutSender~~QEAA_NPEBDPEADH~Z", SpoutSender_GetHostPath, void*, const char* sender, char* path, int maxchars)
{
    return get_host_path(sender, path, maxchars);
}

// ---- frame count and sync ----
NATIVE(void, "?SetFrameCount~SpoutSender~~QEAAX_N~Z", SpoutSender_SetFrameCount, void* self, BOOL32 enable) { set_frame_count(S, enable); }
NATIVE(void, "?DisableFrameCount~SpoutSender~~QEAAXXZ", SpoutSender_DisableFrameCount, void* self) { set_frame_count(S, false); }
NATIVE(bool, "?IsFrameCountEnabled~SpoutSender~~QEAA_NXZ", SpoutSender_IsFrameCountEnabled, void* self) { return S->frame.enabled(); }
NATIVE(void, "?HoldFps~SpoutSender~~QEAAXH~Z", SpoutSender_HoldFps, void* self, int fps) { S->frame.hold_fps(fps); }
NATIVE(void, "?SetFrameSync~SpoutSender~~QEAAXPEBD~Z", SpoutSender_SetFrameSync, void* self, const char* name) { S->frame.set_frame_sync(name); }
NATIVE(bool, "?WaitFrameSync~SpoutSender~~QEAA_NPEBDK~Z", SpoutSender_WaitFrameSync, void* self, const char* name, uint32_t timeout)
{
    return S->frame.wait_frame_sync(name, timeout);
}

// ---- memory buffer ----
NATIVE(bool, "?CreateMemoryBuffer~SpoutSender~~QEAA_NPEBDH~Z", SpoutSender_CreateMemoryBuffer, void* self, const char* name, int size)
{
    return create_membuf(S, name, size);
}
NATIVE(bool, "?WriteMemoryBuffer~SpoutSender~~QEAA_NPEBD0H~Z", SpoutSender_WriteMemoryBuffer, void* self, const char* name,
       const char* data, int length)
{
    return write_membuf(S, name, data, length);
}
NATIVE(bool, "?DeleteMemoryBuffer~SpoutSender~~QEAA_NXZ", SpoutSender_DeleteMemoryBuffer, void* self) { return delete_membuf(S); }
NATIVE(int, "?GetMemoryBufferSize~SpoutSender~~QEAAHPEBD~Z", SpoutSender_GetMemoryBufferSize, void*, const char* name)
{
    return name ? membuf_size(name) : 0;
}

// ---- sender list ----
NATIVE(int, "?GetSenderCount~SpoutSender~~QEAAHXZ", SpoutSender_GetSenderCount, void*) { return senders_count(); }
NATIVE(bool, "?GetSender~SpoutSender~~QEAA_NHPEADH~Z", SpoutSender_GetSender, void*, int index, char* name, int maxchars)
{
    return name && senders_get(index, name, maxchars);
}
NATIVE(bool, "?GetActiveSender~SpoutSender~~QEAA_NPEAD~Z", SpoutSender_GetActiveSender, void*, char* name) { return name && senders_get_active(name); }
NATIVE(bool, "?SetActiveSender~SpoutSender~~QEAA_NPEBD~Z", SpoutSender_SetActiveSender, void*, const char* name) { return name && senders_set_active(name); }
NATIVE(int, "?GetMaxSenders~SpoutSender~~QEAAHXZ", SpoutSender_GetMaxSenders, void*) { return senders_max(); }
NATIVE(void, "?SetMaxSenders~SpoutSender~~QEAAXH~Z", SpoutSender_SetMaxSenders, void*, int n) { senders_set_max(n); }

// ---- adapters ----
NATIVE(int, "?GetNumAdapters~SpoutSender~~QEAAHXZ", SpoutSender_GetNumAdapters, void*) { return adapters_count(); }
NATIVE(bool, "?GetAdapterName~SpoutSender~~QEAA_NHPEADH~Z", SpoutSender_GetAdapterName, void*, int index, char* name, int maxchars)
{
    return name && adapters_name(index, name, maxchars);
}
NATIVE(bool, "?SetAdapter~SpoutSender~~QEAA_NH~Z", SpoutSender_SetAdapter, void* self, int index) { return set_adapter(S, index); }
NATIVE(int, "?GetAdapter~SpoutSender~~QEAAHXZ", SpoutSender_GetAdapter, void* self) { return S->adapter; }
NATIVE(char*, "?AdapterName~SpoutSender~~QEAAPEADXZ", SpoutSender_AdapterName, void* self) { return S->adapter_name; }
NATIVE(bool, "?GetAdapterInfo~SpoutSender~~QEAA_NPEAD0H~Z", SpoutSender_GetAdapterInfo, void* self, char* render,
       char* display, int maxchars)
{
    return get_adapter_info(S, render, display, maxchars);
}
