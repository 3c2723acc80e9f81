/*
 * Drives the update button on one mouse interface and checks the status text, the progress bar and
 * the flash file where written firmware ends up. Each test opens its window through OpenOnMouse,
 * which rewrites the devices and firmware files and deletes the flash file first.
 */
using System.IO;
using Xunit;

namespace MainPage.Tests
{
    public class UpdateTests
    {
        private static readonly string Firmware = Path.Combine(Path.GetTempPath(), "MainPage.Tests.firmware.sn8");
        /// <summary>
        /// Named after the devices file, and deleted before each test so that File.Exists sees only
        /// writes from that run.
        /// </summary>
        private static readonly string Flash = DevicesFile.FilePath + ".flash";

        /// <summary>
        /// Opens the main window on a mouse whose chip is SN8F2271B and password 20110322, with
        /// those and a small firmware file chosen.
        /// </summary>
        private static MainForm OpenOnMouse()
        {
            DevicesFile.Write(DevicesFile.Line("12cf", "0200", "&mi_00", "Test Mouse", "5\t0\t0", "SN8F2271B", "20110322"));
            File.WriteAllBytes(Firmware, new byte[] { 0x12, 0x00, 0xcf, 0xff, 0x7e });
            File.Delete(Flash);
            MainForm form = new MainForm();
            form.Show();
            form.fileTextBox.Text = Firmware;
            // Both values must match the chip and password on the devices line written above for
            // the update to succeed.
            form.chipComboBox.SelectedItem = "SN8F2271B";
            form.passwordComboBox.SelectedItem = "20110322";
            return form;
        }

        [Fact]
        public void UpdateWritesTheFirmwareToTheMouse()
        {
            using (MainForm form = OpenOnMouse())
            {
                form.updateButton.PerformClick();
                Assert.Equal(ShareCode.FWERRCODE[24], form.statusLabel.Text);
                Assert.Equal(100, form.updateProgressBar.Value);
                Assert.Equal(File.ReadAllBytes(Firmware), File.ReadAllBytes(Flash));
            }
        }

        [Fact]
        public void UpdateFailsOnAnEmptyPathAndAWrongChip()
        {
            using (MainForm form = OpenOnMouse())
            {
                form.fileTextBox.Text = "";
                form.updateButton.PerformClick();
                Assert.Equal(ShareCode.FWERRCODE[5], form.statusLabel.Text);

                form.fileTextBox.Text = Firmware;
                // The path is restored first so that this attempt fails on the chip alone, not on
                // the path again.
                form.chipComboBox.SelectedItem = "SN8F2288";
                form.updateButton.PerformClick();
                Assert.Equal(ShareCode.FWERRCODE[4], form.statusLabel.Text);
                Assert.False(File.Exists(Flash));
            }
        }
    }
}
