/*
 * Runs the form's TCP server mode and several reader settings pages. When the server is started,
 * connected readers appear in listView_DeviceInfo. Clicking, double-clicking or checking a row
 * stores its address in MyclientName and passes it to MyReader.SelectClientIpPort; the
 * context-menu commands and the time-slot commands then send to that client using
 * m_curDevicesActivityParameter.btReaderAddr. Weekly auto-read time slots are kept as 56
 * hour/minute byte pairs in m_btDeviceAutoReadTime, which is filled from 56 numbered pickers or
 * from a device reply. A list of 12-byte card IDs is read from a text file into dgvTidSn and
 * written as 16-byte records to a .dat file before it is sent. Each user message has three
 * language branches, picked by m_FontIdx 0, 1 or any other value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using PridaBex;
using HControl;
using System.Globalization;

namespace UHFDemo
{
    public partial class HRUHFDemo : Form
    {
        #region 连接设备_TCP服务器模式

        /// <summary>
        /// 通过TCP等待设备进行连接,启动服务器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butStartServer_Click(object sender, EventArgs e)
        {
            // The try also catches the FormatException or OverflowException that Convert.ToInt32
            // throws for a port box that is empty or not a number, and shows it in a message box.
            try
            {
                // When butStartServer_flag is true, the server is stopped and the button acts as a
                // start button. Each click that succeeds flips the flag, so the next click takes
                // the other branch.
                if (butStartServer_flag)
                {
                    int nPort = Convert.ToInt32(txtServerPort.Text);
                    string sErr = string.Empty;
                    // Any non-zero return means the server did not start, and sErr holds the
                    // reason; the button stays a start button.
                    int nStartServerERR = MyReader.StartTcpServer(nPort, out sErr);
                    if (nStartServerERR != 0)
                    {
                        if (m_FontIdx == 0)
                            WriteLog(lrtxtLog, "启动服务器失败,失败原因: " + sErr, 1);
                        else if (m_FontIdx == 1)
                            WriteLog(lrtxtLog, "啟動服務器失敗,失敗原因: " + sErr, 1);
                        else
                            WriteLog(lrtxtLog, "Failed to start the server, failure reason: " + sErr, 1);
                        return;
                    }
                    // Only after a successful start does the button turn into a red stop button. A
                    // failed start returns before this point, so the button and its flag stay
                    // unchanged.
                    if (m_FontIdx == 0)
                        butStartServer.Text = "停止TCP服务器 ";
                    else if (m_FontIdx == 1)
                        butStartServer.Text = "停止TCP服務器 ";
                    else
                        butStartServer.Text = "<Stop Server>";
                    butStartServer.ForeColor = Color.Red;
                    butStartServer_flag = false;
                    if (m_FontIdx == 0)
                        WriteLog(lrtxtLog, "启动服务器成功 服务器IP:" + txtDns.Text + " 端口号:" + nPort.ToString(), 0);
                    else if (m_FontIdx == 1)
                        WriteLog(lrtxtLog, "啟動服務器成功 服務器IP:" + txtDns.Text + " 端口號:" + nPort.ToString(), 0);
                    else
                        WriteLog(lrtxtLog, "Start the server successfully ServerIP:" + txtDns.Text + " Port:" + nPort.ToString(), 0);
                    // The protocol, address and port boxes are locked while the server runs, so
                    // the values shown always match the port that is actually open.
                    ConnectOK = true;
                    cbNetXyType.Enabled = false;
                    txtDns.Enabled = false;
                    txtServerPort.Enabled = false;
                    SetFormEnable(true);
                    if (m_FontIdx == 0)
                    {
                        toolStripStatusLabel1.Text = "当前选择中的客户端设备地址:";
                        toolStripStatusLabel3.Text = "设备版本号:";
                    }
                    else if (m_FontIdx == 1)
                    {
                        toolStripStatusLabel1.Text = "當前選擇中的客戶端設備地址:";
                        toolStripStatusLabel3.Text = "設備版本號:";
                    }
                    else
                    {
                        toolStripStatusLabel1.Text = "Currently selected client device address:";
                        toolStripStatusLabel3.Text = "Device version number:";
                    }
                    // The client address and version labels are cleared here. They are filled in
                    // only when a row in the client list is picked.
                    toolStripStatusLabel2.Text = "";
                    toolStripStatusLabel4.Text = "";
                    tls5.Text = "";

                    listView_DeviceInfo.Enabled = true;
                    // Starting this timer begins the per-client age counting in
                    // tmrCheckDeviceConState_Tick. Stopping the server disables it again.
                    tmrCheckDeviceConState.Enabled = true;
                }
                else
                {
                    // Stop branch. This resets the button to blue start mode and the flag to true,
                    // then stops the server.
                    if (m_FontIdx == 0)
                        butStartServer.Text = "启动TCP服务器 ";
                    else if (m_FontIdx == 1)
                        butStartServer.Text = "啟動TCP服務器 ";
                    else
                        butStartServer.Text = "<Start Server>";
                    butStartServer.ForeColor = Color.Blue;
                    butStartServer_flag = true;
                    MyReader.StopTcpServer();
                    WriteLog(lrtxtLog, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "->Stop TCP Service", 1);

                    // The client rows are cleared because the connections they describe end with
                    // the server. The list is then disabled until the next start.
                    listView_DeviceInfo.Items.Clear();
                    cbNetXyType.Enabled = true;
                    txtDns.Enabled = true;
                    txtServerPort.Enabled = true;
                    ConnectOK = false;
                    SetFormEnable(false);
                    toolStripStatusLabel1.Text = "";
                    toolStripStatusLabel2.Text = "";
                    toolStripStatusLabel3.Text = "";
                    toolStripStatusLabel4.Text = "";
                    tls5.Text = "";
                    listView_DeviceInfo.Enabled = false;
                    tmrCheckDeviceConState.Enabled = false;

                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Picks a client when a row is clicked. Column 1 holds the client address, which goes to
        /// the status bar and to SelectClientIpPort; column 2 is shown as the version. A
        /// right-click also opens the context menu, but only over an item.
        /// </summary>
        private void listView_DeviceInfo_MouseClick(object sender, MouseEventArgs e)
        {
            if (listView_DeviceInfo.SelectedItems.Count == 0)
                return;
            // The early return only guarantees that some item is selected. The values are then
            // read from FocusedItem.
            toolStripStatusLabel2.Text = listView_DeviceInfo.FocusedItem.SubItems[1].Text;
            toolStripStatusLabel4.Text = listView_DeviceInfo.FocusedItem.SubItems[2].Text;
            MyclientName = toolStripStatusLabel2.Text;
            MyReader.SelectClientIpPort(MyclientName);
            if (e.Button == MouseButtons.Right)         //如果鼠标右键按下
            {
                ListViewHitTestInfo hitinfo = listView_DeviceInfo.HitTest(e.X, e.Y);  //返回鼠标右键按下处的ListViewHitTestInfo对象
                if (hitinfo.Item != null)
                {
                    Point p = e.Location;
                    Mystrip.Show(listView_DeviceInfo, p);
                }
            }
        }

        /// <summary>
        /// Removes the connection named by MyclientName, which is the client last picked by a
        /// click, double-click or check.
        /// </summary>
        private void MenuItem_Delete_Click(object sender, EventArgs e)
        {
            MyReader.RemoveClientCon(MyclientName);
        }


        private void MenuItem_GetReaderReleaseInfo_Click(object sender, EventArgs e)
        {
            // These menu commands all send with btReaderAddr to whichever client was last passed
            // to SelectClientIpPort.
            MyReader.GetReaderReleaseInfo(m_curDevicesActivityParameter.btReaderAddr);
        }
        private void MenuItem_GetDeviceVersion_Click(object sender, EventArgs e)
        {
            MyReader.GetDeviceVersion(m_curDevicesActivityParameter.btReaderAddr);
        }
        private void MenuItem_InventoryOnce_Click(object sender, EventArgs e)
        {
            MyReader.InventoryOnce(m_curDevicesActivityParameter.btReaderAddr, 0xffff);
        }
        private void MenuItem_StopRfInventory_Click(object sender, EventArgs e)
        {
            MyReader.StopRfInventory(m_curDevicesActivityParameter.btReaderAddr, 0);
        }
        private void MenuItem_ResetReader_Click(object sender, EventArgs e)
        {
            // Sends a reset to every listed client by selecting each address in turn before the
            // command. After the loop, the selected client is the last row, not necessarily the
            // one named in the status bar.
            for (int i = 0; i < listView_DeviceInfo.Items.Count; i++)
            {
                MyReader.SelectClientIpPort(listView_DeviceInfo.Items[i].SubItems[1].Text);
                MyReader.ResetReader(m_curDevicesActivityParameter.btReaderAddr);
            }
        }

     

        private void MenuItem_AllStopRfInventory_Click(object sender, EventArgs e)
        {
            // Same per-client select-then-send loop as the reset, here used to stop inventory on
            // every listed client.
            for (int i = 0; i < listView_DeviceInfo.Items.Count; i++)
            {
                MyReader.SelectClientIpPort(listView_DeviceInfo.Items[i].SubItems[1].Text);
                MyReader.StopRfInventory(m_curDevicesActivityParameter.btReaderAddr, 0);
            }
        }

        private void tmrCheckDeviceConState_Tick(object sender, EventArgs e)
        {
            // Column 4 of each row is used as an age counter that grows by 2 on every tick. For
            // example, with a timeout of 10, the row turns red after 5 ticks (counter 10). After
            // 10 ticks (counter 20, which is 2 × 10) RemoveClientCon is called for that client's
            // address.
            if (this.ckDeviceOnlineCheck.Checked)
            {
                ushort useTime = Convert.ToUInt16(this.nuCheckDeviceOnlineTimeout.Value);
                for (int i = 0; i < this.listView_DeviceInfo.Items.Count; i++)
                {
                    // The counter is kept as text, so it is parsed and written back on each tick.
                    // A non-numeric cell or a value above 65535 makes Convert.ToUInt16 throw.
                    this.listView_DeviceInfo.Items[i].SubItems[4].Text = (Convert.ToUInt16(this.listView_DeviceInfo.Items[i].SubItems[4].Text) + 2).ToString();
                    if (Convert.ToUInt16(this.listView_DeviceInfo.Items[i].SubItems[4].Text) >= useTime)
                    {
                        this.listView_DeviceInfo.Items[i].BackColor = Color.Red;
                        if (Convert.ToUInt16(this.listView_DeviceInfo.Items[i].SubItems[4].Text) >= useTime * 2)
                        {
                            MyReader.RemoveClientCon(this.listView_DeviceInfo.Items[i].SubItems[1].Text);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Makes the client list act as a single-choice list unless MultiSelect is set. Checking
        /// one row unchecks the others and colours the checked row green. The first checked row
        /// then becomes the selected client.
        /// </summary>
        private void listView_DeviceInfo_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (MultiSelect || _isRaiseCheckedByProgram)
            {
                return;
            }
            // The work is deferred with BeginInvoke so that it runs after the ListView has
            // finished its own check change. The Checked changes made below are flagged as the
            // program's, so they do not queue further passes.
            this.BeginInvoke(new ItemCheckedEventHandler(delegate(object sender1, ItemCheckedEventArgs e1)
            {
                // e1 is the original event argument, passed in through the object array given to
                // BeginInvoke.
                if (e1.Item.Checked)
                {
                    // With this flag set, the unchecks made in the loop return at the top of this
                    // handler instead of queueing more passes. It is cleared only after the
                    // clicked row is checked again.
                    _isRaiseCheckedByProgram = true;
                    for (int i = 0; i < listView_DeviceInfo.Items.Count; i++)
                    {
                        listView_DeviceInfo.Items[i].Checked = false;
                        listView_DeviceInfo.Items[i].ForeColor = Color.Black;
                        listView_DeviceInfo.Items[i].BackColor = Color.White;
                    }
                    e1.Item.Checked = true;
                    _isRaiseCheckedByProgram = false;
                    e1.Item.ForeColor = Color.White;
                    e1.Item.BackColor = Color.Green;
                }
                else if (!MultiSelect)
                {
                    e1.Item.ForeColor = Color.Black;
                    e1.Item.BackColor = Color.White;
                }
                // Only the first checked row is used. If the user has just unchecked the only
                // checked row, nothing is found, and MyclientName and the status bar keep their
                // previous values.
                for (int i = 0; i < listView_DeviceInfo.Items.Count; i++)
                {
                    if (listView_DeviceInfo.Items[i].Checked)
                    {
                        MyclientName = listView_DeviceInfo.Items[i].SubItems[1].Text;
                        toolStripStatusLabel2.Text = listView_DeviceInfo.Items[i].SubItems[1].Text;
                        toolStripStatusLabel4.Text = listView_DeviceInfo.Items[i].SubItems[2].Text;
                        MyReader.SelectClientIpPort(MyclientName);
                        SetFormEnable(true);
                        break;
                    }
                }
            }), new object[] { sender, e });
        }

        #endregion

        #region 混合标签参数

        /// <summary>
        /// 启用标签控制参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ckTagCtlEn_CheckedChanged(object sender, EventArgs e)
        {
            // The tag-control panel can be edited only while its checkbox is ticked.
            plTagCtlEn.Enabled = ckTagCtlEn.Checked;
        }

        #endregion

        #region USB-HID模式参数图标判断

        private void cbUsbDataFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The extra EPC/TID panel is shown only for format indexes 3, 4, 7 and 8; every other
            // index hides it.
            if (cbUsbDataFormat.SelectedIndex == 3 || cbUsbDataFormat.SelectedIndex == 4 || cbUsbDataFormat.SelectedIndex == 7 || cbUsbDataFormat.SelectedIndex == 8)
            {
                plEpcTid12.Visible = true;
            }
            else
            {
                plEpcTid12.Visible = false;
            }
        }

        #endregion

        #region 操作码验证

        private void button3_Click(object sender, EventArgs e)
        {
            // The entered text must equal the fixed string exactly, including case. panel22 is
            // unlocked only on a match, and any wrong entry locks it again.
            if ("<OPERATION_PASSWORD>" == htbRegisterPas.Text)
            {
                panel22.Enabled = true;
            }
            else
            {
                panel22.Enabled = false;
                MessageBox.Show("Operation Password Error!");
            }
        }
        private void gbVipNotPass_Enter(object sender, EventArgs e)
        {

        }

        #endregion

        #region 换行过滤
        /// <summary>
        /// Marks inventory rows red when their last-seen time in column 7 is older than the
        /// timeout, and white otherwise. This only happens while ckNewLine_Flag is false.
        /// </summary>
        private void tmrCheckEpc_Tick(object sender, EventArgs e)
        {
            if (ckNewLine_Flag == false)
            {
                DateTime dtNow = DateTime.Now;
                DateTime dtLastSeen;
                DateTimeFormatInfo dtFormat = new System.Globalization.DateTimeFormatInfo();
                dtFormat.LongDatePattern = timeFormat;
                // The timeout is in milliseconds: the tick count multiplied by the timer interval.
                // For example, 5 ticks × 1000 ms gives 5000 ms, so a tag not seen for more than 5
                // seconds turns red.
                int timeOut = u16CheckEpcInterval * tmrCheckEpc.Interval;

                for (int i = 0; i < dataGridViewMultiAntInv.Rows.Count; i++)
                {
                    string strLastSeen = Convert.ToString(dataGridViewMultiAntInv.Rows[i].Cells[7].Value);
                    if (strLastSeen != null && !("".Equals(strLastSeen)))
                    {
                        // Parsing uses the current culture. Rows whose cell is empty or cannot be
                        // parsed keep whatever colour they already have.
                        if (DateTime.TryParse(strLastSeen, out dtLastSeen))
                        {
                            if (dtNow.Subtract(dtLastSeen).TotalMilliseconds > timeOut)
                            {
                                dataGridViewMultiAntInv.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                            }
                            else
                            {
                                dataGridViewMultiAntInv.Rows[i].DefaultCellStyle.BackColor = Color.White;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region 主动模式下自动寻卡时段
        #region 时间段快捷设置

        private void butWeek1_Click(object sender, EventArgs e)
        {
            // The pickers are numbered 1 to 56, eight per day, so day n uses numbers 8(n−1)+1 to
            // 8n. This button sets day 1's first start/end pair to 00:00–23:59 and zeroes its
            // other six pickers (3–8). Controls.Find(...)[0] throws if a picker with that name
            // does not exist.
            int Num = 1;
            DateTimePicker StartBasedate = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + Num.ToString(), true)[0];
            // ParseExact gives today's date at that time. Only Hour and Minute are read back when
            // the slots are packed for sending.
            StartBasedate.Value = DateTime.ParseExact("00:00", "HH:mm", CultureInfo.CurrentCulture);

            DateTimePicker EndBasedate = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + (Num + 1).ToString(), true)[0];
            EndBasedate.Value = DateTime.ParseExact("23:59", "HH:mm", CultureInfo.CurrentCulture);

            for (Num = 3; Num <= 8; Num++)
            {
                DateTimePicker dateTime = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + Num.ToString(), true)[0];
                dateTime.Value = DateTime.ParseExact("00:00", "HH:mm", CultureInfo.CurrentCulture);
            }
        }

        private void butWeek2_Click(object sender, EventArgs e)
        {
            // Same layout for day 2: the first pair is 9/10 and the pickers zeroed are 11–16.
            int Num = 9;
            DateTimePicker StartBasedate = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + Num.ToString(), true)[0];
            StartBasedate.Value = DateTime.ParseExact("00:00", "HH:mm", CultureInfo.CurrentCulture);
            DateTimePicker EndBasedate = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + (Num + 1).ToString(), true)[0];
            EndBasedate.Value = DateTime.ParseExact("23:59", "HH:mm", CultureInfo.CurrentCulture);
            for (Num = 11; Num <= 16; Num++)
            {
                DateTimePicker dateTime = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + Num.ToString(), true)[0];
                dateTime.Value = DateTime.ParseExact("00:00", "HH:mm", CultureInfo.CurrentCulture);
            }
        }

        private void butWeek3_Click(object sender, EventArgs e)
        {
            // Day 3: the first pair is 17/18 and the pickers zeroed are 19–24.
            int Num = 17;
            DateTimePicker StartBasedate = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + Num.ToString(), true)[0];
            StartBasedate.Value = DateTime.ParseExact("00:00", "HH:mm", CultureInfo.CurrentCulture);
            DateTimePicker EndBasedate = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + (Num + 1).ToString(), true)[0];
            EndBasedate.Value = DateTime.ParseExact("23:59", "HH:mm", CultureInfo.CurrentCulture);
            for (Num = 19; Num <= 24; Num++)
            {
                DateTimePicker dateTime = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + Num.ToString(), true)[0];
                dateTime.Value = DateTime.ParseExact("00:00", "HH:mm", CultureInfo.CurrentCulture);
            }
        }

        private void butWeek4_Click(object sender, EventArgs e)
        {
            // Day 4: the first pair is 25/26 and the pickers zeroed are 27–32.
            int Num = 25;
            DateTimePicker StartBasedate = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + Num.ToString(), true)[0];
            StartBasedate.Value = DateTime.ParseExact("00:00", "HH:mm", CultureInfo.CurrentCulture);
            DateTimePicker EndBasedate = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + (Num + 1).ToString(), true)[0];
            EndBasedate.Value = DateTime.ParseExact("23:59", "HH:mm", CultureInfo.CurrentCulture);
            for (Num = 27; Num <= 32; Num++)
            {
                DateTimePicker dateTime = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + Num.ToString(), true)[0];
                dateTime.Value = DateTime.ParseExact("00:00", "HH:mm", CultureInfo.CurrentCulture);
            }
        }

        private void butWeek5_Click(object sender, EventArgs e)
        {
            // Day 5: the first pair is 33/34 and the pickers zeroed are 35–40.
            int Num = 33;
            DateTimePicker StartBasedate = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + Num.ToString(), true)[0];
            StartBasedate.Value = DateTime.ParseExact("00:00", "HH:mm", CultureInfo.CurrentCulture);
            DateTimePicker EndBasedate = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + (Num + 1).ToString(), true)[0];
            EndBasedate.Value = DateTime.ParseExact("23:59", "HH:mm", CultureInfo.CurrentCulture);
            for (Num = 35; Num <= 40; Num++)
            {
                DateTimePicker dateTime = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + Num.ToString(), true)[0];
                dateTime.Value = DateTime.ParseExact("00:00", "HH:mm", CultureInfo.CurrentCulture);
            }
        }

        private void butWeek6_Click(object sender, EventArgs e)
        {
            // Day 6: the first pair is 41/42 and the pickers zeroed are 43–48.
            int Num = 41;
            DateTimePicker StartBasedate = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + Num.ToString(), true)[0];
            StartBasedate.Value = DateTime.ParseExact("00:00", "HH:mm", CultureInfo.CurrentCulture);
            DateTimePicker EndBasedate = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + (Num + 1).ToString(), true)[0];
            EndBasedate.Value = DateTime.ParseExact("23:59", "HH:mm", CultureInfo.CurrentCulture);
            for (Num = 43; Num <= 48; Num++)
            {
                DateTimePicker dateTime = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + Num.ToString(), true)[0];
                dateTime.Value = DateTime.ParseExact("00:00", "HH:mm", CultureInfo.CurrentCulture);
            }
        }

        private void butWeek7_Click(object sender, EventArgs e)
        {
            // Day 7: the first pair is 49/50 and the pickers zeroed are 51–56.
            int Num = 49;
            DateTimePicker StartBasedate = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + Num.ToString(), true)[0];
            StartBasedate.Value = DateTime.ParseExact("00:00", "HH:mm", CultureInfo.CurrentCulture);
            DateTimePicker EndBasedate = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + (Num + 1).ToString(), true)[0];
            EndBasedate.Value = DateTime.ParseExact("23:59", "HH:mm", CultureInfo.CurrentCulture);
            for (Num = 51; Num <= 56; Num++)
            {
                DateTimePicker dateTime = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + Num.ToString(), true)[0];
                dateTime.Value = DateTime.ParseExact("00:00", "HH:mm", CultureInfo.CurrentCulture);
            }
        }
        /// <summary>
        /// 默认全周
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DefaultTurAllAutoReadDateTime(object sender, EventArgs e)
        {
            // Num runs over 1, 9, 17, … 49, which is seven passes, one per day. Each pass sets
            // that day's first pair to 00:00–23:59. Unlike the per-day buttons, this leaves the
            // other six pickers of each day unchanged.
            for (int Num = 1; Num < 56; Num += 8)
            {
                DateTimePicker StartBasedate = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + Num.ToString(), true)[0];
                StartBasedate.Value = DateTime.ParseExact("00:00", "HH:mm", CultureInfo.CurrentCulture);

                DateTimePicker EndBasedate = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + (Num + 1).ToString(), true)[0];
                EndBasedate.Value = DateTime.ParseExact("23:59", "HH:mm", CultureInfo.CurrentCulture);
            }
        }
        #endregion
        #region 操作设备
        /// <summary>
        /// 获取每周时间设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butGetDeviceAutoReadTimeSlot_Click(object sender, EventArgs e)
        {
            // The device's reply is handled in ProcessGetDeviceAutoReadTimeSlot.
            MyReader.GetDeviceAutoReadTimeSlot(m_curDevicesActivityParameter.btReaderAddr);
        }
        /// <summary>
        /// 处理每周时间获取结果
        /// </summary>
        /// <param name="msgTran"></param>
        private void ProcessGetDeviceAutoReadTimeSlot(MessageTran msgTran)
        {
            string sErr = string.Empty;
            // A full reply holds 56 pickers × (hour, minute) = 112 bytes. CopyTo copies the whole
            // AryData, so m_btDeviceAutoReadTime must be at least as long as the reply, or CopyTo
            // throws.
            if (msgTran.AryData.Length >= 112)/*长度56*2=112*/
            {
                msgTran.AryData.CopyTo(m_btDeviceAutoReadTime, 0);
                // This runs only after the copy, so the refresh sees the newly received slot
                // bytes.
                RefreshReadSetting(msgTran.Cmd);
                if (m_FontIdx == 0)
                    WriteLog(lrtxtLog, "获取主动模式下自动寻卡时段->成功", 0);
                else if (m_FontIdx == 1)
                    WriteLog(lrtxtLog, "獲取主動模式下自動尋卡時段->成功", 0);
                else
                    WriteLog(lrtxtLog, "Get Device Auto ReadCard TimeSlot-> success", 0);
            }
            else
            {
                // A reply shorter than 112 bytes is treated as an error, and its first byte is
                // read as the error code. An empty reply would make AryData[0] throw.
                if (m_FontIdx == 0)
                {
                    sErr = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                    WriteLog(lrtxtLog, "获取主动模式下自动寻卡时段->失败,失败原因: " + sErr, 1);
                }
                else if (m_FontIdx == 1)
                {
                    sErr = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                    WriteLog(lrtxtLog, "獲取主動模式下自動尋卡時段->失敗\u200B\u200B,失敗原因: " + sErr, 1);
                }
                else
                {
                    sErr = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                    WriteLog(lrtxtLog, "Get Device Auto ReadCard TimeSlot-> failed, failure reason: " + sErr, 1);
                }
            }
        }
        /// <summary>
        /// 更新每周时间设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butSetDeviceAutoReadTimeSlot_Click(object sender, EventArgs e)
        {
            // Packs all 56 pickers into hour/minute pairs. Picker Num+1 goes to bytes 2·Num and
            // 2·Num+1. For example, day i=1, slot j=2 gives Num=10, so picker 11 fills bytes 20
            // and 21.
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    int Num = i * 8 + j;
                    DateTimePicker dateTime = (DateTimePicker)this.Controls.Find("AutoReadDateTimePicker" + (Num + 1).ToString(), true)[0];

                    Num *= 2;
                    m_btDeviceAutoReadTime[Num] = (byte)dateTime.Value.Hour;
                    m_btDeviceAutoReadTime[Num + 1] = (byte)dateTime.Value.Minute;
                }
            }
            // The whole 112-byte buffer is sent, including any bytes that came from the last Get
            // reply, which used the same buffer.
            MyReader.SetDeviceAutoReadTimeSlot(m_curDevicesActivityParameter.btReaderAddr, m_btDeviceAutoReadTime);
        }
        /// <summary>
        /// 处理每周时间更新结果
        /// </summary>
        /// <param name="msgTran"></param>
        private void ProcessSetDeviceAutoReadTimeSlot(MessageTran msgTran)
        {
            string sErr = string.Empty;
            // Success is only a single byte equal to 0x00. Any other reply, including a one-byte
            // non-zero code, falls through to the error log, which reads AryData[0] as the error
            // code.
            if (msgTran.AryData.Length == 1)
            {
                if (msgTran.AryData[0] == 0x00)
                {
                    if (m_FontIdx == 0)
                        WriteLog(lrtxtLog, "更新主动模式下自动寻卡时段->成功", 0);
                    else if (m_FontIdx == 1)
                        WriteLog(lrtxtLog, "更新主動模式下自動尋卡時段->成功", 0);
                    else
                        WriteLog(lrtxtLog, "Set Device Auto ReadCard TimeSlot -> Success", 0);
                    return;
                }
            }
            if (m_FontIdx == 0)
            {
                sErr = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                WriteLog(lrtxtLog, "更新主动模式下自动寻卡时段->失败,失败原因: " + sErr, 1);
            }
            else if (m_FontIdx == 1)
            {
                sErr = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                WriteLog(lrtxtLog, "更新主動模式下自動尋卡時段->失敗\u200B\u200B,失敗原因: " + sErr, 1);
            }
            else
            {
                sErr = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                WriteLog(lrtxtLog, "Set Device Auto ReadCard TimeSlot-> failed, failure reason: " + sErr, 1);
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// A double-click selects the client like a single click does, then asks the newly selected
        /// client for its version.
        /// </summary>
        private void listView_DeviceInfo_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listView_DeviceInfo.SelectedItems.Count == 0)
                return;
            toolStripStatusLabel2.Text = listView_DeviceInfo.FocusedItem.SubItems[1].Text;
            toolStripStatusLabel4.Text = listView_DeviceInfo.FocusedItem.SubItems[2].Text;
            MyclientName = toolStripStatusLabel2.Text;
            MyReader.SelectClientIpPort(MyclientName);
            MyReader.GetDeviceVersion(m_curDevicesActivityParameter.btReaderAddr);
        }
        private void timerCkCon_Tick(object sender, EventArgs e)
        {
            // The timer switches itself off on its first tick, so it fires once each time it is
            // enabled.
            timerCkCon.Enabled = false;
        }

        #region 白名单BIN
        /// <summary>
        /// 从TXT读取电子标签名单
        /// </summary>
        public void ReadTxtTagToDataGridView()
        {
            // Replaces dgvTidSn and ListTidSn with the IDs from a chosen text file. Spaces are
            // removed from each line, and the line is accepted only if exactly 24 characters
            // remain (12 bytes as two-character pieces). Every other non-empty line is counted as
            // non-matching. Cancelling the dialog returns before anything is cleared.
            OpenFileDialog OPF_Dialog = new OpenFileDialog();
            OPF_Dialog.Title = "txt File";
            OPF_Dialog.FileName = "";
            OPF_Dialog.Filter = "txt File(*.txt)|*.txt";
            OPF_Dialog.ValidateNames = true;
            OPF_Dialog.CheckFileExists = true;
            OPF_Dialog.CheckPathExists = true;
            string filename = string.Empty;


            if (OPF_Dialog.ShowDialog() == DialogResult.OK)
            {
                filename = Path.GetFullPath(OPF_Dialog.FileName.ToString().Trim());
            }
            else
            {
                return;
            }
            // FileMode.Open fails if the file was removed after the dialog closed. Exceptions from
            // opening or reading are not caught here.
            FileStream myfs = new FileStream(filename, FileMode.Open);
            StreamReader sr = new StreamReader(myfs);
            sr.BaseStream.Seek(0, SeekOrigin.Begin);
            string str = "";
            int nCountNotHave = 0;
            // Both the grid and the list are cleared, so an import replaces the previous list
            // rather than adding to it.
            dgvTidSn.Rows.Clear();
            ListTidSn.Clear();
            while (str != null)
            {
                str = sr.ReadLine();
                string myCardSN = "";
                if ((str != null) && (!str.Equals("")))
                {
                    myCardSN = str.Replace(" ", "");
                    if (myCardSN.Length == 24)
                    {
                        // StringToStringArray splits the ID into two-character pieces. A null
                        // result counts the line as non-matching.
                        string[] oCardData = CMDMethod.StringToStringArray(myCardSN.ToUpper(), 2);
                        if (oCardData != null)
                        {
                            // A duplicate is counted as non-matching and is not added as a row, so
                            // the "matching" total shown at the end (dgvTidSn.RowCount) holds each
                            // card once. The lookup uses the spaces-removed value before ToUpper,
                            // so IDs that differ only in letter case are not seen as duplicates.
                            if (ListTidSn.Contains(myCardSN))// 重复的卡也计入不符合的数量
                            {
                                nCountNotHave++;
                            }
                            else dgvTidSn.Invoke(new ListdgvTidSnCrossThreadOperateControl(delegate()
                            {
                                if (this.dgvTidSn.InvokeRequired == false)//检查是否为跨线程调用
                                {
                                    DataGridViewRow row = new DataGridViewRow();
                                    row.CreateCells(dgvTidSn);
                                    // The row number is the list count before the Add, so rows are
                                    // numbered from 1 with no gaps. Column 2 starts as "Y", which
                                    // marks the row to be sent.
                                    row.Cells[0].Value = ListTidSn.Count + 1;
                                    row.Cells[1].Value = myCardSN;
                                    row.Cells[2].Value = "Y";

                                    this.dgvTidSn.Rows.Add(row);
                                    ListTidSn.Add(myCardSN);
                                }
                            }));
                        }
                        else
                        {
                            nCountNotHave++;
                        }
                    }
                    else
                    {
                        nCountNotHave++;
                    }
                }
            }
            sr.Close();
            sr.Dispose();
            myfs.Close();
            myfs.Dispose();

            // The "matching" figure is the grid's row count, and the "non-matching" figure adds up
            // bad lengths, failed splits and duplicates.
            if (m_FontIdx == 0)
            {
                MessageBox.Show("文件导入完成" + "\r\n" + "共找到格式符合的卡 " + dgvTidSn.RowCount + " 张" + "\r\n" + "不符合的卡 " + nCountNotHave + " 张...");
            }
            else if (m_FontIdx == 1)
            {
                MessageBox.Show("文件導入完成" + "\r\n" + "共找到格式符合的卡 " + dgvTidSn.RowCount + " 張" + "\r\n" + "不符合的卡 " + nCountNotHave + " 張...");
            }
            else
            {
                MessageBox.Show("File import complete" + "\r\n" + "A total of cards matching the format were found " + dgvTidSn.RowCount + " " + "\r\n" + "Non-compliant card " + nCountNotHave + " ...");
            }
        }

        private void btOpenVipListFile_Click(object sender, EventArgs e)
        {
            ReadTxtTagToDataGridView();
        }
        /// <summary>
        /// 发送至设备端
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSendVipListToDevice_Click(object sender, EventArgs e)
        {
            /*该BIN由一系列TID(12byte)+Tag count(4 byte)组成,长度:n*16 byte.*/
            ClearParam(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "My12ByteVipList.dat");
            // Each record is the 24-character ID plus "00000000", which is 32 characters, or 16
            // bytes. Record k is written at byte offset 16·k; for example, the third written
            // record starts at byte 32.
            string sendData = "";
            byte[] param = new byte[16];
            int _count = 0;//计数

            int nLength = 0;//写的长度
            if (dgvTidSn.RowCount >= 1)
            {
                for (int i = 0; i < dgvTidSn.RowCount; i++)
                {
                    // Only rows marked "Y" are written. A null cell in column 2 would make
                    // ToString throw.
                    if (dgvTidSn.Rows[i].Cells[2].Value.ToString() == "Y")//勾选第三列卡数据
                    {
                        sendData = dgvTidSn.Rows[i].Cells[1].Value.ToString().Replace(" ", "");
                        if (sendData.Length == 24)
                        {
                            sendData += "00000000";
                            string[] oCardDatasend = CMDMethod.StringToStringArray(sendData.ToUpper(), 2);
                            if (oCardDatasend != null)
                            {
                                param = CMDMethod.StringArrayToByteArray(oCardDatasend, 16);
                                // FileMode.Open requires the .dat file to already exist. The file
                                // is opened and closed again for every record, so writing depends
                                // on nLength for the position rather than on the stream's
                                // position.
                                FileStream fs = System.IO.File.Open((AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "My12ByteVipList.dat"), FileMode.Open);
                                fs.Position = nLength;//定位从指定的地方开始写
                                fs.Write(param, 0, 16);
                                fs.Close();
                                nLength = nLength + 16;//16= 12 byte + 4 byte
                                _count++;//写文件成功 +1

                            }
                        }
                    }
                }
                // The file is sent only if at least one record was written. An empty grid, or a
                // grid with no "Y" rows of valid length, ends with the "data is empty" message
                // instead.
                if (_count > 0)
                {
                    //文件创建成功后开始发送文件
                    SendVipListfileToDeviceFlash(CMD.CMD_SET_VIPLIST_16BYTE_FORMAT, "My12ByteVipList.dat");
                    return;
                }
            }
            if (m_FontIdx == 0)
                MessageBox.Show("文件发送失败->数据为空!");
            else if (m_FontIdx == 1)
                MessageBox.Show("文件發送失敗->數據為空!");
            else
                MessageBox.Show("File sending failed -> data is empty!");
        }

        #region 取出设备白名单文件

        /// <summary>
        /// 导出列表数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butExportData_Click(object sender, EventArgs e)
        {
            // Export is skipped when the device list grid has no rows.
            if (dgvDeviceVipList.RowCount > 0)
            {
                ExportDGdata(dgvDeviceVipList);
            }
        }
        #endregion
        #region 数据列表
        private void dgvTidSn_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a column-2 cell toggles it between "Y" and "N". RowIndex ≥ 0
            // excludes the header, and any other cell value is left unchanged.
            if (e.ColumnIndex == 2 && e.RowIndex >= 0)
            {
                if (dgvTidSn.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "Y")
                    dgvTidSn.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "N";
                else if (dgvTidSn.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "N")
                    dgvTidSn.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "Y";
            }
        }
        #endregion

        #region 全选中数据列表
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Sets every row's send mark to "Y" or "N" to match checkBox1. This overwrites any
            // single-row toggles made before.
            for (int i = 0; i < dgvTidSn.RowCount; i++)
            {
                if (checkBox1.Checked == true)
                {
                    dgvTidSn.Rows[i].Cells[2].Value = "Y";
                }
                else
                {
                    dgvTidSn.Rows[i].Cells[2].Value = "N";
                }
            }
        }
        #endregion

        /// <summary>
        /// 清除表格数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butClearData_Click(object sender, EventArgs e)
        {
            // Only dgvDeviceVipList is cleared, and only after the user confirms with Yes. The
            // import grid dgvTidSn is left as it is.
            if (dgvDeviceVipList.RowCount > 0)
            {
                DialogResult dr;
                if (m_FontIdx == 0)
                    dr = MessageBox.Show("确定要清除列表数据吗？\n 请先保存后再清除列表数据", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                else if (m_FontIdx == 1)
                    dr = MessageBox.Show("確定要清除列表數據嗎？\n 請先保存後再清除列表數據", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                else
                    dr = MessageBox.Show("Are you sure you want to clear the list data? \n Please save and then clear the list data", "Prompt", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dr == DialogResult.Yes)
                {
                    dgvDeviceVipList.Rows.Clear();
                }

            }
        }
        #endregion
    }
}
