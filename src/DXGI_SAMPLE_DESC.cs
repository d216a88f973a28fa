namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// <para>Describes multi-sampling parameters for a resource.</para>
    /// </summary>
    public unsafe partial class DXGI_SAMPLE_DESC
    {
        /// <summary>
        /// Two 4-byte fields, sample count then quality level, 8 bytes in total. The texture
        /// descriptions embed this by value, so the size must stay 8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public partial struct __Internal
        {
            internal uint Count;

            internal uint Quality;
        }
    }
}
