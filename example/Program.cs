// Sends a generated 64x32 RGBA image under a sender name and receives it with a second SpoutDX.
using Dx = SpoutDX.SpoutDX;

const uint Width = 64, Height = 32;
// Each pixel takes 4 bytes, so the buffer is 64 × 32 × 4 = 8192 bytes; the received buffer is
// sized to match.
var image = new byte[Width * Height * 4];
for (int y = 0; y < Height; y++)
    for (int x = 0; x < Width; x++)
    {
        // Row-major byte offset. For pixel (10,20) it is (20 × 64 + 10) × 4 = 5160.
        int i = (y * (int)Width + x) * 4;
        (image[i], image[i + 1], image[i + 2], image[i + 3]) = ((byte)(x * 4), (byte)(y * 8), 128, 255);
    }

using var sender = new Dx();
using var receiver = new Dx();
sender.OpenDirectX11(null);
receiver.OpenDirectX11(null);
sender.SetSenderName("Example sender");
receiver.SetReceiverName("Example sender");

var received = new byte[image.Length];
unsafe
{
    // Each fixed block pins its array only for the one native call that reads or writes through
    // the pointer.
    fixed (byte* p = image) sender.SendImage(p, Width, Height);
    fixed (byte* p = received)
        if (!receiver.ReceiveImage(p, Width, Height, false, false))
            throw new InvalidOperationException("nothing received");
}

Console.WriteLine($"sender {receiver.SenderName}: {receiver.SenderWidth}x{receiver.SenderHeight}, frame {receiver.SenderFrame}");
foreach (var (x, y) in new[] { (0, 0), (63, 0), (10, 20), (63, 31) })
{
    int i = (y * (int)Width + x) * 4;
    Console.WriteLine($"pixel ({x},{y}): RGBA {received[i]} {received[i + 1]} {received[i + 2]} {received[i + 3]}");
}
Console.WriteLine(received.AsSpan().SequenceEqual(image) ? "received image matches the sent one" : "received image differs");
sender.ReleaseSender();
