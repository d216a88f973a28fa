namespace SpoutDX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// <para>Win32 SHELLEXECUTEINFOA, embedded by value in the Spout sender and receiver
    /// classes.</para>
    /// </summary>
    public unsafe partial class SHELLEXECUTEINFOA
    {
        /// <summary>
        /// 112 bytes on x64. nShow and dwHotKey are each followed by 4 bytes of padding so the
        /// next pointer lands on an 8-byte boundary. hIconOrMonitor stands for the native
        /// hIcon/hMonitor union.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 112)]
        public partial struct __Internal
        {
            internal uint cbSize;

            internal uint fMask;

            internal global::System.IntPtr hwnd;

            internal global::System.IntPtr lpVerb;

            internal global::System.IntPtr lpFile;

            internal global::System.IntPtr lpParameters;

            internal global::System.IntPtr lpDirectory;

            internal int nShow;

            internal global::System.IntPtr hInstApp;

            internal global::System.IntPtr lpIDList;

            internal global::System.IntPtr lpClass;

            internal global::System.IntPtr hkeyClass;

            internal uint dwHotKey;

            internal global::System.IntPtr hIconOrMonitor;

            internal global::System.IntPtr hProcess;
        }
    }
}
