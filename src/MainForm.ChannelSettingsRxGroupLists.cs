/*
 * Event handlers of the main form's channel and digital tabs copy edited control values into the
 * current channel row, listChannelInfo[currentZone].Rows[currentChannel], or into dtDeviceInfo row
 * 0. Combo boxes and numeric fields write on Leave, check boxes and sub-type combos on their
 * change events, so tabPageSetFocus moves focus away to force pending Leave writes. Tone, code and
 * name fields filter keystrokes and check input on Leave, restoring the stored value when input is
 * rejected. RX group lists live in parallel structures (tree nodes under "RX Group",
 * listRxGroupListName, listRxGroupListMember, comboBox_RxGroupList items shifted by one) indexed
 * by currentRxGroupList, and add, delete and rename keep them in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

namespace ClientProgrammingSoftwave
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Combo handlers like this store SelectedIndex only on Leave, so a choice made with the
		/// mouse reaches the row only once focus moves off the control.
		/// </summary>
		private void comboBox_PowerLevel_Leave(object sender, EventArgs e)
		{
			listChannelInfo[currentZone].Rows[currentChannel]["PowerLevel"] = comboBox_PowerLevel.SelectedIndex;
		}

		private void comboBox_TxLimit_Leave(object sender, EventArgs e)
		{
			listChannelInfo[currentZone].Rows[currentChannel]["TxLimit"] = comboBox_TxLimit.SelectedIndex;
		}

		private void comboBox_Rx_CC_Leave(object sender, EventArgs e)
		{
			listChannelInfo[currentZone].Rows[currentChannel]["Rx_CC"] = comboBox_Rx_CC.SelectedIndex;
		}

		private void comboBox_Tx_CC_Leave(object sender, EventArgs e)
		{
			listChannelInfo[currentZone].Rows[currentChannel]["Tx_CC"] = comboBox_Tx_CC.SelectedIndex;
		}

		private void comboBox_TxLinkman_Leave(object sender, EventArgs e)
		{
			listChannelInfo[currentZone].Rows[currentChannel]["TxLinkman"] = comboBox_TxLinkman.SelectedIndex;
		}

		private void comboBox_RxGroupList_Leave(object sender, EventArgs e)
		{
			listChannelInfo[currentZone].Rows[currentChannel]["RxGroupList"] = comboBox_RxGroupList.SelectedIndex;
		}

		private void checkBox_VoiceEncryptEnable_CheckedChanged(object sender, EventArgs e)
		{
			// The numeric field is enabled or disabled only when WorkMode is not 0, but the check
			// state is stored in every mode.
			if (Convert.ToInt32(listChannelInfo[currentZone].Rows[currentChannel]["WorkMode"]) != 0)
			{
				numericUpDown_VoiceEncrypt.Enabled = checkBox_VoiceEncryptEnable.Checked;
			}
			listChannelInfo[currentZone].Rows[currentChannel]["VoiceEncryptEnable"] = checkBox_VoiceEncryptEnable.Checked;
		}

		private void numericUpDown_VoiceEncrypt_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only digits and backspace get through; marking any other key as handled discards it.
			if (!(char.IsNumber(e.KeyChar) || e.KeyChar == '\b'))
			{
				e.Handled = true;
			}
		}

		private void numericUpDown_VoiceEncrypt_Leave(object sender, EventArgs e)
		{
			// A cleared field is turned into 0 before storing, so the row receives a decimal value
			// and not whatever the empty text would give.
			if (string.IsNullOrEmpty(numericUpDown_VoiceEncrypt.Text))
			{
				numericUpDown_VoiceEncrypt.Value = 0M;
			}
			listChannelInfo[currentZone].Rows[currentChannel]["VoiceEncrypt"] = numericUpDown_VoiceEncrypt.Value;
		}

		private void comboBox_SlotSelect_Leave(object sender, EventArgs e)
		{
			listChannelInfo[currentZone].Rows[currentChannel]["SlotSelect"] = comboBox_SlotSelect.SelectedIndex;
		}

		/// <summary>
		/// Check boxes write on CheckedChanged, so their values reach the row at once, unlike the
		/// combo boxes that wait for Leave.
		/// </summary>
		private void checkBox_TDMA_CheckedChanged(object sender, EventArgs e)
		{
			listChannelInfo[currentZone].Rows[currentChannel]["TDMA"] = checkBox_TDMA.Checked;
		}

		private void checkBox_SameFreqRepeat_CheckedChanged(object sender, EventArgs e)
		{
			listChannelInfo[currentZone].Rows[currentChannel]["SameFreqRepeat"] = checkBox_SameFreqRepeat.Checked;
		}

		private void comboBox_RxSubType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// With WorkMode 1 the tone combos keep their enabled state; the sub-type index is
			// still written below.
			if (Convert.ToInt32(listChannelInfo[currentZone].Rows[currentChannel]["WorkMode"]) != 1)
			{
				// Index 0 disables both tone inputs, 1 enables only CTCSS, and 2 and 3 both enable
				// only DCS.
				switch (comboBox_RxSubType.SelectedIndex)
				{
				case 0:
					comboBox_Rx_CTCSS.Enabled = false;
					comboBox_Rx_DCS.Enabled = false;
					break;
				case 1:
					comboBox_Rx_CTCSS.Enabled = true;
					comboBox_Rx_DCS.Enabled = false;
					break;
				case 2:
				case 3:
					comboBox_Rx_CTCSS.Enabled = false;
					comboBox_Rx_DCS.Enabled = true;
					break;
				}
			}
			listChannelInfo[currentZone].Rows[currentChannel]["RxSubType"] = comboBox_RxSubType.SelectedIndex;
		}

		private void comboBox_Rx_CTCSS_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Allows digits, backspace and the decimal point; everything else is dropped.
			if (!(char.IsNumber(e.KeyChar) || e.KeyChar == '\b' || e.KeyChar == '.'))
			{
				e.Handled = true;
			}
			// A second decimal point is rejected, so the text holds at most one.
			if (e.KeyChar == '.' && ((ComboBox)sender).Text.IndexOf('.') != -1)
			{
				e.Handled = true;
			}
			// Caps the text at 5 characters unless some text is selected, since the typed key then
			// replaces the selection; backspace always passes.
			if (comboBox_Rx_CTCSS.Text.Length >= 5 && e.KeyChar != '\b' && comboBox_Rx_CTCSS.SelectedText == "")
			{
				e.Handled = true;
			}
		}

		private void comboBox_Rx_CTCSS_Leave(object sender, EventArgs e)
		{
			double num;
			// Accepts values from 63.0 through 254.1 inclusive; for example "50" fails the lower
			// bound and falls to the else branch.
			if (double.TryParse(comboBox_Rx_CTCSS.Text, out num) && !(num < 63.0) && !(num > 254.1))
			{
				// Normalises to one decimal before storing, so "100" is shown and stored as
				// "100.0".
				comboBox_Rx_CTCSS.Text = string.Format("{0:F1}", num);
				listChannelInfo[currentZone].Rows[currentChannel]["Rx_CTCSS"] = comboBox_Rx_CTCSS.Text;
			}
			else
			{
				// Rejected or unparsable text is replaced with the value already stored in the
				// row, which stays unchanged.
				comboBox_Rx_CTCSS.Text = Convert.ToString(listChannelInfo[currentZone].Rows[currentChannel]["Rx_CTCSS"]);
			}
		}

		private void comboBox_Rx_DCS_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only the octal digits 0 to 7 and backspace are allowed.
			if (!(e.KeyChar >= '0' && e.KeyChar <= '7' || e.KeyChar == '\b'))
			{
				e.Handled = true;
			}
			// Caps the code at 3 characters unless a selection is being replaced.
			if (comboBox_Rx_DCS.Text.Length >= 3 && e.KeyChar != '\b' && comboBox_Rx_DCS.SelectedText == "")
			{
				e.Handled = true;
			}
		}

		private void comboBox_Rx_DCS_Leave(object sender, EventArgs e)
		{
			// The DCS text is stored as typed, with no range check beyond the keystroke filter.
			listChannelInfo[currentZone].Rows[currentChannel]["Rx_DCS"] = comboBox_Rx_DCS.Text;
		}

		private void comboBox_TxSubType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Same enable rules as the RX sub-type: skipped when WorkMode is 1, index stored
			// regardless.
			if (Convert.ToInt32(listChannelInfo[currentZone].Rows[currentChannel]["WorkMode"]) != 1)
			{
				switch (comboBox_TxSubType.SelectedIndex)
				{
				case 0:
					comboBox_Tx_CTCSS.Enabled = false;
					comboBox_Tx_DCS.Enabled = false;
					break;
				case 1:
					comboBox_Tx_CTCSS.Enabled = true;
					comboBox_Tx_DCS.Enabled = false;
					break;
				case 2:
				case 3:
					comboBox_Tx_CTCSS.Enabled = false;
					comboBox_Tx_DCS.Enabled = true;
					break;
				}
			}
			listChannelInfo[currentZone].Rows[currentChannel]["TxSubType"] = comboBox_TxSubType.SelectedIndex;
		}

		private void comboBox_Tx_CTCSS_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!(char.IsNumber(e.KeyChar) || e.KeyChar == '\b' || e.KeyChar == '.'))
			{
				e.Handled = true;
			}
			if (e.KeyChar == '.' && ((ComboBox)sender).Text.IndexOf('.') != -1)
			{
				e.Handled = true;
			}
			if (comboBox_Tx_CTCSS.Text.Length >= 5 && e.KeyChar != '\b' && comboBox_Tx_CTCSS.SelectedText == "")
			{
				e.Handled = true;
			}
		}

		private void comboBox_Tx_CTCSS_Leave(object sender, EventArgs e)
		{
			double num;
			if (double.TryParse(comboBox_Tx_CTCSS.Text, out num) && !(num < 63.0) && !(num > 254.1))
			{
				comboBox_Tx_CTCSS.Text = string.Format("{0:F1}", num);
				listChannelInfo[currentZone].Rows[currentChannel]["Tx_CTCSS"] = comboBox_Tx_CTCSS.Text;
			}
			else
			{
				comboBox_Tx_CTCSS.Text = Convert.ToString(listChannelInfo[currentZone].Rows[currentChannel]["Tx_CTCSS"]);
			}
		}

		private void comboBox_Tx_DCS_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!(e.KeyChar >= '0' && e.KeyChar <= '7' || e.KeyChar == '\b'))
			{
				e.Handled = true;
			}
			if (comboBox_Tx_DCS.Text.Length >= 3 && e.KeyChar != '\b' && comboBox_Tx_DCS.SelectedText == "")
			{
				e.Handled = true;
			}
		}

		private void comboBox_Tx_DCS_Leave(object sender, EventArgs e)
		{
			listChannelInfo[currentZone].Rows[currentChannel]["Tx_DCS"] = comboBox_Tx_DCS.Text;
		}

		private void comboBox_BandWidth_Leave(object sender, EventArgs e)
		{
			listChannelInfo[currentZone].Rows[currentChannel]["BandWidth"] = comboBox_BandWidth.SelectedIndex;
		}

		private void checkBox_Compand_CheckedChanged(object sender, EventArgs e)
		{
			listChannelInfo[currentZone].Rows[currentChannel]["Compand"] = checkBox_Compand.Checked;
		}

		private void checkBox_Emphasize_CheckedChanged(object sender, EventArgs e)
		{
			listChannelInfo[currentZone].Rows[currentChannel]["Emphasize"] = checkBox_Emphasize.Checked;
		}

		private void checkBox_OnlyRx_CheckedChanged(object sender, EventArgs e)
		{
			listChannelInfo[currentZone].Rows[currentChannel]["OnlyRx"] = checkBox_OnlyRx.Checked;
		}

		/// <summary>
		/// Finds the "RX Group" node under "Digit Info" by text, appends a new list there and adds
		/// matching entries to the name list, member list and combo, then shows it as current.
		/// </summary>
		private void rxGroupListAdd()
		{
			foreach (TreeNode root in treeView1.Nodes)
			{
				foreach (TreeNode node in root.Nodes)
				{
					if (node.Text != "Digit Info")
					{
						continue;
					}
					foreach (TreeNode rxGroupNode in node.Nodes)
					{
						if (rxGroupNode.Text == "RX Group")
						{
							// At the capacity RX_GROUP_LIST_SIZE nothing is added.
							if (listRxGroupListName.Count >= RX_GROUP_LIST_SIZE)
							{
								return;
							}
							string text = "";
							int num = 1;
							// Tries "RxGrpList 1", "RxGrpList 2" and so on, stopping at the first
							// n for which stringCompare reports false against the existing names;
							// with "RxGrpList 1" and "RxGrpList 3" taken and taken names reported
							// true, the result is "RxGrpList 2".
							while (true)
							{
								if (num <= RX_GROUP_LIST_SIZE)
								{
									text = "RxGrpList " + num;
									if (!stringCompare(listRxGroupListName, text))
									{
										break;
									}
									num++;
									continue;
								}
								break;
							}
							TreeNode listNode = new TreeNode(text);
							rxGroupNode.Nodes.Add(listNode);
							textBox_RxGroupListName.Text = listNode.Text;
							listRxGroupListName.Add(listNode.Text);
							// The new node's index is used as the list index, which matches the
							// name just appended only while tree nodes and listRxGroupListName
							// stay in the same order.
							currentRxGroupList = listNode.Index;
							// The combo item is appended at the end; elsewhere list i is addressed
							// as combo item i + 1, so item 0 comes before all lists.
							comboBox_RxGroupList.Items.Add(listRxGroupListName[currentRxGroupList]);
							// Each list gets an empty member list at the same position, keeping
							// listRxGroupListMember parallel to the names.
							List<int> members = new List<int>();
							listRxGroupListMember.Add(members);
							listViewRxGroupListInit();
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Deletes the list whose tree node text equals the name shown in the text box, removing it
		/// from every parallel structure.
		/// </summary>
		private void rxGroupListDelete()
		{
			foreach (TreeNode root in treeView1.Nodes)
			{
				foreach (TreeNode node in root.Nodes)
				{
					if (node.Text != "Digit Info")
					{
						continue;
					}
					foreach (TreeNode rxGroupNode in node.Nodes)
					{
						if (rxGroupNode.Text != "RX Group")
						{
							continue;
						}
						foreach (TreeNode listNode in rxGroupNode.Nodes)
						{
							if (listNode.Text == textBox_RxGroupListName.Text)
							{
								// The last remaining list cannot be deleted.
								if (listRxGroupListName.Count <= 1)
								{
									return;
								}
								// The node's index is read while it is still in the tree and used
								// for every parallel removal below.
								listRxGroupListName.RemoveAt(listNode.Index);
								currentRxGroupList = listNode.Index;
								// Selection stays at the same position, or steps back when the
								// last list was removed; with 3 lists, deleting index 2 leaves
								// count 2, so current becomes 1.
								if (currentRxGroupList == listRxGroupListName.Count)
								{
									currentRxGroupList--;
								}
								textBox_RxGroupListName.Text = listRxGroupListName[currentRxGroupList];
								// If the combo shows the list being removed, it is reset to item 0
								// first so its selection never points at the removed item.
								if (comboBox_RxGroupList.SelectedIndex == listNode.Index + 1)
								{
									comboBox_RxGroupList.SelectedIndex = 0;
								}
								comboBox_RxGroupList.Items.RemoveAt(listNode.Index + 1);
								// Members are removed at the same index so the member lists stay
								// aligned with the names.
								listRxGroupListMember.RemoveAt(listNode.Index);
								listViewRxGroupListInit();
								// Returning right after the removal ends the foreach, so the
								// changed node collection is never enumerated further.
								// The node goes last: under Mono a removed node no longer reports its old Index.
								rxGroupNode.Nodes.RemoveAt(listNode.Index);
								return;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Moves the current list for the navigation buttons and refreshes the name box and member
		/// views.
		/// </summary>
		private void rxGroupListPosition(positionSet p)
		{
			switch (p)
			{
			case positionSet.First:
				currentRxGroupList = 0;
				break;
			case positionSet.Up:
				// Up at the first list and Down at the last one return early, so nothing is
				// refreshed.
				if (currentRxGroupList > 0)
				{
					currentRxGroupList--;
					break;
				}
				return;
			case positionSet.Down:
				if (currentRxGroupList < listRxGroupListName.Count - 1)
				{
					currentRxGroupList++;
					break;
				}
				return;
			case positionSet.Last:
				currentRxGroupList = listRxGroupListName.Count - 1;
				break;
			}
			textBox_RxGroupListName.Text = listRxGroupListName[currentRxGroupList];
			listViewRxGroupListInit();
		}

		private void button_RxGroupListFirst_Click(object sender, EventArgs e)
		{
			rxGroupListPosition(positionSet.First);
		}

		private void button_RxGroupListUp_Click(object sender, EventArgs e)
		{
			rxGroupListPosition(positionSet.Up);
		}

		private void button_RxGroupListDown_Click(object sender, EventArgs e)
		{
			rxGroupListPosition(positionSet.Down);
		}

		private void button_RxGroupListLast_Click(object sender, EventArgs e)
		{
			rxGroupListPosition(positionSet.Last);
		}

		private void button_RxGroupListAdd_Click(object sender, EventArgs e)
		{
			rxGroupListAdd();
		}

		private void button_RxGroupListDelete_Click(object sender, EventArgs e)
		{
			rxGroupListDelete();
		}

		/// <summary>
		/// Limits the name to INPUT_MAX_LENGTH_SIZE bytes in GBK, where a character counts one or
		/// two bytes, allowing a key when selected text would make room.
		/// </summary>
		private void textBox_RxGroupListName_KeyPress(object sender, KeyPressEventArgs e)
		{
			// One byte below the limit, a two-byte character is blocked unless a selection of at
			// least one byte will be replaced; single-byte keys and backspace still pass.
			if (Encoding.GetEncoding("GBK").GetByteCount(textBox_RxGroupListName.Text) == INPUT_MAX_LENGTH_SIZE - 1)
			{
				if (Encoding.GetEncoding("GBK").GetByteCount(e.KeyChar.ToString()) != 2 || Encoding.GetEncoding("GBK").GetByteCount(textBox_RxGroupListName.SelectedText) >= 1)
				{
					return;
				}
				e.Handled = true;
			}
			else
			{
				// Below the limit every key passes; at or above it, backspace still does.
				if (Encoding.GetEncoding("GBK").GetByteCount(textBox_RxGroupListName.Text) < INPUT_MAX_LENGTH_SIZE || e.KeyChar == '\b')
				{
					return;
				}
				// At the limit a two-byte character needs a selection of at least two bytes to
				// replace.
				if (Encoding.GetEncoding("GBK").GetByteCount(e.KeyChar.ToString()) == 2)
				{
					if (Encoding.GetEncoding("GBK").GetByteCount(textBox_RxGroupListName.SelectedText) < 2)
					{
						e.Handled = true;
					}
				}
				// At the limit a single-byte character needs a selection of at least one byte to
				// replace.
				if (Encoding.GetEncoding("GBK").GetByteCount(e.KeyChar.ToString()) == 1 && Encoding.GetEncoding("GBK").GetByteCount(textBox_RxGroupListName.SelectedText) < 1)
				{
					e.Handled = true;
				}
			}
		}

		private void textBox_RxGroupListName_Enter(object sender, EventArgs e)
		{
			// The text on entry is kept so Leave can tell whether the name was edited.
			focusText = textBox_RxGroupListName.Text;
		}

		private void textBox_RxGroupListName_Leave(object sender, EventArgs e)
		{
			// An unchanged name skips the length and duplicate checks; without this, leaving the
			// box would report the list's own name as already existing.
			if (focusText == textBox_RxGroupListName.Text)
			{
				return;
			}
			// Pasted text can bypass the keystroke filter, so the byte length is checked again and
			// the stored name restored on overflow.
			if (Encoding.GetEncoding("GBK").GetByteCount(textBox_RxGroupListName.Text) > INPUT_MAX_LENGTH_SIZE)
			{
				textBox_RxGroupListName.Text = listRxGroupListName[currentRxGroupList];
				MessageBox.Show("Input length out of range!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// A name matching another list is rejected; otherwise it is written to the tree node,
			// name list and combo together.
			if (!stringCompare(listRxGroupListName, textBox_RxGroupListName.Text))
			{
				// Uses a fixed tree path (first root, fourth child, second child), which must be
				// the same "RX Group" node that add and delete find by text.
				TreeNode root = treeView1.Nodes[0];
				TreeNode digitInfoNode = root.Nodes[3];
				TreeNode rxGroupNode = digitInfoNode.Nodes[1];
				TreeNode listNode = rxGroupNode.Nodes[currentRxGroupList];
				listNode.Text = textBox_RxGroupListName.Text;
				listRxGroupListName[currentRxGroupList] = textBox_RxGroupListName.Text;
				// Combo items are offset by one from list indexes.
				comboBox_RxGroupList.Items[currentRxGroupList + 1] = listRxGroupListName[currentRxGroupList];
			}
			else
			{
				textBox_RxGroupListName.Text = listRxGroupListName[currentRxGroupList];
				MessageBox.Show("Name is already Exist!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void listView_RxGroupListUsableMember_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			listViewSelectionChanged(listView_RxGroupListUsableMember, ref listView_RxGroupListUsableMemberSelectedIndex);
		}

		private void listView_RxGroupListUsableMember_MouseUp(object sender, MouseEventArgs e)
		{
			listViewMouseUp(listView_RxGroupListUsableMember, e, ref listView_RxGroupListUsableMemberSelectedIndex);
		}

		private void listView_RxGroupListMember_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			listViewSelectionChanged(listView_RxGroupListMember, ref listView_RxGroupListMemberSelectedIndex);
		}

		private void listView_RxGroupListMember_MouseUp(object sender, MouseEventArgs e)
		{
			listViewMouseUp(listView_RxGroupListMember, e, ref listView_RxGroupListMemberSelectedIndex);
		}

		/// <summary>
		/// Shared by the member list views of tabs 4 and 5: recolours the rows and keeps the
		/// focused row's position in selectedIndex.
		/// </summary>
		private void listViewSelectionChanged(ListView lv, ref int selectedIndex)
		{
			foreach (ListViewItem item in lv.Items)
			{
				item.BackColor = SystemColors.Window;
				item.ForeColor = Color.Black;
			}
			foreach (ListViewItem selectedItem in lv.SelectedItems)
			{
				selectedItem.BackColor = SystemColors.MenuHighlight;
				selectedItem.ForeColor = Color.White;
			}
			int focusedIndex = lv.Items.IndexOf(lv.FocusedItem);
			if (focusedIndex >= 0 && focusedIndex < lv.Items.Count)
			{
				selectedIndex = focusedIndex;
			}
		}

		/// <summary>
		/// Shared mouse-up handler for the member list views; it keeps a row selected and records
		/// the focused row.
		/// </summary>
		private void listViewMouseUp(ListView lv, MouseEventArgs e, ref int selectedIndex)
		{
			// A click that leaves nothing selected while the pointer is over a row reselects the
			// focused row, so a row stays selected after such a click.
			if (lv.SelectedItems.Count == 0 && lv.FocusedItem != null)
			{
				ListViewItem itemAt = lv.GetItemAt(e.X, e.Y);
				if (itemAt != null)
				{
					lv.FocusedItem.Selected = true;
				}
			}
			// An index outside the rows leaves the stored selection unchanged.
			int focusedIndex = lv.Items.IndexOf(lv.FocusedItem);
			if (focusedIndex >= 0 && focusedIndex < lv.Items.Count)
			{
				selectedIndex = focusedIndex;
			}
		}

		/// <summary>
		/// Moves the highlighted usable entry into the current list, up to
		/// RX_GROUP_LIST_MEMBER_SIZE members.
		/// </summary>
		private void button_RxGroupListMemberAdd_Click(object sender, EventArgs e)
		{
			if (listView_RxGroupListMember.Items.Count >= RX_GROUP_LIST_MEMBER_SIZE)
			{
				return;
			}
			if (listView_RxGroupListUsableMember.Items.Count > 0)
			{
				// The value returned for the highlighted usable row is appended to the current
				// list's members.
				listRxGroupListMember[currentRxGroupList].Add(toHighLightIndexFindID(listRxGroupListMember, currentRxGroupList, listView_RxGroupListUsableMemberSelectedIndex));
				listViewRxGroupListMemberInit(listView_RxGroupListMember, listRxGroupListMember, currentRxGroupList);
				// The appended member is the last row, so it is selected and scrolled into view.
				listView_RxGroupListMemberSelectedIndex = listView_RxGroupListMember.Items.Count - 1;
				listView_RxGroupListMember.Items[listView_RxGroupListMemberSelectedIndex].Selected = true;
				listView_RxGroupListMember.Items[listView_RxGroupListMemberSelectedIndex].EnsureVisible();
				// Rebuilding the usable view returns its new row count.
				int usableCount = listViewRxGroupListUsableMemberInit(listView_RxGroupListUsableMember, listRxGroupListMember, currentRxGroupList);
				if (usableCount > 0)
				{
					// If the removed usable row was the last one, the selection steps back; with 5
					// usable rows and row 4 selected, 4 remain and the selection becomes 3.
					if (listView_RxGroupListUsableMemberSelectedIndex == usableCount)
					{
						listView_RxGroupListUsableMemberSelectedIndex--;
					}
					listView_RxGroupListUsableMember.Items[listView_RxGroupListUsableMemberSelectedIndex].Selected = true;
					listView_RxGroupListUsableMember.Items[listView_RxGroupListUsableMemberSelectedIndex].EnsureVisible();
				}
			}
		}

		/// <summary>
		/// Removes the selected member, then reselects it in the usable view where it reappears.
		/// </summary>
		private void button_RxGroupListMemberDelete_Click(object sender, EventArgs e)
		{
			if (listView_RxGroupListMember.Items.Count <= 0)
			{
				return;
			}
			// The member's value is read before removal so it can be found again in the rebuilt
			// usable view.
			int memberId = listRxGroupListMember[currentRxGroupList][listView_RxGroupListMemberSelectedIndex];
			listRxGroupListMember[currentRxGroupList].RemoveAt(listView_RxGroupListMemberSelectedIndex);
			listViewRxGroupListMemberInit(listView_RxGroupListMember, listRxGroupListMember, currentRxGroupList);
			if (listView_RxGroupListMember.Items.Count > 0)
			{
				// Deleting the last row moves the selection to the new last row.
				if (listView_RxGroupListMemberSelectedIndex == listView_RxGroupListMember.Items.Count)
				{
					listView_RxGroupListMemberSelectedIndex--;
				}
				listView_RxGroupListMember.Items[listView_RxGroupListMemberSelectedIndex].Selected = true;
				listView_RxGroupListMember.Items[listView_RxGroupListMemberSelectedIndex].EnsureVisible();
			}
			int usableCount = listViewRxGroupListUsableMemberInit(listView_RxGroupListUsableMember, listRxGroupListMember, currentRxGroupList);
			// findHighlightIndex locates the removed member in the rebuilt usable view; a result
			// outside the rows falls back to row 0.
			listView_RxGroupListUsableMemberSelectedIndex = findHighlightIndex(listRxGroupListMember, currentRxGroupList, memberId);
			if (listView_RxGroupListUsableMemberSelectedIndex < 0 || listView_RxGroupListUsableMemberSelectedIndex >= usableCount)
			{
				listView_RxGroupListUsableMemberSelectedIndex = 0;
			}
			listView_RxGroupListUsableMember.Items[listView_RxGroupListUsableMemberSelectedIndex].Selected = true;
			listView_RxGroupListUsableMember.Items[listView_RxGroupListUsableMemberSelectedIndex].EnsureVisible();
		}

		/// <summary>
		/// Called from clicks on tab pages, the tool strip, menu strip and status strip, so pending
		/// Leave writes happen before those actions run.
		/// </summary>
		private void tabPageSetFocus()
		{
			// Moving focus onto a group box (on the SMS tab, onto the tab page) raises Leave on the
			// edit control that had focus, which writes its value into the row.
			switch (tabControl1.SelectedIndex)
			{
			case 0:
				groupBox1.Focus();
				break;
			case 1:
				groupBox2.Focus();
				break;
			case 2:
				groupBox7.Focus();
				break;
			case 3:
				groupBox14.Focus();
				break;
			case 4:
				groupBox12.Focus();
				break;
			case 5:
				groupBox13.Focus();
				break;
			case 6:
				tabPage7.Focus();
				break;
			}
		}

		private void tabPage_Click(object sender, EventArgs e)
		{
			tabPageSetFocus();
		}

		private void toolStrip1_Click(object sender, EventArgs e)
		{
			tabPageSetFocus();
		}

		private void menuStrip1_Click(object sender, EventArgs e)
		{
			tabPageSetFocus();
		}

		private void statusStrip1_Click(object sender, EventArgs e)
		{
			tabPageSetFocus();
		}

		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Each tab maps to a fixed tree path, so tab order and tree layout must match. Tabs 4
			// and 5 also refresh their list views.
			switch (tabControl1.SelectedIndex)
			{
			case 0:
				treeView1.SelectedNode = treeView1.Nodes[0].Nodes[0];
				break;
			case 1:
				treeView1.SelectedNode = treeView1.Nodes[0].Nodes[1];
				break;
			case 2:
				treeView1.SelectedNode = treeView1.Nodes[0].Nodes[2];
				break;
			case 3:
				treeView1.SelectedNode = treeView1.Nodes[0].Nodes[3].Nodes[0];
				break;
			case 4:
				treeView1.SelectedNode = treeView1.Nodes[0].Nodes[3].Nodes[1];
				listViewRxGroupListInit();
				break;
			case 5:
				treeView1.SelectedNode = treeView1.Nodes[0].Nodes[3].Nodes[2];
				listViewScanListInit();
				break;
			case 6:
				treeView1.SelectedNode = treeView1.Nodes[0].Nodes[4];
				break;
			}
		}

		private void button_DisplayPassword_Click(object sender, EventArgs e)
		{
			// PasswordChar '\0' shows the text in plain form, '*' masks it again; the button
			// caption follows the state.
			if (textBox_ChangePassword.PasswordChar == '*')
			{
				textBox_ChangePassword.PasswordChar = '\0';
				button_DisplayPassword.Text = "Hide Password";
			}
			else
			{
				textBox_ChangePassword.PasswordChar = '*';
				button_DisplayPassword.Text = "Show Password";
			}
		}

		/// <summary>
		/// The flag is stored in dtDeviceInfo and also enables or disables the password box and its
		/// show button.
		/// </summary>
		private void checkBox_ChangePasswordEn_CheckedChanged(object sender, EventArgs e)
		{
			dtDeviceInfo.Rows[0]["ChangePasswordEn"] = checkBox_ChangePasswordEn.Checked;
			textBox_ChangePassword.Enabled = checkBox_ChangePasswordEn.Checked;
			button_DisplayPassword.Enabled = checkBox_ChangePasswordEn.Checked;
		}

		/// <summary>
		/// The password text is written to dtDeviceInfo on Leave, as typed.
		/// </summary>
		private void textBox_ChangePassword_Leave(object sender, EventArgs e)
		{
			dtDeviceInfo.Rows[0]["ChangePassword"] = textBox_ChangePassword.Text;
		}
	}
}
