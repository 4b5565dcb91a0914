/*
 * Handles the reader demo form's events. These cover sending raw hex frames, clearing views, and
 * stopping a running inventory when the tab changes. A tab change also queries the reader for the
 * page just shown. Other handlers export grids to tab-separated files, fill frequency lists per
 * region, send a tag authentication write and switch the language. The largest part downloads
 * records stored on the reader, page by page. butGetDeviceRecords_Click clears the shared
 * m_GetDeviceRecords state and sends the start request; ProcessGetDeviceRecords then takes each
 * reply by its length: a 7-byte size header, data packets of 32-byte records decoded into
 * dataGridViewBuf, or a 1-byte end status that clears the state. Header and data replies are
 * answered with an incremented sequence and ACK/FIN flags. User text is chosen by m_FontIdx: 0
 * Simplified Chinese, 1 Traditional Chinese, anything else English.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using CustomControl;
using System.IO;
using System.Media;
using PridaBex;
using DeviceProc;

namespace UHFDemo
{
    public partial class HRUHFDemo : Form
    {
        //点击发送按键事件
        private void btnSendData_Click(object sender, EventArgs e)
        {
            // An empty send field sends nothing, so the check bytes in htxtCheckData are never
            // sent on their own.
            if (htxtSendData.TextLength == 0)
            {
                return;
            }
            // Send and check text are joined before conversion, so the check bytes go out at the
            // end of the same frame.
            string strSend = htxtSendData.Text + htxtCheckData.Text;
            string[] strArray = CMDMethod.StringToStringArray(strSend.ToUpper(), 2);
            Byte[] btArray = CMDMethod.StringArrayToByteArray(strArray, strArray.Length);
            MyReader.SendMessage(btArray);
        }

        //点击清除接收数据按键事件
        private void btnClearData_Click(object sender, EventArgs e)
        {
            // Besides the received-data view, both send fields are emptied as well.
            this.htxtSendData.Text = "";
            this.htxtCheckData.Text = "";
            this.lrtxtDataTran.Text = "";
        }

        /// <summary>
        /// Double-clicking empties only the traffic view, and the send fields keep their text.
        /// </summary>
        private void lrtxtDataTran_DoubleClick(object sender, EventArgs e)
        {
            this.lrtxtDataTran.Text = "";
        }

        /// <summary>
        /// Double-clicking the log empties it; nothing else is touched.
        /// </summary>
        private void lrtxtLog_DoubleClick(object sender, EventArgs e)
        {
            this.lrtxtLog.Text = "";
        }

        private void ckDisplayLog_CheckedChanged(object sender, EventArgs e)
        {
            // The log page is added to or removed from the tab strip rather than hidden.
            // TabPages.Add puts it back as the last page, and m_bDisplayLog follows the checkbox.
            if (ckDisplayLog.Checked == true)
            {
                m_bDisplayLog = true;
                tabCtrMain.TabPages.Add(PagTranDataLog);
            }
            else
            {
                m_bDisplayLog = false;
                tabCtrMain.TabPages.Remove(PagTranDataLog);
            }
        }

        private void tabCtrMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Leaving any page while m_nLockTab is 1 or more first stops a running inventory and
            // restores the start button. The handler then asks the reader for the parameters of
            // the newly selected page.
            if (m_nLockTab >= 1)
            {
                //停止盘存命令
                m_bInventory = false;
                m_nLockTab = 0;
                btRealTimeInventory.BackColor = Color.WhiteSmoke;
                btRealTimeInventory.ForeColor = Color.DarkBlue;
                // Caption follows the language index; the same three-way choice appears in every
                // message in this file.
                if (m_FontIdx == 0)
                {
                    btRealTimeInventory.Text = "开始寻标签";
                }
                else if (m_FontIdx == 1)
                {
                    btRealTimeInventory.Text = "開始尋標籤";
                }
                else 
                {
                    btRealTimeInventory.Text = "<StartInv>";
                }
                ckSwitchUserWorkMode.Enabled = true;
                // The stop command goes to the active device's reader address, and the EPC check
                // timer is switched off with it.
                MyReader.StopRfInventory(m_curDevicesActivityParameter.btReaderAddr, 0x00);
                tmrCheckEpc.Enabled = false;
            }
            if (tabCtrMain.SelectedTab == PagDeviceUserParameter)
            {
                MyReader.GetUserParameter(m_curDevicesActivityParameter.btReaderAddr);
            }
            else if (tabCtrMain.SelectedTab == PagDeviceRfAntParameter)
            {
                MyReader.GetRfAntParameter(m_curDevicesActivityParameter.btReaderAddr);
                // A 300 ms pause separates the antenna request from the follow-up requests.
                timeDelayMs(300);
                // The length test keeps Substring(6, 1) in range. Link profile and algorithm are
                // requested only when the seventh character of the version text is R or D.
                if (labDeviceVersion.Text.Length > 6)
                {
                    if ((labDeviceVersion.Text.Substring(6, 1) == "R") || (labDeviceVersion.Text.Substring(6, 1) == "D"))
                    {
                        MyReader.GetRFLinkProfile(m_curDevicesActivityParameter.btReaderAddr);
                        timeDelayMs(300);
                        MyReader.GetRFAlgorithm(m_curDevicesActivityParameter.btReaderAddr);
                    }
                }
            }
            else if (tabCtrMain.SelectedTab == PagActiveDeviceInventoryTag)
            {
                MyReader.GetWbAntParameter(m_curDevicesActivityParameter.btReaderAddr);
            }

        }

        //点击搜索IP按键
        private void butSearchIP_Click(object sender, EventArgs e)
        {
            // Two executable names are tried in the program folder, in order; the message box
            // appears only when both Process.Start calls throw.
            try
            {
                System.Diagnostics.Process.Start(Application.StartupPath + @"\SearchIP.exe");
            }
            catch
            {

                try
                {
                    System.Diagnostics.Process.Start(Application.StartupPath + @"\SearchIP(查找IP工具).exe");
                }
                catch
                {
                    if (m_FontIdx == 0)
                    {
                        MessageBox.Show("搜索在线设备失败,请确认根目录下是否有SearchIP.exe");
                    }
                    else if (m_FontIdx == 1)
                    {
                        MessageBox.Show("搜索在線設備失敗,請確認根目錄下是否有SearchIP.exe");
                    }
                    else
                    {
                        MessageBox.Show("Failed to search online devices, please confirm whether there is SearchIP.exe in the program folder");
                    }
                }
           
            }
        }

        private void butExportInvData_Click(object sender, EventArgs e)
        {
            // The inventory grid, the read/write grid and the record grid all go through the same
            // export routine.
            ExportDGdata(this.dataGridViewMultiAntInv);
        }

        /// <summary>
        /// Writes the grid as tab-separated text, a header line and then one line per row, although
        /// the dialog offers an .xls name. GetEncoding(0) picks the system default code page.
        /// </summary>
        public void ExportDGdata(DataGridView dgv)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Execl Files (*.xls)|*.xls";
            saveFileDialog.FileName = "ExportData";
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.CreatePrompt = true;
            saveFileDialog.Title = "Save";
            // Cancelling the dialog, or an OpenFile failure, returns with nothing written.
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;

            System.IO.Stream myStream;
            try
            {
                myStream = saveFileDialog.OpenFile();
            }
            catch
            {
                return;
            }
            System.IO.StreamWriter sw = new System.IO.StreamWriter(myStream, System.Text.Encoding.GetEncoding(0));
            string str = "";
            try
            {
                //写标题   
                for (int i = 0; i < dgv.ColumnCount; i++)
                {
                    // Tabs go only between cells, so columns A, B, C give "A\tB\tC" with no
                    // trailing tab.
                    if (i > 0)
                    {
                        str += "\t";
                    }
                    str += dgv.Columns[i].HeaderText;
                }
                sw.WriteLine(str);
                //写内容   
                for (int j = 0; j < dgv.Rows.Count; j++)
                {
                    string tempStr = "";
                    for (int k = 0; k < dgv.Columns.Count; k++)
                    {
                        if (k > 0)
                        {
                            tempStr += "\t";
                        }
                        // A cell whose Value is null makes ToString throw. The catch below then
                        // shows the exception text, and the lines already written stay in the file
                        // when the writer is closed.
                        tempStr += dgv.Rows[j].Cells[k].Value.ToString();
                    }
                    sw.WriteLine(tempStr);
                }

                sw.Close();
                myStream.Close();

            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            finally
            {
                // The finally block closes the writer and the stream on the exception path too.
                sw.Close();
                myStream.Close();
            }
        }

        private void butClearReadData_Click(object sender, EventArgs e)
        {
            // Only rows are removed; the grid's columns stay.
            this.dataGridViewRW.Rows.Clear();
        }

        private void butExportReadData_Click(object sender, EventArgs e)
        {
            ExportDGdata(this.dataGridViewRW);
        }

        // Get Device Flash Record
        private void butGetDeviceRecords_Click(object sender, EventArgs e)
        {
            // Every transfer counter and flag is cleared before a new download, so positions or
            // sequence numbers left by an earlier, unfinished exchange do not carry over. The
            // start request then goes out with sequence 0 and FLAG_ST.
            m_GetDeviceRecords.uSequence = 0;
            m_GetDeviceRecords.uPos = 0;
            m_GetDeviceRecords.fPos = 0;
            m_GetDeviceRecords.fileSize = 0;
            m_GetDeviceRecords.uSize = 0;
            m_GetDeviceRecords.dwWrite = 0;
            m_GetDeviceRecords.retFlag = 0;
            m_GetDeviceRecords.flag = 0;
            MyReader.GetDeviceFlashDataToPc(m_curDevicesActivityParameter.btReaderAddr, CMD.CMD_GET_DEVICE_RECORDS, m_GetDeviceRecords.uSequence, (byte)FLAGS.FLAG_ST);
        }
        
        // Get Device Flash Record
        private void ProcessGetDeviceRecords(MessageTran msgTran)
        {
            // Dispatches on reply length: 7 bytes is the size header, more than 1 byte is a data
            // packet, exactly 1 byte is the end status, and any other length is only logged.
            if (msgTran.AryData.Length == 7)
            {
                // Total size is read little-endian from bytes 3 to 6. For example, bytes 40 01 00
                // 00 give 0x140 = 320 bytes, logged as 320 / 32 = 10 records.
                m_GetDeviceRecords.fileSize = msgTran.AryData[3] + (msgTran.AryData[4] << 8) + (msgTran.AryData[5] << 16) + (msgTran.AryData[6] << 24);
                // fileSize - 当前设备缓存记录的总数据长度
                if (m_GetDeviceRecords.fileSize == 0)
                {
                    // An empty store is still answered with the end flag so the reader closes the
                    // exchange rather than waiting for the next request.
                    MyReader.GetDeviceFlashDataToPc(m_curDevicesActivityParameter.btReaderAddr, CMD.CMD_GET_DEVICE_RECORDS, m_GetDeviceRecords.uSequence, (byte)FLAGS.FLAG_EN);
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "获取设备缓存记录->失败,失败原因:数据为空", 1);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "獲取設備緩存記錄->失敗,失敗原因:數據為空", 1);
                    }
                    else 
                    {
                        WriteLog(lrtxtLog, "Get Device Flash Record -> failed, failure reason: data is empty", 1);
                    }
                 
                    return;
                }
                // uSize is the target that uPos must reach. The header is acknowledged with
                // sequence 1, which asks for the first data packet.
                m_GetDeviceRecords.uSize = m_GetDeviceRecords.fileSize;
                m_GetDeviceRecords.retFlag = m_GetDeviceRecords.FLAG_ACK;
                m_GetDeviceRecords.uSequence++;
                // When byte 0 of the header passes this FIN test, the exchange is closed at once
                // with ACK|FIN and the empty-data message is logged.
                if ((((msgTran.AryData[0]) & (m_GetDeviceRecords.FLAG_FIN)) == 1) || (m_GetDeviceRecords.uSize == 0))
                {
                    m_GetDeviceRecords.retFlag = Convert.ToByte(m_GetDeviceRecords.FLAG_ACK | m_GetDeviceRecords.FLAG_FIN);
                    MyReader.GetDeviceFlashDataToPc(m_curDevicesActivityParameter.btReaderAddr, CMD.CMD_GET_DEVICE_RECORDS, m_GetDeviceRecords.uSequence, m_GetDeviceRecords.retFlag);
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "获取设备缓存记录->失败,失败原因:数据为空", 1);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "獲取設備緩存記錄->失敗,失敗原因:數據為空", 1);
                    
                    }
                    else 
                    {
                        WriteLog(lrtxtLog, "Get device cache record -> failed, failure reason: data is empty", 1);
                    }
                   
                    return;
                }
                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "获取设备缓存记录->共有数据: " + (m_GetDeviceRecords.fileSize / 32) + " 笔", 0);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "獲取設備緩存記錄->共有數據: " + (m_GetDeviceRecords.fileSize / 32) + " 筆", 0);
                }
                else
                {
                    WriteLog(lrtxtLog, "Get Device Flash Record->Data: " + (m_GetDeviceRecords.fileSize / 32) +" Pen", 0);
                }

                // Without FIN, the header's record count is logged and a plain ACK requests data.
                RefreshReadSetting(0xF1);
                MyReader.GetDeviceFlashDataToPc(m_curDevicesActivityParameter.btReaderAddr, CMD.CMD_GET_DEVICE_RECORDS, m_GetDeviceRecords.uSequence, m_GetDeviceRecords.retFlag);
            }
            else if (msgTran.AryData.Length > 1)
            {
                // Each data packet starts from a plain ACK; FIN is added further down depending on
                // how far the download has got.
                m_GetDeviceRecords.retFlag = m_GetDeviceRecords.FLAG_ACK;
                m_GetDeviceRecords.flag = msgTran.AryData[0];

                // When the flag byte passes this test, the packet is taken as record data.
                if (((m_GetDeviceRecords.flag == 0x00) || ((m_GetDeviceRecords.flag & m_GetDeviceRecords.FLAG_ACK) == 0x01) || ((m_GetDeviceRecords.flag == 0x01) || (m_GetDeviceRecords.FLAG_FIN == 0x01))))
                {
                    // Everything after the flag byte is records in 32-byte blocks. j advances 32
                    // per record, so a 65-byte packet (flag plus 64 bytes) yields two rows.
                    m_GetDeviceRecords.dwWrite = (msgTran.AryData.Length) - 1;
                    if (m_GetDeviceRecords.dwWrite > 0)
                    {
                        for (int j = 0; j < m_GetDeviceRecords.dwWrite;)
                        {
                            // Record layout, relative to j: byte 1 is a length 4 larger than the
                            // EPC, byte 2 is RSSI, bytes 3-4 are PC, then the EPC, then the
                            // antenna byte. For example, length 16 gives a 12-byte EPC at 5..16
                            // and the antenna at 17.
                            int nEpcLen = msgTran.AryData[1 + j] - 4;
                            string PC = CMDMethod.ByteArrayToString(msgTran.AryData, 3 + j, 2);
                            string EPC = CMDMethod.ByteArrayToString(msgTran.AryData, 5 + j, nEpcLen);
                            string RSSI = "";
                            //读卡器类型（0x00表示固定式读 卡器；0x01表示手持式读卡器）
                            if (m_MyDeviceType == 0)
                            {
                                // For type 0, the top five bits of the RSSI byte are an exponent
                                // and the low three a fraction. For 0x52: exponent 10, fraction 2,
                                // 2^10 × 1.25 = 1280, 20·log10(1280) ≈ 62.14, and -(110 − 62.14) ≈
                                // -47.86, shown as "-48dBm". Other device types show the raw byte
                                // in decimal.
                                double rssi = 0.0;
                                int rssiByte = 0;
                                rssiByte = msgTran.AryData[2 + j];
                                int rssifrac = rssiByte & 7;
                                int rssiint = rssiByte & 248;
                                // Rounded to whole dBm, as the inventory rows show it.
                                rssi = -(110 - 20 * Math.Log10(Math.Pow(2, rssiint >> 3) * (1 + (rssifrac / 8.0))));
                                RSSI = Convert.ToInt32(rssi) + "dBm";
                            }
                            else
                            {
                                RSSI = msgTran.AryData[2 + j].ToString("D");
                            }

                            // The antenna byte is zero-based and is shown one-based, so 0 displays
                            // as "1".
                            string AntId = (msgTran.AryData[nEpcLen + 5 + j] + 1).ToString();
                            // The timestamp is built as "20YY-MM-DD hh:mm:ss.mmm". With a 16-byte
                            // EPC the antenna byte sits at 21 (5 + 16), so the year is read from
                            // 31 instead of 21.
                            string strReadTagTime = "20";
                            if (nEpcLen == 0x10)
                            {
                                strReadTagTime = strReadTagTime + msgTran.AryData[31 + j].ToString("D2") + "-";
                            }
                            else
                            {
                                strReadTagTime = strReadTagTime + msgTran.AryData[21 + j].ToString("D2") + "-";
                            }
                            strReadTagTime = strReadTagTime + msgTran.AryData[22 + j].ToString("D2") + "-";
                            strReadTagTime = strReadTagTime + msgTran.AryData[23 + j].ToString("D2") + " ";
                            strReadTagTime = strReadTagTime + msgTran.AryData[24 + j].ToString("D2") + ":";
                            strReadTagTime = strReadTagTime + msgTran.AryData[25 + j].ToString("D2") + ":";
                            strReadTagTime = strReadTagTime + msgTran.AryData[26 + j].ToString("D2") + ".";
                            // Milliseconds are little-endian in bytes 27-28: E7 03 gives 999,
                            // printed as three digits.
                            int nMsTime = msgTran.AryData[27 + j] + msgTran.AryData[28 + j] * 256;
                            strReadTagTime = strReadTagTime + nMsTime.ToString("D3");
                            //盘存数据类型（0x00表示盘存模式；0x01 表示输入触发1；0x02表示输入触发2；0x03 表示主从模式）+盘存内容（0x00表示EPC；0x01表示TID；0x02 表示EPC+TID(12BYTE)；0x03表示 USER(4BYTE) ;0x04表示EPC+USER(4BYTE)；0x05 表示EPC+VIP;0x06表示 USER(4BYTE)+VIP;0x07表示EPC+USER(4BYTE)+VIP）
                            string sDataType = "";
                            // Byte 30 packs two fields: the low nibble is the source mode and the
                            // high nibble the content type. For example, 0x21 reads as trigger 1
                            // with EPC+TID. Values outside the listed cases leave that part of the
                            // text empty.
                            switch (msgTran.AryData[30 + j] & 0x0F) 
                            {
                                case 0:
                                    if (m_FontIdx == 0)
                                    {
                                        sDataType = "主动模式->盘存数据:";
                                    }
                                    else if (m_FontIdx == 1)
                                    {
                                        sDataType = "主動模式->盤存數據:";
                                    }
                                    else 
                                    {
                                        sDataType = "Active mode->Inventory data:";
                                    }
                                    break;
                                case 1:
                                    if (m_FontIdx == 0)
                                    {
                                        sDataType = "外部触发1(进门)->盘存数据:";
                                    }
                                    else if (m_FontIdx == 1)
                                    {
                                        sDataType = "外部觸發1(進門)->盤存數據:";
                                    }
                                    else 
                                    {
                                        sDataType = "TIN1->Inventory data:";
                                    }
                                  
                                    break;

                                case 2:
                                    if (m_FontIdx == 0)
                                    {
                                        sDataType = "外部触发2(出门)->盘存数据:";
                                    }
                                    else if (m_FontIdx == 1)
                                    {
                                        sDataType = "外部觸發2(出門)->盤存數據:";
                                    }
                                    else 
                                    {
                                        sDataType = "TIN2->Inventory data:";
                                    }
                                    break;

                                case 3:
                                    sDataType = ":";
                                    if (m_FontIdx == 0)
                                    {
                                        sDataType = "主从模式->盘存数据:";
                                    }
                                    else if (m_FontIdx == 1)
                                    {
                                        sDataType = "主從模式->盤存數據:";
                                    }
                                    else 
                                    {
                                        sDataType = "Master-Slave->Inventory data:";
                                    }
                                 
                                    break;

                            }
                            switch ((msgTran.AryData[30 + j] & 0xF0) >> 4) 
                            {
                                case 0:
                                    sDataType = sDataType + "EPC";
                                    break;
                                case 1:
                                    sDataType = sDataType + "TID";
                                    break;
                                case 2:
                                    sDataType = sDataType + "EPC+TID(12BYTE)";
                                    break;
                                case 3:
                                    sDataType = sDataType + "USER(4BYTE)";
                                    break;
                                case 4:
                                    sDataType = sDataType + "EPC+USER(4BYTE)";
                                    break;
                                case 5:
                                    sDataType = sDataType + "EPC+VIP";
                                    break;
                                case 6:
                                    sDataType = sDataType + "USER(4BYTE)+VIP";
                                    break;
                                case 7:
                                    sDataType = sDataType + "EPC+USER(4BYTE)+VIP";
                                    break;
                            }
                            // Byte 29 goes in front as two hex digits, followed by "/".
                            sDataType = string.Format("{0:X2}", msgTran.AryData[29 + j]) + "/" + sDataType;

                            string StrWG55 = "";
                            // Only a 12-byte EPC (24 hex digits once spaces are removed) gets a
                            // Wiegand value. The four returned bytes become two 5-digit big-endian
                            // numbers: 01 02 03 04 gives "00258:00772". This 11-character form is
                            // exactly what the WG55 export keeps.
                            if (EPC.Replace(" ", "").Length == 24)
                            {
                                string[] GetEPCStringArray = CMDMethod.StringToStringArray(EPC.Replace(" ", ""), 2);
                                byte[] btEpc = CMDMethod.StringArrayToByteArray(GetEPCStringArray, 12);
                                byte[] GetEPCWG55 = new byte[4];
                                GetEPCWG55 = MyReader.Get_TW_Wiegand55(btEpc, WGPosionS, WGBitS);
                                StrWG55 = String.Format("{0:D5}", GetEPCWG55[0] * 256 + GetEPCWG55[1]) + ":" + String.Format("{0:D5}", GetEPCWG55[2] * 256 + GetEPCWG55[3]);
                            }
                            // Invoke runs AddRecordRow synchronously on the thread that owns the
                            // grid, so each row is added before j moves on. The local function
                            // captures this iteration's strings, and column 7 is where StrWG55
                            // lands.
                            ListReadEpcCrossThreadOperateControl delControlValue = new ListReadEpcCrossThreadOperateControl(AddRecordRow);
                            this.dataGridViewBuf.Invoke(delControlValue);
                            j += 32;
                            void AddRecordRow()
                            {
                                dataGridViewBuf.Rows.Add((dataGridViewBuf.RowCount + 1).ToString(), EPC, PC, "", RSSI,
                                      AntId, strReadTagTime, StrWG55, sDataType);
                            }

                        }
                        // Both positions advance by the bytes received in this packet; uPos
                        // against uSize decides when to finish.
                        m_GetDeviceRecords.fPos += m_GetDeviceRecords.dwWrite;
                        m_GetDeviceRecords.uPos += m_GetDeviceRecords.dwWrite;
                        RefreshReadSetting(0xF2);

                    }
                    // While data remains, FIN is echoed only if the reader set it. Once uPos
                    // reaches uSize, FIN is added regardless. For example, with uSize 320 and
                    // 160-byte packets, the first reply is a plain ACK and the second is ACK|FIN.
                    if (m_GetDeviceRecords.uPos < m_GetDeviceRecords.uSize)
                    {
                        if ((m_GetDeviceRecords.flag & m_GetDeviceRecords.FLAG_FIN) == 0x01)
                        {
                            m_GetDeviceRecords.retFlag = (byte)(m_GetDeviceRecords.retFlag | m_GetDeviceRecords.FLAG_FIN);
                        }
                    }
                    else
                    {
                        m_GetDeviceRecords.retFlag |= m_GetDeviceRecords.FLAG_FIN;
                    }
                    // Sequence advances once per data reply, so each acknowledgement carries a new
                    // number.
                    m_GetDeviceRecords.uSequence++;
                    MyReader.GetDeviceFlashDataToPc(m_curDevicesActivityParameter.btReaderAddr, CMD.CMD_GET_DEVICE_RECORDS, m_GetDeviceRecords.uSequence, m_GetDeviceRecords.retFlag);
                    // The count logged here covers only this packet, dwWrite / 32, not the running
                    // total.
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "获取设备缓存记录->共有数据: " + (m_GetDeviceRecords.dwWrite / 32) + " 笔", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "獲取設備緩存記錄->共有數據: " + (m_GetDeviceRecords.dwWrite / 32) + " 筆", 0);
                    }
                    else 
                    {
                        WriteLog(lrtxtLog, "Get Device Flash Record->Data: " + (m_GetDeviceRecords.dwWrite / 32) +" Pen", 0);
                    }
                
                }
                else if ((m_GetDeviceRecords.flag & m_GetDeviceRecords.FLAG_RST) == 0x01)
                {
                    // A reset flag is answered with FLAG_SYN at the current sequence, which is not
                    // incremented here, and completion is logged.
                    MyReader.GetDeviceFlashDataToPc(m_curDevicesActivityParameter.btReaderAddr, CMD.CMD_GET_DEVICE_RECORDS, m_GetDeviceRecords.uSequence, m_GetDeviceRecords.FLAG_SYN);
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "获取设备缓存记录->完成", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "獲取設備緩存記錄->完成", 0);
                    }
                    else 
                    {
                        WriteLog(lrtxtLog, "Get device cache record -> complete", 0);
                    }
                   
                }
            }
            else if (msgTran.AryData.Length == 1)
            {
                // Status 0 logs success using the total from the header. That log must come before
                // the reset below, because fileSize is cleared there. Whatever the status, all
                // transfer state is cleared so the next click starts fresh.
                if (msgTran.AryData[0] == 0x00)
                {              
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "获取设备缓存记录->成功,共有数据: " + (m_GetDeviceRecords.fileSize / 32) + " 笔", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "獲取設備緩存記錄->成功,共有數據: " + (m_GetDeviceRecords.fileSize / 32) + " 筆", 0);
                    }
                    else 
                    {
                        WriteLog(lrtxtLog, "Get Device Flash Record->Success,Data: " + (m_GetDeviceRecords.fileSize / 32) +" Pen", 0);
                    }
                  
                }
                m_GetDeviceRecords.uSequence = 0;
                m_GetDeviceRecords.uPos = 0;
                m_GetDeviceRecords.fPos = 0;
                m_GetDeviceRecords.fileSize = 0;
                m_GetDeviceRecords.uSize = 0;
                m_GetDeviceRecords.dwWrite = 0;
                m_GetDeviceRecords.retFlag = 0;
                m_GetDeviceRecords.flag = 0;
            }
            else
            {
                // Remaining lengths, such as an empty payload, only produce a plain log line.
                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "获取设备缓存记录", 0);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "獲取設備緩存記錄", 0);
                }
                else 
                {
                    WriteLog(lrtxtLog, "Get Device Flash Record", 0);
                }
               
            }
        }

        private void butClearDeviceRecords_Click(object sender, EventArgs e)
        {
            DialogResult dr;
            // Clearing drops downloaded records that exist nowhere else in the program, so a Yes
            // answer is required.
            if (m_FontIdx == 0)
            {
                dr = MessageBox.Show("确定要清除列表数据吗？\n 请先保存后再清除列表数据", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            }
            else if (m_FontIdx == 1)
            {
                dr = MessageBox.Show("確定要清除列表數據嗎？\n 請先保存後再清除列表數據", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            }
            else 
            {
                dr = MessageBox.Show("Are you sure you want to clear the list data? \n Please save and then clear the list data", "Prompt", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            }
            if (dr == System.Windows.Forms.DialogResult.Yes)
            {
                this.dataGridViewBuf.Rows.Clear();
            }
        }

        private void butExportDeviceRecords_Click(object sender, EventArgs e)
        {
            this.ExportDGdata(this.dataGridViewBuf);
        }

        /// <summary>
        /// Exports only the Wiegand column (cell 7) of the record grid as one value per line. An
        /// empty grid does nothing.
        /// </summary>
        private void butExportDeviceRecordsWG55_Click(object sender, EventArgs e)
        {
            string strWg55 = "";
            string strFileName = string.Empty;//文件路径   
            if (dataGridViewBuf.RowCount >= 1)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "TXT Files (*.txt)|*.txt";
                saveFileDialog.FileName = "ExportFlashWg55";
                saveFileDialog.FilterIndex = 0;
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.CreatePrompt = true;
                saveFileDialog.Title = "Save";
                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {

                    // AppendText adds to an existing file instead of replacing it, so repeated
                    // exports to one name accumulate lines.
                    strFileName = Path.GetFullPath(saveFileDialog.FileName.ToString().Trim());
                    FileInfo file = new FileInfo(strFileName);
                    StreamWriter sw = null;
                    sw = file.AppendText();
                    try
                    {
                        for (int i = 0; i < dataGridViewBuf.RowCount; i++)
                        {
                            strWg55 = dataGridViewBuf.Rows[i].Cells[7].Value.ToString().Replace(" ", "");
                            // Only the 11-character "DDDDD:DDDDD" values are kept, so rows with an
                            // empty Wiegand cell are skipped.
                            if (strWg55.Length == 11)
                            {
                                sw.WriteLine(strWg55);
                            }
                        }
                       
                    }

                    finally
                    {
                        // Flush and close still run if a null cell throws during the loop; that
                        // exception then leaves the click handler.
                        sw.Flush();
                        sw.Close();
                    }
                }
            }
        }
        /// <summary>
        /// The region index sets the base frequency and channel count, with a 0.5 MHz step; indices
        /// 0 and 1 build identical lists.
        /// </summary>
        private void cbRegion_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbRegion.SelectedIndex == 0)
            {
                cmbFrequencyStart.SelectedIndex = -1;
                cmbFrequencyEnd.SelectedIndex = -1;
                cmbFrequencyStart.Items.Clear();
                cmbFrequencyEnd.Items.Clear();
                // 902.75 + 0.5·i for 51 entries spans 902.75 to 927.75, and the default end, index
                // 49, is 927.25. Adding 0.5 to quarter values is exact in float, so "0.00" shows
                // no drift.
                float f = 902.75f;
                for (int i = 0; i < 51; i++)
                {
                    string strtemp = f.ToString("0.00");
                    cmbFrequencyStart.Items.Add(strtemp);
                    cmbFrequencyEnd.Items.Add(strtemp);
                    f += 0.5f;
                }

                cmbFrequencyStart.SelectedIndex = 0;
                cmbFrequencyEnd.SelectedIndex = 49;
            }
            else if (cbRegion.SelectedIndex == 1)
            {
                cmbFrequencyStart.SelectedIndex = -1;
                cmbFrequencyEnd.SelectedIndex = -1;
                cmbFrequencyStart.Items.Clear();
                cmbFrequencyEnd.Items.Clear();
                float f = 902.75f;
                for (int i = 0; i < 51; i++)
                {
                    string strtemp = f.ToString("0.00");
                    cmbFrequencyStart.Items.Add(strtemp);
                    cmbFrequencyEnd.Items.Add(strtemp);
                    f += 0.5f;
                }
                cmbFrequencyStart.SelectedIndex = 0;
                cmbFrequencyEnd.SelectedIndex = 49;
            }
            else if (cbRegion.SelectedIndex == 2)
            {
                cmbFrequencyStart.SelectedIndex = -1;
                cmbFrequencyEnd.SelectedIndex = -1;
                cmbFrequencyStart.Items.Clear();
                cmbFrequencyEnd.Items.Clear();
                // Six entries, 865.25 to 867.75; the default end, index 5, is the last one.
                float f = 865.25f;
                for (int i = 0; i < 6; i++)
                {
                    string strtemp = f.ToString("0.00");
                    cmbFrequencyStart.Items.Add(strtemp);
                    cmbFrequencyEnd.Items.Add(strtemp);
                    f += 0.5f;
                }
                cmbFrequencyStart.SelectedIndex = 0;
                cmbFrequencyEnd.SelectedIndex = 5;
            }
            else if (cbRegion.SelectedIndex == 3)
            {
                cmbFrequencyStart.SelectedIndex = -1;
                cmbFrequencyEnd.SelectedIndex = -1;
                cmbFrequencyStart.Items.Clear();
                cmbFrequencyEnd.Items.Clear();
                // Nine entries, 920.75 to 924.75; the default end, index 8, is the last one.
                float f = 920.75f;
                for (int i = 0; i < 9; i++)
                {
                    string strtemp = f.ToString("0.00");
                    cmbFrequencyStart.Items.Add(strtemp);
                    cmbFrequencyEnd.Items.Add(strtemp);
                    f += 0.5f;
                }
                cmbFrequencyStart.SelectedIndex = 0;
                cmbFrequencyEnd.SelectedIndex = 8;
            }
        }

        /// <summary>
        /// Builds a 4-byte password and a 2-byte payload and sends WriteTagData through the chosen
        /// antenna. Conversion failures inside the try, such as non-hex text, show the exception
        /// message.
        /// </summary>
        private void btnTagAuth_Click(object sender, EventArgs e)
        {
            try
            {
                byte btAntNo = 0;
                byte[] data = new byte[2];
                if (txtAntNo.Text.Length != 0)
                {
                    // The selector is one-based and the reader zero-based, so 1 becomes 0. A value
                    // of 0 makes Convert.ToByte throw, and the catch below reports it.
                    btAntNo =  Convert.ToByte(txtAntNo.Value - 1);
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
                // The password text is split into hex pairs. A null result is rejected as invalid,
                // fewer than four pairs are refused, and only the first four bytes are used.
                string[] strArray = CMDMethod.StringToStringArray(this.htxtReadAndWritePwd.Text.ToUpper(), 2);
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
                Byte[] pwd = CMDMethod.StringArrayToByteArray(strArray, 4);

                data[0] = 0x30;
                // data[1] takes bit 7 of WT1A and bits 0-6 of WT2A: "80" and "05" give 0x85, while
                // WT1A "7F" contributes nothing.
                data[1] = (byte)(((Convert.ToByte(htxtReadWT1A.Text, 16) & 0x80) | (Convert.ToByte(htxtReadWT2A.Text, 16) & 0x7f)));//EAS=1 按100m门禁参数算出

                //认证的存储区
                MyReader.WriteTagData(m_curDevicesActivityParameter.btReaderAddr, pwd, 0x01, 0x01, 0x01, btAntNo, data);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void tbMyMaskEpc_TextChanged(object sender, EventArgs e)
        {
            // The field tracks the mask text on every edit, so readers of strMyMaskEpc see what is
            // currently typed.
            strMyMaskEpc = tbMyMaskEpc.Text;
        }

        private void cbbLangSwitch_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new index drives every message choice in this file. Choosing index 1 also ticks
            // cbWg55, and other choices leave it unchanged.
            m_FontIdx = cbbLangSwitch.SelectedIndex;
            this.GetFormFont(m_FontIdx);
            if (m_FontIdx == 1)
            {
                cbWg55.Checked = true;
            }
        }

       
    }
}
