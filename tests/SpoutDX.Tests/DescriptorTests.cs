using System;
using System.Runtime.InteropServices;
using SpoutDX;
using Xunit;

// Direct3D descriptor helpers, the subresource index, and the exported interface-spec pointers.
public class DescriptorTests
{
    static uint[] Fields(IntPtr block, int count)
    {
        var values = new int[count];
        Marshal.Copy(block, values, 0, count);
        return Array.ConvertAll(values, v => (uint)v);
    }

    [Fact]
    public void Texture2DDescriptorReadsBackWhatItWasBuiltFrom()
    {
        // Width, Height, MipLevels, ArraySize, Format (B8G8R8A8), SampleDesc (1, 0), Usage, BindFlags, CPUAccessFlags, MiscFlags
        uint[] fields = { 640, 480, 1, 1, 87, 1, 0, 0, 8, 0, 2 };
        using var source = new CD3D11TEXTURE2D_DESC();
        Marshal.Copy(Array.ConvertAll(fields, v => (int)v), 0, source.__Instance, fields.Length);
        using var copy = new CD3D11TEXTURE2D_DESC(source);
        Assert.Equal(fields, Fields(copy.__Instance, fields.Length));
    }

    [Fact]
    public void DefaultTagGivesTheStandardRasterizerState()
    {
        using var desc = new CD3D11RASTERIZER_DESC(d3d11.D3D11DEFAULT);
        // SOLID, BACK, not counter-clockwise, no depth bias (int, float, float), depth clip on, the rest off
        Assert.Equal(new uint[] { 3, 3, 0, 0, 0, 0, 1, 0, 0, 0 }, Fields(desc.__Instance, 10));
    }

    [Fact]
    public void BufferDescriptorPutsItsArgumentsInFieldOrder()
    {
        // Arguments: byteWidth, bindFlags, usage, cpuAccess, misc, stride; fields: ByteWidth, Usage, BindFlags, ...
        using var desc = new CD3D11BUFFER_DESC(256, 8, D3D11USAGE.D3D11USAGE_DYNAMIC, 0x10000, 0, 16);
        Assert.Equal(new uint[] { 256, 2, 8, 0x10000, 0, 16 }, Fields(desc.__Instance, 6));
    }

    [Theory]
    [InlineData(2u, 3u, 4u, 14u)]
    [InlineData(4u, 7u, 0u, 4u)]           // no mip levels: the array slice drops out
    [InlineData(1u, 0x80000000u, 2u, 1u)]  // unsigned 32-bit: the product wraps
    public void SubresourceIsMipSlicePlusArraySliceTimesMipLevels(uint mip, uint slice, uint levels, uint index)
    {
        Assert.Equal(index, d3d11.D3D11CalcSubresource(mip, slice, levels));
        Assert.Equal(index, d3d10.D3D10CalcSubresource(mip, slice, levels));
    }

    [Fact]
    public void InterfaceSpecPointerWrittenIsReadBackAndOnlyThere()
    {
        nint client = d3d11.MIDL_itfD3d11_0000_0000V0_0CIfspec, server = d3d11.MIDL_itfD3d11_0000_0000V0_0SIfspec;
        IntPtr ole = ocidl.IOleControlTypes_v1_0_c_ifspec;
        try
        {
            d3d11.MIDL_itfD3d11_0000_0000V0_0CIfspec = 0x1234;
            ocidl.IOleControlTypes_v1_0_c_ifspec = (IntPtr)0x5678;
            Assert.Equal(0x1234, d3d11.MIDL_itfD3d11_0000_0000V0_0CIfspec);
            Assert.Equal(server, d3d11.MIDL_itfD3d11_0000_0000V0_0SIfspec);
            Assert.Equal((IntPtr)0x5678, ocidl.IOleControlTypes_v1_0_c_ifspec);
        }
        finally
        {
            d3d11.MIDL_itfD3d11_0000_0000V0_0CIfspec = client;
            ocidl.IOleControlTypes_v1_0_c_ifspec = ole;
        }
    }
}
