/*
 * Exposes native exports of the SpoutDX library to managed code as static methods and properties
 * of one class. Each public method turns its managed wrapper arguments into raw addresses, using
 * IntPtr.Zero for a null wrapper, pins any ref argument for the length of the call, and forwards
 * everything unchanged to a matching P/Invoke declaration in the nested __Internal struct,
 * returning the native result as-is. The static properties call no export; each reads or writes
 * one pointer-sized slot at an address taken from __Symbols.SpoutDX, so the value lives in native
 * memory shared with the library rather than in a managed field. The methods keep no state of
 * their own, so they can be called in any order, but each call needs the SpoutDX library to be
 * loadable and to export the named entry point.
 */
namespace SpoutDX
{
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using __DllImport = global::System.Runtime.InteropServices.DllImportAttribute;
    using System = global::System;
    
    /// <summary>
    /// Declares only static members, so callers use ocidl.Name directly and never need an instance;
    /// the class is unsafe because several signatures take or return raw pointers such as byte* and
    /// char**, and the properties dereference raw addresses.
    /// </summary>
    public unsafe class ocidl
    {
        /// <summary>
        /// Sends This as its __Instance address and forwards pMem and cbSize untouched; the wrapper
        /// does not relate pMem to cbSize, so keeping the two consistent and the buffer valid for
        /// the whole call is left to the caller.
        /// </summary>
        public static int IPersistMemoryRemoteLoadProxy(IPersistMemory This, byte* pMem, uint cbSize)
        {
            // A null wrapper becomes a null native pointer instead of a NullReferenceException:
            // calling with This = null sends IntPtr.Zero, and whatever the export returns for that
            // comes back as the int result.
            return __Internal.IPersistMemoryRemoteLoadProxy((This == null) ? global::System.IntPtr.Zero : This.__Instance, pMem, cbSize);
        }

        /// <summary>
        /// Same mapping as the remote load wrapper plus fClearDirty, which travels as a plain
        /// 32-bit int with no bool conversion, so the caller supplies the exact native flag value
        /// (for example 0 or 1).
        /// </summary>
        public static int IPersistMemoryRemoteSaveProxy(IPersistMemory This, byte* pMem, int fClearDirty, uint cbSize)
        {
            return __Internal.IPersistMemoryRemoteSaveProxy((This == null) ? global::System.IntPtr.Zero : This.__Instance, pMem, fClearDirty, cbSize);
        }

        /// <summary>
        /// The int result is returned exactly as the export produced it; no value is turned into an
        /// exception, so callers must inspect it themselves.
        /// </summary>
        public static int IAdviseSinkExRemoteOnViewStatusChangeProxy(IAdviseSinkEx This, uint dwViewStatus)
        {
            return __Internal.IAdviseSinkExRemoteOnViewStatusChangeProxy((This == null) ? global::System.IntPtr.Zero : This.__Instance, dwViewStatus);
        }

        /// <summary>
        /// Each of the three wrappers is converted on its own, so any of them may be null and is
        /// then sent as IntPtr.Zero; for example (q, null, ctl) passes q.__Instance, 0 and
        /// ctl.__Instance.
        /// </summary>
        public static int IQuickActivateRemoteQuickActivateProxy(IQuickActivate This, TagQACONTAINER pQaContainer, TagQACONTROL pQaControl)
        {
            // __Instance is read once per argument, in parameter order, before the single native
            // call, so the addresses used are the ones the wrappers held at this moment.
            var __arg0 = (This == null) ? global::System.IntPtr.Zero : This.__Instance;
            var __arg1 = (pQaContainer == null) ? global::System.IntPtr.Zero : pQaContainer.__Instance;
            var __arg2 = (pQaControl == null) ? global::System.IntPtr.Zero : pQaControl.__Instance;
            var __ret = __Internal.IQuickActivateRemoteQuickActivateProxy(__arg0, __arg1, __arg2);
            return __ret;
        }

        /// <summary>
        /// Pins the caller's uint with fixed so the garbage collector cannot move it while native
        /// code holds its address, then passes _1 and _2 unchanged; anything the export writes
        /// through that pointer lands directly in the caller's variable.
        /// </summary>
        public static uint BSTR_UserSize(ref uint _0, uint _1, char** _2)
        {
            // The pin ends when the fixed block closes after the call returns, so the address
            // handed to the export is only valid during this call and must not be kept by native
            // code.
            fixed (uint* __0 = &_0)
            {
                // The uint result is passed back without interpretation or range checks.
                var __ret = __Internal.BSTR_UserSize(__0, _1, _2);
                return __ret;
            }
        }

        /// <summary>
        /// Same pinning pattern as BSTR_UserSize; the returned byte* comes straight from the
        /// export, and the wrapper neither checks it nor frees anything it points to.
        /// </summary>
        public static byte* BSTR_UserMarshal(ref uint _0, byte* _1, char** _2)
        {
            fixed (uint* __0 = &_0)
            {
                var __ret = __Internal.BSTR_UserMarshal(__0, _1, _2);
                return __ret;
            }
        }

        /// <summary>
        /// _1 goes over as a raw byte address and _2 as the address of a char* slot, both
        /// unchanged, so the export can read the caller's buffer and write a new string pointer
        /// into the slot the caller holds.
        /// </summary>
        public static byte* BSTR_UserUnmarshal(ref uint _0, byte* _1, char** _2)
        {
            fixed (uint* __0 = &_0)
            {
                var __ret = __Internal.BSTR_UserUnmarshal(__0, _1, _2);
                return __ret;
            }
        }

        /// <summary>
        /// Returns nothing, so the only effects a caller can see are through the pinned _0 and the
        /// char* slot that _1 points to.
        /// </summary>
        public static void BSTR_UserFree(ref uint _0, char** _1)
        {
            fixed (uint* __0 = &_0)
            {
                __Internal.BSTR_UserFree(__0, _1);
            }
        }

        /// <summary>
        /// Same shape as BSTR_UserSize but bound to its own export, BSTR_UserSize64; the 64 and
        /// non-64 wrappers are not interchangeable here because each reaches a different entry
        /// point.
        /// </summary>
        public static uint BSTR_UserSize64(ref uint _0, uint _1, char** _2)
        {
            fixed (uint* __0 = &_0)
            {
                var __ret = __Internal.BSTR_UserSize64(__0, _1, _2);
                return __ret;
            }
        }

        /// <summary>
        /// Mirrors BSTR_UserMarshal argument for argument, including the pinned _0, but calls the
        /// BSTR_UserMarshal64 export.
        /// </summary>
        public static byte* BSTR_UserMarshal64(ref uint _0, byte* _1, char** _2)
        {
            fixed (uint* __0 = &_0)
            {
                var __ret = __Internal.BSTR_UserMarshal64(__0, _1, _2);
                return __ret;
            }
        }

        /// <summary>
        /// Mirrors BSTR_UserUnmarshal, calling the BSTR_UserUnmarshal64 export; the returned byte*
        /// is passed through untouched.
        /// </summary>
        public static byte* BSTR_UserUnmarshal64(ref uint _0, byte* _1, char** _2)
        {
            fixed (uint* __0 = &_0)
            {
                var __ret = __Internal.BSTR_UserUnmarshal64(__0, _1, _2);
                return __ret;
            }
        }

        /// <summary>
        /// Mirrors BSTR_UserFree for the BSTR_UserFree64 export; the pin on _0 lasts only for the
        /// call.
        /// </summary>
        public static void BSTR_UserFree64(ref uint _0, char** _1)
        {
            fixed (uint* __0 = &_0)
            {
                __Internal.BSTR_UserFree64(__0, _1);
            }
        }

        /// <summary>
        /// Unlike the remote and stub wrappers, pMem is an IntPtr here, so a caller can pass an
        /// address from Marshal.AllocHGlobal or a pinned GCHandle without an unsafe context; either
        /// way it reaches native code as a plain address.
        /// </summary>
        public static int IPersistMemoryLoadProxy(IPersistMemory This, global::System.IntPtr pMem, uint cbSize)
        {
            return __Internal.IPersistMemoryLoadProxy((This == null) ? global::System.IntPtr.Zero : This.__Instance, pMem, cbSize);
        }

        /// <summary>
        /// Takes pMem as byte*, so callers need an unsafe context or a fixed buffer; This is mapped
        /// to __Instance or IntPtr.Zero exactly as in the proxy wrapper.
        /// </summary>
        public static int IPersistMemoryLoadStub(IPersistMemory This, byte* pMem, uint cbSize)
        {
            return __Internal.IPersistMemoryLoadStub((This == null) ? global::System.IntPtr.Zero : This.__Instance, pMem, cbSize);
        }

        /// <summary>
        /// IntPtr counterpart of the save stub; fClearDirty and cbSize pass through unchanged, and
        /// the caller keeps the memory at pMem valid until the call returns.
        /// </summary>
        public static int IPersistMemorySaveProxy(IPersistMemory This, global::System.IntPtr pMem, int fClearDirty, uint cbSize)
        {
            return __Internal.IPersistMemorySaveProxy((This == null) ? global::System.IntPtr.Zero : This.__Instance, pMem, fClearDirty, cbSize);
        }

        /// <summary>
        /// byte* counterpart of the save proxy, bound to the IPersistMemory_Save_Stub export; the
        /// int result comes back unchanged.
        /// </summary>
        public static int IPersistMemorySaveStub(IPersistMemory This, byte* pMem, int fClearDirty, uint cbSize)
        {
            return __Internal.IPersistMemorySaveStub((This == null) ? global::System.IntPtr.Zero : This.__Instance, pMem, fClearDirty, cbSize);
        }

        /// <summary>
        /// The export is declared void, so this wrapper reports no outcome at all, unlike the stub
        /// and remote variants, which return an int.
        /// </summary>
        public static void IAdviseSinkExOnViewStatusChangeProxy(IAdviseSinkEx This, uint dwViewStatus)
        {
            __Internal.IAdviseSinkExOnViewStatusChangeProxy((This == null) ? global::System.IntPtr.Zero : This.__Instance, dwViewStatus);
        }

        /// <summary>
        /// Same arguments as the void proxy, but the export's int result is returned, so success or
        /// failure can be read here.
        /// </summary>
        public static int IAdviseSinkExOnViewStatusChangeStub(IAdviseSinkEx This, uint dwViewStatus)
        {
            return __Internal.IAdviseSinkExOnViewStatusChangeStub((This == null) ? global::System.IntPtr.Zero : This.__Instance, dwViewStatus);
        }

        /// <summary>
        /// Same conversion as the remote quick activate wrapper, but bound to the
        /// IQuickActivate_QuickActivate_Proxy export.
        /// </summary>
        public static int IQuickActivateQuickActivateProxy(IQuickActivate This, TagQACONTAINER pQaContainer, TagQACONTROL pQaControl)
        {
            var __arg0 = (This == null) ? global::System.IntPtr.Zero : This.__Instance;
            var __arg1 = (pQaContainer == null) ? global::System.IntPtr.Zero : pQaContainer.__Instance;
            var __arg2 = (pQaControl == null) ? global::System.IntPtr.Zero : pQaControl.__Instance;
            var __ret = __Internal.IQuickActivateQuickActivateProxy(__arg0, __arg1, __arg2);
            return __ret;
        }

        /// <summary>
        /// Same three-way null-to-zero mapping, sent to the IQuickActivate_QuickActivate_Stub
        /// export, whose int result is returned unchanged.
        /// </summary>
        public static int IQuickActivateQuickActivateStub(IQuickActivate This, TagQACONTAINER pQaContainer, TagQACONTROL pQaControl)
        {
            var __arg0 = (This == null) ? global::System.IntPtr.Zero : This.__Instance;
            var __arg1 = (pQaContainer == null) ? global::System.IntPtr.Zero : pQaContainer.__Instance;
            var __arg2 = (pQaControl == null) ? global::System.IntPtr.Zero : pQaControl.__Instance;
            var __ret = __Internal.IQuickActivateQuickActivateStub(__arg0, __arg1, __arg2);
            return __ret;
        }

        /// <summary>
        /// Getter and setter resolve the same symbol address and treat it as a pointer to one
        /// IntPtr; each get dereferences it anew and each set overwrites it in place, so a value
        /// set here is seen by native code and by every later get, with no managed copy in between.
        /// </summary>
        public static System.IntPtr MIDL_itfOcidl0000_0000V0_0CIfspec
        {
            get
            {
                // Precondition: the symbol address must point at a readable IntPtr-sized location,
                // because it is cast and dereferenced directly.
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0000_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                // Assigning overwrites the slot; the previous pointer is neither returned nor
                // released, so a caller who still needs it must read it first.
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0000_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Bound to a different symbol from the C property above, so setting one leaves the other
        /// unchanged.
        /// </summary>
        public static System.IntPtr MIDL_itfOcidl0000_0000V0_0SIfspec
        {
            get
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0000_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0000_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Same read and write pattern for the _IOleControlTypes_v1_0_c_ifspec symbol; the symbol
        /// name keeps its leading underscore while the property name drops it.
        /// </summary>
        public static System.IntPtr IOleControlTypes_v1_0_c_ifspec
        {
            get
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX._IOleControlTypes_v1_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX._IOleControlTypes_v1_0_c_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Server-side partner of the property above, reading its own
        /// _IOleControlTypes_v1_0_s_ifspec slot.
        /// </summary>
        public static System.IntPtr IOleControlTypes_v1_0_s_ifspec
        {
            get
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX._IOleControlTypes_v1_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX._IOleControlTypes_v1_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Each numbered pair is bound to its own two symbols; the getter and setter of one
        /// property must name the same symbol field, or a value set would not be the one read back.
        /// </summary>
        public static System.IntPtr MIDL_itfOcidl0000_0001V0_0CIfspec
        {
            get
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0001_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0001_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        public static System.IntPtr MIDL_itfOcidl0000_0001V0_0SIfspec
        {
            get
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0001_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0001_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Another C and S pair; the same rule holds: both accessors of a property resolve one
        /// symbol, and the two members of a pair resolve different ones.
        /// </summary>
        public static System.IntPtr MIDL_itfOcidl0000_0005V0_0CIfspec
        {
            get
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0005_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0005_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        public static System.IntPtr MIDL_itfOcidl0000_0005V0_0SIfspec
        {
            get
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0005_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0005_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Reads and writes the 0036 C slot directly in native memory; nothing is cached on the
        /// managed side.
        /// </summary>
        public static System.IntPtr MIDL_itfOcidl0000_0036V0_0CIfspec
        {
            get
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0036_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0036_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        public static System.IntPtr MIDL_itfOcidl0000_0036V0_0SIfspec
        {
            get
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0036_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0036_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// As with every property here, a get made after a native-side write sees the new value,
        /// since the slot is read on each access.
        /// </summary>
        public static System.IntPtr MIDL_itfOcidl0000_0037V0_0CIfspec
        {
            get
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0037_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0037_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        public static System.IntPtr MIDL_itfOcidl0000_0037V0_0SIfspec
        {
            get
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0037_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0037_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Same pattern for the 0038 C slot.
        /// </summary>
        public static System.IntPtr MIDL_itfOcidl0000_0038V0_0CIfspec
        {
            get
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0038_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0038_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        public static System.IntPtr MIDL_itfOcidl0000_0038V0_0SIfspec
        {
            get
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0038_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0038_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Same pattern for the 0039 C slot; its S partner below uses a separate symbol.
        /// </summary>
        public static System.IntPtr MIDL_itfOcidl0000_0039V0_0CIfspec
        {
            get
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0039_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0039_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        public static System.IntPtr MIDL_itfOcidl0000_0039V0_0SIfspec
        {
            get
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0039_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0039_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Same pattern for the 0040 C slot.
        /// </summary>
        public static System.IntPtr MIDL_itfOcidl0000_0040V0_0CIfspec
        {
            get
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0040_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0040_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        public static System.IntPtr MIDL_itfOcidl0000_0040V0_0SIfspec
        {
            get
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0040_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0040_v0_0_s_ifspec;
                *__ptr = value;
            }
        }

        /// <summary>
        /// Same pattern for the 0041 C slot, the last numbered pair.
        /// </summary>
        public static System.IntPtr MIDL_itfOcidl0000_0041V0_0CIfspec
        {
            get
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0041_v0_0_c_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0041_v0_0_c_ifspec;
                *__ptr = value;
            }
        }

        public static System.IntPtr MIDL_itfOcidl0000_0041V0_0SIfspec
        {
            get
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0041_v0_0_s_ifspec;
                return *__ptr;
            }

            set
            {
                var __ptr = (System.IntPtr*)global::SpoutDX.__Symbols.SpoutDX.__MIDL_itf_ocidl_0000_0041_v0_0_s_ifspec;
                *__ptr = value;
            }
        }
        
        /// <summary>
        /// Holds the raw P/Invoke declarations. Each binds by its EntryPoint string, so the managed
        /// name can differ from the export (IPersistMemoryLoadProxy binds
        /// IPersistMemory_Load_Proxy). The library is loaded on the first call; a missing library
        /// raises DllNotFoundException and a missing export raises EntryPointNotFoundException at
        /// that call, not at startup. Every declaration uses Cdecl, which must match how the export
        /// was built, because the marshaller cannot verify it.
        /// </summary>
        public unsafe struct __Internal
        {
            /// <summary>
            /// rgcd goes over as an IntPtr and pcFetched as a raw uint*, so a caller must supply a
            /// valid address for pcFetched, such as a stack local or a pinned field.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="IEnumConnections_RemoteNext_Proxy")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern int IEnumConnectionsRemoteNextProxy(global::System.IntPtr This, uint cConnections, global::System.IntPtr rgcd, uint* pcFetched);

            /// <summary>
            /// Same shape as the connections declaration above, with ppCP as an IntPtr address.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="IEnumConnectionPoints_RemoteNext_Proxy")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern int IEnumConnectionPointsRemoteNextProxy(global::System.IntPtr This, uint cConnections, global::System.IntPtr ppCP, uint* pcFetched);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="IPersistMemory_RemoteLoad_Proxy")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern int IPersistMemoryRemoteLoadProxy(global::System.IntPtr This, byte* pMem, uint cbSize);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="IPersistMemory_RemoteSave_Proxy")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern int IPersistMemoryRemoteSaveProxy(global::System.IntPtr This, byte* pMem, int fClearDirty, uint cbSize);

            /// <summary>
            /// cElt, rgElt and pcEltFetched pass unconverted; rgElt is a plain address, so the
            /// memory it points to is the caller's responsibility.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="IEnumOleUndoUnits_RemoteNext_Proxy")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern int IEnumOleUndoUnitsRemoteNextProxy(global::System.IntPtr This, uint cElt, global::System.IntPtr rgElt, uint* pcEltFetched);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="IAdviseSinkEx_RemoteOnViewStatusChange_Proxy")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern int IAdviseSinkExRemoteOnViewStatusChangeProxy(global::System.IntPtr This, uint dwViewStatus);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="IQuickActivate_RemoteQuickActivate_Proxy")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern int IQuickActivateRemoteQuickActivateProxy(global::System.IntPtr This, global::System.IntPtr pQaContainer, global::System.IntPtr pQaControl);

            /// <summary>
            /// The BSTR declarations take _0 as uint*, while the public wrappers take ref uint and
            /// pin it, so the wrapper is what turns a managed variable into this pointer.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="BSTR_UserSize")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern uint BSTR_UserSize(uint* _0, uint _1, char** _2);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="BSTR_UserMarshal")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern byte* BSTR_UserMarshal(uint* _0, byte* _1, char** _2);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="BSTR_UserUnmarshal")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern byte* BSTR_UserUnmarshal(uint* _0, byte* _1, char** _2);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="BSTR_UserFree")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern void BSTR_UserFree(uint* _0, char** _1);

            /// <summary>
            /// Same four-part size, marshal, unmarshal and free shape as the BSTR group, but the
            /// value argument is a ushort* instead of a char**.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="CLIPFORMAT_UserSize")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern uint CLIPFORMAT_UserSize(uint* _0, uint _1, ushort* _2);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="CLIPFORMAT_UserMarshal")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern byte* CLIPFORMAT_UserMarshal(uint* _0, byte* _1, ushort* _2);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="CLIPFORMAT_UserUnmarshal")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern byte* CLIPFORMAT_UserUnmarshal(uint* _0, byte* _1, ushort* _2);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="CLIPFORMAT_UserFree")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern void CLIPFORMAT_UserFree(uint* _0, ushort* _1);

            /// <summary>
            /// The 64-suffixed BSTR declarations repeat the non-64 signatures exactly and differ
            /// only in the export they bind.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="BSTR_UserSize64")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern uint BSTR_UserSize64(uint* _0, uint _1, char** _2);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="BSTR_UserMarshal64")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern byte* BSTR_UserMarshal64(uint* _0, byte* _1, char** _2);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="BSTR_UserUnmarshal64")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern byte* BSTR_UserUnmarshal64(uint* _0, byte* _1, char** _2);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="BSTR_UserFree64")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern void BSTR_UserFree64(uint* _0, char** _1);

            /// <summary>
            /// The 64-suffixed CLIPFORMAT declarations likewise repeat their non-64 signatures with
            /// a separate EntryPoint.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="CLIPFORMAT_UserSize64")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern uint CLIPFORMAT_UserSize64(uint* _0, uint _1, ushort* _2);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="CLIPFORMAT_UserMarshal64")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern byte* CLIPFORMAT_UserMarshal64(uint* _0, byte* _1, ushort* _2);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="CLIPFORMAT_UserUnmarshal64")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern byte* CLIPFORMAT_UserUnmarshal64(uint* _0, byte* _1, ushort* _2);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="CLIPFORMAT_UserFree64")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern void CLIPFORMAT_UserFree64(uint* _0, ushort* _1);

            /// <summary>
            /// Next proxy and stub declarations share one signature; only the EntryPoint decides
            /// which export runs.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="IEnumConnections_Next_Proxy")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern int IEnumConnectionsNextProxy(global::System.IntPtr This, uint cConnections, global::System.IntPtr rgcd, uint* pcFetched);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="IEnumConnections_Next_Stub")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern int IEnumConnectionsNextStub(global::System.IntPtr This, uint cConnections, global::System.IntPtr rgcd, uint* pcFetched);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="IEnumConnectionPoints_Next_Proxy")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern int IEnumConnectionPointsNextProxy(global::System.IntPtr This, uint cConnections, global::System.IntPtr ppCP, uint* pcFetched);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="IEnumConnectionPoints_Next_Stub")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern int IEnumConnectionPointsNextStub(global::System.IntPtr This, uint cConnections, global::System.IntPtr ppCP, uint* pcFetched);

            /// <summary>
            /// pMem is IntPtr here but byte* in the stub and remote declarations; both marshal as a
            /// plain native address, so the difference only changes what managed callers must
            /// write.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="IPersistMemory_Load_Proxy")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern int IPersistMemoryLoadProxy(global::System.IntPtr This, global::System.IntPtr pMem, uint cbSize);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="IPersistMemory_Load_Stub")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern int IPersistMemoryLoadStub(global::System.IntPtr This, byte* pMem, uint cbSize);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="IPersistMemory_Save_Proxy")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern int IPersistMemorySaveProxy(global::System.IntPtr This, global::System.IntPtr pMem, int fClearDirty, uint cbSize);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="IPersistMemory_Save_Stub")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern int IPersistMemorySaveStub(global::System.IntPtr This, byte* pMem, int fClearDirty, uint cbSize);

            /// <summary>
            /// Same argument shape as the remote undo-unit declaration, bound to
            /// IEnumOleUndoUnits_Next_Proxy.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="IEnumOleUndoUnits_Next_Proxy")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern int IEnumOleUndoUnitsNextProxy(global::System.IntPtr This, uint cElt, global::System.IntPtr rgElt, uint* pcEltFetched);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="IEnumOleUndoUnits_Next_Stub")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern int IEnumOleUndoUnitsNextStub(global::System.IntPtr This, uint cElt, global::System.IntPtr rgElt, uint* pcEltFetched);

            /// <summary>
            /// Declared void, matching the wrapper that returns nothing; changing it to int without
            /// a matching export would read an undefined return value.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="IAdviseSinkEx_OnViewStatusChange_Proxy")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern void IAdviseSinkExOnViewStatusChangeProxy(global::System.IntPtr This, uint dwViewStatus);

            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="IAdviseSinkEx_OnViewStatusChange_Stub")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern int IAdviseSinkExOnViewStatusChangeStub(global::System.IntPtr This, uint dwViewStatus);

            /// <summary>
            /// Takes three raw addresses; the public wrappers produce them from __Instance or
            /// IntPtr.Zero.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="IQuickActivate_QuickActivate_Proxy")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern int IQuickActivateQuickActivateProxy(global::System.IntPtr This, global::System.IntPtr pQaContainer, global::System.IntPtr pQaControl);

            /// <summary>
            /// Stub counterpart with the identical signature, bound to
            /// IQuickActivate_QuickActivate_Stub.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImportAttribute("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
              EntryPoint="IQuickActivate_QuickActivate_Stub")]
            [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
            internal static extern int IQuickActivateQuickActivateStub(global::System.IntPtr This, global::System.IntPtr pQaContainer, global::System.IntPtr pQaControl);
        }
    }
}
