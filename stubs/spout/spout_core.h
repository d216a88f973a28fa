// Stand-in for the native texture-sharing libraries (libSpoutDX, libSpout): the internal API that the
// stand-in's parts share with each other. Nothing here is exported; each part says which file holds it.
#pragma once

#include "export.h"

#include <cstdint>

// ---- objects built in place in managed memory (blocks.cpp) ----
// The managed copy constructors of some classes byte-copy the native block and later run the destructor on
// the copy as well. A constructor marks its block live; a destructor cleans up only a block that is live.
void block_live(const void* self);
bool block_release(const void* self);  // true once for a live block, false for a byte copy or a second call

// ---- named shared memory (shm.cpp) ----
// Maps the POSIX shared memory object named `name` (any text; '/' and other unsafe characters are replaced).
// create: makes it with `size` zeroed bytes when absent (sets *created), or opens it when present (and grows it
// to `size` when it is smaller). !create: opens only; fails (nullptr) when nobody created it.
// *mapped_size gets the size mapped (the object's real size): pass it to shm_unmap.
void* shm_map(const char* name, size_t size, bool create, bool* created = nullptr, size_t* mapped_size = nullptr);
void shm_unmap(void* data, size_t size);
void shm_remove(const char* name);
bool shm_exists(const char* name);
// The same, for memory that counts its users in every process: shm_attach maps it (as shm_map does; the size and
// the pointer are those of the caller's bytes) and counts one more user; shm_detach unmaps it and, for the last
// user, removes the name.
void* shm_attach(const char* name, size_t size, bool create, bool* created = nullptr, size_t* mapped_size = nullptr);
void shm_detach(void* data);

// ---- pixel work (copy.cpp) ----
// Copies and converts `width` x `height` pixels; source and destination pitches are in bytes.
// Formats are the GL format numbers: GL_RGBA 0x1908, GL_BGRA 0x80E1, GL_RGB 0x1907, GL_BGR 0x80E0 (and
// GL_LUMINANCE 0x1909, copied only to itself). `invert` flips the rows. Source and destination may overlap.
// Returns false for a format it does not know.
bool pixels_convert(const uint8_t* src, unsigned src_pitch, unsigned src_format, uint8_t* dst, unsigned dst_pitch,
                    unsigned dst_format, unsigned width, unsigned height, bool invert);
enum : unsigned { GL_RGBA_ = 0x1908, GL_BGRA_ = 0x80E1, GL_RGB_ = 0x1907, GL_BGR_ = 0x80E0, GL_LUMINANCE_ = 0x1909 };

// ---- Direct3D 11 stand-in (d3d11.cpp) ----
// Device, immediate context and 2D texture objects whose vtables answer the slots the binding calls.
// All three are IUnknown-like: slot 1 AddRef, slot 2 Release, created with one reference. The immediate context
// counts its references with its device's; a texture holds a reference on its device.
struct D3D11Texture2DDesc
{
    uint32_t Width, Height, MipLevels, ArraySize, Format, SampleCount, SampleQuality, Usage, BindFlags, CPUAccessFlags, MiscFlags;
};
enum : uint32_t
{
    DXGI_FORMAT_R8G8B8A8_UNORM_ = 28,
    DXGI_FORMAT_B8G8R8A8_UNORM_ = 87,
    D3D11_RESOURCE_MISC_SHARED_ = 0x2
};
void* d3d_create_device();                  // new ID3D11Device* with its immediate context
void* d3d_device_context(void* device);     // its ID3D11DeviceContext* (no reference added)
unsigned d3d_addref(void* object);
unsigned d3d_release(void* object);         // frees at zero
bool d3d_is_device(void* object);
// New ID3D11Texture2D* holding desc and its pixels (copied from `pixels` with `pitch` when given, else zero).
// A texture whose MiscFlags has D3D11_RESOURCE_MISC_SHARED_ keeps its pixels in named shared memory and gets
// a share handle (below 2^31) that any process can open while that texture lives; releasing it removes the name.
void* d3d_create_texture(void* device, const D3D11Texture2DDesc* desc, const void* pixels = nullptr, unsigned pitch = 0);
// A stand-in texture's description and pixels (row pitch in bytes). False for anything else.
bool d3d_texture_data(void* texture, D3D11Texture2DDesc* desc, uint8_t** pixels, unsigned* pitch);
void* d3d_texture_share_handle(void* texture);                  // nullptr when not shared
void* d3d_open_shared_texture(void* device, void* share_handle); // new reference on the same pixels; nullptr if unknown
unsigned d3d_bytes_per_pixel(uint32_t dxgi_format);             // 0 for a format the stand-in does not hold

// ---- graphics adapters (adapters.cpp) ----
int adapters_count();
bool adapters_name(int index, char* name, int maxchars);    // false out of range
bool adapters_output(int index, char* name, int maxchars);  // its display output ("" for none); false out of range

// ---- frame counter (framecount.cpp) ----
// The state of one spoutFrameCount; fits its 648-byte block and owns no heap memory, so it survives a byte copy
// (clean up only the live block: block_release). Everything it opens is named shared memory, so a sender and
// its receivers in any processes see the same counter and sync.
struct FrameCounter
{
    void init();                            // in the constructor (zeroes the state)
    void cleanup();                         // in the destructor: closes the counter, the frame sync, the access lock
    void enable(const char* sender_name);   // sender or receiver: open (or create) the counter of that sender
    void disable();                         // close the counter; enable() does nothing after it
    bool enabled() const;                   // the counter is open
    void set_new_frame();                   // sender: one more frame, with its time for the fps
    bool get_new_frame();                   // receiver: true when the sender's frame moved on since the last call
                                            // (always true when not enabled, or while the sender counts no frames)
    bool is_frame_new() const;              // the result of the last get_new_frame
    long frame() const;                     // the sender's frame number, as the receiver last saw it
    double fps() const;                     // the sender's frames per second, from the frame times
    void hold_fps(int fps);                 // sleeps so that successive calls come at most fps times a second
    void set_frame_sync(const char* name);  // signals the sync of that name (it stays set until a wait takes it)
    bool wait_frame_sync(const char* name, unsigned timeout_ms);  // true once set; false on timeout
    void close_frame_sync();
    unsigned char storage[600];
};

// ---- senders (senders.cpp) ----
// The sender list, in named shared memory that every process and both libraries see, and each sender's
// information, in named shared memory under the sender's name.
struct SenderInfo
{
    uint32_t width, height;
    uint64_t share_handle;   // the handle of the sender's shared texture (d3d_texture_share_handle)
    uint32_t format;         // DXGI format of the shared texture
    uint32_t usage;
    uint32_t cpu_sharing;    // nonzero when the sender shares through CPU memory
    int32_t adapter;         // index of the sender's adapter
    char description[256];   // host path of the sending program
};
void host_path(char* path, size_t size);                      // the running program's path, for SenderInfo.description
bool senders_add(const char* name, const SenderInfo& info);   // false when the name is taken or the list is full
bool senders_update(const char* name, const SenderInfo& info);
void senders_remove(const char* name);
bool senders_find(const char* name, SenderInfo* info);
int senders_count();
bool senders_get(int index, char* name, int maxchars);       // false past the end
bool senders_get_active(char* name);                          // 256 characters
bool senders_set_active(const char* name);                    // false when no such sender
int senders_max();
void senders_set_max(int max);

// ---- memory buffers (senders.cpp) ----
// A named block of shared memory with its size, for senders that share data beside their texture.
bool membuf_create(const char* name, int size);
bool membuf_write(const char* name, const char* data, int length);
int membuf_read(const char* name, char* data, int maxlength);  // bytes read; 0 when there is no such buffer
int membuf_size(const char* name);
bool membuf_delete(const char* name);

// ---- OpenGL stand-in (gl.cpp) ----
// Textures, framebuffers, renderbuffers and buffers known by GL id; textures hold RGBA8 pixels, rows bottom-up
// as GL keeps them. Id 0 is never a texture. The WGL_NV_DX_interop calls link a DX texture to a GL texture row for
// row, as shared memory does (DX row 0, the top, is GL row 0, the bottom): flip in the copy where upright matters.
struct GlTexture
{
    unsigned width, height;
    unsigned format;        // the internal format asked for (GL_RGBA_ ...)
    uint8_t* pixels;        // width * height * 4 bytes, RGBA
};
unsigned gl_create_texture(unsigned width, unsigned height, unsigned format = GL_RGBA_);
GlTexture* gl_texture(unsigned id);                 // nullptr for an unknown id
bool gl_resize_texture(unsigned id, unsigned width, unsigned height);
void gl_delete_texture(unsigned id);
unsigned gl_framebuffer_texture(unsigned fbo);      // the texture attached to a framebuffer's colour 0; 0 for none
