/*
 * Lets the user pick one of the serial ports the system reports, writing the choice to the shared
 * MainForm.comPort field only when OK is pressed.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace ClientProgrammingSoftwave
{
    public partial class ComForm : Form
    {
        public ComForm()
        {
            InitializeComponent();
        }

        private void ComForm_Load(object sender, EventArgs e)
        {
            comboBox_COM.Items.AddRange(SerialPort.GetPortNames());
            // A stored port that is no longer listed leaves nothing preselected.
            comboBox_COM.SelectedItem = MainForm.comPort;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // With no selection, Text is empty and that empty name is stored.
            MainForm.comPort = comboBox_COM.Text;
            DialogResult = DialogResult.OK;
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
