/*
 * Manages the scan lists on the form: adding, deleting, renaming and stepping through named lists,
 * and moving channels between a list's members and the channels it can still take. The parallel
 * lists listScanListName and listScanListMember, indexed by currentScanList, hold the state; each
 * member table row is a (zone, channel) pair. Every change writes these lists first and then
 * rebuilds the two list views, and listViewScanListInit is the common refresh after the current
 * list changes. The selected-index fields are kept beside the views, because the add and delete
 * buttons map those positions back to rows or channels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace ClientProgrammingSoftwave
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Rebuilds both views for currentScanList and highlights the first item of each, so a
		/// stale index from the previous list is never used. The usable view's builder returns its
		/// item count, while the member view's count is read from Items.
		/// </summary>
		private void listViewScanListInit()
		{
			int addCnt = listViewScanListUsableMemberInit(listView_ScanListUsableMember, listScanListMember, currentScanList);
			if (addCnt > 0)
			{
				listView_ScanListUsableMemberSelectedIndex = 0;
				listView_ScanListUsableMember.Items[listView_ScanListUsableMemberSelectedIndex].Selected = true;
				listView_ScanListUsableMember.Items[listView_ScanListUsableMemberSelectedIndex].EnsureVisible();
			}
			listViewScanListMemberInit(listView_ScanListMember, listScanListMember, currentScanList);
			if (listView_ScanListMember.Items.Count > 0)
			{
				listView_ScanListMemberSelectedIndex = 0;
				listView_ScanListMember.Items[listView_ScanListMemberSelectedIndex].Selected = true;
				listView_ScanListMember.Items[listView_ScanListMemberSelectedIndex].EnsureVisible();
			}
		}

		/// <summary>
		/// Maps a position in the usable list back to its zone and channel, in the order
		/// listViewScanListUsableMemberInit lists them. Returns false when the position is past the
		/// end.
		/// </summary>
		private bool toHighLightIndexFindChannel(List<DataTable> member, int index, int highLightIndex, out int zone, out int channel)
		{
			// idCnt counts only channels not yet in the list, so it matches the position in the
			// usable view. Example: zone 0 has channels 0 to 3 and (0,1) is a member, so the
			// usable view shows (0,0), (0,2), (0,3). For highLightIndex 1, channel 0 gives idCnt 0
			// and moves on, channel 1 is skipped, and channel 2 returns zone 0 and channel 2.
			int idCnt = 0;
			for (zone = 0; zone < listZoneName.Count; zone++)
			{
				for (channel = 0; channel < listChannelName[zone].Count; channel++)
				{
					if (scanListHasMember(member[index], zone, channel))
						continue;
					if (idCnt == highLightIndex)
						return true;
					idCnt++;
				}
			}
			// On the false path, zone is left at listZoneName.Count by the loop, and channel is
			// set so both out values are assigned.
			channel = -1;
			return false;
		}

		/// <summary>
		/// Linear search of a member table, with column 0 as the zone and column 1 as the channel.
		/// An empty table returns false.
		/// </summary>
		private bool scanListHasMember(DataTable table, int zone, int channel)
		{
			foreach (DataRow row in table.Rows)
			{
				if (Convert.ToInt32(row[0]) == zone && Convert.ToInt32(row[1]) == channel)
					return true;
			}
			return false;
		}

		private void scanListAdd()
		{
			if (listScanListName.Count >= SCAN_LIST_SIZE)
				return;
			// The lowest free "ScanList n"; fewer than SCAN_LIST_SIZE names exist, so one is free.
			string text = "";
			for (int num = 1; num <= SCAN_LIST_SIZE; num++)
			{
				text = "ScanList " + num;
				if (!stringCompare(listScanListName, text))
					break;
			}
			// The name and its member table are appended together, so both lists keep the same
			// index for the same scan list. The new list becomes current.
			listScanListName.Add(text);
			listScanListMemberDataTableAdd();
			currentScanList = listScanListName.Count - 1;
			textBox_ScanListName.Text = text;
			listViewScanListInit();
		}

		private void scanListDelete()
		{
			// The list is found by the name in the text box, not by currentScanList, and both
			// parallel lists drop the same index.
			int index = findStringIndex(listScanListName, textBox_ScanListName.Text);
			// At least one scan list is always kept.
			if (index < 0 || listScanListName.Count <= 1)
				return;
			listScanListName.RemoveAt(index);
			listScanListMember.RemoveAt(index);
			// The following list slides into the freed index and becomes current. Example: with
			// three lists, deleting index 2 leaves a count of 2, so current steps back to 1.
			currentScanList = index;
			if (currentScanList == listScanListName.Count)
				currentScanList--;
			textBox_ScanListName.Text = listScanListName[currentScanList];
			listViewScanListInit();
		}

		/// <summary>
		/// Up and Down at either end return early, so the name box and views are not refreshed when
		/// nothing moves.
		/// </summary>
		private void scanListPosition(positionSet p)
		{
			switch (p)
			{
			case positionSet.First:
				currentScanList = 0;
				break;
			case positionSet.Up:
				if (currentScanList > 0)
				{
					currentScanList--;
					break;
				}
				return;
			case positionSet.Down:
				if (currentScanList < listScanListName.Count - 1)
				{
					currentScanList++;
					break;
				}
				return;
			case positionSet.Last:
				currentScanList = listScanListName.Count - 1;
				break;
			}
			textBox_ScanListName.Text = listScanListName[currentScanList];
			listViewScanListInit();
		}

		/// <summary>
		/// The four navigation buttons only forward a positionSet to scanListPosition.
		/// </summary>
		private void button_ScanListFirst_Click(object sender, EventArgs e)
		{
			scanListPosition(positionSet.First);
		}

		private void button_ScanListUp_Click(object sender, EventArgs e)
		{
			scanListPosition(positionSet.Up);
		}

		private void button_ScanListDown_Click(object sender, EventArgs e)
		{
			scanListPosition(positionSet.Down);
		}

		private void button_ScanListLast_Click(object sender, EventArgs e)
		{
			scanListPosition(positionSet.Last);
		}

		private void button_ScanListAdd_Click(object sender, EventArgs e)
		{
			scanListAdd();
		}

		private void button_ScanListDelete_Click(object sender, EventArgs e)
		{
			scanListDelete();
		}

		private void textBox_ScanListName_Enter(object sender, EventArgs e)
		{
			// Remembers the name on focus so Leave can tell whether the user actually edited it.
			focusText = textBox_ScanListName.Text;
		}

		private void textBox_ScanListName_Leave(object sender, EventArgs e)
		{
			// An unchanged name returns here. Otherwise the duplicate check below would find the
			// list's own name and reject it.
			if (focusText == textBox_ScanListName.Text)
				return;
			// The limit is counted in GBK bytes, where an ASCII character takes one byte and a
			// Chinese character takes two.
			if (Encoding.GetEncoding("GBK").GetByteCount(textBox_ScanListName.Text) > INPUT_MAX_LENGTH_SIZE)
			{
				textBox_ScanListName.Text = listScanListName[currentScanList];
				MessageBox.Show("Input length out of range!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// A rejected name, whether too long or a duplicate, is put back from listScanListName,
			// so the box and the stored name stay the same.
			if (!stringCompare(listScanListName, textBox_ScanListName.Text))
			{
				listScanListName[currentScanList] = textBox_ScanListName.Text;
			}
			else
			{
				textBox_ScanListName.Text = listScanListName[currentScanList];
				MessageBox.Show("Name is already Exist!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void listView_ScanListUsableMember_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			// Each view hands its index field by ref to the shared helpers, and the add and delete
			// buttons read the positions those fields hold.
			listViewSelectionChanged(listView_ScanListUsableMember, ref listView_ScanListUsableMemberSelectedIndex);
		}

		private void listView_ScanListUsableMember_MouseUp(object sender, MouseEventArgs e)
		{
			listViewMouseUp(listView_ScanListUsableMember, e, ref listView_ScanListUsableMemberSelectedIndex);
		}

		private void listView_ScanListMember_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			listViewSelectionChanged(listView_ScanListMember, ref listView_ScanListMemberSelectedIndex);
		}

		private void listView_ScanListMember_MouseUp(object sender, MouseEventArgs e)
		{
			listViewMouseUp(listView_ScanListMember, e, ref listView_ScanListMemberSelectedIndex);
		}

		private void button_ScanListMemberAdd_Click(object sender, EventArgs e)
		{
			int zone, channel;
			// A scan list holds at most SCAN_LIST_MEMBER_SIZE channels.
			if (listView_ScanListMember.Items.Count >= SCAN_LIST_MEMBER_SIZE)
				return;
			if (!toHighLightIndexFindChannel(listScanListMember, currentScanList, listView_ScanListUsableMemberSelectedIndex, out zone, out channel))
				return;
			// The values are added in (zone, channel) order to match the columns read by
			// scanListHasMember. The new row goes last, so the member view selects its last item.
			listScanListMember[currentScanList].Rows.Add(zone, channel);
			listViewScanListMemberInit(listView_ScanListMember, listScanListMember, currentScanList);
			listView_ScanListMemberSelectedIndex = listView_ScanListMember.Items.Count - 1;
			listView_ScanListMember.Items[listView_ScanListMemberSelectedIndex].Selected = true;
			listView_ScanListMember.Items[listView_ScanListMemberSelectedIndex].EnsureVisible();
			// As on tab 4, the usable selection stays at the same position, or steps back one when
			// the last item was taken.
			int usableCount = listViewScanListUsableMemberInit(listView_ScanListUsableMember, listScanListMember, currentScanList);
			if (usableCount > 0)
			{
				if (listView_ScanListUsableMemberSelectedIndex == usableCount)
					listView_ScanListUsableMemberSelectedIndex--;
				listView_ScanListUsableMember.Items[listView_ScanListUsableMemberSelectedIndex].Selected = true;
				listView_ScanListUsableMember.Items[listView_ScanListUsableMemberSelectedIndex].EnsureVisible();
			}
		}

		private void button_ScanListMemberDelete_Click(object sender, EventArgs e)
		{
			if (listView_ScanListMember.Items.Count <= 0)
				return;
			DataRowCollection rows = listScanListMember[currentScanList].Rows;
			// Zone and channel are read before RemoveAt, because the row is gone afterwards and
			// they are needed to re-highlight the channel in the usable view.
			int zone = Convert.ToInt32(rows[listView_ScanListMemberSelectedIndex][0]);
			int channel = Convert.ToInt32(rows[listView_ScanListMemberSelectedIndex][1]);
			rows.RemoveAt(listView_ScanListMemberSelectedIndex);
			listViewScanListMemberInit(listView_ScanListMember, listScanListMember, currentScanList);
			if (listView_ScanListMember.Items.Count > 0)
			{
				// After the removal, the selection stays at the same position, which is now the
				// next member. It steps back one when the last member was removed.
				if (listView_ScanListMemberSelectedIndex == listView_ScanListMember.Items.Count)
					listView_ScanListMemberSelectedIndex--;
				listView_ScanListMember.Items[listView_ScanListMemberSelectedIndex].Selected = true;
				listView_ScanListMember.Items[listView_ScanListMemberSelectedIndex].EnsureVisible();
			}
			// The channel given back is highlighted in the rebuilt usable list.
			listViewScanListUsableMemberInit(listView_ScanListUsableMember, listScanListMember, currentScanList);
			listView_ScanListUsableMemberSelectedIndex = findHighlightIndex(listScanListMember, currentScanList, zone, channel);
			listView_ScanListUsableMember.Items[listView_ScanListUsableMemberSelectedIndex].Selected = true;
			listView_ScanListUsableMember.Items[listView_ScanListUsableMemberSelectedIndex].EnsureVisible();
		}
	}
}
