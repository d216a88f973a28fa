// Stand-in for the pixel copier of the native texture-sharing libraries (class spoutCopy): copies, flips,
// unpads, resamples and converts RGBA/BGRA/RGB/BGR pixel buffers on the CPU.
#include "spout_core.h"

#include <cstring>
#include <vector>

namespace {

struct Fmt
{
    unsigned bpp;
    int r, g, b, a;  // byte of each channel in a pixel; a = -1 when there is no alpha
};

bool fmt_of(unsigned gl, Fmt* f)
{
    switch (gl)
    {
    case GL_RGBA_: *f = {4, 0, 1, 2, 3}; return true;
    case GL_BGRA_: *f = {4, 2, 1, 0, 3}; return true;
    case GL_RGB_: *f = {3, 0, 1, 2, -1}; return true;
    case GL_BGR_: *f = {3, 2, 1, 0, -1}; return true;
    case GL_LUMINANCE_: *f = {1, 0, 0, 0, -1}; return true;
    }
    return false;
}

// Copies sw x sh source pixels to dw x dh destination pixels (nearest sample when the sizes differ).
// Pitches of 0 mean packed rows.
bool convert(const uint8_t* src, unsigned sw, unsigned sh, unsigned spitch, unsigned sfmt, uint8_t* dst, unsigned dw,
             unsigned dh, unsigned dpitch, unsigned dfmt, bool invert, bool mirror = false, bool swap_rb = false)
{
    Fmt s, d;
    if (!src || !dst || !fmt_of(sfmt, &s) || !fmt_of(dfmt, &d))
        return false;
    if ((sfmt == GL_LUMINANCE_) != (dfmt == GL_LUMINANCE_))
        return false;
    if (!spitch)
        spitch = sw * s.bpp;
    if (!dpitch)
        dpitch = dw * d.bpp;
    if (!sw || !sh || !dw || !dh)
        return true;
    std::vector<uint8_t> copy;
    size_t slen = (size_t)spitch * (sh - 1) + (size_t)sw * s.bpp, dlen = (size_t)dpitch * (dh - 1) + (size_t)dw * d.bpp;
    if (src < dst + dlen && dst < src + slen)  // overlapping buffers: read from a copy of the source
    {
        copy.assign(src, src + slen);
        src = copy.data();
    }
    bool same = sfmt == dfmt && sw == dw && sh == dh && !mirror && !swap_rb;
    if (swap_rb)
        std::swap(d.r, d.b);
    for (unsigned y = 0; y < dh; y++)
    {
        unsigned sy = (unsigned)((uint64_t)y * sh / dh);
        const uint8_t* srow = src + (size_t)spitch * (invert ? sh - 1 - sy : sy);
        uint8_t* drow = dst + (size_t)dpitch * y;
        if (same)
        {
            memcpy(drow, srow, (size_t)dw * d.bpp);
            continue;
        }
        for (unsigned x = 0; x < dw; x++)
        {
            unsigned sx = (unsigned)((uint64_t)x * sw / dw);
            const uint8_t* p = srow + (size_t)(mirror ? sw - 1 - sx : sx) * s.bpp;
            uint8_t* q = drow + (size_t)x * d.bpp;
            if (d.bpp == 1)
            {
                q[0] = p[0];
                continue;
            }
            q[d.r] = p[s.r];
            q[d.g] = p[s.g];
            q[d.b] = p[s.b];
            if (d.a >= 0)
                q[d.a] = s.a >= 0 ? p[s.a] : 255;
        }
    }
    return true;
}

}  // namespace

bool pixels_convert(const uint8_t* src, unsigned src_pitch, unsigned src_format, uint8_t* dst, unsigned dst_pitch,
                    unsigned dst_format, unsigned width, unsigned height, bool invert)
{
    return convert(src, width, height, src_pitch, src_format, dst, width, height, dst_pitch, dst_format, invert);
}

// ---- spoutCopy (a 3-byte block: the SSE2, SSE3 and SSSE3 flags) ----

typedef const void* CV;
typedef const uint8_t* CB;

NATIVE(void*, "??0spoutCopy~~QEAA~XZ", spoutCopy_ctor, void* self)
{
    uint8_t* flags = (uint8_t*)self;
#if defined(__x86_64__) || defined(__i386__)
    flags[0] = __builtin_cpu_supports("sse2");
    flags[1] = __builtin_cpu_supports("sse3");
    flags[2] = __builtin_cpu_supports("ssse3");
#else
    flags[0] = flags[1] = flags[2] = 0;
#endif
    return self;
}

NATIVE(void, "??1spoutCopy~~QEAA~XZ", spoutCopy_dtor, void*) {}

NATIVE(void, "?CopyPixels~spoutCopy~~QEBAXPEBEPEAEIII_N~Z", spoutCopy_CopyPixels, void*, CB src, uint8_t* dst,
       unsigned w, unsigned h, unsigned fmt, BOOL32 invert)
{
    convert(src, w, h, 0, fmt, dst, w, h, 0, fmt, invert);
}

NATIVE(void, "?FlipBuffer~spoutCopy~~QEBAXPEBEPEAEIII~Z", spoutCopy_FlipBuffer, void*, CB src, uint8_t* dst,
       unsigned w, unsigned h, unsigned fmt)
{
    convert(src, w, h, 0, fmt, dst, w, h, 0, fmt, true);
}

NATIVE(void, "?memcpy_sse2~spoutCopy~~QEBAXPEAXPEBX_K~Z", spoutCopy_memcpy_sse2, void*, void* dst, CV src,
       uint64_t size)
{
    if (dst && src)
        memmove(dst, src, size);
}

NATIVE(void, "?RemovePadding~spoutCopy~~QEBAXPEBEPEAEIIII~Z", spoutCopy_RemovePadding, void*, CB src, uint8_t* dst,
       unsigned w, unsigned h, unsigned stride, unsigned fmt)  // stride in pixels
{
    Fmt f;
    if (fmt_of(fmt, &f))
        convert(src, w, h, stride * f.bpp, fmt, dst, w, h, 0, fmt, false);
}

NATIVE(void, "?rgba2rgba~spoutCopy~~QEBAXPEBXPEAXIII_N~Z", spoutCopy_rgba2rgba, void*, CV src, void* dst,
       unsigned w, unsigned h, unsigned spitch, BOOL32 invert)
{
    convert((CB)src, w, h, spitch, GL_RGBA_, (uint8_t*)dst, w, h, 0, GL_RGBA_, invert);
}

NATIVE(void, "?rgba2rgba~spoutCopy~~QEBAXPEBXPEAXIIII_N~Z", spoutCopy_rgba2rgba_pitches, void*, CV src, void* dst,
       unsigned w, unsigned h, unsigned spitch, unsigned dpitch, BOOL32 invert)
{
    convert((CB)src, w, h, spitch, GL_RGBA_, (uint8_t*)dst, w, h, dpitch, GL_RGBA_, invert);
}

NATIVE(void, "?rgba2rgbaResample~spoutCopy~~QEBAXPEBXPEAXIIIII_N~Z", spoutCopy_rgba2rgbaResample, void*, CV src,
       void* dst, unsigned sw, unsigned sh, unsigned spitch, unsigned dw, unsigned dh, BOOL32 invert)
{
    convert((CB)src, sw, sh, spitch, GL_RGBA_, (uint8_t*)dst, dw, dh, 0, GL_RGBA_, invert);
}

NATIVE(void, "?rgba2bgra~spoutCopy~~QEBAXPEBXPEAXII_N~Z", spoutCopy_rgba2bgra, void*, CV src, void* dst, unsigned w,
       unsigned h, BOOL32 invert)
{
    convert((CB)src, w, h, 0, GL_RGBA_, (uint8_t*)dst, w, h, 0, GL_BGRA_, invert);
}

NATIVE(void, "?rgba2bgra~spoutCopy~~QEBAXPEBXPEAXIII_N~Z", spoutCopy_rgba2bgra_pitch, void*, CV src, void* dst,
       unsigned w, unsigned h, unsigned spitch, BOOL32 invert)
{
    convert((CB)src, w, h, spitch, GL_RGBA_, (uint8_t*)dst, w, h, 0, GL_BGRA_, invert);
}

NATIVE(void, "?rgba2bgra~spoutCopy~~QEBAXPEBXPEAXIIII_N~Z", spoutCopy_rgba2bgra_pitches, void*, CV src, void* dst,
       unsigned w, unsigned h, unsigned spitch, unsigned dpitch, BOOL32 invert)
{
    convert((CB)src, w, h, spitch, GL_RGBA_, (uint8_t*)dst, w, h, dpitch, GL_BGRA_, invert);
}

NATIVE(void, "?bgra2rgba~spoutCopy~~QEBAXPEBXPEAXII_N~Z", spoutCopy_bgra2rgba, void*, CV src, void* dst, unsigned w,
       unsigned h, BOOL32 invert)
{
    convert((CB)src, w, h, 0, GL_BGRA_, (uint8_t*)dst, w, h, 0, GL_RGBA_, invert);
}

// 24-bit sources to 32-bit destinations, packed or with a destination pitch.
#define TO32(name, deco, deco_pitch, sfmt, dfmt)                                                                     \
    NATIVE(void, deco, spoutCopy_##name, void*, CV src, void* dst, unsigned w, unsigned h, BOOL32 invert)          \
    {                                                                                                                \
        convert((CB)src, w, h, 0, sfmt, (uint8_t*)dst, w, h, 0, dfmt, invert);                                      \
    }                                                                                                                \
    NATIVE(void, deco_pitch, spoutCopy_##name##_pitch, void*, CV src, void* dst, unsigned w, unsigned h,            \
           unsigned dpitch, BOOL32 invert)                                                                           \
    {                                                                                                                \
        convert((CB)src, w, h, 0, sfmt, (uint8_t*)dst, w, h, dpitch, dfmt, invert);                                 \
    }
TO32(rgb2rgba, "?rgb2rgba~spoutCopy~~QEBAXPEBXPEAXII_N~Z", "?rgb2rgba~spoutCopy~~QEBAXPEBXPEAXIII_N~Z", GL_RGB_, GL_RGBA_)
TO32(bgr2rgba, "?bgr2rgba~spoutCopy~~QEBAXPEBXPEAXII_N~Z", "?bgr2rgba~spoutCopy~~QEBAXPEBXPEAXIII_N~Z", GL_BGR_, GL_RGBA_)
TO32(rgb2bgra, "?rgb2bgra~spoutCopy~~QEBAXPEBXPEAXII_N~Z", "?rgb2bgra~spoutCopy~~QEBAXPEBXPEAXIII_N~Z", GL_RGB_, GL_BGRA_)

NATIVE(void, "?bgr2bgra~spoutCopy~~QEBAXPEBXPEAXII_N~Z", spoutCopy_bgr2bgra, void*, CV src, void* dst, unsigned w,
       unsigned h, BOOL32 invert)
{
    convert((CB)src, w, h, 0, GL_BGR_, (uint8_t*)dst, w, h, 0, GL_BGRA_, invert);
}

NATIVE(void, "?rgba2bgr~spoutCopy~~QEBAXPEBXPEAXII_N~Z", spoutCopy_rgba2bgr, void*, CV src, void* dst, unsigned w,
       unsigned h, BOOL32 invert)
{
    convert((CB)src, w, h, 0, GL_RGBA_, (uint8_t*)dst, w, h, 0, GL_BGR_, invert);
}

NATIVE(void, "?bgra2rgb~spoutCopy~~QEBAXPEBXPEAXII_N~Z", spoutCopy_bgra2rgb, void*, CV src, void* dst, unsigned w,
       unsigned h, BOOL32 invert)
{
    convert((CB)src, w, h, 0, GL_BGRA_, (uint8_t*)dst, w, h, 0, GL_RGB_, invert);
}

NATIVE(void, "?bgra2bgr~spoutCopy~~QEBAXPEBXPEAXII_N~Z", spoutCopy_bgra2bgr, void*, CV src, void* dst, unsigned w,
       unsigned h, BOOL32 invert)
{
    convert((CB)src, w, h, 0, GL_BGRA_, (uint8_t*)dst, w, h, 0, GL_BGR_, invert);
}

NATIVE(void, "?rgba2rgb~spoutCopy~~QEBAXPEBXPEAXIII_N22~Z", spoutCopy_rgba2rgb, void*, CV src, void* dst, unsigned w,
       unsigned h, unsigned spitch, BOOL32 invert, BOOL32 mirror, BOOL32 swap_rb)
{
    convert((CB)src, w, h, spitch, GL_RGBA_, (uint8_t*)dst, w, h, 0, GL_RGB_, invert, mirror, swap_rb);
}

NATIVE(void, "?rgba2rgbResample~spoutCopy~~QEBAXPEBXPEAXIIIII_N22~Z", spoutCopy_rgba2rgbResample, void*, CV src,
       void* dst, unsigned sw, unsigned sh, unsigned spitch, unsigned dw, unsigned dh, BOOL32 invert, BOOL32 mirror,
       BOOL32 swap_rb)
{
    convert((CB)src, sw, sh, spitch, GL_RGBA_, (uint8_t*)dst, dw, dh, 0, GL_RGB_, invert, mirror, swap_rb);
}

NATIVE(void, "?rgba2bgr~spoutCopy~~QEBAXPEBXPEAXIII_N~Z", spoutCopy_rgba2bgr_pitch, void*, CV src, void* dst,
       unsigned w, unsigned h, unsigned spitch, BOOL32 invert)
{
    convert((CB)src, w, h, spitch, GL_RGBA_, (uint8_t*)dst, w, h, 0, GL_BGR_, invert);
}

NATIVE(void, "?rgba2bgrResample~spoutCopy~~QEBAXPEBXPEAXIIIII_N~Z", spoutCopy_rgba2bgrResample, void*, CV src,
       void* dst, unsigned sw, unsigned sh, unsigned spitch, unsigned dw, unsigned dh, BOOL32 invert)
{
    convert((CB)src, sw, sh, spitch, GL_RGBA_, (uint8_t*)dst, dw, dh, 0, GL_BGR_, invert);
}
