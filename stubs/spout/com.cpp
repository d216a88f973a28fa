// Stand-in for the native library's COM/OLE and D3D interface constructors (libSpoutDX): each default and copy
// constructor installs the interface's vtable, whose entries answer E_NOTIMPL until the binding patches its hooks in.
#include "spout_core.h"

// A slot that nothing implements. Callable with any arguments under the SysV ABI: it reads none of them.
static int32_t not_implemented() { return (int32_t)0x80004001; }  // E_NOTIMPL

// One table per interface, as long as the binding's VTableLoader copies (CloneTable length).
template <size_t N>
struct NotImplTable
{
    void* slot[N];
    NotImplTable() { for (auto& s : slot) s = (void*)&not_implemented; }
};

static void* install(void* self, void** table)
{
    *(void***)self = table;
    return self;
}

#define INTERFACE(name, slots)                                                     \
    static NotImplTable<slots> name##_vtable;                                      \
    NATIVE(void*, "??0" #name "~~QEAA~XZ", name##_ctor, void* self)                \
    {                                                                              \
        return install(self, name##_vtable.slot);                                  \
    }

// A copy constructor of an interface (no data members) installs the interface's own table, as C++ does.
#define INTERFACE_COPY(name)                                                       \
    NATIVE(void*, "??0" #name "~~QEAA~AEBU0~~Z", name##_cctor, void* self, const void*) \
    {                                                                              \
        return install(self, name##_vtable.slot);                                  \
    }

INTERFACE(IAdviseSinkEx, 9)
INTERFACE(IClassFactory2, 8)
INTERFACE(IConnectionPoint, 8)
INTERFACE(IConnectionPointContainer, 5)
INTERFACE(ID3DDestructionNotifier, 5)
INTERFACE(ID3DInclude, 2)
INTERFACE(IEnumConnectionPoints, 7)
INTERFACE(IEnumConnections, 7)
INTERFACE(IEnumOleUndoUnits, 7)
INTERFACE(IOleControl, 7)
INTERFACE(IOleControlSite, 10)
INTERFACE(IOleInPlaceObjectWindowless, 11)
INTERFACE(IOleInPlaceSiteEx, 18)
INTERFACE(IOleInPlaceSiteWindowless, 30)
INTERFACE(IOleParentUndoUnit, 12)
INTERFACE(IOleUndoManager, 15)
INTERFACE(IOleUndoUnit, 7)
INTERFACE(IPerPropertyBrowsing, 7)
INTERFACE(IPersistMemory, 9)
INTERFACE(IPersistPropertyBag, 7)
INTERFACE(IPersistPropertyBag2, 8)
INTERFACE(IPersistStreamInit, 9)
INTERFACE(IPicture, 17)
INTERFACE(IPicture2, 17)
INTERFACE(IPointerInactive, 6)
INTERFACE(IPropertyBag2, 8)
INTERFACE(IPropertyNotifySink, 5)
INTERFACE(IPropertyPage, 14)
INTERFACE(IPropertyPage2, 15)
INTERFACE(IPropertyPageSite, 7)
INTERFACE(IProvideMultipleClassInfo, 7)
INTERFACE(IQuickActivate, 6)
INTERFACE(ISpecifyPropertyPages, 4)
INTERFACE(IViewObjectEx, 15)

INTERFACE_COPY(ID3DInclude)
INTERFACE_COPY(IProvideMultipleClassInfo)
