/*
 * Event handlers for the contacts grid (dataGridView1, kept in step with dtLinkman), the message
 * grid (dataGridView2, kept in step with dt_SMS), and the settings controls that write into row 0
 * of dtBaseConfigInfo. Each grid's EditingControlShowing stores the active editor in the shared
 * fields textBoxControl or comboBoxControl and sets cellEditingFlag. The KeyPress handlers then
 * limit typing, with text length counted in GBK bytes. The CellLeave or CellEndEdit handler that
 * runs first clears the flag, checks the edit and either commits it to the backing table or rolls
 * it back with an alert. Contact names must be unique, and each ID must be unique for its call
 * type. "All Call" has a single reserved ID, and changing a group contact's ID also updates
 * listRxGroupListMember.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ClientProgrammingSoftwave
{
    public partial class MainForm : Form
    {
        //DataGridView 编辑控件显示事件
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid's text and combo editing controls derive from TextBox and ComboBox, so the
            // base type's name tells the two apart.
            if (e.Control.GetType().BaseType.Name == "TextBox")
            {
                // textBoxControl is shared by both grids and the leave handlers. It keeps the last
                // editor shown, even after editing ends.
                textBoxControl = (TextBox)e.Control;
                // The grid can reuse its editing control. Unsubscribing before subscribing keeps a
                // single KeyPress handler, so each key is not checked twice.
                e.Control.KeyPress -= dataGridView1_CellKeyPress;
                e.Control.KeyPress += dataGridView1_CellKeyPress;
            }

            if (e.Control.GetType().BaseType.Name == "ComboBox")
            {
                comboBoxControl = (ComboBox)e.Control;
            }
            // Set for any kind of editor. The leave and end-edit handlers only act while this flag
            // is true.
            cellEditingFlag = true;
        }
        private void dataGridView1_CellKeyPress(object sender, KeyPressEventArgs e)
        {
            // The column picks the rule: 0 is the name, counted in GBK bytes; 1 (type) is not
            // filtered; 2 is the numeric ID.
            switch (dataGridView1.CurrentCell.ColumnIndex)
            {
                case 0:
                    // With one byte left (LINKMAN_NAME - 1 used), a 1-byte character still fits. A
                    // 2-byte GBK character, such as a Chinese character, is refused unless some
                    // text is selected for it to replace.
                    if (Encoding.GetEncoding("GBK").GetByteCount(textBoxControl.Text) == LINKMAN_NAME - 1)
                    {
                        // Any selection of one byte or more lets the 2-byte key through. Replacing
                        // one byte with two stays within LINKMAN_NAME.
                        if ((Encoding.GetEncoding("GBK").GetByteCount(e.KeyChar.ToString()) == 2) && (Encoding.GetEncoding("GBK").GetByteCount(textBoxControl.SelectedText) < 1))
                        {
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        // At or over the limit a key is taken only when it replaces a selection at
                        // least as wide, in bytes, as the new character. Backspace is always
                        // let through.
                        if (Encoding.GetEncoding("GBK").GetByteCount(textBoxControl.Text) >= LINKMAN_NAME)
                        {
                            // Backspace is the only key that is never blocked at the limit.
                            if (e.KeyChar != '\b')
                            {
                                // Example: with the text full and one ASCII letter selected (1
                                // byte), typing a Chinese character (2 bytes) is refused because
                                // the total would rise by one.
                                if ((Encoding.GetEncoding("GBK").GetByteCount(e.KeyChar.ToString()) == 2) && (Encoding.GetEncoding("GBK").GetByteCount(textBoxControl.SelectedText) < 2))
                                {
                                    e.Handled = true;
                                }
                                // A 1-byte key at the limit needs at least one selected byte to
                                // overwrite.
                                if ((Encoding.GetEncoding("GBK").GetByteCount(e.KeyChar.ToString()) == 1) && (Encoding.GetEncoding("GBK").GetByteCount(textBoxControl.SelectedText) < 1))
                                {
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                    break;
                case 1:
                    // The type column uses a combo box, so no key filter applies.
                    break;
                case 2:
                    // Only digits and backspace pass. Char.IsNumber accepts any Unicode digit, so
                    // the final check is the Convert.ToInt32 parse on leave.
                    if (!Char.IsNumber(e.KeyChar) && e.KeyChar != '\b')
                    {
                        e.Handled = true;
                    }

                    // Eight characters is the cap unless a selection is being typed over. The
                    // value range itself is checked on leave.
                    if (textBoxControl.Text.Length >= 8 && e.KeyChar != '\b')
                    {
                        if (textBoxControl.SelectedText == "")
                        {
                            e.Handled = true;
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        //离开单元格
        private void dataGridView1_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // j counts the free-ID search and i keeps its result. The same pair is reused by the
            // group-list update in column 2.
            int i, j;
            {
                // Both this handler and CellEndEdit can fire for one edit. Clearing the flag here
                // makes the second call return at once.
                if (cellEditingFlag == false) return;
                cellEditingFlag = false;
                switch (e.ColumnIndex)
                {
                    case 0:
                        // No text editor has been shown yet, so there is no typed text to check.
                        if (textBoxControl == null) break;

                        // KeyPress does not catch pasted text, so the byte length is checked again
                        // here.
                        if (Encoding.GetEncoding("GBK").GetByteCount(textBoxControl.Text) > LINKMAN_NAME)
                        {
                            // Rollback restores the editor from the grid cell's value. CellEndEdit
                            // restores from dtLinkman and rewrites the cell as well.
                            textBoxControl.Text = Convert.ToString(dataGridView1.CurrentCell.Value);
                            MessageBox.Show("Input length out of range!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            break;
                        }

                        // An unchanged name skips the duplicate check and the write.
                        if (textBoxControl.Text != Convert.ToString(dtLinkman.Rows[e.RowIndex][e.ColumnIndex]))
                        {
                            // stringCompare returning true is taken as the name already existing
                            // in column 0 of dtLinkman.
                            if (stringCompare(dtLinkman, 0, textBoxControl.Text) == false)
                            {
                                dtLinkman.Rows[e.RowIndex][e.ColumnIndex] = textBoxControl.Text;
                                // Transmit-contact combo items sit one place after their grid
                                // rows, so grid row 0 maps to item 1.
                                comboBox_TxLinkman.Items[e.RowIndex+1] = dtLinkman.Rows[e.RowIndex][e.ColumnIndex];
                            }
                            else
                            {
                                textBoxControl.Text = Convert.ToString(dtLinkman.Rows[e.RowIndex][e.ColumnIndex]);
                                MessageBox.Show("Name is already Exist!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        break;
                    case 1:
                        if (comboBoxControl == null) break;
                        //输入类型匹配正确
                        if (comboBoxControl.Text != Convert.ToString(dtLinkman.Rows[e.RowIndex][e.ColumnIndex]))
                        {
                            // Choosing "All Call" pins the ID to 16777215. This value is above the
                            // 1–16776415 range allowed for typed IDs, so it cannot be entered by
                            // hand.
                            if (comboBoxControl.Text == "All Call")
                            {
                                // Finding 16777215 already present for "All Call" means another
                                // row holds it, and the change is refused.
                                if (ID_Compare(dtLinkman, comboBoxControl.Text, 16777215) == true)
                                {
                                    comboBoxControl.Text = Convert.ToString(dtLinkman.Rows[e.RowIndex][e.ColumnIndex]);
                                    MessageBox.Show("Can select one Only\"All Call\"!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                else
                                {
                                    dataGridView1.Rows[e.RowIndex].Cells[2].Value = "16777215";
                                    // The ID cell is locked so the reserved value can't be edited
                                    // while the type stays "All Call".
                                    dataGridView1.Rows[e.RowIndex].Cells[2].ReadOnly = true;

                                    dtLinkman.Rows[e.RowIndex][e.ColumnIndex] = comboBoxControl.Text;
                                    // Type and ID are written together, so dtLinkman never holds
                                    // "All Call" with an ordinary ID.
                                    dtLinkman.Rows[e.RowIndex][2] = dataGridView1.Rows[e.RowIndex].Cells[2].Value;
                                }
                            }
                            else if (Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells[2].Value) == 16777215)
                            {
                                // Leaving "All Call" needs a new ID. The loop takes the first j
                                // from 1 up that ID_Compare reports free for the new type.
                                // Example: if 1 and 2 are in use, i ends as 3. If every ID up to
                                // LINKMAN_SIZE is taken, i ends as LINKMAN_SIZE.
                                for (i = 1, j = 1; j <= LINKMAN_SIZE; j++)
                                {
                                    i = j;
                                    if (ID_Compare(dtLinkman, comboBoxControl.Text, i) == false) break;
                                }
                                dataGridView1.Rows[e.RowIndex].Cells[2].Value = i.ToString();

                                // The reserved ID is gone, so the ID cell is editable again.
                                dataGridView1.Rows[e.RowIndex].Cells[2].ReadOnly = false;

                                dtLinkman.Rows[e.RowIndex][e.ColumnIndex] = comboBoxControl.Text;
                                dtLinkman.Rows[e.RowIndex][2] = dataGridView1.Rows[e.RowIndex].Cells[2].Value;

                            }
                            else
                            {
                                // ID类型变动查询ID是否重复
                                if (ID_Compare(dtLinkman, comboBoxControl.Text, Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells[2].Value)) == false)
                                {
                                    // The current ID does not clash under the new type, so only
                                    // the type changes and the ID stays.
                                    dtLinkman.Rows[e.RowIndex][e.ColumnIndex] = comboBoxControl.Text;
                                }
                                else
                                {
                                    // The same first-free search as above. The row gets a new ID,
                                    // and the user is told why it changed.
                                    for (i = 1, j = 1; j <= LINKMAN_SIZE; j++)
                                    {
                                        i = j;
                                        if (ID_Compare(dtLinkman, comboBoxControl.Text, i) == false) break;
                                    }
                                    dataGridView1.Rows[e.RowIndex].Cells[2].Value = i.ToString();

                                    dtLinkman.Rows[e.RowIndex][e.ColumnIndex] = comboBoxControl.Text;
                                    dtLinkman.Rows[e.RowIndex][2] = dataGridView1.Rows[e.RowIndex].Cells[2].Value;

                                    MessageBox.Show("ID already Exist!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                        }
                        break;
                    case 2:
                        // The ID is validated from the editor's text, so the editor must have been
                        // shown.
                        if (textBoxControl == null) break;

                        int ID;
                        try
                        {
                            // Non-numeric or overflowing text throws here and is sent to the catch
                            // below, where it gets the same message as an out-of-range number.
                            ID = Convert.ToInt32(textBoxControl.Text);
                            // Example: "0" or "16776416" is rejected, and the cell goes back to
                            // its previous value.
                            if ((ID < 1) || (ID > 16776415))
                            {
                                textBoxControl.Text = Convert.ToString(dataGridView1.CurrentCell.Value);
                                MessageBox.Show("Please input integer between 1~16776415！", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                break;
                            }
                        }
                        catch (Exception)
                        {
                            textBoxControl.Text = Convert.ToString(dataGridView1.CurrentCell.Value);
                            MessageBox.Show("Please input integer between 1~16776415！", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            break;
                        }


                        // Typing the stored ID again is not a change, so it cannot clash with its
                        // own row.
                        if (textBoxControl.Text != Convert.ToString(dtLinkman.Rows[e.RowIndex][e.ColumnIndex]))
                        {
                            // Uniqueness is checked against the row's current type in column 1.
                            // The same number may be used under a different type.
                            if (ID_Compare(dtLinkman, dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString(), ID) == false)
                            {
                                // For group contacts, the old ID is replaced with the new one in
                                // every receive group list, so memberships follow the renumbered
                                // contact.
                                if (dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString() == "Group Call") // 修改 grouplist id
                                {
                                    for (i = 0; i < listRxGroupListMember.Count; i++)
                                    {
                                        for (j = 0; j < listRxGroupListMember[i].Count; j++)
                                        {
                                            if (listRxGroupListMember[i][j] == Convert.ToInt32(dtLinkman.Rows[e.RowIndex][2])) // 2 -- id
                                            {
                                                listRxGroupListMember[i][j] = Convert.ToInt32(textBoxControl.Text);
                                                // Only the first match in each inner list is
                                                // replaced before moving on to the next list.
                                                break;
                                            }
                                        }
                                    }
                                }
                                dtLinkman.Rows[e.RowIndex][e.ColumnIndex] = textBoxControl.Text;
                            }
                            else
                            {
                                textBoxControl.Text = Convert.ToString(dtLinkman.Rows[e.RowIndex][e.ColumnIndex]);
                                MessageBox.Show("ID already Exist!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        break;

                    default:
                        break;
                }

            }
        }
        /// <summary>
        /// Same checks and commits as dataGridView1_CellLeave. Here every rollback also writes the
        /// restored text back into the current grid cell, so the grid shows the stored value.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int i, j;
            {
                // Shares cellEditingFlag with CellLeave, so only the handler that runs first
                // processes the edit.
                if (cellEditingFlag == false) return;
                cellEditingFlag = false;
                switch (e.ColumnIndex)
                {
                    case 0:
                        if (textBoxControl == null) break;

                        // On over-length text, the stored dtLinkman name is restored into both the
                        // editor and the cell.
                        if (Encoding.GetEncoding("GBK").GetByteCount(textBoxControl.Text) > LINKMAN_NAME)
                        {
                            textBoxControl.Text = Convert.ToString(dtLinkman.Rows[e.RowIndex][e.ColumnIndex]);
                            dataGridView1.CurrentCell.Value = textBoxControl.Text;
                            MessageBox.Show("Input length out of range!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            break;
                        }

                        if (textBoxControl.Text != Convert.ToString(dtLinkman.Rows[e.RowIndex][e.ColumnIndex]))
                        {
                            if (stringCompare(dtLinkman, 0, textBoxControl.Text) == false)
                            {
                                dtLinkman.Rows[e.RowIndex][e.ColumnIndex] = textBoxControl.Text;
                                // Keeps the transmit-contact combo, offset by one item, in step
                                // with the renamed contact.
                                comboBox_TxLinkman.Items[e.RowIndex + 1] = dtLinkman.Rows[e.RowIndex][e.ColumnIndex];
                            }
                            else
                            {
                                textBoxControl.Text = Convert.ToString(dtLinkman.Rows[e.RowIndex][e.ColumnIndex]);
                                dataGridView1.CurrentCell.Value = textBoxControl.Text;
                                MessageBox.Show("Name is already Exist!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        break;
                    case 1:
                        if (comboBoxControl == null) break;
                        //输入类型匹配正确
                        if (comboBoxControl.Text != Convert.ToString(dtLinkman.Rows[e.RowIndex][e.ColumnIndex]))
                        {
                            if (comboBoxControl.Text == "All Call")
                            {
                                // A second "All Call" row is refused, and the displayed type
                                // reverts to the stored one.
                                if (ID_Compare(dtLinkman, comboBoxControl.Text, 16777215) == true)
                                {
                                    comboBoxControl.Text = Convert.ToString(dtLinkman.Rows[e.RowIndex][e.ColumnIndex]);
                                    dataGridView1.CurrentCell.Value = comboBoxControl.Text;
                                    MessageBox.Show("Can select one Only\"All Call\"!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                else
                                {
                                    dataGridView1.Rows[e.RowIndex].Cells[2].Value = "16777215";
                                    dataGridView1.Rows[e.RowIndex].Cells[2].ReadOnly = true;

                                    dtLinkman.Rows[e.RowIndex][e.ColumnIndex] = comboBoxControl.Text;
                                    dtLinkman.Rows[e.RowIndex][2] = dataGridView1.Rows[e.RowIndex].Cells[2].Value;
                                }
                            }
                            else if (Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells[2].Value) == 16777215)
                            {
                                // Switching away from "All Call" picks the first ID from 1 that is
                                // free for the new type, then unlocks the ID cell.
                                for (i = 1, j = 1; j <= LINKMAN_SIZE; j++)
                                {
                                    i = j;
                                    if (ID_Compare(dtLinkman, comboBoxControl.Text, i) == false) break;
                                }
                                dataGridView1.Rows[e.RowIndex].Cells[2].Value = i.ToString();

                                dataGridView1.Rows[e.RowIndex].Cells[2].ReadOnly = false;

                                dtLinkman.Rows[e.RowIndex][e.ColumnIndex] = comboBoxControl.Text;
                                dtLinkman.Rows[e.RowIndex][2] = dataGridView1.Rows[e.RowIndex].Cells[2].Value;

                            }
                            else
                            {
                                // ID类型变动查询ID是否重复
                                if (ID_Compare(dtLinkman, comboBoxControl.Text, Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells[2].Value)) == false)
                                {
                                    dtLinkman.Rows[e.RowIndex][e.ColumnIndex] = comboBoxControl.Text;
                                }
                                else
                                {
                                    // The current ID clashes under the new type, so the first free
                                    // one is taken and the user is alerted.
                                    for (i = 1, j = 1; j <= LINKMAN_SIZE; j++)
                                    {
                                        i = j;
                                        if (ID_Compare(dtLinkman, comboBoxControl.Text, i) == false) break;
                                    }
                                    dataGridView1.Rows[e.RowIndex].Cells[2].Value = i.ToString();

                                    dtLinkman.Rows[e.RowIndex][e.ColumnIndex] = comboBoxControl.Text;
                                    dtLinkman.Rows[e.RowIndex][2] = dataGridView1.Rows[e.RowIndex].Cells[2].Value;
                                    MessageBox.Show("ID already Exist!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                        }
                        break;
                    case 2:
                        if (textBoxControl == null) break;

                        int ID;
                        try
                        {
                            // Parse failures and out-of-range values both fall back to the ID
                            // stored in dtLinkman.
                            ID = Convert.ToInt32(textBoxControl.Text);
                            if ((ID < 1) || (ID > 16776415))
                            {
                                textBoxControl.Text = Convert.ToString(dtLinkman.Rows[e.RowIndex][e.ColumnIndex]);
                                dataGridView1.CurrentCell.Value = textBoxControl.Text;
                                MessageBox.Show("Please input integer between 1~16776415！", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                break;
                            }
                        }
                        catch (Exception)
                        {
                            textBoxControl.Text = Convert.ToString(dtLinkman.Rows[e.RowIndex][e.ColumnIndex]);
                            dataGridView1.CurrentCell.Value = textBoxControl.Text;
                            MessageBox.Show("Please input integer between 1~16776415！", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            break;
                        }


                        if (textBoxControl.Text != Convert.ToString(dtLinkman.Rows[e.RowIndex][e.ColumnIndex]))
                        {
                            // Unique per call type, the same test as in CellLeave.
                            if (ID_Compare(dtLinkman, dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString(), ID) == false)
                            {
                                if (dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString() == "Group Call") // 修改 grouplist id
                                {
                                    for (i = 0; i < listRxGroupListMember.Count; i++)
                                    {
                                        for (j = 0; j < listRxGroupListMember[i].Count; j++)
                                        {
                                            // The old ID is matched before dtLinkman is updated at
                                            // 366.
                                            if (listRxGroupListMember[i][j] == Convert.ToInt32(dtLinkman.Rows[e.RowIndex][2])) // 2 -- id
                                            {
                                                listRxGroupListMember[i][j] = Convert.ToInt32(textBoxControl.Text);
                                                break;
                                            }
                                        }
                                    }
                                }
                                dtLinkman.Rows[e.RowIndex][e.ColumnIndex] = textBoxControl.Text;
                            }
                            else
                            {
                                textBoxControl.Text = Convert.ToString(dtLinkman.Rows[e.RowIndex][e.ColumnIndex]);
                                dataGridView1.CurrentCell.Value = textBoxControl.Text;
                                MessageBox.Show("ID already Exist!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        break;

                    default:
                        break;
                }

            }
        }
        //重写 DataGridView2 行头序号 事件
        private void dataGridView2_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // The rectangle covers the row header, less 4 pixels on the right, so the
            // right-aligned number does not touch the grid border.
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dataGridView2.RowHeadersWidth - 4, e.RowBounds.Height);
            // Rows are numbered from 1 on every repaint, so the numbers stay in order after
            // inserts and deletes.
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dataGridView2.RowHeadersDefaultCellStyle.Font, rectangle, dataGridView2.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }
        //按下【添加】按钮
        private void button_SMS_Add_Click(object sender, EventArgs e)
        {
            // At most SMS_SIZE messages. Once the grid is full the button does nothing.
            if (SMS_SIZE <= dataGridView2.Rows.Count)
            {
                return;
            }
            
            // New messages start with the text "Hello!". The same text goes to dt_SMS so both stay
            // the same length and order.
            int i = dataGridView2.Rows.Add();
            dataGridView2.Rows[i].Cells[0].Value = "Hello!";
            // Moving the current cell to the new row lets a following Insert or Delete act on it.
            dataGridView2.CurrentCell = this.dataGridView2[0, i];
            dt_SMS.Rows.Add(dataGridView2.Rows[i].Cells[0].Value);
        }
        //按下【插入】按钮
        private void button_SMS_Insert_Click(object sender, EventArgs e)
        {
            if (SMS_SIZE <= dataGridView2.Rows.Count)
            {
                return;
            }

            // The new row goes above the current row. The same index is used in dt_SMS, where an
            // empty row is inserted first and then filled with the grid's default text.
            // With no message yet there is no current row, and the new one goes at the end.
            int i = dataGridView2.CurrentRow == null ? dataGridView2.Rows.Count : dataGridView2.CurrentRow.Index;
            // Inserting at index i pushes the current row and the rows after it down by one.
            dataGridView2.Rows.Insert(i, new DataGridViewRow());
            dataGridView2.Rows[i].Cells[0].Value = "Hello!";
            dataGridView2.CurrentCell = this.dataGridView2[0, i];

            DataRow newRow = dt_SMS.NewRow();
            // InsertAt with the same index keeps dt_SMS row i matched to grid row i. Without it,
            // later edits would be saved to the wrong message.
            dt_SMS.Rows.InsertAt(newRow, i);
            dt_SMS.Rows[i][0] = dataGridView2.Rows[i].Cells[0].Value;
        }
        //按下【删除】按钮
        private void button_SMS_Delete_Click(object sender, EventArgs e)
        {
            //至少保留一条
            if (dataGridView2.Rows.Count <= 1)
                return;
            // Reached only when the grid has at least two rows.
            int i = dataGridView2.CurrentRow.Index;

            if (i != -1)
            {
                // The same index is removed from the grid and dt_SMS, so the two stay aligned.
                dataGridView2.Rows.RemoveAt(i);
                dt_SMS.Rows.RemoveAt(i);
            }
        }
        //DataGridView 编辑控件显示事件
        private void dataGridView2_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text editors are hooked. The message grid has no combo column handled here.
            if (e.Control.GetType().BaseType.Name == "TextBox")
            {
                textBoxControl = (TextBox)e.Control;
                // Removing first means the reused editing control never carries the handler twice.
                e.Control.KeyPress -= dataGridView2_CellKeyPress;
                e.Control.KeyPress += dataGridView2_CellKeyPress;
            }
            // Marks an edit in progress for dataGridView2_CellLeave.
            cellEditingFlag = true;
        }
        private void dataGridView2_CellKeyPress(object sender, KeyPressEventArgs e)
        {
            // Same GBK byte rule as the contact name, but capped at WELCOMEWORDS_SIZE. With one
            // byte left, a 2-byte character needs a selection to replace.
            if (Encoding.GetEncoding("GBK").GetByteCount(textBoxControl.Text) == WELCOMEWORDS_SIZE - 1)
            {
                if ((Encoding.GetEncoding("GBK").GetByteCount(e.KeyChar.ToString()) == 2) && (Encoding.GetEncoding("GBK").GetByteCount(textBoxControl.SelectedText) < 1))
                {
                    e.Handled = true;
                }
            }
            else
            {
                // At or over the cap, backspace still works. Other keys pass only if the selection
                // is at least as many bytes as the key's character.
                if (Encoding.GetEncoding("GBK").GetByteCount(textBoxControl.Text) >= WELCOMEWORDS_SIZE)
                {
                    if (e.KeyChar != '\b')
                    {
                        if ((Encoding.GetEncoding("GBK").GetByteCount(e.KeyChar.ToString()) == 2) && (Encoding.GetEncoding("GBK").GetByteCount(textBoxControl.SelectedText) < 2))
                        {
                            e.Handled = true;
                        }
                        if ((Encoding.GetEncoding("GBK").GetByteCount(e.KeyChar.ToString()) == 1) && (Encoding.GetEncoding("GBK").GetByteCount(textBoxControl.SelectedText) < 1))
                        {
                            e.Handled = true;
                        }
                    }
                }
            }
        }
        //离开单元格
        private void dataGridView2_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Handles the edit once, then clears the flag for the next one.
            if (cellEditingFlag == false) return;
            cellEditingFlag = false;
            if (textBoxControl == null)
            {
                return;
            }
            // CellEndEdit and CellLeave both run this; only the first to run stores the edit into
            // dt_SMS. Text over the limit is rolled back, in the cell too, to the stored message.
            if (Encoding.GetEncoding("GBK").GetByteCount(textBoxControl.Text) > WELCOMEWORDS_SIZE)
            {
                // Pasted text can bypass the KeyPress cap, so this final byte count catches it.
                textBoxControl.Text = Convert.ToString(dt_SMS.Rows[e.RowIndex][e.ColumnIndex]);
                dataGridView2.CurrentCell.Value = textBoxControl.Text;
                MessageBox.Show("Input length out of range!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
                dt_SMS.Rows[e.RowIndex][e.ColumnIndex] = textBoxControl.Text;
        }
        //选择噪音抑制
        private void comboBox_NoiseLevel_Leave(object sender, EventArgs e)
        {
            // Each settings handler stores SelectedIndex, not the item text, so the order of items
            // in each combo box sets the stored code. With nothing selected the index is -1.
            dtBaseConfigInfo.Rows[0]["NoiseLevel"] = comboBox_NoiseLevel.SelectedIndex;
        }
        //选择通话节电
        private void comboBox_SavePowerMode_Leave(object sender, EventArgs e)
        {
            // Written only when focus leaves the combo box, so a change takes effect in the table
            // once the user moves on.
            dtBaseConfigInfo.Rows[0]["SavePowerMode"] = comboBox_SavePowerMode.SelectedIndex;
        }
        //选择发射超时时间
        private void comboBox_TOT_Leave(object sender, EventArgs e)
        {
            // Same pattern: the TOT column gets the position of the chosen item.
            dtBaseConfigInfo.Rows[0]["TOT"] = comboBox_TOT.SelectedIndex;
        }

        // LocalID
        private void textBox_LocalID_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The same digit-only, eight-character filter as the contact ID column.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
            // Once eight digits are present, more digits are taken only when they overwrite a
            // selection.
            if (textBox_LocalID.Text.Length >= 8 && e.KeyChar != '\b')
            {
                if (textBox_LocalID.SelectedText == "")
                {
                    e.Handled = true;
                }
            }
        }
        private void textBox_LocalID_Leave(object sender, EventArgs e)
        {
            int ID;
            try
            {
                // An empty box, non-numeric text or an overflowing number throws, and the stored
                // LocalID is put back.
                ID = Convert.ToInt32(textBox_LocalID.Text);
                // Same 1–16776415 range as contact IDs.
                if ((ID < 1) || (ID > 16776415))
                {
                    textBox_LocalID.Text = dtBaseConfigInfo.Rows[0]["LocalID"].ToString();
                    MessageBox.Show("Please input integer between 1~16776415！", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            catch (Exception)
            {
                textBox_LocalID.Text = dtBaseConfigInfo.Rows[0]["LocalID"].ToString();
                MessageBox.Show("Please input integer between 1~16776415！", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            //重设 textbox，防止开头出现多个0
            ID = Convert.ToInt32(textBox_LocalID.Text);
            // Example: "00042" parses to 42 and is shown and stored as "42".
            textBox_LocalID.Text = ID.ToString();
            // LocalID is stored as the normalised text, not as the parsed integer.
            dtBaseConfigInfo.Rows[0]["LocalID"] = textBox_LocalID.Text;
        }

        //选择VOX电平
        private void comboBox_VoxLevel_Leave(object sender, EventArgs e)
        {
            // VOX level, stored as the item's position.
            dtBaseConfigInfo.Rows[0]["VoxLevel"] = comboBox_VoxLevel.SelectedIndex;
        }
        //选择VOX延时
        private void comboBox_VoxDelayTime_Leave(object sender, EventArgs e)
        {
            dtBaseConfigInfo.Rows[0]["VoxDelayTime"] = comboBox_VoxDelayTime.SelectedIndex;
        }
        //选择开机提示音
        private void comboBox_OpenAlertTone_Leave(object sender, EventArgs e)
        {
            // The alert-tone settings each map one combo to one column of the same config row.
            dtBaseConfigInfo.Rows[0]["OpenAlertTone"] = comboBox_OpenAlertTone.SelectedIndex;
        }
        //选择低电压提示音
        private void comboBox_LowBatAlertTone_Leave(object sender, EventArgs e)
        {
            dtBaseConfigInfo.Rows[0]["LowBatAlertTone"] = comboBox_LowBatAlertTone.SelectedIndex;
        }
        //选择按键提示音
        private void comboBox_KeyAlertTone_Leave(object sender, EventArgs e)
        {
            dtBaseConfigInfo.Rows[0]["KeyAlertTone"] = comboBox_KeyAlertTone.SelectedIndex;
        }
        //选择数字呼叫提示音
        private void comboBox_DigitCallAlertTone_Leave(object sender, EventArgs e)
        {
            dtBaseConfigInfo.Rows[0]["DigitCallAlertTone"] = comboBox_DigitCallAlertTone.SelectedIndex;
        }
        //选择短信提示音
        private void comboBox_SMS_AlertTone_Leave(object sender, EventArgs e)
        {
            dtBaseConfigInfo.Rows[0]["SMS_AlertTone"] = comboBox_SMS_AlertTone.SelectedIndex;
        }
        //选择语音播报功能
        private void comboBox_Voicebroadcast_Leave(object sender, EventArgs e)
        {
            dtBaseConfigInfo.Rows[0]["Voicebroadcast"] = comboBox_Voicebroadcast.SelectedIndex;
        }

        //选择长按时间
        private void comboBox_LongPressTime_Leave(object sender, EventArgs e)
        {
            // The long-press time is stored alongside the per-key short and long press choices
            // below.
            dtBaseConfigInfo.Rows[0]["LongPressTime"] = comboBox_LongPressTime.SelectedIndex;
        }
        //选择PF1短按功能
        private void comboBox_PF1_ShortPress_Leave(object sender, EventArgs e)
        {
            // Each programmable key has separate short-press and long-press columns, and both
            // store the item position.
            dtBaseConfigInfo.Rows[0]["PF1_ShortPress"] = comboBox_PF1_ShortPress.SelectedIndex;
        }
        //选择PF1长按功能
        private void comboBox_PF1_LongPress_Leave(object sender, EventArgs e)
        {
            dtBaseConfigInfo.Rows[0]["PF1_LongPress"] = comboBox_PF1_LongPress.SelectedIndex;
        }
        //选择PF2短按功能
        private void comboBox_PF2_ShortPress_Leave(object sender, EventArgs e)
        {
            dtBaseConfigInfo.Rows[0]["PF2_ShortPress"] = comboBox_PF2_ShortPress.SelectedIndex;
        }
        //选择PF2长按功能
        private void comboBox_PF2_LongPress_Leave(object sender, EventArgs e)
        {
            dtBaseConfigInfo.Rows[0]["PF2_LongPress"] = comboBox_PF2_LongPress.SelectedIndex;
        }
        //选择P1短按功能
        private void comboBox_P1_ShortPress_Leave(object sender, EventArgs e)
        {
            dtBaseConfigInfo.Rows[0]["P1_ShortPress"] = comboBox_P1_ShortPress.SelectedIndex;
        }
        //选择P1长按功能
        private void comboBox_P1_LongPress_Leave(object sender, EventArgs e)
        {
            dtBaseConfigInfo.Rows[0]["P1_LongPress"] = comboBox_P1_LongPress.SelectedIndex;
        }
        //选择P2短按功能
        private void comboBox_P2_ShortPress_Leave(object sender, EventArgs e)
        {
            dtBaseConfigInfo.Rows[0]["P2_ShortPress"] = comboBox_P2_ShortPress.SelectedIndex;
        }
        //选择P2长按功能
        private void comboBox_P2_LongPress_Leave(object sender, EventArgs e)
        {
            dtBaseConfigInfo.Rows[0]["P2_LongPress"] = comboBox_P2_LongPress.SelectedIndex;
        }

        //选择语言显示
        private void comboBox_LanguageDisplay_Leave(object sender, EventArgs e)
        {
            // The display language is stored by list position, like the other combos.
            dtBaseConfigInfo.Rows[0]["LanguageDisplay"] = comboBox_LanguageDisplay.SelectedIndex;
        }
        //选择背光亮度
        private void comboBox_BacklightLevel_Leave(object sender, EventArgs e)
        {
            dtBaseConfigInfo.Rows[0]["BacklightLevel"] = comboBox_BacklightLevel.SelectedIndex;
        }
        //选择背光保持时间
        private void comboBox_BacklightTime_Leave(object sender, EventArgs e)
        {
            // Backlight time is stored by list position, separate from backlight level.
            dtBaseConfigInfo.Rows[0]["BacklightTime"] = comboBox_BacklightTime.SelectedIndex;
        }
        //选择自动锁键
        private void comboBox_LockKeyTime_Leave(object sender, EventArgs e)
        {
            dtBaseConfigInfo.Rows[0]["LockKeyTime"] = comboBox_LockKeyTime.SelectedIndex;
        }
        //选择远程监听
        private void comboBox_RemoteMoniTime_Leave(object sender, EventArgs e)
        {
            dtBaseConfigInfo.Rows[0]["RemoteMoniTime"] = comboBox_RemoteMoniTime.SelectedIndex;
        }
        //选择通话保持时间
        private void comboBox_CallHangTime_Leave(object sender, EventArgs e)
        {
            // Call hang time is stored by list position.
            dtBaseConfigInfo.Rows[0]["CallHangTime"] = comboBox_CallHangTime.SelectedIndex;
        }
        //选择频率显示
        private void checkBox_FreqDisplay_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the combos, this writes on every change of Checked, including changes made in
            // code, and it stores a bool.
            dtBaseConfigInfo.Rows[0]["FreqDisplay"] = checkBox_FreqDisplay.Checked;
        }

    }
}
