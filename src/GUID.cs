namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// <para>Native GUID, embedded by value in the D3D11 video and authenticated-channel
    /// structs.</para>
    /// </summary>
    public unsafe partial class GUID
    {
        /// <summary>
        /// 16 bytes with the same layout as System.Guid: a 4-byte Data1, two 2-byte fields and an
        /// 8-byte tail. The containers place the next field right after it, so the size must stay 16.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public partial struct __Internal
        {
            internal uint Data1;

            internal ushort Data2;

            internal ushort Data3;

            internal fixed byte Data4[8];
        }
    }
}
