// Stand-in for the Direct3D 11 helper of the native texture-sharing libraries (class spoutDirectX): it makes or
// takes a device of the Direct3D 11 stand-in (d3d11.cpp), opens shared textures and picks one of the stand-in
// adapters (adapters.cpp).
#include "spout_core.h"

#include <new>

namespace {

struct DX  // fits the 48-byte block
{
    int32_t adapter;
    void* device;
    void* context;      // the device's immediate context (no reference held)
    bool class_device;  // made here: released by CloseDirectX11 and the destructor
};
static_assert(sizeof(DX) <= 48, "spoutDirectX block");

DX* state(void* self) { return (DX*)self; }

// Any device, ours or one implemented elsewhere, is reached through its vtable as COM code would.
typedef void (*GetImmediateContextFn)(void*, void**);
typedef unsigned (*ReleaseFn)(void*);
typedef void (*FlushFn)(void*);
void** vtable(void* object) { return *(void***)object; }
unsigned com_release(void* object) { return object ? ((ReleaseFn)vtable(object)[2])(object) : 0; }

void* immediate_context(void* device)
{
    void* context = nullptr;
    ((GetImmediateContextFn)vtable(device)[40])(device, &context);
    if (context)
        com_release(context);  // kept without a reference, as the device keeps it alive
    return context;
}

void close_device(DX* dx)
{
    if (dx->class_device && dx->device)
        com_release(dx->device);
    dx->device = dx->context = nullptr;
    dx->class_device = false;
}

}  // namespace

NATIVE(void*, "??0spoutDirectX~~QEAA~XZ", spoutDirectX_ctor, void* self)
{
    new (self) DX{0, nullptr, nullptr, false};
    block_live(self);
    return self;
}

NATIVE(void, "??1spoutDirectX~~QEAA~XZ", spoutDirectX_dtor, void* self)
{
    if (block_release(self))
        close_device(state(self));
}

// Makes a new device on the current adapter; this object keeps it as its own (released by CloseDirectX11).
NATIVE(void*, "?CreateDX11device~spoutDirectX~~QEAAPEAUID3D11Device~~XZ", spoutDirectX_CreateDX11device, void* self)
{
    DX* dx = state(self);
    close_device(dx);
    dx->device = d3d_create_device();
    dx->context = d3d_device_context(dx->device);
    dx->class_device = true;
    return dx->device;
}

// Takes a device from outside (its owner keeps it), or without one makes this object's own.
NATIVE(bool, "?SetDX11Device~spoutDirectX~~QEAA_NPEAUID3D11Device~~~Z", spoutDirectX_SetDX11Device, void* self,
       void* device)
{
    DX* dx = state(self);
    if (!device)
        return false;
    if (device == dx->device)
        return true;
    close_device(dx);
    dx->device = device;
    dx->context = immediate_context(device);
    return true;
}

NATIVE(bool, "?OpenDirectX11~spoutDirectX~~QEAA_NPEAUID3D11Device~~~Z", spoutDirectX_OpenDirectX11, void* self,
       void* device)
{
    DX* dx = state(self);
    if (device)
        return spoutDirectX_SetDX11Device(self, device);
    if (!dx->device)
        spoutDirectX_CreateDX11device(self);
    return dx->device != nullptr;
}

NATIVE(void, "?CloseDirectX11~spoutDirectX~~QEAAXXZ", spoutDirectX_CloseDirectX11, void* self)
{
    close_device(state(self));
}

NATIVE(void*, "?GetDX11Device~spoutDirectX~~QEAAPEAUID3D11Device~~XZ", spoutDirectX_GetDX11Device, void* self)
{
    return state(self)->device;
}

NATIVE(void*, "?GetDX11Context~spoutDirectX~~QEAAPEAUID3D11DeviceContext~~XZ", spoutDirectX_GetDX11Context,
       void* self)
{
    return state(self)->context;
}

// Opens the shared texture of a share handle (a new reference in *texture); false when no texture has it.
NATIVE(bool, "?OpenDX11shareHandle~spoutDirectX~~QEAA_NPEAUID3D11Device~~PEAPEAUID3D11Texture2D~~PEAX~Z",
       spoutDirectX_OpenDX11shareHandle, void*, void* device, void** texture, void* handle)
{
    if (!texture || !handle)
        return false;
    *texture = d3d_open_shared_texture(device, handle);
    return *texture != nullptr;
}

NATIVE(uint32_t, "?ReleaseDX11Texture~spoutDirectX~~QEAAKPEAUID3D11Texture2D~~~Z", spoutDirectX_ReleaseDX11Texture,
       void*, void* texture)
{
    return com_release(texture);
}

NATIVE(uint32_t, "?ReleaseDX11Texture~spoutDirectX~~QEAAKPEAUID3D11Device~~PEAUID3D11Texture2D~~~Z",
       spoutDirectX_ReleaseDX11Texture_device, void*, void*, void* texture)
{
    return com_release(texture);
}

// Releases one reference of a device (this object's own one is then forgotten); returns the references left.
NATIVE(uint32_t, "?ReleaseDX11Device~spoutDirectX~~QEAAKPEAUID3D11Device~~~Z", spoutDirectX_ReleaseDX11Device,
       void* self, void* device)
{
    DX* dx = state(self);
    if (!device)
        return 0;
    if (device == dx->device)
        dx->device = dx->context = nullptr, dx->class_device = false;
    return com_release(device);
}

// The stand-in does its work when asked, so there is nothing to wait for once the context is flushed.
NATIVE(void, "?FlushWait~spoutDirectX~~QEAAXPEAUID3D11Device~~PEAUID3D11DeviceContext~~~Z", spoutDirectX_FlushWait,
       void*, void*, void* context)
{
    if (context)
        ((FlushFn)vtable(context)[111])(context);
}

NATIVE(void, "?Wait~spoutDirectX~~QEAAXPEAUID3D11Device~~PEAUID3D11DeviceContext~~~Z", spoutDirectX_Wait, void*,
       void*, void*)
{
}

NATIVE(int32_t, "?GetNumAdapters~spoutDirectX~~QEAAHXZ", spoutDirectX_GetNumAdapters, void*)
{
    return adapters_count();
}

NATIVE(bool, "?GetAdapterName~spoutDirectX~~QEAA_NHPEADH~Z", spoutDirectX_GetAdapterName, void*, int32_t index,
       char* name, int32_t maxchars)
{
    return adapters_name(index, name, maxchars);
}

// The current adapter's name and its display output.
NATIVE(bool, "?GetAdapterInfo~spoutDirectX~~QEAA_NPEAD0H~Z", spoutDirectX_GetAdapterInfo, void* self, char* render,
       char* display, int32_t maxchars)
{
    int index = state(self)->adapter;
    return adapters_name(index, render, maxchars) && adapters_output(index, display, maxchars);
}

NATIVE(bool, "?SetAdapter~spoutDirectX~~QEAA_NH~Z", spoutDirectX_SetAdapter, void* self, int32_t index)
{
    if (index < 0 || index >= adapters_count())
        return false;
    state(self)->adapter = index;
    return true;
}

NATIVE(int32_t, "?GetAdapter~spoutDirectX~~QEAAHXZ", spoutDirectX_GetAdapter, void* self)
{
    return state(self)->adapter;
}
