using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;

namespace ClientProgrammingSoftwave
{
    /// <summary>
    /// Reads the tables from the radio or writes them to it over MainForm.comPort. The radio
    /// answers text lines and keeps the data in PROGRESS_MAX blocks; inside a block records are
    /// joined by ';' and fields by ','.
    /// </summary>
    public partial class ProgramForm : Form
    {
        private bool writeMode;

        public ProgramForm(bool write)
        {
            InitializeComponent();
            writeMode = write;
            Text = write ? "Write" : "Read";
            textBox_Password.Text = Convert.ToString(MainForm.dtDeviceInfo.Rows[0]["ProgramPassword"]);
            progressBar1.Maximum = MainForm.PROGRESS_MAX;
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void button_Start_Click(object sender, EventArgs e)
        {
            string deviceType = Convert.ToString(MainForm.dtDeviceInfo.Rows[0]["DeviceType"]);
            int freqRangeIndex = Convert.ToInt32(MainForm.dtDeviceInfo.Rows[0]["FreqRangeIndex"]);
            string message = null;
            string[] blocks = null;
            string[] radio = null;

            MainForm.dtDeviceInfo.Rows[0]["ProgramPassword"] = textBox_Password.Text;
            progressBar1.Value = 0;

            try
            {
                using (SerialPort port = new SerialPort(MainForm.comPort, 115200, Parity.None, 8, StopBits.One))
                {
                    port.Encoding = Encoding.GetEncoding("GBK");
                    port.NewLine = "\n";
                    port.ReadTimeout = 2000;
                    port.Open();

                    // The answer is "OK <device type index>,<band index>,<software version>"
                    string answer = command(port, "PROGRAM " + textBox_Password.Text, "");
                    if (answer == "ERR PASSWORD")
                    {
                        message = "Password error!";
                    }
                    else
                    {
                        radio = answer.Substring(3).Split(',');
                        if (writeMode)
                        {
                            if (MainForm.DEVICE_TYPE[Convert.ToInt32(radio[0])] != deviceType || Convert.ToInt32(radio[1]) != freqRangeIndex)
                            {
                                message = "Device type mismatch!";
                            }
                            else
                            {
                                // Every block is written, empty ones too, so nothing old stays in the radio
                                blocks = makeBlocks();
                                for (int n = 0; n < blocks.Length; n++)
                                {
                                    command(port, "WRITE " + n + " " + blocks[n], "OK");
                                    progressStep();
                                }
                                if (Convert.ToBoolean(MainForm.dtDeviceInfo.Rows[0]["ChangePasswordEn"]))
                                    command(port, "PASSWORD " + Convert.ToString(MainForm.dtDeviceInfo.Rows[0]["ChangePassword"]), "OK");
                                command(port, "END", "OK");
                            }
                        }
                        else
                        {
                            // The block count follows the radio's model
                            MainForm.deviceInfoChange(MainForm.DEVICE_TYPE[Convert.ToInt32(radio[0])], Convert.ToInt32(radio[1]));
                            progressBar1.Maximum = MainForm.PROGRESS_MAX;
                            blocks = new string[MainForm.PROGRESS_MAX];
                            for (int n = 0; n < blocks.Length; n++)
                            {
                                blocks[n] = command(port, "READ " + n, "DATA ");
                                progressStep();
                            }
                            command(port, "END", "OK");
                        }
                    }
                }

                // A radio that was never written has no zone names
                if (message == null && !writeMode && blocks[2] == "")
                    message = "Read error!";
                if (message == null && !writeMode)
                    readBlocks(radio, blocks);
            }
            catch (Exception)
            {
                // The port did not open, the radio did not answer in time or its answer was not understood
                message = "Communication error!";
            }

            if (message != null)
            {
                // Puts back the limits of the model in the tables
                MainForm.deviceInfoChange(deviceType, freqRangeIndex);
                progressBar1.Maximum = MainForm.PROGRESS_MAX;
                progressBar1.Value = 0;
                MessageBox.Show(message, "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Sends one line and returns the answer without its expected start; any other answer
        /// throws.
        /// </summary>
        private string command(SerialPort port, string line, string reply)
        {
            port.WriteLine(line);
            string answer = port.ReadLine();
            if (!answer.StartsWith(reply))
                throw new IOException(answer);
            return answer.Substring(reply.Length);
        }

        private void progressStep()
        {
            progressBar1.Value++;
            progressBar1.Refresh();
        }

        /// <summary>
        /// Adds one record to a block, after a ';' when the block already holds one.
        /// </summary>
        private void addRecord(string[] blocks, int n, string record)
        {
            if (blocks[n] == "")
                blocks[n] = record;
            else
                blocks[n] = blocks[n] + ";" + record;
        }

        /// <summary>
        /// The records of a block; an empty block has none.
        /// </summary>
        private string[] records(string block)
        {
            if (block == "")
                return new string[0];
            return block.Split(';');
        }

        private string[] makeBlocks()
        {
            string[] blocks = new string[MainForm.PROGRESS_MAX];
            for (int n = 0; n < blocks.Length; n++)
                blocks[n] = "";

            blocks[0] = Convert.ToString(MainForm.dtDeviceInfo.Rows[0]["LastProgramDate"]);
            blocks[1] = string.Join(",", MainForm.dtBaseConfigInfo.Rows[0].ItemArray);
            blocks[2] = string.Join(";", MainForm.listZoneName);
            blocks[3] = MainForm.Public_IP_Address + "," + MainForm.Public_LoginID + "," + MainForm.Public_LoginPassword;

            // Contacts, 8 a block, with the file's call type codes
            for (int i = 0; i < MainForm.dtLinkman.Rows.Count; i++)
            {
                string code = "4";
                if (MainForm.dtLinkman.Rows[i][1].ToString() == "All Call")
                    code = "6";
                else if (MainForm.dtLinkman.Rows[i][1].ToString() == "Individual Call")
                    code = "5";
                addRecord(blocks, 4 + i / 8, MainForm.dtLinkman.Rows[i][0] + "," + code + "," + MainForm.dtLinkman.Rows[i][2]);
            }

            // RX group lists, 4 a block
            for (int i = 0; i < MainForm.listRxGroupListName.Count; i++)
            {
                string record = MainForm.listRxGroupListName[i];
                foreach (int id in MainForm.listRxGroupListMember[i])
                    record = record + "," + id;
                addRecord(blocks, 20 + i / 4, record);
            }

            for (int i = 0; i < MainForm.dt_SMS.Rows.Count; i++)
                blocks[28 + i] = MainForm.dt_SMS.Rows[i][0].ToString();

            for (int i = 0; i < MainForm.listScanListName.Count; i++)
            {
                string record = MainForm.listScanListName[i];
                foreach (DataRow dr in MainForm.listScanListMember[i].Rows)
                    record = record + "," + dr[0] + "-" + dr[1];
                blocks[48 + i] = record;
            }

            // Channels, 4 blocks a zone and 4 channels a block
            for (int z = 0; z < MainForm.listZoneName.Count; z++)
            {
                for (int c = 0; c < MainForm.listChannelName[z].Count; c++)
                    addRecord(blocks, 56 + 4 * z + c / 4, MainForm.listChannelName[z][c] + "," + string.Join(",", MainForm.listChannelInfo[z].Rows[c].ItemArray));
            }
            return blocks;
        }

        /// <summary>
        /// Parses every block into new tables first and fills the static tables only when all of
        /// them parsed.
        /// </summary>
        private void readBlocks(string[] radio, string[] blocks)
        {
            DataTable baseConfig = MainForm.dtBaseConfigInfo.Clone();
            baseConfig.Rows.Add(blocks[1].Split(','));

            List<string> zoneNames = new List<string>(blocks[2].Split(';'));
            string[] publicData = blocks[3].Split(',');

            List<List<string>> channelNames = new List<List<string>>();
            List<DataTable> channelInfos = new List<DataTable>();
            for (int z = 0; z < zoneNames.Count; z++)
            {
                List<string> names = new List<string>();
                DataTable table = MainForm.listChannelInfo[0].Clone();
                for (int q = 0; q < 4; q++)
                {
                    foreach (string record in records(blocks[56 + 4 * z + q]))
                    {
                        string[] fields = record.Split(',');
                        names.Add(fields[0]);
                        DataRow dr = table.NewRow();
                        for (int y = 0; y < table.Columns.Count; y++)
                            dr[y] = fields[1 + y];
                        table.Rows.Add(dr);
                    }
                }
                channelNames.Add(names);
                channelInfos.Add(table);
            }

            List<string[]> linkman = new List<string[]>();
            for (int n = 4; n < 20; n++)
            {
                foreach (string record in records(blocks[n]))
                {
                    string[] fields = record.Split(',');
                    if (Convert.ToInt32(fields[1]) == 6)
                        fields[1] = "All Call";
                    else if (Convert.ToInt32(fields[1]) == 5)
                        fields[1] = "Individual Call";
                    else
                        fields[1] = "Group Call";
                    linkman.Add(fields);
                }
            }

            List<string> rxGroupListNames = new List<string>();
            List<List<int>> rxGroupListMembers = new List<List<int>>();
            for (int n = 20; n < 28; n++)
            {
                foreach (string record in records(blocks[n]))
                {
                    string[] fields = record.Split(',');
                    List<int> members = new List<int>();
                    for (int j = 1; j < fields.Length; j++)
                        members.Add(Convert.ToInt32(fields[j]));
                    rxGroupListNames.Add(fields[0]);
                    rxGroupListMembers.Add(members);
                }
            }

            List<string> sms = new List<string>();
            for (int n = 28; n < 48; n++)
            {
                if (blocks[n] != "")
                    sms.Add(blocks[n]);
            }

            List<string> scanListNames = new List<string>();
            List<DataTable> scanListMembers = new List<DataTable>();
            for (int n = 48; n < 56; n++)
            {
                if (blocks[n] == "")
                    continue;
                string[] fields = blocks[n].Split(',');
                DataTable table = new DataTable();
                table.Columns.Add("Zone", typeof(int));
                table.Columns.Add("Channel", typeof(int));
                for (int j = 1; j < fields.Length; j++)
                {
                    string[] member = fields[j].Split('-');
                    table.Rows.Add(Convert.ToInt32(member[0]), Convert.ToInt32(member[1]));
                }
                scanListNames.Add(fields[0]);
                scanListMembers.Add(table);
            }

            // Everything parsed: fill the tables
            MainForm.dtDeviceInfo.Rows[0]["DeviceType"] = MainForm.DEVICE_TYPE[Convert.ToInt32(radio[0])];
            MainForm.dtDeviceInfo.Rows[0]["FreqRangeIndex"] = Convert.ToInt32(radio[1]);
            MainForm.dtDeviceInfo.Rows[0]["SoftwareVersion"] = radio[2];
            MainForm.dtDeviceInfo.Rows[0]["LastProgramDate"] = blocks[0];
            MainForm.dtBaseConfigInfo.Rows[0].ItemArray = baseConfig.Rows[0].ItemArray;

            MainForm.listZoneName.Clear();
            MainForm.listZoneName.AddRange(zoneNames);
            MainForm.zoneNum = zoneNames.Count;
            MainForm.listChannelName.Clear();
            MainForm.listChannelName.AddRange(channelNames);
            for (int i = 0; i < MainForm.ZONE_SIZE_MAX; i++)
                MainForm.channelNum[i] = i < zoneNames.Count ? channelNames[i].Count : 0;
            MainForm.listChannelInfo.Clear();
            MainForm.listChannelInfo.AddRange(channelInfos);

            MainForm.dtLinkman.Rows.Clear();
            foreach (string[] fields in linkman)
                MainForm.dtLinkman.Rows.Add(fields[0], fields[1], fields[2]);
            MainForm.linkmanNum = linkman.Count;

            MainForm.listRxGroupListName.Clear();
            MainForm.listRxGroupListName.AddRange(rxGroupListNames);
            MainForm.listRxGroupListMember.Clear();
            MainForm.listRxGroupListMember.AddRange(rxGroupListMembers);

            MainForm.dt_SMS.Rows.Clear();
            foreach (string text in sms)
                MainForm.dt_SMS.Rows.Add(text);
            MainForm.SMS_Num = sms.Count;

            MainForm.listScanListName.Clear();
            MainForm.listScanListName.AddRange(scanListNames);
            MainForm.listScanListMember.Clear();
            MainForm.listScanListMember.AddRange(scanListMembers);

            MainForm.Public_IP_Address = publicData[0];
            MainForm.Public_LoginID = publicData[1];
            MainForm.Public_LoginPassword = publicData[2];
        }
    }
}
