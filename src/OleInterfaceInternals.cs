/*
 * Wraps native OLE in-place activation, view, undo, pointer-inactive and property-browsing
 * interface pointers in managed classes, each split over several partial declarations. A wrapper
 * either copies a native struct into memory it allocates and then owns, registering itself in
 * NativeToManagedMap under the new address, or wraps an existing pointer without owning it. Every
 * interface method works the same way: it fetches a delegate of the matching signature from
 * __VTables by entry number, calls it with __Instance as the native this pointer, and returns the
 * native int or uint unchanged. Wrapper arguments are reduced to their __Instance pointers, with
 * null becoming IntPtr.Zero, and ref arguments are pinned only for the length of the call.
 */
namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    
    public unsafe partial class IOleInPlaceObjectWindowlessInternal : global::SpoutDX.IOleInPlaceObjectWindowless, IDisposable
    {
        /// <summary>
        /// Copies the struct by value into a block from Marshal.AllocHGlobal that is sized exactly
        /// to IOleInPlaceObjectWindowless.__Internal, so the native data outlives the caller's
        /// copy. Marshal.AllocHGlobal throws OutOfMemoryException on failure rather than returning
        /// zero, so the write that follows does not go through a null pointer.
        /// </summary>
        private static unsafe void* __CopyValue(global::SpoutDX.IOleInPlaceObjectWindowless.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IOleInPlaceObjectWindowless.__Internal));
            *((global::SpoutDX.IOleInPlaceObjectWindowless.__Internal*) ret) = native;
            // ToPointer turns the IntPtr into the void* that the chained constructor passes on to
            // the base.
            return ret.ToPointer();
        }
        
        /// <summary>
        /// Owning constructor. The chained this(...) call runs first, so __Instance already holds
        /// the new block's address before the ownership flag is set and the map entry is written.
        /// </summary>
        internal IOleInPlaceObjectWindowlessInternal(global::SpoutDX.IOleInPlaceObjectWindowless.__Internal native, bool
            skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Set only on this path. The finalizer passes it as callNativeDtor, and the void*
            // constructor leaves it unset.
            __ownsNativeInstance = true;
            // Keyed by the address of the copy, not the caller's struct, because the copy's
            // address is what every later native call receives as its this pointer.
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Non-owning constructor. It wraps a pointer that already exists elsewhere, so whoever
        /// created that memory remains responsible for its lifetime.
        /// </summary>
        internal IOleInPlaceObjectWindowlessInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        /// <summary>
        /// Finalizer path: managed members are not touched, and the memory is freed only when
        /// this wrapper allocated the copy.
        /// </summary>
        ~IOleInPlaceObjectWindowlessInternal()
        {
            Dispose(disposing:false, callNativeDtor: __ownsNativeInstance);
        }
    }

    public unsafe partial class IOleInPlaceObjectWindowlessInternal
    {
        /// <summary>
        /// fixed pins plResult so native code can write its result straight into the caller's
        /// variable. The pin ends when the call returns, so the native side must not keep that
        /// pointer. msg, wParam and lParam are forwarded unchanged through entry 9.
        /// </summary>
        public override int OnWindowMessage(uint msg, ulong wParam, long lParam, ref long plResult)
        {
            fixed (long* __plResult = &plResult)
                return __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_uint_ulong_long_longPtr>(0, 9, 0)(__Instance, msg, wParam, lParam, __plResult);
        }

        /// <summary>
        /// Calls entry 5 with only the this pointer. The int status is returned as it comes, and
        /// the wrapper does not check it or raise an exception for a failure value.
        /// </summary>
        public virtual int InPlaceDeactivate()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 5, 0)(__Instance);
            return __ret;
        }
        
        /// <summary>
        /// Entry 6. It takes only the this pointer, as InPlaceDeactivate does.
        /// </summary>
        public virtual int UIDeactivate()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 6, 0)(__Instance);
            return __ret;
        }
        
        /// <summary>
        /// Entry 8, forwarded the same way with no arguments beyond __Instance.
        /// </summary>
        public virtual int ReactivateAndUndo()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 8, 0)(__Instance);
            return __ret;
        }
        
        /// <summary>
        /// fEnterMode is passed by value as an int, so any nonzero value reaches native code
        /// exactly as given.
        /// </summary>
        public virtual int ContextSensitiveHelp(int fEnterMode)
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_int>(0, 4, 0)(__Instance, fEnterMode);
            return __ret;
        }

        /// <summary>
        /// AddRef and Release use entries 1 and 2, the IUnknown order that COM tables start with.
        /// They change the native object's reference count, which is separate from this wrapper's
        /// __ownsNativeInstance flag.
        /// </summary>
        public virtual uint AddRef()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 1, 0)(__Instance);
            return __ret;
        }

        /// <summary>
        /// The returned count comes straight from native code. A caller that pairs AddRef and
        /// Release must keep the two balanced itself, because the wrapper tracks no count of its
        /// own.
        /// </summary>
        public virtual uint Release()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 2, 0)(__Instance);
            return __ret;
        }
    }

    public unsafe partial class IOleInPlaceSiteExInternal : global::SpoutDX.IOleInPlaceSiteEx, IDisposable
    {
        /// <summary>
        /// Same allocate-and-copy step as the windowless object wrapper, here sized to
        /// IOleInPlaceSiteEx.__Internal.
        /// </summary>
        private static unsafe void* __CopyValue(global::SpoutDX.IOleInPlaceSiteEx.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IOleInPlaceSiteEx.__Internal));
            *((global::SpoutDX.IOleInPlaceSiteEx.__Internal*) ret) = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// As with the other owning constructors, the ownership flag and map entry are written only
        /// after the chained constructor has stored the new address.
        /// </summary>
        internal IOleInPlaceSiteExInternal(global::SpoutDX.IOleInPlaceSiteEx.__Internal native, bool
            skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        internal IOleInPlaceSiteExInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IOleInPlaceSiteExInternal()
        {
            Dispose(disposing:false, callNativeDtor: __ownsNativeInstance);
        }
    }

    public unsafe partial class IOleInPlaceSiteExInternal
    {
        /// <summary>
        /// pfNoRedraw is pinned so the native site can set it during the call, and dwFlags passes
        /// through unchanged. Entry 15 lies past the entries 4 to 13 that this class also wraps.
        /// </summary>
        public override int OnInPlaceActivateEx(ref int pfNoRedraw, uint dwFlags)
        {
            fixed (int* __pfNoRedraw = &pfNoRedraw)
                return __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_intPtr_uint>(0, 15, 0)(__Instance, __pfNoRedraw, dwFlags);
        }

        /// <summary>
        /// Entry 16 takes fNoRedraw by value, unlike OnInPlaceActivateEx, whose flag is written
        /// back through a pointer.
        /// </summary>
        public override int OnInPlaceDeactivateEx(int fNoRedraw)
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_int>(0, 16, 0)(__Instance, fNoRedraw);
            return __ret;
        }

        /// <summary>
        /// Entries 5 to 13 in this class match the same names and entries in
        /// IOleInPlaceSiteWindowlessInternal, so both wrappers read the same slots for the methods
        /// they share.
        /// </summary>
        public virtual int CanInPlaceActivate()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 5, 0)(__Instance);
            return __ret;
        }
        
        public virtual int OnInPlaceActivate()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 6, 0)(__Instance);
            return __ret;
        }
        
        public virtual int OnUIActivate()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 7, 0)(__Instance);
            return __ret;
        }
        
        /// <summary>
        /// fUndoable is forwarded as a raw int through entry 10. No normalisation to 0 or 1 takes
        /// place.
        /// </summary>
        public virtual int OnUIDeactivate(int fUndoable)
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_int>(0, 10, 0)(__Instance, fUndoable);
            return __ret;
        }
        
        public virtual int OnInPlaceDeactivate()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 11, 0)(__Instance);
            return __ret;
        }
        
        public virtual int DiscardUndoState()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 12, 0)(__Instance);
            return __ret;
        }
        
        public virtual int DeactivateAndUndo()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 13, 0)(__Instance);
            return __ret;
        }

        /// <summary>
        /// Although this is a property getter, every read makes a native call through entry 17 and
        /// nothing is cached. Two reads can therefore return different values.
        /// </summary>
        public override int RequestUIActivate
        {
            get {
                var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 17, 0)(__Instance);
                return __ret;
            }
        }

        public virtual int ContextSensitiveHelp(int fEnterMode)
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_int>(0, 4, 0)(__Instance, fEnterMode);
            return __ret;
        }
        
        public virtual uint AddRef()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 1, 0)(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 2, 0)(__Instance);
            return __ret;
        }
    }

    public unsafe partial class IOleInPlaceSiteWindowlessInternal : global::SpoutDX.IOleInPlaceSiteWindowless, IDisposable
    {
        /// <summary>
        /// Allocates and copies the windowless site struct. As with every __CopyValue here, the
        /// size comes from sizeof on the __Internal type.
        /// </summary>
        private static unsafe void* __CopyValue(global::SpoutDX.IOleInPlaceSiteWindowless.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IOleInPlaceSiteWindowless.__Internal));
            *((global::SpoutDX.IOleInPlaceSiteWindowless.__Internal*) ret) = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// Owning constructor for the windowless site wrapper. It registers under the freshly
        /// allocated address just as the other wrappers do.
        /// </summary>
        internal IOleInPlaceSiteWindowlessInternal(global::SpoutDX.IOleInPlaceSiteWindowless.__Internal native, bool
            skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        internal IOleInPlaceSiteWindowlessInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IOleInPlaceSiteWindowlessInternal()
        {
            Dispose(disposing:false, callNativeDtor: __ownsNativeInstance);
        }
    }

    public unsafe partial class IOleInPlaceSiteWindowlessInternal
    {
        /// <summary>
        /// Entries 18 to 22 and 29 extend the table past the entries 15 to 17 that this class also
        /// wraps.
        /// </summary>
        public override int CanWindowlessActivate()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 18, 0)(__Instance);
            return __ret;
        }
        
        /// <summary>
        /// SetCapture calls entry 20, while the Capture getter calls entry 19. The pair are two
        /// separate native calls, not a property backed by one field.
        /// </summary>
        public override int SetCapture(int fCapture)
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_int>(0, 20, 0)(__Instance, fCapture);
            return __ret;
        }

        /// <summary>
        /// Every read calls native entry 19 afresh and returns whatever int it produces, with no
        /// caching.
        /// </summary>
        public override int Capture
        {
            get {
                var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 19, 0)(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// Same split as SetCapture and Capture: entry 22 sets the focus and entry 21, behind the
        /// Focus getter, queries it.
        /// </summary>
        public override int SetFocus(int fFocus)
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_int>(0, 22, 0)(__Instance, fFocus);
            return __ret;
        }

        public override int Focus
        {
            get {
                var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 21, 0)(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// Pins plResult as OnWindowMessage does in the in-place object wrapper, but goes through
        /// entry 29.
        /// </summary>
        public override int OnDefWindowMessage(uint msg, ulong wParam, long lParam, ref long plResult)
        {
            fixed (long* __plResult = &plResult)
                return __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_uint_ulong_long_longPtr>(0, 29, 0)(__Instance, msg, wParam, lParam, __plResult);
        }
    }

    public unsafe partial class IOleInPlaceSiteWindowlessInternal
    {
        /// <summary>
        /// These bodies repeat the IOleInPlaceSiteExInternal ones with the same entries 15 to 17.
        /// This class derives from IOleInPlaceSiteWindowless rather than from that wrapper, so it
        /// declares its own overrides.
        /// </summary>
        public override int OnInPlaceActivateEx(ref int pfNoRedraw, uint dwFlags)
        {
            fixed (int* __pfNoRedraw = &pfNoRedraw)
                return __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_intPtr_uint>(0, 15, 0)(__Instance, __pfNoRedraw, dwFlags);
        }

        public override int OnInPlaceDeactivateEx(int fNoRedraw)
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_int>(0, 16, 0)(__Instance, fNoRedraw);
            return __ret;
        }
        
        /// <summary>
        /// Like the other RequestUIActivate getter, each read is a fresh native call through entry
        /// 17.
        /// </summary>
        public override int RequestUIActivate
        {
            get {
                var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 17, 0)(__Instance);
                return __ret;
            }
        }
    }

    public unsafe partial class IOleInPlaceSiteWindowlessInternal
    {
        /// <summary>
        /// Declared virtual rather than override, so they override no base member. They use entries
        /// 5 to 13, the same as in IOleInPlaceSiteExInternal.
        /// </summary>
        public virtual int CanInPlaceActivate()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 5, 0)(__Instance);
            return __ret;
        }
        
        public virtual int OnInPlaceActivate()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 6, 0)(__Instance);
            return __ret;
        }
        
        public virtual int OnUIActivate()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 7, 0)(__Instance);
            return __ret;
        }
        
        /// <summary>
        /// fUndoable goes to entry 10 as the raw int supplied by the caller.
        /// </summary>
        public virtual int OnUIDeactivate(int fUndoable)
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_int>(0, 10, 0)(__Instance, fUndoable);
            return __ret;
        }
        
        public virtual int OnInPlaceDeactivate()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 11, 0)(__Instance);
            return __ret;
        }
        
        public virtual int DiscardUndoState()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 12, 0)(__Instance);
            return __ret;
        }
        
        public virtual int DeactivateAndUndo()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 13, 0)(__Instance);
            return __ret;
        }
    }

    public unsafe partial class IOleInPlaceSiteWindowlessInternal
    {
        /// <summary>
        /// ContextSensitiveHelp, AddRef and Release use entries 4, 1 and 2 in every wrapper in this
        /// namespace that declares them.
        /// </summary>
        public virtual int ContextSensitiveHelp(int fEnterMode)
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_int>(0, 4, 0)(__Instance, fEnterMode);
            return __ret;
        }

        public virtual uint AddRef()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 1, 0)(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 2, 0)(__Instance);
            return __ret;
        }
    }

    public unsafe partial class IViewObjectExInternal : global::SpoutDX.IViewObjectEx, IDisposable
    {
        /// <summary>
        /// Copies IViewObjectEx.__Internal into owned unmanaged memory, which the owning
        /// constructor then registers.
        /// </summary>
        private static unsafe void* __CopyValue(global::SpoutDX.IViewObjectEx.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IViewObjectEx.__Internal));
            *((global::SpoutDX.IViewObjectEx.__Internal*) ret) = native;
            return ret.ToPointer();
        }
        
        internal IViewObjectExInternal(global::SpoutDX.IViewObjectEx.__Internal native, bool
            skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        internal IViewObjectExInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IViewObjectExInternal()
        {
            Dispose(disposing:false, callNativeDtor: __ownsNativeInstance);
        }
    }

    public unsafe partial class IViewObjectExInternal
    {        
        /// <summary>
        /// Forwards dwFreeze unchanged to entry 6 and returns the native status without looking at
        /// it.
        /// </summary>
        public virtual int Unfreeze(uint dwFreeze)
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_uint>(0, 6, 0)(__Instance, dwFreeze);
            return __ret;
        }

        /// <summary>
        /// pdwStatus is pinned so native code can write the status bits into the caller's variable.
        /// The int return value is the call's own status and is separate from those bits.
        /// </summary>
        public override int GetViewStatus(ref uint pdwStatus)
        {
            fixed (uint* __pdwStatus = &pdwStatus)
                return __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_uintPtr>(0, 11, 0)(__Instance, __pdwStatus);
        }

        public virtual uint AddRef()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 1, 0)(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 2, 0)(__Instance);
            return __ret;
        }
    }

    public unsafe partial class IOleUndoUnitInternal : global::SpoutDX.IOleUndoUnit, IDisposable
    {
        /// <summary>
        /// Copies IOleUndoUnit.__Internal into a block this wrapper will own.
        /// </summary>
        private static unsafe void* __CopyValue(global::SpoutDX.IOleUndoUnit.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IOleUndoUnit.__Internal));
            *((global::SpoutDX.IOleUndoUnit.__Internal*) ret) = native;
            return ret.ToPointer();
        }
        
        internal IOleUndoUnitInternal(global::SpoutDX.IOleUndoUnit.__Internal native, bool
            skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        internal IOleUndoUnitInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IOleUndoUnitInternal()
        {
            Dispose(disposing:false, callNativeDtor: __ownsNativeInstance);
        }
    }

    public unsafe partial class IOleUndoUnitInternal
    {
        /// <summary>
        /// Passes the undo manager's native pointer, or zero when pUndoManager is null.
        /// ReferenceEquals is used so that an overloaded == on the wrapper type cannot change the
        /// outcome of the null test.
        /// </summary>
        public override int Do(global::SpoutDX.IOleUndoManager pUndoManager)
        {
            var __arg0 = ReferenceEquals(pUndoManager, null) ? global::System.IntPtr.Zero : pUndoManager.__Instance;
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr___IntPtr>(0, 3, 0)(__Instance, __arg0);
            return __ret;
        }
        
        /// <summary>
        /// pBstr is handed through untouched. The caller supplies the slot that receives the string
        /// pointer and is responsible for whatever that slot holds afterwards.
        /// </summary>
        public override int GetDescription(global::System.Char** pBstr)
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_charPtrPtr>(0, 4, 0)(__Instance, pBstr);
            return __ret;
        }

        /// <summary>
        /// Entry 6, called with only the this pointer.
        /// </summary>
        public override int OnNextAdd()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 6, 0)(__Instance);
            return __ret;
        }

        public virtual uint AddRef()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 1, 0)(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 2, 0)(__Instance);
            return __ret;
        }
    }

    public unsafe partial class IOleParentUndoUnitInternal : global::SpoutDX.IOleParentUndoUnit, IDisposable
    {
        /// <summary>
        /// Copies IOleParentUndoUnit.__Internal into owned memory, with the same steps as the plain
        /// undo unit wrapper.
        /// </summary>
        private static unsafe void* __CopyValue(global::SpoutDX.IOleParentUndoUnit.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IOleParentUndoUnit.__Internal));
            *((global::SpoutDX.IOleParentUndoUnit.__Internal*) ret) = native;
            return ret.ToPointer();
        }
        
        internal IOleParentUndoUnitInternal(global::SpoutDX.IOleParentUndoUnit.__Internal native, bool
            skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        internal IOleParentUndoUnitInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IOleParentUndoUnitInternal()
        {
            Dispose(disposing:false, callNativeDtor: __ownsNativeInstance);
        }
    }

    public unsafe partial class IOleParentUndoUnitInternal
    {
        /// <summary>
        /// Entries 7 to 11 come after the undo-unit entries 3, 4 and 6 that this class also wraps.
        /// IOleUndoManagerInternal, by contrast, puts its own Open at entry 3, so the two tables do
        /// not line up.
        /// </summary>
        public override int Open(global::SpoutDX.IOleParentUndoUnit pPUU)
        {
            var __arg0 = ReferenceEquals(pPUU, null) ? global::System.IntPtr.Zero : pPUU.__Instance;
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr___IntPtr>(0, 7, 0)(__Instance, __arg0);
            return __ret;
        }
        
        /// <summary>
        /// The parent unit is reduced to its native pointer, null becoming zero, and fCommit is
        /// forwarded as a raw int through entry 8.
        /// </summary>
        public override int Close(global::SpoutDX.IOleParentUndoUnit pPUU, int fCommit)
        {
            var __arg0 = ReferenceEquals(pPUU, null) ? global::System.IntPtr.Zero : pPUU.__Instance;
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr___IntPtr_int>(0, 8, 0)(__Instance, __arg0, fCommit);
            return __ret;
        }
        
        /// <summary>
        /// A null pUU reaches native code as a zero pointer. Whether that is accepted or rejected
        /// is left to the native side.
        /// </summary>
        public override int Add(global::SpoutDX.IOleUndoUnit pUU)
        {
            var __arg0 = ReferenceEquals(pUU, null) ? global::System.IntPtr.Zero : pUU.__Instance;
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr___IntPtr>(0, 9, 0)(__Instance, __arg0);
            return __ret;
        }
        
        /// <summary>
        /// Entry 10 takes the unit to search for, reduced to its native pointer in the same way.
        /// </summary>
        public override int FindUnit(global::SpoutDX.IOleUndoUnit pUU)
        {
            var __arg0 = ReferenceEquals(pUU, null) ? global::System.IntPtr.Zero : pUU.__Instance;
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr___IntPtr>(0, 10, 0)(__Instance, __arg0);
            return __ret;
        }

        /// <summary>
        /// pdwState is pinned only for the call, so the native unit can write its state flags
        /// directly into the caller's variable.
        /// </summary>
        public override int GetParentState(ref uint pdwState)
        {
            fixed (uint* __pdwState = &pdwState)
                return __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_uintPtr>(0, 11, 0)(__Instance, __pdwState);
        }

        /// <summary>
        /// Uses the same entries 3, 4 and 6 that IOleUndoUnitInternal uses for Do, GetDescription
        /// and OnNextAdd.
        /// </summary>
        public override int Do(global::SpoutDX.IOleUndoManager pUndoManager)
        {
            var __arg0 = ReferenceEquals(pUndoManager, null) ? global::System.IntPtr.Zero : pUndoManager.__Instance;
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr___IntPtr>(0, 3, 0)(__Instance, __arg0);
            return __ret;
        }
        
        public override int GetDescription(global::System.Char** pBstr)
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_charPtrPtr>(0, 4, 0)(__Instance, pBstr);
            return __ret;
        }

        public override int OnNextAdd()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 6, 0)(__Instance);
            return __ret;
        }

        public virtual uint AddRef()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 1, 0)(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 2, 0)(__Instance);
            return __ret;
        }
    }

    public unsafe partial class IEnumOleUndoUnitsInternal : global::SpoutDX.IEnumOleUndoUnits, IDisposable
    {
        /// <summary>
        /// Copies IEnumOleUndoUnits.__Internal into owned memory for the enumerator wrapper.
        /// </summary>
        private static unsafe void* __CopyValue(global::SpoutDX.IEnumOleUndoUnits.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IEnumOleUndoUnits.__Internal));
            *((global::SpoutDX.IEnumOleUndoUnits.__Internal*) ret) = native;
            return ret.ToPointer();
        }
        
        internal IEnumOleUndoUnitsInternal(global::SpoutDX.IEnumOleUndoUnits.__Internal native, bool
            skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        internal IEnumOleUndoUnitsInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IEnumOleUndoUnitsInternal()
        {
            Dispose(disposing:false, callNativeDtor: __ownsNativeInstance);
        }
    }

    public unsafe partial class IEnumOleUndoUnitsInternal
    {
        /// <summary>
        /// cElt is passed as the requested count, and pcEltFetched is pinned so native code can
        /// report a count back. The element argument is the address of the local __arg1, which
        /// holds rgElt's native pointer or zero, so native code sees a slot rather than the pointer
        /// itself.
        /// </summary>
        public override int Next(uint cElt, global::SpoutDX.IOleUndoUnit rgElt, ref uint pcEltFetched)
        {
            var __arg1 = ReferenceEquals(rgElt, null) ? global::System.IntPtr.Zero : rgElt.__Instance;
            fixed (uint* __pcEltFetched = &pcEltFetched)
                return __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_uint___IntPtr_uintPtr>(0, 3, 0)(__Instance, cElt, new IntPtr(&__arg1), __pcEltFetched);
        }

        /// <summary>
        /// Forwards the skip count unchanged through entry 4. No range check is made on the managed
        /// side.
        /// </summary>
        public override int Skip(uint cElt)
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_uint>(0, 4, 0)(__Instance, cElt);
            return __ret;
        }
        
        public override int Reset()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr>(0, 5, 0)(__Instance);
            return __ret;
        }
        
        /// <summary>
        /// The native slot expects the address of a pointer, so the address of the local __arg0 is
        /// passed, and the clone the native side writes there is handed back in ppEnum.
        /// </summary>
        public override int Clone(ref global::SpoutDX.IEnumOleUndoUnits ppEnum)
        {
            var __arg0 = ReferenceEquals(ppEnum, null) ? global::System.IntPtr.Zero : ppEnum.__Instance;
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr___IntPtr>(0, 6, 0)(__Instance, new IntPtr(&__arg0));
            // ppEnum is rebuilt from whatever pointer __arg0 holds once the call returns. If
            // native code left the slot alone, that is the pointer it started with, which is the
            // passed-in wrapper's pointer or zero.
            ppEnum = global::SpoutDX.IEnumOleUndoUnits.__GetOrCreateInstance(__arg0, false);
            return __ret;
        }

        public virtual uint AddRef()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 1, 0)(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 2, 0)(__Instance);
            return __ret;
        }
    }

    public unsafe partial class IOleUndoManagerInternal : global::SpoutDX.IOleUndoManager, IDisposable
    {
        /// <summary>
        /// Copies IOleUndoManager.__Internal into memory this wrapper allocates and owns.
        /// </summary>
        private static unsafe void* __CopyValue(global::SpoutDX.IOleUndoManager.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IOleUndoManager.__Internal));
            *((global::SpoutDX.IOleUndoManager.__Internal*) ret) = native;
            return ret.ToPointer();
        }
        
        internal IOleUndoManagerInternal(global::SpoutDX.IOleUndoManager.__Internal native, bool
            skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        internal IOleUndoManagerInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IOleUndoManagerInternal()
        {
            Dispose(disposing:false, callNativeDtor: __ownsNativeInstance);
        }
    }

    public unsafe partial class IOleUndoManagerInternal
    {
        /// <summary>
        /// Entry 3 on the manager's own table, unlike the parent unit's Open at entry 7. A null
        /// pPUU is sent as a zero pointer.
        /// </summary>
        public override int Open(global::SpoutDX.IOleParentUndoUnit pPUU)
        {
            var __arg0 = ReferenceEquals(pPUU, null) ? global::System.IntPtr.Zero : pPUU.__Instance;
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr___IntPtr>(0, 3, 0)(__Instance, __arg0);
            return __ret;
        }
        
        /// <summary>
        /// Takes the parent unit to close and fCommit, and forwards both unchanged through entry 4.
        /// </summary>
        public override int Close(global::SpoutDX.IOleParentUndoUnit pPUU, int fCommit)
        {
            var __arg0 = ReferenceEquals(pPUU, null) ? global::System.IntPtr.Zero : pPUU.__Instance;
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr___IntPtr_int>(0, 4, 0)(__Instance, __arg0, fCommit);
            return __ret;
        }
        
        public override int Add(global::SpoutDX.IOleUndoUnit pUU)
        {
            var __arg0 = ReferenceEquals(pUU, null) ? global::System.IntPtr.Zero : pUU.__Instance;
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr___IntPtr>(0, 5, 0)(__Instance, __arg0);
            return __ret;
        }
        
        /// <summary>
        /// pdwState is pinned so native code can write the open parent's state into the caller's
        /// variable.
        /// </summary>
        public override int GetOpenParentState(ref uint pdwState)
        {
            fixed (uint* __pdwState = &pdwState)
                return __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_uintPtr>(0, 6, 0)(__Instance, __pdwState);
        }
        
        /// <summary>
        /// pUU is reduced to its native pointer, with null becoming zero, and sent to entry 7.
        /// </summary>
        public override int DiscardFrom(global::SpoutDX.IOleUndoUnit pUU)
        {
            var __arg0 = ReferenceEquals(pUU, null) ? global::System.IntPtr.Zero : pUU.__Instance;
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr___IntPtr>(0, 7, 0)(__Instance, __arg0);
            return __ret;
        }
        
        /// <summary>
        /// UndoTo and RedoTo differ only in the entry they call: 8 and 9 respectively.
        /// </summary>
        public override int UndoTo(global::SpoutDX.IOleUndoUnit pUU)
        {
            var __arg0 = ReferenceEquals(pUU, null) ? global::System.IntPtr.Zero : pUU.__Instance;
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr___IntPtr>(0, 8, 0)(__Instance, __arg0);
            return __ret;
        }
        
        public override int RedoTo(global::SpoutDX.IOleUndoUnit pUU)
        {
            var __arg0 = ReferenceEquals(pUU, null) ? global::System.IntPtr.Zero : pUU.__Instance;
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr___IntPtr>(0, 9, 0)(__Instance, __arg0);
            return __ret;
        }
        
        /// <summary>
        /// Pointer-to-pointer slot: the address of the local holding the enumerator's native
        /// pointer is passed, and the enumerator the native side writes there is handed back in
        /// ppEnum.
        /// </summary>
        public override int EnumUndoable(ref global::SpoutDX.IEnumOleUndoUnits ppEnum)
        {
            var __arg0 = ReferenceEquals(ppEnum, null) ? global::System.IntPtr.Zero : ppEnum.__Instance;
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr___IntPtr>(0, 10, 0)(__Instance, new IntPtr(&__arg0));
            ppEnum = global::SpoutDX.IEnumOleUndoUnits.__GetOrCreateInstance(__arg0, false);
            return __ret;
        }
        
        /// <summary>
        /// The same pointer-to-pointer exchange as EnumUndoable, but through entry 11. __arg0 is
        /// seeded from ppEnum, so a non-null ppEnum's native pointer is what sits in the slot when
        /// native code receives its address.
        /// </summary>
        public override int EnumRedoable(ref global::SpoutDX.IEnumOleUndoUnits ppEnum)
        {
            var __arg0 = ReferenceEquals(ppEnum, null) ? global::System.IntPtr.Zero : ppEnum.__Instance;
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr___IntPtr>(0, 11, 0)(__Instance, new IntPtr(&__arg0));
            ppEnum = global::SpoutDX.IEnumOleUndoUnits.__GetOrCreateInstance(__arg0, false);
            return __ret;
        }
        
        /// <summary>
        /// pBstr passes through unchanged, as in GetDescription, with entry 12 for undo and entry
        /// 13 for redo.
        /// </summary>
        public override int GetLastUndoDescription(global::System.Char** pBstr)
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_charPtrPtr>(0, 12, 0)(__Instance, pBstr);
            return __ret;
        }
        
        public override int GetLastRedoDescription(global::System.Char** pBstr)
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_charPtrPtr>(0, 13, 0)(__Instance, pBstr);
            return __ret;
        }
        
        /// <summary>
        /// fEnable is forwarded as a raw int through entry 14.
        /// </summary>
        public override int Enable(int fEnable)
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_int>(0, 14, 0)(__Instance, fEnable);
            return __ret;
        }

        public virtual uint AddRef()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 1, 0)(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 2, 0)(__Instance);
            return __ret;
        }
    }

    public unsafe partial class IPointerInactiveInternal : global::SpoutDX.IPointerInactive, IDisposable
    {
        /// <summary>
        /// Copies IPointerInactive.__Internal into owned memory.
        /// </summary>
        private static unsafe void* __CopyValue(global::SpoutDX.IPointerInactive.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IPointerInactive.__Internal));
            *((global::SpoutDX.IPointerInactive.__Internal*) ret) = native;
            return ret.ToPointer();
        }
        
        internal IPointerInactiveInternal(global::SpoutDX.IPointerInactive.__Internal native, bool
            skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        internal IPointerInactiveInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IPointerInactiveInternal()
        {
            Dispose(disposing:false, callNativeDtor: __ownsNativeInstance);
        }
    }

    public unsafe partial class IPointerInactiveInternal
    {
        /// <summary>
        /// pdwPolicy is pinned so native code can write the policy flags into the caller's
        /// variable. Entry 3 is the first entry after the IUnknown ones.
        /// </summary>
        public override int GetActivationPolicy(ref uint pdwPolicy)
        {
            fixed (uint* __pdwPolicy = &pdwPolicy)
                return __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_uintPtr>(0, 3, 0)(__Instance, __pdwPolicy);
        }

        public virtual uint AddRef()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 1, 0)(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 2, 0)(__Instance);
            return __ret;
        }
    }

    public unsafe partial class IPerPropertyBrowsingInternal : global::SpoutDX.IPerPropertyBrowsing, IDisposable
    {
        /// <summary>
        /// Copies IPerPropertyBrowsing.__Internal into owned memory.
        /// </summary>
        private static unsafe void* __CopyValue(global::SpoutDX.IPerPropertyBrowsing.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IPerPropertyBrowsing.__Internal));
            *((global::SpoutDX.IPerPropertyBrowsing.__Internal*) ret) = native;
            return ret.ToPointer();
        }
        
        internal IPerPropertyBrowsingInternal(global::SpoutDX.IPerPropertyBrowsing.__Internal native, bool
            skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        internal IPerPropertyBrowsingInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IPerPropertyBrowsingInternal()
        {
            Dispose(disposing:false, callNativeDtor: __ownsNativeInstance);
        }
    }

    public unsafe partial class IPerPropertyBrowsingInternal
    {
        /// <summary>
        /// dispID and pBstr are forwarded unchanged through entry 3, so the string pointer lands
        /// wherever pBstr points.
        /// </summary>
        public override int GetDisplayString(int dispID, global::System.Char** pBstr)
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_int_charPtrPtr>(0, 3, 0)(__Instance, dispID, pBstr);
            return __ret;
        }

        /// <summary>
        /// Both output structures are passed as their wrappers' native addresses, so native code
        /// fills them in place rather than returning new objects. Passing null for either sends a
        /// zero pointer.
        /// </summary>
        public override int GetPredefinedStrings(int dispID, global::SpoutDX.TagCALPOLESTR pCaStringsOut, global::SpoutDX.TagCADWORD pCaCookiesOut)
        {
            var __arg1 = ReferenceEquals(pCaStringsOut, null) ? global::System.IntPtr.Zero : pCaStringsOut.__Instance;
            var __arg2 = ReferenceEquals(pCaCookiesOut, null) ? global::System.IntPtr.Zero : pCaCookiesOut.__Instance;
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_int___IntPtr___IntPtr>(0, 5, 0)(__Instance, dispID, __arg1, __arg2);
            return __ret;
        }
        
        public virtual uint AddRef()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 1, 0)(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 2, 0)(__Instance);
            return __ret;
        }
    }

    public unsafe partial class IPropertyBag2Internal : global::SpoutDX.IPropertyBag2, IDisposable
    {
        /// <summary>
        /// Copies IPropertyBag2.__Internal into owned memory.
        /// </summary>
        private static unsafe void* __CopyValue(global::SpoutDX.IPropertyBag2.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IPropertyBag2.__Internal));
            *((global::SpoutDX.IPropertyBag2.__Internal*) ret) = native;
            return ret.ToPointer();
        }
        
        internal IPropertyBag2Internal(global::SpoutDX.IPropertyBag2.__Internal native, bool
            skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        internal IPropertyBag2Internal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }

        ~IPropertyBag2Internal()
        {
            Dispose(disposing:false, callNativeDtor: __ownsNativeInstance);
        }
    }

    public unsafe partial class IPropertyBag2Internal
    {
        /// <summary>
        /// pcProperties is pinned for the length of the call so the native count is written
        /// straight into the caller's variable.
        /// </summary>
        public override int CountProperties(ref uint pcProperties)
        {
            fixed (uint* __pcProperties = &pcProperties)
                return __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_uintPtr>(0, 5, 0)(__Instance, __pcProperties);
        }

        /// <summary>
        /// pPropBag is reduced to its native address so native code can fill the records there, and
        /// pcProperties is pinned for a count written back. iProperty and cProperties are forwarded
        /// unchanged.
        /// </summary>
        public override int GetPropertyInfo(uint iProperty, uint cProperties, global::SpoutDX.TagPROPBAG2 pPropBag,
            ref uint pcProperties)
        {
            var __arg2 = ReferenceEquals(pPropBag, null) ? global::System.IntPtr.Zero : pPropBag.__Instance;
            fixed (uint* __pcProperties = &pcProperties)
                return __VTables.GetMethodDelegate<Delegates.Func_int___IntPtr_uint_uint___IntPtr_uintPtr>(0, 6, 0)(__Instance, iProperty, cProperties, __arg2, __pcProperties);
        }

        /// <summary>
        /// Entries 1 and 2 again, so reference counting on this bag uses the same IUnknown entries
        /// as every other wrapper in the namespace.
        /// </summary>
        public virtual uint AddRef()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 1, 0)(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __ret = __VTables.GetMethodDelegate<Delegates.Func_uint___IntPtr>(0, 2, 0)(__Instance);
            return __ret;
        }
    }
}
