// Stand-in for the native texture-sharing library's OpenGL classes (spoutGL, Spout, SpoutSender): the object state
// and the operations that spoutgl.cpp, spout.cpp and spoutsender.cpp share. Nothing here is exported.
#pragma once

#include "spout_core.h"

// Row order. A D3D11 shared texture holds its rows top-down and a GL texture bottom-up, as each API keeps them;
// images in memory are top-down, as spoutDX treats them. Every copy moves row i to row i, and bInvert flips the
// rows. So SendImage/ReceiveImage with bInvert false keep an image's row order through a shared texture (what a
// spoutDX receiver or sender sees), while SendTexture/SendFbo/ReceiveTexture with bInvert false copy a GL
// texture's bottom row to the shared texture's top row, so a GL image arrives upside down unless bInvert is set.

// The native block holds the vtable pointer at offset 0 (slot 0: destructor (this, flags), which never frees the
// block) and, after it, a pointer to this state on the heap.
struct GLSpout
{
    FrameCounter frame;
    char name[256] = {};        // the sender's name: set, created, or the sender a receiver is connected to
    char setup[256] = {};       // a receiver's chosen sender (SetReceiverName); empty: the active sender
    SenderInfo info = {};       // the own sender's or the connected sender's information
    uint32_t format = DXGI_FORMAT_B8G8R8A8_UNORM_;  // DXGI format for the next sender
    void* device = nullptr;     // ID3D11Device (one reference held)
    void* shared = nullptr;     // the shared texture: made by a sender, opened by a receiver
    unsigned gltex = 0;         // SharedTextureID: the GL texture linked with `shared`
    void* interop_device = nullptr;  // LinkGLDXtextures
    bool sender = false, connected = false, updated = false, need_copy = false, frame_new = false, bound = false;
    bool gl_context = false, panel = false, frame_count = true;
    bool auto_share = true, cpu_mode = false, buffer_mode = false;
    int buffers = 2, share_mode = 0, vsync = 1, adapter = 0;  // share_mode: 0 texture, 1 CPU, 2 memory
    char adapter_name[256] = {};
    char membuf[256] = {};      // the memory buffer this object created, deleted with it
};

// ---- the object (spoutgl.cpp) ----
GLSpout* gls(void* self);
void gls_construct(void* self);
void gls_copy(void* self, const void* src);
void gls_destroy(void* self, int flags);    // vtable slot 0
void gls_destroy_virtual(void* self);       // calls slot 0 of the block's own vtable

inline bool cpu_in_use(const GLSpout* s) { return s->cpu_mode || s->share_mode == 1; }
inline bool gldx_in_use(const GLSpout* s) { return !cpu_in_use(s) && s->share_mode == 0; }
inline bool initialized(const GLSpout* s) { return s->sender || s->connected; }
inline int spout_version() { return 2007; }  // the version of the library interface that this stands in for
inline void set_share(GLSpout* s, int mode, bool on) { s->share_mode = on ? mode : s->share_mode == mode ? 0 : s->share_mode; }
inline void set_buffers(GLSpout* s, int n) { s->buffers = n < 1 ? 1 : n > 4 ? 4 : n; }
inline bool close_gl(GLSpout* s)  // the stand-in's renderer needs no context: this keeps what the caller asked
{
    bool was = s->gl_context;
    s->gl_context = false;
    return was;
}

// ---- DirectX, senders and receivers (spoutgl.cpp) ----
bool open_dx(GLSpout* s, void* device = nullptr);
void close_dx(GLSpout* s);
bool create_sender(GLSpout* s, const char* name, unsigned width, unsigned height, uint32_t format);
bool update_sender(GLSpout* s, const char* name, unsigned width, unsigned height);
void release_sender(GLSpout* s);
void release_receiver(GLSpout* s);
void set_sender_name(GLSpout* s, const char* name);
void set_frame_count(GLSpout* s, bool enable);
bool set_adapter(GLSpout* s, int index);
bool select_sender_panel(GLSpout* s);
bool check_panel(GLSpout* s, char* name, int maxchars);
bool bind_shared(GLSpout* s);
bool unbind_shared(GLSpout* s);

// Sending: from a GL texture (or a framebuffer's texture), or from an image in a GL format.
bool send_texture(GLSpout* s, unsigned id, unsigned width, unsigned height, bool invert);
bool send_fbo(GLSpout* s, unsigned fbo, unsigned width, unsigned height, bool invert);
bool send_image(GLSpout* s, const uint8_t* pixels, unsigned width, unsigned height, unsigned gl_format, bool invert);
// Receiving copies when the sender has a new frame (or first after connecting). Into a GL texture of the sender's
// size (id 0: the shared GL texture, sized by itself); a texture of another size gets nothing and the receive
// returns IsUpdated, for the caller to make one of the sender's size. An image has no size to check, so the receive
// that finds a new or changed sender returns true with IsUpdated and copies nothing; the next one copies.
bool receive_texture(GLSpout* s, unsigned id, bool invert);
bool receive_image(GLSpout* s, uint8_t* pixels, unsigned gl_format, bool invert);
bool copy_gl_texture(unsigned src, unsigned dst, unsigned width, unsigned height, bool invert);

// ---- memory buffers, host path, sender list (spoutgl.cpp) ----
bool create_membuf(GLSpout* s, const char* name, int size);
bool write_membuf(GLSpout* s, const char* name, const char* data, int length);
bool delete_membuf(GLSpout* s);
bool get_host_path(const char* sender, char* path, int maxchars);
bool get_adapter_info(GLSpout* s, char* render, char* display, int maxchars);
