/*
 * Handles several reader settings pages of the form: switching which output-format group boxes are
 * usable, downloading the VIP card list from the reader's flash, reading or writing the RF link
 * profile, RF module registers and inventory algorithm, and listing network devices as they come
 * online or go offline. Most settings pair a click handler, which checks form input and sends a
 * command through MyReader, with a Process method that reads the reply bytes, stores values in
 * form fields for RefreshReadSetting, and logs in the language chosen by m_FontIdx. The VIP
 * download is a multi-packet exchange whose progress lives in the shared m_GetDeviceVipList state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Globalization;
using System.Net;
using System.Net.Sockets;

using Microsoft.Win32;

using DeviceProc;
using CustomControl;
#region
namespace UHFDemo
{
    public partial class HRUHFDemo : Form
    {
        /// <summary>
        /// Each branch sets all five controls, so the result depends only on the new index and not
        /// on what was shown before. Indexes up to 3, including -1 when nothing is selected, enable
        /// only panel44. Index 4 enables gbWgFormatConfig, 5 enables gbUsbDataFormat, and 6 or 7
        /// enable gbModbusTcpRtu. An index above 7 matches no branch and leaves the controls as
        /// they were.
        /// </summary>
        private void cbDataOutPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbDataOutPort.SelectedIndex <= 3)
            {
                //设置界面随输出口选择自动切换
                this.gbUsbDataFormat.Enabled = false;

                this.gbWgFormatConfig.Enabled = false;

                this.gbModbusTcpRtu.Enabled = false;
                this.gbModbusTcpRtu.Visible = true;

                // Every branch hides the custom format group and shows gbModbusTcpRtu again. This
                // undoes what cbDataOutFormat_SelectedIndexChanged showed for formats 2 and up,
                // even if such a format is still selected.
                this.gbTagDataCustomFormat.Visible = false;

                // panel44 is usable only in this first range; every other handled port disables
                // it.
                this.panel44.Enabled = true;
            }
            else if (cbDataOutPort.SelectedIndex == 4)
            {
                this.gbUsbDataFormat.Enabled = false;

                this.gbWgFormatConfig.Enabled = true;

                this.gbModbusTcpRtu.Enabled = false;
                this.gbModbusTcpRtu.Visible = true;

                this.gbTagDataCustomFormat.Visible = false;

                this.panel44.Enabled = false;
            }
            else if (cbDataOutPort.SelectedIndex == 5)
            {
                this.gbUsbDataFormat.Enabled = true;

                this.gbWgFormatConfig.Enabled = false;

                this.gbModbusTcpRtu.Enabled = false;
                this.gbModbusTcpRtu.Visible = true;

                this.gbTagDataCustomFormat.Visible = false;

                this.panel44.Enabled = false;
            }
            else if (cbDataOutPort.SelectedIndex >= 6 && cbDataOutPort.SelectedIndex <= 7)
            {
                this.gbUsbDataFormat.Enabled = false;

                this.gbWgFormatConfig.Enabled = false;

                this.gbModbusTcpRtu.Enabled = true;
                this.gbModbusTcpRtu.Visible = true;

                this.gbTagDataCustomFormat.Visible = false;

                this.panel44.Enabled = false;
            }
        }
        /// <summary>
        /// The two branches swap which of gbTagDataCustomFormat and gbModbusTcpRtu is visible, so
        /// both are never shown at once. Index 2 and above shows the custom format group, while 0,
        /// 1 and -1 (no selection) take the default branch. cbDataOutPort_SelectedIndexChanged also
        /// sets these two visibilities, so whichever handler ran last decides what is shown.
        /// </summary>
        private void cbDataOutFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbDataOutFormat.SelectedIndex >= 2)
            {
                this.gbTagDataCustomFormat.Visible = true;

                this.gbModbusTcpRtu.Visible = false;
            }
            else
            {
                //默认自动输出格式
                this.gbTagDataCustomFormat.Visible = false;

                this.gbModbusTcpRtu.Visible = true;
            }
        }

        #region VipList                                 VIP名单
        //查找设备中所有Vip名单
        private void butGetDeviceVipList_Click(object sender, EventArgs e)
        {
            // Every transfer counter and flag goes back to zero, so a new download starts at
            // sequence 0 and offset 0 even if an earlier one stopped part way.
            // ProcessGetDevice16ByteVipList clears the same fields when it handles the end packet.
            m_GetDeviceVipList.uSequence = 0;
            m_GetDeviceVipList.uPos = 0;
            m_GetDeviceVipList.fPos = 0;
            m_GetDeviceVipList.VipFileSize = 0;
            m_GetDeviceVipList.uSize = 0;
            m_GetDeviceVipList.dwWrite = 0;
            m_GetDeviceVipList.retFlag = 0;
            m_GetDeviceVipList.flag = 0;

            intVipListType = 1;

            // Rows from an earlier download are cleared here because the end-of-transfer branch
            // only adds rows, numbering them from 1.
            dgvDeviceVipList.Rows.Clear();

            // Opens the exchange with sequence 0 and FLAG_ST. ProcessGetDevice16ByteVipList
            // handles the replies; the first reply carries the total list size.
            MyReader.GetDeviceFlashDataToPc(m_curDevicesActivityParameter.btReaderAddr, (byte)DATA_TYPE.VIP, m_GetDeviceVipList.uSequence, (byte)FLAGS.FLAG_ST);

            // Each download gets a new file under MyData in the application folder, named from the
            // current time down to ten-thousandths of a second. The data branch of
            // ProcessGetDevice16ByteVipList appends every payload to this file and the end branch
            // parses it, so both rely on MyFileNameOne keeping this name for the whole transfer.
            MyFileNameOne = DateTime.Now.ToString("yyyyMMddHHmmssffff") + ".dat";
            if (!Directory.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "MyData"))
            {
                Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "MyData");
            }
            if (!File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "MyData/" + MyFileNameOne))
            {
                // The file is created empty and closed at once; each data packet later reopens it
                // and writes at its end.
                FileStream temp = File.Create(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "MyData/" + MyFileNameOne);
                temp.Close();
                temp.Dispose();
            }
        }
        //处理VIP名单数据包
        private void ProcessGetDevice16ByteVipList(PridaBex.MessageTran msgTran)
        {
            // The reply kind is chosen by payload length alone. Seven bytes is the header packet,
            // any other length above 1 is a data packet, exactly 1 byte ends the transfer, and an
            // empty payload is only logged. Every answer sent uses the current uSequence and a
            // retFlag built from the FLAG_ constants of m_GetDeviceVipList.
            if (msgTran.AryData.Length == 7)      //第一包数据
            {
                // Bytes 3 to 6 hold the total list size in bytes, least significant byte first.
                // For example, 0x40 0x01 0x00 0x00 gives 64 + 1*256 = 320 bytes, which the log
                // below reports as 320 / 16 = 20 records.
                m_GetDeviceVipList.VipFileSize = msgTran.AryData[3] + msgTran.AryData[4] * 256 + msgTran.AryData[5] * 256 * 256 + msgTran.AryData[6] * 256 * 256 * 256;
                if (m_GetDeviceVipList.VipFileSize == 0)
                {
                    // An empty list is answered with FLAG_EN, and uSequence is not advanced.
                    MyReader.GetDeviceFlashDataToPc(m_curDevicesActivityParameter.btReaderAddr, (byte)DATA_TYPE.VIP, m_GetDeviceVipList.uSequence, (byte)FLAGS.FLAG_EN);
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "查找设备中所有Vip名单->失败,失败原因:数据为空", (int)enumLogStyle.Error);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "查找設備中所有Vip名單->失敗,失敗原因:數據為空", (int)enumLogStyle.Error);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Find all Vip lists in the device -> failure, failure reason: data is empty", (int)enumLogStyle.Error);
                    }
                }
                else
                {
                    // uSize is the byte count that the data branch compares uPos against to decide
                    // when to add FLAG_FIN.
                    m_GetDeviceVipList.uSize = m_GetDeviceVipList.VipFileSize;

                    m_GetDeviceVipList.retFlag = m_GetDeviceVipList.FLAG_ACK;
                    // The sequence is advanced before answering, so the header's acknowledgement
                    // carries sequence 1 and each later answer carries the next number.
                    m_GetDeviceVipList.uSequence++;

                    // If the header's flag byte already passes the FLAG_FIN test, the exchange is
                    // closed at once with ACK|FIN and logged as empty instead of asking for data.
                    if ((((msgTran.AryData[0]) & m_GetDeviceVipList.FLAG_FIN) == 1) ||
                         m_GetDeviceVipList.uSize == 0)
                    {
                        m_GetDeviceVipList.retFlag = Convert.ToByte(m_GetDeviceVipList.FLAG_ACK | m_GetDeviceVipList.FLAG_FIN);
                        MyReader.GetDeviceFlashDataToPc(m_curDevicesActivityParameter.btReaderAddr, (byte)DATA_TYPE.VIP, m_GetDeviceVipList.uSequence, m_GetDeviceVipList.retFlag);
                        if (m_FontIdx == 0)
                        {
                            WriteLog(lrtxtLog, "查找设备中所有Vip名单->失败,失败原因:数据为空", (int)enumLogStyle.Error);
                        }
                        else if (m_FontIdx == 1)
                        {
                            WriteLog(lrtxtLog, "查找設備中所有Vip名單->失敗,失敗原因:數據為空", (int)enumLogStyle.Error);
                        }
                        else
                        {
                            WriteLog(lrtxtLog, "Find all Vip lists in the device -> failure, failure reason: data is empty", (int)enumLogStyle.Error);
                        }
                    }
                    else
                    {
                        if (m_FontIdx == 0)
                        {
                            WriteLog(lrtxtLog, "共有数据: " + (m_GetDeviceVipList.VipFileSize / 16) + " 笔数据等待查找...", (int)enumLogStyle.Info);
                        }
                        else if (m_FontIdx == 1)
                        {
                            WriteLog(lrtxtLog, "共有數據: " + (m_GetDeviceVipList.VipFileSize / 16) + " 筆數據等待查找...", (int)enumLogStyle.Info);
                        }
                        else
                        {
                            WriteLog(lrtxtLog, "Shared Data: " + (m_GetDeviceVipList.VipFileSize / 16) + " Pen data waiting to find...", (int)enumLogStyle.Info);
                        }

                        RefreshReadSetting((int)enumControlEvents.CheckState);

                        // A plain ACK with the advanced sequence asks the reader for the first
                        // data packet.
                        MyReader.GetDeviceFlashDataToPc(m_curDevicesActivityParameter.btReaderAddr, (byte)DATA_TYPE.VIP, m_GetDeviceVipList.uSequence, m_GetDeviceVipList.retFlag);
                    }
                }
            }
            else if (msgTran.AryData.Length > 1)      //传输中数据包
            {
                m_GetDeviceVipList.retFlag = m_GetDeviceVipList.FLAG_ACK;

                // Byte 0 is the packet's flag byte, and the payload is every byte after it.
                m_GetDeviceVipList.flag = msgTran.AryData[0];

                // Packets that pass this flag test are stored and acknowledged. Packets that fail
                // it are checked for FLAG_RST below, and any other flag value is dropped without
                // an answer.
                if ((m_GetDeviceVipList.flag == 0) || (m_GetDeviceVipList.flag & m_GetDeviceVipList.FLAG_ACK) == 1 ||
                    (m_GetDeviceVipList.flag == 1) || m_GetDeviceVipList.FLAG_FIN == 1)
                {
                    // dwWrite is the payload length, which is the packet length minus the flag
                    // byte. For example, a 129-byte packet carries 128 bytes, which is 8 records
                    // of 16 bytes.
                    m_GetDeviceVipList.dwWrite = msgTran.AryData.Length - 1;

                    if (m_GetDeviceVipList.dwWrite > 0)
                    {
                        String path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "MyData/";

                        string fileNameAndPath = path + MyFileNameOne;

                        // The file is reopened for every packet and positioned at its end, so
                        // payloads are appended in the order packets are handled. The using block
                        // closes it before the next packet. FileShare.ReadWrite lets another
                        // handle read the file while it is open here.
                        using (vipListFile = new FileStream(fileNameAndPath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite))
                        {
                            vipListFile.Position = vipListFile.Length;
                            vipListFile.Write(msgTran.AryData, 1, m_GetDeviceVipList.dwWrite);
                            vipListFile.Flush();
                        }

                        // fPos and uPos both grow by the payload size. uPos is the one compared
                        // with uSize below, and it is not capped, so it can pass uSize on the last
                        // packet.
                        m_GetDeviceVipList.fPos += m_GetDeviceVipList.dwWrite;
                        m_GetDeviceVipList.uPos += m_GetDeviceVipList.dwWrite;

                        RefreshReadSetting((int)enumControlEvents.GetVipListPos);
                    }

                    // The answer gets FLAG_FIN once the received bytes reach the announced size or
                    // the packet passes the FLAG_FIN test. With uSize 320 and 128-byte payloads,
                    // uPos goes 128, 256, 384, so the third answer is ACK|FIN.
                    if ((m_GetDeviceVipList.uPos >= m_GetDeviceVipList.uSize) ||
                        (m_GetDeviceVipList.flag & m_GetDeviceVipList.FLAG_FIN) == 1)
                    {
                        m_GetDeviceVipList.retFlag |= m_GetDeviceVipList.FLAG_FIN;
                    }
                    // The sequence is advanced before every data answer, so answer numbers keep
                    // counting on from the header's.
                    m_GetDeviceVipList.uSequence++;

                    MyReader.GetDeviceFlashDataToPc(m_curDevicesActivityParameter.btReaderAddr, (byte)DATA_TYPE.VIP, m_GetDeviceVipList.uSequence, m_GetDeviceVipList.retFlag);
                    if (m_FontIdx == 0)
                    {
                        // The logged count covers only this packet's records (dwWrite / 16), not
                        // the running total.
                        WriteLog(lrtxtLog, "查找設備中所有Vip名單" + (m_GetDeviceVipList.dwWrite / 16) + "笔", (int)enumLogStyle.Info);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "查找設備中所有Vip名單" + (m_GetDeviceVipList.dwWrite / 16) + "筆", (int)enumLogStyle.Info);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Find all VIP lists in the device" + (m_GetDeviceVipList.dwWrite / 16) + "Pen", (int)enumLogStyle.Info);
                    }
                }
                else if ((m_GetDeviceVipList.flag & m_GetDeviceVipList.FLAG_RST) == 1)
                {
                    // A reset flag is answered with FLAG_SYN at the unchanged sequence; the
                    // transfer state is not cleared here.
                    MyReader.GetDeviceFlashDataToPc(m_curDevicesActivityParameter.btReaderAddr, (byte)DATA_TYPE.VIP, m_GetDeviceVipList.uSequence, m_GetDeviceVipList.FLAG_SYN);
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "查找設備中所有Vip名單->完成", (int)enumLogStyle.Info);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "查找設備中所有Vip名單->完成", (int)enumLogStyle.Info);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Find all the VIP lists in the device -> complete", (int)enumLogStyle.Info);
                    }
                }
            }
            else if (msgTran.AryData.Length == 1)// 传输结束数据包
            {
                // Parsing runs only when a file name is set; the state reset after this block runs
                // either way.
                if (MyFileNameOne != "")
                {   
                    string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "MyData/";

                    string fileNameAndPath = path + MyFileNameOne;

                    ListReadEpcCrossThreadOperateControl addVipRow;

                    int lnDgvCount = 0;
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "正在分析数据,请稍后...", (int)enumLogStyle.Error);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "正在分析數據,請稍後...", (int)enumLogStyle.Error);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Analyzing data, please wait...", (int)enumLogStyle.Error);
                    }
                    FileStream aFile = File.OpenRead(fileNameAndPath);
                    
                    byte[] bBuffer = new byte[0x10];

                    lnDgvCount = 0;
                    // The analysis reads back the whole file, so the file's length decides how
                    // many records are parsed, not the size announced in the header.
                    m_GetDeviceVipList.VipFileSize = (int)aFile.Length;

                    // From here on, dwWrite holds the byte offset of the record being parsed, so
                    // RefreshReadSetting can show analysis progress against VipFileSize.
                    m_GetDeviceVipList.dwWrite = 0;

                    RefreshReadSetting((int)enumControlEvents.CheckState);

                    // Records are 16 bytes apart but only the first 12 bytes of each are read as
                    // the card number; a 40-byte file gives records at offsets 0 and 16, and the
                    // 8 bytes at 32, too short for a card number, are not read.
                    for (int i = 0; i + 0x0c <= m_GetDeviceVipList.VipFileSize; i = i + 0x10 )
                    {
                        // Declared inside the loop so each delegate below captures its own card
                        // string instead of one shared variable.
                        String StrMyVIPSn;

                        aFile.Position = i;
                        aFile.Read(bBuffer, 0, 0x0c);
                        // The 12 bytes become a 24-character hex string with spaces removed. The
                        // two comparisons below then drop slots that are all 0x00 or all 0xFF
                        // bytes.
                        StrMyVIPSn = CMDMethod.ByteArrayToString(bBuffer, 0, 0x0c).Trim().Replace(" ", "");
                        
                        if ((StrMyVIPSn != "000000000000000000000000") && (StrMyVIPSn != "FFFFFFFFFFFFFFFFFFFFFFFF"))
                        {
                            // Invoke runs the delegate on the thread that owns the grid and waits
                            // for it to finish, so lnDgvCount is up to date when the final log
                            // line is written. The counter is incremented inside the delegate, so
                            // row numbers start at 1 and leave no gaps for blank slots.
                            addVipRow = new ListReadEpcCrossThreadOperateControl(delegate
                            {
                                lnDgvCount++;
                                dgvDeviceVipList.Rows.Add(lnDgvCount, StrMyVIPSn);
                            });
                            dgvDeviceVipList.Invoke(addVipRow);
                        }
                        // Progress is reported after every 16-byte step, including slots that were
                        // skipped as blank.
                        m_GetDeviceVipList.dwWrite = i;
                        RefreshReadSetting((int)enumControlEvents.AnalyzeVipListData);
                    }

                    aFile.Close();
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "分析完成 共查找到: " + lnDgvCount.ToString() + " 个VIP卡号", (int)enumLogStyle.Info);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "分析完成 共查找到: " + lnDgvCount.ToString() + " 個VIP卡號", (int)enumLogStyle.Info);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Analysis complete Found: " + lnDgvCount.ToString() + " VIP card number", (int)enumLogStyle.Info);
                    }
                }
                // All transfer state is cleared after the end packet, matching the reset in
                // butGetDeviceVipList_Click, so the next download starts from sequence 0.
                m_GetDeviceVipList.uSequence = 0;
                m_GetDeviceVipList.uPos = 0;
                m_GetDeviceVipList.fPos = 0;
                m_GetDeviceVipList.VipFileSize = 0;
                m_GetDeviceVipList.uSize = 0;
                m_GetDeviceVipList.dwWrite = 0;
                m_GetDeviceVipList.retFlag = 0;
                m_GetDeviceVipList.flag = 0;
            }
            else   //错误
            {
                // An empty payload only writes a log line. No answer is sent and the transfer
                // state is kept.
                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "查找設備中所有Vip名單", (int)enumLogStyle.Info);

                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "查找設備中所有Vip名單", (int)enumLogStyle.Info);

                }
                else
                {
                    WriteLog(lrtxtLog, "Find all the VIP lists in the device", (int)enumLogStyle.Info);

                }
            }
        }

        //导出卡表名单
        private void butExportDeviceVipList_Click(object sender, EventArgs e)
        {
            // Works on dgvTidSn and does nothing when that grid has no rows.
            if (dgvTidSn.RowCount > 0)
            {
                ExportDGdata(dgvTidSn);
            }
        }
        //清除卡表名单
        private void butClearDeviceVipList_Click(object sender, EventArgs e)
        {
            // After a Yes, the grid and ListTidSn are cleared together so the displayed rows and
            // the list behind them stay in step. A No, or an empty grid, leaves both untouched.
            if (dgvTidSn.RowCount > 0)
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
                    this.dgvTidSn.Rows.Clear();

                    this.ListTidSn.Clear();

                }
            }
        }
        #endregion
        #region RFLinkProfile                           RF速率
        //获取基频参数
        private void ButGetLinkProfile_Click(object sender, EventArgs e)
        {
            try
            {
                // This only sends the request; ProcessGetLinkProfile handles the reply. Any
                // exception from the send is shown in a message box instead of propagating.
                MyReader.GetRFLinkProfile(m_curDevicesActivityParameter.btReaderAddr);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        //处理获取基频参数
        private void ProcessGetLinkProfile(PridaBex.MessageTran msgTran)
        {
            string strErrorCode = string.Empty;
            // Values 0 to 5 are taken as the profile index. Any larger value is passed as an error
            // code to the FormatErrorCode method that matches the log language.
            if (msgTran.AryData[0] <= 5)
            {
                // pbLinkProfile holds the value until RefreshReadSetting applies it to the
                // controls through the RefreshLinkProfile event.
                pbLinkProfile = msgTran.AryData[0];
                RefreshReadSetting((int)enumControlEvents.RefreshLinkProfile);
                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "读取RF速率->成功", (int)enumLogStyle.Info);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "讀取RF速率->成功", (int)enumLogStyle.Info);
                }
                else
                {
                    WriteLog(lrtxtLog, "Read RF air rate -> success", (int)enumLogStyle.Info);
                }
            }
            else
            {
                if (m_FontIdx == 0)
                {
                    strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                    WriteLog(lrtxtLog, "读取RF速率->失败,失败原因: " + strErrorCode, (int)enumLogStyle.Error);
                }
                else if (m_FontIdx == 1)
                {
                    strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                    WriteLog(lrtxtLog, "讀取RF速率->失敗\u200B\u200B,失敗原因: " + strErrorCode, (int)enumLogStyle.Error);
                }
                else
                {
                    strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                    WriteLog(lrtxtLog, "Read RF rate -> failed, failure reason: " + strErrorCode, (int)enumLogStyle.Error);
                }
            }
        }
        //设置基频参数
        private void ButSetLinkProfile_Click(object sender, EventArgs e)
        {
            try
            {
                // The profile sent is the combo box position itself, so the item order must match
                // the reader's profile numbers. With no selection, SelectedIndex is -1 and
                // Convert.ToByte throws an OverflowException; the catch shows it and nothing is
                // sent.
                byte linkProfile = Convert.ToByte(cbLinkProfile.SelectedIndex);
                MyReader.SetRFLinkProfile(m_curDevicesActivityParameter.btReaderAddr, linkProfile);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        //处理设置RF参数
        private void ProcessSetLinkProfile(PridaBex.MessageTran msgTran)
        {
            string strErrorCode = string.Empty;
            // Success is only a single 0x00 byte. Any other reply, such as one nonzero byte or a
            // longer payload, falls through, and byte 0 is reported as the error code.
            if (msgTran.AryData.Length == 1)
            {
                if (msgTran.AryData[0] == 0x00)
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "设置RF速率->成功", (int)enumLogStyle.Info);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "設置RF速率->成功", (int)enumLogStyle.Info);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Set RF air rate -> success", (int)enumLogStyle.Info);
                    }
                    return;
                }
            }
            if (m_FontIdx == 0)
            {
                strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                WriteLog(lrtxtLog, "设置RF速率->失败,失败原因: " + strErrorCode, (int)enumLogStyle.Error);
            }
            else if (m_FontIdx == 1)
            {
                strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                WriteLog(lrtxtLog, "設置RF速率->失敗\u200B\u200B,失敗原因: " + strErrorCode, (int)enumLogStyle.Error);
            }
            else
            {
                strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                WriteLog(lrtxtLog, "Set RF rate -> failed, failure reason: " + strErrorCode, (int)enumLogStyle.Error);
            }

        }
        #endregion
        #region
        /// <summary>
        /// Spaces are stripped first, so grouped input such as '01 2C' parses as 0x012C = 300.
        /// AllowHexSpecifier accepts only hex digits, so a '0x' prefix, an empty string or anything
        /// above FFFF fails. On failure, a message naming the field is shown, value is 0 and the
        /// method returns false, and callers then send nothing.
        /// </summary>
        private bool ValidateHex_ushort(string input, string name, out UInt16 value)
        {
            input = input.Replace(" ", "");
            if (!UInt16.TryParse(input, NumberStyles.AllowHexSpecifier, null, out value))
            {
                if (m_FontIdx == 0)
                {
                    MessageBox.Show(name + "数据无效");
                }
                else if (m_FontIdx == 1)
                {
                    MessageBox.Show(name + "數據無效");
                }
                else
                {
                    MessageBox.Show(name + "Invalid data");
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Works like ValidateHex_ushort but for 32-bit values up to FFFFFFFF. For example, '00 01
        /// 00 00' parses to 65536.
        /// </summary>
        private bool ValidateHex_uint(string input, string name, out UInt32 value)
        {
            input = input.Replace(" ", "");
            if (!UInt32.TryParse(input, NumberStyles.AllowHexSpecifier, null, out value))
            {
                if (m_FontIdx == 0)
                {
                    MessageBox.Show(name + "数据无效");
                }
                else if (m_FontIdx == 1)
                {
                    MessageBox.Show(name + "數據無效");
                }
                else
                {
                    MessageBox.Show(name + "Invalid data");
                }
                return false;
            }
            return true;
        }

        #endregion
        #region                                         RF模块寄存器设置
        /// <summary>
        /// Reads one RF module register. The register type is the cbRegisterType position and the
        /// address is hex from htbRegisterAddressR. Nothing is sent when the address does not
        /// parse, and the reply goes to ProcessGetRFModuleRegister.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            try
            {
               
                byte bRFRegisterType = 0;
                UInt16 u16Addr;

                bRFRegisterType = Convert.ToByte(cbRegisterType.SelectedIndex);

                if (ValidateHex_ushort(htbRegisterAddressR.Text, "Address", out u16Addr))
                {
                    MyReader.GetRFModuleRegister(m_curDevicesActivityParameter.btReaderAddr, bRFRegisterType, u16Addr);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        //处理RF模块寄存器
        private void ProcessGetRFModuleRegister(PridaBex.MessageTran msgTran)
        {
            string strErrorCode = string.Empty;
            // A good reply is exactly the four value bytes. They become a hex string in
            // strRegisterValue, which RefreshReadSetting then displays. Any other length is read
            // as an error, with the code in byte 0.
            if (msgTran.AryData.Length == 4)//4个字节数据
            {
                strRegisterValue = CMDMethod.ByteArrayToString(msgTran.AryData, 0, 4);
                RefreshReadSetting((int)enumControlEvents.RefreshGetRFModuleRegister);
                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "读取RF寄存器->成功", (int)enumLogStyle.Info);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "讀取RF寄存器->成功", (int)enumLogStyle.Info);
                }
                else
                {
                    WriteLog(lrtxtLog, "Read RF register -> success", (int)enumLogStyle.Info);
                }

            }
            else
            {
                if (m_FontIdx == 0)
                {
                    strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                    WriteLog(lrtxtLog, "读取RF寄存器->失败,失败原因: " + strErrorCode, (int)enumLogStyle.Error);
                }
                else if (m_FontIdx == 1)
                {
                    strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                    WriteLog(lrtxtLog, "讀取RF寄存器->失敗\u200B\u200B,失敗原因: " + strErrorCode, (int)enumLogStyle.Error);
                }
                else
                {
                    strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                    WriteLog(lrtxtLog, "Get RF register -> failed, failure reason: " + strErrorCode, (int)enumLogStyle.Error);
                }
            }
        }
        /// <summary>
        /// Writes one RF module register with the same type and address rules as button6_Click,
        /// using htbRegisterAddressW and a 32-bit hex value from htbRegisterValueW. The address is
        /// checked first, so a bad address shows one message and the value is not checked. The
        /// reply goes to ProcessSetRFModuleRegister.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            try
            {
                byte bRFRegisterType = 0;
                UInt16 u16Addr;
                UInt32 u32Value;

                bRFRegisterType = Convert.ToByte(cbRegisterType.SelectedIndex);

                if (ValidateHex_ushort(htbRegisterAddressW.Text, "Address", out u16Addr))
                {
                    if (ValidateHex_uint(htbRegisterValueW.Text, "RegisterValue", out u32Value))
                    {
                        MyReader.SetRFModuleRegister(m_curDevicesActivityParameter.btReaderAddr, bRFRegisterType, u16Addr, u32Value);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Uses the same reply rule as ProcessSetLinkProfile: only a single 0x00 byte is success.
        /// </summary>
        private void ProcessSetRFModuleRegister(PridaBex.MessageTran msgTran)
        {
            string strErrorCode = string.Empty;
            if (msgTran.AryData.Length == 1)
            {
                if (msgTran.AryData[0] == 0x00)
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "设置RF寄存器->成功", (int)enumLogStyle.Info);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "設置RF寄存器->成功", (int)enumLogStyle.Info);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Set RF register -> success", (int)enumLogStyle.Info);
                    }
                    return;
                }
            }
            if (m_FontIdx == 0)
            {
                strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                WriteLog(lrtxtLog, "设置RF寄存器->失败,失败原因: " + strErrorCode, (int)enumLogStyle.Error);
            }
            else if (m_FontIdx == 1)
            {
                strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                WriteLog(lrtxtLog, "設置RF寄存器->失敗\u200B\u200B,失敗原因: " + strErrorCode, (int)enumLogStyle.Error);
            }
            else
            {
                strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                WriteLog(lrtxtLog, "Set RF register -> failed, failure reason: " + strErrorCode, (int)enumLogStyle.Error);
            }
        }
        #endregion
        #region                                         射频算法

        //获取射频算法
        private void butGetRfAlgorithm_Click(object sender, EventArgs e)
        {
            try
            {
                MyReader.GetRFAlgorithm(m_curDevicesActivityParameter.btReaderAddr);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        private void ProcessGetRfAlgorithm(PridaBex.MessageTran msgTran)
        {
            string strErrorCode = string.Empty;

            // At least six bytes are needed. They fill m_curInventoryAlgorithm in fixed order,
            // with bytes 2 and 3 going to AlgorithmParameterL and H, and any extra bytes are
            // ignored. A shorter reply is treated as an error, with the code in byte 0.
            if (msgTran.AryData.Length >= 6)
            {
                m_curInventoryAlgorithm.Query = msgTran.AryData[0];
                m_curInventoryAlgorithm.AlgorithmSelect = msgTran.AryData[1];
                m_curInventoryAlgorithm.AlgorithmParameterL = msgTran.AryData[2];
                m_curInventoryAlgorithm.AlgorithmParameterH = msgTran.AryData[3];
                m_curInventoryAlgorithm.QueryCount = msgTran.AryData[4];
                m_curInventoryAlgorithm.ABTum = msgTran.AryData[5];
                // RefreshReadSetting is called only after all six fields are stored, so the
                // controls are refreshed from a complete set.
                RefreshReadSetting((int)enumControlEvents.RefreshGetRfAlgorithm);

                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "读取射频算法->成功", (int)enumLogStyle.Info);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "讀取射頻算法->成功", (int)enumLogStyle.Info);
                }
                else
                {
                    WriteLog(lrtxtLog, "Get Rf Algorithm -> success", (int)enumLogStyle.Info);
                }


            }
            else
            {
                if (m_FontIdx == 0)
                {
                    strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                    WriteLog(lrtxtLog, "读取射频算法->失败,失败原因: " + strErrorCode, (int)enumLogStyle.Error);
                }
                else if (m_FontIdx == 1)
                {
                    strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                    WriteLog(lrtxtLog, "讀取射頻算法->失敗\u200B\u200B,失敗原因: " + strErrorCode, (int)enumLogStyle.Error);
                }
                else
                {
                    strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                    WriteLog(lrtxtLog, "Get Rf Algorithm-> failed, failure reason: " + strErrorCode, (int)enumLogStyle.Error);
                }
            }
        }
        //默认射频算法参数
        private void btnDefaultRfAlgorithm_Click(object sender, EventArgs e)
        {
            // Only fills the controls with defaults; nothing is sent until butSetRfAlgorithm_Click
            // runs. There, StartQ 4 and MaxQ 15 pack to 0xF4, and MinQ 0 and Tmult 4 pack to 0x40.
            nuQueryCount.Value = 0;
            nuStartQ.Value = 4;
            nuMaxQ.Value = 15;
            nuMinQ.Value = 0;
            nuTmult.Value = 4;
            cbQuery.SelectedIndex = 2;
            cbAlgorithmSelect.SelectedIndex = 1;
            cbABTum.SelectedIndex = 1;
        }
        //设置射频算法参数
        private void butSetRfAlgorithm_Click(object sender, EventArgs e)
        {
            try
            {
                // Two 4-bit values share one byte, with StartQ in the low nibble and MaxQ in the
                // high one. Masking with 0x0f keeps each in 0 to 15, so the sum never passes 0xFF.
                // For example, StartQ 5 and MaxQ 10 give 0x05 + 0xA0 = 0xA5. A control value
                // outside 0 to 255 makes the inner Convert.ToByte throw, and the catch reports it
                // before anything is sent.
                byte startMaxQ = Convert.ToByte((Convert.ToByte(nuStartQ.Value) & 0x0f) + ((Convert.ToByte(nuMaxQ.Value) & 0x0f) << 4));
                // MinQ goes in the low nibble and Tmult in the high nibble, in the same way; MinQ
                // 2 and Tmult 4 give 0x42.
                byte minQTmult = Convert.ToByte((Convert.ToByte(nuMinQ.Value) & 0x0f) + ((Convert.ToByte(nuTmult.Value) & 0x0f) << 4));

                // The argument order is query, algorithm select, the two packed bytes, query count
                // and ABTum. A combo with no selection throws here, as in ButSetLinkProfile_Click.
                // The reply is handled by ProcessSetRfAlgorithm.
                MyReader.SetRFAlgorithm(m_curDevicesActivityParameter.btReaderAddr,
                    (Convert.ToByte(cbQuery.SelectedIndex)),
                    (Convert.ToByte(cbAlgorithmSelect.SelectedIndex)),
                    (startMaxQ),
                    (minQTmult),
                    (Convert.ToByte(nuQueryCount.Value)),
                    (Convert.ToByte(cbABTum.SelectedIndex))
                    );
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        //处理设置射频算法
        private void ProcessSetRfAlgorithm(PridaBex.MessageTran msgTran)
        {
            string strErrorCode = string.Empty;

            // Uses the same reply rule as the other set commands: only one 0x00 byte counts as
            // success.
            if (msgTran.AryData.Length == 1)
            {
                if (msgTran.AryData[0] == 0x00)
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "设置射频算法->成功", (int)enumLogStyle.Info);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "設置射頻算法->成功", (int)enumLogStyle.Info);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Set Rf Algorithm -> Success", (int)enumLogStyle.Info);
                    }
                    return;
                }
            }
            if (m_FontIdx == 0)
            {
                strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                WriteLog(lrtxtLog, "设置射频算法->失败,失败原因: " + strErrorCode, (int)enumLogStyle.Error);
            }
            else if (m_FontIdx == 1)
            {
                strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                WriteLog(lrtxtLog, "設置射頻算法->失敗\u200B\u200B,失敗原因: " + strErrorCode, (int)enumLogStyle.Error);
            }
            else
            {
                strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                WriteLog(lrtxtLog, "Set Rf Algorithm-> failed, failure reason: " + strErrorCode, (int)enumLogStyle.Error);
            }
        }
        #endregion
        #region                                     NetDevice UDP
      

        //UDP修改IP切换DHCP模式，IP模式框信息切换
        private void cbNetXyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 shows the client panel. Every other index shows the server panel and first
            // fills txtDns with this computer's first IPv4 address (AddressFamily InterNetwork),
            // found through a DNS lookup of the local host name.
            if (cbNetXyType.SelectedIndex == 0)
            {
                //Client
                plClient_A03.Visible = true;
                plServer_A02.Visible = false;
            }
            else
            {
                //Server
                txtDns.Text = Dns.GetHostEntry(Dns.GetHostName()).AddressList.FirstOrDefault(a => a.AddressFamily.ToString().Equals("InterNetwork")).ToString();

                plClient_A03.Visible = false;
                plServer_A02.Visible = true;
            }
        }

        //设备上线显示

        private void ReceiveClientIpPortState(byte ClientIpPortState, string ip_port)
        {
            //设备上线
            if (ClientIpPortState == 1)
            {
                // State 1 adds a row with ip_port in column 1, the current time in column 3, '0'
                // in column 4 and '---' in column 5. The item is built on the calling thread, and
                // only the Add runs through Invoke on the form's thread, which waits for it.
                ListViewItem li = new ListViewItem();
                li.SubItems.Clear();
                li.ImageIndex = 0;
                li.SubItems[0].Text = "";
                li.SubItems.Add(ip_port);
                li.SubItems.Add("");
                li.SubItems.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                li.SubItems.Add("0");
                li.SubItems.Add("---");
                li.BackColor = Color.White;

                this.Invoke(new EventHandler(delegate
                {
                    listView_DeviceInfo.Items.Add(li);
                }));

                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, ip_port + " 登录", (int)enumLogStyle.Error);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, ip_port + " 登錄", (int)enumLogStyle.Error);
                }
                else
                {
                    WriteLog(lrtxtLog, ip_port + " log in", (int)enumLogStyle.Error);
                }
            }

            // State 0 removes the matching row. The search runs from the last row backward and
            // stops at the first match, so if the same ip_port was added twice only the newest row
            // is removed. Any state other than 0 or 1 does nothing, and the offline message is
            // logged even when no row matched.
            if (ClientIpPortState == 0)
            {
                this.Invoke(new EventHandler(delegate
                {
                    int lastIndex = listView_DeviceInfo.Items.Count - 1;
                    int ii;
                    for (ii = lastIndex; ii >= 0; ii--)
                    {
                        if (listView_DeviceInfo.Items[ii].SubItems[1].Text == ip_port)
                        {
                            listView_DeviceInfo.Items[ii].Remove();
                            break;
                        }
                    }
                }));

                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, ip_port + " 下线", (int)enumLogStyle.Error);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, ip_port + " 下線", (int)enumLogStyle.Error);
                }
                else
                {
                    WriteLog(lrtxtLog, ip_port + " Offline", (int)enumLogStyle.Error);
                }
            }
        }

        //查询设备是否在线
        private void CheckDeviceOnline_CheckedChanged(object sender, EventArgs e)
        {
            // The timeout box is shown only while the online check is ticked; its value is not
            // changed here.
            nuCheckDeviceOnlineTimeout.Visible = ckDeviceOnlineCheck.Checked;
        }

        #endregion

    }
}
#endregion
