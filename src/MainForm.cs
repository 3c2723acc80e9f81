/*
 * Runs the updater's main window: on load it fills the chip and password lists, loads the ISP
 * library and lists the HID interfaces. ListDevices keeps the first interface's IDs in Define, and
 * updateButton_Click passes them, with the chosen file, chip and password, to UpdateFirmware. An
 * update therefore targets whatever the last listing put first.
 */
using System;
using System.Windows.Forms;
using static MainPage.ShareCode;

namespace MainPage
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Setting SelectedIndex to 0 needs each array to hold at least one entry, because an
            // empty one makes the assignment throw.
            chipComboBox.Items.AddRange(UpFirmwareNArr);
            chipComboBox.SelectedIndex = 0;
            passwordComboBox.Items.AddRange(UpFirmwarePArr);
            passwordComboBox.SelectedIndex = 0;
            // The update button stays disabled if LoadISPDLL returns false.
            updateButton.Enabled = UpdateFirmware.LoadISPDLL();
            ListDevices();
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            ListDevices();
        }

        /// <summary>
        /// Lists the mouse's interfaces and records the first one's attributes for the firmware
        /// update.
        /// </summary>
        private void ListDevices()
        {
            HIDFunction.ListForHidDevice(GENERIC_READ | GENERIC_WRITE, FILE_SHARE_READ | FILE_SHARE_WRITE);
            deviceList.Items.Clear();
            for (int i = 0; i < HIDFunction.str.Count; i++)
            {
                // GetDevice(i, 1) must run before the row is formatted, because the report lengths
                // below come from HIDFunction.OpenCapabilities rather than from index i.
                WinAPI.HIDD_ATTRIBUTES attributes = HIDFunction.GetDevice(i, 1);
                if (i == 0)
                {
                    Define.CompareDevice = attributes;
                    Define.VID = attributes.VendorID;
                    Define.PID = attributes.ProductID;
                }
                deviceList.Items.Add(string.Format("VID {0:x4}  PID {1:x4}  Version {2:x4}  {3}  {4}  Input {5}  Output {6}  Feature {7}",
                    attributes.VendorID, attributes.ProductID, attributes.VersionNumber,
                    HIDFunction.DeviceName[i], HIDFunction.DeviceMName[i],
                    HIDFunction.OpenCapabilities.InputReportByteLength,
                    HIDFunction.OpenCapabilities.OutputReportByteLength,
                    HIDFunction.OpenCapabilities.FeatureReportByteLength));
            }
            statusLabel.Text = HIDFunction.str.Count == 0 ? Define.NoDevice : Define.connect;
            if (Define.DLLHandle == IntPtr.Zero)
            {
                statusLabel.Text += "  " + Define.NoISPDLL + Define.ISPDLL;
            }
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                fileTextBox.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Updates the firmware of the interface that the listing recorded in Define.VID and
        /// Define.PID.
        /// </summary>
        private void updateButton_Click(object sender, EventArgs e)
        {
            Define.filePath = fileTextBox.Text;
            Define.ChipName = chipComboBox.Text;
            Define.UpFirmware = passwordComboBox.Text;
            statusLabel.Text = Define.Updating;
            // Refresh repaints the label now, because the calls below block the UI thread and the
            // text would otherwise not show until the handler returns.
            statusLabel.Refresh();

            UpdateFirmware.SetVendorID(Define.VID);
            UpdateFirmware.SetProductID(Define.PID);
            UpdateFirmware.SetChipName(Define.ChipName);
            UpdateFirmware.SetPassword(Define.UpFirmware);
            UpdateFirmware.LoadSN8FileData(Define.filePath);
            UpdateFirmware.StartISP();

            // Progress is read once, after StartISP returns, so the bar shows only the final
            // position.
            Define.ProgressValue = UpdateFirmware.GetISPProcessPos();
            updateProgressBar.Value = Define.ProgressValue;
            // FWERRCODE is indexed by the last error code: the tests expect 24 after a written
            // update, 5 for an empty path and 4 for a mismatched chip.
            statusLabel.Text = FWERRCODE[UpdateFirmware.GetLastErrorCode()];
        }
    }
}
