// Stand-in for the native texture-sharing libraries (libSpoutDX, libSpout): which object blocks are live, so
// that the destructor run on a managed byte copy of a block does nothing (see spout_core.h).
#include "spout_core.h"

#include <mutex>
#include <unordered_set>

static std::mutex g_lock;
static std::unordered_set<const void*> g_live;

void block_live(const void* self)
{
    std::lock_guard<std::mutex> hold(g_lock);
    g_live.insert(self);
}

bool block_release(const void* self)
{
    std::lock_guard<std::mutex> hold(g_lock);
    return g_live.erase(self) != 0;
}
