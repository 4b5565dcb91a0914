/*
 * Handles locking, killing and selecting tags, reader heartbeats and manual inventory runs for the
 * main form. Click handlers check the form's inputs, turn hex text into bytes and send a command
 * through MyReader, while the Process methods read a reply's AryData and log the outcome to
 * lrtxtLog. Most user messages and log lines are picked in one of three languages by m_FontIdx.
 * Inventory runs share m_bInventory, m_nLockTab, m_nInventoryRoundsLeft and m_LoopCountFlag: the
 * start button sets them and sends the first round, RunInventory_Once spends rounds and restores
 * the idle button once the count is 0, and the stop path clears them and sends a stop command.
 * Heartbeat replies mark the matching row of listView_DeviceInfo online.
 */
namespace UHFDemo
{


using System;
using System.Windows.Forms;

    /// <summary> 
    /// GUI界面 
    /// </summary>  
    public partial class HRUHFDemo : System.Windows.Forms.Form
    {

        #region "Kill Lock"

        /// <summary>
        /// Sends a lock command for one tag after three checks: an antenna is entered, a bank is
        /// chosen and the password parses to at least four entries. Each failed check shows a
        /// message in the current language and returns without sending anything. The lock status
        /// byte stays 0x00 for every call.
        /// </summary>
        private void btnULockTag_Click(object sender, EventArgs e)
        {
            byte btMemBank = 0x00;
            byte btLockStatus = 0x00;
            byte btAntenna = 0xFF;

            if (txtAntNo.Text.Length != 0)
            {
                // The antenna is shown counted from 1 and sent counted from 0, so an entry of 4
                // goes out as byte 3.
                btAntenna = Convert.ToByte(txtAntNo.Value - 1);
            }
            else
            {
                // m_FontIdx picks the language: 0 and 1 give the two Chinese texts, and any other
                // value gives English. Every message and log branch below follows this same
                // three-way pattern.
                if(m_FontIdx == 0)
                {
                    MessageBox.Show("请选择天线号");
                }
                else if (m_FontIdx == 1)
                {
                    MessageBox.Show("請選擇天線號");
                }
                else
                {
                    MessageBox.Show("Please select antenna number");
                }
                return;
            }

            if (cbbLockBank.SelectedIndex == -1)
            {
                if (m_FontIdx == 0)
                {
                    MessageBox.Show("请选择要操作的区域");
                }
                else if (m_FontIdx == 1)
                {
                    MessageBox.Show("請選擇要操作的區域");
                }
                else
                {
                    MessageBox.Show("Please select the area to operate");
                }
                return;
            }
            else
            {
                // The bank byte is the list position itself, so index 0 is sent as 0x00 and index
                // 3 as 0x03; reordering the items in cbbLockBank changes which bank is sent.
                btMemBank = Convert.ToByte(this.cbbLockBank.SelectedIndex);
            }

            // The password text is upper-cased before parsing, so lower-case hex is accepted.
            // StringToStringArray returns null for text it rejects, and that case is handled
            // before the length check.
            string[] strArray = CMDMethod.StringToStringArray(this.htxtLockPwd.Text.ToUpper(), 2);

            if (strArray == null)
            {
                if (m_FontIdx == 0)
                {
                    MessageBox.Show("输入字符无效");
                }
                else if (m_FontIdx == 1)
                {
                    MessageBox.Show("輸入字符無效");
                }
                else
                {
                    MessageBox.Show("Invalid input characters");
                }
                return;
            }
            // Fewer than four entries is refused. The conversion below is asked for a length of 4,
            // so that is the size requested for the password bytes.
            if (strArray.GetLength(0) < 4)
            {
                if (m_FontIdx == 0)
                {
                    MessageBox.Show("至少输入4个字节");
                }
                else if (m_FontIdx == 1)
                {
                    MessageBox.Show("至少輸入4個字節");
                }
                else
                {
                    MessageBox.Show("Enter at least 4 bytes");
                }
                return;
            }

            byte[] LockPwd = CMDMethod.StringArrayToByteArray(strArray, 4);

            // The reader address comes from m_curDevicesActivityParameter, so the command goes to
            // the reader that is currently active. No result of the call is checked in this
            // handler.
            MyReader.LockTagHz(m_curDevicesActivityParameter.btReaderAddr, btMemBank, btLockStatus, btAntenna, LockPwd);
            
        }

        /// <summary>
        /// Process LockTag Command
        /// [解析锁标签命令]
        /// </summary>
        /// <param name="msgTran"></param>
        private void ProcessLockTag(PridaBex.MessageTran msgTran)
        {
            // Tells three reply shapes apart by the length of AryData: a one-byte 0x00 status, a
            // three-byte success count, and anything else as a failure.
            string resultMsg = string.Empty;
            // A 1-byte reply is a bare status code; 0x00 is logged as done, any other code (a
            // refused password) as a failure below.
            if (msgTran.AryData.Length == 0x01 && msgTran.AryData[0] == 0x00)
            {
                if (msgTran.AryData[0] == 0x00)
                {
                    if (m_FontIdx == 0)
                    {
                        resultMsg = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                        WriteLog(lrtxtLog, "锁标签: " + resultMsg, 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        resultMsg = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                        WriteLog(lrtxtLog, "鎖標籤: " + resultMsg, 0);
                    }
                    else
                    {
                        resultMsg = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                        WriteLog(lrtxtLog, "Lock label: " + resultMsg, 0);
                    }

                }

                return;
            }
            else if (msgTran.AryData.Length == 0x03)
            {
                // The success count is the first two bytes, low byte first: bytes 0x05 and 0x01
                // give 5 + 1 * 256 = 261. The third byte is not read, and strTagOperation is put
                // in front of the logged line.
                int iTotal = Convert.ToInt32(msgTran.AryData[0] + msgTran.AryData[1] * 256);
                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, strTagOperation + "锁标签->成功数 " + iTotal.ToString(), 0);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, strTagOperation + "鎖標籤->成功數 " + iTotal.ToString(), 0);
                }
                else
                {
                    WriteLog(lrtxtLog, strTagOperation + "Lock label->Number of successes " + iTotal.ToString(), 0);
                }
                return;
            }
            else
            {
                resultMsg = "Unknown Error";
                // Any other length, including a one-byte non-zero code, lands here; the reason
                // logged is the text FormatErrorCode gives for the first byte.
                if (m_FontIdx == 0)
                {
                    resultMsg = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                    WriteLog(lrtxtLog, "锁标签->失败,失败原因: " + resultMsg, 0);
                }
                else if (m_FontIdx == 1)
                {
                    resultMsg = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                    WriteLog(lrtxtLog, "鎖標籤->失敗,失敗原因: " + resultMsg, 0);
                }
                else
                {
                    resultMsg = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                    WriteLog(lrtxtLog, "Lock label -> failure, failure reason: " + resultMsg, 0);
                }

            }
        }

        /// <summary>
        /// Sends a kill command. The checks match the lock handler except that no memory bank is
        /// chosen: an antenna must be entered, sent counted from 0, and the kill password must
        /// parse to at least four entries.
        /// </summary>
        private void btnKillTag_Click(object sender, EventArgs e)
        {
            byte btAntenna = 0xff;
            if (txtAntNo.Text.Length != 0)
            {
                btAntenna = Convert.ToByte(txtAntNo.Value - 1);
            }
            else
            {
                if (m_FontIdx == 0)
                {
                    MessageBox.Show("请选择天线号");
                }
                else if (m_FontIdx == 1)
                {
                    MessageBox.Show("請選擇天線號");
                }
                else
                {
                    MessageBox.Show("Please select antenna number");
                }
                return;
            }

            string[] strArray = CMDMethod.StringToStringArray(this.htxtKillPwd.Text.ToUpper(), 2);

            if (strArray == null)
            {
                if (m_FontIdx == 0)
                {
                    MessageBox.Show("输入字符无效");
                }
                else if (m_FontIdx == 1)
                {
                    MessageBox.Show("輸入字符無效");
                }
                else
                {
                    MessageBox.Show("Invalid input characters");
                }
                return;
            }
            if (strArray.GetLength(0) < 4)
            {
                if (m_FontIdx == 0)
                {
                    MessageBox.Show("至少输入4个字节");
                }
                else if (m_FontIdx == 1)
                {
                    MessageBox.Show("至少輸入4個字節");
                }
                else
                {
                    MessageBox.Show("Enter at least 4 bytes");
                }
                return;
            }

            // Converted with a length of 4, the same as the lock password.
            byte[] KillPwd = CMDMethod.StringArrayToByteArray(strArray, 4);

            MyReader.KillTag(m_curDevicesActivityParameter.btReaderAddr, btAntenna, KillPwd);
           
        }

        /// <summary>
        /// Process KillTag Command
        /// [解析销毁标签命令]
        /// </summary>
        /// <param name="msgTran"></param>
        private void ProcessKillTag(PridaBex.MessageTran msgTran)
        {
            // Parses the kill reply by the same length rules as ProcessLockTag; a three-byte reply
            // with bytes 0x02 and 0x00 logs a count of 2.
            string resultMsg = string.Empty;
            // Same reply layout as the lock command: 1 byte is a status, non-zero is a failure.
            if (msgTran.AryData.Length == 0x01 && msgTran.AryData[0] == 0x00)
            {
                if (msgTran.AryData[0] == 0x00)
                {
                    if (m_FontIdx == 0)
                    {
                        resultMsg = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                        WriteLog(lrtxtLog, "销毁标签: " + resultMsg, 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        resultMsg = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                        WriteLog(lrtxtLog, "銷毀標籤: " + resultMsg, 0);
                    }
                    else
                    {
                        resultMsg = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                        WriteLog(lrtxtLog, "Kill label: " + resultMsg, 0);
                    }
                }

                return;
            }
            else if (msgTran.AryData.Length == 0x03)
            {
                int iTotal = Convert.ToInt32(msgTran.AryData[0] + msgTran.AryData[1] * 256);
                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, strTagOperation + "销毁标签->成功数 " + iTotal.ToString(), 0);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, strTagOperation + "銷毀標籤->成功數 " + iTotal.ToString(), 0);
                }
                else
                {
                    WriteLog(lrtxtLog, strTagOperation + "Kill label->Number of successes " + iTotal.ToString(), 0);
                }

                return;
            }
            else
            {
                // Unlike the lock reply, this failure line does not translate the first byte and
                // reports only the fixed text. It also passes 1 as WriteLog's last argument, where
                // the success lines pass 0.
                resultMsg = "Unknown Error";
                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "销毁标签->失败,失败原因: " + resultMsg, 1);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "銷毀標籤->失敗,失敗原因: " + resultMsg, 1);
                }
                else
                {
                    WriteLog(lrtxtLog, "Kill label -> failure, failure reason: " + resultMsg, 1);
                }

            }
        }
        #endregion

        #region "Select Specific Tag"

        /// <summary>
        /// Checking the box sends the hex in hexSelectSpecificTag as a selection mask and disables
        /// the box against edits. Clearing it sends the cancel command and enables the box again.
        /// </summary>
        private void ckSelectSpecific_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckSelectSpecificTag.Checked)
            {
                this.hexSelectSpecificTag.Enabled = false;

                try
                {
                    byte btMaskLen = 0x00;
                    string[] strArray = CMDMethod.StringToStringArray(this.hexSelectSpecificTag.Text.ToUpper(), 2);

                    if (strArray == null)
                    {
                        if (m_FontIdx == 0)
                        {
                            MessageBox.Show("输入字符无效");
                        }
                        else if (m_FontIdx == 1)
                        {
                            MessageBox.Show("輸入字符無效");
                        }
                        else
                        {
                            MessageBox.Show("Invalid input characters");
                        }
                        return;
                    }

                    // Every entry is converted rather than a fixed count, so the mask has as many
                    // bytes as the text gives.
                    byte[] MaskData = CMDMethod.StringArrayToByteArray(strArray, strArray.Length);
                    // The length byte is half the entry count rounded up: 12 entries give 6, and 5
                    // entries give 2 + 1 = 3. Convert.ToByte throws once the result passes 255,
                    // and the catch below turns that into a message box.
                    btMaskLen = Convert.ToByte(strArray.Length / 2 + strArray.Length % 2);

                    MyReader.SelectSpecificTag(m_curDevicesActivityParameter.btReaderAddr, btMaskLen, 0x00, MaskData);

                }
                catch (System.Exception ex)
                {
                    // Any exception from parsing or sending is shown with its own message, not one
                    // of the three language texts.
                    MessageBox.Show(ex.Message);
                }



            }
            else
            {
                // Cancel is sent on every uncheck, whether or not a selection was sent before.
                MyReader.CancelSpecificTag(m_curDevicesActivityParameter.btReaderAddr);
                this.hexSelectSpecificTag.Enabled = true;
            }

        }

        /// <summary>
        /// Process SelectSpecifiTag Command
        /// [解析指定Tag命令]
        /// </summary>
        /// <param name="msgTran"></param>
        private void ProcessSelectSpecificTag(PridaBex.MessageTran msgTran)
        {
            // Logs the reply to a select command. Only a one-byte 0x00 reply is logged as a status
            // through FormatErrorCode. A one-byte non-zero code returns with no log line, and any
            // other length is logged as a failure with the fixed text.
            string resultMsg = string.Empty;
            if (msgTran.AryData.Length == 0x01)
            {
                if (msgTran.AryData[0] == 0x00)
                {
                    if (m_FontIdx == 0)
                    {
                        resultMsg = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                        WriteLog(lrtxtLog, "指定EPC访问标签: " + resultMsg, 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        resultMsg = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                        WriteLog(lrtxtLog, "指定EPC訪問標籤: " + resultMsg, 0);
                    }
                    else
                    {
                        resultMsg = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                        WriteLog(lrtxtLog, "Specify EPC access tag: " + resultMsg, 0);
                    }
                }

                return;
            }
            else
            {
                resultMsg = "Unknown Error";
                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "指定EPC访问标签->失败,失败原因: " + resultMsg, 1);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "指定EPC訪問標籤->失敗,失敗原因: " + resultMsg, 1);
                }
                else
                {
                    WriteLog(lrtxtLog, "Specify EPC access tag-> failure, failure reason: " + resultMsg, 1);
                }

            }
        }

        /// <summary>
        /// Process CancelSpecificTag Command
        /// [解析取消指定Tag命令]
        /// </summary>
        /// <param name="msgTran"></param>
        private void ProcessCancelSpecificTag(PridaBex.MessageTran msgTran)
        {
            // Uses the same rules as ProcessSelectSpecificTag, here for the reply to the cancel
            // command.
            string resultMsg = string.Empty;
            if (msgTran.AryData.Length == 0x01)
            {
                if (msgTran.AryData[0] == 0x00)
                {
                    if (m_FontIdx == 0)
                    {
                        resultMsg = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                        WriteLog(lrtxtLog, "取消指定EPC访问标签: " + resultMsg, 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        resultMsg = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                        WriteLog(lrtxtLog, "取消指定EPC訪問標籤: " + resultMsg, 0);
                    }
                    else
                    {
                        resultMsg = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                        WriteLog(lrtxtLog, "Cancel Specify EPC access tag: " + resultMsg, 0);
                    }
                }

                return;
            }
            else
            {
                resultMsg = "Unknown Error";
                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "取消指定EPC访问标签->失败,失败原因: " + resultMsg, 1);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "取消指定EPC訪問標籤->失敗,失敗原因: " + resultMsg, 1);
                }
                else
                {
                    WriteLog(lrtxtLog, "Cancel Specify EPC access tag-> failure, failure reason: " + resultMsg, 1);
                }

            }
        }
        #endregion

        #region "Heartbeat package"

        /// <summary>
        /// RefreshDeviceAlive
        /// [刷新设备是否在线]
        /// </summary>
        /// <param name="SocketIpPort">port</param>
        /// <param name="sDeviceMac">Mac of Device</param>
        private void RefreshDeviceAlive(string SocketIpPort, string sDeviceMac)
        {
            // When called off the thread that owns the form, Invoke runs this same method on the
            // form's thread and waits for it to finish; the outer call then returns without
            // touching the list.
            if (this.InvokeRequired)
            {
                RefreshDeviceAlivePackage d = new RefreshDeviceAlivePackage(RefreshDeviceAlive);
                this.Invoke(d, new object[] { SocketIpPort, sDeviceMac });
                return;
            }
            else
            {
                // Rows match when the text in column 1 equals SocketIpPort. Only the first match
                // is updated, with column 4 set to "1" and column 5 to the given text. If no row
                // matches, nothing changes.
                for (int i = 0; i < listView_DeviceInfo.Items.Count; i++)
                {
                    if (listView_DeviceInfo.Items[i].SubItems[1].Text == SocketIpPort)
                    {
                        listView_DeviceInfo.Items[i].SubItems[4].Text = "1";
                        listView_DeviceInfo.Items[i].SubItems[5].Text = sDeviceMac;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// ProcessGetDeviceAlivePackage
        /// [解析心跳包]
        /// </summary>
        /// <param name="msgTran"></param>
        private void ProcessGetDeviceAlivePackage(PridaBex.MessageTran msgTran)
        {
            // The log label is the socket address and port, or the opcode number when
            // SocketIp_Port is empty.
            string sPortId = "";

            if (msgTran.SocketIp_Port != "")
            {
                sPortId = msgTran.SocketIp_Port;
            }
            else
            {
                sPortId = msgTran.Opcode.ToString();
            }

            if (m_FontIdx == 0)
            {
                // The whole payload, first byte included, is written to the log.
                WriteLog(lrtxtLog, "收到设备:" + sPortId + " 心跳包->心跳数据:" + CMDMethod.ByteArrayToString(msgTran.AryData, 0, msgTran.AryData.Length), 0);
            }
            else if (m_FontIdx == 1)
            {
                WriteLog(lrtxtLog, "收到設備:" + sPortId + " 心跳包->心跳數據:" + CMDMethod.ByteArrayToString(msgTran.AryData, 0, msgTran.AryData.Length), 0);
            }
            else
            {
                WriteLog(lrtxtLog, "Receive Device:" + sPortId + " Heartbeat package->heartbeat data:" + CMDMethod.ByteArrayToString(msgTran.AryData, 0, msgTran.AryData.Length), 0);
            }

            // The device text skips the first payload byte and takes the rest, so a 7-byte payload
            // gives the text for bytes 1 to 6.
            string sMac = CMDMethod.ByteArrayToString(msgTran.AryData, 1, msgTran.AryData.Length - 1);

            // The row lookup uses SocketIp_Port itself, not the opcode fallback used for the log
            // label.
            RefreshDeviceAlive(msgTran.SocketIp_Port, sMac);
        }


        #endregion

        #region "RunInventory"
        /// <summary>
        /// 循环库存timer【cycle inventory】
        /// </summary>
        private void RunInventory_Once()
        {
            // Called off the form's thread, the method re-enters itself through Invoke, so every
            // read and write of the controls and counters below happens on the form's thread.
            if (this.InvokeRequired)
            {
                RunInventory_Once_Unsafe d = new RunInventory_Once_Unsafe(RunInventory_Once);
                this.Invoke(d);
                return;
            }
            else
            {
                // m_nInventoryRoundsLeft counts down by one each call; at 0 the UI returns to the
                // idle state.
                if (m_nInventoryRoundsLeft > 0)
                {
                    // In cycle mode, m_LoopCountFlag lets only the first call of a run send
                    // InventoryOnce, with numericUpDown1's value passed as a UInt16; later calls
                    // only count down. Without cycle mode, each call sends one plain
                    // InventoryOnce.
                    if (ckDevicesCycles.Checked)
                    {
                        if (m_LoopCountFlag == true)
                        {
                            MyReader.InventoryOnce(m_curDevicesActivityParameter.btReaderAddr, Convert.ToUInt16(numericUpDown1.Value));
                            m_LoopCountFlag = false;
                        }
                    }
                    else
                    {
                        MyReader.InventoryOnce(m_curDevicesActivityParameter.btReaderAddr);
                    }
                    // A count of 65535 is never decremented, so such a run does not reach 0 here.
                    // Any other count runs down: a start of 3 sends rounds at 3, 2 and 1, shows 2,
                    // 1 and 0, and only the fourth call takes the 0 branch.
                    if (m_nInventoryRoundsLeft != 65535)
                        m_nInventoryRoundsLeft--;
                    // numericUpDown1 shows the rounds left, so the value the user entered is
                    // overwritten while a run goes on.
                    numericUpDown1.Value = m_nInventoryRoundsLeft;
                }
                else if (m_nInventoryRoundsLeft == 0)
                {
                    // Restores the idle flags and button like the stop path of
                    // btRealTimeInventory_Click, but sends no stop command and leaves
                    // ckSwitchUserWorkMode and tmrCheckEpc as they are.
                    m_bInventory = false;
                    m_nLockTab = 0;
                    btRealTimeInventory.BackColor = System.Drawing.Color.WhiteSmoke;
                    btRealTimeInventory.ForeColor = System.Drawing.Color.DarkBlue;
                    if (m_FontIdx == 0)
                    {
                        this.btRealTimeInventory.Text = "开始寻标签";
                    }
                    else if (m_FontIdx == 1)
                    {
                        this.btRealTimeInventory.Text = "開始尋標籤";
                    }
                    else
                    {
                        this.btRealTimeInventory.Text = "<StartInv>";
                    }
                }
            }
        }

        /// <summary>
        /// 实时盘存【Real-time inventory】
        /// </summary>
        private void btRealTimeInventory_Click(object sender, EventArgs e)
        {
            // The body runs through Invoke, which on the form's own thread just calls it in place,
            // so the start and stop branches both complete before the click returns.
            this.Invoke(new EventHandler(delegate
            {
                if (m_bInventory)
                {
                    // Stopping: the flag is cleared first so a pending RunInventory_Once cannot
                    // start another round while the stop command is being sent.
                    m_bInventory = !m_bInventory;
                    m_nLockTab = 0;
                    btRealTimeInventory.BackColor = System.Drawing.Color.WhiteSmoke;
                    btRealTimeInventory.ForeColor = System.Drawing.Color.DarkBlue;
                    if (m_FontIdx == 0)
                    {
                        this.btRealTimeInventory.Text = "开始寻标签";
                    }
                    else if (m_FontIdx == 1)
                    {
                        this.btRealTimeInventory.Text = "開始尋標籤";
                    }
                    else
                    {
                        this.btRealTimeInventory.Text = "<StartInv>";
                    }

                    // Manual inventory and user work mode exclude each other: ckSwitchUserWorkMode
                    // can be used again only once a run is stopped, and the start branch below
                    // disables it.
                    ckSwitchUserWorkMode.Enabled = true;
                    MyReader.StopRfInventory(m_curDevicesActivityParameter.btReaderAddr, 0x00);
                    tmrCheckEpc.Enabled = false;
                }
                else
                {
                    // A count of 0 would end the run straight away at the 0 branch of
                    // RunInventory_Once, so it is raised to at least 1.
                    if (numericUpDown1.Value == 0)
                    {
                        numericUpDown1.Value = 1;
                    }

                    // The count is copied once at start; from then on RunInventory_Once counts
                    // down m_nInventoryRoundsLeft and writes it back into numericUpDown1.
                    m_nInventoryRoundsLeft = Convert.ToInt32(numericUpDown1.Value);
                    m_bInventory = true;
                    // m_nLockTab is 1 while a run or user work mode is active and 0 when idle, the
                    // same values ckWorkModeTimer_CheckedChanged sets.
                    m_nLockTab = 1;
                    btRealTimeInventory.BackColor = System.Drawing.Color.DarkBlue;
                    btRealTimeInventory.ForeColor = System.Drawing.Color.White;
                    if (m_FontIdx == 0)
                    {
                        this.btRealTimeInventory.Text = "停止寻标签";
                    }
                    else if (m_FontIdx == 1)
                    {
                        this.btRealTimeInventory.Text = "停止尋標籤";
                    }
                    else
                    {
                        this.btRealTimeInventory.Text = "<StopInv>";
                    }
                    ckSwitchUserWorkMode.Enabled = false;
                    tmrCheckEpc.Enabled = true;
                    // Must be set before RunInventory_Once so that cycle mode sends its single
                    // counted command.
                    m_LoopCountFlag = true;
                    this.ledRealAnt.Text = "";
                    // The start time goes into the inventory buffer before the first round is
                    // sent.
                    m_curInventoryBuffer.dtStartInventory = DateTime.Now;
                    // The first round is sent directly from here; later rounds depend on further
                    // calls to RunInventory_Once.
                    RunInventory_Once();

                }
            }));
        }

        /// <summary>
        /// Process StopInventory Command
        /// [解析停止盘存命令]
        /// </summary>
        /// <param name="msgTran"></param>
        private void ProcessStopRfInventory(PridaBex.MessageTran msgTran)
        {
            // Logs the reply to the stop command. A one-byte 0x00 is logged as success, and a
            // one-byte non-zero code returns with no log line. Any other length is logged as a
            // failure with the fixed text.
            string resultMsg = string.Empty;
            if (msgTran.AryData.Length == 0x01)
            {
                if (msgTran.AryData[0] == 0x00)
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "停止寻标签->成功", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "停止尋標籤->成功", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "StopRfInventory->Success", 0);
                    }
                }

                return;
            }
            else
            {
                resultMsg = "Unknown Error";
                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "停止寻标签->失败,失败原因: " + resultMsg, 1);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "停止尋標籤->失敗,失敗原因: " + resultMsg, 1);
                }
                else
                {
                    WriteLog(lrtxtLog, "StopRfInventory-> failure, failure reason: " + resultMsg, 1);
                }

            }
        }
        #endregion

        /// <summary>
        /// 刷新盘存值【refresh】
        /// </summary>
        private void btRealFresh_Click(object sender, EventArgs e)
        {
            // Resets the stored inventory results and the displays listed below: the three
            // counters, the antenna text, the RSSI bounds, the grid and ListInvEpc, along with the
            // totals m_nTotal, m_Ant_nTotal and m_Rx_nTotal. It touches no inventory flag and
            // sends no command.
            m_curInventoryBuffer.ClearInventoryResult();
            this.ledReal1.Text = "0";
            this.ledReal3.Text = "0";
            this.ledReal5.Text = "0";
            this.ledRealAnt.Text = "";
            this.tbRealMaxRssi.Text = "0";
            this.tbRealMinRssi.Text = "0";
            this.dataGridViewMultiAntInv.Rows.Clear();
            ListInvEpc.Clear();
            m_nTotal = 0;
            m_Ant_nTotal = 0;
            m_Rx_nTotal = 0;

        }

        /// <summary>
        /// 定时获取固件版本，防止自动模式超时断开
        /// </summary>
        private void ckWorkModeTimer_CheckedChanged(object sender, EventArgs e)
        {
            // Switching user work mode on requests the release info and disables the manual
            // inventory and antenna buttons; switching it off queries the device version and
            // enables them again. m_nLockTab and tmrCheckEpc are set to match.
            this.Invoke(new EventHandler(delegate
            {
                if (ckSwitchUserWorkMode.Checked)
                {
                    // While this mode is on, btRealTimeInventory and both antenna parameter
                    // buttons are disabled, so no manual run or antenna change can start.
                    MyReader.GetReaderReleaseInfo(m_curDevicesActivityParameter.btReaderAddr);
                    this.btRealTimeInventory.Enabled = false;
                    this.btnGetAntParameter.Enabled = false;
                    this.btnSetAntParameter.Enabled = false;
                    m_nLockTab = 1;
                    // Switching on restarts the inventory start time, just as the manual start
                    // button does.
                    m_curInventoryBuffer.dtStartInventory = DateTime.Now;
                    this.tmrCheckEpc.Enabled = true;
                }
                else
                {
                    // Switching off asks for the device version and turns tmrCheckEpc off again,
                    // the reverse of the branch above.
                    MyReader.GetDeviceVersion(m_curDevicesActivityParameter.btReaderAddr);
                    this.btRealTimeInventory.Enabled = true;
                    this.btnGetAntParameter.Enabled = true;
                    this.btnSetAntParameter.Enabled = true;
                    m_nLockTab = 0;
                    this.tmrCheckEpc.Enabled = false;
                }

            }));

        }


    }
}
