// Stand-in for the sender names and memory buffers of the native texture-sharing libraries: the sender list,
// each sender's information and named memory buffers, all in named shared memory (see spout_core.h).
#include "spout_core.h"

#include <algorithm>
#include <cstring>
#include <string>
#include <sched.h>
#include <unistd.h>

namespace
{
const char* const kListName = "senders.list";
const int kCapacity = 256;     // most names the list can hold; SetMaxSenders is clamped to it
const int kDefaultMax = 64;    // the limit while nobody has set one

// The list is removed when its last sender goes; `removed` tells a process that opened it just before then
// to open (or make) the new one instead.
struct List
{
    int lock, removed, max, count;
    char active[256];
    char names[kCapacity][256];
};

// Maps the list (making it when `create`) and holds its lock while alive; `l` is null when there is none.
struct Locked
{
    List* l = nullptr;
    size_t size = 0;
    explicit Locked(bool create)
    {
        for (;;)
        {
            l = (List*)shm_map(kListName, sizeof(List), create, nullptr, &size);
            if (!l)
                return;
            while (__atomic_exchange_n(&l->lock, 1, __ATOMIC_ACQUIRE))
                sched_yield();
            if (!l->removed)
                return;
            __atomic_store_n(&l->lock, 0, __ATOMIC_RELEASE);
            shm_unmap(l, size);
        }
    }
    ~Locked()
    {
        if (!l)
            return;
        __atomic_store_n(&l->lock, 0, __ATOMIC_RELEASE);
        shm_unmap(l, size);
    }
    int max() const { return l->max > 0 ? l->max : kDefaultMax; }
    int find(const char* name) const
    {
        for (int i = 0; i < l->count; i++)
            if (strcmp(l->names[i], name) == 0)
                return i;
        return -1;
    }
};

std::string info_name(const char* name) { return std::string("senders.info.") + name; }
std::string buffer_name(const char* name) { return std::string("membuf.") + name; }

void copy_name(char* dst, const char* src, int maxchars)
{
    if (maxchars <= 0)
        return;
    strncpy(dst, src, maxchars - 1);
    dst[maxchars - 1] = 0;
}

bool valid(const char* name) { return name && *name && strlen(name) < 256; }

bool write_info(const char* name, const SenderInfo& info, bool create)
{
    size_t size = 0;
    void* p = shm_map(info_name(name).c_str(), sizeof(SenderInfo), create, nullptr, &size);
    if (!p)
        return false;
    memcpy(p, &info, std::min(size, sizeof(SenderInfo)));
    shm_unmap(p, size);
    return true;
}

struct BufferHeader
{
    int32_t size, length;  // capacity in bytes, and the bytes last written
};

// Maps a memory buffer whole; null when there is none.
BufferHeader* map_buffer(const char* name, size_t* size)
{
    if (!valid(name))
        return nullptr;
    auto* h = (BufferHeader*)shm_map(buffer_name(name).c_str(), 0, false, nullptr, size);
    if (h && *size < sizeof(BufferHeader) + (size_t)std::max(h->size, 0))
    {
        shm_unmap(h, *size);
        return nullptr;
    }
    return h;
}
}  // namespace

void host_path(char* path, size_t size)
{
    ssize_t n = readlink("/proc/self/exe", path, size - 1);
    path[n > 0 ? n : 0] = 0;
}

bool senders_add(const char* name, const SenderInfo& info)
{
    if (!valid(name))
        return false;
    Locked list(true);
    if (!list.l || list.find(name) >= 0 || list.l->count >= std::min(list.max(), kCapacity))
        return false;
    if (!write_info(name, info, true))
        return false;
    strcpy(list.l->names[list.l->count++], name);
    strcpy(list.l->active, name);  // the newest sender is the active one
    return true;
}

bool senders_update(const char* name, const SenderInfo& info)
{
    if (!valid(name))
        return false;
    Locked list(false);
    return list.l && list.find(name) >= 0 && write_info(name, info, false);
}

void senders_remove(const char* name)
{
    if (!valid(name))
        return;
    Locked list(false);
    int i = list.l ? list.find(name) : -1;
    if (i < 0)
        return;
    List& l = *list.l;
    memmove(l.names[i], l.names[i + 1], (size_t)(l.count - i - 1) * 256);
    l.count--;
    if (strcmp(l.active, name) == 0)
        l.active[0] = 0;
    shm_remove(info_name(name).c_str());
    if (l.count == 0)
    {
        l.removed = 1;
        shm_remove(kListName);
    }
}

bool senders_find(const char* name, SenderInfo* info)
{
    if (!valid(name))
        return false;
    Locked list(false);
    if (!list.l || list.find(name) < 0)
        return false;
    size_t size = 0;
    void* p = shm_map(info_name(name).c_str(), 0, false, nullptr, &size);
    if (!p)
        return false;
    if (info)
    {
        memset(info, 0, sizeof(*info));
        memcpy(info, p, std::min(size, sizeof(SenderInfo)));
    }
    shm_unmap(p, size);
    return true;
}

int senders_count()
{
    Locked list(false);
    return list.l ? list.l->count : 0;
}

bool senders_get(int index, char* name, int maxchars)
{
    Locked list(false);
    if (!list.l || index < 0 || index >= list.l->count || !name)
        return false;
    copy_name(name, list.l->names[index], maxchars);
    return true;
}

// The active sender; when it has gone, the first sender in the list takes its place.
bool senders_get_active(char* name)
{
    Locked list(false);
    if (!list.l || list.l->count == 0)
        return false;
    if (list.find(list.l->active) < 0)
        strcpy(list.l->active, list.l->names[0]);
    if (name)
        strcpy(name, list.l->active);
    return true;
}

bool senders_set_active(const char* name)
{
    if (!valid(name))
        return false;
    Locked list(false);
    if (!list.l || list.find(name) < 0)
        return false;
    strcpy(list.l->active, name);
    return true;
}

int senders_max()
{
    Locked list(false);
    return list.l ? list.max() : kDefaultMax;
}

// Kept in the list, so it lasts while the list does: with no sender left the list goes and the default returns.
void senders_set_max(int max)
{
    Locked list(true);
    if (list.l)
        list.l->max = std::clamp(max, 1, kCapacity);
}

bool membuf_create(const char* name, int size)
{
    if (!valid(name) || size <= 0)
        return false;
    bool created = false;
    size_t mapped = 0;
    auto* h = (BufferHeader*)shm_map(buffer_name(name).c_str(), sizeof(BufferHeader) + size, true, &created, &mapped);
    if (!h)
        return false;
    if (created || h->size < size)  // a new buffer, or one grown to the size asked for
        h->size = size;
    shm_unmap(h, mapped);
    return true;
}

// Writes `length` bytes, or the text up to its end when it is shorter; false when they do not fit.
bool membuf_write(const char* name, const char* data, int length)
{
    size_t mapped = 0;
    BufferHeader* h = map_buffer(name, &mapped);
    if (!h)
        return false;
    int n = data && length > 0 ? (int)strnlen(data, length) : 0;
    bool fits = length <= h->size;
    if (fits)
    {
        if (n)
            memcpy(h + 1, data, n);
        if (n < h->size)
            ((char*)(h + 1))[n] = 0;
        h->length = n;
    }
    shm_unmap(h, mapped);
    return fits;
}

// Copies what was last written, at most `maxlength` bytes, and ends the text with a zero when there is room.
int membuf_read(const char* name, char* data, int maxlength)
{
    size_t mapped = 0;
    BufferHeader* h = map_buffer(name, &mapped);
    if (!h)
        return 0;
    int n = data ? std::clamp(std::min(h->length, h->size), 0, std::max(maxlength, 0)) : 0;
    memcpy(data, h + 1, n);
    if (data && n < maxlength)
        data[n] = 0;
    shm_unmap(h, mapped);
    return n;
}

int membuf_size(const char* name)
{
    size_t mapped = 0;
    BufferHeader* h = map_buffer(name, &mapped);
    if (!h)
        return 0;
    int size = h->size;
    shm_unmap(h, mapped);
    return size;
}

bool membuf_delete(const char* name)
{
    if (!valid(name) || !shm_exists(buffer_name(name).c_str()))
        return false;
    shm_remove(buffer_name(name).c_str());
    return true;
}
