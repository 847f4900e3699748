/*
 * Edits the device type and frequency range kept in row 0 of the shared MainForm.dtDeviceInfo
 * table, filling both lists from MainForm's arrays and writing back only on OK.
 */
using System;
using System.Windows.Forms;

namespace ClientProgrammingSoftwave
{
    public partial class DeviceInfoForm : Form
    {
        public DeviceInfoForm()
        {
            InitializeComponent();
        }

        private void DeviceInfoForm_Load(object sender, EventArgs e)
        {
            comboBox_DeviceType.Items.AddRange(MainForm.DEVICE_TYPE);
            comboBox_FreqRange.Items.AddRange(MainForm.FREQ_RANGE);

            // Preselects the current model and band from device info row 0.
            comboBox_DeviceType.SelectedItem = Convert.ToString(MainForm.dtDeviceInfo.Rows[0]["DeviceType"]);
            // SelectedIndex accepts -1 and any valid position in FREQ_RANGE; any other stored
            // value throws.
            comboBox_FreqRange.SelectedIndex = Convert.ToInt32(MainForm.dtDeviceInfo.Rows[0]["FreqRangeIndex"]);
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            MainForm.dtDeviceInfo.Rows[0]["DeviceType"] = comboBox_DeviceType.Text;
            // The band is saved as a position in FREQ_RANGE, so reordering that array changes what
            // saved rows mean.
            MainForm.dtDeviceInfo.Rows[0]["FreqRangeIndex"] = comboBox_FreqRange.SelectedIndex;
            DialogResult = DialogResult.OK;
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
