namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    // <summary>
    // Image copy functions using SSE2 for optimization
    // </summary>
    /// <remarks>
    /// File: spoutcopy.h
    /// </remarks>
    public unsafe class SpoutCopy : IDisposable
    {
        /// <summary>
        /// Mirrors the native object's layout byte for byte. The managed side allocates exactly
        /// sizeof(__Internal) for each native instance, so the field order and the Size of 3 must
        /// stay in step with the native class, or the native constructor would write past the
        /// allocation.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 3)]
        public struct __Internal
        {
            /// <summary>
            /// Each flag is a single byte, matching a native one-byte bool. Keep all three in this
            /// order, because the native code reads them by offset.
            /// </summary>
            internal byte m_bSSE2;
            internal byte m_bSSE3;
            internal byte m_bSSSE3;

            /// <summary>
            /// The entry points are mangled native names that encode the parameter list. Changing
            /// any parameter type or count here means the mangled name must change with it, or the
            /// call will bind to the wrong overload or fail to load. Cdecl must match the native
            /// declaration. Suppressing the security check removes a stack walk on every call,
            /// which matters on per-frame copies.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0spoutCopy@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("SpoutDX", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0spoutCopy@@QEAA@AEBV0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1spoutCopy@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);

            /// <summary>
            /// Raw pointers are passed straight through with no length check. The caller must size
            /// both buffers for the whole image; for example, 1920 x 1080 RGBA needs 1920 * 1080 *
            /// 4 = 8,294,400 bytes in each.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CopyPixels@spoutCopy@@QEBAXPEBEPEAEIII_N@Z")]
            internal static extern void CopyPixels(global::System.IntPtr __instance, byte* src, byte* dst,
                uint width, uint height, uint glFormat, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?FlipBuffer@spoutCopy@@QEBAXPEBEPEAEIII@Z")]
            internal static extern void FlipBuffer(global::System.IntPtr __instance, byte* src, byte* dst,
                uint width, uint height, uint glFormat);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?memcpy_sse2@spoutCopy@@QEBAXPEAXPEBX_K@Z")]
            internal static extern void MemcpySse2(global::System.IntPtr __instance, global::System.IntPtr dst,
                global::System.IntPtr src, ulong size);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?rgba2rgba@spoutCopy@@QEBAXPEBXPEAXIII_N@Z")]
            internal static extern void Rgba2rgba(global::System.IntPtr __instance, global::System.IntPtr source,
                global::System.IntPtr dest, uint width, uint height, uint sourcePitch, bool bInvert);

            /// <summary>
            /// Overloads of the same native name differ only in their mangled suffix. The extra
            /// uint here is the destination pitch, placed before the bool.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?rgba2rgba@spoutCopy@@QEBAXPEBXPEAXIIII_N@Z")]
            internal static extern void Rgba2rgba(global::System.IntPtr __instance, global::System.IntPtr source,
                global::System.IntPtr dest, uint width, uint height, uint sourcePitch, uint destPitch, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?rgba2rgbaResample@spoutCopy@@QEBAXPEBXPEAXIIIII_N@Z")]
            internal static extern void Rgba2rgbaResample(global::System.IntPtr __instance, global::System.IntPtr source,
                global::System.IntPtr dest, uint sourceWidth, uint sourceHeight, uint sourcePitch, uint destWidth,
                uint destHeight, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?rgba2bgra@spoutCopy@@QEBAXPEBXPEAXII_N@Z")]
            internal static extern void Rgba2bgra(global::System.IntPtr __instance, global::System.IntPtr rgba_source,
                global::System.IntPtr bgra_dest, uint width, uint height, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?rgba2bgra@spoutCopy@@QEBAXPEBXPEAXIII_N@Z")]
            internal static extern void Rgba2bgra(global::System.IntPtr __instance, global::System.IntPtr rgba_source,
                global::System.IntPtr bgra_dest, uint width, uint height, uint sourcePitch, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?rgba2bgra@spoutCopy@@QEBAXPEBXPEAXIIII_N@Z")]
            internal static extern void Rgba2bgra(global::System.IntPtr __instance, global::System.IntPtr source,
                global::System.IntPtr dest, uint width, uint height, uint sourcePitch, uint destPitch, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?bgra2rgba@spoutCopy@@QEBAXPEBXPEAXII_N@Z")]
            internal static extern void Bgra2rgba(global::System.IntPtr __instance, global::System.IntPtr bgra_source,
                global::System.IntPtr rgba_dest, uint width, uint height, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?RemovePadding@spoutCopy@@QEBAXPEBEPEAEIIII@Z")]
            internal static extern void RemovePadding(global::System.IntPtr __instance, byte* source, byte* dest,
                uint width, uint height, uint source_stride, uint glFormat);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?rgb2rgba@spoutCopy@@QEBAXPEBXPEAXII_N@Z")]
            internal static extern void Rgb2rgba(global::System.IntPtr __instance, global::System.IntPtr rgb_source,
                global::System.IntPtr rgba_dest, uint width, uint height, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?rgb2rgba@spoutCopy@@QEBAXPEBXPEAXIII_N@Z")]
            internal static extern void Rgb2rgba(global::System.IntPtr __instance, global::System.IntPtr rgb_source,
                global::System.IntPtr rgba_dest, uint width, uint height, uint dest_pitch, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?bgr2rgba@spoutCopy@@QEBAXPEBXPEAXII_N@Z")]
            internal static extern void Bgr2rgba(global::System.IntPtr __instance, global::System.IntPtr bgr_source,
                global::System.IntPtr rgba_dest, uint width, uint height, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?bgr2rgba@spoutCopy@@QEBAXPEBXPEAXIII_N@Z")]
            internal static extern void Bgr2rgba(global::System.IntPtr __instance, global::System.IntPtr rgb_source,
                global::System.IntPtr rgba_dest, uint width, uint height, uint dest_pitch, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?rgb2bgra@spoutCopy@@QEBAXPEBXPEAXII_N@Z")]
            internal static extern void Rgb2bgra(global::System.IntPtr __instance, global::System.IntPtr rgb_source,
                global::System.IntPtr bgra_dest, uint width, uint height, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?rgb2bgra@spoutCopy@@QEBAXPEBXPEAXIII_N@Z")]
            internal static extern void Rgb2bgra(global::System.IntPtr __instance, global::System.IntPtr rgb_source,
                global::System.IntPtr bgra_dest, uint width, uint height, uint dest_pitch, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?bgr2bgra@spoutCopy@@QEBAXPEBXPEAXII_N@Z")]
            internal static extern void Bgr2bgra(global::System.IntPtr __instance, global::System.IntPtr bgr_source,
                global::System.IntPtr bgra_dest, uint width, uint height, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?rgba2bgr@spoutCopy@@QEBAXPEBXPEAXII_N@Z")]
            internal static extern void Rgba2bgr(global::System.IntPtr __instance, global::System.IntPtr rgba_source,
                global::System.IntPtr bgr_dest, uint width, uint height, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?bgra2rgb@spoutCopy@@QEBAXPEBXPEAXII_N@Z")]
            internal static extern void Bgra2rgb(global::System.IntPtr __instance, global::System.IntPtr bgra_source,
                global::System.IntPtr rgb_dest, uint width, uint height, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?bgra2bgr@spoutCopy@@QEBAXPEBXPEAXII_N@Z")]
            internal static extern void Bgra2bgr(global::System.IntPtr __instance, global::System.IntPtr bgra_source,
                global::System.IntPtr bgr_dest, uint width, uint height, bool bInvert);

            /// <summary>
            /// The three trailing bools are invert, mirror and swap in that order. The native side
            /// takes them positionally, so they must not be reordered.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?rgba2rgb@spoutCopy@@QEBAXPEBXPEAXIII_N22@Z")]
            internal static extern void Rgba2rgb(global::System.IntPtr __instance, global::System.IntPtr rgba_source,
                global::System.IntPtr rgb_dest, uint width, uint height, uint sourcePitch, bool bInvert, bool bMirror,
                bool bSwapRB);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?rgba2rgbResample@spoutCopy@@QEBAXPEBXPEAXIIIII_N22@Z")]
            internal static extern void Rgba2rgbResample(global::System.IntPtr __instance, global::System.IntPtr source,
                global::System.IntPtr dest, uint sourceWidth, uint sourceHeight, uint sourcePitch, uint destWidth,
                uint destHeight, bool bInvert, bool bMirror, bool bSwapRB);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?rgba2bgr@spoutCopy@@QEBAXPEBXPEAXIII_N@Z")]
            internal static extern void Rgba2bgr(global::System.IntPtr __instance, global::System.IntPtr rgba_source,
                global::System.IntPtr rgb_dest, uint width, uint height, uint sourcePitch, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?rgba2bgrResample@spoutCopy@@QEBAXPEBXPEAXIIIII_N@Z")]
            internal static extern void Rgba2bgrResample(global::System.IntPtr __instance, global::System.IntPtr source,
                global::System.IntPtr dest, uint sourceWidth, uint sourceHeight, uint sourcePitch, uint destWidth, uint destHeight,
                bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CheckSSE@spoutCopy@@IEAAXXZ")]
            internal static extern void CheckSSE(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?rgba_bgra@spoutCopy@@IEBAXPEBXPEAXII_N@Z")]
            internal static extern void RgbaBgra(global::System.IntPtr __instance, global::System.IntPtr rgba_source,
                global::System.IntPtr bgra_dest, uint width, uint height, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?rgba_bgra_sse2@spoutCopy@@IEBAXPEBXPEAXII_N@Z")]
            internal static extern void RgbaBgraSse2(global::System.IntPtr __instance, global::System.IntPtr rgba_source,
                global::System.IntPtr bgra_dest, uint width, uint height, bool bInvert);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("Spout", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?rgba_bgra_sse3@spoutCopy@@IEBAXPEBXPEAXII_N@Z")]
            internal static extern void RgbaBgraSse3(global::System.IntPtr __instance, global::System.IntPtr rgba_source,
                global::System.IntPtr bgra_dest, uint width, uint height, bool bInvert);
        }

        /// <summary>
        /// Maps a native address to its wrapper so that the same pointer yields the same managed
        /// object. It is concurrent because Dispose can run from the finalizer thread while other
        /// threads look up instances.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, SpoutCopy> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, SpoutCopy>();

        /// <summary>
        /// True only when this wrapper allocated the native memory. It decides both whether the
        /// native destructor runs and whether the memory is freed.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Gets the <see cref="T:System.IntPtr" /> address of this instance in unmanaged memory.
        /// </summary>
        public IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Wraps an existing native pointer without taking ownership or registering it in the map.
        /// The caller keeps responsibility for the native object's lifetime.
        /// </summary>
        internal static SpoutCopy __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new SpoutCopy(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// A zero pointer yields null rather than a wrapper. A pointer already in the map returns
        /// the existing wrapper, so callers never get two wrappers over one registered instance.
        /// </summary>
        internal static SpoutCopy __GetOrCreateInstance(global::System.IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == global::System.IntPtr.Zero)
                return null;
            SpoutCopy target;
            if (global::SpoutDX.SpoutCopy.NativeToManagedMap.TryGetValue(native, out target))
            {
                return target;
            }
            else
            {
                target = global::SpoutDX.SpoutCopy.__CreateInstance(native, skipVTables);
                // Only registered when asked, so unsaved wrappers are not found by later lookups
                // and a second call creates a fresh wrapper.
                if (saveInstance)
                    NativeToManagedMap[native] = target;
                return target;
            }
        }

        internal static SpoutCopy __CreateInstance(__Internal native, bool skipVTables = false) {
            return new SpoutCopy(native, skipVTables);
        }

        /// <summary>
        /// Copies the struct value into new unmanaged memory. The wrapper built from it owns that
        /// memory and frees it on Dispose.
        /// </summary>
        private static void* __CopyValue(global::SpoutDX.SpoutCopy.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::SpoutDX.SpoutCopy.__Internal));
            *(global::SpoutDX.SpoutCopy.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Ownership is set after the chained constructor assigns __Instance, because the chained
        /// constructor leaves ownership false.
        /// </summary>
        private SpoutCopy(SpoutCopy.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables) {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero, so Dispose becomes a no-op for this wrapper.
        /// The memory is not owned and not registered here.
        /// </summary>
        protected SpoutCopy(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// Memory is allocated, marked as owned and registered before the native constructor runs,
        /// so Dispose still frees it if construction is interrupted.
        /// </summary>
        public SpoutCopy()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.SpoutCopy.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The native constructor initialises the object in place inside the memory just
            // allocated, and does not allocate its own.
            global::SpoutDX.SpoutCopy.__Internal.ctor((__Instance));
        }

        /// <summary>
        /// Copies the other instance's bytes into freshly owned memory. The other instance must not
        /// have been disposed, since its __Instance would then be zero.
        /// </summary>
        public SpoutCopy(global::SpoutDX.SpoutCopy _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::SpoutDX.SpoutCopy.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((global::SpoutDX.SpoutCopy.__Internal*) __Instance) = *((global::SpoutDX.SpoutCopy.__Internal*) _0.__Instance);
        }

        /// <summary>
        /// The finalizer passes disposing false but still runs the native destructor for owned
        /// memory, so an undisposed owned instance is cleaned up on collection.
        /// </summary>
        ~SpoutCopy()
        {
            Dispose(disposing: false, callNativeDtor: __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            // Skips the finalizer once cleanup has run, so the native destructor is not called
            // twice.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Safe to call more than once: the first call sets __Instance to zero and every later call
        /// returns at the zero check.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            // Unregistered before the memory is released, so no lookup can hand out a wrapper over
            // freed memory.
            NativeToManagedMap.TryRemove(__Instance, out var _);
            // The destructor runs before the free because it operates on that same memory.
            if (callNativeDtor)
                global::SpoutDX.SpoutCopy.__Internal.dtor((__Instance));
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            // Zeroing marks the wrapper as disposed. Any method called after this passes a zero
            // instance pointer to native code, so no method may be used after Dispose.
            __Instance = IntPtr.Zero;
        }

        /// <param name="src">
        /// Source image data
        /// </param>
        /// <param name="dst">
        /// Destination image data
        /// </param>
        /// <param name="width">
        /// Width
        /// </param>
        /// <param name="height">
        /// Height
        /// </param>
        /// <param name="glFormat">
        /// OpenGL format GL_RGBA GL_BGRA GL_LUMINANCE
        /// </param>
        /// <param name="bInvert">
        /// Vertical flip
        /// </param>
        /// <summary>
        /// <para>Faster memory block copier for systems without optimised functions
        /// </para>
        /// <para>Copy a source buffer of pixel data to destination using the fastest method available
        /// </para>
        /// </summary>
        public void CopyPixels(byte* src, byte* dst, uint width, uint height, uint glFormat, bool bInvert)
        {
            // The instance pointer is passed as the native this. glFormat selects bytes per pixel,
            // so the buffers must be sized for that format.
            global::SpoutDX.SpoutCopy.__Internal.CopyPixels((__Instance), src, dst, width, height, glFormat,
                bInvert);
        }

        /// <param name="src">
        /// Source buffer
        /// </param>
        /// <param name="dst">
        /// Destination buffer
        /// </param>
        /// <param name="width">
        /// Width in pixels
        /// </param>
        /// <param name="height">
        /// Height in pixels
        /// </param>
        /// <param name="glFormat">
        /// OpenGL format GL_RGBA / GL_LUMINANCE
        /// </param>
        /// <summary>
        /// <para>Copy and flip a source buffer into a destination buffer
        /// </para>
        /// </summary>
        public void FlipBuffer(byte* src, byte* dst, uint width, uint height, uint glFormat)
        {
            // Source and destination are separate buffers, and each must hold width * height
            // pixels of the given format.
            global::SpoutDX.SpoutCopy.__Internal.FlipBuffer((__Instance), src, dst, width, height, glFormat);
        }

        /// <param name="dst">
        /// Destination buffer
        /// </param>
        /// <param name="src">
        /// Source buffer
        /// </param>
        /// <param name="size">
        /// Source size in bytes
        /// </param>
        /// <summary>
        /// <para>memcpy with SSE2 ( https://stackoverflow.com/questions/16638335/understanding-sse-2-instructions-to-copy-memory-faster-than-memcpy )
        /// </para>
        /// </summary>
        public void MemcpySse2(IntPtr dst, IntPtr src, ulong size)
        {
            // The size is a byte count, not a pixel count. For example, 1280 x 720 RGBA is 1280 *
            // 720 * 4 = 3,686,400 bytes.
            global::SpoutDX.SpoutCopy.__Internal.MemcpySse2((__Instance), dst, src, size);
        }

        /// <param name="source">
        /// Source image data
        /// </param>
        /// <param name="dest">
        /// Destination image data
        /// </param>
        /// <param name="width">
        /// Width
        /// </param>
        /// <param name="height">
        /// Height
        /// </param>
        /// <param name="sourcePitch">
        /// Source width
        /// </param>
        /// <param name="bInvert">
        /// Vertical flip
        /// </param>
        /// <summary>
        /// <para>Convert 4 channel RGBA to RGBA and invert vertically using SSE3 and SSSE3 if available
        /// </para>
        /// <para>Reads and writes must be multiple of 16 bytes (4 pixels)
        /// </para>
        /// <para>Alignment is not checked. Could use instead _mm_loadu_si128 / _mm_storeu_si128
        /// |
        /// https://www.codeproject.com/articles/874396/crossplatform-cplusplus-simd-intrinsics-wrapper
        /// </para>
        /// </summary>
        public void Rgba2rgba(IntPtr source, IntPtr dest, uint width, uint height, uint sourcePitch, bool bInvert)
        {
            // Per the notes above, row reads and writes work in 16-byte blocks, that is 4 RGBA
            // pixels. A width of 1920 fits this; a width of 1921 leaves a remainder of one pixel.
            global::SpoutDX.SpoutCopy.__Internal.Rgba2rgba((__Instance), source, dest, width, height, sourcePitch,
                bInvert);
        }

        /// <param name="source">
        /// Source image data
        /// </param>
        /// <param name="dest">
        /// Destination image data
        /// </param>
        /// <param name="width">
        /// Source width
        /// </param>
        /// <param name="height">
        /// Height
        /// </param>
        /// <param name="sourcePitch">
        /// Source pitch
        /// </param>
        /// <param name="destPitch">
        /// Destination pitch
        /// </param>
        /// <param name="bInvert">
        /// Vertical flip
        /// </param>
        /// <summary>
        /// <para>Convert 4 channel RGBA to RGBA and invert vertically using SSE3 and SSSE3 if available
        /// </para>
        /// <para>Reads and writes must be multiple of 16 bytes (4 pixels)
        /// </para>
        /// <para>Alignment is not checked. Could use instead _mm_loadu_si128 / _mm_storeu_si128
        /// |
        /// https://www.codeproject.com/articles/874396/crossplatform-cplusplus-simd-intrinsics-wrapper
        /// </para>
        /// </summary>
        public void Rgba2rgba(IntPtr source, IntPtr dest, uint width, uint height, uint sourcePitch, uint destPitch, bool bInvert)
        {
            // Separate source and destination pitches let either buffer carry row padding. Each
            // pitch must be at least one row of the image width.
            global::SpoutDX.SpoutCopy.__Internal.Rgba2rgba((__Instance), source, dest, width, height, sourcePitch, destPitch,
                bInvert);
        }

        /// <param name="source">
        /// Source buffer
        /// </param>
        /// <param name="dest">
        /// Destination buffer
        /// </param>
        /// <param name="sourceWidth">
        /// Source width
        /// </param>
        /// <param name="sourceHeight">
        /// Source height
        /// </param>
        /// <param name="destWidth">
        /// Desired destination width (image is resized)
        /// </param>
        /// <param name="destHeight">
        /// Desired destination height (image is resized)
        /// </param>
        /// <param name="sourcePitch">
        /// Source pitch
        /// </param>
        /// <param name="bInvert">
        /// Vertical flip
        /// </param>
        /// <summary>
        /// <para>Convert RGBA to RGBA with resample to an output of arbitrary size
        /// </para>
        /// </summary>
        public void Rgba2rgbaResample(IntPtr source, IntPtr dest, uint sourceWidth, uint sourceHeight,
            uint sourcePitch, uint destWidth, uint destHeight, bool bInvert)
        {
            // The destination is sized by the destination dimensions, not the source. For example,
            // resampling to 640 x 360 RGBA needs 640 * 360 * 4 = 921,600 bytes.
            global::SpoutDX.SpoutCopy.__Internal.Rgba2rgbaResample((__Instance), source, dest, sourceWidth,
                sourceHeight, sourcePitch, destWidth, destHeight, bInvert);
        }

        /// <param name="rgba_source">
        /// Source image data
        /// </param>
        /// <param name="bgra_dest">
        /// Destination image data
        /// </param>
        /// <param name="width">
        /// Width
        /// </param>
        /// <param name="height">
        /// Height
        /// </param>
        /// <param name="bInvert">
        /// Vertical flip
        /// </param>
        /// <summary>
        /// <para>RGBA to BGRA 8 bit fixed size
        /// </para>
        /// </summary>
        public void Rgba2bgra(IntPtr rgba_source, IntPtr bgra_dest, uint width, uint height, bool bInvert)
        {
            // The fixed-size form takes no pitch, so both buffers must be tightly packed at width
            // * 4 bytes per row.
            global::SpoutDX.SpoutCopy.__Internal.Rgba2bgra((__Instance), rgba_source, bgra_dest, width, height,
                bInvert);
        }

        /// <param name="rgba_source">
        /// Source image data
        /// </param>
        /// <param name="bgra_dest">
        /// Destination image data
        /// </param>
        /// <param name="width">
        /// Width
        /// </param>
        /// <param name="height">
        /// Height
        /// </param>
        /// <param name="sourcePitch">
        /// Source width
        /// </param>
        /// <param name="bInvert">
        /// Vertical flip
        /// </param>
        /// <summary>
        /// <para>RGBA to BGRA 8 bit variable size with pitch
        /// </para>
        /// </summary>
        public void Rgba2bgra(IntPtr rgba_source, IntPtr bgra_dest, uint width, uint height, uint sourcePitch, bool bInvert)
        {
            // Only the source may carry padding; the destination is written packed at width * 4
            // bytes per row.
            global::SpoutDX.SpoutCopy.__Internal.Rgba2bgra((__Instance), rgba_source, bgra_dest, width, height,
                sourcePitch,
                bInvert);
        }

        /// <param name="source">
        /// Source image data
        /// </param>
        /// <param name="dest">
        /// Destination image data
        /// </param>
        /// <param name="width">
        /// Width
        /// </param>
        /// <param name="height">
        /// Height
        /// </param>
        /// <param name="sourcePitch">
        /// Source pitch
        /// </param>
        /// <param name="destPitch">
        /// Destination pitch
        /// </param>
        /// <param name="bInvert">
        /// Vertical flip
        /// </param>
        /// <summary>
        /// <para>RGBA to BGRA 8 bit variable size with pitch
        /// </para>
        /// </summary>
        public void Rgba2bgra(IntPtr source, IntPtr dest, uint width, uint height, uint sourcePitch,
            uint destPitch, bool bInvert)
        {
            global::SpoutDX.SpoutCopy.__Internal.Rgba2bgra((__Instance), source, dest, width, height, sourcePitch,
                destPitch, bInvert);
        }

        /// <param name="bgra_source">
        /// Source image data
        /// </param>
        /// <param name="rgba_dest">
        /// Destination image data
        /// </param>
        /// <param name="width">
        /// Width
        /// </param>
        /// <param name="height">
        /// Height
        /// </param>
        /// <param name="bInvert">
        /// Vertical flip
        /// </param>
        public void Bgra2rgba(IntPtr bgra_source, IntPtr rgba_dest, uint width, uint height, bool bInvert)
        {
            // Both buffers are packed RGBA/BGRA at 4 bytes per pixel; only the byte order within
            // each pixel changes.
            global::SpoutDX.SpoutCopy.__Internal.Bgra2rgba((__Instance), bgra_source, rgba_dest, width, height,
                bInvert);
        }

        /// <param name="source">
        /// Source buffer
        /// </param>
        /// <param name="dest">
        /// Destination buffer
        /// </param>
        /// <param name="width">
        /// Source with in pixels
        /// </param>
        /// <param name="height">
        /// Source height in pixels
        /// </param>
        /// <param name="source_stride">
        /// Source pitch in pixels
        /// </param>
        /// <param name="glFormat">
        /// OpenGL format GL_RGBA, GL_BGRA, or GL_LUMINANCE
        /// </param>
        /// <summary>
        /// <para>Remove pitch padding bytes from a buffer ( the reverse of AddPadding() )
        /// If the texture dimensions have been reduced by an integer scale already
        /// this can be used to remove pitch padding on its own
        /// </para>
        /// </summary>
        public void RemovePadding(byte* source, byte* dest, uint width, uint height, uint source_stride, uint glFormat)
        {
            // With the stride in pixels as documented, a 1000-pixel-wide RGBA image with a stride
            // of 1024 drops 24 pixels (96 bytes) per row. The destination then needs 1000 * 4 *
            // height bytes.
            global::SpoutDX.SpoutCopy.__Internal.RemovePadding((__Instance), source, dest, width, height,
                source_stride, glFormat);
        }

        /// <summary>
        /// <para>24 bit RGB to 32 bit RGBA
        /// </para>
        /// <para>DirectX RGB textures do not have an alpha channel.
        /// </para>
        /// <para>Although it should be possible to create an RGBA DirectX texture with a stride of 3
        /// for 8 and 16 bit and 3 * 4 for 32 bit
        /// </para>
        /// <para>,it does not match the size of 3 channels of any kind.
        /// so RGB textures cannot be copied and must be converted to RGBA
        /// </para>
        /// </summary>
        public void Rgb2rgba(IntPtr rgb_source, IntPtr rgba_dest, uint width, uint height, bool bInvert)
        {
            // The source holds 3 bytes per pixel and the destination 4. For example, 1920 x 1080
            // reads 6,220,800 bytes and writes 8,294,400 bytes.
            global::SpoutDX.SpoutCopy.__Internal.Rgb2rgba((__Instance), rgb_source, rgba_dest, width, height,
                bInvert);
        }

        /// <summary>
        /// dest_pitch lets the RGBA destination rows be longer than width * 4. The source is still
        /// read as packed RGB.
        /// </summary>
        public void Rgb2rgba(IntPtr rgb_source, IntPtr rgba_dest, uint width, uint height, uint dest_pitch,
            bool bInvert)
        {
            global::SpoutDX.SpoutCopy.__Internal.Rgb2rgba((__Instance), rgb_source, rgba_dest, width, height,
                dest_pitch, bInvert);
        }

        /// <summary>
        /// <para>24 bit BGR to 32 bit RGBA
        /// </para>
        /// </summary>
        public void Bgr2rgba(IntPtr bgr_source, IntPtr rgba_dest, uint width, uint height, bool bInvert)
        {
            // Same sizes as the RGB form: 3 bytes per pixel in, 4 out, with red and blue exchanged
            // on the way.
            global::SpoutDX.SpoutCopy.__Internal.Bgr2rgba((__Instance), bgr_source, rgba_dest, width, height,
                bInvert);
        }

        /// <summary>
        /// The parameter is named rgb_source but carries BGR data, as the method name states.
        /// </summary>
        public void Bgr2rgba(IntPtr rgb_source, IntPtr rgba_dest, uint width, uint height, uint dest_pitch,
            bool bInvert)
        {
            global::SpoutDX.SpoutCopy.__Internal.Bgr2rgba((__Instance), rgb_source, rgba_dest, width, height,
                dest_pitch, bInvert);
        }

        /// <summary>
        /// <para>24 bit RGB to 32 bit BGRA
        /// </para>
        /// </summary>
        public void Rgb2bgra(IntPtr rgb_source, IntPtr bgra_dest, uint width, uint height, bool bInvert)
        {
            global::SpoutDX.SpoutCopy.__Internal.Rgb2bgra((__Instance), rgb_source, bgra_dest, width, height,
                bInvert);
        }

        public void Rgb2bgra(IntPtr rgb_source, IntPtr bgra_dest, uint width, uint height, uint dest_pitch,
            bool bInvert)
        {
            global::SpoutDX.SpoutCopy.__Internal.Rgb2bgra((__Instance), rgb_source, bgra_dest, width, height,
                dest_pitch, bInvert);
        }

        /// <summary>
        /// <para>24 bit BGR to 32 bit BGRA
        /// </para>
        /// </summary>
        public void Bgr2bgra(IntPtr bgr_source, IntPtr bgra_dest, uint width, uint height, bool bInvert)
        {
            global::SpoutDX.SpoutCopy.__Internal.Bgr2bgra((__Instance), bgr_source, bgra_dest, width, height,
                bInvert);
        }

        /// <summary>
        /// <para>32 bit RGBA to 24 bit BGR
        /// </para>
        /// </summary>
        public void Rgba2bgr(IntPtr rgba_source, IntPtr bgr_dest, uint width, uint height, bool bInvert)
        {
            // Shrinks 4 bytes per pixel to 3, so the destination needs only width * height * 3
            // bytes.
            global::SpoutDX.SpoutCopy.__Internal.Rgba2bgr((__Instance), rgba_source, bgr_dest, width, height,
                bInvert);
        }

        /// <summary>
        /// <para>32 bit BGRA to 24 bit RGB
        /// </para>
        /// </summary>
        public void Bgra2rgb(IntPtr bgra_source, IntPtr rgb_dest, uint width, uint height, bool bInvert)
        {
            global::SpoutDX.SpoutCopy.__Internal.Bgra2rgb((__Instance), bgra_source, rgb_dest, width, height,
                bInvert);
        }

        /// <summary>
        /// <para>32 bit BGRA to 24 bit BGR
        /// </para>
        /// </summary>
        public void Bgra2bgr(IntPtr bgra_source, IntPtr bgr_dest, uint width, uint height, bool bInvert)
        {
            global::SpoutDX.SpoutCopy.__Internal.Bgra2bgr((__Instance), bgra_source, bgr_dest, width, height,
                bInvert);
        }

        /// <param name="rgba_source">
        /// Source image data
        /// </param>
        /// <param name="rgb_dest">
        /// Destination image data
        /// </param>
        /// <param name="width">
        /// Dimensions
        /// </param>
        /// <param name="height">
        /// Dimensions
        /// </param>
        /// <param name="sourcePitch">
        /// Source pitch
        /// </param>
        /// <param name="bInvert">
        /// Vertical flip
        /// </param>
        /// <param name="bMirror">
        /// Mirror
        /// </param>
        /// <param name="bSwapRB">
        /// Swap R/B
        /// </param>
        /// <summary>
        /// <para>32 bit RGBA to 24 bit RGB for reading texture pixels (e.g. for OSC)
        /// </para>
        /// <para>Mirror and Red/Blue swaps for Syphon
        /// </para>
        /// <para>Vertical flip is applied to the DirectX-to-OpenGL texture copy.
        /// </para>
        /// </summary>
        public void Rgba2rgb(IntPtr rgba_source, IntPtr rgb_dest, uint width, uint height, uint sourcePitch, bool bInvert, bool bMirror, bool bSwapRB)
        {
            // The source may be padded through sourcePitch. The destination is packed RGB at width
            // * 3 bytes per row.
            global::SpoutDX.SpoutCopy.__Internal.Rgba2rgb((__Instance), rgba_source, rgb_dest, width, height,
                sourcePitch,
                bInvert, bMirror, bSwapRB);
        }

        /// <param name="source">
        /// Source buffer
        /// </param>
        /// <param name="dest">
        /// Destination buffer
        /// </param>
        /// <param name="sourceWidth">
        /// Source width
        /// </param>
        /// <param name="sourceHeight">
        /// Source height
        /// </param>
        /// <param name="sourcePitch">
        /// Source pitch
        /// </param>
        /// <param name="destWidth">
        /// Desired destination width (image is resized)
        /// </param>
        /// <param name="destHeight">
        /// Desired destination height (image is resized)
        /// </param>
        /// <param name="bInvert">
        /// Vertical flip
        /// </param>
        /// <param name="bMirror">
        /// Mirror
        /// </param>
        /// <param name="bSwapRB">
        /// Swap R/B
        /// </param>
        /// <summary>
        /// <para>RGBA to RGB with resample to an output of arbitrary size
        /// </para>
        /// </summary>
        public void Rgba2rgbResample(IntPtr source, IntPtr dest, uint sourceWidth, uint sourceHeight, uint sourcePitch,
            uint destWidth, uint destHeight, bool bInvert, bool bMirror, bool bSwapRB)
        {
            // The destination is packed RGB at destWidth * destHeight * 3 bytes. For example, 320
            // x 240 gives 230,400 bytes.
            global::SpoutDX.SpoutCopy.__Internal.Rgba2rgbResample((__Instance), source, dest, sourceWidth,
                sourceHeight,
                sourcePitch, destWidth, destHeight, bInvert, bMirror, bSwapRB);
        }

        /// <param name="rgba_source">
        /// Source image data
        /// </param>
        /// <param name="rgb_dest">
        /// Destination image data
        /// </param>
        /// <param name="width">
        /// Dimensions
        /// </param>
        /// <param name="height">
        /// Dimensions
        /// </param>
        /// <param name="sourcePitch">
        /// Source pitch
        /// </param>
        /// <param name="bInvert">
        /// Vertical flip
        /// </param>
        /// <summary>
        /// <para>32 bit RGBA to 24 bit BGR
        /// </para>
        /// </summary>
        public void Rgba2bgr(IntPtr rgba_source, IntPtr rgb_dest, uint width, uint height, uint sourcePitch, bool bInvert)
        {
            // The parameter is named rgb_dest but receives BGR bytes, as the method name states.
            global::SpoutDX.SpoutCopy.__Internal.Rgba2bgr((__Instance), rgba_source, rgb_dest, width, height,
                sourcePitch,
                bInvert);
        }

        /// <param name="source">
        /// Source buffer
        /// </param>
        /// <param name="dest">
        /// Destination buffer
        /// </param>
        /// <param name="sourceWidth">
        /// Source width
        /// </param>
        /// <param name="sourceHeight">
        /// Source height
        /// </param>
        /// <param name="sourcePitch">
        /// Source pitch
        /// </param>
        /// <param name="destWidth">
        /// Desired destination width (image is resized)
        /// </param>
        /// <param name="destHeight">
        /// Desired destination height (image is resized)
        /// </param>
        /// <param name="bInvert">
        /// Vertical flip
        /// </param>
        /// <summary>
        /// <para>RGBA to BGR with resample to an output of arbitrary size
        /// </para>
        /// </summary>
        public void Rgba2bgrResample(IntPtr source, IntPtr dest, uint sourceWidth, uint sourceHeight,
            uint sourcePitch, uint destWidth, uint destHeight, bool bInvert)
        {
            // Unlike the RGB resample, this takes no mirror or swap flags; the BGR order is fixed.
            global::SpoutDX.SpoutCopy.__Internal.Rgba2bgrResample((__Instance), source, dest, sourceWidth,
                sourceHeight,
                sourcePitch, destWidth, destHeight, bInvert);
        }

        /// <summary>
        /// <para>Check whether SSE2 is available
        /// </para>
        /// <para>Several alternatives exist but leverage inline assembler which compilers vary in support for.
        /// </para>
        /// <para>This version is based on the MS link below for calling <c>cpuid()</c>.
        /// </para>
        /// <para>Warning. SSE3, SSE4 and AVX2 are available on Intel CPU's,
        /// </para>
        /// <para>but not on all AMD CPU's.
        /// For reference, MFCFilters uses SSE3 instructions but could not use
        /// </para>
        /// <para>on an AMD CPU (Athlon XP 2600+ (1.92 GHz)).
        /// SSE4 and AVX2 are Intel CPU only and not available on most AMD CPU's.
        /// See also:
        /// https://msdn.microsoft.com/en-us/library/windows/desktop/hh977022.aspx
        /// https://msdn.microsoft.com/en-us/library/windows/desktop/hh977023.aspx
        ///
        ///
        /// This function identifies the availability of SSE instructions
        ///
        /// Note: 	Technically, you must check both the OSXSAVE bit in CPUID.1H:ECX and the
        /// 		XSETBV instruction to determine OS support for AVX/SSE components.
        /// 		To keep it simple use _may_i_use_cpu_feature(_FEATURE_AVX) intrinsic.
        /// </para>
        /// </summary>
        protected void CheckSSE()
        {
            // Protected because it updates the instance's SSE flags that the optimised copies rely
            // on.
            global::SpoutDX.SpoutCopy.__Internal.CheckSSE((__Instance));
        }

        /// <summary>
        /// <para>General 4 channel functions
        /// These are the same as rgba_rgba (public) unless SSE optimizer is available
        /// </para>
        /// </summary>
        protected void RgbaBgra(IntPtr rgba_source, IntPtr bgra_dest, uint width, uint height, bool bInvert)
        {
            // Takes no pitch, so both buffers must be packed at width * 4 bytes per row.
            global::SpoutDX.SpoutCopy.__Internal.RgbaBgra((__Instance), rgba_source, bgra_dest, width, height,
                bInvert);
        }

        /// <summary>
        /// Same contract as RgbaBgra, using the SSE2 path, so it must only be called on hardware
        /// with SSE2.
        /// </summary>
        protected void RgbaBgraSse2(IntPtr rgba_source, IntPtr bgra_dest, uint width, uint height, bool bInvert)
        {
            global::SpoutDX.SpoutCopy.__Internal.RgbaBgraSse2((__Instance), rgba_source, bgra_dest, width, height,
                bInvert);
        }

        /// <summary>
        /// Same contract as RgbaBgra, using the SSE3 path, so it must only be called on hardware
        /// with SSE3.
        /// </summary>
        protected void RgbaBgraSse3(IntPtr rgba_source, IntPtr bgra_dest, uint width, uint height, bool bInvert)
        {
            global::SpoutDX.SpoutCopy.__Internal.RgbaBgraSse3((__Instance), rgba_source, bgra_dest, width, height,
                bInvert);
        }
    }
}
