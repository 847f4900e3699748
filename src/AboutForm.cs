/*
 * Shows a fixed-size About dialog whose two labels get the application's product name and version
 * when it loads.
 */
using System;
using System.Windows.Forms;

namespace ClientProgrammingSoftwave
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            label_ProductName.Text = Application.ProductName;
            label_Version.Text = "Version " + Application.ProductVersion;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // On a dialog shown with ShowDialog, setting DialogResult closes it and returns OK.
            DialogResult = DialogResult.OK;
        }
    }
}
