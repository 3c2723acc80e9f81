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
        }
    }
}
