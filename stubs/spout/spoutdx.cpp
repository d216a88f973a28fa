// Stand-in for class spoutDX of libSpoutDX: a DirectX 11 sender and receiver on the D3D11 stand-in, with the
// sender list, shared textures, frame counter, memory buffers and adapters of spout_core.h.
#include "spout_core.h"

#include <cerrno>
#include <cstring>
#include <new>
#include <utility>

namespace
{
struct State
{
    FrameCounter frame;
    void* device;
    void* context;
    void* shared;          // sender: its shared texture; receiver: the sender's, opened by its handle
    void* texture;         // receiver: the class's own copy (SenderTexture)
    uint64_t handle;       // share handle of `shared`
    uint32_t format;       // DXGI format of `shared`
    uint32_t width, height;
    int adapter;
    bool class_device, sending, connected, updated, frame_off, adapter_auto;
    char name_setup[256];  // the name asked for: SetSenderName, or SetReceiverName (empty: the active sender)
    char name[256];        // the sender's name: this sender's, or the one received from
    char buffer[256];      // the memory buffer this object made
};
static_assert(sizeof(State) <= 1856, "spoutDX block is 1856 bytes");

State& S(void* self) { return *(State*)self; }

unsigned gl_format(uint32_t dxgi)
{
    return dxgi == DXGI_FORMAT_R8G8B8A8_UNORM_ ? (unsigned)GL_RGBA_ : dxgi == DXGI_FORMAT_B8G8R8A8_UNORM_ ? (unsigned)GL_BGRA_ : 0u;
}

void* new_texture(State& s, uint32_t width, uint32_t height, uint32_t format, bool shared)
{
    D3D11Texture2DDesc desc = {width, height, 1, 1, format, 1, 0, 0, 0x28 /* shader resource | render target */, 0,
                               shared ? (uint32_t)D3D11_RESOURCE_MISC_SHARED_ : 0u};
    return d3d_create_texture(s.device, &desc);
}

void release(void*& object)
{
    if (object)
        d3d_release(object);
    object = nullptr;
}

// Copies a width x height region at (x, y) of `src` to the top left of `dst`; converts RGBA and BGRA.
bool copy_texture(void* src, unsigned x, unsigned y, unsigned width, unsigned height, void* dst)
{
    D3D11Texture2DDesc sd, dd;
    uint8_t *sp, *dp;
    unsigned spitch, dpitch;
    if (!d3d_texture_data(src, &sd, &sp, &spitch) || !d3d_texture_data(dst, &dd, &dp, &dpitch) ||
        x + width > sd.Width || y + height > sd.Height || width > dd.Width || height > dd.Height)
        return false;
    unsigned bpp = d3d_bytes_per_pixel(sd.Format);
    sp += y * spitch + x * bpp;
    if (sd.Format == dd.Format && bpp)
    {
        for (unsigned row = 0; row < height; row++)
            memcpy(dp + row * dpitch, sp + row * spitch, width * bpp);
        return true;
    }
    return pixels_convert(sp, spitch, gl_format(sd.Format), dp, dpitch, gl_format(dd.Format), width, height, false);
}

SenderInfo sender_info(const State& s)
{
    SenderInfo info = {};
    info.width = s.width;
    info.height = s.height;
    info.share_handle = (uint64_t)(uintptr_t)d3d_texture_share_handle(s.shared);
    info.format = s.format;
    info.adapter = s.adapter;
    host_path(info.description, sizeof info.description);
    return info;
}
}  // namespace

NATIVE(void*, "??0spoutDX~~QEAA~XZ", spoutDX_ctor, void* self)
{
    State* s = new (self) State();
    s->frame.init();
    block_live(self);
    return self;
}

NATIVE(void, "?CloseDirectX11~spoutDX~~QEAAXXZ", spoutDX_CloseDirectX11, void* self);
NATIVE(bool, "?DeleteMemoryBuffer~spoutDX~~QEAA_NXZ", spoutDX_DeleteMemoryBuffer, void* self);

NATIVE(void, "??1spoutDX~~QEAA~XZ", spoutDX_dtor, void* self)
{
    if (!block_release(self))
        return;
    spoutDX_DeleteMemoryBuffer(self);
    spoutDX_CloseDirectX11(self);
    S(self).frame.cleanup();
}

// ---- device ----

// A device of the caller's, or with none a device of the class's own.
NATIVE(bool, "?OpenDirectX11~spoutDX~~QEAA_NPEAUID3D11Device~~~Z", spoutDX_OpenDirectX11, void* self, void* device)
{
    State& s = S(self);
    if (device)
    {
        if (!d3d_is_device(device))
            return false;
        if (s.device == device)
            return true;
        spoutDX_CloseDirectX11(self);
        s.device = device;
        s.class_device = false;
    }
    else if (!s.device)
    {
        s.device = d3d_create_device();
        s.class_device = s.device != nullptr;
    }
    s.context = s.device ? d3d_device_context(s.device) : nullptr;
    return s.device != nullptr;
}

NATIVE(void, "?ReleaseSender~spoutDX~~QEAAXXZ", spoutDX_ReleaseSender, void* self);
NATIVE(void, "?ReleaseReceiver~spoutDX~~QEAAXXZ", spoutDX_ReleaseReceiver, void* self);

// Textures belong to their device, so the sender or receiver goes with it.
NATIVE(void, "?CloseDirectX11~spoutDX~~QEAAXXZ", spoutDX_CloseDirectX11, void* self)
{
    State& s = S(self);
    spoutDX_ReleaseSender(self);
    spoutDX_ReleaseReceiver(self);
    if (s.class_device)
        release(s.device);
    s.device = s.context = nullptr;
    s.class_device = false;
}

NATIVE(void*, "?GetDX11Device~spoutDX~~QEAAPEAUID3D11Device~~XZ", spoutDX_GetDX11Device, void* self) { return S(self).device; }
NATIVE(void*, "?GetDX11Context~spoutDX~~QEAAPEAUID3D11DeviceContext~~XZ", spoutDX_GetDX11Context, void* self) { return S(self).context; }
NATIVE(bool, "?IsClassDevice~spoutDX~~QEAA_NXZ", spoutDX_IsClassDevice, void* self) { return S(self).class_device; }

// ---- sender ----

// With no name, the program's name. False when another sender already has the name. A sender already
// sending under another name is released; it starts again under the new one at the next send.
NATIVE(bool, "?SetSenderName~spoutDX~~QEAA_NPEBD~Z", spoutDX_SetSenderName, void* self, const char* name)
{
    State& s = S(self);
    if (!name || !*name)
        name = program_invocation_short_name;
    if (strlen(name) >= 256)
        return false;
    if (s.sending && strcmp(name, s.name) == 0)
        return true;
    if (senders_find(name, nullptr))
        return false;
    spoutDX_ReleaseSender(self);
    strcpy(s.name_setup, name);
    strcpy(s.name, name);
    return true;
}

// Registers the sender at the first send, and makes a new shared texture when the size or format changes.
NATIVE(bool, "?CheckSender~spoutDX~~IEAA_NIIK~Z", spoutDX_CheckSender, void* self, uint32_t width, uint32_t height, uint32_t format)
{
    State& s = S(self);
    if (!s.device || !width || !height || !d3d_bytes_per_pixel(format) || s.connected)
        return false;
    if (s.sending && width == s.width && height == s.height && format == s.format)
        return true;
    if (!s.sending && !s.name[0] && !spoutDX_SetSenderName(self, nullptr))
        return false;
    void* texture = new_texture(s, width, height, format, true);
    if (!texture)
        return false;
    std::swap(texture, s.shared);
    uint32_t old[3] = {s.width, s.height, s.format};
    s.width = width, s.height = height, s.format = format;
    bool ok = s.sending ? senders_update(s.name, sender_info(s)) : senders_add(s.name, sender_info(s));
    if (!ok)
    {
        std::swap(texture, s.shared);
        s.width = old[0], s.height = old[1], s.format = old[2];
    }
    release(texture);
    if (ok && !s.sending)
        s.frame.enable(s.name);  // does nothing after DisableFrameCount
    s.sending = s.sending || ok;
    return ok;
}

NATIVE(bool, "?SendTexture~spoutDX~~QEAA_NPEAUID3D11Texture2D~~IIII~Z", spoutDX_SendTextureRegion, void* self, void* texture,
       uint32_t x, uint32_t y, uint32_t width, uint32_t height)
{
    State& s = S(self);
    D3D11Texture2DDesc desc;
    uint8_t* pixels;
    unsigned pitch;
    if (!texture || !d3d_texture_data(texture, &desc, &pixels, &pitch) || x + width > desc.Width || y + height > desc.Height ||
        !spoutDX_CheckSender(self, width, height, desc.Format) || !copy_texture(texture, x, y, width, height, s.shared))
        return false;
    s.frame.set_new_frame();
    return true;
}

NATIVE(bool, "?SendTexture~spoutDX~~QEAA_NPEAUID3D11Texture2D~~~Z", spoutDX_SendTexture, void* self, void* texture)
{
    D3D11Texture2DDesc desc;
    uint8_t* pixels;
    unsigned pitch;
    return texture && d3d_texture_data(texture, &desc, &pixels, &pitch) &&
           spoutDX_SendTextureRegion(self, texture, 0, 0, desc.Width, desc.Height);
}

// RGBA pixels, rows top down, into the sender's texture (BGRA unless a texture sent before set the format).
NATIVE(bool, "?SendImage~spoutDX~~QEAA_NPEAEII~Z", spoutDX_SendImage, void* self, const uint8_t* pixels, uint32_t width, uint32_t height)
{
    State& s = S(self);
    uint32_t format = s.sending && gl_format(s.format) ? s.format : (uint32_t)DXGI_FORMAT_B8G8R8A8_UNORM_;
    D3D11Texture2DDesc desc;
    uint8_t* dst;
    unsigned pitch;
    if (!pixels || !spoutDX_CheckSender(self, width, height, format) || !d3d_texture_data(s.shared, &desc, &dst, &pitch) ||
        !pixels_convert(pixels, width * 4, GL_RGBA_, dst, pitch, gl_format(format), width, height, false))
        return false;
    s.frame.set_new_frame();
    return true;
}

NATIVE(void, "?ReleaseSender~spoutDX~~QEAAXXZ", spoutDX_ReleaseSender, void* self)
{
    State& s = S(self);
    if (!s.sending)
        return;
    senders_remove(s.name);
    release(s.shared);
    s.frame.cleanup();  // closes the counter (disable() would stop counting for good)
    s.sending = false;
    s.width = s.height = 0;
    s.format = 0;
}

NATIVE(bool, "?SendBackBuffer~spoutDX~~QEAA_NXZ", spoutDX_SendBackBuffer, void*) { return false; }  // no swap chain here

// ---- receiver ----

// Empty or null: receive from the active sender.
NATIVE(void, "?SetReceiverName~spoutDX~~QEAAXPEBD~Z", spoutDX_SetReceiverName, void* self, const char* name)
{
    State& s = S(self);
    if (s.sending)
        return;
    strncpy(s.name_setup, name ? name : "", 255);
    s.name_setup[255] = 0;
    if (s.connected && s.name_setup[0] && strcmp(s.name_setup, s.name) != 0)
        spoutDX_ReleaseReceiver(self);
}

NATIVE(void, "?ReleaseReceiver~spoutDX~~QEAAXXZ", spoutDX_ReleaseReceiver, void* self)
{
    State& s = S(self);
    if (!s.connected)
        return;
    release(s.shared);
    release(s.texture);
    s.frame.cleanup();
    s.connected = s.updated = false;
    s.handle = 0;
    s.width = s.height = s.format = 0;
    s.name[0] = 0;
}

// The sender's shared texture, opened on this device by its share handle.
NATIVE(void*, "?CheckSenderTexture~spoutDX~~IEAAPEAUID3D11Texture2D~~PEADPEAX~Z", spoutDX_CheckSenderTexture, void* self,
       char* name, void* handle)
{
    State& s = S(self);
    return s.device && handle ? d3d_open_shared_texture(s.device, handle) : nullptr;
}

NATIVE(void, "?CreateReceiver~spoutDX~~IEAAXPEBDIIK~Z", spoutDX_CreateReceiver, void* self, const char* name, uint32_t width,
       uint32_t height, uint32_t format)
{
    State& s = S(self);
    if (!s.connected || width != s.width || height != s.height || format != s.format)
        s.updated = true;
    if (!s.connected)
        s.frame.enable(name);
    strncpy(s.name, name, 255);
    s.width = width, s.height = height, s.format = format;
    s.connected = true;
}

// Connects to the sender asked for (or the active one) and follows its texture; false when there is none.
NATIVE(bool, "?ReceiveSenderData~spoutDX~~IEAA_NXZ", spoutDX_ReceiveSenderData, void* self)
{
    State& s = S(self);
    s.updated = false;
    if (!s.device || s.sending)
        return false;
    char name[256];
    SenderInfo info;
    if (s.name_setup[0])
        strcpy(name, s.name_setup);
    else if (!senders_get_active(name))
        name[0] = 0;
    if (!name[0] || !senders_find(name, &info))
    {
        spoutDX_ReleaseReceiver(self);
        return false;
    }
    if (s.connected && strcmp(name, s.name) != 0)
        spoutDX_ReleaseReceiver(self);
    if (!s.connected || info.share_handle != s.handle)
    {
        void* texture = spoutDX_CheckSenderTexture(self, name, (void*)(uintptr_t)info.share_handle);
        if (!texture)
        {
            spoutDX_ReleaseReceiver(self);
            return false;
        }
        release(s.shared);
        s.shared = texture;
        s.handle = info.share_handle;
        spoutDX_CreateReceiver(self, name, info.width, info.height, info.format);
    }
    if (s.adapter_auto && info.adapter >= 0 && info.adapter < adapters_count())
        s.adapter = info.adapter;
    s.frame.get_new_frame();
    return true;
}

// The class's own texture, remade at the sender's size and format.
NATIVE(bool, "?CheckTexture~spoutDX~~IEAA_NIIK~Z", spoutDX_CheckTexture, void* self, uint32_t width, uint32_t height, uint32_t format)
{
    State& s = S(self);
    D3D11Texture2DDesc desc;
    uint8_t* pixels;
    unsigned pitch;
    if (s.texture && d3d_texture_data(s.texture, &desc, &pixels, &pitch) && desc.Width == width && desc.Height == height &&
        desc.Format == format)
        return true;
    release(s.texture);
    s.texture = s.device ? new_texture(s, width, height, format, false) : nullptr;
    return s.texture != nullptr;
}

NATIVE(bool, "?ReceiveTexture~spoutDX~~QEAA_NXZ", spoutDX_ReceiveTexture, void* self)
{
    State& s = S(self);
    return spoutDX_ReceiveSenderData(self) && spoutDX_CheckTexture(self, s.width, s.height, s.format) &&
           copy_texture(s.shared, 0, 0, s.width, s.height, s.texture);
}

// Into the caller's texture when it has the sender's size; otherwise true only when the sender changed
// (IsUpdated: the caller makes a texture of the new size).
NATIVE(bool, "?ReceiveTexture~spoutDX~~QEAA_NPEAPEAUID3D11Texture2D~~~Z", spoutDX_ReceiveTextureInto, void* self, void** texture)
{
    State& s = S(self);
    if (!texture || !*texture)
        return spoutDX_ReceiveTexture(self);
    D3D11Texture2DDesc desc;
    uint8_t* pixels;
    unsigned pitch;
    if (!d3d_texture_data(*texture, &desc, &pixels, &pitch) || !spoutDX_ReceiveSenderData(self))
        return false;
    if (desc.Width != s.width || desc.Height != s.height)
        return s.updated;
    return copy_texture(s.shared, 0, 0, s.width, s.height, *texture);
}

// The texture's top left width x height pixels as RGBA or RGB (BGRA/BGR with bSwap), flipped with bInvert.
NATIVE(bool, "?ReadPixelData~spoutDX~~IEAA_NPEAUID3D11Texture2D~~PEAEII_N22~Z", spoutDX_ReadPixelData, void* self, void* texture,
       uint8_t* dest, uint32_t width, uint32_t height, BOOL32 rgb, BOOL32 invert, BOOL32 swap)
{
    D3D11Texture2DDesc desc;
    uint8_t* pixels;
    unsigned pitch;
    if (!dest || !d3d_texture_data(texture, &desc, &pixels, &pitch) || width > desc.Width || height > desc.Height)
        return false;
    unsigned format = rgb ? (swap ? GL_BGR_ : GL_RGB_) : (swap ? GL_BGRA_ : GL_RGBA_);
    return pixels_convert(pixels, pitch, gl_format(desc.Format), dest, width * (rgb ? 3 : 4), format, width, height, invert);
}

// Into a buffer of the sender's size; with another size, true only when the sender changed (IsUpdated).
NATIVE(bool, "?ReceiveImage~spoutDX~~QEAA_NPEAEII_N1~Z", spoutDX_ReceiveImage, void* self, uint8_t* pixels, uint32_t width,
       uint32_t height, BOOL32 rgb, BOOL32 invert)
{
    State& s = S(self);
    if (!pixels || !spoutDX_ReceiveSenderData(self))
        return false;
    if (width != s.width || height != s.height)
        return s.updated;
    return spoutDX_ReadPixelData(self, s.shared, pixels, width, height, rgb, invert, false);
}

// The real one starts an outside sender-picker program, whose choice becomes the active sender. There is no
// picker here: the receiver drops the name it was given and follows the active sender.
NATIVE(void, "?SelectSender~spoutDX~~QEAAXXZ", spoutDX_SelectSender, void* self) { spoutDX_SetReceiverName(self, nullptr); }

// A sender that left its format unset is given the default, BGRA.
NATIVE(void, "?CheckSenderFormat~spoutDX~~QEAAXPEBD~Z", spoutDX_CheckSenderFormat, void*, const char* name)
{
    SenderInfo info;
    if (senders_find(name, &info) && info.format == 0)
    {
        info.format = DXGI_FORMAT_B8G8R8A8_UNORM_;
        senders_update(name, info);
    }
}

// ---- state read back ----

NATIVE(const char*, "?GetSenderName~spoutDX~~QEAAPEBDXZ", spoutDX_GetSenderName, void* self) { return S(self).name; }
NATIVE(const char*, "?GetName~spoutDX~~QEAAPEBDXZ", spoutDX_GetName, void* self) { return S(self).name; }
NATIVE(bool, "?IsInitialized~spoutDX~~QEAA_NXZ", spoutDX_IsInitialized, void* self) { return S(self).sending || S(self).connected; }
NATIVE(uint32_t, "?GetWidth~spoutDX~~QEAAIXZ", spoutDX_GetWidth, void* self) { return S(self).width; }
NATIVE(uint32_t, "?GetHeight~spoutDX~~QEAAIXZ", spoutDX_GetHeight, void* self) { return S(self).height; }
NATIVE(double, "?GetFps~spoutDX~~QEAANXZ", spoutDX_GetFps, void* self) { return S(self).frame.fps(); }
NATIVE(int32_t, "?GetFrame~spoutDX~~QEAAJXZ", spoutDX_GetFrame, void* self) { return (int32_t)S(self).frame.frame(); }
NATIVE(bool, "?IsUpdated~spoutDX~~QEAA_NXZ", spoutDX_IsUpdated, void* self) { return S(self).updated; }
NATIVE(bool, "?IsConnected~spoutDX~~QEAA_NXZ", spoutDX_IsConnected, void* self) { return S(self).connected; }
NATIVE(bool, "?IsFrameNew~spoutDX~~QEAA_NXZ", spoutDX_IsFrameNew, void* self) { return S(self).frame.is_frame_new(); }
NATIVE(void*, "?GetSenderTexture~spoutDX~~QEAAPEAUID3D11Texture2D~~XZ", spoutDX_GetSenderTexture, void* self) { return S(self).texture; }
NATIVE(void*, "?GetSenderHandle~spoutDX~~QEAAPEAXXZ", spoutDX_GetSenderHandle, void* self) { return (void*)(uintptr_t)S(self).handle; }
NATIVE(uint32_t, "?GetSenderWidth~spoutDX~~QEAAIXZ", spoutDX_GetSenderWidth, void* self) { return S(self).width; }
NATIVE(uint32_t, "?GetSenderHeight~spoutDX~~QEAAIXZ", spoutDX_GetSenderHeight, void* self) { return S(self).height; }
NATIVE(double, "?GetSenderFps~spoutDX~~QEAANXZ", spoutDX_GetSenderFps, void* self) { return S(self).frame.fps(); }
NATIVE(int32_t, "?GetSenderFrame~spoutDX~~QEAAJXZ", spoutDX_GetSenderFrame, void* self) { return (int32_t)S(self).frame.frame(); }
NATIVE(bool, "?GetDX9~spoutDX~~QEAA_NXZ", spoutDX_GetDX9, void*) { return false; }                  // DirectX 11 only here
NATIVE(bool, "?GetMemoryShareMode~spoutDX~~QEAA_NXZ", spoutDX_GetMemoryShareMode, void*) { return false; }  // textures only

// ---- frame count and sync ----

NATIVE(void, "?HoldFps~spoutDX~~QEAAXH~Z", spoutDX_HoldFps, void* self, int fps) { S(self).frame.hold_fps(fps); }

NATIVE(void, "?DisableFrameCount~spoutDX~~QEAAXXZ", spoutDX_DisableFrameCount, void* self)
{
    S(self).frame_off = true;
    S(self).frame.disable();
}

NATIVE(bool, "?IsFrameCountEnabled~spoutDX~~QEAA_NXZ", spoutDX_IsFrameCountEnabled, void* self) { return !S(self).frame_off; }
NATIVE(void, "?SetFrameSync~spoutDX~~QEAAXPEBD~Z", spoutDX_SetFrameSync, void* self, const char* name) { S(self).frame.set_frame_sync(name); }
NATIVE(bool, "?WaitFrameSync~spoutDX~~QEAA_NPEBDK~Z", spoutDX_WaitFrameSync, void* self, const char* name, uint32_t timeout)
{
    return S(self).frame.wait_frame_sync(name, timeout);
}

// ---- sender list ----

NATIVE(bool, "?GetSender~spoutDX~~QEAA_NHPEADH~Z", spoutDX_GetSender, void*, int index, char* name, int maxchars)
{
    return senders_get(index, name, maxchars);
}
NATIVE(bool, "?GetActiveSender~spoutDX~~QEAA_NPEAD~Z", spoutDX_GetActiveSender, void*, char* name) { return senders_get_active(name); }
NATIVE(bool, "?SetActiveSender~spoutDX~~QEAA_NPEBD~Z", spoutDX_SetActiveSender, void*, const char* name) { return senders_set_active(name); }
NATIVE(int, "?GetSenderCount~spoutDX~~QEAAHXZ", spoutDX_GetSenderCount, void*) { return senders_count(); }
NATIVE(int, "?GetMaxSenders~spoutDX~~QEAAHXZ", spoutDX_GetMaxSenders, void*) { return senders_max(); }
NATIVE(void, "?SetMaxSenders~spoutDX~~QEAAXH~Z", spoutDX_SetMaxSenders, void*, int max) { senders_set_max(max); }

// ---- memory buffer ----

// One buffer per object: making another deletes the one made before.
NATIVE(bool, "?CreateMemoryBuffer~spoutDX~~QEAA_NPEBDH~Z", spoutDX_CreateMemoryBuffer, void* self, const char* name, int length)
{
    State& s = S(self);
    if (!name || strlen(name) >= 256 || !membuf_create(name, length))
        return false;
    if (s.buffer[0] && strcmp(s.buffer, name) != 0)
        membuf_delete(s.buffer);
    strcpy(s.buffer, name);
    return true;
}

NATIVE(bool, "?DeleteMemoryBuffer~spoutDX~~QEAA_NXZ", spoutDX_DeleteMemoryBuffer, void* self)
{
    State& s = S(self);
    bool ok = s.buffer[0] && membuf_delete(s.buffer);
    s.buffer[0] = 0;
    return ok;
}

NATIVE(bool, "?WriteMemoryBuffer~spoutDX~~QEAA_NPEBD0H~Z", spoutDX_WriteMemoryBuffer, void*, const char* name, const char* data, int length)
{
    return membuf_write(name, data, length);
}
NATIVE(int, "?ReadMemoryBuffer~spoutDX~~QEAAHPEBDPEADH~Z", spoutDX_ReadMemoryBuffer, void*, const char* name, char* data, int maxlength)
{
    return membuf_read(name, data, maxlength);
}
NATIVE(int, "?GetMemoryBufferSize~spoutDX~~QEAAHPEBD~Z", spoutDX_GetMemoryBufferSize, void*, const char* name) { return membuf_size(name); }

// ---- adapters ----

NATIVE(int, "?GetNumAdapters~spoutDX~~QEAAHXZ", spoutDX_GetNumAdapters, void*) { return adapters_count(); }
NATIVE(bool, "?GetAdapterName~spoutDX~~QEAA_NHPEADH~Z", spoutDX_GetAdapterName, void*, int index, char* name, int maxchars)
{
    return name && adapters_name(index, name, maxchars);
}

// This object's adapter and the display output it drives ("" for none).
NATIVE(bool, "?GetAdapterInfo~spoutDX~~QEAA_NPEAD0H~Z", spoutDX_GetAdapterInfo, void* self, char* render, char* display, int maxchars)
{
    return adapters_name(S(self).adapter, render, maxchars) && adapters_output(S(self).adapter, display, maxchars);
}

// False out of range. A sender already running records its new adapter.
NATIVE(bool, "?SetAdapter~spoutDX~~QEAA_NH~Z", spoutDX_SetAdapter, void* self, int index)
{
    State& s = S(self);
    if (index < 0 || index >= adapters_count())
        return false;
    s.adapter = index;
    if (s.sending)
        senders_update(s.name, sender_info(s));
    return true;
}

NATIVE(int, "?GetAdapter~spoutDX~~QEAAHXZ", spoutDX_GetAdapter, void* self) { return S(self).adapter; }

// The index of the sender's adapter, and its name; -1 when there is no such sender.
NATIVE(int, "?GetSenderAdapter~spoutDX~~QEAAHPEBDPEADH~Z", spoutDX_GetSenderAdapter, void*, const char* name, char* adaptername, int maxchars)
{
    SenderInfo info;
    if (!senders_find(name, &info))
        return -1;
    if (adaptername && !adapters_name(info.adapter, adaptername, maxchars) && maxchars > 0)
        adaptername[0] = 0;
    return info.adapter;
}

// When on, a receiver takes the adapter of the sender it connects to.
NATIVE(bool, "?GetAdapterAuto~spoutDX~~QEAA_NXZ", spoutDX_GetAdapterAuto, void* self) { return S(self).adapter_auto; }
NATIVE(void, "?SetAdapterAuto~spoutDX~~QEAAX_N~Z", spoutDX_SetAdapterAuto, void* self, BOOL32 on) { S(self).adapter_auto = on != 0; }
