/*
 * Saves the main window's data to a temporary file and opens it again, and checks that a bad file
 * is refused without changing anything. Tables flattens every static table that a file holds into
 * strings, so one array comparison covers device info, settings, zones, channels, contacts, group
 * lists and messages. Each test builds data through the window's handlers, takes a snapshot, then
 * saves or opens. After each step it compares the tables again and collects the messages the
 * handlers showed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ClientProgrammingSoftwave.MainForm;

namespace ClientProgrammingSoftwave.Tests
{
    /// <summary>File, Save and File, Open; their file dialogs are answered with a temporary file.</summary>
    public class FileTests : MainWindow
    {
        /// <summary>
        /// The GUID gives each test instance its own file name.
        /// </summary>
        readonly string path = Path.Combine(Path.GetTempPath(), "cps-" + Guid.NewGuid().ToString("N") + ".dat");

        public override void Dispose()
        {
            // File.Delete does not throw if the file was never written, so a test that fails
            // before saving still cleans up.
            File.Delete(path);
            base.Dispose();
        }

        /// <summary>
        /// Each helper returns the messages shown while the handler ran; an empty list means it
        /// went through without a message.
        /// </summary>
        List<string> Save() => TestApp.Dialogs(() => TestApp.Handle(f, "SaveToolStripMenuItem_Click"), DialogResult.OK, path);
        List<string> Open() => TestApp.Dialogs(() => TestApp.Handle(f, "OpenToolStripMenuItem_Click"), DialogResult.OK, path);

        /// <summary>What a file holds, as text.</summary>
        static string[] Tables()
        {
            DataRow device = dtDeviceInfo.Rows[0];
            // Device fields are joined by hand because the test compares only these four device
            // columns.
            List<string> all = new List<string> { string.Join("/", device["DeviceType"], device["FreqRangeIndex"], device["ChangePassword"], device["ChangePasswordEn"]) };
            all.AddRange(Rows(dtBaseConfigInfo));
            all.Add(string.Join("/", listZoneName));
            all.AddRange(listChannelName.Select(names => string.Join("/", names)));
            all.AddRange(listChannelInfo.SelectMany(Rows));
            all.AddRange(Rows(dtLinkman));
            all.Add(string.Join("/", listRxGroupListName));
            all.AddRange(listRxGroupListMember.Select(ids => string.Join("/", ids)));
            all.AddRange(Rows(dt_SMS));
            return all.ToArray();
        }

        [Fact]
        public void SaveThenOpenGivesBackTheSameData()
        {
            Press("ZoneAdd");
            Press("ChannelAdd");
            Type("textBox_ZoneName", "Hills");
            Type("textBox_ChannelName", "Relay");
            Type("textBox_RxFreq", "433.125");
            Get<CheckBox>("checkBox_TDMA").Checked = true;
            Press("ZoneFirst");
            Type("textBox_TxFreq", "401.5");
            Tab(3);
            Press("LinkmanAdd");
            Press("LinkmanAdd");
            Edit(Contacts, 1, 1, "Individual Call");
            Edit(Contacts, 2, 0, "Base");
            Tab(4);
            Press("RxGroupListAdd");
            Press("RxGroupListMemberAdd");
            Tab(6);
            Press("SMS_Add");
            Press("SMS_Add");
            Edit(Sms, 1, 0, "On my way");
            Tab(1);
            Get<ComboBox>("comboBox_TOT").SelectedIndex = 2;
            Click("comboBox_TOT_Leave");
            Get<CheckBox>("checkBox_ChangePasswordEn").Checked = true;
            Type("textBox_ChangePassword", "1234");
            // The snapshot is taken after every edit, including the Leave handlers, so it reflects
            // what the handlers stored.
            string[] saved = Tables();

            Assert.Empty(Save());
            f.Dispose();
            // A new main window resets the static tables; the NotEqual below proves it, so the
            // later Equal can only come from the file.
            f = TestApp.Start();
            Assert.NotEqual(saved, Tables());
            Assert.Empty(Open());
            Assert.Equal(saved, Tables());
            // Beyond the tables, Open must also rebuild the tree and both grids.
            Assert.Equal(new[] { "Zone 1", "Hills" }, Texts(Node(2)));
            Assert.Equal(Rows(dtLinkman), Rows(Get<DataGridView>(Contacts)));
            Assert.Equal(Rows(dt_SMS), Rows(Get<DataGridView>(Sms)));
        }

        [Fact]
        public void OpenRefusesAFileOfAnotherModelOrBandPastALimitOrCutShort()
        {
            Assert.Empty(Save());
            string[] lines = File.ReadAllLines(path), good = (string[])lines.Clone();
            // A freshly saved, unchanged file is the baseline that each broken copy below is
            // checked against.
            Assert.Empty(Open());   // a file with no message opens
            Press("ZoneAdd");
            Get<CheckBox>("checkBox_ChangePasswordEn").Checked = true;
            Type("textBox_ChangePassword", "4321");
            // The data is changed after that open, so a refused open can be shown to leave the
            // current data in place.
            string[] before = Tables();
            // Line 1 starts with the model, then the band.
            lines[0] = "XYZ" + lines[0].Substring(lines[0].IndexOf(','));
            // This keeps everything from the first comma on, so only the model field is wrong.
            File.WriteAllLines(path, lines);
            Assert.Equal(new[] { "Error Opening File!" }, Open());
            Assert.Equal(before, Tables());

            // A known model with a band past FREQ_RANGE.
            lines[0] = DEVICE_TYPE[DEVICE_TYPE.Length - 1] + "," + FREQ_RANGE.Length + ",1111,False";
            // The band index equals FREQ_RANGE.Length, one past the last valid index.
            File.WriteAllLines(path, lines);
            Assert.Equal(new[] { "Error Opening File!" }, Open());
            Assert.Equal(before, Tables());

            // Line 2 holds the counts: the contacts at field 65, the messages at 67.
            foreach (var (field, limit) in new[] { (65, LINKMAN_SIZE), (67, SMS_SIZE) })
            {
                // Each pass starts from the good copy, so only one count is over its limit at a
                // time.
                string[] counts = good[1].Split(',');
                counts[field] = (limit + 1).ToString();
                File.WriteAllLines(path, new[] { good[0], string.Join(",", counts) }.Concat(good.Skip(2)));
                Assert.Equal(new[] { "Error Opening File!" }, Open());
                Assert.Equal(before, Tables());
            }

            // A file cut short is reported, and the program goes on.
            File.WriteAllLines(path, good.Take(5));
            // Exactly one message is expected; reaching this line also shows the handler did not
            // throw.
            Assert.Single(Open());
        }
    }
}
