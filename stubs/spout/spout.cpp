// Stand-in for the native texture-sharing library's OpenGL sender and receiver class Spout (libSpout), which
// derives from spoutGL: its exports, on the object and the work in spoutgl.cpp.
#include "spoutgl.h"

#include <cstdio>

#define S gls(self)

NATIVE(void*, "??0Spout~~QEAA~XZ", Spout_ctor, void* self) { gls_construct(self); return self; }
NATIVE(void*, "??0Spout~~QEAA~AEBV0~~Z", Spout_cctor, void* self, const void* src) { gls_copy(self, src); return self; }

// ---- sender ----
NATIVE(void, "?SetSenderName~Spout~~QEAAXPEBD~Z", Spout_SetSenderName, void* self, const char* name) { set_sender_name(S, name); }
NATIVE(const char*, "?GetSenderName~Spout~~QEAAPEBDXZ", Spout_GetSenderName, void* self) { return S->name; }
NATIVE(void, "?SetSenderFormat~Spout~~QEAAXK~Z", Spout_SetSenderFormat, void* self, uint32_t format) { S->format = format; }
NATIVE(uint32_t, "?GetSenderFormat~Spout~~QEAAKXZ", Spout_GetSenderFormat, void* self)
{
    return initialized(S) ? S->info.format : S->format;
}
NATIVE(bool, "?CreateSender~Spout~~QEAA_NPEBDIIK~Z", Spout_CreateSender, void* self, const char* name, unsigned width,
       unsigned height, uint32_t format)
{
    return create_sender(S, name, width, height, format);
}
NATIVE(bool, "?UpdateSender~Spout~~QEAA_NPEBDII~Z", Spout_UpdateSender, void* self, const char* name, unsigned width, unsigned height)
{
    return update_sender(S, name, width, height);
}
NATIVE(void, "?ReleaseSender~Spout~~QEAAXXZ", Spout_ReleaseSender, void* self) { release_sender(S); }
NATIVE(bool, "?SendFbo~Spout~~QEAA_NIII_N~Z", Spout_SendFbo, void* self, unsigned fbo, unsigned width, unsigned height, BOOL32 invert)
{
    return send_fbo(S, fbo, width, height, invert);
}
NATIVE(bool, "?SendTexture~Spout~~QEAA_NIIII_NI~Z", Spout_SendTexture, void* self, unsigned id, unsigned, unsigned width,
       unsigned height, BOOL32 invert, unsigned)
{
    return send_texture(S, id, width, height, invert);
}
NATIVE(bool, "?SendImage~Spout~~QEAA_NPEBEIII_NI~Z", Spout_SendImage, void* self, const uint8_t* pixels, unsigned width,
       unsigned height, unsigned gl_format, BOOL32 invert, unsigned)
{
    return send_image(S, pixels, width, height, gl_format, invert);
}

// ---- receiver ----
NATIVE(void, "?SetReceiverName~Spout~~QEAAXPEBD~Z", Spout_SetReceiverName, void* self, const char* name)
{
    snprintf(S->setup, sizeof S->setup, "%s", name ? name : "");
}
NATIVE(void, "?ReleaseReceiver~Spout~~QEAAXXZ", Spout_ReleaseReceiver, void* self) { release_receiver(S); }
NATIVE(bool, "?ReceiveTexture~Spout~~QEAA_NXZ", Spout_ReceiveTexture, void* self) { return receive_texture(S, 0, false); }
NATIVE(bool, "?ReceiveTexture~Spout~~QEAA_NII_NI~Z", Spout_ReceiveTextureID, void* self, unsigned id, unsigned, BOOL32 invert, unsigned)
{
    return receive_texture(S, id, invert);
}
NATIVE(bool, "?ReceiveImage~Spout~~QEAA_NPEAEI_NI~Z", Spout_ReceiveImage, void* self, uint8_t* pixels, unsigned gl_format,
       BOOL32 invert, unsigned)
{
    return receive_image(S, pixels, gl_format, invert);
}
NATIVE(bool, "?IsUpdated~Spout~~QEAA_NXZ", Spout_IsUpdated, void* self) { return S->updated; }
NATIVE(bool, "?IsConnected~Spout~~QEAA_NXZ", Spout_IsConnected, void* self) { return S->connected; }
NATIVE(bool, "?IsFrameNew~Spout~~QEAA_NXZ", Spout_IsFrameNew, void* self) { return S->frame_new; }
NATIVE(void, "?SelectSender~Spout~~QEAAXXZ", Spout_SelectSender, void* self) { select_sender_panel(S); }
NATIVE(bool, "?SelectSenderPanel~Spout~~QEAA_NPEBD~Z", Spout_SelectSenderPanel, void* self, const char*) { return select_sender_panel(S); }
NATIVE(bool, "?CheckSpoutPanel~Spout~~QEAA_NPEADH~Z", Spout_CheckSpoutPanel, void* self, char* name, int maxchars)
{
    return check_panel(S, name, maxchars);
}

// ---- what the object shares: its own sender's, or the connected sender's ----
NATIVE(bool, "?IsInitialized~Spout~~QEAA_NXZ", Spout_IsInitialized, void* self) { return initialized(S); }
NATIVE(const char*, "?GetName~Spout~~QEAAPEBDXZ", Spout_GetName, void* self) { return S->name; }
NATIVE(unsigned, "?GetWidth~Spout~~QEAAIXZ", Spout_GetWidth, void* self) { return S->info.width; }
NATIVE(unsigned, "?GetHeight~Spout~~QEAAIXZ", Spout_GetHeight, void* self) { return S->info.height; }
NATIVE(double, "?GetFps~Spout~~QEAANXZ", Spout_GetFps, void* self) { return S->frame.fps(); }
NATIVE(int32_t, "?GetFrame~Spout~~QEAAJXZ", Spout_GetFrame, void* self) { return int32_t(S->frame.frame()); }
NATIVE(void*, "?GetHandle~Spout~~QEAAPEAXXZ", Spout_GetHandle, void* self) { return reinterpret_cast<void*>(S->info.share_handle); }
NATIVE(bool, "?GetCPU~Spout~~QEAA_NXZ", Spout_GetCPU, void* self) { return cpu_in_use(S); }
NATIVE(bool, "?GetGLDX~Spout~~QEAA_NXZ", Spout_GetGLDX, void* self) { return gldx_in_use(S); }
NATIVE(unsigned, "?GetSenderWidth~Spout~~QEAAIXZ", Spout_GetSenderWidth, void* self) { return S->info.width; }
NATIVE(unsigned, "?GetSenderHeight~Spout~~QEAAIXZ", Spout_GetSenderHeight, void* self) { return S->info.height; }
NATIVE(double, "?GetSenderFps~Spout~~QEAANXZ", Spout_GetSenderFps, void* self) { return S->frame.fps(); }
NATIVE(int32_t, "?GetSenderFrame~Spout~~QEAAJXZ", Spout_GetSenderFrame, void* self) { return int32_t(S->frame.frame()); }
NATIVE(void*, "?GetSenderHandle~Spout~~QEAAPEAXXZ", Spout_GetSenderHandle, void* self)
{
    return reinterpret_cast<void*>(S->info.share_handle);
}
NATIVE(bool, "?GetSenderCPU~Spout~~QEAA_NXZ", Spout_GetSenderCPU, void* self) { return S->connected && S->info.cpu_sharing; }
NATIVE(bool, "?GetSenderGLDX~Spout~~QEAA_NXZ", Spout_GetSenderGLDX, void* self) { return S->connected && !S->info.cpu_sharing; }

// ---- frame count and sync ----
NATIVE(void, "?SetFrameCount~Spout~~QEAAX_N~Z", Spout_SetFrameCount, void* self, BOOL32 enable) { set_frame_count(S, enable); }
NATIVE(void, "?DisableFrameCount~Spout~~QEAAXXZ", Spout_DisableFrameCount, void* self) { set_frame_count(S, false); }
NATIVE(bool, "?IsFrameCountEnabled~Spout~~QEAA_NXZ", Spout_IsFrameCountEnabled, void* self) { return S->frame.enabled(); }
NATIVE(void, "?HoldFps~Spout~~QEAAXH~Z", Spout_HoldFps, void* self, int fps) { S->frame.hold_fps(fps); }
NATIVE(void, "?SetFrameSync~Spout~~QEAAXPEBD~Z", Spout_SetFrameSync, void* self, const char* name) { S->frame.set_frame_sync(name); }
NATIVE(bool, "?WaitFrameSync~Spout~~QEAA_NPEBDK~Z", Spout_WaitFrameSync, void* self, const char* name, uint32_t timeout)
{
    return S->frame.wait_frame_sync(name, timeout);
}

// ---- sender list ----
NATIVE(int, "?GetSenderCount~Spout~~QEAAHXZ", Spout_GetSenderCount, void*) { return senders_count(); }
NATIVE(bool, "?GetSender~Spout~~QEAA_NHPEADH~Z", Spout_GetSender, void*, int index, char* name, int maxchars)
{
    return name && senders_get(index, name, maxchars);
}
NATIVE(bool, "?GetActiveSender~Spout~~QEAA_NPEAD~Z", Spout_GetActiveSender, void*, char* name) { return name && senders_get_active(name); }
NATIVE(bool, "?SetActiveSender~Spout~~QEAA_NPEBD~Z", Spout_SetActiveSender, void*, const char* name) { return name && senders_set_active(name); }

// ---- adapters ----
NATIVE(int, "?GetNumAdapters~Spout~~QEAAHXZ", Spout_GetNumAdapters, void*) { return adapters_count(); }
NATIVE(bool, "?GetAdapterName~Spout~~QEAA_NHPEADH~Z", Spout_GetAdapterName, void*, int index, char* name, int maxchars)
{
    return name && adapters_name(index, name, maxchars);
}
NATIVE(bool, "?SetAdapter~Spout~~QEAA_NH~Z", Spout_SetAdapter, void* self, int index) { return set_adapter(S, index); }
NATIVE(int, "?GetAdapter~Spout~~QEAAHXZ", Spout_GetAdapter, void* self) { return S->adapter; }
NATIVE(char*, "?AdapterName~Spout~~QEAAPEADXZ", Spout_AdapterName, void* self) { return S->adapter_name; }
NATIVE(bool, "?GetAdapterInfo~Spout~~QEAA_NPEAD0H~Z", Spout_GetAdapterInfo, void* self, char* render, char* display, int maxchars)
{
    return get_adapter_info(S, render, display, maxchars);
}
NATIVE(int, "?GetSenderAdapter~Spout~~QEAAHPEBDPEADH~Z", Spout_GetSenderAdapter, void*, const char* sender, char* name, int maxchars)
{
    SenderInfo info;
    if (!sender || !senders_find(sender, &info)) return -1;
    if (name && maxchars > 0) adapters_name(info.adapter, name, maxchars);
    return info.adapter;
}
