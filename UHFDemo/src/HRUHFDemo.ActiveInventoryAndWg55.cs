/*
 * Windows Forms handlers for an RFID reader form. They set and read active-device RF antenna
 * parameters, run a single-antenna inventory and parse its replies, and manage a list of 4-byte
 * VIP card numbers imported from text files. The list can be edited, exported or deleted on the
 * device, and a file can be sent to device flash in 512-byte blocks. Button handlers send commands
 * through MyReader to the reader at m_curDevicesActivityParameter.btReaderAddr, and the Process*
 * methods decode each MessageTran reply by payload length. The Process* methods log in simplified
 * Chinese, traditional Chinese or English, chosen by m_FontIdx. The inventory parser and the
 * import routines share ListInvEpc/dataGridViewMultiAntInv and List4ByteVip/dgv4ByteVip, and each
 * list must be kept in step with its grid for the duplicate checks to work.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using System.IO;
using System.Threading;//线程类的引用
using System.Media;//播放声音类的引用
using System.Security.Cryptography;

using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Linq.Expressions;
using PridaBex;



namespace UHFDemo
{
    public partial class HRUHFDemo : Form
    {

        #region 设置读写模块额外参数
        //设置有源设备RF天线参数
        private void btnSetWbAntParameter_Click(object sender, EventArgs e)
        {
            // Convert.ToByte throws on a non-numeric channel text, on a value above 255, or on a
            // SelectedIndex of -1 when a combo box has no selection. The catch shows the message
            // and nothing is sent.
            try
            {
                // The block is 16 bytes, but only bytes 0 to 4 are filled and the rest stay zero.
                // Byte 0 is the position that ProcessGetWbAntParameter reads back into
                // u8Ant01Enabled.
                byte[] pram = new byte[16];
                pram[0] = 0x01;
                // The combo box position itself, not its text, becomes the byte value, so
                // reordering the list items changes what is sent.
                pram[1] = Convert.ToByte(cbu8Ant01AirRate.SelectedIndex);
                pram[2] = Convert.ToByte(nuRfAnt1PowerDbm.Value);
                pram[3] = Convert.ToByte(nudAntChannelNumber01.Text);
                pram[4] = Convert.ToByte(cbAntAttenuator.SelectedIndex);

                MyReader.SetWbAntParameter(m_curDevicesActivityParameter.btReaderAddr, pram);
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }
        /// <summary>
        /// A reply counts as success only when the payload is exactly one byte and that byte is
        /// 0x00. Every other payload falls through to the failure log below.
        /// </summary>
        private void ProcessSetWbAntParameter(MessageTran msgTran)
        {
            string strErrorCode = string.Empty;

            if (msgTran.AryData.Length == 1)
            {
                if (msgTran.AryData[0] == 0x00)
                {
                    // m_FontIdx selects the log language: 0 is simplified Chinese, 1 is
                    // traditional Chinese and any other value is English. The same three-way split
                    // repeats in every handler here.
                    if (m_FontIdx == 0)
                        WriteLog(lrtxtLog, "设置有源设备RF天线参数->成功", 0);
                    else if (m_FontIdx == 1)
                        WriteLog(lrtxtLog, "設置有源設備RF天線參數->成功", 0);
                    else
                        WriteLog(lrtxtLog, "Set active device RF antenna parameters -> success", 0);

                    // The early return keeps the success case from reaching the failure logging
                    // below.
                    return;
                }
            }


            // This is reached for a one-byte non-zero status or for a payload of any other length.
            // In both cases byte 0 is formatted as the error code, so an empty payload would throw
            // here.
            if (m_FontIdx == 0)
            {
                strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                WriteLog(lrtxtLog, "设置有源设备RF天线参数->失败,失败原因: " + strErrorCode, 1);
            }
            else if (m_FontIdx == 1)
            {
                strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                WriteLog(lrtxtLog, "設置有源設備RF天線參數->失敗​​,失敗原因: " + strErrorCode, 1);
            }
            else
            {
                strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                WriteLog(lrtxtLog, "Set active device RF antenna parameters-> failed, failure reason: " + strErrorCode, 1);
            }

        }
        //获取有源设备RF天线参数
        private void btnGetWbAntParameter_Click(object sender, EventArgs e)
        {
            MyReader.GetWbAntParameter(m_curDevicesActivityParameter.btReaderAddr);
        }
        /// <summary>
        /// Only a payload of exactly 16 bytes is taken as the parameter block. Its bytes are stored
        /// by index into m_curWbAntParameter, and bytes 11 to 15 are not read.
        /// </summary>
        private void ProcessGetWbAntParameter(MessageTran msgTran)
        {

            string strErrorCode = string.Empty ;

            if (msgTran.AryData.Length == 0x10)
            {
                // The stored reader address is overwritten with the address of the reader that
                // replied, so later commands in this form go to that reader.
                m_curDevicesActivityParameter.btReaderAddr = msgTran.ReadId;
                m_curWbAntParameter.u8Ant01Enabled = msgTran.AryData[0];
                m_curWbAntParameter.u8Ant01AirRate = msgTran.AryData[1];
                m_curWbAntParameter.u8Ant01Power = msgTran.AryData[2];

                m_curWbAntParameter.u8Ant01ChannelNumber = msgTran.AryData[3];
                m_curWbAntParameter.u8Ant01Attenuator = msgTran.AryData[4];

                m_curWbAntParameter.u8Ant02Enabled = msgTran.AryData[5];
                m_curWbAntParameter.u8Ant02AirRate = msgTran.AryData[6];
                m_curWbAntParameter.u8Ant02Power = msgTran.AryData[7];
                m_curWbAntParameter.u8Ant02ChannelNumber = msgTran.AryData[8];
                m_curWbAntParameter.u8Ant02Rssi = msgTran.AryData[9];
                // Only the first reserved byte is copied from the payload.
                m_curWbAntParameter.U10_u8Reserved[0] = msgTran.AryData[10];

                // This is called after all fields are stored, so the refresh sees the new values.
                RefreshReadSetting(msgTran.Cmd);

                if (m_FontIdx == 0) WriteLog(lrtxtLog, "获取有源设备RF天线参数->成功", 0);
                else if (m_FontIdx == 1) WriteLog(lrtxtLog, "獲取有源設備RF天線參數->成功", 0);
                else WriteLog(lrtxtLog, "Get active device RF antenna parameters -> success", 0);

            }

            else
            {
                // Any payload length other than 16 is treated as a failure, with byte 0 taken as
                // the error code.
                if (m_FontIdx == 0)
                {

                    strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                    WriteLog(lrtxtLog, "获取有源设备RF天线参数->失败,失败原因: " + strErrorCode, 1);
                }
                else if (m_FontIdx == 1)
                {
                    strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                    WriteLog(lrtxtLog, "獲取有源設備RF天線參數->失敗​​,失敗原因: " + strErrorCode, 1);
                }
                else
                {
                    strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                    WriteLog(lrtxtLog, "Get active device RF antenna parameters-> failed, failure reason: " + strErrorCode, 1);
                }

            }

        }


        //单标签发送消息
        private void butStartInventory_Click(object sender, EventArgs e)
        {
            // The tag-list checkbox and start button stay disabled while the inventory runs, so
            // bTagList cannot change mid-run. butSotpInventory_Click enables them again.
            ckTagList.Enabled = false;
            butStartInventory.Enabled = false;

            // The antenna is 1-based in the UI and 0-based on the wire, so nuAntNoX = 1 sends byte
            // 0. A value of 0 would give -1, which Convert.ToByte rejects with OverflowException.
            MyReader.SpecificAntennaInventoryOnce(
                m_curDevicesActivityParameter.btReaderAddr,
                Convert.ToByte(nuAntNoX.Value -1),
                Convert.ToByte(nuAntPowX.Value),
                Convert.ToByte(nuAntTimeX.Value)
                );
        }
        //单些标签指定天线快速盘存解析
        private void ProcessSpecificAntennaInventoryOnce(MessageTran msgTran)
        {

            // The reply kind is chosen by payload length. One byte is a status, three bytes are an
            // end-of-inventory count, four bytes are an RF error code, and any other length is a
            // tag record.
            if (msgTran.AryData.Length == 0x01)
            {
                // Only 0x00 is logged as success; any other status byte is logged as the antenna
                // being unavailable.
                if (msgTran.AryData[0] == 0x00)
                {

                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "指定天线快速盘存->成功", 0);

                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "指定天線快速盤存->成功", 0);

                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Specific Antenna fast inventory -> Success", 0);
                    }
                }
                else
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "指定天线快速盘存->当前天线不可用...", 1);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "指定線快速盤存->當前天線不可用...", 1);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Specific Antenna fast inventory -> current antenna is not available...", 1);
                    }
                }
                RefreshInventoryReal(CMD.CMD_SPECIFIC_PARA_INVENTORY);

            }
            else if (msgTran.AryData.Length == 0x03)
            {
                // The read count is a little-endian 16-bit value. For example, bytes 0x2C, 0x01
                // give 44 + 1 * 256 = 300, which is added to m_Ant_nTotal. Byte 2 is the 0-based
                // antenna and is shown plus one.
                int nLogLen = msgTran.AryData[0] + msgTran.AryData[1] * 256;
                m_Ant_nTotal += nLogLen;

                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "指定天线快速盘存->" + msgTran.SocketIp_Port + ":当前天线->" + (msgTran.AryData[2] + 1).ToString() +
                        " 盘存结束,盘存数据 " + nLogLen.ToString(), 0);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "指定天線快速盤存->" + msgTran.SocketIp_Port + ":當前天線->" + (msgTran.AryData[2] + 1).ToString() +
                        " 盤存結束,盤存數據 " + nLogLen.ToString(), 0);
                }
                else
                {
                    WriteLog(lrtxtLog, "Specific Antenna fast inventory->" + msgTran.SocketIp_Port + ":Current antenna->" + (msgTran.AryData[2] + 1).ToString() +
                        " Inventory end, inventory data " + nLogLen.ToString(), 0);
                }
                RefreshInventoryReal(CMD.CMD_SPECIFIC_PARA_INVENTORY);

            }
            else if (msgTran.AryData.Length == 0x04)
            {
                // The four bytes are printed from the last to the first, so a payload of 01 02 03
                // 04 shows as "0x04030201".
                string strErr = "0x" + string.Format("{0:X2}", msgTran.AryData[3])
                                + string.Format("{0:X2}", msgTran.AryData[2])
                                + string.Format("{0:X2}", msgTran.AryData[1])
                                + string.Format("{0:X2}", msgTran.AryData[0]);

                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "检测到RF异常:异常代码:" + strErr + " -->" + msgTran.SocketIp_Port, 1);
                    // The same code also goes to the text log, tagged with the opcode in two hex
                    // digits and the socket address.
                    MyReader.WriteTxtLog("检测到RF异常:异常代码:" + strErr, string.Format("{0:X2} ", msgTran.Opcode) + msgTran.SocketIp_Port);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "檢測到RF異常:異常代碼:" + strErr + " -->" + msgTran.SocketIp_Port, 1);
                    MyReader.WriteTxtLog("檢測到RF異常:異常代碼:" + strErr, string.Format("{0:X2} ", msgTran.Opcode) + msgTran.SocketIp_Port);
                }
                else
                {
                    WriteLog(lrtxtLog, "RF Error:Error Code:" + strErr + " -->" + msgTran.SocketIp_Port, 1);
                    MyReader.WriteTxtLog("RF Error:Error Code:" + strErr, string.Format("{0:X2} ", msgTran.Opcode) + msgTran.SocketIp_Port);
                }

                RefreshInventoryReal(CMD.CMD_SPECIFIC_PARA_INVENTORY);
            }

            else
            {
                // In a tag record, byte 0 is a length nlen_Uid, byte 1 is RSSI, bytes 2 and 3 are
                // PC, and the EPC starts at byte 4. The antenna sits at index nlen_Uid and an
                // optional timestamp follows it. A record too short for these reads throws and is
                // logged by the catch.
                try
                {
                    int nLen = msgTran.AryData.Length;
                    int nlen_Uid = msgTran.AryData[0];
                    // The EPC length is nlen_Uid - 4. For example, nlen_Uid = 16 takes bytes 4 to
                    // 15 (12 bytes) as the EPC and reads the antenna at index 16.
                    string strEPC = CMDMethod.ByteArrayToString(msgTran.AryData, 1 + 3, nlen_Uid - 4);
                    string strPC = CMDMethod.ByteArrayToString(msgTran.AryData, 2, 2);


                    // m_nTotal wraps back to 0 once it reaches 999999, while m_Rx_nTotal keeps
                    // counting.
                    m_Rx_nTotal++;
                    m_nTotal++;
                    if (m_nTotal >= 999999) m_nTotal = 0;

                    string strDataType = "";
                    if (m_FontIdx == 0)
                    {
                        strDataType = "指定天线寻标签";
                    }
                    else if (m_FontIdx == 1)
                    {
                        strDataType = "指定天线寻标签";
                    }
                    else
                    {
                        strDataType = "Specific Antenna Inventory";
                    }



                    //RSSI
                    int nRSSI_AP = msgTran.AryData[1];
                    // The upper five bits of the RSSI byte (nRSSI_Mantissa >> 3) are used as a
                    // power of two. The low three bits are added to 1 as eighths.
                    int nRSSI_Exp = nRSSI_AP & 0x07;
                    int nRSSI_Mantissa = nRSSI_AP & 0xF8;
                    // For example, byte 0x2A gives an upper value of 5 and a low value of 2. Then
                    // 2^5 * 1.25 = 40, 20 * log10(40) is about 32.04, and -(110 - 32.04) is about
                    // -77.96. Convert.ToInt32 rounds that to -78 dBm.
                    double nRssi = -(110 - (20 * Math.Log10(Math.Pow(2, nRSSI_Mantissa >> 3) * (1 + (nRSSI_Exp / 8.0)))));
                    string strRSSI = Convert.ToInt32(nRssi) + "dBm";

                    //显示信号强度
                    SetMaxMinRSSI(Convert.ToInt32(nRssi));


                    //天线
                    byte btAnt = msgTran.AryData[nlen_Uid];

                    // The timestamp block is read only when the record runs past the antenna byte.
                    // It needs eight bytes after the antenna, which are year, month, day, hour,
                    // minute, second and a two-byte millisecond value.
                    string StrTime = "";

                    // When the record has two or fewer bytes from the antenna index on, the time
                    // comes from the PC clock instead of the device.
                    if (nLen - nlen_Uid > 2)
                    {
                        // Milliseconds are little-endian, so 0xF4, 0x01 gives 500 and prints as
                        // ".500". The year byte is printed after a literal "20" prefix.
                        int MsTime = msgTran.AryData[nlen_Uid + 7] + msgTran.AryData[nlen_Uid + 8] * 256;
                        StrTime = "20";
                        StrTime = StrTime + msgTran.AryData[nlen_Uid + 1].ToString("D2") + "-";    //year
                        StrTime = StrTime + msgTran.AryData[nlen_Uid + 2].ToString("D2") + "-";    //month
                        StrTime = StrTime + msgTran.AryData[nlen_Uid + 3].ToString("D2") + " ";    //day
                        StrTime = StrTime + msgTran.AryData[nlen_Uid + 4].ToString("D2") + ":";
                        StrTime = StrTime + msgTran.AryData[nlen_Uid + 5].ToString("D2") + ":";
                        StrTime = StrTime + msgTran.AryData[nlen_Uid + 6].ToString("D2") + ".";
                        StrTime = StrTime + MsTime.ToString("D3");


                    }
                    else
                    {
                        StrTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    }
                    ////天线信息

                    m_curInventoryBuffer.nCurrentAnt = btAnt;
                    // The antenna is shown 1-based, so a stored btAnt of 0 displays as "1".
                    string strAntId = (btAnt + 1).ToString();


                    // With the tag list enabled, a repeat EPC only updates its existing row
                    // (count, RSSI, antenna, time) and returns early. No new row is added and no
                    // Wiegand value is computed.
                    if (bTagList)
                    {
                        if (ListInvEpc.Contains(strEPC))
                        {
                            for (int i = 0; i < dataGridViewMultiAntInv.RowCount; i++)
                            {
                                if (dataGridViewMultiAntInv.Rows[i].Cells[(int)DGVInvDbCoLum.EPC].Value.ToString()
                                    == strEPC)
                                {
                                    // At 100000 or more the count is first set to 0 and then
                                    // incremented, so it wraps to 1.
                                    if (Convert.ToInt32(dataGridViewMultiAntInv.Rows[i].Cells[(int)DGVInvDbCoLum.ReadCount].Value) >= 100000)
                                    {
                                        dataGridViewMultiAntInv.Rows[i].Cells[(int)DGVInvDbCoLum.ReadCount].Value = 0;
                                    }
                                    dataGridViewMultiAntInv.Rows[i].Cells[(int)DGVInvDbCoLum.ReadCount].Value = Convert.ToInt32(dataGridViewMultiAntInv.Rows[i].Cells[(int)DGVInvDbCoLum.ReadCount].Value) + 1;
                                    dataGridViewMultiAntInv.Rows[i].Cells[(int)DGVInvDbCoLum.Rssi].Value = strRSSI;
                                    dataGridViewMultiAntInv.Rows[i].Cells[(int)DGVInvDbCoLum.Ant].Value = strAntId;
                                    dataGridViewMultiAntInv.Rows[i].Cells[(int)DGVInvDbCoLum.Desc].Value = StrTime;
                                    break;
                                }
                            }
                            // The early return skips the refresh at the end of the method, so the
                            // same end time and refresh are done here.
                            m_curInventoryBuffer.dtEndInventory = DateTime.Now;
                            RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
                            //3AH命令 指定天线询查标签不用刷新列表
                            return;
                        }


                    }
                    // A Wiegand value is built only when the EPC text without spaces is 24
                    // characters. Raw payload bytes 4 to 15 are then copied rather than the text
                    // being parsed back.
                    string StrWG55 = "";
                    if (cbWg55.Checked)
                    {
                        if (strEPC.Replace(" ", "").Length == 24)
                        {
                            byte[] btArryEpc = new byte[12]; // EPC转为12字节数组传进去用于转换为韦根码
                            byte[] btResult = new byte[4];
                            Array.Copy(msgTran.AryData, 1 + 3, btArryEpc, 0, 12);
                            btResult = MyReader.Get_TW_Wiegand55(btArryEpc, WGPosionS, WGBitS);
                            // The four result bytes become two big-endian 16-bit numbers of five
                            // digits each. For example, 01 02 00 0A becomes "00258:00010".
                            StrWG55 = (string.Format("{0:D5}", btResult[0] * 256 + btResult[1])) + ":" + (string.Format("{0:D5}", btResult[2] * 256 + btResult[3]));
                        }
                    }
                    // The ASCII column is always added empty.
                    string strEPCAscii = "";
                    // The row, the ListInvEpc entry and the nTagCount increment happen in one
                    // delegate on the grid's thread, which keeps the list and the grid matched.
                    // With the tag list off, every read adds a new row.
                    ListInvEpcCrossThreadOperateControl addTagRow = new ListInvEpcCrossThreadOperateControl(delegate
                    {
                        ListInvEpc.Add(strEPC);
                        dataGridViewMultiAntInv.Rows.Add(dataGridViewMultiAntInv.RowCount + 1, strEPC, strEPCAscii, strPC, 1, strRSSI, strAntId, StrTime, StrWG55, strDataType);
                        m_curInventoryBuffer.nTagCount++;
                    });
                    dataGridViewMultiAntInv.Invoke(addTagRow);
                }
                catch (Exception ex)
                {
                    WriteLog(lrtxtLog, ex.Message, 1);
                }
                // This is reached after a new row is added or after a caught exception, so the end
                // time and refresh happen either way.
                m_curInventoryBuffer.dtEndInventory = DateTime.Now;
                RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
            }

        }
        //停止指定天线快速盘存
        private void butSotpInventory_Click(object sender, EventArgs e)
        {
            ckTagList.Enabled = true;
            butStartInventory.Enabled = true;

            // The stop button enables the start controls before the stop command is sent.
            MyReader.StopRfInventory(m_curDevicesActivityParameter.btReaderAddr, 0);
        }
        private void ckTagList_CheckedChanged(object sender, EventArgs e)
        {
            // ProcessSpecificAntennaInventoryOnce reads bTagList to decide between updating a
            // repeat EPC and adding a new row.
            bTagList = ckTagList.Checked;
        }
        private void button1_Click_1(object sender, EventArgs e)
        {
            btRealFresh_Click(sender, e);
        }

        private void ckNewLine_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is stored before the refresh so the redraw uses the new setting.
            ckNewLine_Flag = ckNewLine.Checked;
            btRealFresh_Click(sender, e);
        }

        private void ckAnt_CheckedChanged(object sender, EventArgs e)
        {
            ckAnt_Flag = ckAnt.Checked;
            btRealFresh_Click(sender, e);
        }

        #endregion


        //清空‘设备VIP 4ByteForam名单’
        private void btDeleteDeviceWG55VipList_Click(object sender, EventArgs e)
        {
            if (m_FontIdx == 0) WriteLog(lrtxtLog, "正在删除设备中VIP 4ByteForam名单,请稍后...", 1);
            else if (m_FontIdx == 1) WriteLog(lrtxtLog, "正在刪除設備中VIP 4ByteForam名單,請稍後...", 1);
            else WriteLog(lrtxtLog, "Deleting VIP 4ByteForam lists in the device, please wait...", 1);

            // Two parameter bytes follow the command, with 0x00 passed before them.
            byte[] cmd_pram = new byte[2];
            // The 0xFFFF parameter with the 4-byte list set command asks the device to delete its
            // whole list.
            cmd_pram[0] = 0xFF;
            cmd_pram[1] = 0XFF;
            MyReader.SendDataToDevice(m_curDevicesActivityParameter.btReaderAddr, CMD.CMD_SET_VIPLIST_4BYTE_FORMAT, 0X00, cmd_pram);

        }

        //白名单删除成功解析方法
        private void ProcessDeleteDeviceFlashAllTwVipList(MessageTran msgTran)
        {
            string strErrorCode = string.Empty;

            if (msgTran.AryData.Length == 1)
            {
                if (msgTran.AryData[0] == 0x00)
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "删除设备中所有白名单(VIP名单)->成功", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "刪除設備中所有白名單(VIP名單)->成功", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Delete all whitelists (VIP list) in the device -> success", 0);

                    }

                    return;
                }
            }


            if (m_FontIdx == 0)
            {
                strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                WriteLog(lrtxtLog, "删除设备中所有白名单(VIP名单)->失败,失败原因: " + strErrorCode, 1);
            }
            else if (m_FontIdx == 1)
            {
                strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                WriteLog(lrtxtLog, "刪除設備中所有白名單(VIP名單)->失敗​​,失敗原因: " + strErrorCode, 1);
            }
            else
            {
                strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                WriteLog(lrtxtLog, "Delete all whitelists (VIP list) in the device-> failed, failure reason: " + strErrorCode, 1);
            }

        }

        //从文件导入数据
        public void ReadTxtEpcTagToDataGridView()
        {
            // The dialog accepts only existing .txt files. Cancelling returns before the current
            // list or grid is touched.
            OpenFileDialog opfImportVipList = new OpenFileDialog();
            opfImportVipList.Title = "txtFile";
            opfImportVipList.FileName = "";
            opfImportVipList.Filter = "txtFile(*.txt)|*.txt";
            opfImportVipList.ValidateNames = true;
            opfImportVipList.CheckFileExists = true;
            opfImportVipList.CheckPathExists = true;

            string strFileName = String.Empty;
            if (opfImportVipList.ShowDialog() == DialogResult.OK)
            {
                strFileName = System.IO.Path.GetFullPath(opfImportVipList.FileName.ToString().Trim());//绝对路径
            }
            else
            {
                return;
            }

            // The file is opened with FileMode.Open. The readers are closed only when the loop
            // finishes normally, so an exception in between leaves them open.
            FileStream fsVipList = new FileStream(strFileName, FileMode.Open);
            StreamReader srVipList = new StreamReader(fsVipList);
            srVipList.BaseStream.Seek(0, SeekOrigin.Begin);
            string logline = "";


            // nCountPass numbers the accepted rows, and nCountFail counts every non-blank line
            // that is rejected for any reason.
            int nWgNumberX = 0, nWgNumberY = 0, nCountPass = 0, nCountFail = 0;

            byte[] btArryEpc = new byte[4];
            string[] ArryWg55;

            logline = "";
            String MyCardSN = "";
            String MyCardSN55 = "";


            Listdgv4ByteVipCrossThreadOperateControl addCardRow = null;

            // The grid and List4ByteVip are cleared together so the duplicate check below matches
            // only this file's cards.
            dgv4ByteVip.Rows.Clear();
            List4ByteVip.Clear();

            // The loop ends when ReadLine returns null at end of file. Blank lines are skipped
            // without being counted.
            while (logline != null)
            {


                logline = srVipList.ReadLine();
                if (logline != null && !logline.Equals(""))
                {
                    logline = logline.Replace(" ", "");//去空格
                    // After spaces are removed, only lines of exactly 8 characters (four hex
                    // bytes) are parsed; any other length is a failure.
                    if (logline.Length == 8)
                    {
                        try
                        {
                            string[] ArryEpcX = CMDMethod.StringToStringArray(logline, 2);//转化为字符数组
                            if (ArryEpcX.Length == 4)
                            {
                                btArryEpc = CMDMethod.StringArrayToByteArray(ArryEpcX, ArryEpcX.Length);//转化为字节数组

                                // The two byte pairs become five-digit decimals. For example,
                                // "0102000A" gives 01 02 00 0A, then "00258:00010", then X = 258
                                // and Y = 10.
                                MyCardSN55 = (string.Format("{0:D5}", btArryEpc[0] * 256 + btArryEpc[1])) + ":" + (string.Format("{0:D5}", btArryEpc[2] * 256 + btArryEpc[3]));
                                ArryWg55 = MyCardSN55.Split(':');
                                int.TryParse(ArryWg55[0], out nWgNumberX);
                                int.TryParse(ArryWg55[1], out nWgNumberY);
                                // A card where either half is zero is rejected, for example
                                // "0000ABCD" with X = 0.
                                if (nWgNumberX != 0 && nWgNumberY != 0)
                                {
                                    MyCardSN = CMDMethod.ByteArrayToString(btArryEpc, 0, 4).Trim().Replace(" ", "");
                                    // A card number already in List4ByteVip counts as a failure,
                                    // so each card appears once.
                                    if (List4ByteVip.Contains(MyCardSN))
                                    {
                                        nCountFail++;
                                    }
                                    else
                                    {
                                        // The delegate is created once but captures the variables
                                        // rather than their values. Each Invoke therefore sees the
                                        // current MyCardSN and MyCardSN55, and its nCountPass
                                        // increment gives the row number. Control.Invoke runs it
                                        // on the UI thread and waits for it to finish.
                                        if (addCardRow == null) addCardRow = new Listdgv4ByteVipCrossThreadOperateControl(delegate
                                        {
                                            nCountPass++;
                                            dgv4ByteVip.Rows.Add(nCountPass, MyCardSN, MyCardSN55, "Y");
                                            List4ByteVip.Add(MyCardSN);
                                        });
                                        dgv4ByteVip.Invoke(addCardRow);

                                    }
                                }
                                else
                                {
                                    nCountFail++;
                                }




                            }
                            else
                            {
                                nCountFail++;
                            }
                        }
                        catch
                        {
                            // A parse exception inside CMDMethod, such as from non-hex characters,
                            // is counted as a failure and the loop continues.
                            nCountFail++;
                        }

                    }
                    else
                    {
                        nCountFail++;
                    }

                }
            }
            srVipList.Close();
            srVipList.Dispose();
            fsVipList.Close();
            fsVipList.Dispose();
            if (m_FontIdx == 0)
            {
                // The matching count is read from the grid's RowCount rather than from nCountPass.
                MessageBox.Show("文件导入完成\r\n共找到格式符合的卡 " + dgv4ByteVip.RowCount + " 张\r\n不符合的卡 " + nCountFail + " 张...");
            }
            else if (m_FontIdx == 1)
            {
                MessageBox.Show("文件導入完成\r\n共找到格式符合的卡 " + dgv4ByteVip.RowCount + " 張\r\n不符合的卡" + nCountFail + " 張...");
            }
            else
            {
                MessageBox.Show("File import is complete\r\nA total of cards that match the format found " + dgv4ByteVip.RowCount + "\r\nInconsistent cards " + nCountFail + "...");
            }

        }
        /// <summary>
        /// This reads lines in "XXXXX:YYYYY" form and turns each half back into two big-endian
        /// bytes. For example, "00258:00010" gives 01 02 00 0A. The line text is kept as the
        /// display value.
        /// </summary>
        public void ReadTxtWg55TagToDataGridView()
        {
            OpenFileDialog opfImportVipList = new OpenFileDialog();
            opfImportVipList.Title = "txtFile";
            opfImportVipList.FileName = "";
            opfImportVipList.Filter = "txtFile(*.txt)|*.txt";
            opfImportVipList.ValidateNames = true;
            opfImportVipList.CheckFileExists = true;
            opfImportVipList.CheckPathExists = true;

            string strFileName = String.Empty;
            if (opfImportVipList.ShowDialog() == DialogResult.OK)
            {
                strFileName = System.IO.Path.GetFullPath(opfImportVipList.FileName.ToString().Trim());//绝对路径
            }
            else
            {
                return;
            }

            FileStream fsVipList = new FileStream(strFileName, FileMode.Open);
            StreamReader srVipList = new StreamReader(fsVipList);
            srVipList.BaseStream.Seek(0, SeekOrigin.Begin);
            string logline = "";


            int nWgNumberX = 0, nWgNumberY = 0, nCountPass = 0, nCountFail = 0;

            byte[] btArryEpc = new byte[4];
            string[] ArryWg55;

            logline = "";
            String MyCardSN = "";
            String MyCardSN55 = "";


            Listdgv4ByteVipCrossThreadOperateControl addCardRow = null;

            dgv4ByteVip.Rows.Clear();
            List4ByteVip.Clear();

            while (logline != null)
            {

                logline = srVipList.ReadLine();
                if (logline != null && !logline.Equals(""))
                {
                    logline = logline.Replace(" ", "");//去空格

                    // A line without ':' leaves ArryWg55 with one element. Reading index 1 then
                    // throws, so the catch counts that line as not matching.
                    ArryWg55 = logline.Split(':');
                    try
                    {
                        // A half that fails to parse leaves 0, which the zero check below rejects.
                        int.TryParse(ArryWg55[0], out nWgNumberX);
                        int.TryParse(ArryWg55[1], out nWgNumberY);

                        MyCardSN55 = logline;
                        // The length of 11 is counted over the whole line including the colon, so
                        // the halves are not required to have five digits each.
                        if (MyCardSN55.Length == 0x0B)
                        {
                            // Only the low 16 bits of each number are kept. For example, 70000
                            // (0x11170) becomes bytes 0x11 and 0x70, while MyCardSN55 still shows
                            // the original text.
                            btArryEpc[0] = (byte)(nWgNumberX >> 8 & 0xFF);
                            btArryEpc[1] = (byte)(nWgNumberX & 0xFF);
                            btArryEpc[2] = (byte)(nWgNumberY >> 8 & 0xFF);
                            btArryEpc[3] = (byte)(nWgNumberY & 0xFF);


                            if (nWgNumberX != 0 && nWgNumberY != 0)
                            {
                                // The card number stored in List4ByteVip is the ByteArrayToString
                                // text of the four bytes with spaces removed. The same key form is
                                // used by the hex import, so duplicate checks work across both
                                // import formats.
                                MyCardSN = CMDMethod.ByteArrayToString(btArryEpc, 0, 4).Trim().Replace(" ", "");



                                if (List4ByteVip.Contains(MyCardSN))
                                {
                                    nCountFail++;
                                }
                                else
                                {
                                    // As in the hex import, the single delegate reads the current
                                    // captured values on each Invoke.
                                    if (addCardRow == null) addCardRow = new Listdgv4ByteVipCrossThreadOperateControl(delegate
                                    {
                                        nCountPass++;
                                        dgv4ByteVip.Rows.Add(nCountPass, MyCardSN, MyCardSN55, "Y");
                                        List4ByteVip.Add(MyCardSN);
                                    });
                                    dgv4ByteVip.Invoke(addCardRow);
                                }

                            }
                            else
                            {
                                nCountFail++;
                            }

                        }
                        else
                        {
                            nCountFail++;
                        }


                    }
                    catch
                    {
                        nCountFail++;
                    }


                }


            }

            srVipList.Close();
            srVipList.Dispose();
            fsVipList.Close();
            fsVipList.Dispose();
            if (m_FontIdx == 0)
            {
                MessageBox.Show("文件导入完成\r\n共找到格式符合的卡 " + dgv4ByteVip.RowCount + " 张\r\n不符合的卡 " + nCountFail + " 张...");
            }
            else if (m_FontIdx == 1)
            {
                MessageBox.Show("文件導入完成\r\n共找到格式符合的卡 " + dgv4ByteVip.RowCount + " 張\r\n不符合的卡" + nCountFail + " 張...");
            }
            else
            {
                MessageBox.Show("File import is complete\r\nA total of cards that match the format found " + dgv4ByteVip.RowCount + "\r\nInconsistent cards " + nCountFail + "...");
            }

        }
        //打开设备VIP EPC名单
        private void btOpenEpcVipListFile_Click(object sender, EventArgs e)
        {
            ReadTxtEpcTagToDataGridView();
        }
        //打开设备VIP 4ByteForam名单
        private void btOpenWg55VipListFile_Click(object sender, EventArgs e)
        {
            ReadTxtWg55TagToDataGridView();
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            // Column 3 is the enable flag; every row is set to "Y" or "N" to match checkBox3.
            for (int i = 0; i < dgv4ByteVip.RowCount; i++)
            {
                if (checkBox3.Checked)
                {
                    dgv4ByteVip.Rows[i].Cells[3].Value = "Y";
                }
                else
                {
                    dgv4ByteVip.Rows[i].Cells[3].Value = "N";
                }
            }
        }

        private void butExportDeviceW55VipList_Click(object sender, EventArgs e)
        {

            // Export is skipped when the grid is empty.
            if (dgv4ByteVip.RowCount > 0)
            {
                ExportDGdata(dgv4ByteVip);

            }
        }
        //清空列表映射及数据
        private void butClearDeviceW55VipList_Click(object sender, EventArgs e)
        {
            if (dgv4ByteVip.RowCount > 0)
            {
                DialogResult dlgResult;

                if (m_FontIdx == 0)
                {
                    dlgResult = MessageBox.Show("确定要清除列表数据吗？\n 请先保存后再清除列表数据", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                }
                else if (m_FontIdx == 1)
                {
                    dlgResult = MessageBox.Show("確定要清除列表數據嗎？\n 請先保存後再清除列表數據", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                }
                else
                {
                    dlgResult = MessageBox.Show("Are you sure you want to clear the list data? \n Please save and then clear the list data", "Prompt", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                }
                if (dlgResult == DialogResult.Yes)
                {
                    // The grid and List4ByteVip are cleared together so later imports do not
                    // reject cards as duplicates of removed rows.
                    dgv4ByteVip.Rows.Clear();
                    List4ByteVip.Clear();
                }

            }
        }
        //点击VIP 4ByteForam名单单元格
        private void dgv4ByteVip_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only a double-click on column 3 of a data row changes anything; the header row, with
            // RowIndex -1, is ignored.
            if (e.ColumnIndex == 3 && e.RowIndex >= 0)
            {
                // The cell toggles between "Y" and "N", and any other text is left as it is. A
                // null cell value would throw on ToString.
                if (dgv4ByteVip.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "Y")
                {
                    dgv4ByteVip.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "N";
                }
                else if (dgv4ByteVip.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "N")
                {
                    dgv4ByteVip.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "Y";

                }
            }
        }

        //发送设备VIP EPC文件
        private void SendVipListfileToDeviceFlash(byte btMyCmd, string MyVipfileName)
        {
            // The path is the application base directory joined directly with MyVipfileName, so
            // the name must be relative to that directory.
            FileStream fsUpFile = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + MyVipfileName, FileMode.Open, FileAccess.Read);
            BinaryReader brUpFile = new BinaryReader(fsUpFile);
            UpDateFileLength = (int)fsUpFile.Length;
            BinFilechar = new byte[UpDateFileLength];
            BinFilechar = brUpFile.ReadBytes(UpDateFileLength);
            // Closing the BinaryReader also closes the FileStream it wraps.
            brUpFile.Close();
            // The block count rounds up to whole 512-byte blocks. For example, 1300 bytes gives 2
            // full blocks plus a remainder, so 3 blocks, while 1024 bytes gives exactly 2.
            if (UpDateFileLength % 512 != 0)
            {
                uFileTotalBlck = UpDateFileLength / 512 + 1;
            }
            else
            {
                uFileTotalBlck = UpDateFileLength / 512;
            }

            // Progress is kept in fields: uFileNowPos is the next block, uFileEndFlag marks the
            // final block as sent, and uFileTotalBlck is the block count. Each call sends one
            // block.
            uFileNowPos = 0x00;
            uFileEndFlag = 0;

            if (m_FontIdx == 0)
            {
                WriteLog(lrtxtLog, "VIP文件总大小:" + UpDateFileLength.ToString() + "Byte 拆开成" + uFileTotalBlck.ToString() + "个数据包发送", 1);
            }
            else if (m_FontIdx == 1)
            {
                WriteLog(lrtxtLog, "VIP文件總大小:" + UpDateFileLength.ToString() + "Byte 拆開成" + uFileTotalBlck.ToString() + "個數據包發送", 1);
            }
            else
            {
                WriteLog(lrtxtLog, "VIP Total file size:" + UpDateFileLength.ToString() + "Byte Disassembled into" + uFileTotalBlck.ToString() + "Packets sent", 1);
            }

            //下发白名单格式，第一位为版本，后面4字节为文件字节数大小
            tmpBuffer[0] = 0x02;
            // The size is stored little-endian after the version byte. For example, 1300 (0x514)
            // gives 0x14, 0x05, 0x00, 0x00.
            tmpBuffer[1] = (byte)UpDateFileLength;
            tmpBuffer[2] = (byte)(UpDateFileLength >> 8);
            tmpBuffer[3] = (byte)(UpDateFileLength >> 16);
            tmpBuffer[4] = (byte)(UpDateFileLength >> 24);



            if (uFileEndFlag == 0)
            {

                // When the file has more than one block, the first 512 bytes are sent and the
                // position is incremented before sending, so the first block goes out numbered 1.
                if (uFileNowPos < uFileTotalBlck - 1)//判断是否发送结束
                {
                    byte[] upData_data = new byte[512];
                    System.Array.ConstrainedCopy(BinFilechar, uFileNowPos * 512, upData_data, 0, 512);
                    uFileNowPos++;
                    uFileEndFlag = 0;
                    MyReader.DownloadPcDataToDeviceFlash(m_curDevicesActivityParameter.btReaderAddr, btMyCmd, (byte)uFileNowPos, upData_data);
                }
                else
                {
                    // This branch is taken when the file has at most one block (512 bytes or
                    // less). The whole file is sent with block number 0, the end flag is set and
                    // the block count is reset to 0.
                    int nFilelen = 0;
                    nFilelen = UpDateFileLength;
                    byte[] upData_data = new byte[nFilelen];
                    System.Array.ConstrainedCopy(BinFilechar, uFileNowPos * 512, upData_data, 0, nFilelen);
                    uFileEndFlag = 1;
                    MyReader.DownloadPcDataToDeviceFlash(m_curDevicesActivityParameter.btReaderAddr, btMyCmd, (byte)uFileNowPos, upData_data);
                    uFileTotalBlck = 0;
                }

            }

        }

    }
}
