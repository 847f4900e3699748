/*
 * Drives the main configuration window: it builds the empty tables at startup, handles the menu
 * and toolbar commands, moves the whole configuration to and from a comma-separated text file,
 * opens the read, write, public-config and port dialogs, maps tree selections to tabs, and edits
 * the contact grid. Most handlers work on shared form state: dtDeviceInfo row 0, the zone,
 * channel, RX group and scan list collections, dtLinkman and dt_SMS. OpenFile and SaveFile must
 * walk the file sections in the same order, because OpenFile finds each section only by its line
 * position. After any bulk change, deviceInfoChange runs first, then defaultInit and display.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;

namespace ClientProgrammingSoftwave
{
    public partial class MainForm : Form
    {
        private Boolean cellEditingFlag = false;                                       // 联系人编辑标志

        /// <summary>
        /// Index into listZoneName, listChannelName and listChannelInfo. It is set by tree
        /// selection and passed, with currentChannel, to getListChannelInfo.
        /// </summary>
        private int currentZone = 0;                                                    // 当前信道区
        private int currentChannel = 0;                                                // 当前信道
        /// <summary>
        /// Set only when a level-3 node under the "RX Group" node is selected, before
        /// listViewRxGroupListInit runs.
        /// </summary>
        private int currentRxGroupList = 0;                                           // 当前接收组列表
        private int currentScanList = 0;                                               // 当前扫描列表


        private int listView_RxGroupListUsableMemberSelectedIndex = 0;    // 接收组列表可用成员被选中项
        private int listView_RxGroupListMemberSelectedIndex = 0;           // 接收组列表成员被选中项

        private int listView_ScanListUsableMemberSelectedIndex = 0;        // 扫描列表可用成员被选中项
        private int listView_ScanListMemberSelectedIndex = 0;               // 扫描列表成员被选中项

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Table columns are created before dtDeviceInfo row 0 is set and before defaultInit and
        /// display use the tables. Row 0 must already exist after dataTableDeviceInfoAdd.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            dataTableDeviceInfoAdd();                          // 添加设备信息
            dataTableBaseConfigInfoAdd();                      // 添加基本配置信息

            //给联系人表格添加列
            dtLinkman.Columns.AddRange(
           new DataColumn[]{      
                    new DataColumn("CallName", typeof(string)),         // 呼叫名称   
                    new DataColumn("CallType", typeof(string)),         // 呼叫类型
                    new DataColumn("Call_ID", typeof(string))           // 呼叫ID
           });

            dataGridView1.TopLeftHeaderCell.Value = "NO.";                                   //设置联系人的左上角单元行头名称

            //初始化列
            listView_RxGroupListUsableMember.Columns.Add("", 135);       // 接收组列表可用成员列
            listView_RxGroupListMember.Columns.Add("", 135);               // 接收组列表成员列
            listView_ScanListUsableMember.Columns.Add("", 200);          // 扫描列表可用成员列
            listView_ScanListMember.Columns.Add("", 200);                  // 扫描列表成员列


            dt_SMS.Columns.AddRange(new DataColumn[] { new DataColumn("SMS", typeof(string)) });        // 短信数据表格添加列
            dataGridView2.TopLeftHeaderCell.Value = "NO.";                                              // 设置短信的左上角单元行头名称

            //对设备信息表进行初始化
            dtDeviceInfo.Rows[0]["DeviceType"] = DEVICE_TYPE[0];
            // The frequency range index starts at 3. Like the New and Open paths, startup applies
            // the device type and range through deviceInfoChange before defaultInit and display.
            dtDeviceInfo.Rows[0]["FreqRangeIndex"] = 3;
            deviceInfoChange(Convert.ToString(dtDeviceInfo.Rows[0]["DeviceType"]), Convert.ToInt32(dtDeviceInfo.Rows[0]["FreqRangeIndex"]));

            defaultInit();                                                               // 默认初始化
            display();                                                                      // 显示数据

            treeView1.ExpandAll();           // 全部展开

            //检查是否存在COM端口
            string[] listPort = SerialPort.GetPortNames();
            // Only the first port reported is used. With no ports, comPort keeps the value it
            // already had.
            if (listPort.Length > 0)
            {
                comPort = listPort[0];
            }

            toolStripStatusLabel_Time.Text = DateTime.Now.ToString("  yyyy-MM-dd HH:mm:ss  ");          // 更新时间显示
            toolStripStatusLabel_COM.Text = "  COM：" + comPort + "  ";                                   // 更新COM端口显示
            // A 1000 ms interval makes timer1_Tick refresh the clock label once per second.
            timer1.Interval = 1000;
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {

            toolStripStatusLabel_Time.Text = DateTime.Now.ToString("  yyyy-MM-dd HH:mm:ss  ");   //动态显示电脑时间    

        }


        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OK lets the form close, and any other answer cancels the close. Because Close raises
            // this event, the Quit menu item also passes through this prompt.
            if (MessageBox.Show("Comfirm to Exit？", "Alert", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void QuitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so the user still has to confirm the exit.
            Close();
        }

        private void NewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeviceInfoForm d = new DeviceInfoForm();
            // Only an OK result re-applies the device type and frequency range from dtDeviceInfo
            // row 0 and rebuilds the data and display. Cancel leaves the current configuration as
            // it is.
            if (d.ShowDialog() == DialogResult.OK)
            {
                deviceInfoChange(Convert.ToString(dtDeviceInfo.Rows[0]["DeviceType"]), Convert.ToInt32(dtDeviceInfo.Rows[0]["FreqRangeIndex"]));
                defaultInit();                                                      // 默认初始化
                display();                                                              // 显示数据

                treeView1.ExpandAll();           // 全部展开
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is released here.
            d.Dispose();
        }

        /// <summary>
        /// Does the same work as NewToolStripMenuItem_Click. A change to one should be made to the
        /// other as well.
        /// </summary>
        private void toolStripButton_New_Click(object sender, EventArgs e)
        {
            DeviceInfoForm d = new DeviceInfoForm();
            if (d.ShowDialog() == DialogResult.OK)
            {
                deviceInfoChange(Convert.ToString(dtDeviceInfo.Rows[0]["DeviceType"]), Convert.ToInt32(dtDeviceInfo.Rows[0]["FreqRangeIndex"]));
                defaultInit();                                                      // 默认初始化
                display();                                                              // 显示数据

                treeView1.ExpandAll();           // 全部展开
            }
            d.Dispose();
        }


        private void OpenFile()
        {
            // Clearing the name makes the dialog open with no file preselected.
            openFileDialog1.FileName = "";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string filePath = openFileDialog1.FileName;
                    // 存储数据
                    List<string> listLineData = new List<string>();
                    // Points at the next unread line. Each section below consumes its lines in
                    // turn, so the section order must match the one SaveFile writes.
                    int lineIndex = 0;

                    // 读取文件内容
                    using (StreamReader sr = new StreamReader(filePath))
                    {
                        String line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            listLineData.Add(line);
                        }
                    }

                    // 解析设备信息，基本设置，全局信道区，信道信息，联系人，接收组列表，短信，扫描列表，公共信息
                    // 解析设备信息
                    // 第1行
                    String[] line1Data = listLineData[lineIndex++].Split(',');

                    // The first field must equal one of the DEVICE_TYPE entries. A match breaks
                    // out of the loop. If the last entry also fails to match, the file is
                    // rejected.
                    for (int i = 0; i < DEVICE_TYPE.Length; i++)
                    {
                        if (string.Equals(line1Data[0], DEVICE_TYPE[i]))
                        {
                            break;
                        }
                        else
                        {
                            if (i == DEVICE_TYPE.Length - 1)
                            {
                                MessageBox.Show("Error Opening File!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                        }
                    }

                    // The range index may not be higher than the last FREQ_RANGE index.
                    // Non-numeric text makes Convert throw, and the catch below reports it.
                    if (Convert.ToInt32(line1Data[1]) > FREQ_RANGE.Length - 1)
                    {               
                        MessageBox.Show("Error Opening File!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;                    
                    }

                    // 解析各项数量
                    // 第2行                

                    string[] line2Data = listLineData[lineIndex++].Split(',');

                    // SaveFile writes this line as the zone count, then one channel count for each
                    // of the ZONE_SIZE_MAX slots, then the counts of contacts, RX group lists, SMS
                    // and scan lists. The fixed length matches that layout, with the last four
                    // counts at indexes 65 to 68.
                    if (line2Data.Length != 69)
                    {
                        MessageBox.Show("Error Opening File!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    // ZONE_SIZE still holds the open model's limit until deviceInfoChange below, so
                    // the zone count is bounded by ZONE_SIZE_MAX.
                    if (Convert.ToInt32(line2Data[0]) < 1 || Convert.ToInt32(line2Data[0]) > ZONE_SIZE_MAX)
                    {
                        MessageBox.Show("Error Opening File!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    // Only the first zoneCount slots are checked against CHANNEL_SIZE; unused
                    // slots are ignored. Parsing below takes each zone's real channel count from
                    // the length of its name line, not from these fields.
                    for (int i = 0; i < ZONE_SIZE_MAX; i++)
                    {
                        if (i < Convert.ToInt32(line2Data[0]))
                        {
                            if (Convert.ToInt32(line2Data[1 + i]) < 1 || Convert.ToInt32(line2Data[1 + i]) > CHANNEL_SIZE)
                            {
                                MessageBox.Show("Error Opening File!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                        }
                    }

                    if (Convert.ToInt32(line2Data[65]) < 1 || Convert.ToInt32(line2Data[65]) > LINKMAN_SIZE) 
                    {
                        MessageBox.Show("Error Opening File!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    if (Convert.ToInt32(line2Data[66]) < 1 || Convert.ToInt32(line2Data[66]) > RX_GROUP_LIST_SIZE)
                    {
                        MessageBox.Show("Error Opening File!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    // A file may hold no message, as New leaves none.
                    if (Convert.ToInt32(line2Data[67]) < 0 || Convert.ToInt32(line2Data[67]) > SMS_SIZE)
                    {
                        MessageBox.Show("Error Opening File!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    if (Convert.ToInt32(line2Data[68]) < 1 || Convert.ToInt32(line2Data[68]) > SCAN_LIST_SIZE)
                    {
                        MessageBox.Show("Error Opening File!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    // Every check that returns early has already run by this point. From here on
                    // the form's data is overwritten section by section.
                    dtDeviceInfo.Rows[0]["DeviceType"] = line1Data[0];
                    dtDeviceInfo.Rows[0]["FreqRangeIndex"] = line1Data[1];
                    // A device line with four fields also carries the password and its enable
                    // flag. A shorter line gets an empty password with the flag set to false.
                    if (line1Data.Length == 4)
                    {
                        dtDeviceInfo.Rows[0]["ChangePassword"] = line1Data[2];
                        dtDeviceInfo.Rows[0]["ChangePasswordEn"] = line1Data[3];
                    }
                    else
                    {
                        dtDeviceInfo.Rows[0]["ChangePassword"] = "";
                        dtDeviceInfo.Rows[0]["ChangePasswordEn"] = false;
                    }

                    // The new model's settings are applied before the remaining sections are
                    // loaded into the collections.
                    deviceInfoChange(Convert.ToString(dtDeviceInfo.Rows[0]["DeviceType"]), Convert.ToInt32(dtDeviceInfo.Rows[0]["FreqRangeIndex"]));

                    // 解析基本配置
                    string[] line3Data = listLineData[lineIndex++].Split(',');

                    // The base config line is copied field by field, by position, into the columns
                    // of row 0. It needs at least as many fields as dtBaseConfigInfo has columns;
                    // otherwise the index error is reported by the catch.
                    for (int i = 0; i < dtBaseConfigInfo.Columns.Count; i++)
                    {
                        dtBaseConfigInfo.Rows[0][i] = line3Data[i];
                    }

                    // 解析信道区名称集合
                    listZoneName.Clear();
                    String[] line4Data = listLineData[lineIndex++].Split(',');
                    for (int i = 0; i < line4Data.Length; i++)
                    {
                        listZoneName.Add(line4Data[i]);
                    }
                    // zoneNum comes from the number of names on this line, not from line2Data[0].
                    zoneNum = line4Data.Length;

                    //解析信道名称集合
                    listChannelName.Clear();
                    for (int i = 0; i < listZoneName.Count; i++)
                    {
                        List<string> list = new List<string>();
                        listChannelName.Add(list);
                        // Each zone has one name line. Split always returns at least one element,
                        // so every loaded zone has a name at index 0, which treeView1_AfterSelect
                        // relies on.
                        String[] channelNameData = listLineData[lineIndex++].Split(',');
                        for (int j = 0; j < channelNameData.Length; j++)
                        {
                            list.Add(channelNameData[j]);
                        }
                        // Example: a zone line "A,B,C" sets channelNum[i] to 3, and the channel
                        // section below then reads three lines for that zone.
                        channelNum[i] = channelNameData.Length;
                    }

                    //解析信道信息集合
                    listChannelInfo.Clear();
                    for (int i = 0; i < zoneNum; i++)
                    {
                        // Appends one table per zone, so listChannelInfo[i] lines up with zone i.
                        // Each following line fills one new row, with field y going into column y.
                        listChannelInfoDataTableAdd();
                        for (int j = 0; j < channelNum[i]; j++)
                        {
                            DataRow dr = listChannelInfo[i].NewRow();
                            listChannelInfo[i].Rows.Add(dr);
                            String[] line6Data = listLineData[lineIndex++].Split(',');
                            for (int y = 0; y < listChannelInfo[i].Columns.Count; y++)
                            {
                                listChannelInfo[i].Rows[j][y] = line6Data[y];
                            }
                        }
                    }

                    // 解析联系人数据
                    dtLinkman.Rows.Clear();
                    linkmanNum = Convert.ToInt32(line2Data[65]);

                    for (int i = 0; i < linkmanNum; i++)
                    {
                        String[] lineLinkmanData = listLineData[lineIndex++].Split(',');
                        // Call type codes are mapped to labels: 6 becomes "All Call", 5 becomes
                        // "Individual Call", and any other number becomes "Group Call". SaveFile
                        // writes "Group Call" back as 4.
                        if (Convert.ToInt32(lineLinkmanData[1]) == 6)
                        {
                            lineLinkmanData[1] = "All Call";
                        }
                        else if (Convert.ToInt32(lineLinkmanData[1]) == 5)
                        {
                            lineLinkmanData[1] = "Individual Call";
                        }
                        else
                        {
                            lineLinkmanData[1] = "Group Call";
                        }

                        dtLinkman.Rows.Add(lineLinkmanData[0], lineLinkmanData[1], lineLinkmanData[2]);
                    }

                    // 解析接收组列表名称集
                    listRxGroupListName.Clear();
                    String[] lineRxGroupListData = listLineData[lineIndex++].Split(',');
                    for (int i = 0; i < lineRxGroupListData.Length; i++)
                    {
                        listRxGroupListName.Add(lineRxGroupListData[i]);
                    }

                    //解析接收组列表成员集合
                    listRxGroupListMember.Clear();
                    // Each RX group list name has one member line. When the first field is "null"
                    // the list stays empty; otherwise every field is parsed as an int.
                    for (int i = 0; i < listRxGroupListName.Count; i++)
                    {
                        List<int> list = new List<int>();
                        listRxGroupListMember.Add(list);
                        String[] lineRxGroupListMemberData = listLineData[lineIndex++].Split(',');
                        if (lineRxGroupListMemberData[0] != "null")
                        {
                            for (int j = 0; j < lineRxGroupListMemberData.Length; j++)
                            {
                                listRxGroupListMember[i].Add(Convert.ToInt32(lineRxGroupListMemberData[j]));
                            }
                        }
                    }

                    // 解析短信数据
                    dt_SMS.Rows.Clear();
                    // The SMS count may be zero, in which case no lines are read here. Only the
                    // first comma-separated field of each SMS line is kept.
                    SMS_Num = Convert.ToInt32(line2Data[67]);
                    for (int i = 0; i < SMS_Num; i++)
                    {
                        String[] lineSMSData = listLineData[lineIndex++].Split(',');
                        dt_SMS.Rows.Add(lineSMSData[0]);
                    }

                    // 解析扫描列表名称集
                    listScanListName.Clear();
                    String[] lineScanListData = listLineData[lineIndex++].Split(',');
                    for (int i = 0; i < lineScanListData.Length; i++)
                    {
                        listScanListName.Add(lineScanListData[i]);
                    }

                    //解析扫描列表成员集合
                    listScanListMember.Clear();
                    for (int i = 0; i < listScanListName.Count; i++)
                    {
                        // Appends one member table per scan list, so listScanListMember[i] lines
                        // up with listScanListName[i] before its rows are added.
                        listScanListMemberDataTableAdd();
                        String[] lineScanListMemberData = listLineData[lineIndex++].Split(',');

                        if (lineScanListMemberData[0] == "null")
                        {
                        }
                        else
                        {
                            for (int j = 0; j < lineScanListMemberData.Length; j++)
                            {
                                // Each member is a pair of ints joined by '-'. For example, "2-15"
                                // adds the row (2, 15). A first field of "null" marks a list with
                                // no members.
                                String[] dataMember = lineScanListMemberData[j].Split('-');
                                listScanListMember[i].Rows.Add(Convert.ToInt32(dataMember[0]), Convert.ToInt32(dataMember[1]));
                            }
                        }
                    }

                    // 解析公共信息                                    
                    String[] linePublicData = listLineData[lineIndex++].Split(',');
                    Public_IP_Address = linePublicData[0];
                    Public_LoginID = linePublicData[1];
                    Public_LoginPassword = linePublicData[2];

                    // The display is refreshed only after every section has been parsed.
                    display();
                }
                catch (Exception e)
                {
                    // Any exception is shown as its full text. This includes a bad number, a line
                    // with too few fields, or a file that ends before all sections are read.
                    MessageBox.Show(e.ToString(), "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void OpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFile();
        }

        private void toolStripButton_Open_Click(object sender, EventArgs e)
        {
            OpenFile();
        }

        private void SaveFile()
        {
            // The suggested file name is the current device type.
            saveFileDialog1.FileName = Convert.ToString(dtDeviceInfo.Rows[0]["DeviceType"]);

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string filePath = saveFileDialog1.FileName;
                    // 存储数据
                    List<string> listLineData = new List<string>();
                    String data;

                    // 写入设备信息数据
                    data = Convert.ToString(dtDeviceInfo.Rows[0]["DeviceType"]) + "," +
                        Convert.ToString(dtDeviceInfo.Rows[0]["FreqRangeIndex"]) + "," +
                        Convert.ToString(dtDeviceInfo.Rows[0]["ChangePassword"]) + "," +
                        Convert.ToString(dtDeviceInfo.Rows[0]["ChangePasswordEn"]);
                    // The device line always has four fields, so OpenFile takes the branch that
                    // reads the password and its flag.
                    listLineData.Add(data);

                    // 写入信道区-信道个数集
                    data = zoneNum.ToString() + ",";
                    for (int i = 0; i < ZONE_SIZE_MAX; i++)
                    {
                        data = data + channelNum[i].ToString() + ",";
                    }
                    data = data + dtLinkman.Rows.Count.ToString() + ",";
                    data = data + listRxGroupListName.Count.ToString() + ",";
                    data = data + dt_SMS.Rows.Count.ToString() + ",";
                    data = data + listScanListName.Count.ToString();
                    listLineData.Add(data);

                    // 写入基本数据
                    listLineData.Add(fileDataFormat(dtBaseConfigInfo, 0));


                    // 写入信道区数据          
                    listLineData.Add(fileDataFormat(listZoneName));

                    // Writes one name line per zone, which OpenFile reads back to set channelNum.
                    for (int i = 0; i < listZoneName.Count; i++)
                    {
                        listLineData.Add(fileDataFormat(listChannelName[i]));
                    }

                    // 写入信道数据
                    for (int i = 0; i < listZoneName.Count; i++)
                    {
                        // The number of rows written per zone comes from that zone's name list, so
                        // listChannelInfo[i] must have at least that many rows.
                        for (int y = 0; y < listChannelName[i].Count; y++)
                        {
                            listLineData.Add(fileDataFormat(listChannelInfo[i], y));
                        }
                    }

                    // Contact lines hold name, numeric call type and ID. "All Call" is written as
                    // 6, "Individual Call" as 5, and any other label as 4.
                    for (int i = 0; i < dtLinkman.Rows.Count; i++)
                    {
                        data = dtLinkman.Rows[i][0].ToString();
                        data = data + ",";
                        //Call Type to number                        
                        if (dtLinkman.Rows[i][1].ToString() == "All Call")
                        {
                            data = data + "6";
                        }
                        else if (dtLinkman.Rows[i][1].ToString() == "Individual Call")
                        {
                            data = data + "5";
                        }
                        else
                        {
                            data = data + "4";
                        }
                        data = data + ",";
                        data = data + dtLinkman.Rows[i][2].ToString();
                        listLineData.Add(data);
                    }

                    // 写入接收组列表名称集合
                    listLineData.Add(fileDataFormat(listRxGroupListName));

                    // 写入接收组列表成员集合
                    for (int i = 0; i < listRxGroupListName.Count; i++)
                    {
                        listLineData.Add(fileDataFormat(listRxGroupListMember[i]));
                    }

                    // 写入短信数据
                    for (int i = 0; i < dt_SMS.Rows.Count; i++)
                    {
                        listLineData.Add(fileDataFormat(dt_SMS, i));
                    }

                    // 写入扫描列表名称集合
                    listLineData.Add(fileDataFormat(listScanListName));

                    // 写入扫描列表成员集合
                    for (int i = 0; i < listScanListName.Count; i++)
                    {
                        // An empty scan list is written as "null", which OpenFile reads back as a
                        // list with no members.
                        if (listScanListMember[i].Rows.Count == 0)
                        {
                            listLineData.Add("null");
                        }
                        else
                        {
                            // Each member row is joined with '-', and the row strings are then
                            // joined into one line.
                            List<string> list = new List<string>();
                            for (int j = 0; j < listScanListMember[i].Rows.Count; j++)
                            {
                                list.Add(fileDataFormat(listScanListMember[i], j, "-"));
                            }
                            listLineData.Add(fileDataFormat(list));
                        }
                    }


                    // 写入公共配置
                    data = Public_IP_Address + ",";
                    data = data + Public_LoginID + ",";
                    data = data + Public_LoginPassword;
                    listLineData.Add(data);

                    // 打开或创建文件供写入            
                    using (StreamWriter sw = new StreamWriter(filePath))
                    {
                        // 逐行写入文本文件
                        foreach (String line in listLineData)
                        {
                            sw.WriteLine(line);
                        }
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString(), "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void SaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
           SaveFile();
        }

        private void toolStripButton_Save_Click(object sender, EventArgs e)
        {
            SaveFile();
        }

        private void ReadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The read handlers pass false to ProgramForm and the write handlers pass true. After
            // a read, the display is refreshed only on an OK result.
            ProgramForm g = new ProgramForm(false);
            if (g.ShowDialog() == DialogResult.OK)
            {
                display();
            }

            g.Dispose();
            // The password box is refreshed from dtDeviceInfo row 0 whatever the dialog returned.
            textBox_ProgramPassword.Text = Convert.ToString(dtDeviceInfo.Rows[0]["ProgramPassword"]);
        }

        /// <summary>
        /// Does the same work as ReadToolStripMenuItem_Click.
        /// </summary>
        private void toolStripButton_Read_Click(object sender, EventArgs e)
        {
            ProgramForm g = new ProgramForm(false);
            if (g.ShowDialog() == DialogResult.OK)
            {
                display();
            }

            g.Dispose();
            textBox_ProgramPassword.Text = Convert.ToString(dtDeviceInfo.Rows[0]["ProgramPassword"]);
        }

        private void WriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The date is stamped before the dialog opens, so it is set even if the write is
            // cancelled. The dialog result is not checked and display is not called.
            dtDeviceInfo.Rows[0]["LastProgramDate"] = DateTime.Now.ToString("yyyy-MM-dd");
            ProgramForm g = new ProgramForm(true);
            g.ShowDialog();
            g.Dispose();
            textBox_ProgramPassword.Text = Convert.ToString(dtDeviceInfo.Rows[0]["ProgramPassword"]);
        }

        /// <summary>
        /// Does the same work as WriteToolStripMenuItem_Click.
        /// </summary>
        private void toolStripButton_Write_Click(object sender, EventArgs e)
        {
            dtDeviceInfo.Rows[0]["LastProgramDate"] = DateTime.Now.ToString("yyyy-MM-dd");
            ProgramForm g = new ProgramForm(true);
            g.ShowDialog();
            g.Dispose();
            textBox_ProgramPassword.Text = Convert.ToString(dtDeviceInfo.Rows[0]["ProgramPassword"]);
        }

        private void PublicConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog result is not checked. Only the password box is refreshed afterwards.
            PublicConfigForm p = new PublicConfigForm();
            p.ShowDialog();
            p.Dispose();
            textBox_ProgramPassword.Text = Convert.ToString(dtDeviceInfo.Rows[0]["ProgramPassword"]);
        }

        private void toolStripButton_PublicConfig_Click(object sender, EventArgs e)
        {
            PublicConfigForm p = new PublicConfigForm();
            p.ShowDialog();
            p.Dispose();
            textBox_ProgramPassword.Text = Convert.ToString(dtDeviceInfo.Rows[0]["ProgramPassword"]);
        }

        private void ComToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ComForm c = new ComForm();
            // The port label is updated only on OK, using the comPort value as it stands after the
            // dialog closes.
            if (c.ShowDialog() == DialogResult.OK)
            {
                toolStripStatusLabel_COM.Text = " COM Port：" + comPort + "  ";                                   // 更新COM端口显示
            }
            c.Dispose();
        }

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm a = new AboutForm();
            a.ShowDialog();
            a.Dispose();
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only mouse selections are handled. Setting treeView1.SelectedNode in code raises
            // this event with an Unknown action, so the contacts redirect below does not trigger
            // itself again.
            if (e.Action == TreeViewAction.ByMouse)
            {
                switch (e.Node.Level)
                {
                    case 0:                                                   // 根
                        tabControl1.SelectedIndex = 0;
                        break;
                    // Level-1 nodes map to tabs by index: 0 to 0, 1 to 1, 2 to 2, 3 to 3, and 4 to
                    // tab 6.
                    case 1:
                        if (e.Node.Index == 0)
                        {
                            tabControl1.SelectedIndex = 0;              // 基本设置  
                        }
                        else if (e.Node.Index == 1)
                        {
                            tabControl1.SelectedIndex = 1;            // 信道区
                        }
                        else if (e.Node.Index == 2)
                        {
                            tabControl1.SelectedIndex = 2;            // 信道
                        }
                        else if (e.Node.Index == 3)
                        {
                            tabControl1.SelectedIndex = 3;            // 联系人
                            // Moves the tree selection to the first child of the fourth level-1
                            // node, so the highlighted node matches the tab that was opened.
                            TreeNode roots = treeView1.Nodes[0];
                            TreeNode settings = roots.Nodes[3];
                            TreeNode setting = settings.Nodes[0];
                            treeView1.SelectedNode = setting;
                        }
                        else if (e.Node.Index == 4)
                        {
                            tabControl1.SelectedIndex = 6;            // 短信
                        }
                        break;
                    case 2:
                        // Under level-1 node 2, a level-2 node is a zone. Selecting it loads that
                        // zone's first channel.
                        if (e.Node.Parent.Index == 2)
                        {                           
                            textBox_ZoneName.Text = e.Node.Text;
                            textBox_ChannelName.Text = listChannelName[e.Node.Index][0];
                            currentZone = e.Node.Index;
                            currentChannel = 0;

                            getListChannelInfo(currentZone, currentChannel);

                            tabControl1.SelectedIndex = 2;
                        }
                        else if (e.Node.Parent.Index == 3)
                        {
                            // Under level-1 node 3, the children open the contact, RX group list
                            // and scan list tabs (3, 4, 5).
                            if (e.Node.Index == 0)
                            {
                                tabControl1.SelectedIndex = 3;        // 联系人
                            }
                            else if (e.Node.Index == 1)
                            {
                                tabControl1.SelectedIndex = 4;        // 接收组列表
                            }
                            else if (e.Node.Index == 2)
                            {
                                tabControl1.SelectedIndex = 5;        // 扫描列表
                            }
                        }
                        break;
                    case 3:
                        // Level-3 nodes are told apart by their parent's text. Those under "RX
                        // Group" select an RX group list; all others are treated as a channel,
                        // with the zone taken from the parent's index and the channel from the
                        // node's index.
                        if (e.Node.Parent.Text == "RX Group")            // 接收组列表内容
                        {
                            textBox_RxGroupListName.Text = e.Node.Text;
                            currentRxGroupList = e.Node.Index;
                            tabControl1.SelectedIndex = 4;
                            listViewRxGroupListInit();
                        }
                        else
                        {
                            textBox_ZoneName.Text = e.Node.Parent.Text;
                            textBox_ChannelName.Text = e.Node.Text;
                            currentZone = e.Node.Parent.Index;
                            currentChannel = e.Node.Index;
                            getListChannelInfo(currentZone, currentChannel);
                            tabControl1.SelectedIndex = 2;
                        }
                        break;
                }               
            }
        }

        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Draws the 1-based row number, right-aligned in the row header with a 4-pixel margin.
            // For example, row index 0 is drawn as "1".
            Rectangle headerBounds = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dataGridView1.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dataGridView1.RowHeadersDefaultCellStyle.Font, headerBounds,dataGridView1.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        private void button_LinkmanAdd_Click(object sender, EventArgs e)
        {
            // No more contacts can be added once the grid holds LINKMAN_SIZE rows.
            if (dataGridView1.Rows.Count >= LINKMAN_SIZE)
            {
                return;
            }

            int rowindex = dataGridView1.Rows.Add();
            // linkmanCompare runs before the cells are copied, so whatever it leaves in the three
            // cells is what goes into dtLinkman. The grid and dtLinkman are kept at matching
            // indexes by hand.
            linkmanCompare(rowindex);
            dataGridView1.CurrentCell = dataGridView1[0, rowindex];
            dtLinkman.Rows.Add(dataGridView1.Rows[rowindex].Cells[0].Value, dataGridView1.Rows[rowindex].Cells[1].Value, dataGridView1.Rows[rowindex].Cells[2].Value);

            // comboBox_TxLinkman has one leading item before the contacts, so contact i sits at
            // item i + 1 (the insert and delete handlers use that offset). Appending keeps this
            // only while the combo and the grid stay the same length.
            comboBox_TxLinkman.Items.Add(dtLinkman.Rows[rowindex][0]);
        }

        private void button_LinkmanInsert_Click(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count >= LINKMAN_SIZE)
            {
                return;
            }

            // The new row is inserted above the current one. The same index is then used for
            // dtLinkman and, plus one, for the combo box.
            int rowindex = dataGridView1.CurrentRow.Index;
            dataGridView1.Rows.Insert(rowindex, new DataGridViewRow());
            linkmanCompare(rowindex);
            dataGridView1.CurrentCell = dataGridView1[0, rowindex];

            DataRow dr = dtLinkman.NewRow();
            dtLinkman.Rows.InsertAt(dr, rowindex);

            dtLinkman.Rows[rowindex][0] = dataGridView1.Rows[rowindex].Cells[0].Value;
            dtLinkman.Rows[rowindex][1] = dataGridView1.Rows[rowindex].Cells[1].Value;
            dtLinkman.Rows[rowindex][2] = dataGridView1.Rows[rowindex].Cells[2].Value;

            comboBox_TxLinkman.Items.Insert(rowindex+1, dtLinkman.Rows[rowindex][0]);
        }

        private void button_LinkmanDelete_Click(object sender, EventArgs e)
        {
            // A delete only happens when there is more than one row, so at least one contact
            // always remains. OpenFile likewise requires a contact count of at least 1.
            if (dataGridView1.Rows.Count > 1)
            {
                int rowIndex = dataGridView1.CurrentRow.Index;
                if (rowIndex != -1)
                {
                    dataGridView1.Rows.RemoveAt(rowIndex);
                    dtLinkman.Rows.RemoveAt(rowIndex);

                    // If the deleted contact was the selected transmit contact, the selection
                    // moves to the leading item before that entry is removed.
                    if (comboBox_TxLinkman.SelectedIndex == (rowIndex+1))
                    {
                        comboBox_TxLinkman.SelectedIndex = 0;
                    }
                    comboBox_TxLinkman.Items.RemoveAt(rowIndex + 1);
                }
            }
        }
    }
}
