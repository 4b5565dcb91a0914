/*
 * Handles the device replies and form events for firmware upload, whitelist (VIP) card entry, an
 * XOR checksum tool, Modbus register reads and 4G DTU setup. The firmware upload is driven by
 * replies: each accepted block makes ProcessSendBinFileData send the next 512-byte slice of
 * BinFilechar. Its progress is kept in uFileNowPos, uFileTotalBlck and uFileEndFlag, which are
 * shared with the code that starts the upload. Modbus requests are built as RTU or TCP frames
 * depending on m_ConnectType, and a timer can repeat them over a range of device addresses. Most
 * user-facing text is picked by m_FontIdx: 0 and 1 select the two Chinese variants, and any other
 * value selects English.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PridaBex;
using System.Collections.Generic;
using System.Net.Sockets;
using System.IO.Ports;
using System.Data;
using System.Linq;

namespace UHFDemo
{
    public partial class HRUHFDemo : System.Windows.Forms.Form
    {
		/// <summary>
		/// Reacts to each firmware-download reply. Only payloads of 1 or 3 bytes are read. Status
		/// 0x08 or 0x0A means the last block was accepted, so the next block is sent, or completion
		/// is reported once the end flag is set. Status 0x01 reports success. A 1-byte 0x00
		/// restarts the device and resends tmpBuffer. Anything else is logged as a failure.
		/// </summary>
		private void ProcessSendBinFileData(MessageTran msgTran)
        {
            if (msgTran.AryData.Length == 1 || msgTran.AryData.Length == 3)
            {
                if (msgTran.AryData[0] == 0x08 || msgTran.AryData[0] == 0x0A)
                {
                    if (uFileEndFlag == 0)
                    {
                        Byte[] block;
                        // Every block except the last carries a full 512 bytes. With
                        // UpDateFileLength 1300 and uFileTotalBlck 3, positions 0 and 1 send bytes
                        // 0-511 and 512-1023 with header 0x08. Position 2 fails this test and
                        // sends the remaining 276 bytes with header 0x09.
                        if (uFileNowPos < uFileTotalBlck - 1)
                        {
                            // One header byte followed by 512 data bytes. The header tells the
                            // device whether more blocks follow (0x08) or this is the last one
                            // (0x09).
                            block = new Byte[513]; //512+1
                            block[0] = 0x08;
                            Array.Copy(BinFilechar, uFileNowPos * 512, block, 1, 512);

                            // The position is advanced before sending, so the block number passed
                            // is 1-based (1, 2, ...). The Byte cast keeps only the low 8 bits of
                            // the count.
                            uFileNowPos++;
                            uFileEndFlag = 0;
                            MyReader.DownloadPcDataToDeviceFlash(0x00, CMD.CMD_DOWNLOAD_FIRMWARE, (Byte)uFileNowPos, block);
                        }
                        else
                        {
                            // Remainder of the file after all full blocks. When the file length is
                            // an exact multiple of 512, this is a full 512 bytes.
                            int nSizeSend = UpDateFileLength - uFileNowPos * 512;
                            block = new Byte[nSizeSend + 1];
                            block[0] = 0x09;
                            Array.Copy(BinFilechar, uFileNowPos * 512, block, 1, nSizeSend);

                            uFileNowPos++;
                            // With the flag set, the next 0x08/0x0A reply (the one acknowledging
                            // this last block) goes to the completion branch instead of sending
                            // more data.
                            uFileEndFlag = 1;
                            MyReader.DownloadPcDataToDeviceFlash(0x00, CMD.CMD_DOWNLOAD_FIRMWARE, (Byte)uFileNowPos, block);

                            // The counters are reset right after the last send. The remaining
                            // count logged below is therefore 0 for the final block.
                            uFileTotalBlck = 0;
                            uFileNowPos = 0;
                        }
                        // The remaining count is total blocks minus blocks sent. With 3 blocks, it
                        // reads 2 after the first send and 1 after the second.
                        if (m_FontIdx == 0)
                        {
                            WriteLog(
                            lrtxtLogFileStr,
                            "数据包发送成功! 还有:" + (uFileTotalBlck - uFileNowPos).ToString() + "个数据包等待发送", 0);
                        }
                        else if (m_FontIdx == 1)
                        {
                            WriteLog(
                            lrtxtLogFileStr,
                            "數據包發送成功! 還有:" + (uFileTotalBlck - uFileNowPos).ToString() + "個數據包等待發送", 0);
                        }
                        else
                        {
                            WriteLog(
                            lrtxtLogFileStr,
                            "Data packet sent successfully! and also:" + (uFileTotalBlck - uFileNowPos).ToString() + "Packets waiting to be sent", 0);
                        }

                        // Code 246 is passed after each block. The completion and failure paths
                        // below pass 247 instead.
                        RefreshReadSetting(246);
                    }
                    else
                    {
                        // Reached on the acknowledgement of the final block, after uFileEndFlag
                        // was set to 1.
                        WriteLog(lrtxtLogFileStr, "==============================================", 1);
                        if (m_FontIdx == 0)
                        {
                            WriteLog(lrtxtLogFileStr, "文件发送成功!", 0);
                        }
                        else if (m_FontIdx == 1)
                        {
                            WriteLog(lrtxtLogFileStr, "文件發送成功!", 0);
                        }
                        else
                        {
                            WriteLog(lrtxtLogFileStr, "File sent successfully!", 0);
                        }
                        // Here the pause comes before RefreshReadSetting(247). The 0x01 and
                        // failure branches refresh first and then pause.
                        timeDelayMs(100);
                        RefreshReadSetting(247);
                    }
                }
                else if (msgTran.AryData[0] == 0x01)
                {
                    WriteLog(lrtxtLogFileStr, "==============================================", 1);
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLogFileStr, "文件发送成功!", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLogFileStr, "文件發送成功!", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLogFileStr, "File sent successfully!", 0);
                    }
                    RefreshReadSetting(247);
                    timeDelayMs(100);
                }
                else if (msgTran.AryData.Length == 1 && msgTran.AryData[0] == 0x00)
                {
                    // Only a 1-byte reply of 0x00 reaches this branch. A 3-byte reply starting
                    // with 0x00 falls through to the failure branch.
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLogFileStr, "正在重启设备,请稍后...", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLogFileStr, "正在重啟設備,請稍後...", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLogFileStr, "Restarting device, please wait...", 0);
                    }
                    // Waits 4 seconds for the restart, then sends tmpBuffer with block number 0
                    // under the same download command.
                    timeDelayMs(4000);
                    MyReader.DownloadPcDataToDeviceFlash(0x00, CMD.CMD_DOWNLOAD_FIRMWARE, 0x00, tmpBuffer);
                }
                else
                {
                    // Catches every other status byte, including a 3-byte reply whose first byte
                    // is 0x00.
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLogFileStr, "升级文件失败!", 1);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLogFileStr, "升級文件失敗!", 1);
                    }
                    else
                    {
                        WriteLog(lrtxtLogFileStr, "Failed to upgrade file!", 1);
                    }
                    RefreshReadSetting(247);
                    timeDelayMs(100);
                }
            }
            else
            {
                // Payload lengths other than 1 or 3 are reported as an upgrade failure, and 247 is
                // passed as on the other end paths.
                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLogFileStr, "升级文件失败!", 1);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLogFileStr, "升級文件失敗!", 1);
                }
                else
                {
                    WriteLog(lrtxtLogFileStr, "Failed to upgrade file!", 1);
                }

                RefreshReadSetting(247);
                timeDelayMs(100);
            }
        }

        /// <summary>
        /// Works as a one-shot timer: it re-enables the main tab control and then switches itself
        /// off.
        /// </summary>
        private void timer2_Tick(object sender, System.EventArgs e)
        {
            tabCtrMain.Enabled = true;
            timer2.Enabled = false;
        }

        /// <summary>
        /// Double-clicking the upload log clears all of its text.
        /// </summary>
        private void lrtxtLogFileStr_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            lrtxtLogFileStr.Text = "";
        }

         /// <summary>
         /// Toggles m_bInventory and restyles the button to match. Stopping sends StopRfInventory
         /// to the current reader address. Starting issues a single InventoryOnce call from this
         /// handler. The work is wrapped in Invoke so the control updates run on the form's thread.
         /// </summary>
         private void btWbInventory_Click(object sender, EventArgs e)
        {
            Invoke(new EventHandler(delegate {
                if (m_bInventory)
                {
                    m_bInventory = false;
                    btWbInventory.BackColor = Color.WhiteSmoke;
                    btWbInventory.ForeColor = Color.DarkBlue;
                    if (m_FontIdx == 0)
                    {
                        btWbInventory.Text = "开始寻标签";
                    }
                    else if (m_FontIdx == 1)
                    {
                        btWbInventory.Text = "開始尋標籤";
                    }
                    else
                    {
                        btWbInventory.Text = "<StartInv>";
                    }
                    // The 0x00 second argument goes with the stop request; the reader address
                    // comes from the active device parameters.
                    MyReader.StopRfInventory(m_curDevicesActivityParameter.btReaderAddr, 0x00);
                }
                else
                {
                    m_bInventory = true;
                    btWbInventory.BackColor = Color.DarkBlue;
                    btWbInventory.ForeColor = Color.White;
                    if (m_FontIdx == 0)
                    {
                        btWbInventory.Text = "停止寻标签";
                    }
                    else if (m_FontIdx == 1)
                    {
                        btWbInventory.Text = "停止尋標籤";
                    }
                    else
                    {
                        btWbInventory.Text = "<StopInv>";
                    }

                    MyReader.InventoryOnce(m_curDevicesActivityParameter.btReaderAddr);
                }
            }));            
        }        

        private void butExportWbInvData_Click(object sender, EventArgs e)
        {
            ExportDGdata(dataGridViewWbActiveInv);
        }

        /// <summary>
        /// Resets both LED counters, the inventory grid, the ListInvEpc collection and m_nTotal
        /// together. This keeps the displayed totals consistent with the emptied list.
        /// </summary>
        private void butClearWbInv_Click(object sender, EventArgs e)
        {
            lxLedControl1.Text = "0";
            lxLedControl4.Text = "0";
            dataGridViewWbActiveInv.Rows.Clear();
            ListInvEpc.Clear();
            m_nTotal = 0;
        }

        /// <summary>
        /// Input filter for the WG55 text box. The casts to TextBox below require this handler to
        /// be attached only to TextBox controls.
        /// </summary>
        private void S_1_KeyPress(object sender, KeyPressEventArgs e)
        {

             // Digits, Backspace, Enter, '-', ':' and Ctrl+V pass the outer test; of the other
             // characters only code 3 (Ctrl+C) gets through, every other one sets Handled.
             if (((e.KeyChar < 48 || e.KeyChar > 57)) && e.KeyChar != 8 && e.KeyChar!= 13  && e.KeyChar != '-' && e.KeyChar != ':' && e.KeyChar != 22)
             {
                if (e.KeyChar != 3)
                {
                    e.Handled = true;
                }           
             }
             // A '-' is accepted only as the first character and only once. Typing it anywhere
             // else, or a second time, is suppressed.
             if (e.KeyChar == '-' && (((TextBox)sender).SelectionStart != 0 || ((TextBox)sender).Text.IndexOf("-") >= 0)) e.Handled = true;
             // A second ':' is suppressed, so the text keeps at most one separator between the two
             // numbers.
             if (e.KeyChar == ':' && ((TextBox)sender).Text.IndexOf(":") >= 0) e.Handled = true;
        }

        /// <summary>
        /// Converts WG55 text of the form "NNNNN:NNNNN" (11 characters, colon at index 5) into the
        /// hex text of four bytes. Each field becomes a big-endian 16-bit value. For example,
        /// "00300:00005" gives the bytes 01 2C 00 05. Every failure shows a message and returns an
        /// empty string.
        /// </summary>
        private string StrWG55ToStr4Byte(string WG55)
        {
            string sEpc = "";
            if (WG55.Length == 11 && WG55.IndexOf(':') == 5)
            {
                try
                {
                    UInt16 highWord = 0;
                    UInt16 lowWord = 0;
                    Byte[] btVidSn = new Byte[4];
                    string[] strTemp = WG55.Split(':');
                    // TryParse leaves the value at 0 for non-numeric text or values above 65535,
                    // such as "99999". The zero check below then rejects the input.
                    UInt16.TryParse(strTemp[0], out highWord);
                    UInt16.TryParse(strTemp[1], out lowWord);
                    // The high field fills bytes 0-1 and the low field bytes 2-3, most significant
                    // byte first. For example, 300 becomes 0x01, 0x2C.
                    btVidSn[0] = (Byte)(highWord >> 8);
                    btVidSn[1] = (Byte)(highWord);
                    btVidSn[2] = (Byte)(lowWord >> 8);
                    btVidSn[3] = (Byte)(lowWord);

                    // A field equal to 0 is treated as an error, as the list imports do, so an
                    // input such as "00000:12345" is rejected and the message gives 1 as the floor.
                    if (highWord > 0 && lowWord > 0)
                    {
                        sEpc = CMDMethod.ByteArrayToString(btVidSn, 0, 4);
                    }
                    else
                    {
                        if (m_FontIdx == 0)
                            MessageBox.Show("WG55号码异常(数值范围必须为1-65535)!");
                        else if (m_FontIdx == 1)
                            MessageBox.Show("WG55號碼異常(數值範圍必須為1-65535)!");
                        else
                            MessageBox.Show("WG55 number is abnormal (The value range must be 1-65535)!");
                    }
                }
                catch
                {

                }
            }
            else
            {
                if (m_FontIdx == 0)
                    MessageBox.Show("WG55号码格式异常!");
                else if (m_FontIdx == 1)
                    MessageBox.Show("WG55號碼格式異常!");
                else
                    MessageBox.Show("WG55 number format is abnormal!");
            }

            // Empty when the format, range or parsing check fails, or when an exception was
            // caught. Callers test for "" to detect failure.
            return sEpc;

        }

        /// <summary>
        /// Inverse of StrWG55ToStr4Byte. The hex text must split into exactly four two-character
        /// pieces. Bytes 01 2C 00 05 give "00300:00005". The D5 padding always yields 11 characters
        /// with ':' at index 5, so the result is again valid input for the forward conversion.
        /// </summary>
        private string Str4ByteToStrWG55(string s4Byte)
        {
            string sWG55 = "";
            string[] s16Epc = CMDMethod.StringToStringArray(s4Byte, 2);
            try
            {
                if (s16Epc.Length == 4)
                {
                    Byte[] btEpc = CMDMethod.StringArrayToByteArray(s16Epc, s16Epc.Length);
                    // Each pair of bytes is combined as high*256+low, so the range per field is
                    // 0-65535, zero-padded to five digits.
                    sWG55 = string.Format("{0:D5}", btEpc[0] * 256 + btEpc[1]) + ":" + string.Format("{0:D5}", btEpc[2] * 256 + btEpc[3]);
                }
                else
                {
                    if (m_FontIdx == 0)
                        MessageBox.Show("卡号长度必须为4字节!");
                    else if (m_FontIdx == 1)
                        MessageBox.Show("卡號長度必須為4字節!");
                    else
                        MessageBox.Show("The length of the card number must be 4 bytes!");
                }
            }
            catch
            {

            }
            return sWG55;
        }        

        /// <summary>
        /// A row is added only when the WG55 field and the 4-byte field describe the same card. A
        /// failed conversion gives an empty result, which adds nothing, even beside an empty EPC field.
        /// </summary>
        private void butAddVipData_Click(object sender, EventArgs e)
        {
            string sEpc4Byte = StrWG55ToStr4Byte(hexTextBoxWg55.Text).Replace(" ", "");
            if (sEpc4Byte != "" && sEpc4Byte == hexTextBoxEpc.Text.Replace(" ", ""))
            {
                // Rejects the card if column 1 of any existing row already holds the same 4-byte
                // hex text. The comparison is exact and case-sensitive.
                for (int i = 0; i < dgv4ByteVip.RowCount; i++)
                {
                    if (dgv4ByteVip.Rows[i].Cells[1].Value.ToString() == sEpc4Byte)
                    {
                        if (m_FontIdx == 0)
                            MessageBox.Show("卡号 " + hexTextBoxWg55.Text + " 已在列表中");
                        else if (m_FontIdx == 1)
                            MessageBox.Show("卡號 " + hexTextBoxWg55.Text + " 已在列表中");
                        else
                            MessageBox.Show("Card Number " + hexTextBoxWg55.Text + " Already in the list");
                        return;
                    }
                }
                Listdgv4ByteVipCrossThreadOperateControl listControl = delegate
                {
                    // The row number is one more than the current row count, so ids run 1, 2, 3 as
                    // rows are appended.
                    int id = dgv4ByteVip.RowCount + 1;
                    if (id == 0)
                        id = 1;
                    //将选取的列表显示到控件上
                    dgv4ByteVip.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgv4ByteVip.RowHeadersDefaultCellStyle.BackColor = Color.Gray;
                    // Columns are filled in order: row number, 4-byte hex without spaces, WG55
                    // text as typed, and the "Y" marker.
                    dgv4ByteVip.Rows.Add(id, sEpc4Byte, hexTextBoxWg55.Text, "Y");
                };
                // The delegate runs through the grid's Invoke, so the row is added on the grid's
                // owning thread.
                dgv4ByteVip.Invoke(listControl);
            }
            else
            {
                if (m_FontIdx == 0)
                    MessageBox.Show("卡号异常!");
                else if (m_FontIdx == 1)
                    MessageBox.Show("卡號異常!");
                else
                    MessageBox.Show("The card number is abnormal!");
            }
        }

        /// <summary>
        /// Fills the WG55 box from the 4-byte hex box. On a failed conversion the box is cleared,
        /// because the result is "".
        /// </summary>
        private void btGetWg55_Click(object sender, EventArgs e)
        {
            hexTextBoxWg55.Text = Str4ByteToStrWG55(hexTextBoxEpc.Text).Trim();
        }

        /// <summary>
        /// Fills the 4-byte hex box from the WG55 box. On a failed conversion the box is cleared.
        /// </summary>
        private void btGet4Byte_Click(object sender, EventArgs e)
        {
            hexTextBoxEpc.Text = StrWG55ToStr4Byte(hexTextBoxWg55.Text).Trim();
        }

        /// <summary>
        /// Adds a 12-byte EPC, given as exactly 24 hex characters once spaces are removed, to the
        /// TID/SN grid. An entry already present in column 1 is refused. Exceptions inside the
        /// handler are caught, so no row is added in that case.
        /// </summary>
        private void butAdd12ByteVipData_Click(object sender, EventArgs e)
        {
            try
            {
                if (hexTextBox12ByteEpc.Text.Replace(" ", "").Length == 24)
                {
                    string sEpc12Byte = hexTextBox12ByteEpc.Text.Replace(" ", "");
                    for (int i = 0; i < dgvTidSn.RowCount; i++)
                    {
                        if (dgvTidSn.Rows[i].Cells[1].Value.ToString() == sEpc12Byte)
                        {
                            if (m_FontIdx == 0)
                                MessageBox.Show("卡号 " + sEpc12Byte + " 已在列表中");
                            else if (m_FontIdx == 1)
                                MessageBox.Show("卡號 " + sEpc12Byte + " 已在列表中");
                            else
                                MessageBox.Show("Card Number " + sEpc12Byte + " Already in the list");
                            return;
                        }
                    }
                    ListdgvTidSnCrossThreadOperateControl listControl = delegate
                    {
                        int id = dgvTidSn.RowCount + 1;
                        if (id == 0)
                            id = 1;
                        //将选取的列表显示到控件上
                        dgvTidSn.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dgvTidSn.RowHeadersDefaultCellStyle.BackColor = Color.Gray;
                        // Rows hold the number, the 24-character EPC and the "Y" marker. This grid
                        // has no WG55 column.
                        dgvTidSn.Rows.Add(id, sEpc12Byte, "Y");
                    };
                    dgvTidSn.Invoke(listControl);
                }
                else
                {
                    if (m_FontIdx == 0)
                        MessageBox.Show("卡号长度必须为12字节!");
                    else if (m_FontIdx == 1)
                        MessageBox.Show("卡號長度必須為12字節!");
                    else
                        MessageBox.Show("The length of the card number must be 12 bytes!");
                }
            }
            catch
            {
                
            }
            
        }

        //删除设备白名单卡号列表
        private void btDeleteDevice12ByteVipList_Click(object sender, EventArgs e)
        {
            if (m_FontIdx == 0)
            {
                WriteLog(lrtxtLog, "正在删除设备中VIP名单,请稍后...", 1);
            }
            else if (m_FontIdx == 1)
            {
                WriteLog(lrtxtLog, "正在刪除設備中VIP名單,請稍後...", 1);
            }
            else
            {
                WriteLog(lrtxtLog, "Deleting VIP lists in the device, please wait...", 1);
            }
            // The 0xFF 0xFF payload with command CMD_SET_VIPLIST_16BYTE_FORMAT is the request to
            // delete the whitelist held in the device.
            Byte[] sendBytes = new Byte[2];
            sendBytes[0] = 0xFF;
            sendBytes[1] = 0xFF;
            // Sent to the active reader address with 0x00 as the extra parameter byte.
            MyReader.SendDataToDevice(m_curDevicesActivityParameter.btReaderAddr, CMD.CMD_SET_VIPLIST_16BYTE_FORMAT, 0x00, sendBytes);     
        }

        /// <summary>
        /// Each of the four checkboxes enables or disables the hex field next to it.
        /// </summary>
        private void ckHead01_CheckedChanged(object sender, EventArgs e)
        {
            htbHead01.Enabled = ckHead01.Checked;
        }

        private void ckHead02_CheckedChanged(object sender, EventArgs e)
        {
            htbHead02.Enabled = ckHead02.Checked;
        }

        private void ckEnd01_CheckedChanged(object sender, EventArgs e)
        {
            htbEnd01.Enabled = ckEnd01.Checked;
        }

        private void ckEnd02_CheckedChanged(object sender, EventArgs e)
        {
            htbEnd02.Enabled = ckEnd02.Checked;
        }

        // 计算NXP校验码
        public Byte CheckSumNXP(Byte[] btAryBuffer, int nLen)
        {
            Byte btSum = 0x00;
            for (int i = 0; i < nLen - 1; i++)
            {
                btSum ^= btAryBuffer[0x01 + i];
            }
            return btSum;
        }

        private void bGetBcc_Click(object sender, EventArgs e)
        {
            if (hSendData.TextLength == 0)
            {
                return;
            }

            string[] str;
            Byte[] bytearray;
            Byte btSum;

            // The hex text is split into two-character pieces and turned into bytes. The checksum
            // then covers every entered byte except the first.
            str = CMDMethod.StringToStringArray(hSendData.Text.ToUpper(), 2);
            bytearray = CMDMethod.StringArrayToByteArray(str, str.Length);
            btSum = CheckSumNXP(bytearray, bytearray.Length);
            // The result is shown with a leading space followed by two uppercase hex digits. This
            // text is what bSendData_Click appends later.
            hCheckData.Text = string.Format(" {0:X2}", btSum);
        }

        private void bSendData_Click(object sender, EventArgs e)
        {
            if (hSendData.TextLength == 0)
            {
                return;
            }

            // The frame is the entered data, then whatever is currently in the checksum box, then
            // the byte BB. The checksum must be computed (or typed in) first, or a stale value is
            // sent.
            string strData = hSendData.Text + hCheckData.Text + "BB";
            string[] str = CMDMethod.StringToStringArray(strData.ToUpper(), 2);
            Byte[] bytearray = CMDMethod.StringArrayToByteArray(str, str.Length);

            // Sent as raw bytes, with no further framing added here.
            MyReader.SendMessage(bytearray);
        }

        private void panel42_Paint(object sender, PaintEventArgs e)
        {

        }

        private void numericUpDown5_ValueChanged(object sender, EventArgs e)
        {

        }

        private void numericUpDown6_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Standard Modbus CRC-16: it starts at 0xFFFF, is processed bit by bit with the reflected
        /// polynomial 0xA001, and covers the first count bytes. For 01 03 00 00 00 01 the CRC is
        /// 0x0A84. It is sent low byte first as 84 0A.
        /// </summary>
        private UInt16 MODBUS_CRC16_Check(Byte[] btAryBuffer, UInt16 count)
        {
            int wCrc = 0xFFFF;
            int i, j;
            Byte[] tmp = new Byte[btAryBuffer.Length];
            // Works on a copy, so the caller's buffer is not modified while the CRC is computed.
            btAryBuffer.CopyTo(tmp, 0);

            for (i = 0; i < count; i++)
            {
                wCrc ^= tmp[i];
                for (j = 0; j < 8; j++)
                {
                    if ((wCrc & 1) > 0)
                    {
                        wCrc >>= 1;
                        wCrc ^= 0xA001;
                    }
                    else
                    {
                        wCrc >>= 1;
                    }
                }
            }
            return (UInt16)wCrc;
        }

        /// <summary>
        /// Builds a Modbus RTU "read holding registers" (function 0x03) frame only to show its CRC
        /// in the log. The frame is not sent. Device 1, register 40001 and count 1 produce 01 03 00
        /// 00 00 01, and the log shows "840A".
        /// </summary>
        private void butGetCRC16_Click(object sender, EventArgs e)
        {
            Byte[] btAryBuffer = new Byte[8];
            btAryBuffer[0] = Convert.ToByte(nuMDeviceAddr.Value);
            btAryBuffer[1] = 0x03;
            // Register numbers are 40001-based, so 40001 becomes offset 0. For 40301, the offset
            // 300 divided by 256 is 1.171875. The cast truncates that to 1, and 300%256 gives
            // 0x2C.
            btAryBuffer[2] = (byte)((nuMRAddr.Value - 40001) / 256);
            btAryBuffer[3] = Convert.ToByte((nuMRAddr.Value - 40001) % 256);
            btAryBuffer[4] = (byte)(nuMRConut.Value / 256);
            btAryBuffer[5] = Convert.ToByte(nuMRConut.Value % 256);

            UInt16 CRC16 = MODBUS_CRC16_Check(btAryBuffer, 6);
            // Modbus RTU places the CRC low byte first, then the high byte.
            btAryBuffer[6] = Convert.ToByte(CRC16 % 256);
            btAryBuffer[7] = Convert.ToByte(CRC16 / 256);

            // strMyCrc16 keeps the two CRC bytes as four hex digits in transmission order.
            strMyCrc16 = string.Format("{0:X2}", btAryBuffer[6]) + string.Format("{0:X2}", btAryBuffer[7]);
            WriteLog(ModbusLrtxtLog, "CRC16: " + strMyCrc16, 0);
        }

        /// <summary>
        /// m_ConnectType 1 sends an 8-byte RTU frame with CRC. Type 2 sends a 12-byte Modbus TCP
        /// frame with an MBAP header and no CRC. Any other value sends nothing.
        /// </summary>
        private void butGetModbusData_Click(object sender, EventArgs e)
        {
            if (m_ConnectType == 1)
            {
                Byte[] btAryBuffer = new Byte[8];
                btAryBuffer[0] = Convert.ToByte(nuMDeviceAddr.Value);
                btAryBuffer[1] = 0x03;
                btAryBuffer[2] = (byte)((nuMRAddr.Value - 40001) / 256);
                btAryBuffer[3] = Convert.ToByte((nuMRAddr.Value - 40001) % 256);
                btAryBuffer[4] = (byte)(nuMRConut.Value / 256);
                btAryBuffer[5] = Convert.ToByte(nuMRConut.Value % 256);

                UInt16 CRC16 = MODBUS_CRC16_Check(btAryBuffer, 6);
                btAryBuffer[6] = Convert.ToByte(CRC16 % 256);
                btAryBuffer[7] = Convert.ToByte(CRC16 / 256);

                strMyCrc16 = string.Format("{0:X2}", btAryBuffer[6]) + string.Format("{0:X2}", btAryBuffer[7]);

                // Logs the inclusive register range. Start 40001 with count 10 logs 40001->40010.
                WriteLog(ModbusLrtxtLog, "读取寄存器:" + nuMRAddr.Value + "->" + (nuMRAddr.Value + nuMRConut.Value - 1), 0);

                // ModbusLrtxtLog_Flag is raised and the general display log is turned off before
                // the frame goes out.
                ModbusLrtxtLog_Flag=true;
                if (ckDisplayLog.Checked)
                {
                    ckDisplayLog.Checked = false;
                }
                m_bDisplayLog = false;
                MyReader.SendMessage(btAryBuffer);
            }
            else if (m_ConnectType == 2)
            {
                Byte[] btAryBuffer = new Byte[12];
                // MBAP header: a 2-byte transaction id from u16SendIDConut, protocol id 0, then
                // length 6. The length counts the unit id plus the five PDU bytes that follow.
                btAryBuffer[0] = Convert.ToByte(u16SendIDConut / 256);
                btAryBuffer[1] = Convert.ToByte(u16SendIDConut % 256);
                btAryBuffer[2] = 0x00;
                btAryBuffer[3] = 0x00;
                btAryBuffer[4] = 0x00;
                btAryBuffer[5] = 0x06;

                btAryBuffer[6] = Convert.ToByte(nuMDeviceAddr.Value);
                btAryBuffer[7] = 0x03;
                btAryBuffer[8] = (byte)((nuMRAddr.Value - 40001) / 256);
                btAryBuffer[9] = Convert.ToByte((nuMRAddr.Value - 40001) % 256);
                btAryBuffer[10] = (byte)(nuMRConut.Value / 256);
                btAryBuffer[11] = Convert.ToByte(nuMRConut.Value % 256);

                WriteLog(ModbusLrtxtLog, "读取寄存器:" + nuMRAddr.Value + "->" + (nuMRAddr.Value + nuMRConut.Value - 1), 0);
                ModbusLrtxtLog_Flag = true;
                if (ckDisplayLog.Checked)
                {
                    ckDisplayLog.Checked = false;
                }
                m_bDisplayLog = false;
                MyReader.SendMessage(btAryBuffer);
                // Incremented after each TCP request, so consecutive requests carry different
                // transaction ids.
                u16SendIDConut ++;
            }
        }

        /// <summary>
        /// Checking the box starts periodic polling. The interval is taken from nuTimerValue in
        /// milliseconds, the settings panel is locked, and polling begins at the start address.
        /// Unchecking stops the timer and unlocks the panel.
        /// </summary>
        private void ckbModbusAutoGetData_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbModbusAutoGetData.Checked)
            {
                timerModbusAutoGetData.Interval = (int)nuTimerValue.Value;
                timerModbusAutoGetData.Enabled = true;
                panel43.Enabled = false;
                nuMDeviceAddr.Value = nuMDeviceAddrS.Value;
            }
            else
            {
                timerModbusAutoGetData.Enabled = false;
                panel43.Enabled = true;
            }
        }

        /// <summary>
        /// Each tick sends a request for the current address, then steps the address. With start 1
        /// and end 3, requests go to 1, 2, 3, 1, 2 and so on. An address at or above the end value
        /// resets to the start.
        /// </summary>
        private void timerModbusAutoGetData_Tick(object sender, EventArgs e)
        {
            butGetModbusData_Click(sender, e);
            if (nuMDeviceAddr.Value < nuMDeviceAddrE.Value)
            {
                nuMDeviceAddr.Value += 1;
            }
            else
            {
                nuMDeviceAddr.Value = nuMDeviceAddrS.Value;
            }
        }

        /// <summary>
        /// m_bSaveLog simply mirrors the checkbox state.
        /// </summary>
        private void chkSaveLog_CheckedChanged(object sender, EventArgs e)
        {
            m_bSaveLog = chkSaveLog.Checked;
        }

        /// <summary>
        /// Shows the typed text as hex bytes in the system default encoding and sets the word count
        /// to the number of hex digits divided by 4, rounded up. "AB" gives "41 42 " and 4 digits,
        /// so 1 word. The "X" format has no leading zero, so a byte below 0x10 adds only one digit.
        /// </summary>
        private void txtVauleTx_TextChanged(object sender, EventArgs e)
        {
            string stringContent = txtVauleTx.Text;
            //转为ASCII码字节数组   
            byte[] bytes = System.Text.Encoding.Default.GetBytes(stringContent);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (byte b in bytes)
            {
                sb.Append(b.ToString("X") + " ");
            }
            htxtWriteData.Text = sb.ToString();
            int lenSb = sb.Replace(" ", "").Length;
            if (lenSb % 4 == 0)
                txtWordCnt.Value = lenSb / 4;
            else
                txtWordCnt.Value = lenSb / 4 + 1;
        }

        /// <summary>
        /// Exactly one of the two inputs is editable at a time. The quick EPC write group is
        /// enabled only when the hex field is in use.
        /// </summary>
        private void ckBorcodeTx_CheckedChanged(object sender, EventArgs e)
        {
            htxtWriteData.Enabled = !ckBorcodeTx.Checked;
            txtVauleTx.Enabled = ckBorcodeTx.Checked;
            gbQuicklyWriteEPC.Enabled = !ckBorcodeTx.Checked;
        }

        /// <summary>
        /// Shows or hides the text view of the EPC column. It fills only cells that are still empty
        /// and whose column-1 hex is non-empty, decoding with the system default encoding. Cells
        /// filled earlier are left as they are.
        /// </summary>
        private void cbAscii_CheckedChanged(object sender, EventArgs e)
        {

            dataGridViewMultiAntInv.Columns[2].Visible = cbAscii.Checked;
            for (int i = 0; i < dataGridViewMultiAntInv.Rows.Count; i++)
            {
                if (dataGridViewMultiAntInv.Rows[i].Cells[2].Value.ToString() == "" &&
                    dataGridViewMultiAntInv.Rows[i].Cells[1].Value.ToString() != "")
                {
                    string[] str = CMDMethod.StringToStringArray(dataGridViewMultiAntInv.Rows[i].Cells[1].Value.ToString().ToUpper(), 2);
                    Byte[] btAryBuffer = CMDMethod.StringArrayToByteArray(str, str.Length);

                    //btAryBuffer 转换为字符串 显示在界面上
                    dataGridViewMultiAntInv.Rows[i].Cells[2].Value = System.Text.Encoding.Default.GetString(btAryBuffer, 0, btAryBuffer.Length);
                }
            }
        }

        /// <summary>
        /// Shows or hides the WG55 column. It fills only empty cells for EPCs of exactly 24 hex
        /// digits (12 bytes). Get_TW_Wiegand55 is called with WGPosionS and WGBitS, and the four
        /// returned bytes are formatted the same way as Str4ByteToStrWG55.
        /// </summary>
        private void cbWg55_CheckedChanged(object sender, EventArgs e)
        {
            dataGridViewMultiAntInv.Columns[8].Visible = cbWg55.Checked;
            for (int i = 0; i < dataGridViewMultiAntInv.Rows.Count; i++)
            {
                string sEpc = dataGridViewMultiAntInv.Rows[i].Cells[1].Value.ToString();
                if (sEpc != "")
                {
                    if (dataGridViewMultiAntInv.Rows[i].Cells[8].Value.ToString() == "" &&
                        sEpc.Replace(" ", "").Length == 24)
                    {
                        string[] str = CMDMethod.StringToStringArray(sEpc.ToUpper(), 2);
                        Byte[] btEpc = CMDMethod.StringArrayToByteArray(str, str.Length);
                        Byte[] wg55 = new Byte[4];
                        // The array returned by Get_TW_Wiegand55 replaces the 4-byte array
                        // allocated on the line above.
                        wg55 = MyReader.Get_TW_Wiegand55(btEpc, WGPosionS, WGBitS);
                        //显示在界面上
                        dataGridViewMultiAntInv.Rows[i].Cells[8].Value = string.Format("{0:D5}", wg55[0] * 256 + wg55[1]) + ":" + string.Format("{0:D5}", wg55[2] * 256 + wg55[3]);
                    }
                }
            }
        }

        /// <summary>
        /// Same fill rule as the inventory text view: column 4 is decoded from the hex in column 3
        /// only where column 4 is still empty.
        /// </summary>
        private void cbRAscii_CheckedChanged(object sender, EventArgs e)
        {
            dataGridViewRW.Columns[4].Visible = cbRAscii.Checked;
            for (int i = 0; i < dataGridViewRW.Rows.Count; i++)
            {
                if (dataGridViewRW.Rows[i].Cells[4].Value.ToString() == "" &&
                    dataGridViewRW.Rows[i].Cells[3].Value.ToString() != "")
                {

                    string[] str = CMDMethod.StringToStringArray(dataGridViewRW.Rows[i].Cells[3].Value.ToString().ToUpper(), 2);
                    Byte[] btAryBuffer = CMDMethod.StringArrayToByteArray(str, str.Length);

                    //btAryBuffer 转换为字符串 显示在界面上
                    dataGridViewRW.Rows[i].Cells[4].Value = System.Text.Encoding.Default.GetString(btAryBuffer, 0, btAryBuffer.Length);
                }
            }
        }

        /// <summary>
        /// Opens the dialog modally and disposes it once it is closed.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            F_SubtitleTest f_SubtitleTest = new F_SubtitleTest();
            f_SubtitleTest.ShowDialog();
            f_SubtitleTest.Dispose();
        }

        private void button7_Click_1(object sender, EventArgs e)
        {
            // Sends the seven timing values to the active reader. Convert.ToByte rounds each value
            // and throws above 255.
            MyReader.SetEpcParameter(
                m_curDevicesActivityParameter.btReaderAddr,
                Convert.ToByte(nuDelay_3_1us.Value),
                Convert.ToByte(nuDelay_6_2us.Value),
                Convert.ToByte(nuDelay_9_3us.Value),
                Convert.ToByte(nuDelay_12_5us.Value),
                Convert.ToByte(nuDelay_15_5us.Value),
                Convert.ToByte(nuDelay_46_5us.Value),
                Convert.ToByte(nuDelay_1_90us.Value)
                );
        }

        /// <summary>
        /// Configures the 4G DTU in three sends to address 0xFF, with 500 ms pauses between them: a
        /// config line, then ConfigParameters with "1" or "0" depending on the JSON login box, then
        /// "rrpc,reboot". An empty server address shows a message and sends nothing.
        /// </summary>
        private void btnSetDtuModuleParameter_Click(object sender, EventArgs e)
        {
            if (txt4GSocketServerAddr.Text == "")
            {
                MessageBox.Show("服务器地址不能为空");
            }
            else
            {
                string sSendConfigInfo = "config,1,";
                string sProtocolType = "";
                if (cbProtocolType.SelectedIndex == 0)
                {
                    sProtocolType = "tcp";
                }
                else if (cbProtocolType.SelectedIndex == 1)
                {
                    sProtocolType = "udp";
                }
                // The line takes the form "config,1,<tcp|udp>,ping,<keepalive>,<server>,<port>,1".
                // For example, TCP with keep-alive 60 and port 8080 gives
                // "config,1,tcp,ping,60,<server>,8080,1". If neither protocol index is selected,
                // the field is left empty.
                sSendConfigInfo = sSendConfigInfo + sProtocolType + ",ping," + nukeepAlive.Text.Trim() + ",";
                sSendConfigInfo += txt4GSocketServerAddr.Text.Trim() + "," + nu4GSocketServerPort.Text.Trim() + ",1";

                WriteLog(lrtxtLog, sSendConfigInfo, 1);
                MyReader.SendDataToDevice(0xff, CMD.CMD_SET_4GDTU_PARAMETER, 0x00, System.Text.Encoding.Default.GetBytes(sSendConfigInfo));
                timeDelayMs(500);

                if (cbLoginJSON.Checked)
                {
                    ConfigParameters("1");
                }
                else
                {
                    ConfigParameters("0");
                }
                timeDelayMs(500);
                MyReader.SendDataToDevice(0xff, CMD.CMD_SET_4GDTU_PARAMETER, 0x00, System.Text.Encoding.Default.GetBytes("rrpc,reboot"));
            }
        }

        /// <summary>
        /// Success is only a 1-byte reply equal to 0x00. Every other reply is logged as a failure,
        /// using the text that FormatErrorCodeCN returns for the first byte, whatever the display
        /// language.
        /// </summary>
        private void ProcessSetDtuModuleParameter(MessageTran msgTran)
        {
            string sMsg = string.Empty;
            if (msgTran.AryData.Length == 1)
            {
                if (msgTran.AryData[0] == 0x00)
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "设置4G网络参数->成功", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "設置4G網絡參數->成功", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Set 4G network parameters -> success", 0);
                    }
                    return;
                }
            }
            sMsg = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);

            if (m_FontIdx == 0)
            {
                WriteLog(lrtxtLog, "设置4G网络参数->失败,失败原因: " + sMsg, 1);
            }
            else if (m_FontIdx == 1)
            {
                WriteLog(lrtxtLog, "設置4G網絡參數->失敗,失敗原因: " + sMsg, 1);
            }
            else
            {
                WriteLog(lrtxtLog, "Set 4G network parameters -> failure, failure reason: " + sMsg, 1);
            }
        }

        private void btnGetDtuModuleParameter_Click(object sender, EventArgs e)
        {
            // The readconfig command is sent to address 0xFF with CMD_SET_4GDTU_PARAMETER, the
            // same channel used by the set command.
            string sSend = "config,readconfig\r\n";
            MyReader.SendDataToDevice(0xff, CMD.CMD_SET_4GDTU_PARAMETER, 0x00, System.Text.Encoding.Default.GetBytes(sSend));
        }
    }

}
