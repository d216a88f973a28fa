// Stand-in for the graphics adapters that the native texture-sharing libraries enumerate: a plain fixed list.
#include "spout_core.h"

#include <cstdio>

static const struct
{
    const char* name;
    const char* output;
} g_adapters[] = {
    {"Stand-in Graphics Adapter", "\\\\.\\DISPLAY1"},
    {"Stand-in Software Adapter", ""},
};
static const int g_count = sizeof g_adapters / sizeof g_adapters[0];

int adapters_count()
{
    return g_count;
}

static bool copy_out(const char* text, char* out, int maxchars)
{
    if (!out || maxchars <= 0)
        return false;
    snprintf(out, (size_t)maxchars, "%s", text);
    return true;
}

bool adapters_name(int index, char* name, int maxchars)
{
    return index >= 0 && index < g_count && copy_out(g_adapters[index].name, name, maxchars);
}

bool adapters_output(int index, char* name, int maxchars)
{
    return index >= 0 && index < g_count && copy_out(g_adapters[index].output, name, maxchars);
}
