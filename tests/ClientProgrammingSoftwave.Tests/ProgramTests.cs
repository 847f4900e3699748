/*
 * Writes the main window's tables to a radio through ProgramForm and reads them back. The radio is
 * a separate Python process that serves a pseudo-terminal at a temporary path. StartRadio launches
 * it with a model index, band 3 and password 1234, Program presses Start in a read or write dialog
 * on that path, and Tables joins every static table a read fills into one text. Each test edits or
 * resets the statics between runs, so equal or unequal snapshots show what a write or read
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ClientProgrammingSoftwave.Tests
{
    /// <summary>
    /// Reads and writes through ProgramForm's own code against the stand-in radio, stubs/radio.py.
    /// The run needs stubs/ptyfix.c preloaded for Mono's SerialPort to open the pseudo-terminal.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// Stays null until StartRadio runs; Dispose checks this before killing the process.
        /// </summary>
        Process radio;
        /// <summary>
        /// The GUID gives each test its own terminal path.
        /// </summary>
        string link = Path.Combine(Path.GetTempPath(), "radio-" + Guid.NewGuid().ToString("N"));

        void StartRadio(int model)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder, one parent at a time, until a folder holding
            // stubs/radio.py is found.
            while (!File.Exists(Path.Combine(dir, "stubs", "radio.py")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            ProcessStartInfo start = new ProcessStartInfo("python3",
                "\"" + Path.Combine(dir, "stubs", "radio.py") + "\" \"" + link + "\" --model " + model + " --band 3 --password 1234");
            start.UseShellExecute = false;
            radio = Process.Start(start);
            // Waits at most 100 times 50 ms, about 5 seconds, for the radio to create its terminal
            // link.
            for (int i = 0; i < 100 && !File.Exists(link); i++)
                Thread.Sleep(50);
            Assert.True(File.Exists(link));
        }

        public void Dispose()
        {
            if (radio == null)
                return;
            // The process is killed and awaited before the link is deleted.
            radio.Kill();
            radio.WaitForExit();
            File.Delete(link);
        }

        /// <summary>Presses Start in a Read or Write dialog; returns the messages shown.</summary>
        List<string> Program(bool write, string password, DialogResult result)
        {
            // The main window's Load picks the first port listed, so the radio's is set here
            MainForm.comPort = link;
            ProgramForm g = new ProgramForm(write);
            TestApp.Get<TextBox>(g, "textBox_Password").Text = password;
            List<string> shown = TestApp.Dialogs(() => TestApp.Handle(g, "button_Start_Click"));
            // A failed run leaves the result at None, so the form stays open instead of closing
            // with OK.
            Assert.Equal(result, g.DialogResult);
            g.Dispose();
            return shown;
        }

        /// <summary>The main window's tables with values changed over two zones, contacts and lists.</summary>
        static MainForm Edited()
        {
            // TestApp.Start resets the statics to their defaults, and the changes below build on
            // those.
            MainForm main = TestApp.Start();
            MainForm.dtDeviceInfo.Rows[0]["LastProgramDate"] = "2020-01-02";
            MainForm.dtBaseConfigInfo.Rows[0]["LocalID"] = "4321";
            MainForm.dtBaseConfigInfo.Rows[0]["FreqDisplay"] = false;
            // zoneAdd makes zone 2 current, so the four channelAdd calls go into zone 2, giving it
            // five channels; row 4 is the last of them.
            TestApp.Call(main, "zoneAdd");
            for (int i = 0; i < 4; i++)
                TestApp.Call(main, "channelAdd");
            MainForm.listZoneName[1] = "Hills";
            MainForm.listChannelName[1][4] = "Relay";
            MainForm.listChannelInfo[1].Rows[4]["RxFreq"] = "433.12500";
            MainForm.listChannelInfo[1].Rows[4]["TDMA"] = true;
            MainForm.listChannelInfo[0].Rows[0]["Tx_CTCSS"] = "88.5";
            // Adds contacts 2 to 10, even numbers as individual calls and odd numbers as group
            // calls; row 1, Call 2, is then set to All Call.
            for (int i = 2; i <= 10; i++)
                MainForm.dtLinkman.Rows.Add("Call " + i, i % 2 == 0 ? "Individual Call" : "Group Call", i.ToString());
            MainForm.dtLinkman.Rows[1][1] = "All Call";
            MainForm.listRxGroupListName.Add("Team");
            MainForm.listRxGroupListMember.Add(new List<int> { 3, 5, 9 });
            MainForm.dt_SMS.Rows.Add("On my way");
            MainForm.dt_SMS.Rows.Add("Back at 5");
            // Two member rows are added to the first scan list, and a second scan list is made as
            // a copy of it.
            MainForm.listScanListMember[0].Rows.Add(1, 4);
            MainForm.listScanListMember[0].Rows.Add(0, 0);
            MainForm.listScanListName.Add("Scan 2");
            MainForm.listScanListMember.Add(MainForm.listScanListMember[0].Clone());
            // The public settings are part of the snapshot, so a read must restore them too.
            MainForm.Public_IP_Address = "127.0.0.1";
            MainForm.Public_LoginID = "user";
            MainForm.Public_LoginPassword = "secret";
            return main;
        }

        /// <summary>Everything a read fills, as one text.</summary>
        static string Tables()
        {
            StringBuilder s = new StringBuilder();
            DataRow info = MainForm.dtDeviceInfo.Rows[0];
            s.AppendLine(info["DeviceType"] + " " + info["FreqRangeIndex"] + " " + info["SoftwareVersion"] + " " + info["LastProgramDate"]);
            // The zone and per-zone channel counts are included, so a read that leaves out a zone
            // or channel changes the text.
            s.AppendLine(MainForm.zoneNum + ": " + string.Join(",", MainForm.channelNum));
            s.AppendLine(string.Join(",", MainForm.listZoneName));
            foreach (List<string> names in MainForm.listChannelName)
                s.AppendLine(string.Join(",", names));
            List<DataTable> tables = new List<DataTable>(MainForm.listChannelInfo);
            tables.AddRange(new[] { MainForm.dtLinkman, MainForm.dt_SMS, MainForm.dtBaseConfigInfo });
            tables.AddRange(MainForm.listScanListMember);
            foreach (DataTable t in tables)
                foreach (DataRow r in t.Rows)
                    s.AppendLine(string.Join(",", r.ItemArray));
            s.AppendLine(string.Join(",", MainForm.listRxGroupListName) + ", " + string.Join(",", MainForm.listScanListName));
            foreach (List<int> members in MainForm.listRxGroupListMember)
                s.AppendLine(string.Join(",", members));
            s.AppendLine(MainForm.Public_IP_Address + "," + MainForm.Public_LoginID + "," + MainForm.Public_LoginPassword);
            return s.ToString();
        }

        [Fact]
        public void WriteThenReadGivesBackTheTables()
        {
            StartRadio(0);
            MainForm main = Edited();
            string written = Tables();
            Assert.Empty(Program(true, "1234", DialogResult.OK));

            // defaultInit resets the statics, and the NotEqual proves it, so the later Equal can
            // only come from the read.
            TestApp.Call(main, "defaultInit");
            Assert.NotEqual(written, Tables());
            Assert.Empty(Program(false, "1234", DialogResult.OK));
            Assert.Equal(written, Tables());
            Assert.Equal(2, MainForm.zoneNum);
            Assert.Equal(5, MainForm.channelNum[1]);
            // A successful read also stores the password it used.
            Assert.Equal("1234", MainForm.dtDeviceInfo.Rows[0]["ProgramPassword"]);
        }

        [Fact]
        public void WrongPasswordChangesNothing()
        {
            StartRadio(0);
            Edited();
            Assert.Empty(Program(true, "1234", DialogResult.OK));
            // This changes the local data after the write, so unchanged tables show the refused
            // read wrote nothing.
            MainForm.listZoneName[1] = "Valley";
            string before = Tables();
            Assert.Equal(new[] { "Password error!" }, Program(false, "9999", DialogResult.None));
            Assert.Equal(before, Tables());
        }

        [Fact]
        public void ModelMismatchWritesNothing()
        {
            StartRadio(1);
            Edited();
            // The radio reports model 1, while a new window starts on model 0, so the write is
            // refused before any data is sent.
            Assert.Equal(new[] { "Device type mismatch!" }, Program(true, "1234", DialogResult.None));
            // Nothing was written, so the radio has no zone names to read
            string before = Tables();
            Assert.Equal(new[] { "Read error!" }, Program(false, "1234", DialogResult.None));
            Assert.Equal(before, Tables());
            // The zone limit is still 64 after the failed read.
            Assert.Equal(64, MainForm.ZONE_SIZE);
        }

        [Fact]
        public void PasswordChangeTakesEffectOnNextRead()
        {
            StartRadio(0);
            TestApp.Start();
            // The write sends a new password with the change switched on, so afterwards only 5678
            // is accepted.
            MainForm.dtDeviceInfo.Rows[0]["ChangePassword"] = "5678";
            MainForm.dtDeviceInfo.Rows[0]["ChangePasswordEn"] = true;
            Assert.Empty(Program(true, "1234", DialogResult.OK));
            Assert.Equal(new[] { "Password error!" }, Program(false, "1234", DialogResult.None));
            Assert.Empty(Program(false, "5678", DialogResult.OK));
        }
    }
}
