/*
 * Exposes a native OpenGL extension loader to managed code. Static wrapper methods forward calls
 * to exports of the SpoutDX library through the nested __Internal bindings. A set of static
 * properties reads or replaces the function pointers that the native side keeps in global slots.
 * Each getter reads its slot through GetProc and yields null while the slot is empty, so callers
 * must check for null before invoking an extension. Each setter goes through SetProc, which keeps
 * the delegate in a shared dictionary while native code may call it. Loader calls and properties
 * act on the same native globals, so a property reflects whatever the native side or a setter
 * wrote last.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;

using Symbols = SpoutDX.__Symbols.SpoutDX;

namespace SpoutDX
{
    /// <summary>
    /// Holds no instance state, since every member is static, so the class serves as a container
    /// for the bindings and the slot accessors.
    /// </summary>
    public class SpoutGLextensions
    {
        /// <summary>
        /// Creating an instance does nothing, and it neither loads extensions nor touches any
        /// native slot.
        /// </summary>
        public SpoutGLextensions()
        {
        }

        /// <summary>
        /// Forwards to the native export unchanged, and the bool it returns is read as a single
        /// byte per the I1 marshalling on the binding.
        /// </summary>
        public static bool InitializeGlew()
        {
            return __Internal.InitializeGlew();
        }
        /// <summary>
        /// Unlike the other loaders, this one returns an unsigned integer rather than a bool, and
        /// the value comes back from the native side unchanged.
        /// </summary>
        public static uint LoadGLextensions()
        {
            return __Internal.LoadGLextensions();
        }
        public static bool LoadInteropExtensions()
        {
            return __Internal.LoadInteropExtensions();
        }
        public static bool LoadFBOextensions()
        {
            return __Internal.LoadFBOextensions();
        }
        public static bool LoadBLITextension()
        {
            return __Internal.LoadBLITextension();
        }
        public static bool LoadSwapExtensions()
        {
            return __Internal.LoadSwapExtensions();
        }
        public static bool LoadPBOextensions()
        {
            return __Internal.LoadPBOextensions();
        }
        public static bool LoadCopyExtensions()
        {
            return __Internal.LoadCopyExtensions();
        }
        public static bool LoadContextExtension()
        {
            return __Internal.LoadContextExtension();
        }
        /// <summary>
        /// The extension name is handed to native code as a UTF-8 string through the custom
        /// marshaller named in __Internal.
        /// </summary>
        public static bool IsExtensionSupported(string extension)
        {
            return __Internal.IsExtensionSupported(extension);
        }
        /// <summary>
        /// A null format skips the Replace call, which would throw on null, and is passed to the
        /// binding as null.
        /// </summary>
        public static void ExtLog(LogLevel level, string format)
        {
            // Percent signs are doubled so the native logger prints the text literally, with no extra arguments after it.
            __Internal.ExtLog(level, format == null ? null : format.Replace("%", "%%"));
        }

        // Reads the function pointer stored in a native slot and wraps it as a delegate.
        static unsafe T GetProc<T>(IntPtr slot) where T : Delegate
        {
            // The slot is the address of a native global that holds a function pointer, and it is
            // read as one pointer-sized value, so the slot must address valid memory or the read
            // faults.
            IntPtr pointer = *(IntPtr*)slot;
            // An empty slot returns null here instead of reaching GetDelegateForFunctionPointer,
            // which rejects a zero pointer with an exception.
            if (pointer == IntPtr.Zero)
                return null;
            // Nothing here checks that T matches the signature of the native function, so calls go
            // through the parameters the delegate type declares.
            return (T)Marshal.GetDelegateForFunctionPointer(pointer, typeof(T));
        }
        // Delegates written into native slots, held here so they stay alive while native code may call them.
        static readonly Dictionary<IntPtr, Delegate> storedProcs = new Dictionary<IntPtr, Delegate>();

        // Writes a delegate's function pointer into a native slot, or clears it.
        static unsafe void SetProc<T>(IntPtr slot, T value) where T : Delegate
        {
            // The delegate is stored before its pointer is written, so it is already held when
            // native code can first see the pointer. Storing null replaces the entry, so a
            // previously assigned delegate for that slot is no longer kept alive by this
            // dictionary. The lock guards only the dictionary, and the slot write that follows
            // runs outside it.
            lock (storedProcs)
                storedProcs[slot] = value;
            *(IntPtr*)slot = value == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(value);
        }

        /// <summary>
        /// The interop pointers from here through WglDXUnlockObjectsNV each map to one native slot.
        /// A getter wraps whatever address is stored at that moment. A setter changes the pointer
        /// that the native library itself will use, not just the managed view.
        /// </summary>
        public static PFNWGLDXOPENDEVICENVPROC WglDXOpenDeviceNV
        {
            get { return GetProc<PFNWGLDXOPENDEVICENVPROC>(Symbols._wglDXOpenDeviceNV__3P6APEAXPEAX_ZEA); }
            set { SetProc(Symbols._wglDXOpenDeviceNV__3P6APEAXPEAX_ZEA, value); }
        }
        /// <summary>
        /// Returns null when the slot has not been filled, like every getter in this class, so
        /// check before invoking.
        /// </summary>
        public static PFNWGLDXCLOSEDEVICENVPROC WglDXCloseDeviceNV
        {
            get { return GetProc<PFNWGLDXCLOSEDEVICENVPROC>(Symbols._wglDXCloseDeviceNV__3P6AHPEAX_ZEA); }
            set { SetProc(Symbols._wglDXCloseDeviceNV__3P6AHPEAX_ZEA, value); }
        }
        public static PFNWGLDXREGISTEROBJECTNVPROC WglDXRegisterObjectNV
        {
            get { return GetProc<PFNWGLDXREGISTEROBJECTNVPROC>(Symbols._wglDXRegisterObjectNV__3P6APEAXPEAX0III_ZEA); }
            set { SetProc(Symbols._wglDXRegisterObjectNV__3P6APEAXPEAX0III_ZEA, value); }
        }
        public static PFNWGLDXUNREGISTEROBJECTNVPROC WglDXUnregisterObjectNV
        {
            get { return GetProc<PFNWGLDXUNREGISTEROBJECTNVPROC>(Symbols._wglDXUnregisterObjectNV__3P6AHPEAX0_ZEA); }
            set { SetProc(Symbols._wglDXUnregisterObjectNV__3P6AHPEAX0_ZEA, value); }
        }
        public static PFNWGLDXSETRESOURCESHAREHANDLENVPROC WglDXSetResourceShareHandleNV
        {
            get { return GetProc<PFNWGLDXSETRESOURCESHAREHANDLENVPROC>(Symbols._wglDXSetResourceShareHandleNV__3P6AHPEAX0_ZEA); }
            set { SetProc(Symbols._wglDXSetResourceShareHandleNV__3P6AHPEAX0_ZEA, value); }
        }
        /// <summary>
        /// The lock and unlock properties read separate slots, so one can be present while the
        /// other is null.
        /// </summary>
        public static PFNWGLDXLOCKOBJECTSNVPROC WglDXLockObjectsNV
        {
            get { return GetProc<PFNWGLDXLOCKOBJECTSNVPROC>(Symbols._wglDXLockObjectsNV__3P6AHPEAXHPEAPEAX_ZEA); }
            set { SetProc(Symbols._wglDXLockObjectsNV__3P6AHPEAXHPEAPEAX_ZEA, value); }
        }
        public static PFNWGLDXUNLOCKOBJECTSNVPROC WglDXUnlockObjectsNV
        {
            get { return GetProc<PFNWGLDXUNLOCKOBJECTSNVPROC>(Symbols._wglDXUnlockObjectsNV__3P6AHPEAXHPEAPEAX_ZEA); }
            set { SetProc(Symbols._wglDXUnlockObjectsNV__3P6AHPEAXHPEAPEAX_ZEA, value); }
        }
        /// <summary>
        /// The framebuffer object properties from here through GlRenderbufferStorageEXT follow the
        /// same slot pattern. Assigning one of them replaces the native pointer for every native
        /// caller of that entry.
        /// </summary>
        public static GlBindFramebufferEXTPROC GlBindFramebufferEXT
        {
            get { return GetProc<GlBindFramebufferEXTPROC>(Symbols._glBindFramebufferEXT__3P6AXII_ZEA); }
            set { SetProc(Symbols._glBindFramebufferEXT__3P6AXII_ZEA, value); }
        }
        public static GlBindRenderbufferEXTPROC GlBindRenderbufferEXT
        {
            get { return GetProc<GlBindRenderbufferEXTPROC>(Symbols._glBindRenderbufferEXT__3P6AXII_ZEA); }
            set { SetProc(Symbols._glBindRenderbufferEXT__3P6AXII_ZEA, value); }
        }
        public static GlCheckFramebufferStatusEXTPROC GlCheckFramebufferStatusEXT
        {
            get { return GetProc<GlCheckFramebufferStatusEXTPROC>(Symbols._glCheckFramebufferStatusEXT__3P6AII_ZEA); }
            set { SetProc(Symbols._glCheckFramebufferStatusEXT__3P6AII_ZEA, value); }
        }
        public static GlDeleteFramebuffersEXTPROC GlDeleteFramebuffersEXT
        {
            get { return GetProc<GlDeleteFramebuffersEXTPROC>(Symbols._glDeleteFramebuffersEXT__3P6AXHPEBI_ZEA); }
            set { SetProc(Symbols._glDeleteFramebuffersEXT__3P6AXHPEBI_ZEA, value); }
        }
        public static GlDeleteRenderBuffersEXTPROC GlDeleteRenderBuffersEXT
        {
            get { return GetProc<GlDeleteRenderBuffersEXTPROC>(Symbols._glDeleteRenderBuffersEXT__3P6AXHPEBI_ZEA); }
            set { SetProc(Symbols._glDeleteRenderBuffersEXT__3P6AXHPEBI_ZEA, value); }
        }
        public static GlFramebufferRenderbufferEXTPROC GlFramebufferRenderbufferEXT
        {
            get { return GetProc<GlFramebufferRenderbufferEXTPROC>(Symbols._glFramebufferRenderbufferEXT__3P6AXIIII_ZEA); }
            set { SetProc(Symbols._glFramebufferRenderbufferEXT__3P6AXIIII_ZEA, value); }
        }
        public static GlFramebufferTexture1DEXTPROC GlFramebufferTexture1DEXT
        {
            get { return GetProc<GlFramebufferTexture1DEXTPROC>(Symbols._glFramebufferTexture1DEXT__3P6AXIIIIH_ZEA); }
            set { SetProc(Symbols._glFramebufferTexture1DEXT__3P6AXIIIIH_ZEA, value); }
        }
        public static GlFramebufferTexture2DEXTPROC GlFramebufferTexture2DEXT
        {
            get { return GetProc<GlFramebufferTexture2DEXTPROC>(Symbols._glFramebufferTexture2DEXT__3P6AXIIIIH_ZEA); }
            set { SetProc(Symbols._glFramebufferTexture2DEXT__3P6AXIIIIH_ZEA, value); }
        }
        public static GlFramebufferTexture3DEXTPROC GlFramebufferTexture3DEXT
        {
            get { return GetProc<GlFramebufferTexture3DEXTPROC>(Symbols._glFramebufferTexture3DEXT__3P6AXIIIIHH_ZEA); }
            set { SetProc(Symbols._glFramebufferTexture3DEXT__3P6AXIIIIHH_ZEA, value); }
        }
        /// <summary>
        /// The Gen and Delete properties for framebuffers and renderbuffers are independent slots.
        /// Setting one to null clears only that slot and leaves its partner in place.
        /// </summary>
        public static GlGenFramebuffersEXTPROC GlGenFramebuffersEXT
        {
            get { return GetProc<GlGenFramebuffersEXTPROC>(Symbols._glGenFramebuffersEXT__3P6AXHPEAI_ZEA); }
            set { SetProc(Symbols._glGenFramebuffersEXT__3P6AXHPEAI_ZEA, value); }
        }
        public static GlGenRenderbuffersEXTPROC GlGenRenderbuffersEXT
        {
            get { return GetProc<GlGenRenderbuffersEXTPROC>(Symbols._glGenRenderbuffersEXT__3P6AXHPEAI_ZEA); }
            set { SetProc(Symbols._glGenRenderbuffersEXT__3P6AXHPEAI_ZEA, value); }
        }
        public static GlGenerateMipmapEXTPROC GlGenerateMipmapEXT
        {
            get { return GetProc<GlGenerateMipmapEXTPROC>(Symbols._glGenerateMipmapEXT__3P6AXI_ZEA); }
            set { SetProc(Symbols._glGenerateMipmapEXT__3P6AXI_ZEA, value); }
        }
        public static GlGetFramebufferAttachmentParameterivEXTPROC GlGetFramebufferAttachmentParameterivEXT
        {
            get { return GetProc<GlGetFramebufferAttachmentParameterivEXTPROC>(Symbols._glGetFramebufferAttachmentParameterivEXT__3P6AXIIIPEAH_ZEA); }
            set { SetProc(Symbols._glGetFramebufferAttachmentParameterivEXT__3P6AXIIIPEAH_ZEA, value); }
        }
        public static GlGetRenderbufferParameterivEXTPROC GlGetRenderbufferParameterivEXT
        {
            get { return GetProc<GlGetRenderbufferParameterivEXTPROC>(Symbols._glGetRenderbufferParameterivEXT__3P6AXIIPEAH_ZEA); }
            set { SetProc(Symbols._glGetRenderbufferParameterivEXT__3P6AXIIPEAH_ZEA, value); }
        }
        public static GlIsFramebufferEXTPROC GlIsFramebufferEXT
        {
            get { return GetProc<GlIsFramebufferEXTPROC>(Symbols._glIsFramebufferEXT__3P6AEI_ZEA); }
            set { SetProc(Symbols._glIsFramebufferEXT__3P6AEI_ZEA, value); }
        }
        public static GlIsRenderbufferEXTPROC GlIsRenderbufferEXT
        {
            get { return GetProc<GlIsRenderbufferEXTPROC>(Symbols._glIsRenderbufferEXT__3P6AEI_ZEA); }
            set { SetProc(Symbols._glIsRenderbufferEXT__3P6AEI_ZEA, value); }
        }
        public static GlRenderbufferStorageEXTPROC GlRenderbufferStorageEXT
        {
            get { return GetProc<GlRenderbufferStorageEXTPROC>(Symbols._glRenderbufferStorageEXT__3P6AXIIHH_ZEA); }
            set { SetProc(Symbols._glRenderbufferStorageEXT__3P6AXIIHH_ZEA, value); }
        }
        /// <summary>
        /// The blit property reads a slot of its own, separate from the framebuffer object group
        /// above, so it may be null while those are set.
        /// </summary>
        public static GlBlitFramebufferEXTPROC GlBlitFramebufferEXT
        {
            get { return GetProc<GlBlitFramebufferEXTPROC>(Symbols._glBlitFramebufferEXT__3P6AXHHHHHHHHII_ZEA); }
            set { SetProc(Symbols._glBlitFramebufferEXT__3P6AXHHHHHHHHII_ZEA, value); }
        }
        /// <summary>
        /// The swap interval setter and getter each read their own slot, and either may be null
        /// independently of the other.
        /// </summary>
        public static PFNWGLSWAPINTERVALEXTPROC WglSwapIntervalEXT
        {
            get { return GetProc<PFNWGLSWAPINTERVALEXTPROC>(Symbols._wglSwapIntervalEXT__3P6AHH_ZEA); }
            set { SetProc(Symbols._wglSwapIntervalEXT__3P6AHH_ZEA, value); }
        }
        public static PFNWGLGETSWAPINTERVALEXTPROC WglGetSwapIntervalEXT
        {
            get { return GetProc<PFNWGLGETSWAPINTERVALEXTPROC>(Symbols._wglGetSwapIntervalEXT__3P6AHXZEA); }
            set { SetProc(Symbols._wglGetSwapIntervalEXT__3P6AHXZEA, value); }
        }
        /// <summary>
        /// The buffer properties from here through GlGetBufferParameterivEXT pair delegate types
        /// without the EXT suffix with slots that carry it. Each property takes its name from the
        /// slot it reads.
        /// </summary>
        public static GlGenBuffersPROC GlGenBuffersEXT
        {
            get { return GetProc<GlGenBuffersPROC>(Symbols._glGenBuffersEXT__3P6AXHPEBI_ZEA); }
            set { SetProc(Symbols._glGenBuffersEXT__3P6AXHPEBI_ZEA, value); }
        }
        public static GlDeleteBuffersPROC GlDeleteBuffersEXT
        {
            get { return GetProc<GlDeleteBuffersPROC>(Symbols._glDeleteBuffersEXT__3P6AXHPEBI_ZEA); }
            set { SetProc(Symbols._glDeleteBuffersEXT__3P6AXHPEBI_ZEA, value); }
        }
        public static GlBindBufferPROC GlBindBufferEXT
        {
            get { return GetProc<GlBindBufferPROC>(Symbols._glBindBufferEXT__3P6AXII_ZEA); }
            set { SetProc(Symbols._glBindBufferEXT__3P6AXII_ZEA, value); }
        }
        public static GlBufferDataPROC GlBufferDataEXT
        {
            get { return GetProc<GlBufferDataPROC>(Symbols._glBufferDataEXT__3P6AXI_JPEBXI_ZEA); }
            set { SetProc(Symbols._glBufferDataEXT__3P6AXI_JPEBXI_ZEA, value); }
        }
        /// <summary>
        /// The buffer data and buffer storage slots are separate, so the presence of one says
        /// nothing about the other.
        /// </summary>
        public static GlBufferStoragePROC GlBufferStorageEXT
        {
            get { return GetProc<GlBufferStoragePROC>(Symbols._glBufferStorageEXT__3P6AXI_JPEBXI_ZEA); }
            set { SetProc(Symbols._glBufferStorageEXT__3P6AXI_JPEBXI_ZEA, value); }
        }
        /// <summary>
        /// When invoked, the mapping delegates return native memory pointers from the underlying
        /// function. This code neither owns nor frees those pointers.
        /// </summary>
        public static GlMapBufferPROC GlMapBufferEXT
        {
            get { return GetProc<GlMapBufferPROC>(Symbols._glMapBufferEXT__3P6APEAXII_ZEA); }
            set { SetProc(Symbols._glMapBufferEXT__3P6APEAXII_ZEA, value); }
        }
        public static GlMapBufferRangePROC GlMapBufferRangeEXT
        {
            get { return GetProc<GlMapBufferRangePROC>(Symbols._glMapBufferRangeEXT__3P6APEAXI_J0I_ZEA); }
            set { SetProc(Symbols._glMapBufferRangeEXT__3P6APEAXI_J0I_ZEA, value); }
        }
        /// <summary>
        /// The unmap delegate reads its own slot, so a loaded map entry does not guarantee that
        /// unmap is loaded too.
        /// </summary>
        public static GlUnmapBufferPROC GlUnmapBufferEXT
        {
            get { return GetProc<GlUnmapBufferPROC>(Symbols._glUnmapBufferEXT__3P6AXI_ZEA); }
            set { SetProc(Symbols._glUnmapBufferEXT__3P6AXI_ZEA, value); }
        }
        public static GlGetBufferParameterivPROC GlGetBufferParameterivEXT
        {
            get { return GetProc<GlGetBufferParameterivPROC>(Symbols._glGetBufferParameterivEXT__3P6AXIIPEAH_ZEA); }
            set { SetProc(Symbols._glGetBufferParameterivEXT__3P6AXIIPEAH_ZEA, value); }
        }
        /// <summary>
        /// Each sync object pointer reads its own native global, so a null here means that entry
        /// point was not resolved on this context.
        /// </summary>
        public static GlClientWaitSyncPROC GlClientWaitSyncEXT
        {
            get { return GetProc<GlClientWaitSyncPROC>(Symbols._glClientWaitSyncEXT__3P6AIPEAU__GLsync__I_K_ZEA); }
            set { SetProc(Symbols._glClientWaitSyncEXT__3P6AIPEAU__GLsync__I_K_ZEA, value); }
        }
        /// <summary>
        /// The fence, wait and delete sync entries are separate slots. A caller that creates a
        /// fence should confirm the delete slot is non-null as well.
        /// </summary>
        public static GlDeleteSyncPROC GlDeleteSyncEXT
        {
            get { return GetProc<GlDeleteSyncPROC>(Symbols._glDeleteSyncEXT__3P6AXPEAU__GLsync___ZEA); }
            set { SetProc(Symbols._glDeleteSyncEXT__3P6AXPEAU__GLsync___ZEA, value); }
        }
        public static GlFenceSyncPROC GlFenceSyncEXT
        {
            get { return GetProc<GlFenceSyncPROC>(Symbols._glFenceSyncEXT__3P6APEAU__GLsync__II_ZEA); }
            set { SetProc(Symbols._glFenceSyncEXT__3P6APEAU__GLsync__II_ZEA, value); }
        }
        /// <summary>
        /// This property and the internal format query below have no EXT suffix in either the
        /// property name or the slot name.
        /// </summary>
        public static PFNGLCOPYIMAGESUBDATAPROC GlCopyImageSubData
        {
            get { return GetProc<PFNGLCOPYIMAGESUBDATAPROC>(Symbols._glCopyImageSubData__3P6AXIIHHHHIIHHHHHHH_ZEA); }
            set { SetProc(Symbols._glCopyImageSubData__3P6AXIIHHHHIIHHHHHHH_ZEA, value); }
        }
        public static GlGetInternalFormativPROC GlGetInternalFormativ
        {
            get { return GetProc<GlGetInternalFormativPROC>(Symbols._glGetInternalFormativ__3P6AXIIIHPEAH_ZEA); }
            set { SetProc(Symbols._glGetInternalFormativ__3P6AXIIIHPEAH_ZEA, value); }
        }

        /// <summary>
        /// Raw P/Invoke declarations against the SpoutDX library. Each EntryPoint string is looked
        /// up exactly as written, not by the managed method name, so the two may differ freely but
        /// the string must match the export.
        /// </summary>
        public struct __Internal
        {
            /// <summary>
            /// The marshaller type name is resolved at run time when one of the string-taking
            /// bindings below is called, so the assembly it names must be loadable for those calls
            /// to succeed.
            /// </summary>
            const string UTF8Marshaller = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=0.10.6.0, Culture=neutral, PublicKeyToken=null";

            /// <summary>
            /// I1 return marshalling reads a one-byte bool, whereas the default four-byte BOOL
            /// marshalling would read extra bytes past the native result.
            /// </summary>
            [DllImport("SpoutDX", EntryPoint = "?InitializeGlew@@YA_NXZ", CallingConvention = CallingConvention.Cdecl)]
            [SuppressUnmanagedCodeSecurity]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool InitializeGlew();

            /// <summary>
            /// There is no return attribute here, because the unsigned integer crosses the boundary
            /// unchanged.
            /// </summary>
            [DllImport("SpoutDX", EntryPoint = "?loadGLextensions@@YAIXZ", CallingConvention = CallingConvention.Cdecl)]
            [SuppressUnmanagedCodeSecurity]
            internal static extern uint LoadGLextensions();

            /// <summary>
            /// Each loader binding from here through LoadContextExtension uses the same cdecl
            /// convention and one-byte bool return, and none takes parameters.
            /// </summary>
            [DllImport("SpoutDX", EntryPoint = "?loadInteropExtensions@@YA_NXZ", CallingConvention = CallingConvention.Cdecl)]
            [SuppressUnmanagedCodeSecurity]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool LoadInteropExtensions();

            [DllImport("SpoutDX", EntryPoint = "?loadFBOextensions@@YA_NXZ", CallingConvention = CallingConvention.Cdecl)]
            [SuppressUnmanagedCodeSecurity]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool LoadFBOextensions();

            [DllImport("SpoutDX", EntryPoint = "?loadBLITextension@@YA_NXZ", CallingConvention = CallingConvention.Cdecl)]
            [SuppressUnmanagedCodeSecurity]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool LoadBLITextension();

            [DllImport("SpoutDX", EntryPoint = "?loadSwapExtensions@@YA_NXZ", CallingConvention = CallingConvention.Cdecl)]
            [SuppressUnmanagedCodeSecurity]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool LoadSwapExtensions();

            [DllImport("SpoutDX", EntryPoint = "?loadPBOextensions@@YA_NXZ", CallingConvention = CallingConvention.Cdecl)]
            [SuppressUnmanagedCodeSecurity]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool LoadPBOextensions();

            [DllImport("SpoutDX", EntryPoint = "?loadCopyExtensions@@YA_NXZ", CallingConvention = CallingConvention.Cdecl)]
            [SuppressUnmanagedCodeSecurity]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool LoadCopyExtensions();

            [DllImport("SpoutDX", EntryPoint = "?loadContextExtension@@YA_NXZ", CallingConvention = CallingConvention.Cdecl)]
            [SuppressUnmanagedCodeSecurity]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool LoadContextExtension();

            /// <summary>
            /// The extension name is converted to UTF-8 by the custom marshaller before the native
            /// call.
            /// </summary>
            [DllImport("SpoutDX", EntryPoint = "?isExtensionSupported@@YA_NPEBD@Z", CallingConvention = CallingConvention.Cdecl)]
            [SuppressUnmanagedCodeSecurity]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool IsExtensionSupported([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = UTF8Marshaller)] string extension);

            /// <summary>
            /// No variadic arguments are declared beyond format, so any conversion specifier left
            /// in the text would make the native side read arguments that were never passed.
            /// </summary>
            [DllImport("SpoutDX", EntryPoint = "?ExtLog@@YAXW4LogLevel@@PEBDZZ", CallingConvention = CallingConvention.Cdecl)]
            [SuppressUnmanagedCodeSecurity]
            internal static extern void ExtLog(LogLevel level, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = UTF8Marshaller)] string format);
        }
    }
}
