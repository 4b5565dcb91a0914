/*
 * Turns reader replies to inventory commands into rows of the form's tag grids and lines in its
 * log, then refreshes the inventory view. ProcessInventoryReal serves dataGridViewMultiAntInv and
 * ProcessInventory245 serves dataGridViewWbActiveInv. Each chooses a path by the length of
 * msgTran.AryData, and ProcessInventory245 also by msgTran.Cmd: longer payloads are tag records,
 * short ones are status, trigger or error notices. Both share ListInvEpc, the keys already shown,
 * plus the counters m_nTotal and m_curInventoryBuffer, so a tag seen again updates its row instead
 * of adding one. New rows are added through Invoke, and each notice is worded by m_FontIdx as
 * simplified Chinese, traditional Chinese or English.
 */
namespace UHFDemo
{
    using CustomControl;
    using PridaBex;
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;

    public partial class HRUHFDemo : System.Windows.Forms.Form
    {
        /// <summary>
        /// Handles one reply. More than 4 data bytes is a tag record: [0] is the offset of the
        /// antenna byte (4 header bytes plus the EPC), [1] RSSI, [2..3] PC, [4..EPClen-1] EPC and
        /// [EPClen] the zero-based antenna. After that comes either the type byte alone, or six
        /// time bytes, two millisecond bytes and the type byte. Exactly 4, 3, 2 or 1 bytes are
        /// error, antenna summary, trigger and antenna state notices. An empty payload only stamps
        /// dtEndInventory. Example: AryData[0]=16 gives a 12-byte EPC at bytes 4..15 and the
        /// antenna at byte 16.
        /// </summary>
        private void ProcessInventoryReal(MessageTran msgTran)
        {

            string strLog = "";
            // Anything longer than 4 bytes is parsed as a tag record; an index past the end throws
            // inside the try and is only logged.
            if (msgTran.AryData.Length > 4)
            {
                try
                {
                    int nLength = msgTran.AryData.Length;
                    // EPClen counts the 4 header bytes, so the EPC is EPClen - 4 bytes long and
                    // the antenna byte sits right after it at index EPClen.
                    int EPClen = Convert.ToInt32(msgTran.AryData[0]);
                    string strEPC = CMDMethod.ByteArrayToString(msgTran.AryData, 4, EPClen - 4);
                    string strPC = CMDMethod.ByteArrayToString(msgTran.AryData, 2, 2);

                    string strReadSnapshotTime = "";
                    // High nibble 13 of the last byte marks data type 0x0d; the last 12 hex digits
                    // (6 bytes) of the EPC are kept and appended to the type label below. This
                    // test reads the last byte even when the trailer is neither 2 nor 10 bytes.
                    if (((msgTran.AryData[nLength - 1] & 240) >> 4) == 13)
                    {
                        // Spaces are dropped first so Substring counts hex digits only; an EPC
                        // shorter than 6 bytes makes Substring throw, which the catch logs.
                        string strEpcHex = strEPC.Replace(" ", "");
                        strReadSnapshotTime = strEpcHex.Substring(strEpcHex.Length - 12, 12);
                    }
                    // m_Rx_nTotal counts every parsed record before the mask filter can drop it;
                    // m_nTotal below counts only records that pass.
                    this.m_Rx_nTotal++;
                    // Mask filter: a record is kept only when its EPC ends with the hex typed in
                    // tbMyMaskEpc, spaces ignored and letter case significant. Example: mask
                    // "AABB" keeps E2001234AABB and drops E2001234AABC; an empty mask, or one
                    // longer than the EPC, drops every record.
                    if (this.ckMyMask.Checked)
                    {
                        string strMaskEPC = strEPC.Replace(" ", "");
                        string strTxtEpc = this.tbMyMaskEpc.Text.Replace(" ", "");
                        bool ReturnFlag = false;
                        // The comparison runs in a delegate passed to Invoke, which waits for it
                        // to finish, so ReturnFlag is already set when it is tested below.
                        checkMaskEpcCrossThreadOperateControl maskCheck = new checkMaskEpcCrossThreadOperateControl(() =>
                        {
                            if ((strTxtEpc == "") || (strMaskEPC.Length < strTxtEpc.Length))
                            {
                                ReturnFlag = true;
                            }
                            else
                            {
                                ReturnFlag = !strMaskEPC.Substring(strMaskEPC.Length - strTxtEpc.Length, strTxtEpc.Length).Equals(strTxtEpc);
                            }
                        });
                        this.ckMyMask.Invoke(maskCheck);
                        if (ReturnFlag)
                        {
                            // This return leaves from inside the try, so a filtered record skips
                            // the dtEndInventory stamp and the RefreshInventoryReal call after the
                            // catch.
                            return;
                        }
                    }
                    this.m_nTotal++;
                    // The displayed count wraps back to 0 once it reaches 999999.
                    if (this.m_nTotal >= 999999) this.m_nTotal = 0;
                    string strDataType = "";
                    // A type label is built only when the trailer after the EPC is exactly 2 bytes
                    // (antenna, type) or 10 bytes (antenna, time, type); other lengths leave it
                    // empty apart from the socket prefix.
                    if ((nLength - EPClen) == 2 || (nLength - EPClen) == 10)
                    {
                        // The low nibble of the last byte names the source that started the read;
                        // values 4 to 15 match no case and leave the label empty before the data
                        // type is appended.
                        switch (msgTran.AryData[nLength - 1] & 15)
                        {
                            case 0: if (m_FontIdx == 0)
                                { strDataType = "主动模式->盘存数据:"; }
                                else if (m_FontIdx == 1)
                                { strDataType = "主動模式->盤存數據:"; }
                                else
                                { strDataType = "Active mode->Inventory data:"; }; break;
                            case 1: if (m_FontIdx == 0)
                                { strDataType = "外部触发1(进门)->盘存数据:"; }
                                else if (m_FontIdx == 1)
                                { strDataType = "外部觸發1(進門)->盤存數據:"; }
                                else
                                { strDataType = "TIN1->Inventory data:"; }; break;
                            case 2: if (m_FontIdx == 0)
                                { strDataType = "外部触发2(出门)->盘存数据:"; }
                                else if (m_FontIdx == 1)
                                { strDataType = "外部觸發2(出門)->盤存數據:"; }
                                else
                                { strDataType = "TIN2->Inventory data:"; }; break;
                            case 3: strDataType = ":"; if (m_FontIdx == 0)
                                { strDataType = "主从模式->盘存数据:"; }
                                else if (m_FontIdx == 1)
                                { strDataType = "主從模式->盤存數據:"; }
                                else
                                { strDataType = "Master-Slave->Inventory data:"; }; break;
                        }
                        // The high nibble names what the record carries; 0x0e and 0x0f match no
                        // case and append nothing.
                        switch ((msgTran.AryData[nLength - 1] & 0xF0) >> 4)
                        {
                            case 0x00:
                                strDataType += "EPC";
                                break;
                            case 0x01:
                                strDataType += "TID";
                                break;
                            case 0x02:
                                strDataType += "EPC+TID(12BYTE)";
                                break;
                            case 0x03:
                                strDataType += "USER(12BYTE)";
                                break;
                            case 0x04:
                                strDataType += "EPC+USER(12BYTE)";
                                break;
                            case 0x05:
                                strDataType += "EPC^EpcVIP(12+4Byte)";
                                break;
                            case 0x06:
                                strDataType += "USER(12BYTE)^UserVIP(12+4Byte)";
                                break;
                            case 0x07:
                                strDataType += "EPC+USER(12BYTE)^UserVIP(12+4Byte)";
                                break;
                            case 0x08:
                                strDataType += "MonzaFastID";
                                break;
                            case 0x09:
                                strDataType += "TID^TidVIP(12+4Byte)";
                                break;
                            case 0x0a:
                                strDataType += "EPC+TID(12BYTE)^TidVIP(12+4Byte)";
                                break;
                            case 0x0b:
                                strDataType += "EPC^EpcVIP(4Byte)";
                                break;
                            case 0x0c:
                                strDataType += "EPC^EpcVIP(4+28Byte)";
                                break;
                            case 0x0d:
                                // For type 0x0d the 12 hex digits cut from the end of the EPC are
                                // shown right after the label.
                                strDataType += "EPC+MAC(6BYTE)" + strReadSnapshotTime;
                                break;
                        }
                    }
                    // Every label starts with the sender's socket address, so records from several
                    // readers stay apart in one grid.
                    strDataType = msgTran.SocketIp_Port + "/" + strDataType;
                    string strRSSI = "";
                    // Worked example: byte 0x51 gives low bits 1 and exponent 0x50 >> 3 = 10. So
                    // 2^10 * 1.125 = 1152, 20*log10(1152) is about 61.23, and 110 - 61.23 = 48.77
                    // becomes -48.77, shown as "-49dBm". Byte 0x00 gives exactly -110.
                    int nRssiByte = msgTran.AryData[1];
                    int nRSSI_i = nRssiByte & 0x07;
                    // Only the mask is applied here; the shift by 3 that turns these bits into the
                    // exponent happens in the formula.
                    int nRSSI_e = (nRssiByte & 0xF8);
                    // The high 5 bits are a power of two and the low 3 bits eighths: a negative dBm value.
                    double rssiDbm = -(110 - 20 * Math.Log10(Math.Pow(2, nRSSI_e >> 3) * (1 + (nRSSI_i / 8.0))));
                    // Rounded to whole dBm, as the max/min boxes show it: -87.6 gives "-88dBm", -110 "-110dBm".
                    strRSSI = Convert.ToInt32(rssiDbm) + "dBm";
                    // The same rounded integer feeds the running maximum and minimum in
                    // m_curInventoryBuffer.
                    SetMaxMinRSSI(Convert.ToInt32(rssiDbm));
                    // The antenna byte is zero-based and is stored raw in nCurrentAnt.
                    byte nAntId = msgTran.AryData[EPClen];

                    string strTime = "";
                    // A 10-byte trailer carries the reader's own timestamp: bytes EPClen+1 to +6
                    // give the two-digit year after "20", then month, day, hour, minute and
                    // second, each zero-padded. Other records use the PC clock with milliseconds.
                    if ((nLength - EPClen) == 10)
                    {
                        int mSec;
                        // Low byte first: 0xF4 + 0x01 * 256 = 500, written as ".500".
                        mSec = Convert.ToInt32(msgTran.AryData[EPClen + 7] + msgTran.AryData[EPClen + 8] * 256);
                        strTime = "20";
                        strTime += msgTran.AryData[EPClen + 1].ToString("D2") + "-";
                        strTime += msgTran.AryData[EPClen + 2].ToString("D2") + "-";
                        strTime += msgTran.AryData[EPClen + 3].ToString("D2") + " ";
                        strTime += msgTran.AryData[EPClen + 4].ToString("D2") + ":";
                        strTime += msgTran.AryData[EPClen + 5].ToString("D2") + ":";
                        strTime += msgTran.AryData[EPClen + 6].ToString("D2") + ".";
                        strTime += mSec.ToString("D3");
                    }
                    else
                    {
                        strTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    }
                    this.m_curInventoryBuffer.nCurrentAnt = nAntId;
                    // Shown one-based: antenna byte 0 appears as "1".
                    string strAntId = (nAntId + 1).ToString();
                    string strEpcAnt = "";
                    // With ckAnt_Flag set, the same EPC on different antennas gets separate rows,
                    // keyed by the EPC text with the one-based antenna number appended. Otherwise
                    // the EPC alone is the key, and one row follows the tag across antennas.
                    if (ckAnt_Flag == true)
                    {
                        strEpcAnt = strEPC + strAntId;
                        // ListInvEpc holds the keys already in the grid; a hit means a row exists,
                        // so it is updated and the method returns without adding one.
                        if (ListInvEpc.Contains(strEpcAnt))
                        {
                            for (int i = 0; i < dataGridViewMultiAntInv.RowCount; i++)
                            {
                                // Rows are matched on column 1 (EPC) joined with column 6
                                // (antenna), the same way the key was built.
                                if ((dataGridViewMultiAntInv.Rows[i].Cells[1].Value.ToString() + dataGridViewMultiAntInv.Rows[i].Cells[6].Value.ToString()) == strEpcAnt)
                                {
                                    // Column 4 is the read count; once it reaches 100000 it
                                    // restarts, so the next read shows 1.
                                    if (Convert.ToInt32(dataGridViewMultiAntInv.Rows[i].Cells[4].Value) >= 100000)
                                    {
                                        dataGridViewMultiAntInv.Rows[i].Cells[4].Value = 0;
                                    }
                                    dataGridViewMultiAntInv.Rows[i].Cells[4].Value = Convert.ToInt32(dataGridViewMultiAntInv.Rows[i].Cells[4].Value) + 1;
                                    dataGridViewMultiAntInv.Rows[i].Cells[5].Value = strRSSI;
                                    if (ckAnt_Flag == false)
                                    {
                                        dataGridViewMultiAntInv.Rows[i].Cells[6].Value = strAntId;
                                    }
                                    dataGridViewMultiAntInv.Rows[i].Cells[7].Value = strTime;
                                    break;
                                }
                            }
                            // The update path stamps the end time and refreshes here, because its
                            // return skips the common tail after the catch.
                            m_curInventoryBuffer.dtEndInventory = System.DateTime.Now;
                            RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
                            return;
                        }
                    }
                    else
                    {
                        // Without ckAnt_Flag the row is found by EPC alone, and its antenna column
                        // is overwritten with the antenna of this read.
                        if (ListInvEpc.Contains(strEPC))
                        {
                            for (int i = 0; i < dataGridViewMultiAntInv.RowCount; i++)
                            {
                                if (dataGridViewMultiAntInv.Rows[i].Cells[1].Value.ToString() == strEPC)
                                {
                                    if (Convert.ToInt32(dataGridViewMultiAntInv.Rows[i].Cells[4].Value) >= 100000)
                                    {
                                        dataGridViewMultiAntInv.Rows[i].Cells[4].Value = 0;
                                    }
                                    dataGridViewMultiAntInv.Rows[i].Cells[4].Value = Convert.ToInt32(dataGridViewMultiAntInv.Rows[i].Cells[4].Value) + 1;
                                    dataGridViewMultiAntInv.Rows[i].Cells[5].Value = strRSSI;
                                    dataGridViewMultiAntInv.Rows[i].Cells[6].Value = strAntId;
                                    dataGridViewMultiAntInv.Rows[i].Cells[7].Value = strTime;
                                    break;
                                }
                            }
                            m_curInventoryBuffer.dtEndInventory = System.DateTime.Now;
                            RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
                            return;
                        }
                    }

                    string StrWG55 = "";
                    // The StrWG55 column is filled only when cbWg55 is checked and the EPC is
                    // exactly 12 bytes (24 hex digits).
                    if (cbWg55.Checked == true)
                    {
                        if (strEPC.Replace(" ", "").Length == 24)
                        {
                            byte[] WG_Buff;
                            WG_Buff = new byte[12];
                            byte[] WG_Get;
                            WG_Get = new byte[4];
                            // The 12 EPC bytes are copied from the payload at offset 4, not from
                            // the hex string, and MyReader.Get_TW_Wiegand55 turns them into 4
                            // bytes using WGPosionS and WGBitS.
                            Array.Copy(msgTran.AryData, 4, WG_Buff, 0,12);
                            WG_Get = MyReader.Get_TW_Wiegand55(WG_Buff, WGPosionS, WGBitS);
                            // The 4 result bytes are read as two big-endian 16-bit numbers, each
                            // padded to 5 digits: 01 02 00 0A gives "00258:00010".
                            StrWG55 = string.Format("{0:D5}", WG_Get[0] * 256 + WG_Get[1]) + ":" + string.Format("{0:D5}", WG_Get[2] * 256 + WG_Get[3]);
                        }
                    }
                    string strEPCAscii = "";
                    if (cbAscii.Checked == true)
                    {
                        // Decodes the raw EPC bytes with Encoding.Default for the ASCII column.
                        strEPCAscii = System.Text.Encoding.Default.GetString(msgTran.AryData, 4, EPClen-4);
                    }
                    // Adding the row, recording its key and counting the tag happen together in
                    // one delegate run through Invoke on the grid's thread. The key added matches
                    // the one searched for above: EPC plus antenna or EPC alone, chosen by
                    // ckAnt_Flag.
                    ListInvEpcCrossThreadOperateControl addRow = new ListInvEpcCrossThreadOperateControl(() =>
                    {
                        // Column order is row number, EPC, ASCII, PC, count starting at "1", RSSI,
                        // antenna, time, StrWG55 value and type label; the update path's indices
                        // 1, 4, 5, 6 and 7 follow this order. nIndexAntForTable is incremented
                        // before use to number the row.
                        this.dataGridViewMultiAntInv.Rows.Add(++this.m_curInventoryBuffer.nIndexAntForTable, strEPC, strEPCAscii, strPC, "1", strRSSI, strAntId, strTime, StrWG55, strDataType);
                        ListInvEpc.Add(ckAnt_Flag ? strEpcAnt : strEPC);
                        m_curInventoryBuffer.nTagCount++;
                    });
                    this.dataGridViewMultiAntInv.Invoke(addRow);
                }
                catch (Exception ex)
                {
                    // A parse or grid error is logged and the record dropped; the stamp and
                    // refresh below still run.
                    this.WriteLog(this.lrtxtLog, ex.Message, 1);
                }
                // Common tail for added rows and failed records.
                m_curInventoryBuffer.dtEndInventory = System.DateTime.Now;
                RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);

                return;
            }

            // Short payloads are notices, not tags; each one stamps dtEndInventory first.
            m_curInventoryBuffer.dtEndInventory = System.DateTime.Now;
            String strErrorCode = String.Empty;
            if ((msgTran.AryData.Length == 4))
            {
                // The 4 bytes are printed last to first, as one little-endian 32-bit code: 01 00
                // 00 00 gives "0x00000001".
                strErrorCode = "0x" + String.Format("{0:X2}", msgTran.AryData[3])
                                    + String.Format("{0:X2}", msgTran.AryData[2])
                                    + String.Format("{0:X2}", msgTran.AryData[1])
                                    + String.Format("{0:X2}", msgTran.AryData[0]);
                // The notice goes to the on-screen log and, with the opcode in hex and the socket
                // address, to the text log.
                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "检测到RF异常:异常代码:" + strErrorCode+" -->"+ msgTran.SocketIp_Port, 1);
                    MyReader.WriteTxtLog("检测到RF异常:异常代码:" + strErrorCode, String.Format("{0:X2} ", msgTran.Opcode) +msgTran.SocketIp_Port);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "檢測到RF異常:異常代碼:" + strErrorCode + " -->" + msgTran.SocketIp_Port, 1);
                    MyReader.WriteTxtLog("檢測到RF異常:異常代碼:" + strErrorCode, String.Format("{0:X2} ", msgTran.Opcode) + msgTran.SocketIp_Port);
                }
                else
                {
                    WriteLog(lrtxtLog, "RF Error:Error Code:" + strErrorCode + " -->" + msgTran.SocketIp_Port, 1);
                    MyReader.WriteTxtLog("RF Error:Error Code:" + strErrorCode, String.Format("{0:X2} ", msgTran.Opcode) + msgTran.SocketIp_Port);
                }
            }
            else if (msgTran.AryData.Length == 3)
            {
                // The count is little-endian from bytes 0 and 1: 2C 01 gives 300. The pair FF FF
                // instead signals that all antennas of the round are done.
                int iCount = Convert.ToInt32(msgTran.AryData[0] + msgTran.AryData[1] * 256);
                if (msgTran.AryData[0] == 0xFF && msgTran.AryData[1] == 0xFF)
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "多天线快速盘存->" + msgTran.SocketIp_Port + ":当前所有天线盘存结束", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "多天線快速盤存->" + msgTran.SocketIp_Port + ":當前所有天線盤存結束", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Multi-antenna fast inventory->" + msgTran.SocketIp_Port + ":The current inventory of all antennas is over", 0);
                    }
                    RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
                    // While m_bInventory stays set, the end of a round starts the next one through
                    // RunInventory_Once, so inventory repeats until that flag is cleared.
                    if (m_bInventory)
                    {
                        RunInventory_Once();
                    }
                }
                else
                {
                    // Per-antenna summary: byte 2 is the zero-based antenna, and its count is
                    // added to m_Ant_nTotal.
                    m_Ant_nTotal += iCount;
                    if (m_FontIdx == 0)
                    {
                        this.WriteLog(lrtxtLog, "多天线快速盘存->" + msgTran.SocketIp_Port + ":当前天线->" + (msgTran.AryData[2] + 1) + " 盘存结束,盘存数据 " + iCount, 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        this.WriteLog(lrtxtLog, "多天線快速盤存->" + msgTran.SocketIp_Port + ":當前天線->" + (msgTran.AryData[2] + 1) + " 盤存結束,盤存數據 " + iCount, 0);
                    }
                    else
                    {
                        this.WriteLog(lrtxtLog, "Multi-antenna fast inventory->" + msgTran.SocketIp_Port + ":Current antenna->" + (msgTran.AryData[2] + 1) + " Inventory end, inventory data " + iCount, 0);
                    }
                    RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
                }
            }
            else if (msgTran.AryData.Length == 2)
            {
                // Trigger notice: byte 0 is trigger input 1 to 4, and byte 1 is 0x01 for start or
                // anything else for stop; other trigger numbers log nothing.
                if (msgTran.AryData[0] == 0x01)
                {
                    if (msgTran.AryData[1] == 0x01)
                    {
                        if (m_FontIdx == 0)
                        {
                            strLog = msgTran.SocketIp_Port + "外部触发1启动读标签...";
                        }
                        else if (m_FontIdx == 1)
                        {
                            strLog = msgTran.SocketIp_Port + "外部觸發1啟動讀標籤...";
                        }
                        else
                        {
                            strLog = msgTran.SocketIp_Port + "External trigger 1 start reading tag...";
                        }
                        MyReader.WriteTxtLog(strLog, String.Format("{0:X2} ", msgTran.Opcode) + msgTran.SocketIp_Port);
                        WriteLog(lrtxtLog, strLog, 1);
                        RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
                    }
                    else
                    {
                        if (m_FontIdx == 0)
                        {
                            strLog = msgTran.SocketIp_Port + "外部触发1停止读标签...";
                        }
                        else if (m_FontIdx == 1)
                        {
                            strLog = msgTran.SocketIp_Port + "外部觸發1停止讀標籤...";
                        }
                        else
                        {
                            strLog = "External trigger 1 Stop reading tag...";
                        }
                        MyReader.WriteTxtLog(strLog, String.Format("{0:X2} ", msgTran.Opcode) + msgTran.SocketIp_Port);
                        WriteLog(lrtxtLog, strLog, 1);
                        RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
                    }
                }
                else if (msgTran.AryData[0] == 0x02)
                {
                    if (msgTran.AryData[1] == 0x01)
                    {
                        if (m_FontIdx == 0)
                        {
                            strLog = msgTran.SocketIp_Port + "外部触发2启动读标签...";
                        }
                        else if (m_FontIdx == 1)
                        {
                            strLog = msgTran.SocketIp_Port + "外部觸發2啟動讀標籤...";
                        }
                        else
                        {
                            strLog = msgTran.SocketIp_Port + "External trigger 2 start reading tag...";
                        }
                        MyReader.WriteTxtLog(strLog, String.Format("{0:X2} ", msgTran.Opcode) + msgTran.SocketIp_Port);
                        WriteLog(lrtxtLog, strLog, 1);
                        RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
                    }
                    else
                    {
                        if (m_FontIdx == 0)
                        {
                            strLog = msgTran.SocketIp_Port + "外部触发2停止读标签...";
                        }
                        else if (m_FontIdx == 1)
                        {
                            strLog = msgTran.SocketIp_Port + "外部觸發2停止讀標籤...";
                        }
                        else
                        {
                            strLog = msgTran.SocketIp_Port + "External trigger 2 Stop reading tag...";
                        }
                        MyReader.WriteTxtLog(strLog, String.Format("{0:X2} ", msgTran.Opcode) + msgTran.SocketIp_Port);
                        WriteLog(lrtxtLog, strLog, 1);
                        RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
                    }
                }
                else if (msgTran.AryData[0] == 0x03)
                {
                    if (msgTran.AryData[1] == 0x01)
                    {
                        if (m_FontIdx == 0)
                        {
                            strLog = msgTran.SocketIp_Port + "外部触发3启动读标签...";
                        }
                        else if (m_FontIdx == 1)
                        {
                            strLog = msgTran.SocketIp_Port + "外部觸發3啟動讀標籤...";
                        }
                        else
                        {
                            strLog = msgTran.SocketIp_Port + "External trigger 3 start reading tag...";
                        }
                        MyReader.WriteTxtLog(strLog, String.Format("{0:X2} ", msgTran.Opcode) + msgTran.SocketIp_Port);
                        WriteLog(lrtxtLog, strLog, 1);
                        RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
                    }
                    else
                    {
                        if (m_FontIdx == 0)
                        {
                            strLog = msgTran.SocketIp_Port + "外部触发3停止读标签...";
                        }
                        else if (m_FontIdx == 1)
                        {
                            strLog = msgTran.SocketIp_Port + "外部觸發3停止讀標籤...";
                        }
                        else
                        {
                            strLog = msgTran.SocketIp_Port + "External trigger 3 Stop reading tag...";
                        }
                        MyReader.WriteTxtLog(strLog, String.Format("{0:X2} ", msgTran.Opcode) + msgTran.SocketIp_Port);
                        WriteLog(lrtxtLog, strLog, 1);
                        RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
                    }
                }
                else if (msgTran.AryData[0] == 0x04)
                {
                    if (msgTran.AryData[1] == 0x01)
                    {
                        if (m_FontIdx == 0)
                        {
                            strLog = msgTran.SocketIp_Port + "外部触发4启动读标签...";
                        }
                        else if (m_FontIdx == 1)
                        {
                            strLog = msgTran.SocketIp_Port + "外部觸發4啟動讀標籤...";
                        }
                        else
                        {
                            strLog = msgTran.SocketIp_Port + "External trigger 4 start reading tag...";
                        }
                        MyReader.WriteTxtLog(strLog, String.Format("{0:X2} ", msgTran.Opcode) + msgTran.SocketIp_Port);
                        WriteLog(lrtxtLog, strLog, 1);
                        RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
                    }
                    else
                    {
                        if (m_FontIdx == 0)
                        {
                            strLog = msgTran.SocketIp_Port + "外部触发4停止读标签...";
                        }
                        else if (m_FontIdx == 1)
                        {
                            strLog = msgTran.SocketIp_Port + "外部觸發4停止讀標籤...";
                        }
                        else
                        {
                            strLog = msgTran.SocketIp_Port + "External trigger 4 Stop reading tag...";
                        }
                        MyReader.WriteTxtLog(strLog, String.Format("{0:X2} ", msgTran.Opcode) + msgTran.SocketIp_Port);
                        WriteLog(lrtxtLog, strLog, 1);
                        RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
                    }
                }
            }
            else if (msgTran.AryData.Length == 1)
            {
                // Antenna state: 0x80 reports the current antenna as unavailable and 0x00 as
                // started; other values do nothing.
                if (msgTran.AryData[0] == 0x80)
                {
                    if (m_FontIdx == 0)
                    {
                        this.WriteLog(lrtxtLog, "多天线快速盘存->当前天线不可用...", 1);
                    }
                    else if (m_FontIdx == 1)
                    {
                        this.WriteLog(lrtxtLog, "多天線快速盤存->當前天線不可用...", 1);
                    }
                    else
                    {
                        this.WriteLog(lrtxtLog, "Multi-antenna fast inventory -> current antenna is not available...", 1);
                    }
                    RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
                }
                if (msgTran.AryData[0] == 0x00)
                {
                    if (m_FontIdx == 0)
                    {
                        this.WriteLog(lrtxtLog, "多天线快速盘存->当前天线开始工作...", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        this.WriteLog(lrtxtLog, "多天線快速盤存->當前天線開始工作...", 0);
                    }
                    else
                    {
                        this.WriteLog(lrtxtLog, "Multi-antenna fast inventory ->The current antenna is working...", 0);
                    }
                    RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
                }
            }
        }
        /// <summary>
        /// Handles replies for dataGridViewWbActiveInv. 2-byte payloads are trigger 1 or 2 notices
        /// and 1-byte payloads report whether tag search started; both return early and skip the
        /// final refresh. Longer payloads are parsed by msgTran.Cmd: CMD_INVENTORY_ONCE carries one
        /// record laid out like ProcessInventoryReal's, and CMD_SET_EPC_PARAMETER carries packed
        /// 5-byte records. Any other command reaches only the final RefreshInventoryReal.
        /// </summary>
        private void ProcessInventory245(MessageTran msgTran)
        {
            string strLog = "";
            try
            {
                // Trigger numbers other than 1 and 2 fall through to the return with nothing
                // logged.
                if (msgTran.AryData.Length == 2)
                {
                    if (msgTran.AryData[0] == 0x01)
                    {
                        if (msgTran.AryData[1] == 0x01)
                        {
                            if (m_FontIdx == 0)
                            {
                                strLog = msgTran.SocketIp_Port + "外部触发1启动读标签...";
                            }
                            else if (m_FontIdx == 1)
                            {
                                strLog = msgTran.SocketIp_Port + "外部觸發1啟動讀標籤...";
                            }
                            else
                            {
                                strLog = msgTran.SocketIp_Port + "External trigger 1 start reading tag...";
                            }
                            MyReader.WriteTxtLog(strLog, String.Format("{0:X2} ", msgTran.Opcode) + msgTran.SocketIp_Port);
                            WriteLog(lrtxtLog, strLog, 1);
                            RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
                        }
                        else
                        {
                            if (m_FontIdx == 0)
                            {
                                strLog = msgTran.SocketIp_Port + "外部触发1停止读标签...";
                            }
                            else if (m_FontIdx == 1)
                            {
                                strLog = msgTran.SocketIp_Port + "外部觸發1停止讀標籤...";
                            }
                            else
                            {
                                strLog = "External trigger 1 Stop reading tag...";
                            }
                            MyReader.WriteTxtLog(strLog, String.Format("{0:X2} ", msgTran.Opcode) + msgTran.SocketIp_Port);
                            WriteLog(lrtxtLog, strLog, 1);
                            RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
                        }
                    }
                    else if (msgTran.AryData[0] == 0x02)
                    {
                        if (msgTran.AryData[1] == 0x01)
                        {
                            if (m_FontIdx == 0)
                            {
                                strLog = msgTran.SocketIp_Port + "外部触发2启动读标签...";
                            }
                            else if (m_FontIdx == 1)
                            {
                                strLog = msgTran.SocketIp_Port + "外部觸發2啟動讀標籤...";
                            }
                            else
                            {
                                strLog = msgTran.SocketIp_Port + "External trigger 2 start reading tag...";
                            }
                            MyReader.WriteTxtLog(strLog, String.Format("{0:X2} ", msgTran.Opcode) + msgTran.SocketIp_Port);
                            WriteLog(lrtxtLog, strLog, 1);
                            RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
                        }
                        else
                        {
                            if (m_FontIdx == 0)
                            {
                                strLog = msgTran.SocketIp_Port + "外部触发2停止读标签...";
                            }
                            else if (m_FontIdx == 1)
                            {
                                strLog = msgTran.SocketIp_Port + "外部觸發2停止讀標籤...";
                            }
                            else
                            {
                                strLog = msgTran.SocketIp_Port + "External trigger 2 Stop reading tag...";
                            }
                            MyReader.WriteTxtLog(strLog, String.Format("{0:X2} ", msgTran.Opcode) + msgTran.SocketIp_Port);
                            WriteLog(lrtxtLog, strLog, 1);
                            RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
                        }
                    }
                    // Returning inside the try skips the RefreshInventoryReal at the end; each
                    // handled branch has already refreshed.
                    return;
                }
                else if (msgTran.AryData.Length == 1)
                {
                    if (msgTran.AryData[0] == 0x80)
                    {
                        if (m_FontIdx == 0)
                        {
                            this.WriteLog(lrtxtLog, "开始寻标签失败...", 1);
                        }
                        else if (m_FontIdx == 1)
                        {
                            this.WriteLog(lrtxtLog, "開始尋標籤失敗...", 1);
                        }
                        else
                        {
                            this.WriteLog(lrtxtLog, "Start Read tags failure...", 1);
                        }
                        RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
                    }
                    if (msgTran.AryData[0] == 0x00)
                    {
                        if (m_FontIdx == 0)
                        {
                            this.WriteLog(lrtxtLog, "开始寻标签...", 0);
                        }
                        else if (m_FontIdx == 1)
                        {
                            this.WriteLog(lrtxtLog, "開始尋標籤...", 0);
                        }
                        else
                        {
                            this.WriteLog(lrtxtLog, "Start Read tags...", 0);
                        }
                        RefreshInventoryReal(CMD.CMD_INVENTORY_ONCE);
                    }
                    return;
                }
                // One tag per reply: byte 0 is the offset of the antenna byte, and byte 1 is shown
                // as a two-digit decimal in the strBatVol column. The antenna byte is shown as
                // sent, without the +1 the other grid adds.
                if (msgTran.Cmd == CMD.CMD_INVENTORY_ONCE)
                {
                    int nLength = msgTran.AryData.Length;
                    int nEPCLength = Convert.ToInt32(msgTran.AryData[0]);
                    string strEPC = CMDMethod.ByteArrayToString(msgTran.AryData, 4, nEPCLength - 4);
                    string strPC = CMDMethod.ByteArrayToString(msgTran.AryData, 2, 2);
                    string strBatVol = msgTran.AryData[1].ToString("D2");
                    string strAntId = msgTran.AryData[nEPCLength].ToString();
                    string strTime = "";
                    // With a 10-byte trailer the reader's timestamp is built as in
                    // ProcessInventoryReal but without milliseconds; otherwise the PC clock is
                    // used, to the second.
                    if ((nLength - nEPCLength) == 10)
                    {
                        int mSec;
                        mSec = Convert.ToInt32(msgTran.AryData[nEPCLength + 7] + msgTran.AryData[nEPCLength + 8] * 256);
                        strTime = "20";
                        strTime += msgTran.AryData[nEPCLength + 1].ToString("D2") + "-";
                        strTime += msgTran.AryData[nEPCLength + 2].ToString("D2") + "-";
                        strTime += msgTran.AryData[nEPCLength + 3].ToString("D2") + " ";
                        strTime += msgTran.AryData[nEPCLength + 4].ToString("D2") + ":";
                        strTime += msgTran.AryData[nEPCLength + 5].ToString("D2") + ":";
                        strTime += msgTran.AryData[nEPCLength + 6].ToString("D2");
                    }
                    else
                    {
                        strTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    string strDataType = msgTran.SocketIp_Port;
                    this.m_nTotal++;
                    if (this.m_nTotal >= 999999) this.m_nTotal = 0;
                    // ListInvEpc is the list ProcessInventoryReal also uses, keyed here by EPC
                    // alone. A hit updates the existing row (count in column 3, then strBatVol,
                    // antenna and time) and returns after its own refresh.
                    if (ListInvEpc.Contains(strEPC))
                    {
                        for (int i = 0; i < dataGridViewWbActiveInv.RowCount; i++)
                        {
                            if (dataGridViewWbActiveInv.Rows[i].Cells[1].Value.ToString() == strEPC)
                            {
                                // The count restarts after 100000, so the next read shows 1.
                                if (Convert.ToInt32(dataGridViewWbActiveInv.Rows[i].Cells[3].Value) >= 100000)
                                {
                                    dataGridViewWbActiveInv.Rows[i].Cells[3].Value = 0;
                                }
                                dataGridViewWbActiveInv.Rows[i].Cells[3].Value = Convert.ToInt32(dataGridViewWbActiveInv.Rows[i].Cells[3].Value) + 1;
                                dataGridViewWbActiveInv.Rows[i].Cells[4].Value = strBatVol;
                                dataGridViewWbActiveInv.Rows[i].Cells[5].Value = strAntId;
                                dataGridViewWbActiveInv.Rows[i].Cells[6].Value = strTime;
                                break;
                            }
                        }
                        // Refreshes with CMD_SET_EPC_PARAMETER, the same code this method uses at
                        // its end.
                        RefreshInventoryReal(CMD.CMD_SET_EPC_PARAMETER);
                        return;
                    }

                    ListInvEpcCrossThreadOperateControl addRow = new ListInvEpcCrossThreadOperateControl(() =>
                    {
                        // The row number is the grid's row count plus one, read inside Invoke on
                        // the grid's thread. The count column starts at "1", and the last column
                        // holds the sender's socket address.
                        this.dataGridViewWbActiveInv.Rows.Add(dataGridViewWbActiveInv.RowCount + 1, strEPC, strPC, "1", strBatVol, strAntId, strTime, strDataType);
                        ListInvEpc.Add(strEPC);
                    });
                    this.dataGridViewWbActiveInv.Invoke(addRow);
                }
                else if (msgTran.Cmd == CMD.CMD_SET_EPC_PARAMETER)
                {
                    // addRow is built on first need and reused for every new record in this reply.
                    ListInvEpcCrossThreadOperateControl addRow = null;
                    int nLength = msgTran.AryData.Length;
                    // Each record is 5 bytes: one strBatVol byte, then a 4-byte ID shown as the
                    // EPC. Example: 12 bytes give 2 records at offsets 0 and 5, and the last 2
                    // bytes are ignored.
                    int nCount = nLength / 5;
                    string strEPC = "";
                    // The PC, antenna and time columns get the fixed "10 00", "1" and the time
                    // this reply was handled, the same for every record.
                    string strPC = "10 00";
                    string strTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    string strAntId = "1";
                    string strBatVol = "";
                    // The type column holds only the socket address here.
                    string strDataType = msgTran.SocketIp_Port;
                    for (int i = 0; i < nCount; i++)
                    {
                        // Offset i * 5 + 1 skips the leading strBatVol byte of record i.
                        strEPC = CMDMethod.ByteArrayToString(msgTran.AryData, i * 5 + 1, 4);
                        strBatVol = msgTran.AryData[i * 5].ToString("D2");
                        // Every record, new or repeated, adds to the wrapped total.
                        this.m_nTotal++;
                        if (this.m_nTotal >= 999999) this.m_nTotal = 0;

                        if (ListInvEpc.Contains(strEPC))
                        {
                            for (int j = 0; j < dataGridViewWbActiveInv.RowCount; j++)
                            {
                                if (dataGridViewWbActiveInv.Rows[j].Cells[1].Value.ToString() == strEPC)
                                {
                                    if (Convert.ToInt32(dataGridViewWbActiveInv.Rows[j].Cells[3].Value) >= 100000)
                                    {
                                        dataGridViewWbActiveInv.Rows[j].Cells[3].Value = 0;
                                    }
                                    dataGridViewWbActiveInv.Rows[j].Cells[3].Value = Convert.ToInt32(dataGridViewWbActiveInv.Rows[j].Cells[3].Value) + 1;
                                    dataGridViewWbActiveInv.Rows[j].Cells[4].Value = strBatVol;
                                    dataGridViewWbActiveInv.Rows[j].Cells[5].Value = strAntId;
                                    dataGridViewWbActiveInv.Rows[j].Cells[6].Value = strTime;
                                    break;
                                }
                            }
                            // An existing row triggers a refresh for each record, using
                            // msgTran.Cmd; new rows are refreshed once, at the end of the method.
                            RefreshInventoryReal(msgTran.Cmd);
                        }
                        else
                        {
                            // Reusing one delegate works because strEPC and strBatVol are declared
                            // outside the loop and captured as variables, and Invoke runs the
                            // delegate before returning, so each call sees the current record's
                            // values.
                            if (addRow == null)
                                addRow = new ListInvEpcCrossThreadOperateControl(() =>
                                {
                                    // The row number is this grid's row count plus one.
                                    this.dataGridViewWbActiveInv.Rows.Add(dataGridViewWbActiveInv.RowCount + 1, strEPC, strPC, "1", strBatVol, strAntId, strTime, strDataType);
                                    ListInvEpc.Add(strEPC);
                                });
                            this.dataGridViewWbActiveInv.Invoke(addRow);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and the final refresh still runs.
                this.WriteLog(this.lrtxtLog, ex.Message, 1);
            }
            // Refresh for new rows and for replies that matched no branch.
            RefreshInventoryReal(CMD.CMD_SET_EPC_PARAMETER);
        }
        /// <summary>
        /// Keeps the running extremes of the rounded RSSI in m_curInventoryBuffer. The maximum
        /// rises only when a reading exceeds it. For the minimum, a stored 0 means no reading yet,
        /// so the next value replaces it; after that only lower readings do. Example: starting from
        /// 0, readings -60, -45 and -70 leave it at -60, -60, then -70.
        /// </summary>
        private void SetMaxMinRSSI(int nRSSI)
        {
            if (m_curInventoryBuffer.nMaxRSSI < nRSSI)
            {
                m_curInventoryBuffer.nMaxRSSI = nRSSI;
            }
            if (m_curInventoryBuffer.nMinRSSI == 0)
            {
                m_curInventoryBuffer.nMinRSSI = nRSSI;

            }
            else if (m_curInventoryBuffer.nMinRSSI > nRSSI)
            {
                m_curInventoryBuffer.nMinRSSI = nRSSI;
            }
        }
        /// <summary>
        /// When focus leaves the hex entry box, writes into htxtCheckData the check byte that
        /// MyReader.CheckHrBccValue computes over the typed bytes, as a space and two hex digits.
        /// The text is first upper-cased, cut into 2-character pieces and converted to bytes. An
        /// empty box leaves the check field unchanged.
        /// </summary>
        private void htxtSendData_Leave(object sender, System.EventArgs e)
        {
            if ((this.htxtSendData.TextLength == 0))
            {
                return;
            }
            string[] strByteArray = CMDMethod.StringToStringArray(this.htxtSendData.Text.ToUpper(), 2);
            byte[] btAryCmd = CMDMethod.StringArrayToByteArray(strByteArray, strByteArray.Length);
            byte checkvalue = MyReader.CheckHrBccValue(btAryCmd);
            this.htxtCheckData.Text = " " + String.Format("{0:X2}", checkvalue);
        }
    }
}
