namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// <para>Native spoutSenderNames class, embedded by value in spoutDX, spoutGL and
    /// Spout.</para>
    /// </summary>
    public unsafe partial class SpoutSenderNames
    {
        /// <summary>
        /// Opaque 112-byte, 8-aligned block. The size follows from the three containers: with it,
        /// SpoutDX (1856), SpoutGL (1696) and Spout (1960) all end exactly at their fixed sizes.
        /// The members are only touched by native code, so none are spelled out; the leading
        /// pointer-sized slot gives the 8-byte alignment.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 112)]
        public partial struct __Internal
        {
            internal global::System.IntPtr _0;
        }
    }
}
