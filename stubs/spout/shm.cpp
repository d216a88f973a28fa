// Stand-in for the named shared memory of the native texture-sharing libraries: POSIX shared memory objects
// (shm_open/mmap), named "/sx." followed by the caller's name with unsafe characters written as %XX.
#include "spout_core.h"

#include <cctype>
#include <fcntl.h>
#include <string>
#include <sys/mman.h>
#include <sys/stat.h>
#include <unistd.h>

static std::string posix_name(const char* name)
{
    static const char hex[] = "0123456789ABCDEF";
    std::string out = "/sx.";
    for (const unsigned char* p = (const unsigned char*)(name ? name : ""); *p; p++)
    {
        if (isalnum(*p) || *p == '_' || *p == '-' || *p == '.')
            out += (char)*p;
        else
        {
            out += '%';
            out += hex[*p >> 4];
            out += hex[*p & 15];
        }
    }
    if (out.size() > 240)  // NAME_MAX: keep a prefix and a hash of the whole name
    {
        uint64_t h = 1469598103934665603ull;
        for (char c : out)
            h = (h ^ (unsigned char)c) * 1099511628211ull;
        out.resize(220);
        for (int i = 0; i < 16; i++)
            out += hex[(h >> (i * 4)) & 15];
    }
    return out;
}

void* shm_map(const char* name, size_t size, bool create, bool* created, size_t* mapped_size)
{
    if (created)
        *created = false;
    std::string pname = posix_name(name);
    bool made = false;
    int fd = -1;
    if (create)
    {
        fd = shm_open(pname.c_str(), O_RDWR | O_CREAT | O_EXCL, 0600);
        made = fd >= 0;
    }
    if (fd < 0)
        fd = shm_open(pname.c_str(), O_RDWR, 0600);
    if (fd < 0)
        return nullptr;
    struct stat st;
    if (fstat(fd, &st) != 0)
    {
        close(fd);
        return nullptr;
    }
    size_t have = (size_t)st.st_size;
    if (create && have < size)  // a new object, or one made smaller: grow it (new bytes are zero)
    {
        if (ftruncate(fd, (off_t)size) != 0)
        {
            close(fd);
            if (made)
                shm_unlink(pname.c_str());
            return nullptr;
        }
        have = size;
    }
    if (have == 0)
    {
        close(fd);
        return nullptr;
    }
    void* data = mmap(nullptr, have, PROT_READ | PROT_WRITE, MAP_SHARED, fd, 0);
    close(fd);
    if (data == MAP_FAILED)
    {
        if (made)
            shm_unlink(pname.c_str());
        return nullptr;
    }
    if (created)
        *created = made;
    if (mapped_size)
        *mapped_size = have;
    return data;
}

void shm_unmap(void* data, size_t size)
{
    if (data && size)
        munmap(data, size);
}

void shm_remove(const char* name)
{
    shm_unlink(posix_name(name).c_str());
}

bool shm_exists(const char* name)
{
    int fd = shm_open(posix_name(name).c_str(), O_RDONLY, 0);
    if (fd < 0)
        return false;
    close(fd);
    return true;
}

// ---- counted shared memory: a 256-byte head (users, POSIX name) before the caller's bytes ----
#include <atomic>
#include <cstring>
#include <mutex>
#include <unordered_map>

namespace {
struct Head
{
    std::atomic<int> users;
    char name[252];
};
const size_t HEAD = 256;
static_assert(sizeof(Head) <= HEAD, "counted shared memory head");
std::mutex g_lock;
std::unordered_map<void*, size_t> g_mapped;  // caller's pointer -> bytes mapped in this process
}  // namespace

void* shm_attach(const char* name, size_t size, bool create, bool* created, size_t* mapped_size)
{
    size_t mapped = 0;
    bool made = false;
    Head* head = (Head*)shm_map(name, create ? HEAD + size : 0, create, &made, &mapped);
    if (created)
        *created = made;
    if (!head)
        return nullptr;
    if (mapped <= HEAD)
    {
        shm_unmap(head, mapped);
        return nullptr;
    }
    head->users++;
    std::string pname = posix_name(name);
    strncpy(head->name, pname.c_str(), sizeof head->name - 1);
    void* data = (char*)head + HEAD;
    if (mapped_size)
        *mapped_size = mapped - HEAD;
    std::lock_guard<std::mutex> hold(g_lock);
    g_mapped[data] = mapped;
    return data;
}

void shm_detach(void* data)
{
    if (!data)
        return;
    size_t mapped;
    {
        std::lock_guard<std::mutex> hold(g_lock);
        auto it = g_mapped.find(data);
        if (it == g_mapped.end())
            return;
        mapped = it->second;
        g_mapped.erase(it);
    }
    Head* head = (Head*)((char*)data - HEAD);
    if (--head->users <= 0)
    {
        char pname[sizeof head->name];
        memcpy(pname, head->name, sizeof pname);
        pname[sizeof pname - 1] = 0;
        shm_unlink(pname);
    }
    shm_unmap(head, mapped);
}
