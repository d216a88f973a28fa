// Stand-in for the binding generator's runtime helper (CppSharp.Runtime.MarshalUtil and UTF8Marshaller):
// strings between managed code and NUL-terminated native text.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace CppSharp.Runtime
{
    public static class MarshalUtil
    {
        /// <summary>The NUL-terminated text at str in the given encoding; null for a zero pointer.</summary>
        public static unsafe string GetString(Encoding encoding, IntPtr str)
        {
            if (str == IntPtr.Zero)
                return null;
            var bytes = (byte*)str;
            var length = 0;
            while (bytes[length] != 0)
                length++;
            return encoding.GetString(bytes, length);
        }
    }

    /// <summary>Marshals a string as UTF-8 with a terminating zero; the native copy is freed after the call.</summary>
    public class UTF8Marshaller : ICustomMarshaler
    {
        private static readonly UTF8Marshaller instance = new UTF8Marshaller();

        public static ICustomMarshaler GetInstance(string cookie) => instance;

        public unsafe IntPtr MarshalManagedToNative(object managedObj)
        {
            if (managedObj is not string text)
                return IntPtr.Zero;
            var bytes = Encoding.UTF8.GetBytes(text);
            var native = Marshal.AllocHGlobal(bytes.Length + 1);
            Marshal.Copy(bytes, 0, native, bytes.Length);
            ((byte*)native)[bytes.Length] = 0;
            return native;
        }

        public object MarshalNativeToManaged(IntPtr pNativeData) => MarshalUtil.GetString(Encoding.UTF8, pNativeData);

        public void CleanUpNativeData(IntPtr pNativeData) => Marshal.FreeHGlobal(pNativeData);

        public void CleanUpManagedData(object managedObj)
        {
        }

        public int GetNativeDataSize() => -1;
    }
}
