/*
 * Checks that the listing shows only the mouse's interfaces zero and one, skips comment lines and
 * other devices, and empties after a refresh on an empty devices file.
 */
using System.Linq;
using Xunit;

namespace MainPage.Tests
{
    public class ListingTests
    {
        [Fact]
        public void ListsOnlyTheMouseInterfacesZeroAndOne()
        {
            DevicesFile.Write(
                "# a comment line",
                DevicesFile.Line("12cf", "0200", "&mi_00", "Test Mouse", "5\t0\t0"),
                DevicesFile.Line("12cf", "0200", "&mi_01", "Test Mouse Keys", "9\t9\t65"),
                DevicesFile.Line("12cf", "0200", "&mi_02", "Test Mouse Extra", "3\t0\t0"),
                DevicesFile.Line("abcd", "1234", "", "Other Keyboard", "9\t2\t0"));
            using (MainForm form = new MainForm())
            {
                // Show raises Load, which runs ListDevices. The exact status match also needs the
                // ISP library loaded, or else a note is appended.
                form.Show();
                Assert.Equal(new[]
                {
                    "VID 12cf  PID 0200  Version 0105  Test Mouse  Test Maker  Input 5  Output 0  Feature 0",
                    "VID 12cf  PID 0200  Version 0105  Test Mouse Keys  Test Maker  Input 9  Output 9  Feature 65"
                }, form.deviceList.Items.Cast<string>());
                Assert.Equal(Define.connect, form.statusLabel.Text);

                // Writing no lines leaves an empty devices file, so the refresh must clear the old
                // rows.
                DevicesFile.Write();
                form.refreshButton.PerformClick();
                Assert.Empty(form.deviceList.Items);
                Assert.Equal(Define.NoDevice, form.statusLabel.Text);
            }
        }
    }
}
