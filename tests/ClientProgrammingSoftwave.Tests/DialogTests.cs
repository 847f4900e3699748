/*
 * Drives the smaller dialogs through their own handlers and checks what each leaves in MainForm's
 * static state. The New dialog is answered from a timer while the menu handler waits on it. The
 * COM, About and public-settings dialogs are built directly, loaded, edited and then confirmed or
 * cancelled. MainForm.comPort and the Public_* fields are static, so each test sets them before
 * acting. That way a value left by another test cannot make an assertion pass.
 */
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ClientProgrammingSoftwave.Tests
{
    public class DialogTests
    {
        [Fact]
        public void NewAppliesPickedModelAndBand()
        {
            MainForm main = TestApp.Start();
            string preType = null;
            int preRange = -1;
            // The menu call below does not return while the device dialog is open, so a Windows
            // Forms timer, which still ticks on the UI thread, finds the dialog and answers it.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                DeviceInfoForm d = Application.OpenForms.OfType<DeviceInfoForm>().FirstOrDefault();
                if (d == null)
                    return;
                // Stopping first keeps a later tick from running this block again while the dialog
                // is closing.
                timer.Stop();
                ComboBox type = TestApp.Get<ComboBox>(d, "comboBox_DeviceType");
                ComboBox range = TestApp.Get<ComboBox>(d, "comboBox_FreqRange");
                // The defaults are recorded before the picks so the test can check that the dialog
                // opens on model 0 and band index 3.
                preType = type.Text;
                preRange = range.SelectedIndex;
                type.SelectedIndex = 1;
                range.SelectedIndex = 0;
                TestApp.Handle(d, "button_OK_Click");
                // If OK did not close the dialog, it is closed here so the menu call returns
                // instead of hanging the test.
                if (d.DialogResult != DialogResult.OK)
                    d.Close();
            };
            timer.Start();
            TestApp.Handle(main, "NewToolStripMenuItem_Click");
            timer.Dispose();

            // The expected defaults: model DEVICE_TYPE[0] and band index 3.
            Assert.Equal(MainForm.DEVICE_TYPE[0], preType);
            Assert.Equal(3, preRange);
            // After OK, the picks must reach both the device table and the main window's read-only
            // boxes.
            Assert.Equal(MainForm.DEVICE_TYPE[1], MainForm.dtDeviceInfo.Rows[0]["DeviceType"]);
            Assert.Equal(0, MainForm.dtDeviceInfo.Rows[0]["FreqRangeIndex"]);
            Assert.Equal(MainForm.DEVICE_TYPE[1], TestApp.Get<TextBox>(main, "textBox_DeviceType").Text);
            Assert.Equal(MainForm.FREQ_RANGE[0], TestApp.Get<TextBox>(main, "textBox_FreqRange").Text);
        }

        [Fact]
        public void ComOkSetsPickedPort()
        {
            // Cleared first so the assertion below can only pass if OK stores the pick.
            MainForm.comPort = null;
            ComForm c = new ComForm();
            TestApp.Handle(c, "ComForm_Load");
            ComboBox combo = TestApp.Get<ComboBox>(c, "comboBox_COM");
            // Load is expected to list the system's serial ports in the order GetPortNames returns
            // them.
            Assert.Equal(SerialPort.GetPortNames(), combo.Items.Cast<string>());
            // A port is added by hand so there is something to pick on a machine with no serial
            // ports.
            combo.Items.Add("COM9");
            combo.SelectedItem = "COM9";
            TestApp.Handle(c, "button_OK_Click");
            Assert.Equal(DialogResult.OK, c.DialogResult);
            Assert.Equal("COM9", MainForm.comPort);
        }

        [Fact]
        public void AboutShowsNameAndVersion()
        {
            AboutForm a = new AboutForm();
            TestApp.Handle(a, "AboutForm_Load");
            Assembly program = typeof(AboutForm).Assembly;
            Assert.Equal(program.GetCustomAttribute<AssemblyProductAttribute>().Product,
                TestApp.Get<Label>(a, "label_ProductName").Text);
            // Contains rather than Equal, because the label may hold more text than the version
            // string.
            Assert.Contains(program.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion,
                TestApp.Get<Label>(a, "label_Version").Text);
            TestApp.Handle(a, "button_OK_Click");
            Assert.Equal(DialogResult.OK, a.DialogResult);
        }

        /// <summary>
        /// Seeds the statics with known values, loads the form, checks that Load copied them into
        /// the boxes, then types new values. The form stays open so each caller can press OK or
        /// Cancel.
        /// </summary>
        static PublicConfigForm EditPublicConfig()
        {
            MainForm.Public_IP_Address = "10.0.0.1";
            MainForm.Public_LoginID = "id";
            MainForm.Public_LoginPassword = "pw";
            PublicConfigForm p = new PublicConfigForm();
            TestApp.Handle(p, "PublicConfigForm_Load");
            TextBox ip = TestApp.Get<TextBox>(p, "textBox_IP_Address");
            TextBox id = TestApp.Get<TextBox>(p, "textBox_LoginID");
            TextBox pw = TestApp.Get<TextBox>(p, "textBox_LoginPassword");
            Assert.Equal(new[] { "10.0.0.1", "id", "pw" }, new[] { ip.Text, id.Text, pw.Text });
            ip.Text = "192.168.1.2";
            id.Text = "user";
            pw.Text = "secret";
            return p;
        }

        [Fact]
        public void PublicConfigOkStoresFields()
        {
            PublicConfigForm p = EditPublicConfig();
            TestApp.Handle(p, "button_OK_Click");
            Assert.Equal(DialogResult.OK, p.DialogResult);
            Assert.Equal(new[] { "192.168.1.2", "user", "secret" },
                new[] { MainForm.Public_IP_Address, MainForm.Public_LoginID, MainForm.Public_LoginPassword });
        }

        [Fact]
        public void PublicConfigCancelChangesNothing()
        {
            PublicConfigForm p = EditPublicConfig();
            TestApp.Handle(p, "button_Cancel_Click");
            // Cancel must leave the seeded values, even though the boxes were changed.
            Assert.Equal(new[] { "10.0.0.1", "id", "pw" },
                new[] { MainForm.Public_IP_Address, MainForm.Public_LoginID, MainForm.Public_LoginPassword });
        }
    }
}
