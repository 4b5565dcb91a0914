/*
 * Moves VIP card lists between the form's grids, local .dat files and the reader's flash.
 * Uploading starts in btSend4ByteVipListToDevice_Click, which writes the checked 4-byte card
 * numbers into a binary file and passes its name to SendVipListfileToDeviceFlash. The two
 * Process…ToDeviceFlash handlers then answer each device reply by sending the next 512-byte block
 * of BinFilechar, tracked through the shared fields uFileNowPos, uFileTotalBlck, uFileEndFlag and
 * UpDateFileLength. Downloading starts in btGetDeviceWG55VipList_Click, which resets
 * m_GetDeviceVipList, sends the first request and creates a timestamped file.
 * ProcessGetDevice4ByteVipList appends each reply's payload to that file, requests the next block,
 * and on a one-byte reply parses the file in 4-byte records into grid rows.
 */
using System;
using System.Windows.Forms;

using PridaBex;
using CustomControl;
using System.IO;
using DeviceProc;

namespace UHFDemo
{
    public partial class HRUHFDemo : System.Windows.Forms.Form
    {
        /// <summary>
        /// Leaves the file at path existing and zero bytes long: an existing file is opened with
        /// Truncate, and a missing one is created. The stream is closed at once, so later code can
        /// open the path again.
        /// </summary>
        public void ClearParam(string path)
        {
            FileStream fs;
            if (File.Exists(path))
            {
                fs = new FileStream(path, FileMode.Truncate, FileAccess.Write);
            }
            else
            {
                fs = new FileStream(path, FileMode.Create, FileAccess.Write);
            }
            fs.Close();
        }

        /// <summary>
        /// 将文件内容发送到设备闪存Flash中
        /// </summary>
        private void btSend4ByteVipListToDevice_Click(object sender, EventArgs e)
        {
            // Starting from an empty file means records from an earlier, longer list cannot remain
            // after the new ones.
            ClearParam(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "My4ByteVipList.dat");
            string strCardSn = "";
            byte[] buffer = new byte[4];
            // nVipcount counts the records written and position is the byte offset of the next
            // one, so position always equals 4 × nVipcount.
            int nVipcount = 0;
            long position = 0;
            if (dgv4ByteVip.RowCount >= 1)
            {
                for (int index = 0; index < dgv4ByteVip.RowCount; index++)
                {
                    // Only rows whose fourth column holds exactly "Y" are written; every other row
                    // is passed over.
                    if (dgv4ByteVip.Rows[index].Cells[3].Value.ToString() == "Y")
                    {
                        // Spaces are stripped, so "12 34 56 78" becomes "12345678". Only eight hex
                        // characters, which make four bytes, are accepted, and rows of any other
                        // length are skipped without a message.
                        strCardSn = dgv4ByteVip.Rows[index].Cells[1].Value.ToString().Replace(" ", "");
                        if (strCardSn.Length == 8)
                        {
                            // The upper-cased number is passed with 2 and the result is turned
                            // into a 4-byte buffer. A null result skips the row.
                            string[] strarray = CMDMethod.StringToStringArray(strCardSn.ToUpper(), 2);
                            if (strarray != null)
                            {
                                buffer = CMDMethod.StringArrayToByteArray(strarray, 4);
                                // The file is reopened for each card, written at the current
                                // offset and closed again. Three accepted rows therefore land at
                                // offsets 0, 4 and 8, giving a 12-byte file.
                                FileStream fsVipList = System.IO.File.Open(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "My4ByteVipList.dat", FileMode.Open);
                                fsVipList.Position = position;
                                fsVipList.Write(buffer, 0, 4);
                                fsVipList.Close();
                                position += 4;
                                nVipcount++;
                            }
                        }
                    }
                }

                // m_FontIdx selects the log language: 0 is simplified Chinese, 1 is traditional
                // Chinese, and any other value is English. The same three-way choice recurs
                // throughout the document.
                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "更新文件完成,文件中共有 " + nVipcount + " 张VIP卡", 0);
                    WriteLog(lrtxtLog, "正在上传文件，请稍后...", 1);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "更新文件完成,文件中共有 " + nVipcount + " 張VIP卡", 0);
                    WriteLog(lrtxtLog, "正在上傳文件，請稍後...", 1);
                }
                else
                {
                    WriteLog(lrtxtLog, "Update file is complete, there are " + nVipcount + " VIP cards", 0);
                    WriteLog(lrtxtLog, "Uploading file, please wait...", 1);
                }

                // The upload starts only when at least one card was written. With zero cards the
                // count is still logged, and control falls through to the empty-data message
                // below.
                if (nVipcount > 0)
                {
                    // Returning here is what keeps the failure message from appearing after a
                    // successful start.
                    SendVipListfileToDeviceFlash(CMD.CMD_SET_VIPLIST_4BYTE_FORMAT, "My4ByteVipList.dat");
                    return;
                }
            }

            // Reached when the grid has no rows or when no row passed the checks above.
            if (m_FontIdx == 0)
            {
                MessageBox.Show("文件发送失败->数据为空!");
            }
            else if (m_FontIdx == 1)
            {
                MessageBox.Show("文件發送失敗->數據為空!");
            }
            else
            {
                MessageBox.Show("File sending failed -> data is empty!");
            }
        }

        /// <summary>
        /// 發送文件到設備闪存Flash中
        /// </summary>
        private void ProcessSend4ByteVipToDeviceFlash(MessageTran msgTran)
        {
            // A two-byte reply acknowledges a block, or after the last block it carries the final
            // card count. Any other length is a delete result or a failure.
            if (msgTran.AryData.Length == 2)
            {
                // uFileEndFlag stays 0 while blocks remain. It becomes 1 once the last block has
                // gone out.
                if (uFileEndFlag == 0)
                {
                    byte[] buffer;
                    // Every block except the last is a full 512 bytes. For example, with
                    // UpDateFileLength 1100 and uFileTotalBlck 3, blocks 0 and 1 send bytes 0–1023
                    // and the last block carries the rest.
                    if (uFileNowPos < (uFileTotalBlck - 1))
                    {
                        buffer = new byte[512];
                        Array.ConstrainedCopy(BinFilechar, uFileNowPos * 512, buffer, 0, 512);
                        // The position is incremented before the send, so the block number passed
                        // to the device starts at 1 for the first block. The byte cast keeps only
                        // the low eight bits.
                        uFileNowPos++;
                        uFileEndFlag = 0;
                        MyReader.DownloadPcDataToDeviceFlash(m_curDevicesActivityParameter.btReaderAddr, CMD.CMD_SET_VIPLIST_4BYTE_FORMAT, (byte)uFileNowPos, buffer);
                    }
                    else
                    {
                        // The last block holds whatever remains. Tracing the example above,
                        // uFileNowPos 2 gives 1100 − 1024 = 76 bytes.
                        int nLastPacketSize = UpDateFileLength - (uFileNowPos * 512);
                        buffer = new byte[nLastPacketSize];
                        Array.ConstrainedCopy(BinFilechar, uFileNowPos * 512, buffer, 0, nLastPacketSize);
                        uFileNowPos++;
                        // Setting the end flag makes the next two-byte reply be read as the final
                        // count instead of a request for another block.
                        uFileEndFlag = 1;
                        MyReader.DownloadPcDataToDeviceFlash(m_curDevicesActivityParameter.btReaderAddr, CMD.CMD_SET_VIPLIST_4BYTE_FORMAT, (byte)uFileNowPos, buffer);
                        // Both counters are cleared after the last block, so the log line below
                        // reports 0 packets left.
                        uFileTotalBlck = 0;
                        uFileNowPos = 0;
                    }

                    if (m_FontIdx == 0)
                    {
                        // Packets left is the total minus those sent. With a total of 3, the log
                        // reads 2 after the first block.
                        WriteLog(lrtxtLog, "数据包发送成功! 还有:" + ((uFileTotalBlck - uFileNowPos).ToString()) + "个数据包等待发送", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "數據包發送成功! 還有:" + ((uFileTotalBlck - uFileNowPos).ToString()) + "個數據包等待發送", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Data packet sent successfully! and also:" + ((uFileTotalBlck - uFileNowPos).ToString()) + "Packets waiting to be sent", 0);
                    }
                }
                else
                {
                    // After the last block, the two reply bytes form the device's card count, low
                    // byte first. For example, 0x2C, 0x01 gives 44 + 256 = 300.
                    WriteLog(lrtxtLog, "======================================", 1);
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "VIP名单发送成功! 当前设备VIP卡号数量" + (msgTran.AryData[0] + (msgTran.AryData[1]) * 256) + "张", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "VIP名單發送成功! 當前設備VIP卡號數量" + (msgTran.AryData[0] + (msgTran.AryData[1]) * 256) + "張", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "The VIP list was sent successfully! Current device VIP card number " + (msgTran.AryData[0] + (msgTran.AryData[1]) * 256) + " Pcs", 0);
                    }
                    timeDelayMs(100);
                }
            }
            else
            {
                // A single zero byte reports that the list was deleted. Any other reply, whether
                // another length or a non-zero single byte, is logged as a failed update.
                if (msgTran.AryData.Length == 1 && msgTran.AryData[0] == 0x00)
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "删除设备中VIP名单->成功", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "刪除設備中VIP名單->成功", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Delete VIP list in the device -> success", 0);
                    }
                }
                else
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "更新VIP名单失败!", 1);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "更新VIP名單失敗!", 1);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Failed to update VIP list!", 1);
                    }
                    timeDelayMs(100);
                }
            }
        }

        /// <summary>
        /// 將文件内容發送到設備闪存Flash中
        /// </summary>
        private void ProcessSend16ByteVipToDeviceFlash(MessageTran msgTran)
        {
            // Follows the same reply rules as the 4-byte handler and reads and advances the same
            // BinFilechar and position fields.
            if (msgTran.AryData.Length == 2)
            {
                if (uFileEndFlag == 0)
                {
                    byte[] buffer;
                    if (uFileNowPos < (uFileTotalBlck - 1))
                    {
                        buffer = new byte[512];
                        // This mirrors the 4-byte handler, but sends the 16-byte list command
                        // where that one sends the 4-byte one.
                        Array.ConstrainedCopy(BinFilechar, uFileNowPos * 512, buffer, 0, 512);
                        uFileNowPos++;
                        uFileEndFlag = 0;
                        MyReader.DownloadPcDataToDeviceFlash(m_curDevicesActivityParameter.btReaderAddr, CMD.CMD_SET_VIPLIST_16BYTE_FORMAT, (byte)uFileNowPos, buffer);
                    }
                    else
                    {
                        // As in the 4-byte handler, the last block is UpDateFileLength minus the
                        // bytes already sent.
                        int nLastPacketSize = UpDateFileLength - (uFileNowPos * 512);
                        buffer = new byte[nLastPacketSize];
                        Array.ConstrainedCopy(BinFilechar, uFileNowPos * 512, buffer, 0, nLastPacketSize);
                        uFileNowPos++;
                        // Once this flag is set, the next two-byte reply is handled by the count
                        // branch below.
                        uFileEndFlag = 1;
                        MyReader.DownloadPcDataToDeviceFlash(m_curDevicesActivityParameter.btReaderAddr, CMD.CMD_SET_VIPLIST_16BYTE_FORMAT, (byte)uFileNowPos, buffer);
                        uFileTotalBlck = 0;
                        uFileNowPos = 0;
                    }

                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "数据包发送成功! 还有:" + ((uFileTotalBlck - uFileNowPos).ToString()) + "个数据包等待发送", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "數據包發送成功! 還有:" + ((uFileTotalBlck - uFileNowPos).ToString()) + "個數據包等待發送", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Data packet sent successfully! and also:" + ((uFileTotalBlck - uFileNowPos).ToString()) + "Packets waiting to be sent", 0);
                    }
                }
                else
                {
                    WriteLog(lrtxtLog, "======================================", 1);
                    if (m_FontIdx == 0)
                    {
                        // The reported count is AryData[0] + AryData[1] × 256, low byte first.
                        WriteLog(lrtxtLog, "VIP名单发送成功! 当前设备VIP卡号数量" + (msgTran.AryData[0] + (msgTran.AryData[1]) * 256) + "张", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "VIP名單發送成功! 當前設備VIP卡號數量" + (msgTran.AryData[0] + (msgTran.AryData[1]) * 256) + "張", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "The VIP list was sent successfully! Current device VIP card number " + (msgTran.AryData[0] + (msgTran.AryData[1]) * 256) + " Pcs", 0);
                    }
                    timeDelayMs(100);
                }
            }
            else
            {
                // A single zero byte means the delete succeeded. Everything else is logged as a
                // failure and followed by the 100 ms delay.
                if (msgTran.AryData.Length == 1 && msgTran.AryData[0] == 0x00)
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "删除设备中VIP名单->成功", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "刪除設備中VIP名單->成功", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Delete VIP list in the device -> success", 0);
                    }
                }
                else
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "更新VIP名单失败!", 1);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "更新VIP名單失敗!", 1);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Failed to update VIP list!", 1);
                    }
                    timeDelayMs(100);
                }
            }
        }

        /// <summary>
        /// 获取设备中WG55Vip列表
        /// </summary>
        private void btGetDeviceWG55VipList_Click(object sender, EventArgs e)
        {
            // All download state is zeroed so that offsets, sizes and flags from an earlier read
            // cannot carry over into this one.
            m_GetDeviceVipList.uSequence = 0;
            m_GetDeviceVipList.uPos = 0;
            m_GetDeviceVipList.fPos = 0;
            m_GetDeviceVipList.VipFileSize = 0;
            m_GetDeviceVipList.uSize = 0;
            m_GetDeviceVipList.dwWrite = 0;
            m_GetDeviceVipList.retFlag = 0x00;
            m_GetDeviceVipList.flag = 0x00;

            intVipListType = 0x02;
            // The grid is cleared before the request, so it ends up showing only the cards parsed
            // from this download.
            dgvDeviceWG55VipList.Rows.Clear();
            // The first request goes out with sequence 0 and the start flag. The reply handler
            // reads the file size from the answer.
            MyReader.GetDeviceFlashDataToPc(m_curDevicesActivityParameter.btReaderAddr, CMD.CMD_GET_VIPLIST_4BYTE_FORMAT, m_GetDeviceVipList.uSequence, (byte)FLAGS.FLAG_ST);

            // The name comes from the current time down to ten-thousandths of a second, giving 18
            // digits plus ".dat". Each download therefore gets its own file.
            MyFileNameOne = DateTime.Now.ToString("yyyyMMddHHmmssffff") + ".dat";
            // The MyData folder under the application base is created if it is missing, because
            // the reply handler writes into it.
            if (!Directory.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "MyData"))
            {
                Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "MyData");
            }

            if (!File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "MyData/" + MyFileNameOne))
            {
                // The using block closes the handle straight away, so the empty file exists and
                // the reply handler can reopen it to append.
                using (File.Create(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "MyData/" + MyFileNameOne))
                {
                }
            }
        }

        /// <summary>
        /// 处理获取设备中Vip列表
        /// </summary>
        private void ProcessGetDevice4ByteVipList(MessageTran msgTran)
        {
            // A seven-byte reply is the first answer. Bytes 3–6 hold the list size in bytes, low
            // byte first; for example 0x10, 0, 0, 0 means 16 bytes, or four cards.
            if (msgTran.AryData.Length == 7)
            {
                m_GetDeviceVipList.VipFileSize = msgTran.AryData[3] + (msgTran.AryData[4]) * 256 + (msgTran.AryData[5]) * 65536 + (msgTran.AryData[6]) * 256 * 65536;
                // An empty list is answered with the end flag and nothing further is requested.
                if (m_GetDeviceVipList.VipFileSize == 0)
                {
                    // An empty list is answered with the end flag, and nothing further is
                    // requested.
                    MyReader.GetDeviceFlashDataToPc(m_curDevicesActivityParameter.btReaderAddr, CMD.CMD_GET_VIPLIST_4BYTE_FORMAT, m_GetDeviceVipList.uSequence, (byte)FLAGS.FLAG_EN);
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "查找设备中所有Vip名单->失败,失败原因:数据为空", 1);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "查找設備中所有Vip名單->失敗,失敗原因:數據為空", 1);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Find all Vip lists in the device -> failure, failure reason: data is empty", 1);
                    }
                }
                else
                {
                    // uSize keeps the expected total, which the block branch compares against the
                    // running uPos.
                    m_GetDeviceVipList.uSize = m_GetDeviceVipList.VipFileSize;
                    m_GetDeviceVipList.retFlag = m_GetDeviceVipList.FLAG_ACK;
                    // Every request after the first carries a sequence number one higher than the
                    // previous one.
                    m_GetDeviceVipList.uSequence += 1;
                    // When the first byte ANDed with FLAG_FIN equals 1, the device has nothing
                    // more to send. The reply is then ACK combined with FIN, and the empty-data
                    // message is logged.
                    if ((msgTran.AryData[0] & m_GetDeviceVipList.FLAG_FIN) == 1 || m_GetDeviceVipList.uSize == 0)
                    {
                        m_GetDeviceVipList.retFlag = Convert.ToByte(m_GetDeviceVipList.FLAG_ACK | m_GetDeviceVipList.FLAG_FIN);
                        MyReader.GetDeviceFlashDataToPc(m_curDevicesActivityParameter.btReaderAddr, CMD.CMD_GET_VIPLIST_4BYTE_FORMAT, m_GetDeviceVipList.uSequence, m_GetDeviceVipList.retFlag);

                        if (m_FontIdx == 0)
                        {
                            WriteLog(lrtxtLog, "查找设备中所有Vip名单->失败,失败原因:数据为空", 1);
                        }
                        else if (m_FontIdx == 1)
                        {
                            WriteLog(lrtxtLog, "查找設備中所有Vip名單->失敗,失敗原因:數據為空", 1);
                        }
                        else
                        {
                            WriteLog(lrtxtLog, "Find all Vip lists in the device -> failure, failure reason: data is empty", 1);
                        }
                    }
                    else
                    {
                        if (m_FontIdx == 0)
                        {
                            // Each card takes four bytes, so a 16-byte list is announced as 4
                            // records.
                            WriteLog(lrtxtLog, "共有数据: " + (m_GetDeviceVipList.VipFileSize / 4) + " 笔数据等待查找...", 0);
                        }
                        else if (m_FontIdx == 1)
                        {
                            WriteLog(lrtxtLog, "共有數據: " + (m_GetDeviceVipList.VipFileSize / 4) + " 筆數據等待查找...", 0);
                        }
                        else
                        {
                            WriteLog(lrtxtLog, "Shared data: " + (m_GetDeviceVipList.VipFileSize / 4) + " Pen data waiting to find...", 0);
                        }

                        RefreshReadSetting(231);

                        //传送数据到PC端
                        MyReader.GetDeviceFlashDataToPc(m_curDevicesActivityParameter.btReaderAddr, CMD.CMD_GET_VIPLIST_4BYTE_FORMAT, m_GetDeviceVipList.uSequence, m_GetDeviceVipList.retFlag);

                    }
                }
            }
            else
            {
                // Any other reply of more than one byte is a data block. Byte 0 carries the flags
                // and the remaining bytes are card data.
                if (msgTran.AryData.Length > 1)
                {
                    m_GetDeviceVipList.retFlag = m_GetDeviceVipList.FLAG_ACK;
                    m_GetDeviceVipList.flag = msgTran.AryData[0];

                    // When this test holds, the payload is stored and acknowledged. Otherwise, a
                    // reply carrying FLAG_RST is answered with FLAG_SYN.
                    if (m_GetDeviceVipList.flag == 0x00 || (m_GetDeviceVipList.flag & m_GetDeviceVipList.FLAG_ACK) == 1 || (m_GetDeviceVipList.flag == 0x01 || m_GetDeviceVipList.FLAG_FIN == 0x01))
                    {
                        // The payload length excludes the flag byte, so a 41-byte reply stores 40
                        // bytes, or ten cards.
                        m_GetDeviceVipList.dwWrite = msgTran.AryData.Length - 1;
                        if ((m_GetDeviceVipList.dwWrite) > 0)
                        {
                            //写入Pc文件到本地存储文件夹文件中
                            using (this.vipListFile = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "MyData/" + MyFileNameOne, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite))
                            {
                                // Each block is appended at the current end of the file. The file
                                // is opened per block and closed again by the using statement.
                                vipListFile.Position = vipListFile.Length;
                                vipListFile.Write(msgTran.AryData, 1, m_GetDeviceVipList.dwWrite);
                                vipListFile.Flush();
                            }
                            // fPos and uPos both accumulate the total payload bytes received so
                            // far.
                            m_GetDeviceVipList.fPos += m_GetDeviceVipList.dwWrite;
                            m_GetDeviceVipList.uPos += m_GetDeviceVipList.dwWrite;

                            RefreshReadSetting(232);
                        }
                        // FIN is added to the acknowledgement once the expected size has arrived
                        // or the device set FIN. For example, with uSize 16 and two 8-byte blocks,
                        // uPos reaches 16 on the second block.
                        if (m_GetDeviceVipList.uPos >= m_GetDeviceVipList.uSize || (m_GetDeviceVipList.flag & m_GetDeviceVipList.FLAG_FIN) == 0x01)
                        {
                            m_GetDeviceVipList.retFlag |= m_GetDeviceVipList.FLAG_FIN;
                        }
                        // The sequence advances once per acknowledged block, before the next
                        // request goes out.
                        m_GetDeviceVipList.uSequence += 1;

                        MyReader.GetDeviceFlashDataToPc(m_curDevicesActivityParameter.btReaderAddr, CMD.CMD_GET_VIPLIST_4BYTE_FORMAT, m_GetDeviceVipList.uSequence, m_GetDeviceVipList.retFlag);
                        if (m_FontIdx == 0)
                        {
                            // The logged figure is the number of cards in this block alone, not
                            // the running total.
                            WriteLog(lrtxtLog, "查找设备中所有Vip名单->" + m_GetDeviceVipList.dwWrite / 4 + "笔", 0);
                        }
                        else if (m_FontIdx == 1)
                        {
                            WriteLog(lrtxtLog, "查找設備中所有Vip名單->" + m_GetDeviceVipList.dwWrite / 4 + "筆", 0);
                        }
                        else
                        {
                            WriteLog(lrtxtLog, "Find all Vip lists in the device->" + m_GetDeviceVipList.dwWrite / 4 + "Pen", 0);
                        }
                    }
                    else if ((m_GetDeviceVipList.flag & m_GetDeviceVipList.FLAG_RST) == 0x01)
                    {
                        // A reset from the device is answered with SYN at the current sequence
                        // number, and the read is logged as complete.
                        MyReader.GetDeviceFlashDataToPc(m_curDevicesActivityParameter.btReaderAddr, CMD.CMD_GET_VIPLIST_4BYTE_FORMAT, m_GetDeviceVipList.uSequence, m_GetDeviceVipList.FLAG_SYN);
                        if (m_FontIdx == 0)
                        {
                            WriteLog(lrtxtLog, "查找设备中所有Vip名单->完成", 0);
                        }
                        else if (m_FontIdx == 1)
                        {
                            WriteLog(lrtxtLog, "查找設備中所有Vip名單->完成", 0);
                        }
                        else
                        {
                            WriteLog(lrtxtLog, "Find all Vip lists in the device -> complete", 0);
                        }
                    }
                }
                else if (msgTran.AryData.Length == 1)
                {
                    // A one-byte reply ends the download and triggers parsing of the saved file.
                    // If no file name is set, parsing is skipped, but the state is still reset
                    // below.
                    if (MyFileNameOne != string.Empty)
                    {
                        FileStream fsWG55;
                        byte[] bufferWG55;
                        int i;
                        ListReadEpcCrossThreadOperateControl addCardRow;
                        Wg55VipRow cardWG55;
                        // A single counter object is shared by every row object, and the total
                        // found that is logged at the end is read from it.
                        Wg55RowCounter rowCounterWG55 = new Wg55RowCounter();
                        if (m_FontIdx == 0)
                        {
                            WriteLog(lrtxtLog, "正在分析数据,请稍后...", 1);
                        }
                        else if (m_FontIdx == 1)
                        {
                            WriteLog(lrtxtLog, "正在分析數據,請稍後...", 1);
                        }
                        else
                        {
                            WriteLog(lrtxtLog, "Analyzing data, please wait...", 1);
                        }
                        fsWG55 = File.OpenRead(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "MyData/" + MyFileNameOne);
                        bufferWG55 = new byte[4];
                        rowCounterWG55.nDgvCount = 0;
                        m_GetDeviceVipList.VipFileSize = (int)fsWG55.Length;
                        m_GetDeviceVipList.dwWrite = 0;
                        RefreshReadSetting(231);
                        // The file is read as consecutive 4-byte records at offsets 0, 4, 8 and so
                        // on up to its length.
                        for (i = 0; i < m_GetDeviceVipList.VipFileSize; i += 4)
                        {
                            addCardRow = null;
                            cardWG55 = new Wg55VipRow();
                            cardWG55.counter = rowCounterWG55;
                            cardWG55.form = this;
                            fsWG55.Position = i;
                            fsWG55.Read(bufferWG55, 0, 4);
                            // The card number is the four bytes as a string with spaces removed,
                            // which is what the filter below compares against.
                            cardWG55.StrMyVIPSn = CMDMethod.ByteArrayToString(bufferWG55, 0, 4).Trim().Replace(" ", "");
                            // The WG55 form reads the record as two 16-bit values, high byte
                            // first, each padded to five digits. For example, 01 02 03 04 gives
                            // 258 and 772, shown as "00258:00772".
                            cardWG55.StrMyVIPWG55 = string.Format("{0:D5}", bufferWG55[0] * 256 + bufferWG55[1]) + ":" + string.Format("{0:D5}", bufferWG55[2] * 256 + bufferWG55[3]);
                            // Records whose string is "00000000" or "FFFFFFFF" are not added to
                            // the grid and are not counted.
                            if (cardWG55.StrMyVIPSn != "00000000" && cardWG55.StrMyVIPSn != "FFFFFFFF")
                            {
                                // addCardRow is reset to null on every pass, so each kept record
                                // gets a new delegate bound to that record's own AddRow.
                                if (addCardRow == null) addCardRow = new ListReadEpcCrossThreadOperateControl(cardWG55.AddRow);
                                // Control.Invoke runs the delegate on the grid's thread and waits
                                // for it, so each row is added before the next record is read.
                                dgvDeviceWG55VipList.Invoke(addCardRow);
                            }

                            // dwWrite is reused here as the offset of the current record, for
                            // progress reporting.
                            m_GetDeviceVipList.dwWrite = i;
                            RefreshReadSetting(232);
                        }
                        fsWG55.Close();
                        if (m_FontIdx == 0)
                        {
                            WriteLog(lrtxtLog, "分析完成 共查找到: " + rowCounterWG55.nDgvCount.ToString() + " 个VIP卡号", 0);
                        }
                        else if (m_FontIdx == 1)
                        {
                            WriteLog(lrtxtLog, "分析完成 共查找到: " + rowCounterWG55.nDgvCount.ToString() + " 個VIP卡號", 0);
                        }
                        else
                        {
                            WriteLog(lrtxtLog, "Analysis completeTotal found: " + rowCounterWG55.nDgvCount.ToString() + "VIP card number", 0);
                        }
                    }
                    // The state is cleared whether or not a file was parsed, so the next download
                    // starts from sequence 0.
                    m_GetDeviceVipList.uSequence = 0;
                    m_GetDeviceVipList.uPos = 0;
                    m_GetDeviceVipList.fPos = 0;
                    m_GetDeviceVipList.VipFileSize = 0;
                    m_GetDeviceVipList.uSize = 0;
                    m_GetDeviceVipList.dwWrite = 0;
                    m_GetDeviceVipList.retFlag = 0x00;
                    m_GetDeviceVipList.flag = 0x00;
                }
                else
                {
                    // Only a zero-length reply reaches this branch. It just logs and changes no
                    // state.
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "查找设备中所有Vip名单", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "查找設備中所有Vip名單", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Find all Vip lists in the device", 0);
                    }
                }
            }
        }

        private void button2_Click_1(object sender, System.EventArgs e)
        {
            // The user is asked to confirm only when there are rows to clear. Answering Yes clears
            // the grid alone and leaves the downloaded .dat file on disk.
            if (dgvDeviceWG55VipList.RowCount > 0)
            {
                DialogResult dr;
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
                if (dr == DialogResult.Yes)
                {
                    dgvDeviceWG55VipList.Rows.Clear();
                }
            }
        }

        /// <summary>
        /// 导出WG55数据
        /// </summary>
        private void button3_Click_1(object sender, System.EventArgs e)
        {
            // Nothing is exported when the grid is empty.
            if (dgvDeviceWG55VipList.RowCount > 0)
            {
                this.ExportDGdata(dgvDeviceWG55VipList);
            }
        }

        /// <summary>
        /// 导出WG55数据
        /// </summary>
        private void butExportInvDataWg55_Click(object sender, System.EventArgs e)
        {
            string strWg55 = "";
            string strFileName = string.Empty;

            // Nothing happens when the inventory grid has no rows.
            if (dataGridViewMultiAntInv.RowCount >= 1)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "TXT Files (*.txt)|*.txt";
                saveFileDialog.FileName = "ExportWg55";
                saveFileDialog.FilterIndex = 0;
                saveFileDialog.RestoreDirectory = true;
                // CreatePrompt makes the dialog ask before it creates a file that does not exist
                // yet.
                saveFileDialog.CreatePrompt = true;
                saveFileDialog.Title = "Save";

                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    strFileName = System.IO.Path.GetFullPath(saveFileDialog.FileName.ToString().Trim());

                    FileInfo file = new FileInfo(strFileName);
                    StreamWriter sw = null;
                    // AppendText adds to an existing file instead of replacing it, so exporting
                    // twice to the same file repeats the lines.
                    sw = file.AppendText();
                    try
                    {
                        for (int index = 0; index < dataGridViewMultiAntInv.RowCount; index++)
                        {
                            // The ninth column is exported only when, without spaces, it is
                            // exactly 11 characters long. This matches the "00258:00772" shape of
                            // five digits, a colon and five digits.
                            strWg55 = dataGridViewMultiAntInv.Rows[index].Cells[8].Value.ToString().Replace(" ", "");
                            if (strWg55.Length == 11)
                            {
                                sw.WriteLine(strWg55);
                            }
                        }

                    }
                    finally
                    {
                        // The finally block flushes and closes the writer even when reading a cell
                        // throws, so the lines already written reach the file.
                        sw.Flush();
                        sw.Close();
                    }
                }
            }
        }

        private void gbConnectType_Enter(object sender, EventArgs e)
        {
        }
    }
}
