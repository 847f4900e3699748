/*
 * Fills the form's editors, grids, tree and list views from the in-memory configuration, and
 * supplies the lookups and text formatters those steps use. display() rebuilds everything in a
 * fixed order: device info, then the contact grid, then the RX group tree and lists, then the
 * channel tree, then zone 0 channel 0, then the scan lists. getListChannelInfo copies one channel
 * row into the editors. Whenever a stored index does not fit a combo box, it writes a default back
 * into the row, so the table and the UI agree. The RX group helpers all walk "Group Call" contacts
 * in dtLinkman order and skip current members, so a position in the usable list and a contact ID
 * can be converted either way. defaultInit resets the data to one zone, channel, contact, RX group
 * list and scan list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ClientProgrammingSoftwave
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Loads row `channel` of table `zone` into the channel editors. Each index-valued field is
		/// range-checked against its combo box's Items.Count. An out-of-range value is replaced by
		/// a default, 1 for WorkMode, PowerLevel and BandWidth and 0 for the others, and the row is
		/// corrected too. Because of this, calling the method can change the data as well as the
		/// UI.
		/// </summary>
		private void getListChannelInfo(int zone, int channel)
		{
			textBox_RxFreq.Text = Convert.ToString(listChannelInfo[zone].Rows[channel]["RxFreq"]);
			textBox_TxFreq.Text = Convert.ToString(listChannelInfo[zone].Rows[channel]["TxFreq"]);
			// Example: a stored WorkMode of 5 with three items fails 5 < 3, so index 1 is selected
			// and the row's WorkMode becomes 1.
			if (Convert.ToInt32(listChannelInfo[zone].Rows[channel]["WorkMode"]) < comboBox_WorkMode.Items.Count)
				comboBox_WorkMode.SelectedIndex = Convert.ToInt32(listChannelInfo[zone].Rows[channel]["WorkMode"]);
			else
			{
				comboBox_WorkMode.SelectedIndex = 1;
				listChannelInfo[zone].Rows[channel]["WorkMode"] = comboBox_WorkMode.SelectedIndex;
			}
			if (Convert.ToInt32(listChannelInfo[zone].Rows[channel]["PowerLevel"]) < comboBox_PowerLevel.Items.Count)
				comboBox_PowerLevel.SelectedIndex = Convert.ToInt32(listChannelInfo[zone].Rows[channel]["PowerLevel"]);
			else
			{
				comboBox_PowerLevel.SelectedIndex = 1;
				listChannelInfo[zone].Rows[channel]["PowerLevel"] = comboBox_PowerLevel.SelectedIndex;
			}
			if (Convert.ToInt32(listChannelInfo[zone].Rows[channel]["TxLimit"]) < comboBox_TxLimit.Items.Count)
				comboBox_TxLimit.SelectedIndex = Convert.ToInt32(listChannelInfo[zone].Rows[channel]["TxLimit"]);
			else
			{
				comboBox_TxLimit.SelectedIndex = 0;
				listChannelInfo[zone].Rows[channel]["TxLimit"] = comboBox_TxLimit.SelectedIndex;
			}
			if (Convert.ToInt32(listChannelInfo[zone].Rows[channel]["Rx_CC"]) < comboBox_Rx_CC.Items.Count)
				comboBox_Rx_CC.SelectedIndex = Convert.ToInt32(listChannelInfo[zone].Rows[channel]["Rx_CC"]);
			else
			{
				comboBox_Rx_CC.SelectedIndex = 0;
				listChannelInfo[zone].Rows[channel]["Rx_CC"] = comboBox_Rx_CC.SelectedIndex;
			}
			if (Convert.ToInt32(listChannelInfo[zone].Rows[channel]["Tx_CC"]) < comboBox_Tx_CC.Items.Count)
				comboBox_Tx_CC.SelectedIndex = Convert.ToInt32(listChannelInfo[zone].Rows[channel]["Tx_CC"]);
			else
			{
				comboBox_Tx_CC.SelectedIndex = 0;
				listChannelInfo[zone].Rows[channel]["Tx_CC"] = comboBox_Tx_CC.SelectedIndex;
			}
			if (Convert.ToInt32(listChannelInfo[zone].Rows[channel]["TxLinkman"]) < comboBox_TxLinkman.Items.Count)
				comboBox_TxLinkman.SelectedIndex = Convert.ToInt32(listChannelInfo[zone].Rows[channel]["TxLinkman"]);
			else
			{
				comboBox_TxLinkman.SelectedIndex = 0;
				listChannelInfo[zone].Rows[channel]["TxLinkman"] = comboBox_TxLinkman.SelectedIndex;
			}
			if (Convert.ToInt32(listChannelInfo[zone].Rows[channel]["RxGroupList"]) < comboBox_RxGroupList.Items.Count)
				comboBox_RxGroupList.SelectedIndex = Convert.ToInt32(listChannelInfo[zone].Rows[channel]["RxGroupList"]);
			else
			{
				comboBox_RxGroupList.SelectedIndex = 0;
				listChannelInfo[zone].Rows[channel]["RxGroupList"] = comboBox_RxGroupList.SelectedIndex;
			}
			checkBox_VoiceEncryptEnable.Checked = Convert.ToBoolean(listChannelInfo[zone].Rows[channel]["VoiceEncryptEnable"]);
			// WorkMode is read after any correction above. For mode 0 the spinner's Enabled state
			// is left as it was; otherwise it follows the encryption checkbox.
			if (Convert.ToInt32(listChannelInfo[zone].Rows[channel]["WorkMode"]) != 0)
				numericUpDown_VoiceEncrypt.Enabled = checkBox_VoiceEncryptEnable.Checked;
			// NumericUpDown.Value throws ArgumentOutOfRangeException if the stored value lies
			// outside the control's Minimum–Maximum range.
			numericUpDown_VoiceEncrypt.Value = Convert.ToInt32(listChannelInfo[zone].Rows[channel]["VoiceEncrypt"]);
			if (Convert.ToInt32(listChannelInfo[zone].Rows[channel]["SlotSelect"]) < comboBox_SlotSelect.Items.Count)
				comboBox_SlotSelect.SelectedIndex = Convert.ToInt32(listChannelInfo[zone].Rows[channel]["SlotSelect"]);
			else
			{
				comboBox_SlotSelect.SelectedIndex = 0;
				listChannelInfo[zone].Rows[channel]["SlotSelect"] = comboBox_SlotSelect.SelectedIndex;
			}
			checkBox_TDMA.Checked = Convert.ToBoolean(listChannelInfo[zone].Rows[channel]["TDMA"]);
			checkBox_SameFreqRepeat.Checked = Convert.ToBoolean(listChannelInfo[zone].Rows[channel]["SameFreqRepeat"]);
			if (Convert.ToInt32(listChannelInfo[zone].Rows[channel]["RxSubType"]) < comboBox_RxSubType.Items.Count)
				comboBox_RxSubType.SelectedIndex = Convert.ToInt32(listChannelInfo[zone].Rows[channel]["RxSubType"]);
			else
			{
				comboBox_RxSubType.SelectedIndex = 0;
				listChannelInfo[zone].Rows[channel]["RxSubType"] = comboBox_RxSubType.SelectedIndex;
			}
			comboBox_Rx_CTCSS.Text = Convert.ToString(listChannelInfo[zone].Rows[channel]["Rx_CTCSS"]);
			comboBox_Rx_DCS.Text = Convert.ToString(listChannelInfo[zone].Rows[channel]["Rx_DCS"]);
			// In WorkMode 1 the enabled state of the tone boxes is left untouched. Otherwise the
			// selected sub-type decides: 0 disables both, 1 enables only CTCSS, and 2 or 3 enable
			// only DCS. The switch uses the combo's index, so it acts on the corrected value.
			if (Convert.ToInt32(listChannelInfo[zone].Rows[channel]["WorkMode"]) != 1)
			{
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

			if (Convert.ToInt32(listChannelInfo[zone].Rows[channel]["TxSubType"]) < comboBox_TxSubType.Items.Count)
				comboBox_TxSubType.SelectedIndex = Convert.ToInt32(listChannelInfo[zone].Rows[channel]["TxSubType"]);
			else
			{
				comboBox_TxSubType.SelectedIndex = 0;
				listChannelInfo[zone].Rows[channel]["TxSubType"] = comboBox_TxSubType.SelectedIndex;
			}
			comboBox_Tx_CTCSS.Text = Convert.ToString(listChannelInfo[zone].Rows[channel]["Tx_CTCSS"]);
			comboBox_Tx_DCS.Text = Convert.ToString(listChannelInfo[zone].Rows[channel]["Tx_DCS"]);
			// Same rule as the receive side, driven by the transmit sub-type.
			if (Convert.ToInt32(listChannelInfo[zone].Rows[channel]["WorkMode"]) != 1)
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
			if (Convert.ToInt32(listChannelInfo[zone].Rows[channel]["BandWidth"]) < comboBox_BandWidth.Items.Count)
				comboBox_BandWidth.SelectedIndex = Convert.ToInt32(listChannelInfo[zone].Rows[channel]["BandWidth"]);
			else
			{
				comboBox_BandWidth.SelectedIndex = 1;
				listChannelInfo[zone].Rows[channel]["BandWidth"] = comboBox_BandWidth.SelectedIndex;
			}
			checkBox_Compand.Checked = Convert.ToBoolean(listChannelInfo[zone].Rows[channel]["Compand"]);
			checkBox_Emphasize.Checked = Convert.ToBoolean(listChannelInfo[zone].Rows[channel]["Emphasize"]);
			checkBox_OnlyRx.Checked = Convert.ToBoolean(listChannelInfo[zone].Rows[channel]["OnlyRx"]);
		}

		/// <summary>
		/// Linear, case-sensitive exact match. An empty list returns false.
		/// </summary>
		private bool stringCompare(List<string> listStr, string str)
		{
			for (int x = 0; x < listStr.Count; x++)
				if (listStr[x] == str)
					return true;
			return false;
		}

		/// <summary>
		/// Scans one grid column and skips cells whose Value is null, so a null cell never matches.
		/// </summary>
		private bool stringCompare(DataGridView dgv, int column, string str)	
		{
			string text = "";
			for (int x = 0; x < dgv.Rows.Count; x++)
			{
				if (dgv.Rows[x].Cells[column].Value == null)
					continue;
				text = dgv.Rows[x].Cells[column].Value.ToString();
				if (text == str)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Cells whose text is empty are skipped, and DBNull also converts to "". Searching for ""
		/// therefore always returns false.
		/// </summary>
		private bool stringCompare(DataTable dt, int column, string str)
		{
			string text = "";
			for (int x = 0; x < dt.Rows.Count; x++)
			{
				if (dt.Rows[x][column].ToString() == "")
					continue;
				text = dt.Rows[x][column].ToString();
				if (text == str)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Looks for a row whose column 1 equals `type` and whose column 2 converts to `id`. The
		/// same ID under a different type does not count as a match. A non-numeric ID cell makes
		/// Convert.ToInt32 throw.
		/// </summary>
		private bool ID_Compare(DataGridView dgv, string type, int id)
		{
			string typeTemp = "";
			int idTemp;
			for (int x = 0; x < dgv.Rows.Count; x++)
			{
				if (dgv.Rows[x].Cells[1].Value == null)
					continue;
				typeTemp = dgv.Rows[x].Cells[1].Value.ToString();
				if (typeTemp == type)
				{
					if (dgv.Rows[x].Cells[2].Value == null)
						continue;
					idTemp = Convert.ToInt32(dgv.Rows[x].Cells[2].Value);
					if (idTemp == id)
						return true;
				}
				else
					continue;
			}
			return false;
		}

		/// <summary>
		/// DataTable version of the grid check above. A row with an empty type or ID text is
		/// skipped.
		/// </summary>
		private bool ID_Compare(DataTable dt, string type, int id)
		{
			string typeTemp = "";
			int idTemp;
			for (int x = 0; x < dt.Rows.Count; x++)
			{
				if (dt.Rows[x][1].ToString() == "")
					continue;
				typeTemp = dt.Rows[x][1].ToString();
				if (typeTemp == type)
				{
					if (dt.Rows[x][2].ToString() == "")
						continue;
					idTemp = Convert.ToInt32(dt.Rows[x][2]);
					if (idTemp == id)
						return true;
				}
				else
					continue;
			}
			return false;
		}

		/// <summary>
		/// Fills grid row `index` with the first unused "Call N" name, then the first ID not yet
		/// used by that row's type. The row is itself in the grid, so its own cells are part of the
		/// search. If "Call 1" and "Call 2" exist, the name becomes "Call 3". If all LINKMAN_SIZE
		/// candidates are taken, the loops end on the last candidate tried.
		/// </summary>
		private void linkmanCompare(int index)
		{
			string linkmanName = "";
			int idTemp = 1;
			int tempID;
			for (idTemp = 1; idTemp <= LINKMAN_SIZE; idTemp++)
			{
				linkmanName = "Call " + idTemp;
				if (!stringCompare(dataGridView1, 0, linkmanName))
					break;
			}
			dataGridView1.Rows[index].Cells[0].Value = linkmanName;
			// The type is set before the ID search because ID_Compare reads it from this row. IDs
			// only need to be unique within a type.
			dataGridView1.Rows[index].Cells[1].Value = Column2.Items[1];

			tempID = 1;
			for (idTemp = 1; idTemp <= LINKMAN_SIZE; idTemp++)
			{
				tempID = idTemp;
				if (!ID_Compare(dataGridView1, dataGridView1.Rows[index].Cells[1].Value.ToString(), tempID))
					break;
			}
			dataGridView1.Rows[index].Cells[2].Value = tempID.ToString();
		}

		/// <summary>
		/// Shows, in member order, the name of each member ID that matches a "Group Call" contact.
		/// IDs with no matching contact are removed from `member` in place. y is not advanced on
		/// removal because the next ID moves into slot y. Example: members [3,7,9] with no contact
		/// 7 leaves [3,9] and shows two names.
		/// </summary>
		private void listViewRxGroupListMemberInit(ListView lv, List<List<int>> member, int index)
		{
			lv.BeginUpdate();
			lv.Items.Clear();
			int y = 0;
			while (y < member[index].Count)
			{
				int x;
				for (x = 0; x < dtLinkman.Rows.Count; x++)
				{
					if (dtLinkman.Rows[x][1].ToString() == "Group Call" && Convert.ToInt32(dtLinkman.Rows[x][2]) == member[index][y])
					{
						ListViewItem item = new ListViewItem();
						item.Text = dtLinkman.Rows[x][0].ToString();
						lv.Items.Add(item);
						y++;
						break;
					}
				}
				if (x == dtLinkman.Rows.Count)
					member[index].RemoveAt(y);
			}
			lv.EndUpdate();
		}

		/// <summary>
		/// Lists every "Group Call" contact whose ID is not in member[index], in dtLinkman order,
		/// and returns how many were added. The position-to-ID helpers below depend on this order.
		/// </summary>
		private int listViewRxGroupListUsableMemberInit(ListView lv, List<List<int>> member, int index)
		{
			lv.BeginUpdate();
			lv.Items.Clear();
			int addCnt = 0;
			for (int x = 0; x < dtLinkman.Rows.Count; x++)
			{
				if (dtLinkman.Rows[x][1].ToString() == "Group Call")
				{
					int y;
					for (y = 0;y < member[index].Count; y++)
					{
						if (Convert.ToInt32(dtLinkman.Rows[x][2]) == member[index][y])
							break;
					}
					if (y == member[index].Count)
					{
						ListViewItem item = new ListViewItem();
						item.Text = dtLinkman.Rows[x][0].ToString();
						lv.Items.Add(item);
						addCnt++;
					}
				}
			}
			lv.EndUpdate();
			return addCnt;
		}

		/// <summary>
		/// The usable list is built first, and the member list is built (and pruned) second. The
		/// first item of each is selected only when that list is non-empty, since indexing an empty
		/// ListView throws.
		/// </summary>
		private void listViewRxGroupListInit()
		{
			int addCnt = listViewRxGroupListUsableMemberInit(listView_RxGroupListUsableMember, listRxGroupListMember, currentRxGroupList);
			if (addCnt > 0)
			{
				listView_RxGroupListUsableMemberSelectedIndex = 0;
				listView_RxGroupListUsableMember.Items[listView_RxGroupListUsableMemberSelectedIndex].Selected = true;
				listView_RxGroupListUsableMember.Items[listView_RxGroupListUsableMemberSelectedIndex].EnsureVisible();
			}
			listViewRxGroupListMemberInit(listView_RxGroupListMember, listRxGroupListMember, currentRxGroupList);
			if (listView_RxGroupListMember.Items.Count > 0)
			{
				listView_RxGroupListMemberSelectedIndex = 0;
				listView_RxGroupListMember.Items[listView_RxGroupListMemberSelectedIndex].Selected = true;
				listView_RxGroupListMember.Items[listView_RxGroupListMemberSelectedIndex].EnsureVisible();
			}
		}

		/// <summary>
		/// Converts a position in the usable list back to a contact ID by counting non-member
		/// "Group Call" contacts the same way the usable list is built. It returns -1 if the
		/// position is past the end. Example: contacts with IDs 1–4 and members [2] give usable
		/// 1,3,4, and position 1 maps to ID 3.
		/// </summary>
		private int toHighLightIndexFindID(List<List<int>> member, int index, int highLightIndex)
		{
			int idCnt = 0;
			for (int x = 0; x < dtLinkman.Rows.Count; x++)
			{
				if (dtLinkman.Rows[x][1].ToString() == "Group Call")
				{
					int y = 0;
					for (y = 0;y < member[index].Count; y++)
					{
						if (Convert.ToInt32(dtLinkman.Rows[x][2]) == member[index][y])
							break;
					}
					if (y == member[index].Count)
					{
						if (idCnt == highLightIndex)
							return Convert.ToInt32(dtLinkman.Rows[x][2]);
						idCnt++;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Each member row holds a zone index in column 0 and a channel index in column 1. The
		/// label is "ZoneName-ChannelName", so both indices must exist in listZoneName and
		/// listChannelName.
		/// </summary>
		private void listViewScanListMemberInit(ListView lv, List<DataTable> member, int index)
		{
			lv.BeginUpdate();
			lv.Items.Clear();
			for (int x = 0; x < member[index].Rows.Count; x++)
			{
				int tempZone = Convert.ToInt32(member[index].Rows[x][0]);
				int tempChannel = Convert.ToInt32(member[index].Rows[x][1]);
				ListViewItem item = new ListViewItem();
				item.Text = listZoneName[tempZone] + "-" + listChannelName[tempZone][tempChannel];
				lv.Items.Add(item);
			}
			lv.EndUpdate();
		}

		/// <summary>
		/// Lists every zone/channel pair not already in the scan list, zone by zone and then by
		/// channel, and returns the count.
		/// </summary>
		private int listViewScanListUsableMemberInit(ListView lv, List<DataTable> member, int index)
		{
			lv.BeginUpdate();
			lv.Items.Clear();
			int addCnt = 0;
			for (int x = 0; x < listZoneName.Count; x++)
			{
				for (int y = 0; y < listChannelName[x].Count; y++)
				{
					int z = 0;
					for (z = 0; z < member[index].Rows.Count; z++)
					{
						if (x == Convert.ToInt32(member[index].Rows[z][0]) && y == Convert.ToInt32(member[index].Rows[z][1]))
							break;
					}
					if (z == listScanListMember[index].Rows.Count)
					{
						ListViewItem item = new ListViewItem();
						item.Text = listZoneName[x] + "-" + listChannelName[x][y];
						lv.Items.Add(item);
						addCnt++;
					}
				}
			}
			lv.EndUpdate();
			return addCnt;
		}

		/// <summary>
		/// Inverse of toHighLightIndexFindID: it counts non-member "Group Call" contacts that come
		/// before `id` and returns that count when `id` is reached, whether or not `id` is a
		/// member. With usable 1,3,4 and members [2], id 4 returns 2. It returns -1 when no "Group
		/// Call" contact has that ID.
		/// </summary>
		private int findHighlightIndex(List<List<int>> member, int index, int id)
		{
			int idCnt = 0;
			for (int x = 0; x < dtLinkman.Rows.Count; x++)
			{
				if (dtLinkman.Rows[x][1].ToString() == "Group Call")
				{
					if (Convert.ToInt32(dtLinkman.Rows[x][2]) == id)
						return idCnt;
					int y = 0;
					for (y = 0;y < member[index].Count; y++)
					{
						if (Convert.ToInt32(dtLinkman.Rows[x][2]) == member[index][y])
							break;
					}
					if (y == member[index].Count)
						idCnt++;
				}
			}
			return -1;
		}

		/// <summary>
		/// Scan-list counterpart. It gives the usable-list position at which zone num1, channel
		/// num2 appears, counting the non-member pairs before it.
		/// </summary>
		private int findHighlightIndex(List<DataTable> member, int index, int num1, int num2)
		{
			int idCnt = 0;
			for (int x = 0; x < listZoneName.Count; x++)
			{
				for (int y = 0; y < listChannelName[x].Count; y++)
				{
					int z = 0;
					if (x == num1 && y == num2)
						return idCnt;
					for (z = 0; z < member[index].Rows.Count; z++)
					{
						if (x == Convert.ToInt32(member[index].Rows[z][0]) && y == Convert.ToInt32(member[index].Rows[z][1]))
							break;
					}
					if (z == listScanListMember[index].Rows.Count)
						idCnt++;
				}
			}
			return -1;
		}

		/// <summary>
		/// Joins every column of row `index` with commas and no quoting. For example, ("Call
		/// 1","Group Call","1") becomes "Call 1,Group Call,1". The table needs at least one column.
		/// </summary>
		private string fileDataFormat(DataTable dt, int index)
		{
			string text = "";
			for (int x = 0; x < dt.Columns.Count - 1; x++)
			{
				text += dt.Rows[index][x].ToString();
				text += ",";
			}
			text += dt.Rows[index][dt.Columns.Count - 1];
			return text;
		}

		/// <summary>
		/// Same as the comma version, with a caller-chosen separator.
		/// </summary>
		private string fileDataFormat(DataTable dt, int index, string split)
		{
			string text = "";
			for (int x = 0; x < dt.Columns.Count - 1; x++)
			{
				text += dt.Rows[index][x].ToString();
				text += split;
			}
			text += dt.Rows[index][dt.Columns.Count - 1];
			return text;
		}

		/// <summary>
		/// An empty list yields the literal "null" rather than an empty string. [5,8] yields "5,8".
		/// </summary>
		private string fileDataFormat(List<string> list)
		{
			string text = "";
			if (list.Count == 0)
				return "null";
			for (int x = 0; x < list.Count - 1; x++)
			{
				text += list[x];
				text += ",";
			}
			text += list[list.Count - 1];
			return text;
		}

		/// <summary>
		/// Integer version with the same "null" rule for an empty list.
		/// </summary>
		private string fileDataFormat(List<int> list)
		{
			string text = "";
			if (list.Count == 0)
				return "null";
			for (int x = 0; x < list.Count - 1; x++)
			{
				text += list[x];
				text += ",";
			}
			text += list[list.Count - 1];
			return text;
		}

		/// <summary>
		/// The order matters here. The zone's channel table must exist and hold a row before
		/// listChannelInfoInit(0, 0) fills it.
		/// </summary>
		private void defaultInit()
		{
			dtDeviceInfoInit();
			dtBaseConfigInfoInit();

			listZoneName.Clear();
			listZoneName.Add("Zone 1");
			zoneNum = 1;

			listChannelName.Clear();
			List<string> channelNameTemp = new List<string>();
			listChannelName.Add(channelNameTemp);
			// The inner list was already added to listChannelName by reference, so adding to it
			// here still updates zone 0.
			channelNameTemp.Add("Channel 1");
			channelNum[0] = 1;
			// Zones after the first are marked as having no channels.
			for (int x = 1; x < ZONE_SIZE_MAX; x++)
				channelNum[x] = 0;

			listChannelInfo.Clear();
			listChannelInfoDataTableAdd();
			DataRow listChannelInfoRowTemp = listChannelInfo[0].NewRow();
			listChannelInfo[0].Rows.Add(listChannelInfoRowTemp);
			listChannelInfoInit(0, 0);

			dtLinkman.Rows.Clear();
			dtLinkman.Rows.Add("Call 1", "Group Call", "1");
			listRxGroupListName.Clear();
			listRxGroupListName.Add("RxGrpList 1");
			listRxGroupListMember.Clear();
			List<int> rxGroupListMapTemp = new List<int>();
			// RX group list 1 starts with contact 1's ID, read back from the new row as an int.
			rxGroupListMapTemp.Add(Convert.ToInt32(dtLinkman.Rows[0][2]));
			listRxGroupListMember.Add(rxGroupListMapTemp);

			dt_SMS.Rows.Clear();
			listScanListName.Clear();
			listScanListName.Add("ScanList 1");
			listScanListMember.Clear();
			listScanListMemberDataTableAdd();
		}

		private void display()
		{
			// Feature flags are applied before any data is loaded.
			PublicConfigToolStripMenuItem.Visible = PublicConfig_ToolStripMenu_Visible;
			toolStripButton_PublicConfig.Visible = PublicConfig_ToolStripButton_Visible;

			comboBox_PF1_ShortPress.Enabled = PF1_ShortPressEnable;
			comboBox_PF1_LongPress.Enabled = PF1_LongPressEnable;
			comboBox_PF2_ShortPress.Enabled = PF2_ShortPressEnable;
			comboBox_PF2_LongPress.Enabled = PF2_LongPressEnable;
			comboBox_P1_ShortPress.Enabled = P1_ShortPressEnable;
			comboBox_P1_LongPress.Enabled = P1_LongPressEnable;
			comboBox_P2_ShortPress.Enabled = P2_ShortPressEnable;
			comboBox_P2_LongPress.Enabled = P2_LongPressEnable;
			// DropDown lets the user type a tone value that is not in the list; DropDownList
			// limits the choice to listed items.
			if (NonstandardSubFreqEnable)
			{
				comboBox_Rx_CTCSS.DropDownStyle = ComboBoxStyle.DropDown;
				comboBox_Rx_DCS.DropDownStyle = ComboBoxStyle.DropDown;
				comboBox_Tx_CTCSS.DropDownStyle = ComboBoxStyle.DropDown;
				comboBox_Tx_DCS.DropDownStyle = ComboBoxStyle.DropDown;
			}
			else
			{
				comboBox_Rx_CTCSS.DropDownStyle = ComboBoxStyle.DropDownList;
				comboBox_Rx_DCS.DropDownStyle = ComboBoxStyle.DropDownList;
				comboBox_Tx_CTCSS.DropDownStyle = ComboBoxStyle.DropDownList;
				comboBox_Tx_DCS.DropDownStyle = ComboBoxStyle.DropDownList;
			}
			
			treeView1.Nodes[0].Text = Convert.ToString(dtDeviceInfo.Rows[0]["DeviceType"]);
			getDeviceInfo();

			// The grid and the TxLinkman combo are rebuilt together. "None" sits at combo index 0,
			// so contact row x is item x+1, and getListChannelInfo range-checks TxLinkman against
			// this item count.
			dataGridView1.Rows.Clear();
			comboBox_TxLinkman.Items.Clear();
			comboBox_TxLinkman.Items.Add("None");
			comboBox_TxLinkman.SelectedIndex = 0;
			for (int x = 0; x < dtLinkman.Rows.Count; x++)
			{
				dataGridView1.Rows.Add(dtLinkman.Rows[x][0], dtLinkman.Rows[x][1], dtLinkman.Rows[x][2]);
				comboBox_TxLinkman.Items.Add(dtLinkman.Rows[x][0]);
			}

			dataGridView2.Rows.Clear();
			for (int x = 0; x < dt_SMS.Rows.Count; x++)
				dataGridView2.Rows.Add(dt_SMS.Rows[x][0]);

			// The RX group tree node is found by its text, "Digit Info" then "RX Group". The
			// RxGroupList combo is also rebuilt only inside this branch, with "None" at 0 so list
			// x is item x+1.
			foreach (TreeNode node in treeView1.Nodes)
			{
				foreach (TreeNode node1 in node.Nodes)
				{
					if (node1.Text == "Digit Info")
					{
						foreach (TreeNode node2 in node1.Nodes)
						{
							if (node2.Text == "RX Group")
							{
								node2.Nodes.Clear();
								comboBox_RxGroupList.Items.Clear();
								comboBox_RxGroupList.Items.Add("None");
								comboBox_RxGroupList.SelectedIndex = 0;
								for (int x = 0; x < listRxGroupListName.Count; x++)
								{
									TreeNode nodeTemp = new TreeNode(listRxGroupListName[x]);
									node2.Nodes.Add(nodeTemp);
									comboBox_RxGroupList.Items.Add(listRxGroupListName[x]);
								}
							}
						}
					}
				}
			}
			// Selection state is reset before listViewRxGroupListInit, which reads
			// currentRxGroupList.
			currentRxGroupList = 0;
			listView_RxGroupListUsableMemberSelectedIndex = 0;
			listView_RxGroupListMemberSelectedIndex = 0;
			// Needs at least one RX group list; defaultInit adds one.
			textBox_RxGroupListName.Text = listRxGroupListName[currentRxGroupList];
			listViewRxGroupListInit();
			getBaseconfigInfo();

			// The channel tree is rebuilt under the node titled "Channel Info", with one child per
			// zone and one grandchild per channel.
			foreach (TreeNode node in treeView1.Nodes)
			{
				foreach (TreeNode node1 in node.Nodes)
				{
					if (node1.Text == "Channel Info")
					{ 
						node1.Nodes.Clear();
						for (int x = 0; x < listZoneName.Count; x++)
						{
							TreeNode nodeTemp = new TreeNode(listZoneName[x]);
							node1.Nodes.Add(nodeTemp);
							for (int y = 0; y < listChannelName[x].Count; y++)
							{
								TreeNode nodeTemp1 = new TreeNode(listChannelName[x][y]);
								nodeTemp.Nodes.Add(nodeTemp1);
							}
						}
					}
				}
			}
			currentZone = 0;
			currentChannel = 0;
			textBox_ZoneName.Text = listZoneName[currentZone];
			textBox_ChannelName.Text = listChannelName[currentZone][currentChannel];
			// This must run after the TxLinkman and RxGroupList combos are refilled. Its range
			// checks use their Items.Count, and smaller lists would reset the stored indices to 0.
			getListChannelInfo(currentZone, currentChannel);
			// Scan list members show zone and channel names, so their views come after those.
			currentScanList = 0;
			listView_ScanListUsableMemberSelectedIndex = 0;
			listView_ScanListMemberSelectedIndex = 0;
			textBox_ScanListName.Text = listScanListName[currentScanList];
			listViewScanListInit();
		}
	}
}
