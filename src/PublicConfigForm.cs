/*
 * Edits the three public connection settings kept in MainForm's static fields. Load copies them
 * into the boxes, OK writes the boxes back and closes with OK, and Cancel closes without touching
 * the statics, so only OK changes the shared values.
 */
using System;
using System.Windows.Forms;

namespace ClientProgrammingSoftwave
{
    public partial class PublicConfigForm : Form
    {
        public PublicConfigForm()
        {
            InitializeComponent();
        }

        private void PublicConfigForm_Load(object sender, EventArgs e)
        {
            textBox_IP_Address.Text = MainForm.Public_IP_Address;
            textBox_LoginID.Text = MainForm.Public_LoginID;
            textBox_LoginPassword.Text = MainForm.Public_LoginPassword;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            MainForm.Public_IP_Address = textBox_IP_Address.Text;
            MainForm.Public_LoginID = textBox_LoginID.Text;
            MainForm.Public_LoginPassword = textBox_LoginPassword.Text;
            // On a form shown with ShowDialog, setting DialogResult closes it and returns this
            // value to the caller.
            DialogResult = DialogResult.OK;
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
