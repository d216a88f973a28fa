// Stand-in for the ocidl proxy/stub and BSTR wire-marshalling functions of the native library (libSpoutDX):
// the proxies and stubs call the method on the object through its vtable, as an in-process proxy does.
#include "spout_core.h"

#include <cstdlib>
#include <cstring>

static const int32_t E_POINTER_ = (int32_t)0x80004003;

// Calls vtable slot `slot` of the COM object `self`.
template <typename R, typename... A>
static R vcall(void* self, int slot, A... args)
{
    using Fn = R (*)(void*, A...);
    return reinterpret_cast<Fn>((*reinterpret_cast<void***>(self))[slot])(self, args...);
}

// Slots: IPersistMemory 5 Load(void*, ULONG), 6 Save(void*, BOOL, ULONG); IAdviseSinkEx 8 OnViewStatusChange(DWORD);
// IQuickActivate 3 QuickActivate(QACONTAINER*, QACONTROL*).
static int32_t persist_load(void* self, void* mem, uint32_t size)
{
    return self ? vcall<int32_t>(self, 5, mem, size) : E_POINTER_;
}
static int32_t persist_save(void* self, void* mem, BOOL32 clear_dirty, uint32_t size)
{
    return self ? vcall<int32_t>(self, 6, mem, clear_dirty, size) : E_POINTER_;
}
static int32_t view_status_change(void* self, uint32_t status)
{
    if (!self) return E_POINTER_;
    vcall<void>(self, 8, status);
    return 0;
}
static int32_t quick_activate(void* self, void* container, void* control)
{
    return self ? vcall<int32_t>(self, 3, container, control) : E_POINTER_;
}

NATIVE(int32_t, "IPersistMemory_Load_Proxy", IPersistMemory_Load_Proxy, void* self, void* mem, uint32_t size) { return persist_load(self, mem, size); }
NATIVE(int32_t, "IPersistMemory_Load_Stub", IPersistMemory_Load_Stub, void* self, uint8_t* mem, uint32_t size) { return persist_load(self, mem, size); }
NATIVE(int32_t, "IPersistMemory_RemoteLoad_Proxy", IPersistMemory_RemoteLoad_Proxy, void* self, uint8_t* mem, uint32_t size) { return persist_load(self, mem, size); }
NATIVE(int32_t, "IPersistMemory_Save_Proxy", IPersistMemory_Save_Proxy, void* self, void* mem, BOOL32 clear, uint32_t size) { return persist_save(self, mem, clear, size); }
NATIVE(int32_t, "IPersistMemory_Save_Stub", IPersistMemory_Save_Stub, void* self, uint8_t* mem, BOOL32 clear, uint32_t size) { return persist_save(self, mem, clear, size); }
NATIVE(int32_t, "IPersistMemory_RemoteSave_Proxy", IPersistMemory_RemoteSave_Proxy, void* self, uint8_t* mem, BOOL32 clear, uint32_t size) { return persist_save(self, mem, clear, size); }
NATIVE(void, "IAdviseSinkEx_OnViewStatusChange_Proxy", IAdviseSinkEx_OnViewStatusChange_Proxy, void* self, uint32_t status) { view_status_change(self, status); }
NATIVE(int32_t, "IAdviseSinkEx_OnViewStatusChange_Stub", IAdviseSinkEx_OnViewStatusChange_Stub, void* self, uint32_t status) { return view_status_change(self, status); }
NATIVE(int32_t, "IAdviseSinkEx_RemoteOnViewStatusChange_Proxy", IAdviseSinkEx_RemoteOnViewStatusChange_Proxy, void* self, uint32_t status) { return view_status_change(self, status); }
NATIVE(int32_t, "IQuickActivate_QuickActivate_Proxy", IQuickActivate_QuickActivate_Proxy, void* self, void* container, void* control) { return quick_activate(self, container, control); }
NATIVE(int32_t, "IQuickActivate_QuickActivate_Stub", IQuickActivate_QuickActivate_Stub, void* self, void* container, void* control) { return quick_activate(self, container, control); }
NATIVE(int32_t, "IQuickActivate_RemoteQuickActivate_Proxy", IQuickActivate_RemoteQuickActivate_Proxy, void* self, void* container, void* control) { return quick_activate(self, container, control); }

// ---- BSTR ----
// A BSTR points at UTF-16 characters that end with a NUL; the 4 bytes before them hold the length in bytes.
// The block starts 8 bytes before the characters, as the .NET runtime lays out its BSTRs here, so that
// either side can free the other's strings.
static char16_t* bstr_alloc(const uint8_t* chars, uint32_t bytes)
{
    auto* block = static_cast<uint8_t*>(malloc(8 + size_t(bytes) + 2));
    memcpy(block + 4, &bytes, 4);
    memcpy(block + 8, chars, bytes);
    block[8 + bytes] = block[9 + bytes] = 0;
    return reinterpret_cast<char16_t*>(block + 8);
}
static void bstr_free(char16_t* bstr)
{
    if (bstr) free(reinterpret_cast<uint8_t*>(bstr) - 8);
}
static uint32_t bstr_bytes(const char16_t* bstr)
{
    uint32_t bytes;
    memcpy(&bytes, reinterpret_cast<const uint8_t*>(bstr) - 4, 4);
    return bytes;
}

// Wire form: at a 4-byte boundary, the byte length (0xFFFFFFFF for a null BSTR), then the characters
// without their NUL. The size function aligns the offset it is given; marshal and unmarshal align the buffer
// address, so the two agree for a buffer that starts 4-aligned, as wire buffers do.
static const uint32_t NULL_BSTR = 0xFFFFFFFFu;
static uintptr_t align4(uintptr_t v) { return (v + 3) & ~uintptr_t(3); }

static uint32_t bstr_size(uint32_t start, char16_t** bstr)
{
    return uint32_t(align4(start)) + 4 + (*bstr ? bstr_bytes(*bstr) : 0);
}
static uint8_t* bstr_marshal(uint8_t* buffer, char16_t** bstr)
{
    buffer = reinterpret_cast<uint8_t*>(align4(reinterpret_cast<uintptr_t>(buffer)));
    uint32_t bytes = *bstr ? bstr_bytes(*bstr) : NULL_BSTR;
    memcpy(buffer, &bytes, 4);
    buffer += 4;
    if (!*bstr) return buffer;
    memcpy(buffer, *bstr, bytes);
    return buffer + bytes;
}
// Replaces the BSTR in *bstr (freeing the one there) with the one read from the buffer.
static uint8_t* bstr_unmarshal(uint8_t* buffer, char16_t** bstr)
{
    buffer = reinterpret_cast<uint8_t*>(align4(reinterpret_cast<uintptr_t>(buffer)));
    uint32_t bytes;
    memcpy(&bytes, buffer, 4);
    buffer += 4;
    bstr_free(*bstr);
    *bstr = nullptr;
    if (bytes == NULL_BSTR) return buffer;
    *bstr = bstr_alloc(buffer, bytes);
    return buffer + bytes;
}
static void bstr_user_free(char16_t** bstr)
{
    bstr_free(*bstr);
    *bstr = nullptr;
}

// The flags (marshalling context) do not change the wire form here; the 64-bit forms use the same one.
NATIVE(uint32_t, "BSTR_UserSize", BSTR_UserSize, uint32_t*, uint32_t start, char16_t** bstr) { return bstr_size(start, bstr); }
NATIVE(uint8_t*, "BSTR_UserMarshal", BSTR_UserMarshal, uint32_t*, uint8_t* buffer, char16_t** bstr) { return bstr_marshal(buffer, bstr); }
NATIVE(uint8_t*, "BSTR_UserUnmarshal", BSTR_UserUnmarshal, uint32_t*, uint8_t* buffer, char16_t** bstr) { return bstr_unmarshal(buffer, bstr); }
NATIVE(void, "BSTR_UserFree", BSTR_UserFree, uint32_t*, char16_t** bstr) { bstr_user_free(bstr); }
NATIVE(uint32_t, "BSTR_UserSize64", BSTR_UserSize64, uint32_t*, uint32_t start, char16_t** bstr) { return bstr_size(start, bstr); }
NATIVE(uint8_t*, "BSTR_UserMarshal64", BSTR_UserMarshal64, uint32_t*, uint8_t* buffer, char16_t** bstr) { return bstr_marshal(buffer, bstr); }
NATIVE(uint8_t*, "BSTR_UserUnmarshal64", BSTR_UserUnmarshal64, uint32_t*, uint8_t* buffer, char16_t** bstr) { return bstr_unmarshal(buffer, bstr); }
NATIVE(void, "BSTR_UserFree64", BSTR_UserFree64, uint32_t*, char16_t** bstr) { bstr_user_free(bstr); }
