/*
 * Tests the main window's zones, channels, contacts, receive group lists, messages, basic settings
 * and tree navigation through the event handlers the window uses. MainWindow creates a fresh
 * window for each test and gives helpers that act as a user would: pressing a button calls its
 * Click handler, typing calls Enter, sets the text and calls Leave, and editing a cell commits it
 * and calls CellLeave. Each helper returns the messages shown, and the tests compare those with
 * the exact texts. The tests then check the static tables, the tree and the on-screen controls
 * against each other.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static ClientProgrammingSoftwave.MainForm;

namespace ClientProgrammingSoftwave.Tests
{
    /// <summary>The main window as Program starts it, worked through the handlers its designer wires.</summary>
    public abstract class MainWindow : IDisposable
    {
        /// <summary>
        /// The exact message texts the handlers show; assertions compare them for equality.
        /// </summary>
        protected const string Exists = "Name is already Exist!", TooLong = "Input length out of range!";
        protected const string BadId = "Please input integer between 1~16776415！", IdExists = "ID already Exist!";
        /// <summary>
        /// Each of the eight characters takes two bytes in GBK, so Wide16 is 16 bytes; the added
        /// ASCII letter makes Wide17 17 bytes.
        /// </summary>
        protected const string Wide16 = "一二三四五六七八", Wide17 = Wide16 + "A";   // 16 and 17 GBK bytes
        protected const string Contacts = "dataGridView1", Sms = "dataGridView2";

        /// <summary>
        /// The field initializer runs for each test, because xUnit builds a new class instance for
        /// every test, so each test starts with a newly started window.
        /// </summary>
        protected MainForm f = TestApp.Start();

        public virtual void Dispose() { f.Dispose(); }

        protected T Get<T>(string name) => TestApp.Get<T>(f, name);
        protected string Text(string name) => Get<Control>(name).Text;
        protected void Tab(int index) => Get<TabControl>("tabControl1").SelectedIndex = index;
        /// <summary>
        /// Calls the handler by name and returns the messages shown while it ran.
        /// </summary>
        protected List<string> Click(string handler) => TestApp.Dialogs(() => TestApp.Handle(f, handler));
        protected List<string> Press(string button) => Click("button_" + button + "_Click");

        /// <summary>Focus into a box (Enter, where handled), type, focus out (Leave).</summary>
        protected List<string> Type(string box, string text)
        {
            // Enter is called only when MainForm declares a handler for this box, because not
            // every box has one.
            if (typeof(MainForm).GetMethod(box + "_Enter", BindingFlags.Instance | BindingFlags.NonPublic) != null)
                TestApp.Handle(f, box + "_Enter");
            // The text is set directly, as typing would leave it; Leave is where the handlers
            // check and store it.
            Get<Control>(box).Text = text;
            return Click(box + "_Leave");
        }

        /// <summary>Edits a cell and moves on: Mono commits it (CellEndEdit), then raises CellLeave.</summary>
        protected List<string> Edit(string grid, int row, int column, string value)
        {
            DataGridView g = Get<DataGridView>(grid);
            Retype(g, row, column, value);
            // EndEdit and CellLeave both run inside Dialogs, so a message from either the commit
            // or the leave handler is captured.
            return TestApp.Dialogs(() =>
            {
                g.EndEdit();
                // The cell event arguments take column first, then row.
                TestApp.Call(f, grid + "_CellLeave", g, new DataGridViewCellEventArgs(column, row));
            });
        }

        /// <summary>Puts a cell in edit mode and types into it, leaving the edit open.</summary>
        protected static void Retype(DataGridView g, int row, int column, string value)
        {
            g.CurrentCell = g[column, row];
            g.Focus();
            g.BeginEdit(true);
            // Combo box cells take a picked item rather than free text.
            if (g.EditingControl is ComboBox box)
                box.SelectedItem = value;
            else
                g.EditingControl.Text = value;
        }

        /// <summary>A tree node by child indexes from the root: Node(2, 0) is the first zone.</summary>
        protected TreeNode Node(params int[] path)
        {
            // Nodes[0] is the single root; Node(2) is the zone parent, Node(3, 1) the group-list
            // parent and Node(4) the message node.
            TreeNode node = Get<TreeView>("treeView1").Nodes[0];
            foreach (int i in path)
                node = node.Nodes[i];
            return node;
        }

        protected static string[] Texts(TreeNode node) => node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        protected static string[] Texts(ListView list) => list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        protected static string[] Texts(ComboBox box) => box.Items.Cast<object>().Select(Convert.ToString).ToArray();
        /// <summary>
        /// Table rows and grid rows are joined with the same separator so the two can be compared
        /// directly.
        /// </summary>
        protected static string[] Rows(DataTable table) => table.Rows.Cast<DataRow>().Select(r => string.Join("/", r.ItemArray)).ToArray();
        protected static string[] Rows(DataGridView grid) =>
            grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("/", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
    }

    public class MainFormTests : MainWindow
    {
        [Fact]
        public void StartShowsZone1Channel1Call1AndRxGrpList1()
        {
            Assert.Equal("Zone 1", Text("textBox_ZoneName"));
            Assert.Equal("Channel 1", Text("textBox_ChannelName"));
            Assert.Equal(new[] { "Call 1/Group Call/1" }, Rows(Get<DataGridView>(Contacts)));
            Assert.Equal("RxGrpList 1", Text("textBox_RxGroupListName"));
            Assert.Equal(new[] { "Call 1" }, Texts(Get<ListView>("listView_RxGroupListMember")));
        }

        [Fact]
        public void ZonesAddMoveRenameAndDeleteWithinTheirLimits()
        {
            // Each add selects the new zone, so the 410 below goes to zone 3.
            Press("ZoneAdd");
            Press("ZoneAdd");
            Type("textBox_RxFreq", "410");
            Press("ZoneFirst");
            // Up on the first zone stays on zone 1, which still has the default 400.02500.
            Press("ZoneUp");
            Assert.Equal("400.02500", Text("textBox_RxFreq"));
            Press("ZoneDown");
            Assert.Empty(Type("textBox_ZoneName", "Hills"));
            Assert.Equal(new[] { "Zone 1", "Hills", "Zone 3" }, Texts(Node(2)));

            // Deleting Hills moves the view to the zone now in its place, Zone 3, with its 410.
            Press("ZoneDelete");
            Assert.Equal(new[] { "Zone 1", "Zone 3" }, listZoneName);
            Assert.Equal("Zone 3", Text("textBox_ZoneName"));
            Assert.Equal("410.00000", Text("textBox_RxFreq"));
            Press("ZoneLast");
            // Down on the last zone leaves the selection on Zone 3.
            Press("ZoneDown");
            Assert.Equal("Zone 3", Text("textBox_ZoneName"));

            // Adding ZONE_SIZE more times must stop at ZONE_SIZE zones.
            for (int i = 0; i < ZONE_SIZE; i++)
                Press("ZoneAdd");
            Assert.Equal(ZONE_SIZE, listZoneName.Count);
            // Deleting as many times must still keep one zone and its channel table.
            for (int i = 0; i < ZONE_SIZE; i++)
                Press("ZoneDelete");
            Assert.Equal(Texts(Node(2)), listZoneName);
            Assert.Single(listChannelInfo);
        }

        [Fact]
        public void ChannelsAddMoveRenameAndDeleteWithinTheirLimits()
        {
            // Each add selects the new channel, so 420 goes to channel 2 and 430 to channel 3.
            Press("ChannelAdd");
            Type("textBox_RxFreq", "420");
            Press("ChannelAdd");
            Type("textBox_RxFreq", "430");
            Press("ChannelFirst");
            Press("ChannelUp");
            Assert.Equal("400.02500", Text("textBox_RxFreq"));
            Press("ChannelDown");
            Assert.Empty(Type("textBox_ChannelName", "Relay"));
            Assert.Equal(new[] { "Channel 1", "Relay", "Channel 3" }, Texts(Node(2, 0)));

            Press("ChannelDelete");
            Assert.Equal(new[] { "Channel 1", "Channel 3" }, listChannelName[0]);
            Assert.Equal("Channel 3", Text("textBox_ChannelName"));
            Assert.Equal("430.00000", Text("textBox_RxFreq"));
            Press("ChannelLast");
            Press("ChannelDown");
            Assert.Equal("Channel 3", Text("textBox_ChannelName"));

            // Twenty adds must stop at 16 channels in the zone, and twenty deletes must still keep
            // one.
            for (int i = 0; i < 20; i++)
                Press("ChannelAdd");
            Assert.Equal(16, listChannelInfo[0].Rows.Count);
            for (int i = 0; i < 20; i++)
                Press("ChannelDelete");
            Assert.Equal(Texts(Node(2, 0)), listChannelName[0]);
            Assert.Equal(1, listChannelInfo[0].Rows.Count);
        }

        [Fact]
        public void ZoneChannelAndListNamesAreUniqueAndFitSixteenGbkBytes()
        {
            Press("ZoneAdd");
            Press("ChannelAdd");
            Press("RxGroupListAdd");
            foreach (string box in new[] { "textBox_ZoneName", "textBox_ChannelName", "textBox_RxGroupListName" })
            {
                string name = Text(box);
                // Replacing 2 with 1 turns the new item's name, for example Zone 2, into the
                // existing Zone 1; the refusal must restore the old text.
                Assert.Equal(new[] { Exists }, Type(box, name.Replace("2", "1")));
                Assert.Equal(name, Text(box));
                Assert.Equal(new[] { TooLong }, Type(box, Wide17));
                Assert.Equal(name, Text(box));
                Assert.Empty(Type(box, Wide16));

                // 7 wide characters plus one letter make 15 bytes: a wide key would reach 17 and
                // is refused, while a one-byte key reaches 16 and is allowed.
                Get<TextBox>(box).Text = Wide16.Substring(1) + "A";   // 15 bytes: a two-byte key is refused
                KeyPressEventArgs wide = new KeyPressEventArgs('九'), narrow = new KeyPressEventArgs('B');
                // The key handlers are called directly with the form as sender; Handled true means
                // the key is refused.
                TestApp.Call(f, box + "_KeyPress", f, wide);
                TestApp.Call(f, box + "_KeyPress", f, narrow);
                Assert.Equal(new[] { true, false }, new[] { wide.Handled, narrow.Handled });
            }
            // Wide16 replaces the second name in each list: zone 2, channel 2 of zone 2, and group
            // list 2.
            Assert.Equal(new[] { "Zone 1", Wide16 }, Texts(Node(2)));
            Assert.Equal(new[] { "Channel 1", Wide16 }, listChannelName[1]);
            Assert.Equal(new[] { "RxGrpList 1", Wide16 }, listRxGroupListName);
        }

        [Fact]
        public void FrequencyOutOfBandIsPutBackAndInBandSnappedToTheStep()
        {
            DataRow channel = listChannelInfo[0].Rows[0];
            // The default band accepts 480 and refuses 480.00001 and 399.99999; a refused value
            // puts the old frequency back.
            Assert.Equal(new[] { "Out of Range!" }, Type("textBox_RxFreq", "480.00001"));
            Assert.Equal("400.02500", Text("textBox_RxFreq"));
            Assert.Equal(new[] { "Input error!" }, Type("textBox_RxFreq", ""));
            // Valid values are rounded down to a multiple of 0.00005: 435.12349 becomes 435.12345
            // and 438.50004 becomes 438.50000.
            Assert.Empty(Type("textBox_RxFreq", "435.12349"));
            Assert.Equal("435.12345", channel["RxFreq"]);
            Assert.Empty(Type("textBox_RxFreq", "480"));
            Assert.Equal("480.00000", channel["RxFreq"]);

            Assert.Equal(new[] { "Out of Range!" }, Type("textBox_TxFreq", "399.99999"));
            Assert.Empty(Type("textBox_TxFreq", "438.50004"));
            Assert.Equal("438.50000", channel["TxFreq"]);
        }

        [Fact]
        public void ContactsAddInsertAndDeleteWithinTheirLimits()
        {
            Tab(3);
            DataGridView grid = Get<DataGridView>(Contacts);
            ComboBox txContact = Get<ComboBox>("comboBox_TxLinkman");
            Press("LinkmanAdd");
            grid.CurrentCell = grid[0, 0];
            // With row 0 current, Insert puts the new Call 3 above Call 1.
            Press("LinkmanInsert");
            Assert.Equal(new[] { "Call 3/Group Call/3", "Call 1/Group Call/1", "Call 2/Group Call/2" }, Rows(grid));
            Assert.Equal(Rows(grid), Rows(dtLinkman));
            // The transmit-contact combo lists None, then the contact names in grid order, and
            // follows inserts and deletes.
            Assert.Equal(new[] { "None", "Call 3", "Call 1", "Call 2" }, Texts(txContact));

            grid.CurrentCell = grid[0, 1];
            Press("LinkmanDelete");
            Assert.Equal(new[] { "Call 3/Group Call/3", "Call 2/Group Call/2" }, Rows(dtLinkman));
            Assert.Equal(Rows(grid), Rows(dtLinkman));
            Assert.Equal(new[] { "None", "Call 3", "Call 2" }, Texts(txContact));

            // Adds and an insert past LINKMAN_SIZE must stop at LINKMAN_SIZE, and the same number
            // of deletes must keep one contact.
            for (int i = 0; i < LINKMAN_SIZE; i++)
                Press("LinkmanAdd");
            Press("LinkmanInsert");
            Assert.Equal(LINKMAN_SIZE, grid.Rows.Count);
            for (int i = 0; i < LINKMAN_SIZE; i++)
                Press("LinkmanDelete");
            Assert.Single(Rows(dtLinkman));
            Assert.Equal(Rows(grid), Rows(dtLinkman));
        }

        [Fact]
        public void ContactNamesAreUniqueAndTypesKeepOneAllCall()
        {
            Tab(3);
            Press("LinkmanAdd");
            Press("LinkmanAdd");
            DataGridView grid = Get<DataGridView>(Contacts);
            // Row 1 is Call 2; renaming it to an existing name is refused.
            Assert.Equal(new[] { Exists }, Edit(Contacts, 1, 0, "Call 1"));
            Assert.Empty(Edit(Contacts, 1, 0, Wide16));
            // Item 2 of the combo is row 1's name, after None and Call 1.
            Assert.Equal(Wide16, Get<ComboBox>("comboBox_TxLinkman").Items[2]);

            // An All Call contact gets the ID the test expects, 16777215, and its ID cell becomes
            // read-only.
            Assert.Empty(Edit(Contacts, 1, 1, "All Call"));
            Assert.Equal(Wide16 + "/All Call/16777215", Rows(dtLinkman)[1]);
            Assert.True(grid[2, 1].ReadOnly);
            // A second All Call is refused, and row 2 keeps its group call with ID 3.
            Assert.Equal(new[] { "Can select one Only\"All Call\"!" }, Edit(Contacts, 2, 1, "All Call"));
            Assert.Equal("Call 3/Group Call/3", Rows(dtLinkman)[2]);
            // Changing back to Individual Call gives the ID 1 and makes the cell editable again.
            Assert.Empty(Edit(Contacts, 1, 1, "Individual Call"));
            Assert.Equal(Wide16 + "/Individual Call/1", Rows(dtLinkman)[1]);
            Assert.False(grid[2, 1].ReadOnly);
            // Group ID 1 already belongs to Call 1, so the change is reported and the row ends up
            // with ID 2.
            Assert.Equal(new[] { IdExists }, Edit(Contacts, 1, 1, "Group Call"));
            Assert.Equal(Wide16 + "/Group Call/2", Rows(dtLinkman)[1]);

            // Wide17 is one GBK byte over the limit, so the 16-byte name must stay.
            Assert.Equal(new[] { TooLong }, Edit(Contacts, 1, 0, Wide17));
            Assert.Equal(Wide16 + "/Group Call/2", Rows(dtLinkman)[1]);
            Assert.Equal(Rows(dtLinkman), Rows(grid));   // what was refused is put back in the grid too
        }

        [Fact]
        public void ContactIdsStayInRangeAndUniquePerType()
        {
            Tab(3);
            Press("LinkmanAdd");
            Edit(Contacts, 1, 1, "Individual Call");
            // Changing Call 1's ID from 1 to 2 also updates it in the first group list's member
            // IDs.
            Assert.Empty(Edit(Contacts, 0, 2, "2"));
            Assert.Equal(new[] { 2 }, listRxGroupListMember[0]);
            Press("LinkmanAdd");
            // ID 2 is taken within group calls, while Call 2 can hold 2 as an individual call, so
            // IDs only have to be unique within one type.
            Assert.Equal(new[] { IdExists }, Edit(Contacts, 2, 2, "2"));
            Assert.Empty(Edit(Contacts, 2, 2, "16776415"));
            Assert.Equal(new[] { "Call 1/Group Call/2", "Call 2/Individual Call/2", "Call 3/Group Call/16776415" }, Rows(dtLinkman));

            // 0 and 16776416 are just outside the accepted range of 1 to 16776415, and x is not a
            // number.
            foreach (string bad in new[] { "0", "16776416", "x" })
                Assert.Equal(new[] { BadId }, Edit(Contacts, 0, 2, bad));
            Assert.Equal("Call 1/Group Call/2", Rows(dtLinkman)[0]);
            Assert.Equal(Rows(dtLinkman), Rows(Get<DataGridView>(Contacts)));
        }

        [Fact]
        public void RxGroupListsAddRenameDeleteAndTakeUpToTenMembers()
        {
            Tab(3);
            // Eleven adds make twelve contacts, more than a list can hold.
            for (int i = 0; i < 11; i++)
                Press("LinkmanAdd");
            Tab(4);
            ListView members = Get<ListView>("listView_RxGroupListMember"), usable = Get<ListView>("listView_RxGroupListUsableMember");
            Press("RxGroupListAdd");
            Assert.Equal(new[] { "RxGrpList 1", "RxGrpList 2" }, Texts(Node(3, 1)));

            // Eleven member adds must stop at ten members, with IDs 1 to 10.
            for (int i = 0; i < 11; i++)
                Press("RxGroupListMemberAdd");
            Assert.Equal(Enumerable.Range(1, 10), listRxGroupListMember[1]);
            Assert.Equal(10, members.Items.Count);
            // Delete removes Call 10, so it shows up again among the usable contacts, next to Call
            // 11 and Call 12.
            Press("RxGroupListMemberDelete");
            Assert.Equal(Enumerable.Range(1, 9), listRxGroupListMember[1]);
            Assert.Equal(new[] { "Call 10", "Call 11", "Call 12" }, Texts(usable));

            Assert.Empty(Type("textBox_RxGroupListName", "Team"));
            // The renamed list also appears in the channel's group-list combo, after None.
            Assert.Equal(new[] { "None", "RxGrpList 1", "Team" }, Texts(Get<ComboBox>("comboBox_RxGroupList")));
            Press("RxGroupListFirst");
            Assert.Equal(new[] { "Call 1" }, Texts(members));
            Press("RxGroupListLast");
            Press("RxGroupListDelete");
            Assert.Equal(new[] { "RxGrpList 1" }, listRxGroupListName);
            Assert.Equal(new[] { 1 }, listRxGroupListMember.Single());
            Assert.Equal(new[] { "None", "RxGrpList 1" }, Texts(Get<ComboBox>("comboBox_RxGroupList")));

            // Forty adds must stop at RX_GROUP_LIST_SIZE lists, and forty deletes must keep one
            // list.
            for (int i = 0; i < 40; i++)
                Press("RxGroupListAdd");
            Assert.Equal(RX_GROUP_LIST_SIZE, listRxGroupListMember.Count);
            for (int i = 0; i < 40; i++)
                Press("RxGroupListDelete");
            Assert.Equal(Texts(Node(3, 1)), listRxGroupListName);
            Assert.Single(listRxGroupListMember);
        }

        [Fact]
        public void SmsAddInsertAndDelete()
        {
            Tab(6);
            DataGridView grid = Get<DataGridView>(Sms);
            Press("SMS_Add");
            Assert.Empty(Edit(Sms, 0, 0, "On my way"));
            Press("SMS_Add");
            // Insert puts its new row at index 1, ahead of the Hello! row added just before, and
            // the next edit renames it.
            Press("SMS_Insert");
            Edit(Sms, 1, 0, "Back at 5");
            Assert.Equal(new[] { "On my way", "Back at 5", "Hello!" }, Rows(grid));
            Assert.Equal(Rows(grid), Rows(dt_SMS));

            grid.CurrentCell = grid[0, 0];
            Press("SMS_Delete");
            Assert.Equal(new[] { "Back at 5", "Hello!" }, Rows(dt_SMS));
            Assert.Equal(Rows(grid), Rows(dt_SMS));

            // Enter on the last row ends the edit without leaving the cell.
            Retype(grid, 1, 0, "Last one");
            // EndEdit alone must store the edit in the table.
            grid.EndEdit();
            Assert.Equal(new[] { "Back at 5", "Last one" }, Rows(dt_SMS));
            // A click on the tool strip stores the edit that is still open.
            Retype(grid, 1, 0, "Typed over");
            Click("toolStrip1_Click");
            Assert.Equal(new[] { "Back at 5", "Typed over" }, Rows(dt_SMS));
            // A click on Insert takes focus from the edit first.
            Retype(grid, 0, 0, "Call me");
            // Focus moves to the button before its handler runs, which commits Call me on row 0
            // before the new Hello! row goes in above it.
            Get<Button>("button_SMS_Insert").Focus();
            Press("SMS_Insert");
            Assert.Equal(new[] { "Hello!", "Call me", "Typed over" }, Rows(dt_SMS));
            Assert.Equal(Rows(grid), Rows(dt_SMS));
        }

        [Fact]
        public void SmsInsertIntoTheEmptyListKeepsGridAndTableAligned()
        {
            Tab(6);
            // Insert on this tab must leave the grid and the table holding the same rows.
            Press("SMS_Insert");
            Assert.Equal(Rows(Get<DataGridView>(Sms)), Rows(dt_SMS));
        }

        [Fact]
        public void SmsListKeepsOneToTwentyMessagesOfSixtyFourGbkBytes()
        {
            Tab(6);
            DataGridView grid = Get<DataGridView>(Sms);
            // SMS_SIZE + 1 adds and an insert must stop at SMS_SIZE messages, and SMS_SIZE deletes
            // must keep one.
            for (int i = 0; i <= SMS_SIZE; i++)
                Press("SMS_Add");
            Press("SMS_Insert");
            Assert.Equal(SMS_SIZE, dt_SMS.Rows.Count);
            for (int i = 0; i < SMS_SIZE; i++)
                Press("SMS_Delete");
            Assert.Single(Rows(dt_SMS));

            // 32 wide characters are 64 GBK bytes, the most allowed; one more makes 66 and is
            // refused.
            string full = new string('中', 32);
            Assert.Empty(Edit(Sms, 0, 0, full));
            Assert.Equal(new[] { TooLong }, Edit(Sms, 0, 0, full + "中"));
            Assert.Equal(new[] { full }, Rows(dt_SMS));
            Assert.Equal(Rows(dt_SMS), Rows(grid));
        }

        [Fact]
        public void BasicSettingIsStoredOnLeave()
        {
            Tab(1);
            DataRow settings = dtBaseConfigInfo.Rows[0];
            Get<ComboBox>("comboBox_TOT").SelectedIndex = 2;
            // The pick reaches the table only when the box's Leave handler runs.
            Click("comboBox_TOT_Leave");
            Assert.Equal(2, settings["TOT"]);

            // The ID is stored without its leading zeros, so 00012 becomes 12.
            Assert.Empty(Type("textBox_LocalID", "00012"));
            Assert.Equal("12", Text("textBox_LocalID"));
            // Each bad value is refused, and the box and table keep 12.
            foreach (string bad in new[] { "0", "16776416", "" })
                Assert.Equal(new[] { BadId }, Type("textBox_LocalID", bad));
            Assert.Equal("12", Text("textBox_LocalID"));
            Assert.Equal("12", settings["LocalID"]);
        }

        [Fact]
        public void TreeAndTabSelectionFollowEachOther()
        {
            Press("ZoneAdd");
            Press("ChannelAdd");
            Type("textBox_RxFreq", "450");
            Press("ZoneFirst");
            TabControl tabs = Get<TabControl>("tabControl1");
            TreeView tree = Get<TreeView>("treeView1");
            Action<TreeNode> pick = node =>
            {
                // The handler is called directly with a mouse action, as a click in the tree would
                // raise it.
                tree.SelectedNode = node;
                TestApp.Call(f, "treeView1_AfterSelect", tree, new TreeViewEventArgs(node, TreeViewAction.ByMouse));
            };

            // The second channel of zone 2 switches to the channel tab and shows zone 2 with the
            // 450 set earlier.
            pick(Node(2, 1, 1));
            Assert.Equal(2, tabs.SelectedIndex);
            Assert.Equal("Zone 2", Text("textBox_ZoneName"));
            Assert.Equal("450.00000", Text("textBox_RxFreq"));
            pick(Node(2, 0));
            Assert.Equal("Zone 1", Text("textBox_ZoneName"));
            Assert.Equal("400.02500", Text("textBox_RxFreq"));
            // The first receive group list switches to tab 4, and the message node switches to tab
            // 6.
            pick(Node(3, 1, 0));
            Assert.Equal(4, tabs.SelectedIndex);
            pick(Node(4));
            Assert.Equal(6, tabs.SelectedIndex);

            // In the other direction, choosing tab 3 selects the first node under the group-list
            // parent, and tab 6 selects the message node.
            tabs.SelectedIndex = 3;
            Assert.Same(Node(3, 0), tree.SelectedNode);
            tabs.SelectedIndex = 6;
            Assert.Same(Node(4), tree.SelectedNode);
        }
    }
}
