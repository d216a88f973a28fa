// Stand-in for the frame counter of the native texture-sharing libraries (class spoutFrameCount, and the counter
// that the sender and receiver classes embed): frame number and fps of a sender, in named shared memory under the
// sender's name; frame sync and an access lock, also in named shared memory, so that they work across processes.
#include "spout_core.h"

#include <atomic>
#include <cstring>
#include <ctime>
#include <new>
#include <string>
#include <thread>

namespace {

struct CounterShm  // "<sender>.framecount"
{
    std::atomic<long> frame;  // 0 until the sender counts its first frame
    std::atomic<double> fps;
};

struct FlagShm  // "<name>.framesync" (set, not yet waited for) and "<name>.access" (held)
{
    std::atomic<int> flag;
};

struct State
{
    bool disabled;           // counting switched off: enable() does nothing
    bool is_new;             // result of the last get_new_frame
    bool access_held;        // this object holds the access lock
    CounterShm* counter;
    FlagShm* sync;
    FlagShm* access;
    long seen;               // sender frame last counted (sender) or seen (receiver)
    double fps;              // sender: smoothed from its frame times
    double last_frame;       // sender: time of its last frame
    double hold_last;        // time of the last hold_fps return
    char sender[256];
    char sync_name[256];
};
static_assert(sizeof(State) <= sizeof(FrameCounter::storage), "FrameCounter storage");

double now()
{
    timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec + ts.tv_nsec * 1e-9;
}

void sleep_for(double seconds)
{
    if (seconds > 0)
        std::this_thread::sleep_for(std::chrono::duration<double>(seconds));
}

void close_counter(State* s)
{
    shm_detach(s->counter);
    s->counter = nullptr;
    s->seen = 0;
    s->fps = s->last_frame = 0;
    s->sender[0] = 0;
}

void close_access(State* s)
{
    if (s->access && s->access_held)
        s->access->flag = 0;
    s->access_held = false;
    shm_detach(s->access);
    s->access = nullptr;
}

// Takes the flag (from 1 to 0 for a sync, from 0 to 1 for a lock), polling until timeout_ms (~0u: no end).
bool take_flag(std::atomic<int>* flag, int from, unsigned timeout_ms)
{
    double end = now() + timeout_ms / 1000.0;
    for (;;)
    {
        int expected = from;
        if (flag->compare_exchange_strong(expected, 1 - from))
            return true;
        if (timeout_ms != ~0u && now() >= end)
            return false;
        sleep_for(0.0005);
    }
}

}  // namespace

#define S ((State*)storage)

void FrameCounter::init()
{
    memset(storage, 0, sizeof storage);
}

void FrameCounter::cleanup()
{
    close_counter(S);
    close_frame_sync();
    close_access(S);
}

void FrameCounter::enable(const char* sender_name)
{
    if (S->disabled || !sender_name || !*sender_name)
        return;
    if (S->counter && strcmp(S->sender, sender_name) == 0)
        return;
    close_counter(S);
    std::string name = std::string(sender_name) + ".framecount";
    S->counter = (CounterShm*)shm_attach(name.c_str(), sizeof(CounterShm), true);
    if (S->counter)
        strncpy(S->sender, sender_name, sizeof S->sender - 1);
}

void FrameCounter::disable()
{
    close_counter(S);
    S->disabled = true;
}

bool FrameCounter::enabled() const
{
    return S->counter != nullptr;
}

void FrameCounter::set_new_frame()
{
    if (!S->counter)
        return;
    double t = now();
    if (S->last_frame > 0 && t > S->last_frame)
    {
        double rate = 1.0 / (t - S->last_frame);
        S->fps = S->fps > 0 ? 0.8 * S->fps + 0.2 * rate : rate;
    }
    S->last_frame = t;
    S->seen = ++S->counter->frame;
    S->counter->fps = S->fps;
}

bool FrameCounter::get_new_frame()
{
    if (!S->counter)  // not counting: every frame is new
        return S->is_new = true;
    long f = S->counter->frame;
    S->is_new = f == 0 || f != S->seen;  // a sender that does not count gives new frames too
    S->seen = f;
    return S->is_new;
}

bool FrameCounter::is_frame_new() const
{
    return S->is_new;
}

long FrameCounter::frame() const
{
    return S->seen;
}

double FrameCounter::fps() const
{
    return S->counter ? S->counter->fps.load() : 0.0;
}

void FrameCounter::hold_fps(int fps)
{
    if (fps <= 0)
        return;
    double t = now();
    if (S->hold_last > 0)
    {
        sleep_for(S->hold_last + 1.0 / fps - t);
        t = now();
    }
    S->hold_last = t;
}

// The sync "<name>.framesync" stays open in this object until close_frame_sync (or another name).
static FlagShm* open_sync(State* s, const char* name)
{
    if (!name || !*name)
        return nullptr;
    if (s->sync && strcmp(s->sync_name, name) == 0)
        return s->sync;
    shm_detach(s->sync);
    std::string shm_name = std::string(name) + ".framesync";
    s->sync = (FlagShm*)shm_attach(shm_name.c_str(), sizeof(FlagShm), true);
    strncpy(s->sync_name, s->sync ? name : "", sizeof s->sync_name - 1);
    return s->sync;
}

void FrameCounter::set_frame_sync(const char* name)
{
    if (FlagShm* sync = open_sync(S, name))
        sync->flag = 1;
}

bool FrameCounter::wait_frame_sync(const char* name, unsigned timeout_ms)
{
    FlagShm* sync = open_sync(S, name);
    return sync && take_flag(&sync->flag, 1, timeout_ms);
}

void FrameCounter::close_frame_sync()
{
    shm_detach(S->sync);
    S->sync = nullptr;
    S->sync_name[0] = 0;
}

// ---- spoutFrameCount: a FrameCounter in its 648-byte block ----

static_assert(sizeof(FrameCounter) <= 648, "spoutFrameCount block");
static FrameCounter* FC(void* self) { return (FrameCounter*)self; }
static State* ST(void* self) { return (State*)FC(self)->storage; }

NATIVE(void*, "??0spoutFrameCount~~QEAA~XZ", spoutFrameCount_ctor, void* self)
{
    new (self) FrameCounter;
    FC(self)->init();
    block_live(self);
    return self;
}

NATIVE(void, "??1spoutFrameCount~~QEAA~XZ", spoutFrameCount_dtor, void* self)
{
    if (block_release(self))
        FC(self)->cleanup();
}

NATIVE(void, "?SetFrameCount~spoutFrameCount~~QEAAX_N~Z", spoutFrameCount_SetFrameCount, void* self, BOOL32 enable)
{
    if (enable)
        ST(self)->disabled = false;
    else
        FC(self)->disable();
}

NATIVE(void, "?EnableFrameCount~spoutFrameCount~~QEAAXPEBD~Z", spoutFrameCount_EnableFrameCount, void* self,
       const char* sender)
{
    FC(self)->enable(sender);
}

NATIVE(void, "?DisableFrameCount~spoutFrameCount~~QEAAXXZ", spoutFrameCount_DisableFrameCount, void* self)
{
    FC(self)->disable();
}

NATIVE(bool, "?IsFrameCountEnabled~spoutFrameCount~~QEAA_NXZ", spoutFrameCount_IsFrameCountEnabled, void* self)
{
    return FC(self)->enabled();
}

NATIVE(void, "?HoldFps~spoutFrameCount~~QEAAXH~Z", spoutFrameCount_HoldFps, void* self, int fps)
{
    FC(self)->hold_fps(fps);
}

NATIVE(void, "?SetNewFrame~spoutFrameCount~~QEAAXXZ", spoutFrameCount_SetNewFrame, void* self)
{
    FC(self)->set_new_frame();
}

NATIVE(bool, "?GetNewFrame~spoutFrameCount~~QEAA_NXZ", spoutFrameCount_GetNewFrame, void* self)
{
    return FC(self)->get_new_frame();
}

NATIVE(bool, "?IsFrameNew~spoutFrameCount~~QEAA_NXZ", spoutFrameCount_IsFrameNew, void* self)
{
    return FC(self)->is_frame_new();
}

NATIVE(double, "?GetSenderFps~spoutFrameCount~~QEAANXZ", spoutFrameCount_GetSenderFps, void* self)
{
    return FC(self)->fps();
}

NATIVE(int32_t, "?GetSenderFrame~spoutFrameCount~~QEAAJXZ", spoutFrameCount_GetSenderFrame, void* self)
{
    return (int32_t)FC(self)->frame();
}

NATIVE(void, "?CleanupFrameCount~spoutFrameCount~~QEAAXXZ", spoutFrameCount_CleanupFrameCount, void* self)
{
    close_counter(ST(self));
}

// The access lock "<sender>.access": CheckAccess takes it (waiting up to 4 frames at 60 fps), AllowAccess gives
// it back. Without one, access is always allowed. Stand-in textures have no keyed mutex, so the texture forms use it.
__attribute__((noinline)) static bool create_access(State* s, const char* name)
{
    if (!name || !*name)
        return false;
    close_access(s);
    std::string shm_name = std::string(name) + ".access";
    s->access = (FlagShm*)shm_attach(shm_name.c_str(), sizeof(FlagShm), true);
    return s->access != nullptr;
}

NATIVE(bool, "?CreateAccessMutex~spoutFrameCount~~QEAA_NPEBD~Z", spoutFrameCount_CreateAccessMutex, void* self,
       const char* name)
{
    return create_access(ST(self), name);
}

NATIVE(void, "?CloseAccessMutex~spoutFrameCount~~QEAAXXZ", spoutFrameCount_CloseAccessMutex, void* self)
{
    close_access(ST(self));
}

NATIVE(bool, "?CheckAccess~spoutFrameCount~~QEAA_NXZ", spoutFrameCount_CheckAccess, void* self)
{
    State* s = ST(self);
    if (!s->access || s->access_held)
        return true;
    return s->access_held = take_flag(&s->access->flag, 0, 67);
}

NATIVE(void, "?AllowAccess~spoutFrameCount~~QEAAXXZ", spoutFrameCount_AllowAccess, void* self)
{
    State* s = ST(self);
    if (s->access && s->access_held)
        s->access->flag = 0;
    s->access_held = false;
}

NATIVE(bool, "?CheckTextureAccess~spoutFrameCount~~QEAA_NPEAUID3D11Texture2D~~~Z",
       spoutFrameCount_CheckTextureAccess, void* self, void*)
{
    return spoutFrameCount_CheckAccess(self);
}

NATIVE(void, "?AllowTextureAccess~spoutFrameCount~~QEAAXPEAUID3D11Texture2D~~~Z",
       spoutFrameCount_AllowTextureAccess, void* self, void*)
{
    spoutFrameCount_AllowAccess(self);
}

NATIVE(void, "?SetFrameSync~spoutFrameCount~~QEAAXPEBD~Z", spoutFrameCount_SetFrameSync, void* self, const char* name)
{
    FC(self)->set_frame_sync(name);
}

NATIVE(bool, "?WaitFrameSync~spoutFrameCount~~QEAA_NPEBDK~Z", spoutFrameCount_WaitFrameSync, void* self,
       const char* name, uint32_t timeout_ms)
{
    return FC(self)->wait_frame_sync(name, timeout_ms);
}

NATIVE(void, "?CloseFrameSync~spoutFrameCount~~QEAAXXZ", spoutFrameCount_CloseFrameSync, void* self)
{
    FC(self)->close_frame_sync();
}
