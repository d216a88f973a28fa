// Stand-in for the native texture-sharing library's OpenGL base class spoutGL (libSpout): the object with its
// vtable, the sender and receiver work that Spout and SpoutSender share, and the spoutGL exports.
#include "spoutgl.h"

#include <cstdio>
#include <cstring>

namespace {

struct Block { const void* vtable; GLSpout* state; };
void* const gl_vtable[] = { reinterpret_cast<void*>(&gls_destroy) };

void copy_name(char* dst, const char* src, size_t size = 256) { snprintf(dst, size, "%s", src ? src : ""); }

void default_name(char* out)  // the program's name, as a sender without a name gets
{
    char path[256];
    host_path(path, sizeof path);
    const char* base = strrchr(path, '/');
    copy_name(out, base ? base + 1 : path);
}

// A run of pixels in memory: a GL texture (RGBA), a D3D texture (its format) or an image.
struct View { uint8_t* pixels; unsigned pitch, format, width, height; };

unsigned gl_format_of(uint32_t dxgi)
{
    return dxgi == DXGI_FORMAT_B8G8R8A8_UNORM_ ? GL_BGRA_ : dxgi == DXGI_FORMAT_R8G8B8A8_UNORM_ ? GL_RGBA_ : 0;
}

unsigned bytes_of(unsigned gl_format)
{
    return gl_format == GL_RGBA_ || gl_format == GL_BGRA_ ? 4 : gl_format == GL_RGB_ || gl_format == GL_BGR_ ? 3 : 0;
}

bool gl_view(unsigned id, View& v)
{
    GlTexture* t = gl_texture(id);
    if (!t) return false;
    v = {t->pixels, t->width * 4, GL_RGBA_, t->width, t->height};
    return true;
}

bool dx_view(void* texture, View& v)
{
    D3D11Texture2DDesc d;
    uint8_t* p;
    unsigned pitch;
    if (!texture || !d3d_texture_data(texture, &d, &p, &pitch)) return false;
    v = {p, pitch, gl_format_of(d.Format), d.Width, d.Height};
    return v.format != 0;
}

bool copy_view(const View& s, const View& d, unsigned width, unsigned height, bool invert)
{
    if (!width || !height || width > s.width || height > s.height || width > d.width || height > d.height) return false;
    return pixels_convert(s.pixels, s.pitch, s.format, d.pixels, d.pitch, d.format, width, height, invert);
}

void new_frame(GLSpout* s) { if (s->frame.enabled()) s->frame.set_new_frame(); }

bool size_gltex(GLSpout* s, unsigned width, unsigned height)
{
    GlTexture* t = s->gltex ? gl_texture(s->gltex) : nullptr;
    if (!t) return (s->gltex = gl_create_texture(width, height)) != 0;
    return (t->width == width && t->height == height) || gl_resize_texture(s->gltex, width, height);
}

// Copies the shared texture into the shared GL texture, as the link that GL/DX interop makes would show it.
bool shared_to_gl(GLSpout* s)
{
    View a, b;
    return dx_view(s->shared, a) && size_gltex(s, a.width, a.height) && gl_view(s->gltex, b) &&
           copy_view(a, b, a.width, a.height, false);
}

void* new_shared_texture(GLSpout* s, unsigned width, unsigned height, uint32_t format, SenderInfo& info)
{
    D3D11Texture2DDesc d = {width, height, 1, 1, format, 1, 0, 0, 0x28 /*shader resource | render target*/, 0,
                            D3D11_RESOURCE_MISC_SHARED_};
    void* texture = d3d_create_texture(s->device, &d);
    info.width = width;
    info.height = height;
    info.format = format;
    info.share_handle = reinterpret_cast<uintptr_t>(texture ? d3d_texture_share_handle(texture) : nullptr);
    return texture;
}

// A receiver finds its sender (the chosen one, else the active one) and opens its shared texture again when the
// sender is new or has changed; `updated` tells which.
bool connect(GLSpout* s)
{
    if (s->sender) return false;
    if (s->panel) check_panel(s, nullptr, 0);
    char name[256];
    SenderInfo info;
    if (s->setup[0]) copy_name(name, s->setup);
    else if (!senders_get_active(name)) name[0] = 0;
    if (!name[0] || !senders_find(name, &info)) { release_receiver(s); return false; }
    s->updated = false;
    if (s->connected && !strcmp(name, s->name) && info.share_handle == s->info.share_handle) {
        s->info = info;
        return true;
    }
    void* texture = open_dx(s) ? d3d_open_shared_texture(s->device, reinterpret_cast<void*>(info.share_handle)) : nullptr;
    release_receiver(s);
    if (!texture) return false;
    s->shared = texture;
    s->info = info;
    copy_name(s->name, name);
    s->connected = s->updated = s->need_copy = true;
    if (s->frame_count) s->frame.enable(name);
    return true;
}

// Whether a receiver copies now: the first time after connecting, then whenever the sender has a new frame
// (always, when frame counting is off).
bool take_frame(GLSpout* s)
{
    s->frame_new = !s->frame.enabled() || s->frame.get_new_frame();
    bool copy = s->frame_new || s->need_copy;
    s->need_copy = false;
    return copy;
}

bool send_view(GLSpout* s, const View& src, unsigned width, unsigned height, bool invert)
{
    if (!width || !height) return false;
    if (!s->sender ? !create_sender(s, nullptr, width, height, 0)
                   : (width != s->info.width || height != s->info.height) && !update_sender(s, nullptr, width, height))
        return false;
    View dst;
    if (!dx_view(s->shared, dst) || !copy_view(src, dst, width, height, invert)) return false;
    new_frame(s);
    return true;
}

bool read_texture(GLSpout* s, void** texture)  // the shared texture into a D3D texture of the same size
{
    View a, b;
    return texture && s->shared && dx_view(s->shared, a) && dx_view(*texture, b) && a.width == b.width &&
           a.height == b.height && copy_view(a, b, a.width, a.height, false);
}

bool write_texture(GLSpout* s, void** texture)  // a D3D texture of the sender's size into the shared texture
{
    View a, b;
    if (!texture || !s->sender || !dx_view(*texture, a) || !dx_view(s->shared, b) || a.width != b.width ||
        a.height != b.height || !copy_view(a, b, a.width, a.height, false))
        return false;
    new_frame(s);
    return true;
}

} // namespace

// ---- the object ----
GLSpout* gls(void* self) { return static_cast<Block*>(self)->state; }

void gls_construct(void* self)
{
    auto* b = static_cast<Block*>(self);
    b->vtable = gl_vtable;
    b->state = new GLSpout();
    b->state->frame.init();
    set_adapter(b->state, 0);
}

// A copy has the same settings, device, name and connection, its own shared GL texture and frame counter; the
// copy of a sender is a sender not yet created, since only one object can own a sender name.
void gls_copy(void* self, const void* src)
{
    const GLSpout* o = static_cast<const Block*>(src)->state;
    auto* s = new GLSpout(*o);
    s->frame.init();
    if (s->device) d3d_addref(s->device);
    if (o->sender) {
        s->sender = false;
        s->shared = nullptr;
        s->info = {};
    } else if (s->shared) {
        d3d_addref(s->shared);
    }
    s->gltex = 0;
    if (GlTexture* t = o->gltex ? gl_texture(o->gltex) : nullptr) {
        s->gltex = gl_create_texture(t->width, t->height, t->format);
        if (GlTexture* c = gl_texture(s->gltex)) memcpy(c->pixels, t->pixels, size_t(t->width) * t->height * 4);
    }
    s->bound = false;
    s->membuf[0] = 0;
    if (!s->frame_count) s->frame.disable();
    else if (s->connected) s->frame.enable(s->name);
    auto* b = static_cast<Block*>(self);
    b->vtable = gl_vtable;
    b->state = s;
}

void gls_destroy(void* self, int)
{
    auto* b = static_cast<Block*>(self);
    GLSpout* s = b->state;
    if (!s) return;
    b->state = nullptr;
    close_dx(s);
    delete_membuf(s);
    s->frame.cleanup();
    if (s->gltex) gl_delete_texture(s->gltex);
    delete s;
}

void gls_destroy_virtual(void* self)
{
    auto dtor = reinterpret_cast<void (*)(void*, int)>((*static_cast<void* const* const*>(self))[0]);
    dtor(self, 0);
}

// ---- DirectX, senders and receivers ----
bool open_dx(GLSpout* s, void* device)
{
    if (s->device) return true;
    if (device && !d3d_is_device(device)) return false;
    if (device) d3d_addref(device);
    s->device = device ? device : d3d_create_device();
    return s->device != nullptr;
}

void close_dx(GLSpout* s)
{
    release_sender(s);
    release_receiver(s);
    s->interop_device = nullptr;
    if (s->device) d3d_release(s->device);
    s->device = nullptr;
}

bool create_sender(GLSpout* s, const char* name, unsigned width, unsigned height, uint32_t format)
{
    char n[256];
    copy_name(n, name && *name ? name : s->name);
    if (!n[0]) default_name(n);
    if (!format) format = s->format;
    if (!width || !height || !gl_format_of(format) || !open_dx(s)) return false;
    release_sender(s);
    release_receiver(s);
    SenderInfo info = {};
    void* texture = new_shared_texture(s, width, height, format, info);
    info.cpu_sharing = cpu_in_use(s);
    info.adapter = s->adapter;
    host_path(info.description, sizeof info.description);
    if (!texture || !senders_add(n, info)) {
        if (texture) d3d_release(texture);
        return false;
    }
    s->shared = texture;
    s->info = info;
    s->format = format;
    copy_name(s->name, n);
    s->sender = true;
    if (s->frame_count) s->frame.enable(n);
    size_gltex(s, width, height);
    return true;
}

bool update_sender(GLSpout* s, const char* name, unsigned width, unsigned height)
{
    if (!s->sender || (name && *name && strcmp(name, s->name)))
        return create_sender(s, name, width, height, s->format);
    if (width == s->info.width && height == s->info.height) return true;
    if (!width || !height) return false;
    SenderInfo info = s->info;
    void* texture = new_shared_texture(s, width, height, info.format, info);
    if (!texture || !senders_update(s->name, info)) {
        if (texture) d3d_release(texture);
        return false;
    }
    d3d_release(s->shared);
    s->shared = texture;
    s->info = info;
    size_gltex(s, width, height);
    return true;
}

void release_sender(GLSpout* s)
{
    if (!s->sender) return;
    senders_remove(s->name);
    s->frame.cleanup();
    d3d_release(s->shared);
    s->shared = nullptr;
    s->info = {};
    s->sender = s->bound = false;
}

void release_receiver(GLSpout* s)
{
    if (!s->connected) return;
    s->frame.cleanup();
    if (s->shared) d3d_release(s->shared);
    s->shared = nullptr;
    s->info = {};
    s->name[0] = 0;
    s->connected = s->updated = s->need_copy = s->bound = false;
}

void set_sender_name(GLSpout* s, const char* name)
{
    if (s->sender) update_sender(s, name, s->info.width, s->info.height);
    else if (name && *name) copy_name(s->name, name);
    else default_name(s->name);
}

void set_frame_count(GLSpout* s, bool enable)
{
    if (enable && !s->frame_count) {  // a counter once disabled starts again from new
        s->frame.cleanup();
        s->frame.init();
    }
    s->frame_count = enable;
    if (!enable) s->frame.disable();
    else if (initialized(s)) s->frame.enable(s->name);
}

bool set_adapter(GLSpout* s, int index)
{
    char name[256];
    if (!adapters_name(index, name, sizeof name)) return false;
    s->adapter = index;
    copy_name(s->adapter_name, name);
    return true;
}

bool get_adapter_info(GLSpout* s, char* render, char* display, int maxchars)
{
    return render && display && maxchars > 0 && adapters_name(s->adapter, render, maxchars) &&
           adapters_name(s->adapter, display, maxchars);
}

// The sender-picker panel is an outside program in the real library. Here it opens and, with nobody to pick,
// returns the active sender, which the receiver then takes at its next receive.
bool select_sender_panel(GLSpout* s)
{
    s->panel = true;
    return true;
}

bool check_panel(GLSpout* s, char* name, int maxchars)
{
    char active[256];
    if (!s->panel) return false;
    s->panel = false;
    if (!senders_get_active(active)) return false;
    copy_name(s->setup, active);
    if (name && maxchars > 0) copy_name(name, active, maxchars);
    return true;
}

bool bind_shared(GLSpout* s)
{
    return s->shared && shared_to_gl(s) && (s->bound = true);
}

bool unbind_shared(GLSpout* s)  // what a sender drew into the bound texture goes to the shared texture
{
    View a, b;
    if (!s->bound) return false;
    s->bound = false;
    if (!s->sender) return true;
    if (!gl_view(s->gltex, a) || !dx_view(s->shared, b) || !copy_view(a, b, b.width, b.height, false)) return false;
    new_frame(s);
    return true;
}

bool send_texture(GLSpout* s, unsigned id, unsigned width, unsigned height, bool invert)
{
    View v;
    return gl_view(id, v) && send_view(s, v, width, height, invert);
}

bool send_fbo(GLSpout* s, unsigned fbo, unsigned width, unsigned height, bool invert)
{
    return send_texture(s, gl_framebuffer_texture(fbo), width, height, invert);
}

bool send_image(GLSpout* s, const uint8_t* pixels, unsigned width, unsigned height, unsigned gl_format, bool invert)
{
    unsigned bytes = bytes_of(gl_format);
    return pixels && bytes &&
           send_view(s, View{const_cast<uint8_t*>(pixels), width * bytes, gl_format, width, height}, width, height, invert);
}

bool receive_texture(GLSpout* s, unsigned id, bool invert)
{
    View a, b;
    if ((id && !gl_texture(id)) || !connect(s)) return false;
    if (!id) return !take_frame(s) || shared_to_gl(s);
    if (!dx_view(s->shared, a) || !gl_view(id, b)) return false;
    if (a.width != b.width || a.height != b.height) return s->updated;
    return !take_frame(s) || copy_view(a, b, a.width, a.height, invert);
}

bool receive_image(GLSpout* s, uint8_t* pixels, unsigned gl_format, bool invert)
{
    View a;
    unsigned bytes = bytes_of(gl_format);
    if (!pixels || !bytes || !connect(s)) return false;
    if (s->updated || !take_frame(s)) return true;  // a new sender: the caller sizes its buffer first
    return dx_view(s->shared, a) &&
           copy_view(a, View{pixels, a.width * bytes, gl_format, a.width, a.height}, a.width, a.height, invert);
}

bool copy_gl_texture(unsigned src, unsigned dst, unsigned width, unsigned height, bool invert)
{
    View a, b;
    return gl_view(src, a) && gl_view(dst, b) && copy_view(a, b, width, height, invert);
}

// ---- memory buffers, host path ----
bool create_membuf(GLSpout* s, const char* name, int size)  // one buffer an object, as the real one has
{
    if (!name || !*name) return false;
    if (s->membuf[0] && strcmp(s->membuf, name)) delete_membuf(s);
    if (!membuf_create(name, size)) return false;
    copy_name(s->membuf, name);
    return true;
}

bool write_membuf(GLSpout* s, const char* name, const char* data, int length)
{
    if (!name || !data) return false;
    if (membuf_size(name) <= 0 && !create_membuf(s, name, length)) return false;
    return membuf_write(name, data, length);
}

bool delete_membuf(GLSpout* s)
{
    if (!s->membuf[0]) return false;
    bool ok = membuf_delete(s->membuf);
    s->membuf[0] = 0;
    return ok;
}

bool get_host_path(const char* sender, char* path, int maxchars)
{
    SenderInfo info;
    if (!sender || !path || maxchars <= 0 || !senders_find(sender, &info)) return false;
    copy_name(path, info.description, maxchars);
    return true;
}

// ---- spoutGL exports ----
#define S gls(self)

NATIVE(void*, "??0spoutGL~~QEAA~XZ", spoutGL_ctor, void* self) { gls_construct(self); return self; }
NATIVE(void*, "??0spoutGL~~QEAA~AEBV0~~Z", spoutGL_cctor, void* self, const void* src) { gls_copy(self, src); return self; }

NATIVE(bool, "?BindSharedTexture~spoutGL~~QEAA_NXZ", spoutGL_BindSharedTexture, void* self) { return bind_shared(S); }
NATIVE(bool, "?UnBindSharedTexture~spoutGL~~QEAA_NXZ", spoutGL_UnBindSharedTexture, void* self) { return unbind_shared(S); }
NATIVE(unsigned, "?GetSharedTextureID~spoutGL~~QEAAIXZ", spoutGL_GetSharedTextureID, void* self) { return S->gltex; }
NATIVE(bool, "?CopyTexture~spoutGL~~QEAA_NIIIIII_NI~Z", spoutGL_CopyTexture, void* self, unsigned src, unsigned,
       unsigned dst, unsigned, unsigned width, unsigned height, BOOL32 invert, unsigned)
{
    return copy_gl_texture(src, dst, width, height, invert);
}

NATIVE(void, "?RemovePadding~spoutGL~~QEAAXPEBEPEAEIIII~Z", spoutGL_RemovePadding, void*, const uint8_t* source,
       uint8_t* dest, unsigned width, unsigned height, unsigned stride, unsigned gl_format)
{
    if (source && dest) pixels_convert(source, stride, gl_format, dest, width * bytes_of(gl_format), gl_format, width, height, false);
}

// ReadTexture/WriteTexture take ID3D11Texture2D**: the texture is used as it is, never made again.
NATIVE(bool, "?ReadTexture~spoutGL~~QEAA_NPEAPEAUID3D11Texture2D~~~Z", spoutGL_ReadTexture, void* self, void** texture)
{
    return read_texture(S, texture);
}

NATIVE(bool, "?WriteTexture~spoutGL~~QEAA_NPEAPEAUID3D11Texture2D~~~Z", spoutGL_WriteTexture, void* self, void** texture)
{
    return write_texture(S, texture);
}

NATIVE(bool, "?WriteTextureReadback~spoutGL~~QEAA_NPEAPEAUID3D11Texture2D~~IIII_NI~Z", spoutGL_WriteTextureReadback,
       void* self, void** texture, unsigned id, unsigned, unsigned width, unsigned height, BOOL32 invert, unsigned)
{
    View a, b;
    return write_texture(S, texture) && dx_view(S->shared, a) && gl_view(id, b) && copy_view(a, b, width, height, invert);
}

NATIVE(bool, "?WriteDX11texture~spoutGL~~QEAA_NIIII_NI~Z", spoutGL_WriteDX11texture, void* self, unsigned id, unsigned,
       unsigned width, unsigned height, BOOL32 invert, unsigned)
{
    View a, b;
    if (!S->sender || !gl_view(id, a) || !dx_view(S->shared, b) || !copy_view(a, b, width, height, invert)) return false;
    new_frame(S);
    return true;
}

NATIVE(bool, "?ReadDX11texture~spoutGL~~QEAA_NIIII_NI~Z", spoutGL_ReadDX11texture, void* self, unsigned id, unsigned,
       unsigned width, unsigned height, BOOL32 invert, unsigned)
{
    View a, b;
    return dx_view(S->shared, a) && gl_view(id, b) && copy_view(a, b, width, height, invert);
}

// GL/DX interop: the GL texture is linked with a D3D texture by taking its pixels; the handle is the texture.
NATIVE(void*, "?LinkGLDXtextures~spoutGL~~QEAAPEAXPEAX0I~Z", spoutGL_LinkGLDXtextures, void* self, void* device,
       void* texture, unsigned id)
{
    View a, b;
    if (!d3d_is_device(device) || !dx_view(texture, a) || !gl_texture(id) || !gl_resize_texture(id, a.width, a.height) ||
        !gl_view(id, b) || !copy_view(a, b, a.width, a.height, false))
        return nullptr;
    S->interop_device = device;
    return texture;
}

NATIVE(bool, "?CleanupInterop~spoutGL~~QEAA_NXZ", spoutGL_CleanupInterop, void* self)
{
    S->interop_device = nullptr;
    return true;
}

NATIVE(void*, "?GetInteropDevice~spoutGL~~QEAAPEAXXZ", spoutGL_GetInteropDevice, void* self) { return S->interop_device; }

NATIVE(bool, "?OpenSpout~spoutGL~~QEAA_N_N~Z", spoutGL_OpenSpout, void* self, BOOL32) { return open_dx(S); }

NATIVE(bool, "?OpenDirectX~spoutGL~~QEAA_NXZ", spoutGL_OpenDirectX, void* self) { return open_dx(S); }
NATIVE(bool, "?OpenDirectX11~spoutGL~~QEAA_NPEAUID3D11Device~~~Z", spoutGL_OpenDirectX11, void* self, void* device) { return open_dx(S, device); }
NATIVE(void, "?CloseDirectX~spoutGL~~QEAAXXZ", spoutGL_CloseDirectX, void* self) { close_dx(S); }
NATIVE(void, "?CleanupDirectX~spoutGL~~QEAAXXZ", spoutGL_CleanupDirectX, void* self) { close_dx(S); }
NATIVE(void, "?CleanupDX11~spoutGL~~QEAAXXZ", spoutGL_CleanupDX11, void* self) { close_dx(S); }
NATIVE(void*, "?GetDX11Device~spoutGL~~QEAAPEAUID3D11Device~~XZ", spoutGL_GetDX11Device, void* self) { return S->device; }
NATIVE(void*, "?GetDX11Context~spoutGL~~QEAAPEAUID3D11DeviceContext~~XZ", spoutGL_GetDX11Context, void* self)
{
    return S->device ? d3d_device_context(S->device) : nullptr;
}

NATIVE(bool, "?CreateOpenGL~spoutGL~~QEAA_NXZ", spoutGL_CreateOpenGL, void* self) { return S->gl_context = true; }
NATIVE(bool, "?CloseOpenGL~spoutGL~~QEAA_NXZ", spoutGL_CloseOpenGL, void* self) { return close_gl(S); }

// Everything the stand-in's GL offers, always there: interop (by copying), blit, swap control, BGRA, copy, PBO,
// contexts.
NATIVE(bool, "?LoadGLextensions~spoutGL~~QEAA_NXZ", spoutGL_LoadGLextensions, void*) { return true; }
NATIVE(bool, "?IsGLDXavailable~spoutGL~~QEAA_NXZ", spoutGL_IsGLDXavailable, void*) { return true; }
NATIVE(bool, "?IsBLITavailable~spoutGL~~QEAA_NXZ", spoutGL_IsBLITavailable, void*) { return true; }
NATIVE(bool, "?IsSWAPavailable~spoutGL~~QEAA_NXZ", spoutGL_IsSWAPavailable, void*) { return true; }
NATIVE(bool, "?IsBGRAavailable~spoutGL~~QEAA_NXZ", spoutGL_IsBGRAavailable, void*) { return true; }
NATIVE(bool, "?IsCOPYavailable~spoutGL~~QEAA_NXZ", spoutGL_IsCOPYavailable, void*) { return true; }
NATIVE(bool, "?IsPBOavailable~spoutGL~~QEAA_NXZ", spoutGL_IsPBOavailable, void*) { return true; }
NATIVE(bool, "?IsCONTEXTavailable~spoutGL~~QEAA_NXZ", spoutGL_IsCONTEXTavailable, void*) { return true; }
NATIVE(bool, "?GLDXready~spoutGL~~QEAA_NXZ", spoutGL_GLDXready, void* self) { return open_dx(S); }
NATIVE(bool, "?IsGLDXready~spoutGL~~QEAA_NXZ", spoutGL_IsGLDXready, void* self) { return gldx_in_use(S); }
NATIVE(bool, "?IsSpoutInitialized~spoutGL~~QEAA_NXZ", spoutGL_IsSpoutInitialized, void* self) { return initialized(S); }

// Modes: share mode 0 texture, 1 CPU, 2 memory; CPU mode; DirectX 9, which the stand-in does not have.
NATIVE(bool, "?SetDX9~spoutGL~~QEAA_N_N~Z", spoutGL_SetDX9, void*, BOOL32 dx9) { return !dx9; }
NATIVE(bool, "?GetDX9~spoutGL~~QEAA_NXZ", spoutGL_GetDX9, void*) { return false; }
NATIVE(bool, "?SetMemoryShareMode~spoutGL~~QEAA_N_N~Z", spoutGL_SetMemoryShareMode, void* self, BOOL32 on) { set_share(S, 2, on); return true; }
NATIVE(bool, "?GetMemoryShareMode~spoutGL~~QEAA_NXZ", spoutGL_GetMemoryShareMode, void* self) { return S->share_mode == 2; }
NATIVE(bool, "?SetCPUmode~spoutGL~~QEAA_N_N~Z", spoutGL_SetCPUmode, void* self, BOOL32 on) { S->cpu_mode = on; return true; }
NATIVE(bool, "?GetCPUmode~spoutGL~~QEAA_NXZ", spoutGL_GetCPUmode, void* self) { return S->cpu_mode; }
NATIVE(void, "?SetCPUshare~spoutGL~~QEAAX_N~Z", spoutGL_SetCPUshare, void* self, BOOL32 on) { set_share(S, 1, on); }
NATIVE(bool, "?GetCPUshare~spoutGL~~QEAA_NXZ", spoutGL_GetCPUshare, void* self) { return S->share_mode == 1; }
NATIVE(void, "?SetShareMode~spoutGL~~QEAAXH~Z", spoutGL_SetShareMode, void* self, int mode) { if (mode >= 0 && mode <= 2) S->share_mode = mode; }
NATIVE(int, "?GetShareMode~spoutGL~~QEAAHXZ", spoutGL_GetShareMode, void* self) { return S->share_mode; }
NATIVE(void, "?SetAutoShare~spoutGL~~QEAAX_N~Z", spoutGL_SetAutoShare, void* self, BOOL32 on) { S->auto_share = on; }
NATIVE(bool, "?GetAutoShare~spoutGL~~QEAA_NXZ", spoutGL_GetAutoShare, void* self) { return S->auto_share; }
NATIVE(void, "?SetBufferMode~spoutGL~~QEAAX_N~Z", spoutGL_SetBufferMode, void* self, BOOL32 on) { S->buffer_mode = on; }
NATIVE(bool, "?GetBufferMode~spoutGL~~QEAA_NXZ", spoutGL_GetBufferMode, void* self) { return S->buffer_mode; }
NATIVE(void, "?SetBuffers~spoutGL~~QEAAXH~Z", spoutGL_SetBuffers, void* self, int n) { set_buffers(S, n); }
NATIVE(int, "?GetBuffers~spoutGL~~QEAAHXZ", spoutGL_GetBuffers, void* self) { return S->buffers; }
NATIVE(void, "?SetMaxSenders~spoutGL~~QEAAXH~Z", spoutGL_SetMaxSenders, void*, int n) { senders_set_max(n); }
NATIVE(int, "?GetMaxSenders~spoutGL~~QEAAHXZ", spoutGL_GetMaxSenders, void*) { return senders_max(); }
NATIVE(bool, "?SetVerticalSync~spoutGL~~QEAA_N_N~Z", spoutGL_SetVerticalSync, void* self, BOOL32 on) { S->vsync = on ? 1 : 0; return true; }
NATIVE(int, "?GetVerticalSync~spoutGL~~QEAAHXZ", spoutGL_GetVerticalSync, void* self) { return S->vsync; }
NATIVE(int, "?GetSpoutVersion~spoutGL~~QEAAHXZ", spoutGL_GetSpoutVersion, void*) { return spout_version(); }

// The host path is the sending program's path, kept in the sender's information.
NATIVE(bool, "?GetHostPath~spoutGL~~QEAA_NPEBDPEADH~Z", spoutGL_GetHostPath, void*, const char* sender, char* path, int maxchars)
{
    return get_host_path(sender, path, maxchars);
}

NATIVE(bool, "?SetHostPath~spoutGL~~QEAA_NPEBD~Z", spoutGL_SetHostPath, void* self, const char* sender)
{
    SenderInfo info;
    if (!sender || !senders_find(sender, &info)) return false;
    host_path(info.description, sizeof info.description);
    if (S->sender && !strcmp(sender, S->name)) S->info = info;
    return senders_update(sender, info);
}

NATIVE(bool, "?SetSenderID~spoutGL~~QEAA_NPEBD_N1~Z", spoutGL_SetSenderID, void* self, const char* sender, BOOL32 cpu, BOOL32)
{
    SenderInfo info;
    if (!sender || !senders_find(sender, &info)) return false;
    info.cpu_sharing = cpu != 0;
    if (S->sender && !strcmp(sender, S->name)) S->info = info;
    return senders_update(sender, info);
}

NATIVE(bool, "?CreateMemoryBuffer~spoutGL~~QEAA_NPEBDH~Z", spoutGL_CreateMemoryBuffer, void* self, const char* name, int size)
{
    return create_membuf(S, name, size);
}
NATIVE(bool, "?WriteMemoryBuffer~spoutGL~~QEAA_NPEBD0H~Z", spoutGL_WriteMemoryBuffer, void* self, const char* name,
       const char* data, int length)
{
    return write_membuf(S, name, data, length);
}
NATIVE(int, "?ReadMemoryBuffer~spoutGL~~QEAAHPEBDPEADH~Z", spoutGL_ReadMemoryBuffer, void*, const char* name, char* data, int maxlength)
{
    return name && data ? membuf_read(name, data, maxlength) : 0;
}
NATIVE(bool, "?DeleteMemoryBuffer~spoutGL~~QEAA_NXZ", spoutGL_DeleteMemoryBuffer, void* self) { return delete_membuf(S); }
NATIVE(int, "?GetMemoryBufferSize~spoutGL~~QEAAHPEBD~Z", spoutGL_GetMemoryBufferSize, void*, const char* name)
{
    return name ? membuf_size(name) : 0;
}
