using System.Text;

namespace MainPage
{
    /// <summary>
    /// Reads the strings of the device that HIDFunction.OpenHIDHandle has open.
    /// </summary>
    class Functions
    {
        // A USB string descriptor holds at most 126 UTF-16 characters plus the terminating zero.
        private const int StringBufferLength = 254;

        internal static string GetPName()
        {
            byte[] buffer = new byte[StringBufferLength];
            WinAPI.HidD_GetProductString(HIDFunction.OpenHIDHandle, buffer, (uint)buffer.Length);
            return Encoding.Unicode.GetString(buffer).TrimEnd('\0');
        }

        internal static string GetMName()
        {
            byte[] buffer = new byte[StringBufferLength];
            WinAPI.HidD_GetManufacturerString(HIDFunction.OpenHIDHandle, buffer, (uint)buffer.Length);
            return Encoding.Unicode.GetString(buffer).TrimEnd('\0');
        }
    }
}
