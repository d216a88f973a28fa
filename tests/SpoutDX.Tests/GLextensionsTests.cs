using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SpoutDX;
using Xunit;

// The GL extension loader and the stand-in GL objects reached through the loaded pointers.
public unsafe class GLextensionsTests
{
    const uint FRAMEBUFFER = 0x8D40, RENDERBUFFER = 0x8D41, COLOR_ATTACHMENT0 = 0x8CE0, RGBA8 = 0x8058;
    const uint COMPLETE = 0x8CD5, INCOMPLETE_ATTACHMENT = 0x8CD6, MISSING_ATTACHMENT = 0x8CD7;
    const uint PIXEL_PACK_BUFFER = 0x88EB, STREAM_READ = 0x88E1, READ_ONLY = 0x88B8;

    [Fact]
    public void FramebufferIsCompleteOnceARenderbufferWithStorageIsAttached()
    {
        Assert.NotEqual(0u, SpoutGLextensions.LoadGLextensions());
        uint fbo, rb;
        SpoutGLextensions.GlGenFramebuffersEXT(1, &fbo);
        SpoutGLextensions.GlGenRenderbuffersEXT(1, &rb);
        SpoutGLextensions.GlBindFramebufferEXT(FRAMEBUFFER, fbo);
        Assert.Equal(MISSING_ATTACHMENT, SpoutGLextensions.GlCheckFramebufferStatusEXT(FRAMEBUFFER));
        SpoutGLextensions.GlBindRenderbufferEXT(RENDERBUFFER, rb);
        SpoutGLextensions.GlFramebufferRenderbufferEXT(FRAMEBUFFER, COLOR_ATTACHMENT0, RENDERBUFFER, rb);
        Assert.Equal(INCOMPLETE_ATTACHMENT, SpoutGLextensions.GlCheckFramebufferStatusEXT(FRAMEBUFFER));
        SpoutGLextensions.GlRenderbufferStorageEXT(RENDERBUFFER, RGBA8, 16, 8);
        Assert.Equal(COMPLETE, SpoutGLextensions.GlCheckFramebufferStatusEXT(FRAMEBUFFER));
        SpoutGLextensions.GlBindFramebufferEXT(FRAMEBUFFER, 0);
        SpoutGLextensions.GlDeleteFramebuffersEXT(1, &fbo);
        SpoutGLextensions.GlDeleteRenderBuffersEXT(1, &rb);
        Assert.Equal(0, SpoutGLextensions.GlIsFramebufferEXT(fbo));
    }

    [Theory]
    [InlineData("GL_EXT_framebuffer_object", true)]
    [InlineData("WGL_NV_DX_interop", true)]
    [InlineData("GL_EXT_framebuffer", false)]  // only a prefix of a listed name
    [InlineData("GL_XYZ_not_an_extension", false)]
    [InlineData("", false)]
    public void ExtensionIsSupportedOnlyWhenListed(string name, bool supported)
    {
        Assert.Equal(supported, SpoutGLextensions.IsExtensionSupported(name));
    }

    [Fact]
    public void MappedBufferHoldsItsDataAndMapsOnceAtATime()
    {
        Assert.True(SpoutGLextensions.LoadPBOextensions());
        uint pbo;
        byte[] data = { 1, 2, 3, 4, 5 };
        SpoutGLextensions.GlGenBuffersEXT(1, &pbo);
        SpoutGLextensions.GlBindBufferEXT(PIXEL_PACK_BUFFER, pbo);
        fixed (byte* p = data)
            SpoutGLextensions.GlBufferDataEXT(PIXEL_PACK_BUFFER, data.Length, (IntPtr)p, STREAM_READ);
        var mapped = (byte*)SpoutGLextensions.GlMapBufferEXT(PIXEL_PACK_BUFFER, READ_ONLY);
        Assert.Equal(data, new ReadOnlySpan<byte>(mapped, data.Length).ToArray());
        Assert.Equal(IntPtr.Zero, SpoutGLextensions.GlMapBufferEXT(PIXEL_PACK_BUFFER, READ_ONLY));
        SpoutGLextensions.GlUnmapBufferEXT(PIXEL_PACK_BUFFER);
        Assert.Equal(IntPtr.Zero, SpoutGLextensions.GlMapBufferRangeEXT(PIXEL_PACK_BUFFER, 2, 4, READ_ONLY));  // past the end
        SpoutGLextensions.GlBindBufferEXT(PIXEL_PACK_BUFFER, 0);
        SpoutGLextensions.GlDeleteBuffersEXT(1, &pbo);
    }

    [Fact]
    public void InteropOpensOnlyADeviceAndRegistersOnlyKnownObjects()
    {
        Assert.True(SpoutGLextensions.LoadInteropExtensions());
        Assert.Equal(IntPtr.Zero, SpoutGLextensions.WglDXOpenDeviceNV(IntPtr.Zero));
        using var dx = new SpoutDirectX();
        var device = dx.CreateDX11device();
        IntPtr handle = SpoutGLextensions.WglDXOpenDeviceNV(device.__Instance);
        Assert.NotEqual(IntPtr.Zero, handle);
        Assert.Equal(IntPtr.Zero, SpoutGLextensions.WglDXRegisterObjectNV(handle, device.__Instance, 1, 0x0DE1, 1));  // not a texture
        Assert.Equal(1, SpoutGLextensions.WglDXCloseDeviceNV(handle));
        Assert.Equal(0, SpoutGLextensions.WglDXCloseDeviceNV(handle));
        dx.ReleaseDX11Device(device);
    }

    [Fact]
    public void ProcSetFromManagedCodeStaysCallableAfterACollection()
    {
        var bound = SetBindFramebuffer();
        GC.Collect();
        GC.WaitForPendingFinalizers();
        GC.Collect();
        SpoutGLextensions.GlBindFramebufferEXT(FRAMEBUFFER, 7);
        Assert.Equal(new uint[] { 7 }, bound);
        Assert.True(SpoutGLextensions.LoadFBOextensions());
    }

    // The delegate is made here so that nothing but the native slot refers to it afterwards.
    [MethodImpl(MethodImplOptions.NoInlining)]
    static List<uint> SetBindFramebuffer()
    {
        var bound = new List<uint>();
        SpoutGLextensions.GlBindFramebufferEXT = (target, framebuffer) => bound.Add(framebuffer);
        return bound;
    }

    [Fact]
    public void ExtLogPrintsPercentSignsLiterally()
    {
        string path = Path.GetTempFileName();
        int file = open(path, 1 /* O_WRONLY */), saved = dup(2);
        dup2(file, 2);
        SpoutGLextensions.ExtLog(LogLevel.LOG_WARNING, "100% done");
        dup2(saved, 2);
        close(file);
        close(saved);
        Assert.Contains("WARNING : 100% done\n", File.ReadAllText(path));
        File.Delete(path);
    }

    [DllImport("libc.so.6")] static extern int open(string path, int flags);
    [DllImport("libc.so.6")] static extern int dup(int fd);
    [DllImport("libc.so.6")] static extern int dup2(int fd, int to);
    [DllImport("libc.so.6")] static extern int close(int fd);
}
