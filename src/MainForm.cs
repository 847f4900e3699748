/*
 * Holds the editor form's capacity limits, its control fields and a set of public static tables
 * and lists that carry the radio configuration being edited. Because the data members are static,
 * they are shared by every MainForm instance and by any other code in the program, so they outlive
 * any single form. Zone-indexed storage depends on ZONE_SIZE_MAX: channelNum is allocated at that
 * length, while listChannelInfo starts empty and only reserves that capacity. Dispose releases the
 * components container first and then always hands off to the base Form cleanup.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ClientProgrammingSoftwave
{
    public partial class MainForm : Form    // partial class :把一个类的定义分散到几个不同的源文件中
    {
        /// <summary>
        /// Being const, these limits are copied into any code that uses them when it is compiled,
        /// so changing one means rebuilding every assembly that reads it.
        /// </summary>
        public const int ZONE_SIZE_MAX = 64;    // 定义区域(Zone)最大值为64
        /// <summary>
        /// With 64 zones of 16 channels each, the configuration can hold at most 64 × 16 = 1024
        /// channels.
        /// </summary>
        public const int CHANNEL_SIZE = 16;     // 定义信道(Channel)每个区域最大值为16
        public const int LINKMAN_SIZE = 128;    // 定义联系人(Linkman)最大值为128
        public const int SMS_SIZE = 20;         // 定义短信(SMS)最大值为20
        public const int RX_GROUP_LIST_SIZE = 32; // 定义接收组列表(RxGroupList)最大值为32
        /// <summary>
        /// Thirty-two groups of ten members each give at most 320 member slots in total.
        /// </summary>
        public const int RX_GROUP_LIST_MEMBER_SIZE = 10;  // 定义接收组列表(RxGroupList)每个组(Group)最大值为10
        public const int SCAN_LIST_SIZE = 8;    // 定义扫描列表(ScanList)最大值为8
        /// <summary>
        /// Eight scan lists of sixteen entries each allow at most 128 scan members.
        /// </summary>
        public const int SCAN_LIST_MEMBER_SIZE = 16; // 定义扫描列表(ScanList)每个列表最大值为16
        public const int INPUT_MAX_LENGTH_SIZE = 16; // 定义TextBox限制16个长度
        /// <summary>
        /// In GBK an ASCII character takes one byte and a Chinese character takes two, so 16 bytes
        /// hold 16 ASCII characters or 8 Chinese characters.
        /// </summary>
        public const int LINKMAN_NAME = 16;          // 联系人名称GBK字节上限
        /// <summary>
        /// Using the same GBK rule, 64 bytes hold 32 Chinese characters or 64 ASCII characters.
        /// </summary>
        public const int WELCOMEWORDS_SIZE = 64;     // 短信内容GBK字节上限

        /// <summary>
        /// Where the zone, channel and list First/Up/Down/Last buttons move the selection.
        /// </summary>
        public enum positionSet { First, Up, Down, Last }

        /// <summary>
        /// These fields are only declared here, so each is null until it is created and assigned;
        /// touching one earlier throws a NullReferenceException.
        /// </summary>
        private MenuStrip menuStrip1;
        private ToolStripMenuItem FileToolStripMenuItem;
        private ToolStripMenuItem ProgramToolStripMenuItem;
        private ToolStripMenuItem SettingToolStripMenuItem;
        private ToolStripMenuItem HelpToolStripMenuItem;
        private ToolStrip toolStrip1;
        private StatusStrip statusStrip1;
        private ToolStripMenuItem NewToolStripMenuItem;
        private ToolStripMenuItem OpenToolStripMenuItem;
        private ToolStripMenuItem SaveToolStripMenuItem;
        private ToolStripMenuItem QuitToolStripMenuItem;
        private ToolStripMenuItem ReadToolStripMenuItem;
        private ToolStripMenuItem WriteToolStripMenuItem;
        private ToolStripMenuItem ComToolStripMenuItem;
        private ToolStripMenuItem AboutToolStripMenuItem;
        private ToolStripButton toolStripButton_New;
        private ToolStripButton toolStripButton_Open;
        private ToolStripButton toolStripButton_Save;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton_Read;
        private ToolStripButton toolStripButton_Write;
        private SplitContainer splitContainer1;
        private TreeView treeView1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TextBox textBox_SoftwareVersion;
        private Label label4;
        private TextBox textBox_DeviceType;
        private Label label2;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private ComboBox comboBox_SavePowerMode;
        private Label label8;
        private ComboBox comboBox_NoiseLevel;
        private Label label7;
        private TextBox textBox_LocalID;
        private Label label10;
        private ComboBox comboBox_TOT;
        private Label label9;
        private GroupBox groupBox3;
        private ComboBox comboBox_VoxDelayTime;
        private Label label12;
        private ComboBox comboBox_VoxLevel;
        private Label label11;
        private GroupBox groupBox5;
        private Label label21;
        private Label label20;
        private Label label19;
        private Label label18;
        private ComboBox comboBox_SMS_AlertTone;
        private ComboBox comboBox_DigitCallAlertTone;
        private ComboBox comboBox_KeyAlertTone;
        private ComboBox comboBox_LowBatAlertTone;
        private ComboBox comboBox_OpenAlertTone;
        private Label label22;
        private GroupBox groupBox6;
        private Label label23;
        private Label label26;
        private Label label25;
        private Label label24;
        private ComboBox comboBox_Voicebroadcast;
        private Label label27;
        private ComboBox comboBox_LockKeyTime;
        private ComboBox comboBox_BacklightTime;
        private ComboBox comboBox_BacklightLevel;
        private ComboBox comboBox_LanguageDisplay;
        private GroupBox groupBox7;
        private GroupBox groupBox8;
        private GroupBox groupBox9;
        private Label label31;
        private TextBox textBox_RxFreq;
        private Label label30;
        private TextBox textBox_ChannelName;
        private Label label29;
        private TextBox textBox_ZoneName;
        private Label label28;
        private GroupBox groupBox11;
        private GroupBox groupBox10;
        private Label label37;
        private Label label36;
        private Label label35;
        private ComboBox comboBox_TxLimit;
        private Label label34;
        private ComboBox comboBox_PowerLevel;
        private Label label33;
        private ComboBox comboBox_WorkMode;
        private Label label32;
        private TextBox textBox_TxFreq;
        private Label label41;
        private CheckBox checkBox_TDMA;
        private ComboBox comboBox_SlotSelect;
        private CheckBox checkBox_VoiceEncryptEnable;
        private ComboBox comboBox_RxGroupList;
        private Label label40;
        private Label label39;
        private Label label38;
        private ComboBox comboBox_TxLinkman;
        private ComboBox comboBox_Tx_CC;
        private ComboBox comboBox_Rx_CC;
        private Label label43;
        private ComboBox comboBox_TxSubType;
        private ComboBox comboBox_RxSubType;
        private Label label42;
        private CheckBox checkBox_Emphasize;
        private CheckBox checkBox_Compand;
        private ComboBox comboBox_BandWidth;
        private Button button_ZoneDelete;
        private Button button_ZoneAdd;
        private Button button_ZoneLast;
        private Button button_ZoneDown;
        private Button button_ZoneUp;
        private Button button_ZoneFirst;
        private Button button_ChannelDelete;
        private Button button_ChannelAdd;
        private Button button_ChannelLast;
        private Button button_ChannelDown;
        private Button button_ChannelUp;
        private Button button_ChannelFirst;
        private GroupBox groupBox12;
        private Button button_RxGroupListMemberDelete;
        private Button button_RxGroupListMemberAdd;
        private Label label51;
        private Label label50;
        private Button button_RxGroupListDelete;
        private Button button_RxGroupListAdd;
        private Button button_RxGroupListLast;
        private Button button_RxGroupListDown;
        private Button button_RxGroupListUp;
        private Button button_RxGroupListFirst;
        private TextBox textBox_RxGroupListName;
        private Label label49;
        private GroupBox groupBox14;
        private Button button_LinkmanDelete;
        private Button button_LinkmanInsert;
        private Button button_LinkmanAdd;
        private DataGridView dataGridView1;
        private ToolTip toolTip1;
        private ListView listView_RxGroupListMember;
        private ListView listView_RxGroupListUsableMember;
        private ComboBox comboBox_Tx_DCS;
        private ComboBox comboBox_Tx_CTCSS;
        private Label label56;
        private Label label57;
        private ComboBox comboBox_Rx_DCS;
        private ComboBox comboBox_Rx_CTCSS;
        private Label label55;
        private Label label44;
        private ToolStripStatusLabel toolStripStatusLabel_Time;
        private Timer timer1;
        private ToolStripStatusLabel toolStripStatusLabel_COM;
        private GroupBox groupBox16;
        private Label label45;
        private ComboBox comboBox_RemoteMoniTime;
        private CheckBox checkBox_OnlyRx;
        private NumericUpDown numericUpDown_VoiceEncrypt;
        private Label label3;
        private TextBox textBox_FreqRange;
        private TextBox textBox_LastProgramDate;
        private Label label5;
        private GroupBox groupBox17;
        private CheckBox checkBox_ChangePasswordEn;
        private TextBox textBox_ChangePassword;
        private TextBox textBox_ProgramPassword;
        private Label label1;
        private Button button_DisplayPassword;
        private CheckBox checkBox_FreqDisplay;
        private ToolStripMenuItem PublicConfigToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButton_PublicConfig;
        private Label label6;
        private ComboBox comboBox_CallHangTime;
        private CheckBox checkBox_SameFreqRepeat;
        private GroupBox groupBox4;
        private Label label59;
        private Label label58;
        /// <summary>
        /// Each short-press and long-press combo box for P1, P2, PF1 and PF2 has a static bool of
        /// the matching name further down, such as P1_ShortPressEnable.
        /// </summary>
        private ComboBox comboBox_P2_LongPress;
        private ComboBox comboBox_P2_ShortPress;
        private ComboBox comboBox_P1_LongPress;
        private ComboBox comboBox_P1_ShortPress;
        private ComboBox comboBox_PF2_LongPress;
        private ComboBox comboBox_PF2_ShortPress;
        private Label label17;
        private Label label16;
        private ComboBox comboBox_PF1_LongPress;
        private Label label15;
        private ComboBox comboBox_PF1_ShortPress;
        private Label label14;
        private ComboBox comboBox_LongPressTime;
        private Label label13;
        private DataGridView dataGridView2;
        private DataGridViewTextBoxColumn Column4;
        private Button button_SMS_Add;
        private Button button_SMS_Insert;
        private Button button_SMS_Delete;
        private DataGridViewTextBoxColumn Column1;
        /// <summary>
        /// Column2 is a combo box column, so its cells show a drop-down of values instead of free
        /// text.
        /// </summary>
        private DataGridViewComboBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;

        /// <summary>
        /// static readonly stops the array reference from being replaced, but its elements can
        /// still be overwritten. Positions matter if an index is stored, for example index 0 is
        /// "PT-2800DMR" and index 5 is "PT-280DMR/Max".
        /// </summary>
        public static readonly string[] DEVICE_TYPE = { "PT-2800DMR", "PT-280DMR", "PT-2800DMR/Plus", "PT-280DMR/Plus", "PT-2800DMR/Max", "PT-280DMR/Max" };
        /// <summary>
        /// Five bands, each written as low and high limits in MHz joined by "~"; a new band must
        /// keep the same text format if the strings are shown or parsed as they are.
        /// </summary>
        public static readonly string[] FREQ_RANGE = { "136~174MHz", "220~250MHz", "350~390MHz", "400~480MHz", "450~520MHz" };

        private string focusText;
        private TextBox textBoxControl;
        private ComboBox comboBoxControl;

        /// <summary>
        /// Static int counts start at 0 and are shared across the program, so every form and helper
        /// sees the same totals.
        /// </summary>
        public static int zoneNum, linkmanNum, rxGroupListNum, SMS_Num, scanListNum;

        /// <summary>
        /// Element i holds the channel count for zone i. All entries start at 0, and the fixed
        /// length of 64 means a zone index must stay between 0 and 63.
        /// </summary>
        public static int[] channelNum = new int[ZONE_SIZE_MAX];

        /// <summary>
        /// Both tables are created with no columns, so columns must be defined before rows can hold
        /// any fields.
        /// </summary>
        public static DataTable dtDeviceInfo = new DataTable(); //  创建设备基本信息数据表
        public static DataTable dtBaseConfigInfo = new DataTable(); //  创建基本信息数据表
        public static List<string> listZoneName = new List<string>(); //  区域(Zone)名列表
        /// <summary>
        /// The outer list is indexed by zone and each inner list holds that zone's channel names,
        /// so it should stay in step with listZoneName and channelNum.
        /// </summary>
        public static List<List<string>> listChannelName = new List<List<string>>(); //  信道(Channel)名列表的数组
        /// <summary>
        /// The constructor argument only reserves capacity, so Count is still 0. Reading
        /// listChannelInfo[0] throws ArgumentOutOfRangeException until a table has been added for
        /// each zone.
        /// </summary>
        public static List<DataTable> listChannelInfo = new List<DataTable>(ZONE_SIZE_MAX);
        public static List<string> listRxGroupListName = new List<string>(); // 接收组列表(RxGroupList)名列表
        public static List<string> listScanListName = new List<string>(); // 扫描列表(ScanList)名列表
        public static DataTable dtLinkman = new DataTable(); // 联系人(Linkman)信息表格
        public static DataTable dt_SMS = new DataTable(); // 短信(SMS)信息表格
        /// <summary>
        /// Each inner list holds integer entries for one receive group, and a group should hold no
        /// more than RX_GROUP_LIST_MEMBER_SIZE (10) of them.
        /// </summary>
        public static List<List<int>> listRxGroupListMember = new List<List<int>>(); // 接收组列表(RxGroupList)成员列表的数组
        /// <summary>
        /// Holds one DataTable per scan list; like the other lists it starts empty and must be
        /// filled before it is indexed.
        /// </summary>
        public static List<DataTable> listScanListMember = new List<DataTable>(); // 扫描列表(ScanList)成员列表的数组

        /// <summary>
        /// These strings are null until assigned, so code that reads them before then must allow
        /// for null.
        /// </summary>
        public static string comPort;
        public static string Public_IP_Address;
        public static string Public_LoginID;
        public static string Public_LoginPassword;
        /// <summary>
        /// Every flag in this block defaults to false until it is set.
        /// </summary>
        public static bool PublicConfig_ToolStripMenu_Visible;
        public static bool PublicConfig_ToolStripButton_Visible;
        public static bool PF1_ShortPressEnable;
        public static bool PF1_LongPressEnable;
        public static bool PF2_ShortPressEnable;
        public static bool PF2_LongPressEnable;
        public static bool P1_ShortPressEnable;
        public static bool P1_LongPressEnable;
        public static bool P2_ShortPressEnable;
        public static bool P2_LongPressEnable;
        public static bool NonstandardSubFreqEnable;

        /// <summary>
        /// Unlike the const ZONE_SIZE_MAX, this value is set at run time and starts at 0. It must
        /// not exceed 64, because channelNum has only ZONE_SIZE_MAX slots.
        /// </summary>
        public static int ZONE_SIZE;        // 软件提供区域数量
        public static int PROGRESS_MAX;     // 软件最大进度
        /// <summary>
        /// FREQ_MIN and FREQ_MAX both start at 0, so any range check against them rejects every
        /// value until they are set.
        /// </summary>
        public static int FREQ_MIN;         // 软件提供频率范围最小值
        public static int FREQ_MAX;         // 软件提供频率范围最大值

        /// <summary>
        /// 
        /// 释放所有正在使用的资源
        /// 
        /// </summary>
        /// 
        /// <param name="disposing">
        /// true 则释放托管资源和非托管资源；false 则仅释放非托管资源
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // A false disposing means the call came from the finalizer, where managed objects such
            // as components must not be touched. The null check covers the case where no container
            // was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on both paths so the Form base class can release its window handle and dispose
            // its child controls.
            base.Dispose(disposing);
        }
    }
}
