// Stand-in for the named shared memory class of the native texture-sharing libraries (class SpoutSharedMemory):
// POSIX named shared memory that any object or process opens by name, with a lock word in it for writers.
#include "spout_core.h"

#include <atomic>
#include <chrono>
#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <new>
#include <thread>

namespace {

enum CreateResult : int32_t { CREATE_FAILED = 0, CREATE_SUCCESS = 1, ALREADY_EXISTS = 2, ALREADY_CREATED = 3 };

struct Head  // at the start of the named memory; the caller's bytes follow
{
    std::atomic<int> lock;  // 1 while a writer holds it
    int32_t size;           // bytes asked for by the creator
};
const size_t HEAD = 16;
static_assert(sizeof(Head) <= HEAD, "shared memory head");
const unsigned LOCK_TIMEOUT_MS = 100;

struct SM  // fits the 48-byte block
{
    Head* head;
    char* name;  // malloc'd copy
    int32_t lock_count;
    int32_t size;
};
static_assert(sizeof(SM) <= 48, "SpoutSharedMemory block");

SM* state(void* self) { return (SM*)self; }
char* bytes(SM* m) { return m->head ? (char*)m->head + HEAD : nullptr; }

void close_memory(SM* m)
{
    if (m->head && m->lock_count > 0)
        m->head->lock = 0;
    shm_detach(m->head);
    free(m->name);
    *m = SM{};
}

bool attach(SM* m, const char* name, int size, bool create, bool* created)
{
    m->head = (Head*)shm_attach(name, HEAD + (size > 0 ? size : 0), create, created);
    if (!m->head)
        return false;
    m->name = strdup(name);
    return true;
}

}  // namespace

NATIVE(void*, "??0SpoutSharedMemory~~QEAA~XZ", SpoutSharedMemory_ctor, void* self)
{
    new (self) SM{};
    block_live(self);
    return self;
}

NATIVE(void, "??1SpoutSharedMemory~~QEAA~XZ", SpoutSharedMemory_dtor, void* self)
{
    if (block_release(self))
        close_memory(state(self));
}

// Makes the named memory with `size` bytes, or opens it when it exists (ALREADY_EXISTS, grown to `size` if smaller).
NATIVE(int32_t, "?Create~SpoutSharedMemory~~QEAA?AW4SpoutCreateResult~~PEBDH~Z", SpoutSharedMemory_Create,
       void* self, const char* name, int32_t size)
{
    SM* m = state(self);
    if (!name || !*name || size <= 0)
        return CREATE_FAILED;
    if (m->head && strcmp(m->name, name) == 0)
        return ALREADY_CREATED;
    close_memory(m);
    bool created = false;
    if (!attach(m, name, size, true, &created))
        return CREATE_FAILED;
    if (created || m->head->size < size)
        m->head->size = size;
    m->size = m->head->size;
    return created ? CREATE_SUCCESS : ALREADY_EXISTS;
}

// Opens memory that another object or process made; false when nobody made it.
NATIVE(bool, "?Open~SpoutSharedMemory~~QEAA_NPEBD~Z", SpoutSharedMemory_Open, void* self, const char* name)
{
    SM* m = state(self);
    if (!name || !*name)
        return false;
    if (m->head && strcmp(m->name, name) == 0)
        return true;
    close_memory(m);
    if (!attach(m, name, 0, false, nullptr))
        return false;
    m->size = m->head->size;
    return true;
}

NATIVE(void, "?Close~SpoutSharedMemory~~QEAAXXZ", SpoutSharedMemory_Close, void* self)
{
    close_memory(state(self));
}

// Waits (up to LOCK_TIMEOUT_MS) for the lock that serialises writers in every process; nested calls count.
NATIVE(char*, "?Lock~SpoutSharedMemory~~QEAAPEADXZ", SpoutSharedMemory_Lock, void* self)
{
    SM* m = state(self);
    if (!m->head)
        return nullptr;
    if (m->lock_count > 0)
    {
        m->lock_count++;
        return bytes(m);
    }
    auto end = std::chrono::steady_clock::now() + std::chrono::milliseconds(LOCK_TIMEOUT_MS);
    for (;;)
    {
        int expected = 0;
        if (m->head->lock.compare_exchange_strong(expected, 1))
            break;
        if (std::chrono::steady_clock::now() >= end)
            return nullptr;
        std::this_thread::sleep_for(std::chrono::microseconds(500));
    }
    m->lock_count = 1;
    return bytes(m);
}

NATIVE(void, "?Unlock~SpoutSharedMemory~~QEAAXXZ", SpoutSharedMemory_Unlock, void* self)
{
    SM* m = state(self);
    if (m->head && m->lock_count > 0 && --m->lock_count == 0)
        m->head->lock = 0;
}

NATIVE(const char*, "?Name~SpoutSharedMemory~~QEAAPEBDXZ", SpoutSharedMemory_Name, void* self)
{
    return state(self)->name;
}

NATIVE(int32_t, "?Size~SpoutSharedMemory~~QEAAHXZ", SpoutSharedMemory_Size, void* self)
{
    return state(self)->size;
}

NATIVE(void, "?Debug~SpoutSharedMemory~~QEAAXXZ", SpoutSharedMemory_Debug, void* self)
{
    SM* m = state(self);
    if (m->head)
        fprintf(stderr, "SharedMemory \"%s\": %d bytes, lock count %d\n", m->name, m->size, m->lock_count);
    else
        fprintf(stderr, "SharedMemory: not open\n");
}
