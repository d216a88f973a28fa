// Stand-in for the Direct3D 10/11 descriptor helpers of libSpoutDX: the CD3D11_* / CD3D10_* constructors (fill the
// managed-allocated descriptor from their arguments, the Direct3D defaults, or a plain descriptor), their destructors
// (nothing to free), and D3D11CalcSubresource / D3D10CalcSubresource.
#include "spout_core.h"

#include <cfloat>
#include <cstring>

namespace {

// The sizes of the plain Direct3D descriptors, as the managed blocks have them.
enum : size_t
{
    BLEND = 264, BOX = 24, BUFFER11 = 24, COUNTER = 8, DEPTH_STENCIL = 52, DSV = 24, QUERY = 8, RASTERIZER = 40,
    RTV = 20, SAMPLER = 52, SRV = 24, TEX1D = 32, TEX2D = 44, TEX3D = 36, UAV = 20, VIEWPORT = 24, BUFFER10 = 20,
    PROTECTION_FLAGS = 4
};

struct Rasterizer
{
    uint32_t fill, cull;
    int32_t front_ccw, depth_bias;
    float depth_bias_clamp, slope_scaled_depth_bias;
    int32_t depth_clip, scissor, multisample, antialiased_line;
};
struct StencilOp { uint32_t fail, depth_fail, pass, func; };
struct DepthStencil
{
    int32_t depth_enable;
    uint32_t depth_write_mask, depth_func;
    int32_t stencil_enable;
    uint8_t read_mask, write_mask;
    StencilOp front, back;
};
struct RenderTargetBlend
{
    int32_t enable;
    uint32_t src, dest, op, src_alpha, dest_alpha, op_alpha;
    uint8_t write_mask;
};
struct Blend { int32_t alpha_to_coverage, independent; RenderTargetBlend target[8]; };
struct Sampler
{
    uint32_t filter, u, v, w;
    float mip_lod_bias;
    uint32_t max_anisotropy, comparison;
    float border[4], min_lod, max_lod;
};
static_assert(sizeof(Rasterizer) == RASTERIZER && sizeof(DepthStencil) == DEPTH_STENCIL && sizeof(Blend) == BLEND &&
              sizeof(Sampler) == SAMPLER, "descriptor layouts");

void* fill(void* self, const void* o, size_t size)
{
    std::memcpy(self, o, size);
    return self;
}
template <class T> void* put(void* self, const T& value) { return fill(self, &value, sizeof value); }

}  // namespace

// ---- copies of a plain descriptor ----
#define COPY_CTOR(sym, fn, size) \
    NATIVE(void*, sym, fn, void* self, const void* o) { return fill(self, o, size); }
COPY_CTOR("??0CD3D11_BLEND_DESC~~QEAA~AEBUD3D11_BLEND_DESC~~~Z", cd3d11_blend_copy, BLEND)
COPY_CTOR("??0CD3D11_BOX~~QEAA~AEBUD3D11_BOX~~~Z", cd3d11_box_copy, BOX)
COPY_CTOR("??0CD3D11_BUFFER_DESC~~QEAA~AEBUD3D11_BUFFER_DESC~~~Z", cd3d11_buffer_copy, BUFFER11)
COPY_CTOR("??0CD3D11_COUNTER_DESC~~QEAA~AEBUD3D11_COUNTER_DESC~~~Z", cd3d11_counter_copy, COUNTER)
COPY_CTOR("??0CD3D11_DEPTH_STENCIL_DESC~~QEAA~AEBUD3D11_DEPTH_STENCIL_DESC~~~Z", cd3d11_depth_stencil_copy, DEPTH_STENCIL)
COPY_CTOR("??0CD3D11_DEPTH_STENCIL_VIEW_DESC~~QEAA~AEBUD3D11_DEPTH_STENCIL_VIEW_DESC~~~Z", cd3d11_dsv_copy, DSV)
COPY_CTOR("??0CD3D11_QUERY_DESC~~QEAA~AEBUD3D11_QUERY_DESC~~~Z", cd3d11_query_copy, QUERY)
COPY_CTOR("??0CD3D11_RASTERIZER_DESC~~QEAA~AEBUD3D11_RASTERIZER_DESC~~~Z", cd3d11_rasterizer_copy, RASTERIZER)
COPY_CTOR("??0CD3D11_RENDER_TARGET_VIEW_DESC~~QEAA~AEBUD3D11_RENDER_TARGET_VIEW_DESC~~~Z", cd3d11_rtv_copy, RTV)
COPY_CTOR("??0CD3D11_SAMPLER_DESC~~QEAA~AEBUD3D11_SAMPLER_DESC~~~Z", cd3d11_sampler_copy, SAMPLER)
COPY_CTOR("??0CD3D11_SHADER_RESOURCE_VIEW_DESC~~QEAA~AEBUD3D11_SHADER_RESOURCE_VIEW_DESC~~~Z", cd3d11_srv_copy, SRV)
COPY_CTOR("??0CD3D11_TEXTURE1D_DESC~~QEAA~AEBUD3D11_TEXTURE1D_DESC~~~Z", cd3d11_tex1d_copy, TEX1D)
COPY_CTOR("??0CD3D11_TEXTURE2D_DESC~~QEAA~AEBUD3D11_TEXTURE2D_DESC~~~Z", cd3d11_tex2d_copy, TEX2D)
COPY_CTOR("??0CD3D11_TEXTURE3D_DESC~~QEAA~AEBUD3D11_TEXTURE3D_DESC~~~Z", cd3d11_tex3d_copy, TEX3D)
COPY_CTOR("??0CD3D11_UNORDERED_ACCESS_VIEW_DESC~~QEAA~AEBUD3D11_UNORDERED_ACCESS_VIEW_DESC~~~Z", cd3d11_uav_copy, UAV)
COPY_CTOR("??0CD3D11_VIEWPORT~~QEAA~AEBUD3D11_VIEWPORT~~~Z", cd3d11_viewport_copy, VIEWPORT)
COPY_CTOR("??0CD3D10_BUFFER_DESC~~QEAA~AEBUD3D10_BUFFER_DESC~~~Z", cd3d10_buffer_copy, BUFFER10)
COPY_CTOR("??0CD3D10_TEXTURE1D_DESC~~QEAA~AEBUD3D10_TEXTURE1D_DESC~~~Z", cd3d10_tex1d_copy, TEX1D)
COPY_CTOR("??0CD3D10_TEXTURE2D_DESC~~QEAA~AEBUD3D10_TEXTURE2D_DESC~~~Z", cd3d10_tex2d_copy, TEX2D)
COPY_CTOR("??0CD3D10_TEXTURE3D_DESC~~QEAA~AEBUD3D10_TEXTURE3D_DESC~~~Z", cd3d10_tex3d_copy, TEX3D)
COPY_CTOR("??0D3D11_AUTHENTICATED_PROTECTION_FLAGS~~QEAA~AEBT0~~Z", d3d11_protection_flags_copy, PROTECTION_FLAGS)

// ---- the Direct3D defaults (the D3D11_DEFAULT tag comes by value and carries nothing) ----
NATIVE(void*, "??0CD3D11_RASTERIZER_DESC~~QEAA~UCD3D11_DEFAULT~~~Z", cd3d11_rasterizer_default, void* self)
{
    return put(self, Rasterizer{3 /*SOLID*/, 3 /*BACK*/, 0, 0, 0.f, 0.f, 1, 0, 0, 0});
}
NATIVE(void*, "??0CD3D11_BLEND_DESC~~QEAA~UCD3D11_DEFAULT~~~Z", cd3d11_blend_default, void* self)
{
    Blend b{};
    for (auto& t : b.target) t = {0, 2 /*ONE*/, 1 /*ZERO*/, 1 /*ADD*/, 2, 1, 1, 0xF /*all colours*/};
    return put(self, b);
}
NATIVE(void*, "??0CD3D11_DEPTH_STENCIL_DESC~~QEAA~UCD3D11_DEFAULT~~~Z", cd3d11_depth_stencil_default, void* self)
{
    const StencilOp keep_always{1 /*KEEP*/, 1, 1, 8 /*ALWAYS*/};
    return put(self, DepthStencil{1, 1 /*ALL*/, 2 /*LESS*/, 0, 0xFF, 0xFF, keep_always, keep_always});
}
NATIVE(void*, "??0CD3D11_SAMPLER_DESC~~QEAA~UCD3D11_DEFAULT~~~Z", cd3d11_sampler_default, void* self)
{
    return put(self, Sampler{0x15 /*MIN_MAG_MIP_LINEAR*/, 3 /*CLAMP*/, 3, 3, 0.f, 1, 1 /*NEVER*/, {1, 1, 1, 1}, -FLT_MAX, FLT_MAX});
}

// ---- built from their arguments ----
NATIVE(void*, "??0CD3D11_RASTERIZER_DESC~~QEAA~W4D3D11_FILL_MODE~~W4D3D11_CULL_MODE~~HHMMHHHH~Z", cd3d11_rasterizer,
       void* self, uint32_t fill_mode, uint32_t cull, int32_t front_ccw, int32_t depth_bias, float clamp, float slope,
       int32_t depth_clip, int32_t scissor, int32_t multisample, int32_t aa_line)
{
    return put(self, Rasterizer{fill_mode, cull, front_ccw, depth_bias, clamp, slope, depth_clip, scissor, multisample, aa_line});
}
NATIVE(void*, "??0CD3D11_DEPTH_STENCIL_DESC~~QEAA~HW4D3D11_DEPTH_WRITE_MASK~~W4D3D11_COMPARISON_FUNC~~HEEW4D3D11_STENCIL_OP~~2212221~Z",
       cd3d11_depth_stencil, void* self, int32_t depth_enable, uint32_t write_mask, uint32_t depth_func,
       int32_t stencil_enable, uint8_t stencil_read, uint8_t stencil_write, uint32_t ff, uint32_t fdf, uint32_t fp,
       uint32_t ffunc, uint32_t bf, uint32_t bdf, uint32_t bp, uint32_t bfunc)
{
    return put(self, DepthStencil{depth_enable, write_mask, depth_func, stencil_enable, stencil_read, stencil_write,
                                  {ff, fdf, fp, ffunc}, {bf, bdf, bp, bfunc}});
}
NATIVE(void*, "??0CD3D11_BOX~~QEAA~JJJJJJ~Z", cd3d11_box, void* self, int32_t left, int32_t top, int32_t front,
       int32_t right, int32_t bottom, int32_t back)
{
    const int32_t box[6] = {left, top, front, right, bottom, back};
    return put(self, box);
}
NATIVE(void*, "??0CD3D11_RECT~~QEAA~JJJJ~Z", cd3d11_rect, void* self, int32_t left, int32_t top, int32_t right, int32_t bottom)
{
    const int32_t rect[4] = {left, top, right, bottom};
    return put(self, rect);
}
NATIVE(void*, "??0CD3D11_VIEWPORT~~QEAA~MMMMMM~Z", cd3d11_viewport, void* self, float x, float y, float w, float h,
       float min_depth, float max_depth)
{
    const float viewport[6] = {x, y, w, h, min_depth, max_depth};
    return put(self, viewport);
}
// Arguments (byteWidth, bindFlags, usage, cpuAccess, misc[, stride]); fields (ByteWidth, Usage, BindFlags, ...).
NATIVE(void*, "??0CD3D11_BUFFER_DESC~~QEAA~IIW4D3D11_USAGE~~III~Z", cd3d11_buffer, void* self, uint32_t width,
       uint32_t bind, uint32_t usage, uint32_t cpu, uint32_t misc, uint32_t stride)
{
    const uint32_t desc[6] = {width, usage, bind, cpu, misc, stride};
    return put(self, desc);
}
NATIVE(void*, "??0CD3D10_BUFFER_DESC~~QEAA~IIW4D3D10_USAGE~~II~Z", cd3d10_buffer, void* self, uint32_t width,
       uint32_t bind, uint32_t usage, uint32_t cpu, uint32_t misc)
{
    const uint32_t desc[5] = {width, usage, bind, cpu, misc};
    return put(self, desc);
}
NATIVE(void*, "??0CD3D11_COUNTER_DESC~~QEAA~W4D3D11_COUNTER~~I~Z", cd3d11_counter, void* self, uint32_t counter, uint32_t misc)
{
    const uint32_t desc[2] = {counter, misc};
    return put(self, desc);
}
NATIVE(void*, "??0CD3D11_QUERY_DESC~~QEAA~W4D3D11_QUERY~~I~Z", cd3d11_query, void* self, uint32_t query, uint32_t misc)
{
    const uint32_t desc[2] = {query, misc};
    return put(self, desc);
}

// ---- destructors: the descriptors own nothing ----
#define DTOR(sym, fn) \
    NATIVE(void, sym, fn, void*) {}
DTOR("??1CD3D11_BLEND_DESC~~QEAA~XZ", cd3d11_blend_dtor)
DTOR("??1CD3D11_BOX~~QEAA~XZ", cd3d11_box_dtor)
DTOR("??1CD3D11_BUFFER_DESC~~QEAA~XZ", cd3d11_buffer_dtor)
DTOR("??1CD3D11_COUNTER_DESC~~QEAA~XZ", cd3d11_counter_dtor)
DTOR("??1CD3D11_DEPTH_STENCIL_DESC~~QEAA~XZ", cd3d11_depth_stencil_dtor)
DTOR("??1CD3D11_DEPTH_STENCIL_VIEW_DESC~~QEAA~XZ", cd3d11_dsv_dtor)
DTOR("??1CD3D11_QUERY_DESC~~QEAA~XZ", cd3d11_query_dtor)
DTOR("??1CD3D11_RASTERIZER_DESC~~QEAA~XZ", cd3d11_rasterizer_dtor)
DTOR("??1CD3D11_RECT~~QEAA~XZ", cd3d11_rect_dtor)
DTOR("??1CD3D11_RENDER_TARGET_VIEW_DESC~~QEAA~XZ", cd3d11_rtv_dtor)
DTOR("??1CD3D11_SAMPLER_DESC~~QEAA~XZ", cd3d11_sampler_dtor)
DTOR("??1CD3D11_SHADER_RESOURCE_VIEW_DESC~~QEAA~XZ", cd3d11_srv_dtor)
DTOR("??1CD3D11_TEXTURE1D_DESC~~QEAA~XZ", cd3d11_tex1d_dtor)
DTOR("??1CD3D11_TEXTURE2D_DESC~~QEAA~XZ", cd3d11_tex2d_dtor)
DTOR("??1CD3D11_TEXTURE3D_DESC~~QEAA~XZ", cd3d11_tex3d_dtor)
DTOR("??1CD3D11_UNORDERED_ACCESS_VIEW_DESC~~QEAA~XZ", cd3d11_uav_dtor)
DTOR("??1CD3D11_VIEWPORT~~QEAA~XZ", cd3d11_viewport_dtor)
DTOR("??1CD3D10_BUFFER_DESC~~QEAA~XZ", cd3d10_buffer_dtor)
DTOR("??1CD3D10_TEXTURE1D_DESC~~QEAA~XZ", cd3d10_tex1d_dtor)
DTOR("??1CD3D10_TEXTURE2D_DESC~~QEAA~XZ", cd3d10_tex2d_dtor)
DTOR("??1CD3D10_TEXTURE3D_DESC~~QEAA~XZ", cd3d10_tex3d_dtor)

// ---- subresource index: MipSlice + ArraySlice * MipLevels, unsigned 32-bit ----
NATIVE(uint32_t, "?D3D11CalcSubresource~~YAIIII~Z", D3D11CalcSubresource, uint32_t mip, uint32_t slice, uint32_t levels)
{
    return mip + slice * levels;
}
NATIVE(uint32_t, "D3D10CalcSubresource", D3D10CalcSubresource, uint32_t mip, uint32_t slice, uint32_t levels)
{
    return mip + slice * levels;
}
