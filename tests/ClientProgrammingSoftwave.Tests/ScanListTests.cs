/*
 * Drives the scan list page of MainForm through its private event handlers using TestApp, then
 * checks the static name list and member tables against what the controls show. Each test starts a
 * new form, which begins with one list named "ScanList 1". Channel tests add channels first,
 * because scan list members are picked from the channel tables.
 */
using System.Windows.Forms;
using Xunit;

namespace ClientProgrammingSoftwave.Tests
{
    public class ScanListTests
    {
        [Fact]
        public void ListsAreAddedUpToTheLimitAndTheLastOneStays()
        {
            using (MainForm form = TestApp.Start())
            {
                TextBox name = TestApp.Get<TextBox>(form, "textBox_ScanListName");
                for (int i = 0; i < MainForm.SCAN_LIST_SIZE; i++)
                    TestApp.Handle(form, "button_ScanListAdd_Click");
                Assert.Equal(MainForm.SCAN_LIST_SIZE, MainForm.listScanListName.Count);
                Assert.Equal(MainForm.SCAN_LIST_SIZE, MainForm.listScanListMember.Count);
                // Once the lists reach the limit, further adds change nothing, and the box keeps
                // showing the last list added.
                Assert.Equal("ScanList 8", name.Text);

                // First then Down selects the second list, so deleting it leaves "ScanList 3"
                // showing in its place.
                TestApp.Handle(form, "button_ScanListFirst_Click");
                TestApp.Handle(form, "button_ScanListDown_Click");
                TestApp.Handle(form, "button_ScanListDelete_Click");
                Assert.Equal("ScanList 3", name.Text);
                TestApp.Handle(form, "button_ScanListAdd_Click");
                // The new list takes the name the delete freed, not a name after "ScanList 8".
                Assert.Equal("ScanList 2", name.Text);

                for (int i = 0; i < MainForm.SCAN_LIST_SIZE; i++)
                    TestApp.Handle(form, "button_ScanListDelete_Click");
                // More deletes are clicked than there are lists, yet one list stays: the last one
                // cannot be deleted.
                Assert.Single(MainForm.listScanListName);
                Assert.Single(MainForm.listScanListMember);
            }
        }

        [Fact]
        public void NameIsRenamedOnLeaveUnlessTakenOrTooLong()
        {
            using (MainForm form = TestApp.Start())
            {
                TextBox name = TestApp.Get<TextBox>(form, "textBox_ScanListName");
                TestApp.Handle(form, "button_ScanListAdd_Click");
                Rename(form, name, "Home");
                // Index 0 is the starting list and index 1 is the list just added.
                Assert.Equal("Home", MainForm.listScanListName[1]);

                // Dialogs closes the message box and returns its text; a name already held by
                // another list is refused.
                Assert.Equal(new[] { "Name is already Exist!" }, TestApp.Dialogs(() => Rename(form, name, "ScanList 1")));
                // A name longer than the allowed length is refused the same way, and the box falls
                // back to the stored name.
                Assert.Equal(new[] { "Input length out of range!" }, TestApp.Dialogs(() => Rename(form, name, "扫描列表名字太长了")));
                Assert.Equal("Home", name.Text);
                Assert.Equal(new[] { "ScanList 1", "Home" }, MainForm.listScanListName);

                // A name typed and then stored by a click on the tool strip.
                TestApp.Get<TabControl>(form, "tabControl1").SelectedIndex = 5;
                name.Focus();
                name.Text = "Work";
                TestApp.Handle(form, "toolStrip1_Click");
                Assert.Equal(new[] { "ScanList 1", "Work" }, MainForm.listScanListName);
            }
        }

        [Fact]
        public void MembersMoveBetweenTheViewsAndADeletedChannelLeavesTheList()
        {
            using (MainForm form = TestApp.Start())
            {
                TestApp.Handle(form, "button_ChannelAdd_Click");
                TestApp.Handle(form, "button_ChannelAdd_Click");
                TestApp.Get<TabControl>(form, "tabControl1").SelectedIndex = 5;
                ListView usable = TestApp.Get<ListView>(form, "listView_ScanListUsableMember");
                ListView members = TestApp.Get<ListView>(form, "listView_ScanListMember");
                // The two added channels plus the starting one make three usable channels in zone
                // 1.
                Assert.Equal(3, usable.Items.Count);

                // The second usable channel, then the one that moves up into its place.
                TestApp.Set(form, "listView_ScanListUsableMemberSelectedIndex", 1);
                TestApp.Handle(form, "button_ScanListMemberAdd_Click");
                TestApp.Handle(form, "button_ScanListMemberAdd_Click");
                Assert.Equal(new[] { "Zone 1-Channel 2", "Zone 1-Channel 3" }, Texts(members));
                Assert.Equal(new[] { "Zone 1-Channel 1" }, Texts(usable));

                TestApp.Set(form, "listView_ScanListMemberSelectedIndex", 0);
                TestApp.Handle(form, "button_ScanListMemberDelete_Click");
                Assert.Equal(new[] { "Zone 1-Channel 3" }, Texts(members));
                // The removed member returns to the usable view and becomes its selected item.
                Assert.Equal("Zone 1-Channel 2", usable.Items[TestApp.Get<int>(form, "listView_ScanListUsableMemberSelectedIndex")].Text);

                // Deleting channel 2 drops nothing from the list but moves channel 3 down to index 1.
                TestApp.Handle(form, "button_ChannelFirst_Click");
                TestApp.Handle(form, "button_ChannelDown_Click");
                TestApp.Handle(form, "button_ChannelDelete_Click");
                // Column 1 of a member row holds the channel's index in its zone, so the display
                // text is rebuilt from that index.
                Assert.Equal(new[] { "Zone 1-Channel 3" }, new[] { MainForm.listZoneName[0] + "-" + MainForm.listChannelName[0][(int)MainForm.listScanListMember[0].Rows[0][1]] });
                TestApp.Handle(form, "button_ChannelLast_Click");
                TestApp.Handle(form, "button_ChannelDelete_Click");
                // Deleting the channel a member points at removes that member row.
                Assert.Equal(0, MainForm.listScanListMember[0].Rows.Count);
            }
        }

        /// <summary>
        /// The name is checked and stored only on Leave, so Enter runs first, as focus would do.
        /// </summary>
        static void Rename(MainForm form, TextBox box, string text)
        {
            TestApp.Handle(form, "textBox_ScanListName_Enter");
            box.Text = text;
            TestApp.Handle(form, "textBox_ScanListName_Leave");
        }

        /// <summary>
        /// Collects item texts in display order, so whole views can be compared as arrays.
        /// </summary>
        static string[] Texts(ListView view)
        {
            string[] texts = new string[view.Items.Count];
            for (int i = 0; i < texts.Length; i++)
                texts[i] = view.Items[i].Text;
            return texts;
        }
    }
}
