/*
 * Wraps three native COM interface pointers as managed objects: a persistent property bag, an
 * extended advise sink and a quick-activate interface. Each method calls straight through the
 * object's vtable. A wrapper is built either over an existing native pointer or over a struct
 * copied into newly allocated unmanaged memory, and only the copy is marked as owned and
 * registered in NativeToManagedMap. Every call fetches a typed delegate from __VTables by slot
 * number and passes __Instance as the this pointer, with null managed arguments sent as
 * IntPtr.Zero.
 */
using System;
using System.Runtime.InteropServices;

namespace SpoutDX
{
    public unsafe class IPersistPropertyBag2Internal : global::SpoutDX.IPersistPropertyBag2, global::System.IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory exactly the size of the native struct and bitwise-copies the
        /// value into it, so the wrapper gets a stable address that outlives the by-value argument.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.IPersistPropertyBag2.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IPersistPropertyBag2.__Internal));
            *(global::SpoutDX.IPersistPropertyBag2.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        internal IPersistPropertyBag2Internal(global::SpoutDX.IPersistPropertyBag2.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // This instance owns the copied memory. The finalizer passes this flag so the memory is
            // freed only for copies made here, not for borrowed pointers.
            __ownsNativeInstance = true;
            // Registers the new address so that later lookups of the same native pointer return
            // this wrapper rather than a second one.
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Wraps an existing native pointer without copying it; __ownsNativeInstance stays unset,
        /// so the finalizer will not destroy memory this wrapper did not allocate.
        /// </summary>
        internal IPersistPropertyBag2Internal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }
        
        ~IPersistPropertyBag2Internal()
        {
            // Takes the finalizer side of the dispose pattern by passing disposing: false.
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public override int Save(global::SpoutDX.IPropertyBag2 pPropBag, int fClearDirty, int fSaveAllProperties)
        {
            // Slot 6 follows COM order: IUnknown takes slots 0 to 2, then come GetClassID,
            // InitNew, Load and Save. AddRef and Release below use slots 1 and 2 the same way.
            var __delegate = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr_int_int>(0, 6, 0);
            // A null bag reaches native code as IntPtr.Zero instead of throwing, the integer flags
            // pass through unchanged, and the raw HRESULT is returned without being checked.
            var __ret = __delegate(__Instance, pPropBag == null ? global::System.IntPtr.Zero : pPropBag.__Instance, fClearDirty, fSaveAllProperties);
            return __ret;
        }
        
        public new virtual uint AddRef()
        {
            var __delegate = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 1, 0);
            var __ret = __delegate(__Instance);
            return __ret;
        }
        
        public new virtual uint Release()
        {
            var __delegate = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 2, 0);
            var __ret = __delegate(__Instance);
            return __ret;
        }
        
        /// <summary>
        /// Each read of this property makes a new native InitNew call in slot 4, so reading it
        /// twice initializes twice; the value is the returned HRESULT.
        /// </summary>
        public override int InitNew
        {
            get
            {
                var __delegate = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr>(0, 4, 0);
                var __ret = __delegate(__Instance);
                return __ret;
            }
        }
        
        public override int IsDirty
        {
            get
            {
                // Slot 7 is IsDirty, and the HRESULT itself is the answer: S_OK (0) means changed
                // and S_FALSE (1) means clean, so callers must compare the number rather than
                // treat it as a bool.
                var __delegate = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr>(0, 7, 0);
                var __ret = __delegate(__Instance);
                return __ret;
            }
        }
    }
    public unsafe class IAdviseSinkExInternal : global::SpoutDX.IAdviseSinkEx, global::System.IDisposable
    {
        private static void* __CopyValue(global::SpoutDX.IAdviseSinkEx.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IAdviseSinkEx.__Internal));
            *(global::SpoutDX.IAdviseSinkEx.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        internal IAdviseSinkExInternal(global::SpoutDX.IAdviseSinkEx.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // The same ownership rule applies here: only copies made through __CopyValue are
            // freed on finalization.
            __ownsNativeInstance = true;
            // The ownership flag is set before registration, so any wrapper found through the map
            // already reports that it owns its copy.
            NativeToManagedMap[__Instance] = this;
        }
        
        internal IAdviseSinkExInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }
        
        ~IAdviseSinkExInternal()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public override void OnViewStatusChange(uint dwViewStatus)
        {
            // Slot 8 is the first slot past the five IAdviseSink methods, which is where the
            // extended interface adds OnViewStatusChange.
            var __delegate = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr_uint>(0, 8, 0);
            __delegate(__Instance, dwViewStatus);
        }
        
        public virtual void OnViewChange(uint dwAspect, int lindex)
        {
            // Slot 4 is OnViewChange; slots 3 and 5, between IUnknown and OnSave, are not wrapped
            // in this class.
            var __delegate = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr_uint_int>(0, 4, 0);
            __delegate(__Instance, dwAspect, lindex);
        }
        
        public virtual void OnSave()
        {
            // Slots 6 and 7 are OnSave and OnClose; neither returns a value, so any failure on the
            // native side is not reported back.
            var __delegate = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr>(0, 6, 0);
            __delegate(__Instance);
        }
        
        public virtual void OnClose()
        {
            var __delegate = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Action___IntPtr>(0, 7, 0);
            __delegate(__Instance);
        }
        
        public new virtual uint AddRef()
        {
            var __delegate = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 1, 0);
            var __ret = __delegate(__Instance);
            return __ret;
        }
        
        public new virtual uint Release()
        {
            var __delegate = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 2, 0);
            var __ret = __delegate(__Instance);
            return __ret;
        }
    }
    public unsafe class IQuickActivateInternal : global::SpoutDX.IQuickActivate, global::System.IDisposable
    {
        private static void* __CopyValue(global::SpoutDX.IQuickActivate.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.IQuickActivate.__Internal));
            *(global::SpoutDX.IQuickActivate.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        internal IQuickActivateInternal(global::SpoutDX.IQuickActivate.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        internal IQuickActivateInternal(void* native, bool skipVTables = false)
            : base(native, false)
        {
        }
        
        ~IQuickActivateInternal()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }
        
        public override int QuickActivate(global::SpoutDX.TagQACONTAINER pQaContainer, global::SpoutDX.TagQACONTROL pQaControl)
        {
            // Slot 3 is the only method after IUnknown. Both structures are passed by their native
            // addresses, or IntPtr.Zero when null, so native code works on the same memory the
            // managed wrappers hold.
            var __delegate = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_int___IntPtr___IntPtr___IntPtr>(0, 3, 0);
            var __ret = __delegate(__Instance, pQaContainer == null ? global::System.IntPtr.Zero : pQaContainer.__Instance, pQaControl == null ? global::System.IntPtr.Zero : pQaControl.__Instance);
            // The HRESULT is returned as is; a negative value signals failure and is not turned
            // into an exception.
            return __ret;
        }
        
        public new virtual uint AddRef()
        {
            var __delegate = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 1, 0);
            var __ret = __delegate(__Instance);
            return __ret;
        }
        
        public new virtual uint Release()
        {
            var __delegate = __VTables.GetMethodDelegate<global::SpoutDX.Delegates.Func_uint___IntPtr>(0, 2, 0);
            var __ret = __delegate(__Instance);
            return __ret;
        }
    }
}
