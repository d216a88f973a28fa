/*
 * Wraps a native spoutDirectX C++ object so managed code can drive its DirectX 11 device, adapter
 * and shared-texture functions. The nested __Internal struct gives the native object's 48-byte
 * layout and declares the P/Invoke entry points. Every public method and property passes
 * __Instance as the native this pointer and turns wrapper arguments such as ID3D11Device into raw
 * pointers, or IntPtr.Zero for null. A wrapper either owns an unmanaged block it allocated (the
 * public constructors and the struct-copy path) or only borrows a pointer, and NativeToManagedMap
 * records owned ones so a native address can be mapped back to its wrapper. Dispose or the
 * finalizer runs the native destructor and frees the block once, then sets __Instance to zero.
 */
using System;
using System.Runtime.InteropServices;

namespace SpoutDX
{
    /// <summary>
    /// Each instance holds at most one unmanaged native object, so callers should Dispose it to run
    /// the native destructor at a known point rather than on the finalizer thread.
    /// </summary>
    public unsafe class SpoutDirectX : global::System.IDisposable
    {
        /// <summary>
        /// Size = 48 fixes sizeof(__Internal), which is the byte count the constructors pass to
        /// AllocHGlobal, so the native constructor builds its object inside exactly this block;
        /// Sequential keeps fields in declaration order so their offsets follow the native members.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 48)]
        public struct __Internal
        {
            /// <summary>
            /// Managed code here never reads these fields by name; they give the struct its layout,
            /// and the copy constructor duplicates them as raw bytes.
            /// </summary>
            internal int m_AdapterIndex;

            internal global::System.IntPtr m_pAdapterDX11;

            internal global::System.IntPtr m_pd3dDevice;

            internal global::System.IntPtr m_pImmediateContext;

            /// <summary>
            /// A one-byte field matching a C++ bool member; the fields after it start at offsets
            /// that follow alignment padding.
            /// </summary>
            internal byte m_bClassDevice;

            internal global::SpoutDX.D3D_DRIVER_TYPE m_driverType;

            internal global::SpoutDX.D3D_FEATURE_LEVEL m_featureLevel;

            /// <summary>
            /// Receives the freshly allocated block as its this pointer and builds the object in
            /// place; it returns that same pointer, which the default constructor ignores.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0spoutDirectX@@QEAA@XZ")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [global::System.Runtime.InteropServices.DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0spoutDirectX@@QEAA@AEBV0@@Z")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            /// <summary>
            /// Destroys the native object in place but does not release its memory; Dispose frees
            /// the block separately with FreeHGlobal.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1spoutDirectX@@QEAA@XZ")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void dtor(global::System.IntPtr __instance);

            /// <summary>
            /// Native C++ bool results are marshalled as one byte (I1); the default four-byte BOOL
            /// marshalling would also read three bytes the native side never set.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?OpenDirectX11@spoutDirectX@@QEAA_NPEAUID3D11Device@@@Z")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool OpenDirectX11(global::System.IntPtr __instance, global::System.IntPtr pDevice);

            [global::System.Runtime.InteropServices.DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CloseDirectX11@spoutDirectX@@QEAAXXZ")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void CloseDirectX11(global::System.IntPtr __instance);

            [global::System.Runtime.InteropServices.DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetDX11Device@spoutDirectX@@QEAA_NPEAUID3D11Device@@@Z")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool SetDX11Device(global::System.IntPtr __instance, global::System.IntPtr pDevice);

            [global::System.Runtime.InteropServices.DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CreateDX11device@spoutDirectX@@QEAAPEAUID3D11Device@@XZ")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr CreateDX11device(global::System.IntPtr __instance);

            /// <summary>
            /// The texture parameter is a pointer to a texture pointer, so callers pass an address
            /// rather than the texture pointer itself.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?OpenDX11shareHandle@spoutDirectX@@QEAA_NPEAUID3D11Device@@PEAPEAUID3D11Texture2D@@PEAX@Z")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool OpenDX11shareHandle(global::System.IntPtr __instance, global::System.IntPtr pDevice, global::System.IntPtr ppSharedTexture, global::System.IntPtr dxShareHandle);

            /// <summary>
            /// adaptername must be a caller-owned buffer of at least maxchars bytes for the native
            /// side to fill.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetAdapterName@spoutDirectX@@QEAA_NHPEADH@Z")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool GetAdapterName(global::System.IntPtr __instance, int index, sbyte* adaptername, int maxchars);

            [global::System.Runtime.InteropServices.DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetAdapter@spoutDirectX@@QEAA_NH@Z")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool SetAdapter(global::System.IntPtr __instance, int index);

            [global::System.Runtime.InteropServices.DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetAdapterInfo@spoutDirectX@@QEAA_NPEAD0H@Z")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool GetAdapterInfo(global::System.IntPtr __instance, sbyte* renderdescription, sbyte* displaydescription, int maxchars);

            [global::System.Runtime.InteropServices.DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?FindNVIDIA@spoutDirectX@@QEAA_NAEAH@Z")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool FindNVIDIA(global::System.IntPtr __instance, int* nAdapter);

            /// <summary>
            /// Two overloads share this name and are told apart by parameter count; each binds its
            /// own decorated C++ entry point, so changing a native signature also needs a matching
            /// EntryPoint string.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReleaseDX11Texture@spoutDirectX@@QEAAKPEAUID3D11Texture2D@@@Z")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern uint ReleaseDX11Texture(global::System.IntPtr __instance, global::System.IntPtr pTexture);

            [global::System.Runtime.InteropServices.DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReleaseDX11Texture@spoutDirectX@@QEAAKPEAUID3D11Device@@PEAUID3D11Texture2D@@@Z")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern uint ReleaseDX11Texture(global::System.IntPtr __instance, global::System.IntPtr pd3dDevice, global::System.IntPtr pTexture);

            [global::System.Runtime.InteropServices.DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReleaseDX11Device@spoutDirectX@@QEAAKPEAUID3D11Device@@@Z")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern uint ReleaseDX11Device(global::System.IntPtr __instance, global::System.IntPtr pd3dDevice);

            [global::System.Runtime.InteropServices.DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?FlushWait@spoutDirectX@@QEAAXPEAUID3D11Device@@PEAUID3D11DeviceContext@@@Z")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void FlushWait(global::System.IntPtr __instance, global::System.IntPtr pd3dDevice, global::System.IntPtr pImmediateContext);

            [global::System.Runtime.InteropServices.DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?Wait@spoutDirectX@@QEAAXPEAUID3D11Device@@PEAUID3D11DeviceContext@@@Z")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void Wait(global::System.IntPtr __instance, global::System.IntPtr pd3dDevice, global::System.IntPtr pImmediateContext);

            /// <summary>
            /// CppSharp's UTF8Marshaller converts the string to UTF-8 and passes it as the variadic
            /// function's format argument, with no further arguments following it.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?DebugLog@spoutDirectX@@IEAAXPEAUID3D11Device@@PEBDZZ")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void DebugLog(global::System.IntPtr __instance, global::System.IntPtr pd3dDevice, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(global::CppSharp.Runtime.UTF8Marshaller))] string format);

            [global::System.Runtime.InteropServices.DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetDX11Device@spoutDirectX@@QEAAPEAUID3D11Device@@XZ")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr GetDX11Device(global::System.IntPtr __instance);

            [global::System.Runtime.InteropServices.DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetNumAdapters@spoutDirectX@@QEAAHXZ")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern int GetNumAdapters(global::System.IntPtr __instance);

            [global::System.Runtime.InteropServices.DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetAdapter@spoutDirectX@@QEAAHXZ")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern int GetAdapter(global::System.IntPtr __instance);

            [global::System.Runtime.InteropServices.DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetDX11Context@spoutDirectX@@QEAAPEAUID3D11DeviceContext@@XZ")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr GetDX11Context(global::System.IntPtr __instance);
        }

        /// <summary>
        /// Maps native object addresses to their wrappers so __GetOrCreateInstance returns the same
        /// wrapper for a registered pointer. Owning constructors add entries and Dispose removes
        /// them; the dictionary is concurrent because removals can happen on the finalizer thread
        /// while other threads look up.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, SpoutDirectX> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, SpoutDirectX>();

        /// <summary>
        /// IntPtr.Zero means never bound or already disposed, and Dispose(bool, bool) uses that
        /// value as its already-done check.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Set only when this wrapper allocated the block; it decides whether disposal calls the
        /// native destructor and FreeHGlobal, so borrowed pointers are left to whoever owns them.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing pointer without taking ownership and without adding it to the map; the
        /// constructor it reaches never reads skipVTables.
        /// </summary>
        internal static global::SpoutDX.SpoutDirectX __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::SpoutDX.SpoutDirectX(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Returns null for a zero pointer, the registered wrapper when one exists, or else a new
        /// non-owning wrapper that goes into the map only if saveInstance is true. With
        /// saveInstance false, two calls on the same unregistered pointer give two distinct
        /// wrappers.
        /// </summary>
        internal static global::SpoutDX.SpoutDirectX __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            if (NativeToManagedMap.TryGetValue(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                NativeToManagedMap[native] = result;
            return result;
        }

        internal static global::SpoutDX.SpoutDirectX __CreateInstance(global::SpoutDX.SpoutDirectX.__Internal native, bool skipVTables = false)
        {
            return new global::SpoutDX.SpoutDirectX(native, skipVTables);
        }

        /// <summary>
        /// Copies the struct value into a new 48-byte unmanaged block; the private constructor
        /// below marks itself as owner, which makes Dispose responsible for freeing this block.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.SpoutDirectX.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.SpoutDirectX.__Internal));
            *(global::SpoutDX.SpoutDirectX.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private SpoutDirectX(global::SpoutDX.SpoutDirectX.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Ownership is set after the chained constructor has stored the pointer, so disposal
            // both destroys the copied object and frees its block.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero, which makes a later Dispose a no-op; otherwise
        /// the pointer is kept as borrowed because __ownsNativeInstance stays false.
        /// </summary>
        protected SpoutDirectX(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public SpoutDirectX()
        {
            // The block is allocated and registered before the native constructor runs, because
            // the ctor import builds the object inside this memory.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.SpoutDirectX.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor((__Instance));
        }

        public SpoutDirectX(global::SpoutDX.SpoutDirectX _0)
        {
            // Copies the source's 48 native bytes directly instead of calling a native copy
            // constructor, so pointer members such as the device and context are duplicated, not
            // re-created. A null _0 throws NullReferenceException when its __Instance is read.
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.SpoutDirectX.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.SpoutDirectX.__Internal*) __Instance) = *((global::SpoutDX.SpoutDirectX.__Internal*) _0.__Instance);
        }

        ~SpoutDirectX()
        {
            // The finalizer passes disposing false; the cleanup path touches only unmanaged memory
            // and the static map, which stays valid during finalization.
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            // Suppressing finalization after cleanup avoids a second pass, which the zero check in
            // Dispose(bool, bool) would turn into a no-op anyway.
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Steps run in a fixed order: remove the map entry so no lookup returns a wrapper whose
        /// memory is going away, run the destructor, free the block, then zero the pointer so a
        /// repeat call returns at once. The disposing flag is not read.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            // Both callers pass __ownsNativeInstance here, so a borrowed pointer is never
            // destroyed by its wrapper.
            if (callNativeDtor)
                __Internal.dtor((__Instance));
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        // Open a DirectX11 device
        public bool OpenDirectX11(global::SpoutDX.ID3D11Device pDevice)
        {
            // A null wrapper is sent as IntPtr.Zero; the bool is the native success flag, returned
            // unchanged.
            var arg0 = pDevice is null ? global::System.IntPtr.Zero : pDevice.__Instance;
            var __ret = __Internal.OpenDirectX11((__Instance), arg0);
            return __ret;
        }

        // Close DirectX11 objects
        public void CloseDirectX11()
        {
            __Internal.CloseDirectX11((__Instance));
        }

        // Set a DirectX11 device for interop
        public bool SetDX11Device(global::SpoutDX.ID3D11Device pDevice)
        {
            var arg0 = pDevice is null ? global::System.IntPtr.Zero : pDevice.__Instance;
            var __ret = __Internal.SetDX11Device((__Instance), arg0);
            return __ret;
        }

        // Create an interop DirectX device
        // return pointer to the new device
        public global::SpoutDX.ID3D11Device CreateDX11device()
        {
            var __ret = __Internal.CreateDX11device((__Instance));
            // The raw device pointer is wrapped through ID3D11Device.__GetOrCreateInstance with
            // default arguments, so a zero result comes back as null.
            var __result0 = global::SpoutDX.ID3D11Device.__GetOrCreateInstance(__ret);
            return __result0;
        }

        // Open a DirectX11 shared texture
        public bool OpenDX11shareHandle(global::SpoutDX.ID3D11Device pDevice, global::SpoutDX.ID3D11Texture2D ppSharedTexture, global::System.IntPtr dxShareHandle)
        {
            var arg0 = pDevice is null ? global::System.IntPtr.Zero : pDevice.__Instance;
            var arg1 = ppSharedTexture is null ? global::System.IntPtr.Zero : ppSharedTexture.__Instance;
            // Passes the address of the local arg1 to satisfy the native pointer-to-pointer
            // parameter; that local exists only for the length of this call.
            var __ret = __Internal.OpenDX11shareHandle((__Instance), arg0, new IntPtr(&arg1), dxShareHandle);
            return __ret;
        }

        // Get the device adapter name
        public bool GetAdapterName(int index, sbyte* adaptername, int maxchars)
        {
            // The raw buffer pointer is forwarded unchanged, so sizing and pinning are the
            // caller's job; for example, a stackalloc sbyte[256] buffer goes with maxchars 256.
            var __ret = __Internal.GetAdapterName((__Instance), index, adaptername, maxchars);
            return __ret;
        }

        // Set the device adapter to use
        public bool SetAdapter(int index)
        {
            // Unlike the Adapter setter, which calls the same import and discards the result, this
            // method returns the native success flag.
            var __ret = __Internal.SetAdapter((__Instance), index);
            return __ret;
        }

        // Get the device driver name and description
        public bool GetAdapterInfo(sbyte* renderdescription, sbyte* displaydescription, int maxchars)
        {
            // Both description buffers must hold at least maxchars bytes, because the same limit
            // is passed for each.
            var __ret = __Internal.GetAdapterInfo((__Instance), renderdescription, displaydescription, maxchars);
            return __ret;
        }

        // Release a DirectX texture
        public uint ReleaseDX11Texture(global::SpoutDX.ID3D11Texture2D pTexture)
        {
            var arg0 = pTexture is null ? global::System.IntPtr.Zero : pTexture.__Instance;
            // This overload passes only the texture; the two-argument overload below also supplies
            // a device.
            var __ret = __Internal.ReleaseDX11Texture((__Instance), arg0);
            return __ret;
        }

        // Release a DirectX texture using a device
        public uint ReleaseDX11Texture(global::SpoutDX.ID3D11Device pd3dDevice, global::SpoutDX.ID3D11Texture2D pTexture)
        {
            var arg0 = pd3dDevice is null ? global::System.IntPtr.Zero : pd3dDevice.__Instance;
            var arg1 = pTexture is null ? global::System.IntPtr.Zero : pTexture.__Instance;
            // A null device or texture is sent as IntPtr.Zero; the uint is the native return
            // value, passed through as is.
            var __ret = __Internal.ReleaseDX11Texture((__Instance), arg0, arg1);
            return __ret;
        }

        // Release a DirectX device
        public uint ReleaseDX11Device(global::SpoutDX.ID3D11Device pd3dDevice)
        {
            var arg0 = pd3dDevice is null ? global::System.IntPtr.Zero : pd3dDevice.__Instance;
            // The device pointer is taken from the wrapper, so a device obtained from
            // CreateDX11device or DX11Device can be released here.
            var __ret = __Internal.ReleaseDX11Device((__Instance), arg0);
            return __ret;
        }

        // DirectX 11 : Flush and wait for the GPU to finish
        public void FlushWait(global::SpoutDX.ID3D11Device pd3dDevice, global::SpoutDX.ID3D11DeviceContext pImmediateContext)
        {
            var arg0 = pd3dDevice is null ? global::System.IntPtr.Zero : pd3dDevice.__Instance;
            var arg1 = pImmediateContext is null ? global::System.IntPtr.Zero : pImmediateContext.__Instance;
            // Device and context are converted independently, so either one can be sent as
            // IntPtr.Zero while the other is not.
            __Internal.FlushWait((__Instance), arg0, arg1);
        }

        // DirectX 11 : Non flush GPU wait
        public void Wait(global::SpoutDX.ID3D11Device pd3dDevice, global::SpoutDX.ID3D11DeviceContext pImmediateContext)
        {
            var arg0 = pd3dDevice is null ? global::System.IntPtr.Zero : pd3dDevice.__Instance;
            var arg1 = pImmediateContext is null ? global::System.IntPtr.Zero : pImmediateContext.__Instance;
            // Marshals the device and context the same way as FlushWait and calls the separate
            // Wait entry point.
            __Internal.Wait((__Instance), arg0, arg1);
        }

        /// <summary>
        /// Protected, so only derived wrappers can write to the native debug log.
        /// </summary>
        protected void DebugLog(global::SpoutDX.ID3D11Device pd3dDevice, string format)
        {
            var arg0 = pd3dDevice is null ? global::System.IntPtr.Zero : pd3dDevice.__Instance;
            // Percent signs are doubled so the variadic native logger prints the text literally.
            __Internal.DebugLog((__Instance), arg0, format == null ? null : format.Replace("%", "%%"));
        }

        // Get the device pointer
        // Set the device pointer
        public global::SpoutDX.ID3D11Device DX11Device
        {
            get
            {
                // Each read makes a native call and is not cached, so it always reflects the
                // device the native object currently holds.
                var __ret = __Internal.GetDX11Device((__Instance));
                // A zero native pointer is returned as null.
                var __result0 = global::SpoutDX.ID3D11Device.__GetOrCreateInstance(__ret);
                return __result0;
            }

            set
            {
                // This setter calls the same import as SetDX11Device but drops its bool result;
                // call SetDX11Device directly to find out whether the device was accepted.
                var arg0 = value is null ? global::System.IntPtr.Zero : value.__Instance;
                __Internal.SetDX11Device((__Instance), arg0);
            }
        }

        // Adapters
        // Get number of graphics adapters for the system
        public int NumAdapters
        {
            get
            {
                // Queried from the native object on every read, not stored on the managed side.
                var __ret = __Internal.GetNumAdapters((__Instance));
                return __ret;
            }
        }

        // Get the index of the adapter in use
        // Set the adapter to use - must be less than the number returned by GetNumAdapters()
        public int Adapter
        {
            get
            {
                // Each read asks the native object for its current adapter index.
                var __ret = __Internal.GetAdapter((__Instance));
                return __ret;
            }

            set
            {
                // The SetAdapter result is discarded here; with NumAdapters at 2, Adapter = 1
                // requests the second adapter, and SetAdapter(1) reports whether it worked.
                __Internal.SetAdapter((__Instance), value);
            }
        }

        // Get the internal DirectX device context
        public global::SpoutDX.ID3D11DeviceContext DX11Context
        {
            get
            {
                var __ret = __Internal.GetDX11Context((__Instance));
                // Wraps the context pointer through ID3D11DeviceContext.__GetOrCreateInstance, so
                // a zero pointer gives null.
                var __result0 = global::SpoutDX.ID3D11DeviceContext.__GetOrCreateInstance(__ret);
                return __result0;
            }
        }
    }
}
