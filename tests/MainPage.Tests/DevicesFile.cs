using System;
using System.IO;

namespace MainPage.Tests
{
    /// <summary>
    /// Writes the stand-in's devices file (stubs/devices.txt's format) and points HID_DEVICES at it.
    /// </summary>
    static class DevicesFile
    {
        internal static readonly string FilePath = Path.Combine(Path.GetTempPath(), "MainPage.Tests.devices.txt");

        internal static void Write(params string[] lines)
        {
            File.WriteAllLines(FilePath, lines);
            Environment.SetEnvironmentVariable("HID_DEVICES", FilePath);
        }

        /// <summary>
        /// One interface: path, vid, pid, version, product, manufacturer, the three report
        /// lengths, chip name and password.
        /// </summary>
        internal static string Line(string vid, string pid, string mi, string product, string lengths, string chip = "", string password = "")
        {
            return string.Join("\t", "\\\\?\\hid#vid_" + vid + "&pid_" + pid + mi + "#7&1f&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}",
                vid, pid, "0105", product, "Test Maker", lengths, chip, password);
        }
    }
}
