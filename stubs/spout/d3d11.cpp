// Stand-in for Direct3D 11 as the native texture-sharing libraries drive it: a device, its contexts and 2D textures
// as COM-like objects (a vtable at offset 0) that hold their state and pixels on the CPU; no rendering pipeline.
#include "spout_core.h"

#include <atomic>
#include <chrono>
#include <cstdio>
#include <cstring>
#include <unistd.h>

namespace {

const int32_t S_OK_ = 0, S_FALSE_ = 1, E_NOTIMPL_ = (int32_t)0x80004001, E_NOINTERFACE_ = (int32_t)0x80004002,
              E_INVALIDARG_ = (int32_t)0x80070057, E_OUTOFMEMORY_ = (int32_t)0x8007000E;
enum : uint32_t { MAGIC_DEVICE = 0x44334444, MAGIC_CONTEXT = 0x44334443, MAGIC_TEXTURE = 0x44334454 };
const uint32_t FEATURE_LEVEL_11_1 = 0xB100, CREATE_BGRA_SUPPORT = 0x20;

struct Device;

struct Object
{
    void** vtbl;
    uint32_t magic;
    std::atomic<unsigned> refs{1};
};

struct Context : Object
{
    Device* device;
    uint32_t type;   // 0 immediate, 1 deferred
    uint32_t flags;
    uint32_t topology = 0;
    unsigned viewports = 0;
    float viewport[16][6];
};

struct Device : Object
{
    Context* immediate;
    uint32_t flags = CREATE_BGRA_SUPPORT;
    uint32_t exception_mode = 0;
};

// The head of a shared texture's named shared memory "dx11tex.<handle>"; the pixels follow it. The texture
// that made it owns the name and removes it when released; others that opened it keep their mapping.
struct SharedHead
{
    uint32_t pitch;
    D3D11Texture2DDesc desc;
};
const size_t HEAD = 64;
static_assert(sizeof(SharedHead) <= HEAD, "shared texture head");

struct Texture : Object
{
    Device* device;
    D3D11Texture2DDesc desc;
    unsigned pitch;
    uint8_t* pixels;
    uint32_t eviction = 0;
    uint32_t handle = 0;          // share handle; 0 when not shared
    SharedHead* shared = nullptr;
    size_t mapped = 0;
    bool owner = false;           // made the shared memory
};

void shared_name(uint32_t handle, char* name)
{
    snprintf(name, 32, "dx11tex.%08x", handle);
}

bool is(void* p, uint32_t magic)
{
    return p && ((Object*)p)->magic == magic;
}

void device_destroy(Device* d)
{
    delete d->immediate;
    delete d;
}

unsigned release(Object* o)
{
    unsigned left = --o->refs;
    if (left)
        return left;
    if (o->magic == MAGIC_DEVICE)
        device_destroy((Device*)o);
    else if (o->magic == MAGIC_CONTEXT)
    {
        Device* dev = ((Context*)o)->device;
        delete (Context*)o;
        release(dev);
    }
    else if (o->magic == MAGIC_TEXTURE)
    {
        Texture* t = (Texture*)o;
        Device* dev = t->device;
        if (t->shared)
        {
            shm_unmap(t->shared, t->mapped);
            if (t->owner)
            {
                char name[32];
                shared_name(t->handle, name);
                shm_remove(name);
            }
        }
        else
            delete[] t->pixels;
        delete t;
        if (dev)
            release(dev);
    }
    return 0;
}

// ---- slots shared by the three interfaces ----
int32_t unknown_QueryInterface(void*, const void*, void** out)
{
    if (out)
        *out = nullptr;
    return E_NOINTERFACE_;
}
unsigned unknown_AddRef(void* self) { return d3d_addref(self); }
unsigned unknown_Release(void* self) { return d3d_release(self); }
int32_t not_implemented() { return E_NOTIMPL_; }

// ---- device ----
int32_t device_CreateTexture2D(void* self, const D3D11Texture2DDesc* desc, const void* initial, void** out)
{
    if (!desc)
        return E_INVALIDARG_;
    if (!desc->Width || !desc->Height || !d3d_bytes_per_pixel(desc->Format))
        return E_INVALIDARG_;
    if (!out)
        return S_FALSE_;  // parameters checked, nothing made
    // D3D11_SUBRESOURCE_DATA: pSysMem, SysMemPitch, SysMemSlicePitch
    const void* pixels = initial ? *(const void* const*)initial : nullptr;
    unsigned pitch = initial ? *(const uint32_t*)((const char*)initial + sizeof(void*)) : 0;
    *out = d3d_create_texture(self, desc, pixels, pitch);
    return *out ? S_OK_ : E_OUTOFMEMORY_;
}

Context* new_context(Device* d, uint32_t type, uint32_t flags);

int32_t device_CreateDeferredContext(void* self, uint32_t flags, void** out)
{
    if (!out)
        return S_FALSE_;
    *out = new_context((Device*)self, 1, flags);
    d3d_addref(self);
    return S_OK_;
}

void device_CheckCounterInfo(void*, void* info)
{
    if (info)  // D3D11_COUNTER_INFO: the stand-in has no device-dependent counters
        memset(info, 0, 12);
}

int32_t device_CheckFeatureSupport(void*, uint32_t feature, void* data, uint32_t size)
{
    if (!data)
        return E_INVALIDARG_;
    uint32_t* d = (uint32_t*)data;
    switch (feature)
    {
    case 0:  // THREADING: concurrent creates yes, command lists no
        if (size != 8)
            return E_INVALIDARG_;
        d[0] = 1, d[1] = 0;
        return S_OK_;
    case 1:  // DOUBLES: no double-precision shaders
        if (size != 4)
            return E_INVALIDARG_;
        d[0] = 0;
        return S_OK_;
    case 2:  // FORMAT_SUPPORT: TEXTURE2D | SHADER_SAMPLE | RENDER_TARGET for the formats a texture can hold
        if (size != 8)
            return E_INVALIDARG_;
        d[1] = d3d_bytes_per_pixel(d[0]) ? 0x20 | 0x200 | 0x4000 : 0;
        return S_OK_;
    }
    return E_INVALIDARG_;
}

uint32_t device_GetFeatureLevel(void*) { return FEATURE_LEVEL_11_1; }
uint32_t device_GetCreationFlags(void* self) { return ((Device*)self)->flags; }
int32_t device_GetDeviceRemovedReason(void*) { return S_OK_; }

void device_GetImmediateContext(void* self, void** out)
{
    if (!out)
        return;
    *out = ((Device*)self)->immediate;
    d3d_addref(*out);
}

int32_t device_SetExceptionMode(void* self, uint32_t flags)
{
    ((Device*)self)->exception_mode = flags;
    return S_OK_;
}

uint32_t device_GetExceptionMode(void* self) { return ((Device*)self)->exception_mode; }

// ---- context: it records its state; with no pipeline, draws and dispatches have nothing to draw ----
void context_DrawIndexed(void*, uint32_t, uint32_t, int32_t) {}
void context_Draw(void*, uint32_t, uint32_t) {}
void context_DrawIndexedInstanced(void*, uint32_t, uint32_t, uint32_t, int32_t, uint32_t) {}
void context_DrawInstanced(void*, uint32_t, uint32_t, uint32_t, uint32_t) {}
void context_IASetPrimitiveTopology(void* self, uint32_t topology) { ((Context*)self)->topology = topology; }
void context_DrawAuto(void*) {}
void context_Dispatch(void*, uint32_t, uint32_t, uint32_t) {}

void context_RSSetViewports(void* self, uint32_t count, const float* viewports)
{
    Context* c = (Context*)self;
    c->viewports = count > 16 ? 16 : (viewports ? count : 0);
    if (c->viewports)
        memcpy(c->viewport, viewports, c->viewports * sizeof c->viewport[0]);
}

void context_IAGetPrimitiveTopology(void* self, uint32_t* topology)
{
    if (topology)
        *topology = ((Context*)self)->topology;
}

void context_RSGetViewports(void* self, uint32_t* count, float* viewports)
{
    Context* c = (Context*)self;
    if (!count)
        return;
    if (!viewports)
    {
        *count = c->viewports;
        return;
    }
    for (unsigned i = 0; i < *count; i++)
    {
        if (i < c->viewports)
            memcpy(viewports + i * 6, c->viewport[i], sizeof c->viewport[0]);
        else
            memset(viewports + i * 6, 0, sizeof c->viewport[0]);
    }
    if (*count > c->viewports)
        *count = c->viewports;
}

void context_ClearState(void* self)
{
    Context* c = (Context*)self;
    c->topology = 0;
    c->viewports = 0;
}

void context_Flush(void*) {}  // work is done when it is asked for: nothing is queued
uint32_t context_GetType(void* self) { return ((Context*)self)->type; }
uint32_t context_GetContextFlags(void* self) { return ((Context*)self)->flags; }

// ---- texture ----
void texture_SetEvictionPriority(void* self, uint32_t priority) { ((Texture*)self)->eviction = priority; }
uint32_t texture_GetEvictionPriority(void* self) { return ((Texture*)self)->eviction; }
void texture_GetDesc(void* self, D3D11Texture2DDesc* desc)
{
    if (desc)
        *desc = ((Texture*)self)->desc;
}

// ---- the tables (lengths the binding clones: 43, 115, 11) ----
template <int N>
struct Table
{
    void* slot[N];
    Table()
    {
        for (auto& s : slot)
            s = (void*)not_implemented;
        slot[0] = (void*)unknown_QueryInterface;
        slot[1] = (void*)unknown_AddRef;
        slot[2] = (void*)unknown_Release;
    }
};

struct DeviceTable : Table<43>
{
    DeviceTable()
    {
        slot[5] = (void*)device_CreateTexture2D;
        slot[27] = (void*)device_CreateDeferredContext;
        slot[31] = (void*)device_CheckCounterInfo;
        slot[33] = (void*)device_CheckFeatureSupport;
        slot[37] = (void*)device_GetFeatureLevel;
        slot[38] = (void*)device_GetCreationFlags;
        slot[39] = (void*)device_GetDeviceRemovedReason;
        slot[40] = (void*)device_GetImmediateContext;
        slot[41] = (void*)device_SetExceptionMode;
        slot[42] = (void*)device_GetExceptionMode;
    }
} g_device_table;

struct ContextTable : Table<115>
{
    ContextTable()
    {
        slot[12] = (void*)context_DrawIndexed;
        slot[13] = (void*)context_Draw;
        slot[20] = (void*)context_DrawIndexedInstanced;
        slot[21] = (void*)context_DrawInstanced;
        slot[24] = (void*)context_IASetPrimitiveTopology;
        slot[38] = (void*)context_DrawAuto;
        slot[41] = (void*)context_Dispatch;
        slot[44] = (void*)context_RSSetViewports;
        slot[83] = (void*)context_IAGetPrimitiveTopology;
        slot[95] = (void*)context_RSGetViewports;
        slot[110] = (void*)context_ClearState;
        slot[111] = (void*)context_Flush;
        slot[112] = (void*)context_GetType;
        slot[113] = (void*)context_GetContextFlags;
    }
} g_context_table;

struct TextureTable : Table<11>
{
    TextureTable()
    {
        slot[8] = (void*)texture_SetEvictionPriority;
        slot[9] = (void*)texture_GetEvictionPriority;
        slot[10] = (void*)texture_GetDesc;
    }
} g_texture_table;

Context* new_context(Device* d, uint32_t type, uint32_t flags)
{
    Context* c = new Context;
    c->vtbl = g_context_table.slot;
    c->magic = MAGIC_CONTEXT;
    c->device = d;
    c->type = type;
    c->flags = flags;
    return c;
}

}  // namespace

void* d3d_create_device()
{
    Device* d = new Device;
    d->vtbl = g_device_table.slot;
    d->magic = MAGIC_DEVICE;
    d->immediate = new_context(d, 0, 0);
    return d;
}

void* d3d_device_context(void* device)
{
    return is(device, MAGIC_DEVICE) ? ((Device*)device)->immediate : nullptr;
}

// The immediate context counts its references with its device's.
unsigned d3d_addref(void* object)
{
    Object* o = (Object*)object;
    if (!o)
        return 0;
    if (o->magic == MAGIC_CONTEXT && ((Context*)o)->type == 0)
        o = ((Context*)o)->device;
    return ++o->refs;
}

unsigned d3d_release(void* object)
{
    Object* o = (Object*)object;
    if (!o)
        return 0;
    if (o->magic == MAGIC_CONTEXT && ((Context*)o)->type == 0)
        o = ((Context*)o)->device;
    return release(o);
}

bool d3d_is_device(void* object)
{
    return is(object, MAGIC_DEVICE);
}

unsigned d3d_bytes_per_pixel(uint32_t f)
{
    switch (f)
    {
    case 2: return 16;                            // R32G32B32A32_FLOAT
    case 10: case 11: case 13: return 8;          // R16G16B16A16 FLOAT/UNORM/SNORM
    case 24: case 28: case 29: case 87: case 88: case 91: case 41: return 4;  // 10:10:10:2, 8-bit RGBA/BGRA(X), R32_FLOAT
    case 49: return 2;                            // R8G8_UNORM
    case 61: return 1;                            // R8_UNORM
    }
    return 0;
}

static Texture* new_texture(Device* dev, const D3D11Texture2DDesc& desc)
{
    Texture* t = new Texture;
    t->vtbl = g_texture_table.slot;
    t->magic = MAGIC_TEXTURE;
    t->device = dev;
    if (dev)
        d3d_addref(dev);
    t->desc = desc;
    t->pitch = desc.Width * d3d_bytes_per_pixel(desc.Format);
    t->pixels = nullptr;
    return t;
}

void* d3d_create_texture(void* device, const D3D11Texture2DDesc* desc, const void* pixels, unsigned pitch)
{
    unsigned bpp = desc ? d3d_bytes_per_pixel(desc->Format) : 0;
    if (!bpp || !desc->Width || !desc->Height)
        return nullptr;
    Texture* t = new_texture(is(device, MAGIC_DEVICE) ? (Device*)device : nullptr, *desc);
    size_t bytes = (size_t)t->pitch * desc->Height;
    if (desc->MiscFlags & D3D11_RESOURCE_MISC_SHARED_)
    {
        // A new handle: a random number whose shared memory nobody has made yet.
        static std::atomic<uint32_t> serial{0};
        for (int tries = 0; tries < 64 && !t->shared; tries++)
        {
            uint64_t h = (uint64_t)getpid() * 0x9E3779B97F4A7C15ull ^ (uint64_t)++serial * 0xC2B2AE3D27D4EB4Full ^
                         (uint64_t)std::chrono::steady_clock::now().time_since_epoch().count();
            h ^= h >> 29;
            uint32_t handle = (uint32_t)(h & 0x3FFFFFFC);  // nonzero, 4-aligned, fits 31 bits
            if (!handle)
                continue;
            char name[32];
            shared_name(handle, name);
            bool created = false;
            size_t mapped = 0;
            void* m = shm_map(name, HEAD + bytes, true, &created, &mapped);
            if (m && !created)
            {
                shm_unmap(m, mapped);
                continue;
            }
            if (!m)
                break;
            t->shared = (SharedHead*)m;
            t->mapped = mapped;
            t->handle = handle;
            t->owner = true;
            t->shared->pitch = t->pitch;
            t->shared->desc = *desc;
            t->pixels = (uint8_t*)m + HEAD;
        }
        if (!t->shared)
        {
            release(t);
            return nullptr;
        }
    }
    else
        t->pixels = new uint8_t[bytes]();
    if (pixels)
    {
        if (!pitch)
            pitch = t->pitch;
        for (unsigned y = 0; y < desc->Height; y++)
            memcpy(t->pixels + (size_t)y * t->pitch, (const uint8_t*)pixels + (size_t)y * pitch,
                   pitch < t->pitch ? pitch : t->pitch);
    }
    return t;
}

bool d3d_texture_data(void* texture, D3D11Texture2DDesc* desc, uint8_t** pixels, unsigned* pitch)
{
    if (!is(texture, MAGIC_TEXTURE))
        return false;
    Texture* t = (Texture*)texture;
    if (desc)
        *desc = t->desc;
    if (pixels)
        *pixels = t->pixels;
    if (pitch)
        *pitch = t->pitch;
    return true;
}

void* d3d_texture_share_handle(void* texture)
{
    return is(texture, MAGIC_TEXTURE) ? (void*)(uintptr_t)((Texture*)texture)->handle : nullptr;
}

void* d3d_open_shared_texture(void* device, void* share_handle)
{
    uint32_t handle = (uint32_t)(uintptr_t)share_handle;
    if (!handle || (uintptr_t)share_handle != handle)
        return nullptr;
    char name[32];
    shared_name(handle, name);
    size_t mapped = 0;
    SharedHead* head = (SharedHead*)shm_map(name, 0, false, nullptr, &mapped);
    if (!head)
        return nullptr;
    if (mapped < HEAD || mapped < HEAD + (size_t)head->pitch * head->desc.Height)
    {
        shm_unmap(head, mapped);
        return nullptr;
    }
    Texture* t = new_texture(is(device, MAGIC_DEVICE) ? (Device*)device : nullptr, head->desc);
    t->pitch = head->pitch;
    t->shared = head;
    t->mapped = mapped;
    t->handle = handle;
    t->pixels = (uint8_t*)head + HEAD;
    return t;
}
