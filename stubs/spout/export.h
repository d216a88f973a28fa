// Stand-in for the native texture-sharing libraries that the binding loads (libSpoutDX, libSpout):
// the one header every stand-in source includes, for naming its exports.
//
// The binding imports MSVC-decorated names such as "??0spoutCopy@@QEAA@XZ". GNU ld reads '@' in a
// symbol name as a version, so each export is labelled with '~' standing for '@', and the build
// (elfnames.cpp) rewrites '~' to '@' in the finished library. Plain C names need no '~'.
#pragma once

#include <cstddef>
#include <cstdint>

#define SPOUT_EXPORT extern "C" __attribute__((visibility("default"), used))

// NATIVE(return type, "decorated~name", local function name, parameters...) { body }
#define NATIVE(ret, sym, fn, ...) \
    SPOUT_EXPORT ret fn(__VA_ARGS__) __asm__("\"" sym "\""); \
    ret fn(__VA_ARGS__)

// An exported data symbol: NATIVE_DATA(type, "decorated~name", local name) = value;
#define NATIVE_DATA(type, sym, name) \
    extern "C" __attribute__((visibility("default"))) type name __asm__("\"" sym "\""); \
    type name

// By-value bool parameters reach native code as 4-byte BOOL; returns are one byte (C++ bool).
typedef int BOOL32;
typedef long HRESULT32;
