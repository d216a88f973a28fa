using System;
using System.IO;
using System.Linq;
using Xunit;

namespace SpoutDX.Tests
{
    // Jobs 7 and 8, and jobs 3-6 as they offer them, through the OpenGL classes Spout, SpoutSender and SpoutGL.
    public unsafe class SpoutGLTests
    {
        const uint RGBA = 0x1908, TEXTURE_2D = 0x0DE1, FRAMEBUFFER = 0x8D40, COLOR_ATTACHMENT0 = 0x8CE0;

        static string NewName() => "gl-test-" + Guid.NewGuid().ToString("N")[..12];

        static byte[] Image(uint w, uint h, int seed) =>
            Enumerable.Range(0, (int)(w * h * 4)).Select(i => (byte)(i * 7 + seed)).ToArray();

        static byte[] Flip(byte[] image, uint w) => image.Chunk((int)w * 4).Reverse().SelectMany(row => row).ToArray();

        static bool InSharedMemory(string name) => Directory.GetFiles("/dev/shm").Any(f => f.Contains(name));

        static SpoutSender Sender(string name, byte[] image, uint w, uint h)
        {
            var tx = new SpoutSender();
            tx.SetSenderName(name);
            fixed (byte* p = image) Assert.True(tx.SendImage(p, w, h, RGBA, false, 0));
            return tx;
        }

        static Spout Receiver(string name)
        {
            var rx = new Spout();
            rx.SetReceiverName(name);
            return rx;
        }

        // As a user receives: a receive that finds a new sender copies nothing and sets IsUpdated, and the buffer
        // is then made at the sender's size.
        static byte[] Receive(Spout rx, bool invert = false)
        {
            var buffer = new byte[Math.Max(1, rx.SenderWidth * rx.SenderHeight * 4)];
            fixed (byte* p = buffer) Assert.True(rx.ReceiveImage(p, RGBA, invert, 0));
            return rx.IsUpdated ? Receive(rx, invert) : buffer;
        }

        [Fact]
        public void Job7_SendsImageTextureAndFramebuffer_UnderItsName()
        {
            string name = NewName(), name2 = NewName();
            var image = Image(3, 2, 1);
            using var tx = new SpoutSender();
            Assert.True(tx.CreateSender(name, 4, 4, 0));
            Assert.NotEqual(0u, tx.SharedTextureID);
            Assert.True(tx.UpdateSender(name, 3, 2));
            fixed (byte* p = image) Assert.True(tx.SendImage(p, 3, 2, RGBA, false, 0));
            Assert.Equal((name, 3u, 2u, 1, true), (tx.Name, tx.Width, tx.Height, tx.Frame, tx.IsInitialized));
            var path = new sbyte[256];
            fixed (sbyte* p = path) Assert.True(tx.GetHostPath(name, p, 256) && new string(p) == Environment.ProcessPath);
            Assert.True(tx.GLDX && !tx.CPU);
            tx.CPUmode = true;
            Assert.True(tx.CPU && !tx.GLDX);

            // The received image in a GL texture, sent from it inverted by a Spout, then from a framebuffer.
            using var rx = Receiver(name);
            Assert.True(rx.ReceiveTexture());
            using var tx2 = new Spout();
            tx2.SenderName = name2;
            Assert.True(tx2.SendTexture(rx.SharedTextureID, TEXTURE_2D, 3, 2, true, 0));
            using var rx2 = Receiver(name2);
            Assert.Equal(Flip(image, 3), Receive(rx2));
            Assert.NotEqual(0u, SpoutGLextensions.LoadGLextensions());
            uint fbo;
            SpoutGLextensions.GlGenFramebuffersEXT(1, &fbo);
            SpoutGLextensions.GlBindFramebufferEXT(FRAMEBUFFER, fbo);
            SpoutGLextensions.GlFramebufferTexture2DEXT(FRAMEBUFFER, COLOR_ATTACHMENT0, TEXTURE_2D, rx.SharedTextureID, 0);
            Assert.True(tx2.SendFbo(fbo, 3, 2, false));
            SpoutGLextensions.GlBindFramebufferEXT(FRAMEBUFFER, 0);
            SpoutGLextensions.GlDeleteFramebuffersEXT(1, &fbo);
            Assert.Equal(image, Receive(rx2));

            tx.ReleaseSender();
            tx2.ReleaseSender();
            Assert.False(tx.IsInitialized);
            rx.Dispose();
            rx2.Dispose();
            Assert.False(InSharedMemory(name) || InSharedMemory(name2));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Job8_ReceivesTheSentImage_InvertedWhenAsked(bool invert)
        {
            string name = NewName();
            var image = Image(4, 2, 3);
            using var tx = Sender(name, image, 4, 2);
            using var rx = Receiver(name);
            Assert.Equal(invert ? Flip(image, 4) : image, Receive(rx, invert));
            Assert.True(rx.IsConnected && rx.IsFrameNew && !rx.IsUpdated);
            Assert.Equal((name, 4u, 2u, 1), (rx.SenderName, rx.SenderWidth, rx.SenderHeight, rx.SenderFrame));
            Receive(rx, invert);
            Assert.False(rx.IsFrameNew);  // nothing sent since
        }

        [Fact]
        public void Job8_SendersOfEitherLibrary_ReachReceiversOfTheOther()
        {
            string dxName = NewName(), glName = NewName();
            var image = Image(4, 2, 5);
            using var dxSender = new SpoutDX();
            Assert.True(dxSender.OpenDirectX11(null) && dxSender.SetSenderName(dxName));
            fixed (byte* p = image) Assert.True(dxSender.SendImage(p, 4, 2));
            using var glReceiver = Receiver(dxName);
            Assert.Equal(image, Receive(glReceiver));

            using var glSender = Sender(glName, image, 4, 2);
            using var dxReceiver = new SpoutDX();
            Assert.True(dxReceiver.OpenDirectX11(null));
            dxReceiver.SetReceiverName(glName);
            var received = new byte[4 * 2 * 4];
            fixed (byte* p = received)
                Assert.True(dxReceiver.ReceiveImage(p, 4, 2, false, false) && dxReceiver.ReceiveImage(p, 4, 2, false, false));
            Assert.Equal(image, received);
        }

        [Fact]
        public void CopyTexture_CopiesBetweenGLTextures_IntoABoundSharedTexture_AndFailsForAnUnknownId()
        {
            string name = NewName();
            var image = Image(4, 2, 7);
            using var tx = Sender(name, image, 4, 2);
            using var rx = Receiver(name);
            Assert.True(rx.ReceiveTexture());
            uint received = rx.SharedTextureID;

            // Drawing into the sender's bound texture reaches the shared texture when it is unbound.
            Assert.True(tx.BindSharedTexture());
            Assert.True(tx.CopyTexture(received, TEXTURE_2D, tx.SharedTextureID, TEXTURE_2D, 4, 2, true, 0));
            Assert.True(tx.UnBindSharedTexture);
            Assert.Equal(Flip(image, 4), Receive(rx));
            Assert.False(tx.UnBindSharedTexture);  // not bound any more

            Assert.False(tx.CopyTexture(received, TEXTURE_2D, 999999, TEXTURE_2D, 4, 2, false, 0));
            Assert.False(tx.CopyTexture(999999, TEXTURE_2D, received, TEXTURE_2D, 4, 2, false, 0));
            Assert.False(tx.CopyTexture(received, TEXTURE_2D, tx.SharedTextureID, TEXTURE_2D, 5, 2, false, 0));  // too wide
        }

        [Fact]
        public void SendAndReceive_FailWithoutATextureASenderOrAFreeName()
        {
            string name = NewName();
            using var tx = Sender(name, Image(2, 2, 1), 2, 2);
            using var rx = Receiver(name);
            Assert.False(rx.ReceiveTexture(999999, TEXTURE_2D, false, 0));
            Assert.False(tx.SendTexture(999999, TEXTURE_2D, 2, 2, false, 0));
            using var other = new SpoutSender();
            Assert.False(other.CreateSender(name, 2, 2, 0));  // the name is taken
            Assert.False(other.CreateSender(NewName(), 2, 2, 10));  // a format the stand-in does not share

            Receive(rx);
            tx.ReleaseSender();
            var buffer = new byte[16];
            fixed (byte* p = buffer) Assert.False(rx.ReceiveImage(p, RGBA, false, 0));
            Assert.False(rx.IsConnected);
        }

        [Fact]
        public void Dispose_RunsTheDestructorThroughSlot0_AndReleasesTheSender()
        {
            string name = NewName(), name2 = NewName();
            var tx = Sender(name, Image(2, 2, 1), 2, 2);
            var spout = new Spout();
            spout.SenderName = name2;
            fixed (byte* p = Image(2, 2, 2)) Assert.True(spout.SendImage(p, 2, 2, RGBA, false, 0));
            var copy = new Spout(spout);  // a copy of a sender does not own its name
            Assert.Equal(name2, copy.SenderName);
            Assert.True(InSharedMemory(name) && InSharedMemory(name2));
            copy.Dispose();
            tx.Dispose();
            spout.Dispose();
            spout.Dispose();
            Assert.False(InSharedMemory(name) || InSharedMemory(name2));
        }

        [Fact]
        public void Jobs3To6_SenderList_FrameCount_MemoryBuffer_Adapters()
        {
            string name = NewName(), name2 = NewName(), buffer = NewName();
            using var tx = Sender(name, Image(2, 2, 1), 2, 2);
            using var tx2 = Sender(name2, Image(2, 2, 1), 2, 2);
            using var rx = new Spout();
            var text = new sbyte[256];
            fixed (sbyte* p = text)
            {
                Assert.True(rx.GetActiveSender(p) && new string(p) == name2);  // the newest
                Assert.True(rx.SetActiveSender(name));
                Receive(rx);
                Assert.Equal(name, rx.SenderName);
                var names = new string[rx.SenderCount];
                for (int i = 0; i < names.Length; i++)
                    names[i] = tx.GetSender(i, p, 256) ? new string(p) : null;
                Assert.Contains(name2, names);
                Assert.False(tx.GetSender(names.Length, p, 256));
            }

            Assert.True(tx.IsFrameCountEnabled && rx.IsFrameCountEnabled);
            tx.DisableFrameCount();
            Assert.False(tx.IsFrameCountEnabled);

            Assert.True(tx.CreateMemoryBuffer(buffer, 16) && tx.WriteMemoryBuffer(buffer, "hello", 5));
            Assert.Equal(16, rx.GetMemoryBufferSize(buffer));
            fixed (sbyte* p = text) Assert.True(rx.ReadMemoryBuffer(buffer, p, 256) == 5 && new string(p) == "hello");
            Assert.True(tx.DeleteMemoryBuffer());
            Assert.False(InSharedMemory(buffer));

            Assert.True(rx.NumAdapters > 0 && rx.SetAdapter(rx.NumAdapters - 1));
            Assert.Equal(rx.NumAdapters - 1, rx.Adapter);
            Assert.False(rx.SetAdapter(rx.NumAdapters));
            Assert.NotEqual(0, *rx.AdapterName);
        }
    }
}
