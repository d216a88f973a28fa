using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace SpoutDX.Tests
{
    // Jobs 4, 5, 9 and 10 through the utility classes SpoutFrameCount, SpoutSharedMemory, SpoutDirectX and SpoutCopy.
    public unsafe class UtilityTests
    {
        static string NewName() => "util-test-" + Guid.NewGuid().ToString("N")[..12];

        static bool InSharedMemory(string name) => Directory.GetFiles("/dev/shm").Any(f => f.Contains(name));

        // Opaque RGBA pixels (alpha 255, which the 24-bit forms give back) that differ in every colour byte.
        static byte[] Rgba(int w, int h) =>
            Enumerable.Range(0, w * h * 4).Select(i => i % 4 == 3 ? (byte)255 : (byte)(i * 5 + 1)).ToArray();

        static byte[] Rows(byte[] image, int pitch, params int[] rows) =>
            rows.SelectMany(r => image.Skip(r * pitch).Take(pitch)).ToArray();

        [Fact]
        public void Job10_CopiesFlipsUnpadsAndResamples()
        {
            using var copy = new SpoutCopy();
            byte[] image = Rgba(3, 2), flipped = new byte[24], unpadded = new byte[8], half = new byte[8], moved = new byte[24];
            var padded = new byte[] { 1, 2, 3, 4, 9, 9, 9, 9, 5, 6, 7, 8, 9, 9, 9, 9 };  // 1-pixel rows, 2-pixel stride
            var wide = Rgba(4, 2);
            fixed (byte* src = image, dst = flipped, pad = padded, unpad = unpadded, w = wide, h = half, m = moved)
            {
                copy.FlipBuffer(src, dst, 3, 2, 0x1908);
                copy.RemovePadding(pad, unpad, 1, 2, 2, 0x1908);
                copy.Rgba2rgbaResample((IntPtr)w, (IntPtr)h, 4, 2, 16, 2, 1, false);
                copy.MemcpySse2((IntPtr)m, (IntPtr)src, 24);
            }
            Assert.Equal(Rows(image, 12, 1, 0), flipped);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, unpadded);
            Assert.Equal(wide.Take(4).Concat(wide.Skip(8).Take(4)), half);
            Assert.Equal(image, moved);
        }

        // Each conversion and its reverse give the input back; inverted twice, the rows come back in order too.
        [Theory]
        [InlineData("bgra", false)]
        [InlineData("bgra", true)]
        [InlineData("bgr", false)]
        [InlineData("bgr", true)]
        [InlineData("rgb", true)]
        public void Job10_ConversionAndItsReverse_GiveTheInput(string via, bool invert)
        {
            using var copy = new SpoutCopy();
            var image = Rgba(3, 2);
            var middle = new byte[via == "bgra" ? 24 : 18];
            var back = new byte[24];
            fixed (byte* s = image, m = middle, b = back)
            {
                IntPtr src = (IntPtr)s, mid = (IntPtr)m, dst = (IntPtr)b;
                if (via == "bgra") { copy.Rgba2bgra(src, mid, 3, 2, invert); copy.Bgra2rgba(mid, dst, 3, 2, invert); }
                if (via == "bgr") { copy.Rgba2bgr(src, mid, 3, 2, invert); copy.Bgr2rgba(mid, dst, 3, 2, invert); }
                if (via == "rgb") { copy.Rgba2rgb(src, mid, 3, 2, 12, invert, false, false); copy.Rgb2rgba(mid, dst, 3, 2, invert); }
            }
            Assert.Equal(image[(invert ? 12 : 0) + (via == "rgb" ? 0 : 2)], middle[0]);  // red and blue swapped or kept
            Assert.Equal(image, back);
        }

        [Fact]
        public void Job5_SharedMemory_WrittenByOne_IsReadByAnotherOnTheSameName()
        {
            string name = NewName();
            using (var writer = new SpoutSharedMemory())
            using (var reader = new SpoutSharedMemory())
            {
                Assert.False(reader.Open(name));
                Assert.Equal(SpoutCreateResult.SPOUT_CREATE_SUCCESS, writer.Create(name, 16));
                sbyte* w = writer.Lock;
                w[0] = 42; w[15] = -7;
                writer.Unlock();
                Assert.True(reader.Open(name));
                Assert.Equal((name, 16), (reader.Name, reader.Size));
                sbyte* r = reader.Lock;
                Assert.Equal((42, -7), (r[0], r[15]));
                reader.Unlock();
                using (var again = new SpoutSharedMemory())
                    Assert.Equal(SpoutCreateResult.SPOUT_ALREADY_EXISTS, again.Create(name, 8));
                new SpoutSharedMemory(writer).Dispose();  // a byte copy's destructor leaves the memory to the original
                Assert.Equal(42, writer.Lock[0]);
                writer.Unlock();
            }
            Assert.False(InSharedMemory(name));
        }

        [Fact]
        public void Job5_Lock_SerialisesWriters_AndNestsInOneObject()
        {
            string name = NewName();
            using var a = new SpoutSharedMemory();
            using var b = new SpoutSharedMemory();
            a.Create(name, 4);
            Assert.True(b.Open(name));
            Assert.True(a.Lock != null && a.Lock != null);
            Assert.True(b.Lock == null);
            a.Unlock();
            Assert.True(b.Lock == null);  // still held once
            a.Unlock();
            Assert.True(b.Lock != null);
            b.Unlock();
        }

        [Fact]
        public void Job4_Receiver_SeesTheSendersFramesAndFps()
        {
            string name = NewName();
            using var tx = new SpoutFrameCount();
            using var rx = new SpoutFrameCount();
            tx.EnableFrameCount(name);
            rx.EnableFrameCount(name);
            Assert.True(tx.IsFrameCountEnabled && rx.IsFrameCountEnabled);
            var watch = System.Diagnostics.Stopwatch.StartNew();
            for (int i = 0; i < 5; i++)
            {
                tx.HoldFps(50);
                tx.SetNewFrame();
            }
            Assert.InRange(watch.ElapsedMilliseconds, 75, 1000);  // four 20 ms holds
            Assert.True(rx.NewFrame);
            Assert.Equal((true, 5), (rx.IsFrameNew, rx.SenderFrame));
            Assert.InRange(rx.SenderFps, 10, 55);
            Assert.False(rx.NewFrame);
            tx.DisableFrameCount();
            tx.EnableFrameCount(name);
            Assert.False(tx.IsFrameCountEnabled);
            rx.Dispose();
            Assert.False(InSharedMemory(name));
        }

        [Fact]
        public void Job4_WaitFrameSync_TimesOutUntilTheSyncIsSet()
        {
            string name = NewName();
            using var tx = new SpoutFrameCount();
            using var rx = new SpoutFrameCount();
            Assert.False(rx.WaitFrameSync(name, 30));
            bool got = false;
            var wait = new Thread(() => got = rx.WaitFrameSync(name, 5000));
            wait.Start();
            Thread.Sleep(50);
            tx.SetFrameSync(name);
            wait.Join();
            Assert.True(got);
            Assert.False(rx.WaitFrameSync(name, 10));  // taken by the wait
            rx.CloseFrameSync();
            tx.CloseFrameSync();
            Assert.False(InSharedMemory(name));
        }

        [Fact]
        public void Job4_AccessMutex_LetsOneHolderIn()
        {
            string name = NewName();
            using var a = new SpoutFrameCount();
            using var b = new SpoutFrameCount();
            Assert.True(b.CheckAccess());  // no mutex: nothing to wait for
            Assert.True(a.CreateAccessMutex(name) && b.CreateAccessMutex(name));
            Assert.True(a.CheckAccess());
            Assert.False(b.CheckAccess());
            a.AllowAccess();
            Assert.True(b.CheckAccess());
            b.CloseAccessMutex();  // gives it back
            Assert.True(a.CheckAccess());
        }

        [Fact]
        public void Job9_DeviceHelper_MakesAndReleasesDevices_PicksAdapters()
        {
            using var dx = new SpoutDirectX();
            var device = dx.CreateDX11device();
            Assert.Equal(D3D_FEATURE_LEVEL.D3D_FEATURE_LEVEL_11_1, device.FeatureLevel);
            Assert.Equal(device.__Instance, dx.DX11Device.__Instance);
            Assert.Equal(D3D11DEVICE_CONTEXT_TYPE.D3D11DEVICE_CONTEXT_IMMEDIATE, dx.DX11Context.Type);
            dx.FlushWait(device, dx.DX11Context);
            dx.Wait(device, dx.DX11Context);

            // A device from outside is used, not released; this object's own device is released to nothing.
            using (var other = new SpoutDirectX())
            {
                Assert.True(other.SetDX11Device(device));
                Assert.Equal(dx.DX11Context.__Instance, other.DX11Context.__Instance);
                other.CloseDirectX11();
            }
            var com = (ID3D11DeviceInternal)device;
            Assert.Equal(2u, com.AddRef());
            Assert.Equal(1u, com.Release());
            Assert.Equal(0u, dx.ReleaseDX11Device(device));
            Assert.Null(dx.DX11Device);

            // Adapters: a plain list; an index out of range is refused.
            Assert.Equal(2, dx.NumAdapters);
            Assert.False(dx.SetAdapter(2));
            Assert.True(dx.SetAdapter(1));
            Assert.Equal(1, dx.Adapter);
            var adapter = new sbyte[256];
            var display = new sbyte[256];
            fixed (sbyte* a = adapter, o = display)
            {
                Assert.True(dx.GetAdapterInfo(a, o, 256));
                var info = new string(a);
                Assert.True(dx.GetAdapterName(1, a, 256));
                Assert.Equal(info, new string(a));
                Assert.False(dx.GetAdapterName(2, a, 256));
            }
        }

        [Fact]
        public void Job9_OpensASendersShareHandle_AndTheTextureDescribesItself()
        {
            string name = NewName();
            var image = Rgba(4, 2);
            using var tx = new SpoutDX();
            using var rx = new SpoutDX();
            fixed (byte* p = image)
                Assert.True(tx.OpenDirectX11(null) && tx.SetSenderName(name) && tx.SendImage(p, 4, 2));
            Assert.True(rx.OpenDirectX11(null));
            rx.SetReceiverName(name);
            Assert.True(rx.ReceiveTexture());
            using var dx = new SpoutDirectX();
            Assert.True(dx.OpenDirectX11(null));
            Assert.True(dx.OpenDX11shareHandle(dx.DX11Device, null, rx.SenderHandle));
            Assert.False(dx.OpenDX11shareHandle(dx.DX11Device, null, (IntPtr)0x7ffffff0));
            using var desc = new CD3D11TEXTURE2D_DESC();
            rx.SenderTexture.GetDesc(desc);
            var d = (uint*)desc.__Instance;  // Width, Height, MipLevels, ArraySize, Format
            Assert.Equal((4u, 2u), (d[0], d[1]));
        }
    }
}
