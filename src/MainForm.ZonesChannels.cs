/*
 * Keeps a zone and channel tree in treeView1 in step with several per-zone stores: zone names in
 * listZoneName, channel names in listChannelName, one DataTable per zone in listChannelInfo with
 * one row per channel, and per-zone counts in channelNum. Add and delete change tree nodes and
 * list entries at the same index, so a node's Index is the key into every store. Deletes also drop
 * or renumber scan-list member rows, which hold a zone index in column 0 and a channel index in
 * column 1. Navigation and edits move the shared currentZone/currentChannel cursor, refresh the
 * name boxes and call getListChannelInfo. The text-box handlers cap names by GBK byte count,
 * filter frequency keys, and write checked values back into the current channel row when focus
 * leaves.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace ClientProgrammingSoftwave
{
    public partial class MainForm : Form
    {
        /* *** ZoneAdd() *** */
        private void zoneAdd()
        {
            // Searches the children of every root for the node titled "Channel Info" and adds the
            // zone under the first one found; if no such node exists, nothing changes.
            foreach (TreeNode tn in treeView1.Nodes)
            {
                foreach (TreeNode tn1 in tn.Nodes)
                {
                    if (tn1.Text == "Channel Info")
                    {
                        // The zone count is capped at ZONE_SIZE; at the cap the call returns
                        // before it touches the tree or any list.
                        if (zoneNum < ZONE_SIZE)
                            zoneNum++;
                        else
                            return;

                        string tnName = "";

                        // Picks the lowest "Zone i" name not already used, e.g. with "Zone 1" and
                        // "Zone 3" present it yields "Zone 2". While zoneNum matches the list
                        // count, fewer than ZONE_SIZE names exist at this point, so one of the
                        // ZONE_SIZE candidates is free.
                        for (int i = 1; i <= ZONE_SIZE; i++)
                        {
                            tnName = "Zone " + i.ToString();
                            if (false == stringCompare(listZoneName, tnName))
                                break;
                        }

                        TreeNode tn11 = new TreeNode(tnName);
                        tn1.Nodes.Add(tn11);
                        textBox_ZoneName.Text = tn11.Text;
                        listZoneName.Add(tn11.Text);
                        // The new node is appended last, so its Index equals the position just
                        // added to listZoneName, which keeps tree and list indexes aligned.
                        currentZone = tn11.Index;

                        // This runs before listChannelInfo[currentZone] is indexed below, so the
                        // new zone's table has to exist by then.
                        listChannelInfoDataTableAdd();

                        // Every new zone starts with exactly one channel, named "Channel 1".
                        channelNum[currentZone] = 1;
                        TreeNode tn111 = new TreeNode("Channel " + channelNum[currentZone].ToString());
                        tn11.Nodes.Add(tn111);
                        textBox_ChannelName.Text = tn111.Text;
                        // The list is stored in listChannelName before it gets its first name; it
                        // is the same object, so the Add that follows shows up in the stored entry
                        // too.
                        List<string> tChannelList = new List<string>();
                        listChannelName.Add(tChannelList);
                        tChannelList.Add(tn111.Text);
                        currentChannel = tn111.Index;

                        // The empty row must be in the table before listChannelInfoInit fills it
                        // for this zone and channel; getListChannelInfo then loads that row into
                        // the form.
                        DataRow temp = listChannelInfo[currentZone].NewRow();
                        listChannelInfo[currentZone].Rows.Add(temp);
                        listChannelInfoInit(currentZone, currentChannel);
                        getListChannelInfo(currentZone, currentChannel);

                        treeView1.ExpandAll();

                        // Stops after the first "Channel Info" node, so at most one zone is added
                        // per call.
                        return;
                    }
                }
            }
        }

        /* *** ZoneDelete() *** */
        private void zoneDelete()
        {
            // Finds the zone node whose text equals the zone name box; renames through the zone
            // box are refused when the name is already taken, so normally only one node matches.
            foreach (TreeNode tn in treeView1.Nodes)
            {
                foreach (TreeNode tn1 in tn.Nodes)
                {
                    if (tn1.Text == "Channel Info")
                    {
                        foreach (TreeNode tn11 in tn1.Nodes)
                        {
                            if (tn11.Text == textBox_ZoneName.Text)
                            {
                                // The last remaining zone is never deleted; with one zone left,
                                // the call returns with nothing changed.
                                if (zoneNum > 1)
                                    zoneNum--;
                                else
                                    return;

                                // The stores are cut at the node's Index while the node is still
                                // in the tree, so that Index still names the zone being deleted.
                                listZoneName.RemoveAt(tn11.Index);
                                listChannelName.RemoveAt(tn11.Index);

                                listChannelInfo.RemoveAt(tn11.Index);
                                // Shifts the later channel counts down one slot and clears the
                                // freed last slot, e.g. deleting index 1 from counts 3,5,2,0 gives
                                // 3,2,0,0.
                                for (int i = tn11.Index; i < (ZONE_SIZE - 1); i++)
                                {
                                    channelNum[i] = channelNum[i + 1];
                                }
                                channelNum[ZONE_SIZE - 1] = 0;
                                // The cursor stays on the same index, which now holds the next
                                // zone. If the deleted zone was the last one, the index equals the
                                // new zoneNum and steps back, e.g. deleting index 2 of three zones
                                // leaves zoneNum 2 and moves the cursor to 1.
                                currentZone = tn11.Index;

                                if (currentZone == zoneNum)
                                    currentZone -= 1;
                                // Channel 0 exists in every zone, because deletes never remove a
                                // zone's last channel.
                                currentChannel = 0;

                                textBox_ZoneName.Text = listZoneName[currentZone];
                                textBox_ChannelName.Text = listChannelName[currentZone][currentChannel];
                                getListChannelInfo(currentZone, currentChannel);

                                // Drops every scan-list member that points at the deleted zone; j
                                // only advances when no row was removed, because RemoveAt shifts
                                // the next row into slot j.
                                for (int i = 0; i < listScanListMember.Count; i++)
                                {
                                    for (int j = 0; j < listScanListMember[i].Rows.Count; )
                                    {
                                        if (Convert.ToInt32(listScanListMember[i].Rows[j][0]) == tn11.Index)
                                            listScanListMember[i].Rows.RemoveAt(j);
                                        else
                                            j++;
                                    }
                                }
                                // Zone indexes above the deleted one move down by one to follow
                                // the shifted stores, e.g. a member of zone 3 becomes zone 2 after
                                // zone 1 is deleted.
                                for (int i = 0; i < listScanListMember.Count; i++)
                                {
                                    for (int j = 0; j < listScanListMember[i].Rows.Count; j++)
                                    {
                                        if (Convert.ToInt32(listScanListMember[i].Rows[j][0]) > tn11.Index)
                                            listScanListMember[i].Rows[j][0] = Convert.ToInt32(listScanListMember[i].Rows[j][0]) - 1;
                                    }
                                }
                                // Returns right after the change, so the foreach loops never go on
                                // over the node collection just modified.
                                // The node goes last: under Mono a removed node no longer reports its old Index.
                                tn1.Nodes.RemoveAt(tn11.Index);
                                return;
                            }
                        }
                    }
                }
            }
        }
        /* *** ZonePosition() *** */
        private void zonePosition(positionSet p)
        {
            // First and Last jump to an end; Up and Down move one step and return at either end
            // without refreshing anything. Any other value falls through to a plain refresh of the
            // current position.
            switch (p)
            {
                case positionSet.First:
                    currentZone = 0;
                    currentChannel = 0;
                    break;
                case positionSet.Up:
                    if (currentZone > 0)
                        currentZone--;
                    else
                        return;
                    // Any move to another zone also resets the channel to the first one.
                    currentChannel = 0;
                    break;
                case positionSet.Down:
                    if (currentZone < listZoneName.Count - 1)
                        currentZone++;
                    else
                        return;
                    currentChannel = 0;
                    break;
                case positionSet.Last:
                    currentZone = listZoneName.Count - 1;
                    currentChannel = 0;
                    break;
                default:
                    break;
            }

            // Shows the names and data of the new position; these lookups need an entry in
            // listChannelName and listChannelInfo for every zone in listZoneName.
            textBox_ZoneName.Text = listZoneName[currentZone];
            textBox_ChannelName.Text = listChannelName[currentZone][currentChannel];
            getListChannelInfo(currentZone, currentChannel);
        }
        /* *** CHANNEL *** */
        /* *** ChannelAdd() *** */
        private void channelAdd()
        {
            // Finds the zone by the name in the zone box and takes currentZone from that node's
            // Index, so the zone box decides where the channel goes.
            foreach (TreeNode tn in treeView1.Nodes)
            {
                foreach (TreeNode tn1 in tn.Nodes)
                {
                    if (tn1.Text == "Channel Info")
                    {
                        foreach (TreeNode tn11 in tn1.Nodes)
                        {
                            if (tn11.Text == textBox_ZoneName.Text)
                            {
                                currentZone = tn11.Index;
                                // A zone holds at most CHANNEL_SIZE channels; at the cap nothing
                                // is added.
                                if (channelNum[currentZone] < CHANNEL_SIZE)
                                    channelNum[currentZone]++;
                                else
                                    return;

                                string tnName = "";

                                // Uses the same naming rule as zones, but only within this zone:
                                // the lowest free "Channel i" is taken. E.g. after "Channel 2" is
                                // deleted from three channels, the new one is named "Channel 2"
                                // but is still appended at the end.
                                for (int i = 1; i <= CHANNEL_SIZE; i++)
                                {
                                    tnName = "Channel " + i.ToString();
                                    if (false == stringCompare(listChannelName[currentZone], tnName))
                                        break;
                                }

                                TreeNode tn111 = new TreeNode(tnName);
                                tn11.Nodes.Add(tn111);
                                textBox_ChannelName.Text = tn111.Text;
                                listChannelName[currentZone].Add(tn111.Text);
                                // The node is appended last, so its Index matches the name just
                                // added and the row added next.
                                currentChannel = tn111.Index;

                                // The row is added before listChannelInfoInit and
                                // getListChannelInfo run, in the same order as in zone creation.
                                DataRow temp = listChannelInfo[currentZone].NewRow();
                                listChannelInfo[currentZone].Rows.Add(temp);

                                listChannelInfoInit(currentZone, currentChannel);
                                getListChannelInfo(currentZone, currentChannel);

                                return;
                            }
                        }
                    }
                }
            }
        }

        /* *** ChannelDelete() *** */
        private void channelDelete()
        {
            // Both boxes must match: the zone box picks the zone node and the channel box picks
            // the channel within it.
            foreach (TreeNode tn in treeView1.Nodes)
            {
                foreach (TreeNode tn1 in tn.Nodes)
                {
                    if (tn1.Text == "Channel Info")
                    {
                        foreach (TreeNode tn11 in tn1.Nodes)
                        {
                            if (tn11.Text == textBox_ZoneName.Text)
                            {
                                currentZone = tn11.Index;
                                foreach (TreeNode tn111 in tn11.Nodes)
                                {
                                    if (tn111.Text == textBox_ChannelName.Text)
                                    {
                                        // A zone's last channel cannot be deleted; the call then
                                        // returns with nothing changed.
                                        if (channelNum[currentZone] > 1)
                                            channelNum[currentZone]--;
                                        else
                                            return;

                                        // Name and row are removed at the node's Index while the
                                        // node is still attached, so that Index still names the
                                        // deleted channel.
                                        listChannelName[currentZone].RemoveAt(tn111.Index);
                                        listChannelInfo[currentZone].Rows.RemoveAt(tn111.Index);

                                        // The cursor keeps the deleted index, which now holds the
                                        // next channel. It steps back only when the deleted
                                        // channel was last, e.g. deleting index 3 of four channels
                                        // leaves a count of 3 and a cursor of 2.
                                        currentChannel = tn111.Index;

                                        if (currentChannel == channelNum[currentZone])
                                            currentChannel -= 1;

                                        textBox_ChannelName.Text = listChannelName[currentZone][currentChannel];

                                        getListChannelInfo(currentZone, currentChannel);

                                        // Removes scan-list members that match both the current
                                        // zone and the deleted channel index; members of other
                                        // zones are left alone. j only advances when the row at j
                                        // stays.
                                        for (int i = 0; i < listScanListMember.Count; i++)
                                        {
                                            for (int j = 0; j < listScanListMember[i].Rows.Count; )
                                            {
                                                if (Convert.ToInt32(listScanListMember[i].Rows[j][0]) == currentZone)
                                                {
                                                    int channelIndex = Convert.ToInt32(listScanListMember[i].Rows[j][1]);
                                                    if (channelIndex == tn111.Index)
                                                        listScanListMember[i].Rows.RemoveAt(j);
                                                    else
                                                       j++; 
                                                } 
                                                else
                                                    j++;
                                            }
                                        }
                                        // Later channels of the same zone shift down by one, e.g.
                                        // zone 0 channel 4 becomes channel 3 after channel 2 of
                                        // zone 0 is deleted; other zones keep their channel
                                        // numbers.
                                        for (int i = 0; i < listScanListMember.Count; i++)
                                        {
                                            for (int j = 0; j < listScanListMember[i].Rows.Count; j++)
                                            {
                                                if (Convert.ToInt32(listScanListMember[i].Rows[j][0]) == currentZone)
                                                {
                                                    int channelIndex = Convert.ToInt32(listScanListMember[i].Rows[j][1]);
                                                    if (channelIndex > tn111.Index)
                                                        listScanListMember[i].Rows[j][1] = channelIndex - 1;
                                                }
                                            }
                                        }
                                        // The node goes last: under Mono a removed node no longer reports its old Index.
                                        tn11.Nodes.RemoveAt(tn111.Index);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /* *** ChannelPosition() *** */
        private void channelPosition(positionSet p)
        {
            // Moves only within the current zone; Up and Down return at the ends without
            // refreshing, and any other value just refreshes.
            switch (p)
            {
                case positionSet.First:
                    currentChannel = 0;
                    break;
                case positionSet.Up:
                    if (currentChannel > 0)
                        currentChannel--;
                    else
                        return;
                    break;
                case positionSet.Down:
                    if (currentChannel < listChannelName[currentZone].Count - 1)
                        currentChannel++;
                    else
                        return;
                    break;
                case positionSet.Last:
                    // Last is taken from the zone's name list, not from channelNum.
                    currentChannel = listChannelName[currentZone].Count - 1;
                    break;
                default:
                    break;
            }

            textBox_ChannelName.Text = listChannelName[currentZone][currentChannel];
            getListChannelInfo(currentZone, currentChannel);
        }

        /// <summary>
        /// Each button handler below only forwards to the matching position, add or delete routine
        /// above.
        /// </summary>
        private void button_ZoneFirst_Click(object sender, EventArgs e)
        {
            zonePosition(positionSet.First);
        }

        private void button_ZoneUp_Click(object sender, EventArgs e)
        {
            zonePosition(positionSet.Up);
        }

        private void button_ZoneDown_Click(object sender, EventArgs e)
        {
            zonePosition(positionSet.Down);
        }

        private void button_ZoneLast_Click(object sender, EventArgs e)
        {
            zonePosition(positionSet.Last);
        }

        private void button_ZoneAdd_Click(object sender, EventArgs e)
        {
            zoneAdd();
        }

        private void button_ZoneDelete_Click(object sender, EventArgs e)
        {
            zoneDelete();
        }

        private void button_ChannelFirst_Click(object sender, EventArgs e)
        {
            channelPosition(positionSet.First);
        }

        private void button_ChannelUp_Click(object sender, EventArgs e)
        {
            channelPosition(positionSet.Up);
        }

        private void button_ChannelDown_Click(object sender, EventArgs e)
        {
            channelPosition(positionSet.Down);
        }

        private void button_ChannelLast_Click(object sender, EventArgs e)
        {
            channelPosition(positionSet.Last);
        }

        private void button_ChannelAdd_Click(object sender, EventArgs e)
        {
            channelAdd();
        }

        private void button_ChannelDelete_Click(object sender, EventArgs e)
        {
            channelDelete();
        }

        private void textBox_ZoneName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Limits the zone name to INPUT_MAX_LENGTH_SIZE bytes in GBK, where a Chinese
            // character costs 2 bytes and ASCII costs 1. One byte short of the limit, a 2-byte key
            // is refused unless some text is selected to be replaced; a 1-byte key may still fill
            // the last byte.
            if (Encoding.GetEncoding("GBK").GetByteCount(textBox_ZoneName.Text) == INPUT_MAX_LENGTH_SIZE - 1)      //Text length = 15
            {
                if (Encoding.GetEncoding("GBK").GetByteCount(e.KeyChar.ToString()) == 2)    //Keychar length = 2
                {
                    if (Encoding.GetEncoding("GBK").GetByteCount(textBox_ZoneName.SelectedText) < 1)
                    {
                        e.Handled = true;
                    }
                }
            }
            else if (Encoding.GetEncoding("GBK").GetByteCount(textBox_ZoneName.Text) >= INPUT_MAX_LENGTH_SIZE)    //Text length >= 16
            {
                // At or past the limit, every key except backspace is refused unless the selection
                // it replaces is at least as many bytes as the key adds; e.g. a 2-byte key needs 2
                // selected bytes.
                if (e.KeyChar != 8)                                                         //Key is not backspace
                {
                    if (Encoding.GetEncoding("GBK").GetByteCount(e.KeyChar.ToString()) == 2)    //Keychar length = 2
                    {
                        if (Encoding.GetEncoding("GBK").GetByteCount(textBox_ZoneName.SelectedText) < 2)
                        {
                            e.Handled = true;
                        }
                    }
                    if (Encoding.GetEncoding("GBK").GetByteCount(e.KeyChar.ToString()) == 1)    //Keychar length = 1
                    {
                        if (Encoding.GetEncoding("GBK").GetByteCount(textBox_ZoneName.SelectedText) < 1)
                        {
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        private void textBox_ZoneName_Enter(object sender, EventArgs e)
        {
            // focusText is one field shared by the name boxes; it holds the value on entry so that
            // Leave can tell whether anything changed.
            focusText = textBox_ZoneName.Text;
        }

        private void textBox_ZoneName_Leave(object sender, EventArgs e)
        {
            // Unchanged text skips every check, so leaving the box without an edit never shows an
            // alert.
            if (focusText != textBox_ZoneName.Text)
            {
                // The key filter only acts on key presses, so the full byte length is checked
                // again here; a name over the limit is replaced by the stored one.
                if (Encoding.GetEncoding("GBK").GetByteCount(textBox_ZoneName.Text) > INPUT_MAX_LENGTH_SIZE)
                {
                    textBox_ZoneName.Text = listZoneName[currentZone];
                    MessageBox.Show("Input length out of range!", "Alert",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // Accepts only a name no zone already uses. The tree node is reached by fixed
                    // position, the third child of the first root, so the "Channel Info" node must
                    // sit there for the right node to be renamed.
                    if (stringCompare(listZoneName, textBox_ZoneName.Text) == false)
                    {
                        TreeNode tn = treeView1.Nodes[0];
                        TreeNode tn1 = tn.Nodes[2];
                        TreeNode tn11 = tn1.Nodes[currentZone];
                        tn11.Text = textBox_ZoneName.Text;
                        listZoneName[currentZone] = textBox_ZoneName.Text;
                    }
                    else
                    {
                        // On a duplicate, the box goes back to the stored name and the tree and
                        // lists stay as they were.
                        textBox_ZoneName.Text = listZoneName[currentZone];
                        MessageBox.Show("Name is already Exist!", "Alert",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        private void textBox_ChannelName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Applies the same GBK byte limit as the zone name box, here to the channel name.
            if (Encoding.GetEncoding("GBK").GetByteCount(textBox_ChannelName.Text) == INPUT_MAX_LENGTH_SIZE - 1)      //Text length = 15
            {
                if (Encoding.GetEncoding("GBK").GetByteCount(e.KeyChar.ToString()) == 2)    //Keychar length = 2
                {
                    if (Encoding.GetEncoding("GBK").GetByteCount(textBox_ChannelName.SelectedText) < 1)
                    {
                        e.Handled = true;
                    }
                }
            }
            else if (Encoding.GetEncoding("GBK").GetByteCount(textBox_ChannelName.Text) >= INPUT_MAX_LENGTH_SIZE)    //Text length >= 16
            {
                if (e.KeyChar != 8)                                                         //Key is not backspace
                {
                    if (Encoding.GetEncoding("GBK").GetByteCount(e.KeyChar.ToString()) == 2)    //Keychar length = 2
                    {
                        if (Encoding.GetEncoding("GBK").GetByteCount(textBox_ChannelName.SelectedText) < 2)
                        {
                            e.Handled = true;
                        }
                    }
                    if (Encoding.GetEncoding("GBK").GetByteCount(e.KeyChar.ToString()) == 1)    //Keychar length = 1
                    {
                        if (Encoding.GetEncoding("GBK").GetByteCount(textBox_ChannelName.SelectedText) < 1)
                        {
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        private void textBox_ChannelName_Enter(object sender, EventArgs e)
        {
            focusText = textBox_ChannelName.Text;
        }

        private void textBox_ChannelName_Leave(object sender, EventArgs e)
        {
            // Runs the same checks as the zone name Leave, but uniqueness is tested only among the
            // channels of the current zone, so two zones may share a channel name.
            if (focusText != textBox_ChannelName.Text)
            {
                if (Encoding.GetEncoding("GBK").GetByteCount(textBox_ChannelName.Text) > INPUT_MAX_LENGTH_SIZE)
                {
                    textBox_ChannelName.Text = listChannelName[currentZone][currentChannel];
                    MessageBox.Show("Input length out of range!", "Alert",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    if (stringCompare(listChannelName[currentZone], textBox_ChannelName.Text) == false)
                    {
                        // Follows the same fixed tree path as the zone rename, then takes the
                        // channel node at currentChannel.
                        TreeNode tn = treeView1.Nodes[0];
                        TreeNode tn1 = tn.Nodes[2];
                        TreeNode tn11 = tn1.Nodes[currentZone];
                        TreeNode tn111 = tn11.Nodes[currentChannel];
                        tn111.Text = textBox_ChannelName.Text;
                        listChannelName[currentZone][currentChannel] = textBox_ChannelName.Text;
                    }
                    else
                    {
                        textBox_ChannelName.Text = listChannelName[currentZone][currentChannel];
                        MessageBox.Show("Name is already Exist!", "Alert",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        private void textBox_RxFreq_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, backspace and '.' get through, and a second '.' is refused.
            if (!((char.IsNumber(e.KeyChar)) || (e.KeyChar == '\b') || (e.KeyChar == '.')))
            {
                e.Handled = true;
            }

            if ((e.KeyChar == '.') && (((TextBox)sender).Text.IndexOf('.') != -1))
            {
                e.Handled = true;
            }
            // Caps the box at 9 characters, such as "123.45678", unless the key replaces a
            // selection; backspace always passes.
            if (textBox_RxFreq.Text.Length >= 9 && e.KeyChar != 8)
            {
                if (textBox_RxFreq.SelectedText == "")
                {
                    e.Handled = true;
                }
            }
        }

        private void textBox_RxFreq_Leave(object sender, EventArgs e)
        {
            try
            {
                // Text that fails to parse, such as an empty box or a lone ".", lands in the
                // catch. Both parse failures and out-of-range values restore the stored row value
                // and return before anything is written.
                if (Convert.ToDouble(textBox_RxFreq.Text) < FREQ_MIN || Convert.ToDouble(textBox_RxFreq.Text) > FREQ_MAX)
                {
                    textBox_RxFreq.Text = listChannelInfo[currentZone].Rows[currentChannel]["RxFreq"].ToString();
                    MessageBox.Show("Out of Range!", "Warnning",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception)
            {
                textBox_RxFreq.Text = listChannelInfo[currentZone].Rows[currentChannel]["RxFreq"].ToString();
                MessageBox.Show("Input error!", "Warnning",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Snaps the value down to a step of 0.00005 for inputs with up to five decimals:
            // rounding to four places goes up only when the fifth digit is 5 or more, and then
            // 0.00005 is taken off. E.g. 123.45678 rounds to 123.4568, which is larger, giving
            // 123.45675; 123.45672 rounds to 123.4567 and is kept, shown as 123.45670.
            double data = Convert.ToDouble(textBox_RxFreq.Text);
			double data_modify = Math.Round(data, 4, MidpointRounding.AwayFromZero);
			if (data_modify > data)
				data_modify -= 0.00005;
			// The row stores the formatted five-decimal string, not the double.
			textBox_RxFreq.Text = string.Format("{0:F5}", data_modify);
            listChannelInfo[currentZone].Rows[currentChannel]["RxFreq"] = textBox_RxFreq.Text;
        }

        private void textBox_TxFreq_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Uses the same key filter as the receive frequency box: digits, backspace and a
            // single '.', with at most 9 characters unless a selection is replaced.
            if (!((char.IsNumber(e.KeyChar)) || (e.KeyChar == '\b') || (e.KeyChar == '.')))
            {
                e.Handled = true;
            }

            if ((e.KeyChar == '.') && (((TextBox)sender).Text.IndexOf('.') != -1))
            {
                e.Handled = true;
            }
            if (textBox_TxFreq.Text.Length >= 9 && e.KeyChar != 8)
            {
                if (textBox_TxFreq.SelectedText == "")
                {
                    e.Handled = true;
                }
            }
        }

        private void textBox_TxFreq_Leave(object sender, EventArgs e)
        {
            try
            {
                // Applies the same parse check, FREQ_MIN/FREQ_MAX range and 0.00005 snapping as
                // the receive frequency, writing to the TxFreq column instead.
                if (Convert.ToDouble(textBox_TxFreq.Text) < FREQ_MIN || Convert.ToDouble(textBox_TxFreq.Text) > FREQ_MAX)
                {
                    textBox_TxFreq.Text = listChannelInfo[currentZone].Rows[currentChannel]["TxFreq"].ToString();
                    MessageBox.Show("Out of Range!", "Warnning",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception)
            {
                textBox_TxFreq.Text = listChannelInfo[currentZone].Rows[currentChannel]["TxFreq"].ToString();
                MessageBox.Show("Input error!", "Warnning",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            double data = Convert.ToDouble(textBox_TxFreq.Text);
			double data_modify = Math.Round(data, 4, MidpointRounding.AwayFromZero);
			if (data_modify > data)
				data_modify -= 0.00005;
			textBox_TxFreq.Text = string.Format("{0:F5}", data_modify);
            listChannelInfo[currentZone].Rows[currentChannel]["TxFreq"] = textBox_TxFreq.Text;
        }

        private void comboBox_WorkMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 turns off the CC, TxLinkman, group-list, slot, encryption, TDMA and
            // same-frequency-repeat controls and turns on bandwidth and sub-audio selection. The
            // third transmit-limit entry is relabeled to suit each mode, so comboBox_TxLimit needs
            // at least three items.
            if (comboBox_WorkMode.SelectedIndex == 0)
            {
                comboBox_TxLimit.Items[2] = "Subaudio Match";
                comboBox_Rx_CC.Enabled = false;
                comboBox_Tx_CC.Enabled = false;
                comboBox_TxLinkman.Enabled = false;
                comboBox_RxGroupList.Enabled = false;
                comboBox_SlotSelect.Enabled = false;
                checkBox_VoiceEncryptEnable.Enabled = false;
                numericUpDown_VoiceEncrypt.Enabled = false;
                checkBox_TDMA.Enabled = false;
                checkBox_SameFreqRepeat.Enabled = false;

                comboBox_BandWidth.Enabled = true;
                comboBox_RxSubType.Enabled = true;
                // The sub-type index picks which tone box is editable: 0 neither, 1 CTCSS only, 2
                // or 3 DCS only; any other index leaves both boxes as they were.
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
                comboBox_TxSubType.Enabled = true;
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
            else if (comboBox_WorkMode.SelectedIndex == 1)
            {
                // Index 1 is the reverse: the digital controls are turned on and bandwidth and all
                // sub-audio boxes are turned off. The encryption value box follows its checkbox.
                comboBox_TxLimit.Items[2] = "CC Match";
                comboBox_Rx_CC.Enabled = true;
                comboBox_Tx_CC.Enabled = true;
                comboBox_TxLinkman.Enabled = true;
                comboBox_RxGroupList.Enabled = true;
                comboBox_SlotSelect.Enabled = true;
                checkBox_VoiceEncryptEnable.Enabled = true;
                numericUpDown_VoiceEncrypt.Enabled = checkBox_VoiceEncryptEnable.Checked;
                checkBox_TDMA.Enabled = true;
                checkBox_SameFreqRepeat.Enabled = true;

                comboBox_BandWidth.Enabled = false;
                comboBox_RxSubType.Enabled = false;
                comboBox_Rx_CTCSS.Enabled = false;
                comboBox_Rx_DCS.Enabled = false;
                comboBox_TxSubType.Enabled = false;
                comboBox_Tx_CTCSS.Enabled = false;
                comboBox_Tx_DCS.Enabled = false;

            }
            else
            {
                // Any other index, including -1 when nothing is selected, enables both sets of
                // controls, using the same sub-type rules as index 0.
                comboBox_TxLimit.Items[2] = "CC/Subaudio Match";
                comboBox_Rx_CC.Enabled = true;
                comboBox_Tx_CC.Enabled = true;
                comboBox_TxLinkman.Enabled = true;
                comboBox_RxGroupList.Enabled = true;
                comboBox_SlotSelect.Enabled = true;
                checkBox_VoiceEncryptEnable.Enabled = true;
                numericUpDown_VoiceEncrypt.Enabled = checkBox_VoiceEncryptEnable.Checked;
                checkBox_TDMA.Enabled = true;
                checkBox_SameFreqRepeat.Enabled = true;

                comboBox_BandWidth.Enabled = true;
                comboBox_RxSubType.Enabled = true;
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
                comboBox_TxSubType.Enabled = true;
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
        }

        private void comboBox_WorkMode_Leave(object sender, EventArgs e)
        {
            // The selected mode reaches the channel row only here, when the box loses focus; the
            // SelectedIndexChanged handler only changes which controls are enabled.
            listChannelInfo[currentZone].Rows[currentChannel]["WorkMode"] = comboBox_WorkMode.SelectedIndex;
        }
    }
}
