// Stand-in for the OpenGL renderer and the GL extension loader of libSpoutDX: GL objects known by id, the 41 exported
// gl/wgl function-pointer variables that the loaders fill, the extension list, and WGL_NV_DX_interop on the D3D11 stand-in.
//
// Pixels: a texture or renderbuffer holds RGBA8, row 0 first, and row 0 is the BOTTOM of the image, as GL keeps it.
// WGL_NV_DX_interop shares memory row for row, as on real hardware: DX row 0 (the top) is GL row 0 (the bottom), so a
// copy that wants the image upright across the two APIs flips it (the invert flags). A registered pair is kept in step
// by copying: registering and locking copy DX -> GL, unlocking copies GL -> DX, converting BGRA/RGBA by the DXGI format.
// All work is done at once, so every fence is already signalled. Only mip level 0 is kept.
#include "spout_core.h"

#include <algorithm>
#include <cmath>
#include <cstdarg>
#include <cstdio>
#include <cstring>
#include <map>
#include <mutex>
#include <set>
#include <vector>

namespace {

enum : unsigned
{
    TEXTURE_2D = 0x0DE1, TEXTURE = 0x1702, RENDERBUFFER = 0x8D41, UNSIGNED_BYTE = 0x1401, RGBA8 = 0x8058, RGB8 = 0x8051,
    FRAMEBUFFER = 0x8D40, READ_FRAMEBUFFER = 0x8CA8, DRAW_FRAMEBUFFER = 0x8CA9, COLOR_ATTACHMENT0 = 0x8CE0,
    FRAMEBUFFER_COMPLETE = 0x8CD5, FRAMEBUFFER_INCOMPLETE_ATTACHMENT = 0x8CD6,
    FRAMEBUFFER_INCOMPLETE_MISSING_ATTACHMENT = 0x8CD7, FRAMEBUFFER_INCOMPLETE_DIMENSIONS = 0x8CD9,
    FRAMEBUFFER_UNDEFINED = 0x8219, ATTACHMENT_OBJECT_TYPE = 0x8CD0, ATTACHMENT_OBJECT_NAME = 0x8CD1,
    RENDERBUFFER_WIDTH = 0x8D42, RENDERBUFFER_HEIGHT = 0x8D43, RENDERBUFFER_INTERNAL_FORMAT = 0x8D44,
    BUFFER_SIZE = 0x8764, BUFFER_USAGE = 0x8765, BUFFER_MAPPED = 0x88BC, COLOR_BUFFER_BIT = 0x4000,
    SYNC_GPU_COMMANDS_COMPLETE = 0x9117, ALREADY_SIGNALED = 0x911A, WAIT_FAILED = 0x911D,
    INTERNALFORMAT_SUPPORTED = 0x826F, INTERNALFORMAT_PREFERRED = 0x8270, TEXTURE_IMAGE_FORMAT = 0x828F,
    TEXTURE_IMAGE_TYPE = 0x8290, ACCESS_READ_ONLY_NV = 0, ACCESS_WRITE_DISCARD_NV = 2
};

// What loadGLextensions reports: one bit per group that loaded.
enum : unsigned
{
    EXT_FBO = 1, EXT_BLIT = 2, EXT_PBO = 4, EXT_SWAP = 8, EXT_INTEROP = 16, EXT_BGRA = 32, EXT_COPY = 64, EXT_CONTEXT = 128
};

const char* const kExtensions =
    "GL_EXT_framebuffer_object GL_EXT_framebuffer_blit GL_EXT_bgra GL_ARB_pixel_buffer_object GL_ARB_buffer_storage "
    "GL_ARB_map_buffer_range GL_ARB_sync GL_ARB_copy_image GL_ARB_internalformat_query2 WGL_EXT_swap_control "
    "WGL_NV_DX_interop WGL_NV_DX_interop2 WGL_ARB_create_context";

struct Tex { GlTexture t; std::vector<uint8_t> px; };
struct Rb { unsigned format = 0, w = 0, h = 0; std::vector<uint8_t> px; bool created = false; };
struct Fbo { std::map<unsigned, std::pair<unsigned, unsigned>> att; bool created = false; };  // attachment -> (type, name)
struct Buf { std::vector<uint8_t> data; unsigned usage = 0; bool mapped = false, created = false; };
struct DxDevice { void* device; };
struct DxObject { DxDevice* dev; void* texture; unsigned name, type, access; bool locked; };
struct Surface { unsigned w, h; uint8_t* px; };

struct State
{
    std::recursive_mutex m;
    std::map<unsigned, Tex> tex;
    std::map<unsigned, Rb> rb;
    std::map<unsigned, Fbo> fbo;
    std::map<unsigned, Buf> buf;
    std::map<unsigned, unsigned> buf_bound;  // target -> buffer
    unsigned next_tex = 1, next_rb = 1, next_fbo = 1, next_buf = 1;
    unsigned draw_fbo = 0, read_fbo = 0, rb_bound = 0;
    int swap_interval = 1;
    std::set<int*> syncs;
    std::set<DxDevice*> devices;
    std::set<DxObject*> objects;
};

State& st()
{
    static State s;
    return s;
}
std::unique_lock<std::recursive_mutex> lock() { return std::unique_lock<std::recursive_mutex>(st().m); }

template <class M> unsigned next_id(M& map, unsigned& next)
{
    while (map.count(next)) next++;
    return next++;
}

bool surface(unsigned type, unsigned name, Surface* s)
{
    if (type == TEXTURE || type == TEXTURE_2D)
    {
        GlTexture* t = gl_texture(name);
        if (!t) return false;
        *s = {t->width, t->height, t->pixels};
        return true;
    }
    auto it = st().rb.find(name);
    if (type != RENDERBUFFER || it == st().rb.end()) return false;
    *s = {it->second.w, it->second.h, it->second.px.data()};
    return true;
}

bool fbo_colour(unsigned id, Surface* s)
{
    auto f = st().fbo.find(id);
    if (f == st().fbo.end()) return false;
    auto a = f->second.att.find(COLOR_ATTACHMENT0);
    return a != f->second.att.end() && surface(a->second.first, a->second.second, s) && s->w && s->h;
}

Fbo* bound_fbo(unsigned target)
{
    unsigned id = target == READ_FRAMEBUFFER ? st().read_fbo : st().draw_fbo;
    auto f = st().fbo.find(id);
    return id && f != st().fbo.end() ? &f->second : nullptr;
}

Buf* bound_buf(unsigned target)
{
    auto b = st().buf.find(st().buf_bound[target]);
    return b != st().buf.end() ? &b->second : nullptr;
}

void detach(unsigned type, unsigned name)
{
    for (auto& f : st().fbo)
        for (auto a = f.second.att.begin(); a != f.second.att.end();)
            a = a->second == std::make_pair(type, name) ? f.second.att.erase(a) : std::next(a);
}

// ---- framebuffers and renderbuffers ----
void genFramebuffers(int n, unsigned* ids)
{
    auto l = lock();
    for (int i = 0; i < n; i++) { ids[i] = next_id(st().fbo, st().next_fbo); st().fbo[ids[i]]; }
}
void bindFramebuffer(unsigned target, unsigned id)
{
    auto l = lock();
    if (id) st().fbo[id].created = true;  // binding an unused name makes the object, as the EXT extension allows
    if (target != READ_FRAMEBUFFER) st().draw_fbo = id;
    if (target != DRAW_FRAMEBUFFER) st().read_fbo = id;
}
void deleteFramebuffers(int n, const unsigned* ids)
{
    auto l = lock();
    for (int i = 0; i < n; i++)
    {
        if (!ids[i]) continue;
        st().fbo.erase(ids[i]);
        if (st().draw_fbo == ids[i]) st().draw_fbo = 0;
        if (st().read_fbo == ids[i]) st().read_fbo = 0;
    }
}
unsigned char isFramebuffer(unsigned id)
{
    auto l = lock();
    auto f = st().fbo.find(id);
    return f != st().fbo.end() && f->second.created;
}
unsigned checkFramebufferStatus(unsigned target)
{
    auto l = lock();
    Fbo* f = bound_fbo(target);
    if (!f) return FRAMEBUFFER_UNDEFINED;  // no window: the default framebuffer does not exist
    if (f->att.empty()) return FRAMEBUFFER_INCOMPLETE_MISSING_ATTACHMENT;
    Surface first{}, s{};
    for (auto& a : f->att)
    {
        if (!surface(a.second.first, a.second.second, &s) || !s.w || !s.h) return FRAMEBUFFER_INCOMPLETE_ATTACHMENT;
        if (!first.w) first = s;
        else if (s.w != first.w || s.h != first.h) return FRAMEBUFFER_INCOMPLETE_DIMENSIONS;
    }
    return FRAMEBUFFER_COMPLETE;
}
void attach(unsigned target, unsigned attachment, unsigned type, unsigned name)
{
    auto l = lock();
    Fbo* f = bound_fbo(target);
    if (!f) return;
    if (name) f->att[attachment] = {type, name};
    else f->att.erase(attachment);
}
void framebufferTexture(unsigned target, unsigned attachment, unsigned, unsigned texture, int)
{
    attach(target, attachment, TEXTURE, texture);
}
void framebufferTexture3D(unsigned target, unsigned attachment, unsigned textarget, unsigned texture, int level, int)
{
    framebufferTexture(target, attachment, textarget, texture, level);
}
void framebufferRenderbuffer(unsigned target, unsigned attachment, unsigned, unsigned renderbuffer)
{
    attach(target, attachment, RENDERBUFFER, renderbuffer);
}
void getFramebufferAttachmentParameter(unsigned target, unsigned attachment, unsigned pname, int* params)
{
    auto l = lock();
    Fbo* f = bound_fbo(target);
    if (!f || !params) return;
    auto a = f->att.find(attachment);
    bool has = a != f->att.end();
    if (pname == ATTACHMENT_OBJECT_TYPE) *params = has ? a->second.first : 0;
    else if (pname == ATTACHMENT_OBJECT_NAME && has) *params = a->second.second;
}
void generateMipmap(unsigned) {}  // only level 0 is kept
void genRenderbuffers(int n, unsigned* ids)
{
    auto l = lock();
    for (int i = 0; i < n; i++) { ids[i] = next_id(st().rb, st().next_rb); st().rb[ids[i]]; }
}
void bindRenderbuffer(unsigned, unsigned id)
{
    auto l = lock();
    if (id) st().rb[id].created = true;
    st().rb_bound = id;
}
void deleteRenderbuffers(int n, const unsigned* ids)
{
    auto l = lock();
    for (int i = 0; i < n; i++)
    {
        if (!ids[i]) continue;
        st().rb.erase(ids[i]);
        detach(RENDERBUFFER, ids[i]);
        if (st().rb_bound == ids[i]) st().rb_bound = 0;
    }
}
unsigned char isRenderbuffer(unsigned id)
{
    auto l = lock();
    auto r = st().rb.find(id);
    return r != st().rb.end() && r->second.created;
}
void renderbufferStorage(unsigned, unsigned format, int w, int h)
{
    auto l = lock();
    auto r = st().rb.find(st().rb_bound);
    if (r == st().rb.end() || w < 0 || h < 0) return;
    r->second.format = format;
    r->second.w = w;
    r->second.h = h;
    r->second.px.assign(size_t(w) * h * 4, 0);
}
void getRenderbufferParameter(unsigned, unsigned pname, int* params)
{
    auto l = lock();
    auto r = st().rb.find(st().rb_bound);
    if (r == st().rb.end() || !params) return;
    if (pname == RENDERBUFFER_WIDTH) *params = r->second.w;
    else if (pname == RENDERBUFFER_HEIGHT) *params = r->second.h;
    else if (pname == RENDERBUFFER_INTERNAL_FORMAT) *params = r->second.format;
}

// Colour only, nearest sample; reversed coordinates flip the copy.
void blitFramebuffer(int sx0, int sy0, int sx1, int sy1, int dx0, int dy0, int dx1, int dy1, unsigned mask, unsigned)
{
    auto l = lock();
    Surface s, d;
    if (!(mask & COLOR_BUFFER_BIT) || !fbo_colour(st().read_fbo, &s) || !fbo_colour(st().draw_fbo, &d)) return;
    if (sx0 == sx1 || sy0 == sy1 || dx0 == dx1 || dy0 == dy1) return;
    std::vector<uint8_t> src(s.px, s.px + size_t(s.w) * s.h * 4);  // read and draw may be the same surface
    for (int y = std::max(std::min(dy0, dy1), 0); y < std::min(std::max(dy0, dy1), int(d.h)); y++)
    {
        int sy = int(std::floor(sy0 + (y + 0.5 - dy0) / (dy1 - dy0) * (sy1 - sy0)));
        if (sy < 0 || sy >= int(s.h)) continue;
        for (int x = std::max(std::min(dx0, dx1), 0); x < std::min(std::max(dx0, dx1), int(d.w)); x++)
        {
            int sx = int(std::floor(sx0 + (x + 0.5 - dx0) / (dx1 - dx0) * (sx1 - sx0)));
            if (sx >= 0 && sx < int(s.w))
                std::memcpy(d.px + (size_t(y) * d.w + x) * 4, src.data() + (size_t(sy) * s.w + sx) * 4, 4);
        }
    }
}

// ---- buffers and syncs ----
void genBuffers(int n, const unsigned* ids)
{
    auto l = lock();
    for (int i = 0; i < n; i++)
    {
        const_cast<unsigned*>(ids)[i] = next_id(st().buf, st().next_buf);
        st().buf[ids[i]];
    }
}
void deleteBuffers(int n, const unsigned* ids)
{
    auto l = lock();
    for (int i = 0; i < n; i++)
    {
        if (!ids[i]) continue;
        st().buf.erase(ids[i]);
        for (auto& b : st().buf_bound)
            if (b.second == ids[i]) b.second = 0;
    }
}
void bindBuffer(unsigned target, unsigned id)
{
    auto l = lock();
    if (id) st().buf[id].created = true;
    st().buf_bound[target] = id;
}
void bufferData(unsigned target, int64_t size, const void* data, unsigned usage)
{
    auto l = lock();
    Buf* b = bound_buf(target);
    if (!b || size < 0) return;
    b->data.assign(size_t(size), 0);
    if (data) std::memcpy(b->data.data(), data, size_t(size));
    b->usage = usage;
    b->mapped = false;
}
void* mapBufferRange(unsigned target, int64_t offset, int64_t length, unsigned)
{
    auto l = lock();
    Buf* b = bound_buf(target);
    if (!b || b->mapped || offset < 0 || length <= 0 || uint64_t(offset + length) > b->data.size()) return nullptr;
    b->mapped = true;
    return b->data.data() + offset;
}
void* mapBuffer(unsigned target, unsigned access)
{
    auto l = lock();
    Buf* b = bound_buf(target);
    return b ? mapBufferRange(target, 0, int64_t(b->data.size()), access) : nullptr;
}
void unmapBuffer(unsigned target)
{
    auto l = lock();
    if (Buf* b = bound_buf(target)) b->mapped = false;
}
void getBufferParameter(unsigned target, unsigned pname, int* data)
{
    auto l = lock();
    Buf* b = bound_buf(target);
    if (!b || !data) return;
    if (pname == BUFFER_SIZE) *data = int(b->data.size());
    else if (pname == BUFFER_USAGE) *data = b->usage;
    else if (pname == BUFFER_MAPPED) *data = b->mapped;
}
void* fenceSync(unsigned condition, unsigned flags)
{
    auto l = lock();
    if (condition != SYNC_GPU_COMMANDS_COMPLETE || flags) return nullptr;
    int* s = new int(0);
    st().syncs.insert(s);
    return s;
}
unsigned clientWaitSync(void* sync, unsigned, uint64_t)
{
    auto l = lock();
    return st().syncs.count(static_cast<int*>(sync)) ? ALREADY_SIGNALED : WAIT_FAILED;
}
void deleteSync(void* sync)
{
    auto l = lock();
    if (st().syncs.erase(static_cast<int*>(sync))) delete static_cast<int*>(sync);
}

// ---- copies, formats, swap interval ----
void copyImageSubData(unsigned srcName, unsigned srcTarget, int srcLevel, int srcX, int srcY, int, unsigned dstName,
                      unsigned dstTarget, int dstLevel, int dstX, int dstY, int, int w, int h, int)
{
    auto l = lock();
    Surface s, d;
    if (srcLevel || dstLevel || !surface(srcTarget, srcName, &s) || !surface(dstTarget, dstName, &d)) return;
    if (srcX < 0 || srcY < 0 || dstX < 0 || dstY < 0 || w <= 0 || h <= 0) return;
    if (unsigned(srcX + w) > s.w || unsigned(srcY + h) > s.h || unsigned(dstX + w) > d.w || unsigned(dstY + h) > d.h) return;
    for (int y = 0; y < h; y++)
        std::memmove(d.px + (size_t(dstY + y) * d.w + dstX) * 4, s.px + (size_t(srcY + y) * s.w + srcX) * 4, size_t(w) * 4);
}
void getInternalFormat(unsigned, unsigned format, unsigned pname, int count, int* params)
{
    if (count < 1 || !params) return;
    bool known = format == GL_RGBA_ || format == RGBA8 || format == GL_RGB_ || format == RGB8;
    if (pname == INTERNALFORMAT_SUPPORTED) *params = known;
    else if (pname == INTERNALFORMAT_PREFERRED) *params = known ? RGBA8 : 0;
    else if (pname == TEXTURE_IMAGE_FORMAT) *params = known ? GL_RGBA_ : 0;
    else if (pname == TEXTURE_IMAGE_TYPE) *params = known ? UNSIGNED_BYTE : 0;
}
int swapInterval(int interval)
{
    auto l = lock();
    if (interval < 0) return 0;
    st().swap_interval = interval;
    return 1;
}
int getSwapInterval()
{
    auto l = lock();
    return st().swap_interval;
}

// ---- WGL_NV_DX_interop ----
bool dx_to_gl(DxObject* o, bool to_gl)
{
    D3D11Texture2DDesc desc;
    uint8_t* dx;
    unsigned pitch;
    if (!d3d_texture_data(o->texture, &desc, &dx, &pitch)) return false;
    unsigned format = desc.Format == DXGI_FORMAT_B8G8R8A8_UNORM_ ? GL_BGRA_ : GL_RGBA_;
    if (o->type == TEXTURE_2D)
    {
        GlTexture* t = gl_texture(o->name);
        if (!t || ((t->width != desc.Width || t->height != desc.Height) && !gl_resize_texture(o->name, desc.Width, desc.Height)))
            return false;
    }
    else
    {
        auto r = st().rb.find(o->name);
        if (r == st().rb.end()) return false;
        if (r->second.w != desc.Width || r->second.h != desc.Height)
        {
            r->second.w = desc.Width;
            r->second.h = desc.Height;
            r->second.px.assign(size_t(desc.Width) * desc.Height * 4, 0);
        }
    }
    Surface s;
    surface(o->type, o->name, &s);
    if (to_gl) return pixels_convert(dx, pitch, format, s.px, s.w * 4, GL_RGBA_, s.w, s.h, false);
    return pixels_convert(s.px, s.w * 4, GL_RGBA_, dx, pitch, format, s.w, s.h, false);
}
void* dxOpenDevice(void* device)
{
    auto l = lock();
    if (!d3d_is_device(device)) return nullptr;
    d3d_addref(device);
    DxDevice* d = new DxDevice{device};
    st().devices.insert(d);
    return d;
}
int dxCloseDevice(void* h)
{
    auto l = lock();
    DxDevice* d = static_cast<DxDevice*>(h);
    if (!st().devices.erase(d)) return 0;
    for (auto o = st().objects.begin(); o != st().objects.end();)
    {
        if ((*o)->dev != d) { ++o; continue; }
        d3d_release((*o)->texture);
        delete *o;
        o = st().objects.erase(o);
    }
    d3d_release(d->device);
    delete d;
    return 1;
}
int dxSetResourceShareHandle(void* resource, void*)
{
    return resource != nullptr;  // the stand-in's textures carry their share handle already
}
void* dxRegisterObject(void* h, void* texture, unsigned name, unsigned type, unsigned access)
{
    auto l = lock();
    D3D11Texture2DDesc desc;
    uint8_t* px;
    unsigned pitch;
    if (!st().devices.count(static_cast<DxDevice*>(h)) || (type != TEXTURE_2D && type != RENDERBUFFER)) return nullptr;
    if (!d3d_texture_data(texture, &desc, &px, &pitch)) return nullptr;
    if (desc.Format != DXGI_FORMAT_R8G8B8A8_UNORM_ && desc.Format != DXGI_FORMAT_B8G8R8A8_UNORM_) return nullptr;
    DxObject* o = new DxObject{static_cast<DxDevice*>(h), texture, name, type, access, false};
    if (!dx_to_gl(o, true))
    {
        delete o;
        return nullptr;
    }
    d3d_addref(texture);
    st().objects.insert(o);
    return o;
}
int dxUnregisterObject(void* h, void* object)
{
    auto l = lock();
    DxObject* o = static_cast<DxObject*>(object);
    if (!st().objects.count(o) || o->dev != h) return 0;
    st().objects.erase(o);
    d3d_release(o->texture);
    delete o;
    return 1;
}
// Locks (or unlocks) all the objects or none.
int dxLockObjects(void* h, int count, void** objects, bool lock_them)
{
    auto l = lock();
    if (count < 0 || (count && !objects)) return 0;
    for (int i = 0; i < count; i++)
    {
        DxObject* o = static_cast<DxObject*>(objects[i]);
        if (!st().objects.count(o) || o->dev != h || o->locked == lock_them) return 0;
    }
    for (int i = 0; i < count; i++)
    {
        DxObject* o = static_cast<DxObject*>(objects[i]);
        if (lock_them ? o->access != ACCESS_WRITE_DISCARD_NV : o->access != ACCESS_READ_ONLY_NV) dx_to_gl(o, lock_them);
        o->locked = lock_them;
    }
    return 1;
}
int dxLock(void* h, int count, void** objects) { return dxLockObjects(h, count, objects, true); }
int dxUnlock(void* h, int count, void** objects) { return dxLockObjects(h, count, objects, false); }

bool supported(const char* name)
{
    size_t n = name ? std::strlen(name) : 0;
    if (!n) return false;
    for (const char* p = kExtensions; (p = std::strstr(p, name)); p += n)
        if ((p == kExtensions || p[-1] == ' ') && (p[n] == ' ' || p[n] == 0)) return true;
    return false;
}

}  // namespace

// ---- textures, for the GL classes and the calls above ----
unsigned gl_create_texture(unsigned width, unsigned height, unsigned format)
{
    auto l = lock();
    unsigned id = next_id(st().tex, st().next_tex);
    Tex& t = st().tex[id];
    t.px.assign(size_t(width) * height * 4, 0);
    t.t = {width, height, format, t.px.data()};
    return id;
}
GlTexture* gl_texture(unsigned id)
{
    auto l = lock();
    auto t = st().tex.find(id);
    return t != st().tex.end() ? &t->second.t : nullptr;
}
bool gl_resize_texture(unsigned id, unsigned width, unsigned height)
{
    auto l = lock();
    auto t = st().tex.find(id);
    if (t == st().tex.end()) return false;
    if (t->second.t.width != width || t->second.t.height != height) t->second.px.assign(size_t(width) * height * 4, 0);
    t->second.t = {width, height, t->second.t.format, t->second.px.data()};
    return true;
}
void gl_delete_texture(unsigned id)
{
    auto l = lock();
    if (st().tex.erase(id)) detach(TEXTURE, id);
}
unsigned gl_framebuffer_texture(unsigned fbo)
{
    auto l = lock();
    auto f = st().fbo.find(fbo);
    if (f == st().fbo.end()) return 0;
    auto a = f->second.att.find(COLOR_ATTACHMENT0);
    return a != f->second.att.end() && a->second.first == TEXTURE ? a->second.second : 0;
}

// ---- the function-pointer variables (zero until their group loads) ----
#define GLPTR(sym, name) NATIVE_DATA(void*, sym, name) = nullptr;
GLPTR("?wglDXOpenDeviceNV~~3P6APEAXPEAX~ZEA", p_wglDXOpenDeviceNV)
GLPTR("?wglDXCloseDeviceNV~~3P6AHPEAX~ZEA", p_wglDXCloseDeviceNV)
GLPTR("?wglDXRegisterObjectNV~~3P6APEAXPEAX0III~ZEA", p_wglDXRegisterObjectNV)
GLPTR("?wglDXUnregisterObjectNV~~3P6AHPEAX0~ZEA", p_wglDXUnregisterObjectNV)
GLPTR("?wglDXSetResourceShareHandleNV~~3P6AHPEAX0~ZEA", p_wglDXSetResourceShareHandleNV)
GLPTR("?wglDXLockObjectsNV~~3P6AHPEAXHPEAPEAX~ZEA", p_wglDXLockObjectsNV)
GLPTR("?wglDXUnlockObjectsNV~~3P6AHPEAXHPEAPEAX~ZEA", p_wglDXUnlockObjectsNV)
GLPTR("?glBindFramebufferEXT~~3P6AXII~ZEA", p_glBindFramebufferEXT)
GLPTR("?glBindRenderbufferEXT~~3P6AXII~ZEA", p_glBindRenderbufferEXT)
GLPTR("?glCheckFramebufferStatusEXT~~3P6AII~ZEA", p_glCheckFramebufferStatusEXT)
GLPTR("?glDeleteFramebuffersEXT~~3P6AXHPEBI~ZEA", p_glDeleteFramebuffersEXT)
GLPTR("?glDeleteRenderBuffersEXT~~3P6AXHPEBI~ZEA", p_glDeleteRenderBuffersEXT)
GLPTR("?glFramebufferRenderbufferEXT~~3P6AXIIII~ZEA", p_glFramebufferRenderbufferEXT)
GLPTR("?glFramebufferTexture1DEXT~~3P6AXIIIIH~ZEA", p_glFramebufferTexture1DEXT)
GLPTR("?glFramebufferTexture2DEXT~~3P6AXIIIIH~ZEA", p_glFramebufferTexture2DEXT)
GLPTR("?glFramebufferTexture3DEXT~~3P6AXIIIIHH~ZEA", p_glFramebufferTexture3DEXT)
GLPTR("?glGenFramebuffersEXT~~3P6AXHPEAI~ZEA", p_glGenFramebuffersEXT)
GLPTR("?glGenRenderbuffersEXT~~3P6AXHPEAI~ZEA", p_glGenRenderbuffersEXT)
GLPTR("?glGenerateMipmapEXT~~3P6AXI~ZEA", p_glGenerateMipmapEXT)
GLPTR("?glGetFramebufferAttachmentParameterivEXT~~3P6AXIIIPEAH~ZEA", p_glGetFramebufferAttachmentParameterivEXT)
GLPTR("?glGetRenderbufferParameterivEXT~~3P6AXIIPEAH~ZEA", p_glGetRenderbufferParameterivEXT)
GLPTR("?glIsFramebufferEXT~~3P6AEI~ZEA", p_glIsFramebufferEXT)
GLPTR("?glIsRenderbufferEXT~~3P6AEI~ZEA", p_glIsRenderbufferEXT)
GLPTR("?glRenderbufferStorageEXT~~3P6AXIIHH~ZEA", p_glRenderbufferStorageEXT)
GLPTR("?glBlitFramebufferEXT~~3P6AXHHHHHHHHII~ZEA", p_glBlitFramebufferEXT)
GLPTR("?wglSwapIntervalEXT~~3P6AHH~ZEA", p_wglSwapIntervalEXT)
GLPTR("?wglGetSwapIntervalEXT~~3P6AHXZEA", p_wglGetSwapIntervalEXT)
GLPTR("?glGenBuffersEXT~~3P6AXHPEBI~ZEA", p_glGenBuffersEXT)
GLPTR("?glDeleteBuffersEXT~~3P6AXHPEBI~ZEA", p_glDeleteBuffersEXT)
GLPTR("?glBindBufferEXT~~3P6AXII~ZEA", p_glBindBufferEXT)
GLPTR("?glBufferDataEXT~~3P6AXI_JPEBXI~ZEA", p_glBufferDataEXT)
GLPTR("?glBufferStorageEXT~~3P6AXI_JPEBXI~ZEA", p_glBufferStorageEXT)
GLPTR("?glMapBufferEXT~~3P6APEAXII~ZEA", p_glMapBufferEXT)
GLPTR("?glMapBufferRangeEXT~~3P6APEAXI_J0I~ZEA", p_glMapBufferRangeEXT)
GLPTR("?glUnmapBufferEXT~~3P6AXI~ZEA", p_glUnmapBufferEXT)
GLPTR("?glGetBufferParameterivEXT~~3P6AXIIPEAH~ZEA", p_glGetBufferParameterivEXT)
GLPTR("?glClientWaitSyncEXT~~3P6AIPEAU__GLsync~~I_K~ZEA", p_glClientWaitSyncEXT)
GLPTR("?glDeleteSyncEXT~~3P6AXPEAU__GLsync~~~ZEA", p_glDeleteSyncEXT)
GLPTR("?glFenceSyncEXT~~3P6APEAU__GLsync~~II~ZEA", p_glFenceSyncEXT)
GLPTR("?glCopyImageSubData~~3P6AXIIHHHHIIHHHHHHH~ZEA", p_glCopyImageSubData)
GLPTR("?glGetInternalFormativ~~3P6AXIIIHPEAH~ZEA", p_glGetInternalFormativ)

// ---- the loaders: each fills its group when the extension list has it ----
NATIVE(bool, "?isExtensionSupported~~YA_NPEBD~Z", isExtensionSupported, const char* name)
{
    return supported(name);
}
NATIVE(bool, "?loadInteropExtensions~~YA_NXZ", loadInteropExtensions)
{
    if (!supported("WGL_NV_DX_interop")) return false;
    p_wglDXOpenDeviceNV = (void*)&dxOpenDevice;
    p_wglDXCloseDeviceNV = (void*)&dxCloseDevice;
    p_wglDXRegisterObjectNV = (void*)&dxRegisterObject;
    p_wglDXUnregisterObjectNV = (void*)&dxUnregisterObject;
    p_wglDXSetResourceShareHandleNV = (void*)&dxSetResourceShareHandle;
    p_wglDXLockObjectsNV = (void*)&dxLock;
    p_wglDXUnlockObjectsNV = (void*)&dxUnlock;
    return true;
}
NATIVE(bool, "?loadFBOextensions~~YA_NXZ", loadFBOextensions)
{
    if (!supported("GL_EXT_framebuffer_object")) return false;
    p_glBindFramebufferEXT = (void*)&bindFramebuffer;
    p_glBindRenderbufferEXT = (void*)&bindRenderbuffer;
    p_glCheckFramebufferStatusEXT = (void*)&checkFramebufferStatus;
    p_glDeleteFramebuffersEXT = (void*)&deleteFramebuffers;
    p_glDeleteRenderBuffersEXT = (void*)&deleteRenderbuffers;
    p_glFramebufferRenderbufferEXT = (void*)&framebufferRenderbuffer;
    p_glFramebufferTexture1DEXT = (void*)&framebufferTexture;
    p_glFramebufferTexture2DEXT = (void*)&framebufferTexture;
    p_glFramebufferTexture3DEXT = (void*)&framebufferTexture3D;
    p_glGenFramebuffersEXT = (void*)&genFramebuffers;
    p_glGenRenderbuffersEXT = (void*)&genRenderbuffers;
    p_glGenerateMipmapEXT = (void*)&generateMipmap;
    p_glGetFramebufferAttachmentParameterivEXT = (void*)&getFramebufferAttachmentParameter;
    p_glGetRenderbufferParameterivEXT = (void*)&getRenderbufferParameter;
    p_glIsFramebufferEXT = (void*)&isFramebuffer;
    p_glIsRenderbufferEXT = (void*)&isRenderbuffer;
    p_glRenderbufferStorageEXT = (void*)&renderbufferStorage;
    return true;
}
NATIVE(bool, "?loadBLITextension~~YA_NXZ", loadBLITextension)
{
    if (!supported("GL_EXT_framebuffer_blit")) return false;
    p_glBlitFramebufferEXT = (void*)&blitFramebuffer;
    return true;
}
NATIVE(bool, "?loadSwapExtensions~~YA_NXZ", loadSwapExtensions)
{
    if (!supported("WGL_EXT_swap_control")) return false;
    p_wglSwapIntervalEXT = (void*)&swapInterval;
    p_wglGetSwapIntervalEXT = (void*)&getSwapInterval;
    return true;
}
NATIVE(bool, "?loadPBOextensions~~YA_NXZ", loadPBOextensions)
{
    if (!supported("GL_ARB_pixel_buffer_object")) return false;
    p_glGenBuffersEXT = (void*)&genBuffers;
    p_glDeleteBuffersEXT = (void*)&deleteBuffers;
    p_glBindBufferEXT = (void*)&bindBuffer;
    p_glBufferDataEXT = (void*)&bufferData;
    p_glBufferStorageEXT = (void*)&bufferData;  // immutability is not enforced
    p_glMapBufferEXT = (void*)&mapBuffer;
    p_glMapBufferRangeEXT = (void*)&mapBufferRange;
    p_glUnmapBufferEXT = (void*)&unmapBuffer;
    p_glGetBufferParameterivEXT = (void*)&getBufferParameter;
    if (supported("GL_ARB_sync"))
    {
        p_glFenceSyncEXT = (void*)&fenceSync;
        p_glClientWaitSyncEXT = (void*)&clientWaitSync;
        p_glDeleteSyncEXT = (void*)&deleteSync;
    }
    return true;
}
NATIVE(bool, "?loadCopyExtensions~~YA_NXZ", loadCopyExtensions)
{
    if (!supported("GL_ARB_copy_image")) return false;
    p_glCopyImageSubData = (void*)&copyImageSubData;
    p_glGetInternalFormativ = (void*)&getInternalFormat;
    return true;
}
NATIVE(bool, "?loadContextExtension~~YA_NXZ", loadContextExtension)
{
    return supported("WGL_ARB_create_context");  // context creation needs no pointer here
}
NATIVE(unsigned, "?loadGLextensions~~YAIXZ", loadGLextensions)
{
    unsigned groups = 0;
    if (loadFBOextensions()) groups |= EXT_FBO;
    if (loadBLITextension()) groups |= EXT_BLIT;
    if (loadPBOextensions()) groups |= EXT_PBO;
    if (loadSwapExtensions()) groups |= EXT_SWAP;
    if (loadInteropExtensions()) groups |= EXT_INTEROP;
    if (supported("GL_EXT_bgra")) groups |= EXT_BGRA;
    if (loadCopyExtensions()) groups |= EXT_COPY;
    if (loadContextExtension()) groups |= EXT_CONTEXT;
    return groups;
}
NATIVE(bool, "?InitializeGlew~~YA_NXZ", InitializeGlew)
{
    return loadGLextensions() != 0;  // the stand-in is its own loader
}
// A printf format and its arguments, as in the native form; LOG_SILENT (0) and LOG_NONE (6) write nothing.
NATIVE(void, "?ExtLog~~YAXW4LogLevel~~PEBDZZ", ExtLog, int level, const char* format, ...)
{
    static const char* const names[] = {"", "VERBOSE", "NOTICE", "WARNING", "ERROR", "FATAL"};
    if (level < 1 || level > 5 || !format) return;
    std::fprintf(stderr, "GL extensions - %s : ", names[level]);
    va_list args;
    va_start(args, format);
    std::vfprintf(stderr, format, args);
    va_end(args);
    std::fputc('\n', stderr);
}
