namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// <para>Contains a Message Authentication Code (MAC).</para>
    /// </summary>
    public unsafe partial class D3D11OMAC
    {
        /// <summary>
        /// A 16-byte MAC. It is the first member of the authenticated query and configure structs,
        /// so the size must stay 16 to keep the following GUID at offset 16.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public partial struct __Internal
        {
            internal fixed byte Omac[16];
        }
    }
}
