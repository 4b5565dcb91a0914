/*
 * Handles the tag read, write and lock panel of the reader form. It also has shortcuts that copy
 * one antenna's setting, or one group checkbox's state, across a block of 16 antennas. Each button
 * handler checks the bank combo, start address, antenna and hex password boxes in turn, then sends
 * one command through MyReader. On the first bad field it shows a message in the language chosen
 * by m_FontIdx (0 simplified Chinese, 1 traditional Chinese, anything else English) and returns.
 * Reply frames are decoded by ProcessReadTag and ProcessWriteTag according to the length of
 * AryData, and a decoded read reply becomes a row in dataGridViewRW. Handlers and decoders share
 * form state: strTagOperation labels write-reply logs, and txtWordCnt is read again when a read
 * reply arrives, so it should still hold the value used for the request.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;

using PridaBex;

namespace UHFDemo
{
    public partial class HRUHFDemo : Form
    {
        #region 天线参数同步

        /// <summary>
        /// Double-clicking antenna 33's work-time box copies its value into the boxes for antennas
        /// 34 to 48, one box at a time in ascending order, so the whole block of 16 ends up with
        /// the same work time.
        /// </summary>
        private void nudAntWorkTimer33_DoubleClick(object sender, EventArgs e)
        {
            nudAntWorkTimer33.Value = nudAntWorkTimer33.Value;
            nudAntWorkTimer34.Value = nudAntWorkTimer33.Value;
            nudAntWorkTimer35.Value = nudAntWorkTimer33.Value;
            nudAntWorkTimer36.Value = nudAntWorkTimer33.Value;
            nudAntWorkTimer37.Value = nudAntWorkTimer33.Value;
            nudAntWorkTimer38.Value = nudAntWorkTimer33.Value;
            nudAntWorkTimer39.Value = nudAntWorkTimer33.Value;
            nudAntWorkTimer40.Value = nudAntWorkTimer33.Value;
            nudAntWorkTimer41.Value = nudAntWorkTimer33.Value;
            nudAntWorkTimer42.Value = nudAntWorkTimer33.Value;
            nudAntWorkTimer43.Value = nudAntWorkTimer33.Value;
            nudAntWorkTimer44.Value = nudAntWorkTimer33.Value;
            nudAntWorkTimer45.Value = nudAntWorkTimer33.Value;
            nudAntWorkTimer46.Value = nudAntWorkTimer33.Value;
            nudAntWorkTimer47.Value = nudAntWorkTimer33.Value;
            nudAntWorkTimer48.Value = nudAntWorkTimer33.Value;
        }
        /// <summary>
        /// Same copy for transmit power: antenna 49's value is written into the boxes for antennas
        /// 50 to 64. In this file only this power block and the work-time blocks 33–48 and 49–64
        /// have such copy handlers.
        /// </summary>
        private void nudAntPower49_DoubleClick(object sender, EventArgs e)
        {
            nudAntPower49.Value = nudAntPower49.Value;
            nudAntPower50.Value = nudAntPower49.Value;
            nudAntPower51.Value = nudAntPower49.Value;
            nudAntPower52.Value = nudAntPower49.Value;
            nudAntPower53.Value = nudAntPower49.Value;
            nudAntPower54.Value = nudAntPower49.Value;
            nudAntPower55.Value = nudAntPower49.Value;
            nudAntPower56.Value = nudAntPower49.Value;
            nudAntPower57.Value = nudAntPower49.Value;
            nudAntPower58.Value = nudAntPower49.Value;
            nudAntPower59.Value = nudAntPower49.Value;
            nudAntPower60.Value = nudAntPower49.Value;
            nudAntPower61.Value = nudAntPower49.Value;
            nudAntPower62.Value = nudAntPower49.Value;
            nudAntPower63.Value = nudAntPower49.Value;
            nudAntPower64.Value = nudAntPower49.Value;
        }
        /// <summary>
        /// Copies antenna 49's work time into the boxes for antennas 50 to 64, the same pattern as
        /// the 33–48 handler above.
        /// </summary>
        private void nudAntWorkTimer49_DoubleClick(object sender, EventArgs e)
        {
            nudAntWorkTimer49.Value = nudAntWorkTimer49.Value;
            nudAntWorkTimer50.Value = nudAntWorkTimer49.Value;
            nudAntWorkTimer51.Value = nudAntWorkTimer49.Value;
            nudAntWorkTimer52.Value = nudAntWorkTimer49.Value;
            nudAntWorkTimer53.Value = nudAntWorkTimer49.Value;
            nudAntWorkTimer54.Value = nudAntWorkTimer49.Value;
            nudAntWorkTimer55.Value = nudAntWorkTimer49.Value;
            nudAntWorkTimer56.Value = nudAntWorkTimer49.Value;
            nudAntWorkTimer57.Value = nudAntWorkTimer49.Value;
            nudAntWorkTimer58.Value = nudAntWorkTimer49.Value;
            nudAntWorkTimer59.Value = nudAntWorkTimer49.Value;
            nudAntWorkTimer60.Value = nudAntWorkTimer49.Value;
            nudAntWorkTimer61.Value = nudAntWorkTimer49.Value;
            nudAntWorkTimer62.Value = nudAntWorkTimer49.Value;
            nudAntWorkTimer63.Value = nudAntWorkTimer49.Value;
            nudAntWorkTimer64.Value = nudAntWorkTimer49.Value;
        }

        #endregion
        #region 0116

        //第1~16根天线
        //<第1~16根天线全选>
        private void check0116All_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the group checkbox onto antennas 1 to 16. Checking it checks all sixteen and
            // unchecking clears all sixteen, whatever their individual states were. Each
            // assignment can raise that box's own CheckedChanged event when its state flips.
            cbRealWorkant01.Checked = check0116All.Checked;
            cbRealWorkant02.Checked = check0116All.Checked;
            cbRealWorkant03.Checked = check0116All.Checked;
            cbRealWorkant04.Checked = check0116All.Checked;
            cbRealWorkant05.Checked = check0116All.Checked;
            cbRealWorkant06.Checked = check0116All.Checked;
            cbRealWorkant07.Checked = check0116All.Checked;
            cbRealWorkant08.Checked = check0116All.Checked;
            cbRealWorkant09.Checked = check0116All.Checked;
            cbRealWorkant10.Checked = check0116All.Checked;
            cbRealWorkant11.Checked = check0116All.Checked;
            cbRealWorkant12.Checked = check0116All.Checked;
            cbRealWorkant13.Checked = check0116All.Checked;
            cbRealWorkant14.Checked = check0116All.Checked;
            cbRealWorkant15.Checked = check0116All.Checked;
            cbRealWorkant16.Checked = check0116All.Checked;
        }

        #endregion
        #region 1732

        //第17~32根天线
        //<第17~32根天线全选>
        private void check1732All_CheckedChanged(object sender, EventArgs e)
        {
            // Same mirroring for antennas 17 to 32, driven by check1732All.
            cbRealWorkant17.Checked = check1732All.Checked;
            cbRealWorkant18.Checked = check1732All.Checked;
            cbRealWorkant19.Checked = check1732All.Checked;
            cbRealWorkant20.Checked = check1732All.Checked;
            cbRealWorkant21.Checked = check1732All.Checked;
            cbRealWorkant22.Checked = check1732All.Checked;
            cbRealWorkant23.Checked = check1732All.Checked;
            cbRealWorkant24.Checked = check1732All.Checked;
            cbRealWorkant25.Checked = check1732All.Checked;
            cbRealWorkant26.Checked = check1732All.Checked;
            cbRealWorkant27.Checked = check1732All.Checked;
            cbRealWorkant28.Checked = check1732All.Checked;
            cbRealWorkant29.Checked = check1732All.Checked;
            cbRealWorkant30.Checked = check1732All.Checked;
            cbRealWorkant31.Checked = check1732All.Checked;
            cbRealWorkant32.Checked = check1732All.Checked;
        }

        #endregion
        #region 3348

        //第33~48根天线
        //<第33~48根天线全选>
        private void check3348All_CheckedChanged(object sender, EventArgs e)
        {
            // Same mirroring for antennas 33 to 48, driven by check3348All.
            cbRealWorkant33.Checked = check3348All.Checked;
            cbRealWorkant34.Checked = check3348All.Checked;
            cbRealWorkant35.Checked = check3348All.Checked;
            cbRealWorkant36.Checked = check3348All.Checked;
            cbRealWorkant37.Checked = check3348All.Checked;
            cbRealWorkant38.Checked = check3348All.Checked;
            cbRealWorkant39.Checked = check3348All.Checked;
            cbRealWorkant40.Checked = check3348All.Checked;
            cbRealWorkant41.Checked = check3348All.Checked;
            cbRealWorkant42.Checked = check3348All.Checked;
            cbRealWorkant43.Checked = check3348All.Checked;
            cbRealWorkant44.Checked = check3348All.Checked;
            cbRealWorkant45.Checked = check3348All.Checked;
            cbRealWorkant46.Checked = check3348All.Checked;
            cbRealWorkant47.Checked = check3348All.Checked;
            cbRealWorkant48.Checked = check3348All.Checked;
        }

        #endregion
        #region 4964

        //第49~64根天线
        //<第49~64根天线全选>
        private void check4964All_CheckedChanged(object sender, EventArgs e)
        {
            // Same mirroring for antennas 49 to 64, driven by check4964All.
            cbRealWorkant49.Checked = check4964All.Checked;
            cbRealWorkant50.Checked = check4964All.Checked;
            cbRealWorkant51.Checked = check4964All.Checked;
            cbRealWorkant52.Checked = check4964All.Checked;
            cbRealWorkant53.Checked = check4964All.Checked;
            cbRealWorkant54.Checked = check4964All.Checked;
            cbRealWorkant55.Checked = check4964All.Checked;
            cbRealWorkant56.Checked = check4964All.Checked;
            cbRealWorkant57.Checked = check4964All.Checked;
            cbRealWorkant58.Checked = check4964All.Checked;
            cbRealWorkant59.Checked = check4964All.Checked;
            cbRealWorkant60.Checked = check4964All.Checked;
            cbRealWorkant61.Checked = check4964All.Checked;
            cbRealWorkant62.Checked = check4964All.Checked;
            cbRealWorkant63.Checked = check4964All.Checked;
            cbRealWorkant64.Checked = check4964All.Checked;
        }

        #endregion

        #region 读标签命令
        /// <summary>
        /// 读标签内存中的用户区数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReadTag_Click(object sender, EventArgs e)
        {
            // The value box is cleared before any validation, so it stays empty even when a check
            // below aborts the read.
            txtVauleRx.Text = "";
            try
            {
                // All four parameters start at zero. Each check below either fills one in, or
                // shows a message and returns without sending anything.
                byte btMemBank = 0, btWordAdd = 0, btWordCnt = 0, btAntNo = 0;
                // The combo index is used as the bank code itself: 0 password, 1 EPC, 2 TID, 3
                // USER. Index -1 (nothing selected) and any index above 3 fall through to the
                // final else and stop the read.
                if (cbAccessBank.SelectedIndex == 0)
                {
                    btMemBank = 0x00;
                    if (m_FontIdx == 0)
                    {
                        // strTagOperation holds the label used in the reply log. For writes,
                        // ProcessWriteTag prefixes it to every log line, so it reflects whichever
                        // button was pressed last.
                        strTagOperation = "读密码区数据";
                    }
                    else if (m_FontIdx == 1)
                    {
                        strTagOperation = "讀密碼區數據";
                    }
                    else
                    {
                        strTagOperation = "Read password area data";
                    }
                }
                else if (cbAccessBank.SelectedIndex == 1)
                {
                    btMemBank = 0x01;
                    if (m_FontIdx == 0)
                    {
                        strTagOperation = "读EPC区数据";
                    }
                    else if (m_FontIdx == 1)
                    {
                        strTagOperation = "讀EPC區數據";
                    }
                    else
                    {
                        strTagOperation = "Read EPC area data";
                    }
                }
                else if (cbAccessBank.SelectedIndex == 2)
                {
                    btMemBank = 0x02;
                    if (m_FontIdx == 0)
                    {
                        strTagOperation = "读TID区数据";
                    }
                    else if (m_FontIdx == 1)
                    {
                        strTagOperation = "讀TID區數據";
                    }
                    else
                    {
                        strTagOperation = "Read TID area data";
                    }
                }
                else if (cbAccessBank.SelectedIndex == 3)
                {
                    btMemBank = 0x03;
                    if (m_FontIdx == 0)
                    {
                        strTagOperation = "读USER区数据";
                    }
                    else if (m_FontIdx == 1)
                    {
                        strTagOperation = "讀USER區數據";
                    }
                    else
                    {
                        strTagOperation = "Read USER area data";
                    }
                }
                else
                {
                    // No usable bank: nothing is sent, and strTagOperation keeps whatever label an
                    // earlier button press left in it.
                    if (m_FontIdx == 0)
                    {
                        MessageBox.Show("请选择要读的标签内存区域");
                    }
                    else if (m_FontIdx == 1)
                    {
                        MessageBox.Show("請選擇要讀的標籤內存區域");
                    }
                    else
                    {
                        MessageBox.Show("Please select the label memory area to be read");
                    }
                    return;
                }

                // Only emptiness is checked before parsing. The text is read as a decimal byte, so
                // "8" gives word address 8. Letters, negatives or values above 255 make
                // Convert.ToByte throw, and the catch at the end of this handler shows the
                // exception message.
                if (txtWordAdd.Text.Length != 0)
                {
                    btWordAdd = Convert.ToByte(txtWordAdd.Text);
                }
                else
                {
                    if (m_FontIdx == 0)
                    {
                        MessageBox.Show("请选择要读的标签的起始地址");
                    }
                    else if (m_FontIdx == 1)
                    {
                        MessageBox.Show("請選擇要讀的標籤的起始地址");
                    }
                    else
                    {
                        MessageBox.Show("Please select the starting address of the label to be read");
                    }
                    return;
                }

                // Word count, parsed the same way. When the reply arrives, ProcessReadTag reads
                // txtWordCnt.Value, not this byte, to decide how many bytes of the reply are data.
                if (txtWordCnt.Text.Length != 0)
                {
                    btWordCnt = Convert.ToByte(txtWordCnt.Text);
                }
                else
                {
                    if (m_FontIdx == 0)
                    {
                        MessageBox.Show("请选择读标签长度");
                    }
                    else if (m_FontIdx == 1)
                    {
                        MessageBox.Show("請選擇讀標籤長度");
                    }
                    else
                    {
                        MessageBox.Show("Please select the length of the label");
                    }
                    return;
                }

                // The antenna box counts from 1 while the command takes a 0-based number: a value
                // of 1 is sent as 0, and 4 as 3. A value of 0 would give -1, which Convert.ToByte
                // rejects with an OverflowException that is also caught below.
                if (txtAntNo.Text.Length != 0)
                {
                    btAntNo = Convert.ToByte(txtAntNo.Value - 1);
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

                // The password text is upper-cased before it is split, so lower- and upper-case
                // input are treated alike. A null result means the helper rejected the text, and
                // nothing is sent.
                string[] strPwdDataArray = CMDMethod.StringToStringArray(htxtReadAndWritePwd.Text.ToUpper(), 2);
                if (strPwdDataArray == null)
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
                // Fewer than four entries are refused, because four bytes are needed for the
                // access password below.
                if (strPwdDataArray.GetLength(0) < 4)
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
                // Asks the helper for 4 bytes, the password length used by the read, both write
                // handlers and the lock handler in this file.
                byte[] btAryAccessPassword = CMDMethod.StringArrayToByteArray(strPwdDataArray, 4);

                // Sends the read and returns without waiting for a reply. The reader address comes
                // from m_curDevicesActivityParameter; bank, start word, word count and the 0-based
                // antenna are the values validated above.
                MyReader.ReadTagData(m_curDevicesActivityParameter.btReaderAddr,
                                               btAryAccessPassword,
                                               btMemBank,
                                               btWordAdd,
                                               btWordCnt,
                                               btAntNo);
            }
            catch (Exception ex)
            {
                // Any exception from parsing or from the reader call is shown only as a message
                // box; nothing is written to lrtxtLog.
                MessageBox.Show(ex.Message);
            }
        }

        //读标签命令返回消息处理
        private void ProcessReadTag(PridaBex.MessageTran msgTran)
        {
            // The reply kind is chosen only by the length of AryData: 1 byte is an error code, 3
            // bytes an end marker or count, more than 3 a tag record. Lengths 0 and 2 match no
            // branch and produce no log line. Unlike ProcessWriteTag, the log text here is fixed
            // and does not use strTagOperation.
            string strErrorCode = string.Empty;
            if (msgTran.AryData.Length == 1)
            {
                // The single byte is turned into text by the formatter for the interface language.
                // It is logged with level 1, the level this file uses for failures; successes use
                // 0.
                if (m_FontIdx == 0)
                {
                    strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                    WriteLog(lrtxtLog, "读数据->失败,失败原因: " + strErrorCode, 1);
                }
                else if (m_FontIdx == 1)
                {
                    strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                    WriteLog(lrtxtLog, "讀數據->失敗,失敗原因: " + strErrorCode, 1);
                }
                else
                {
                    strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                    WriteLog(lrtxtLog, "Read data -> failure, failure reason: " + strErrorCode, 1);
                }
            }
            else if (msgTran.AryData.Length == 3)
            {
                // Both leading bytes equal to 0xFF mark the end of the current operation. The
                // third byte is not examined in either branch.
                if (msgTran.AryData[0] == 0xFF && msgTran.AryData[1] == 0xFF)
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "读数据:当前操作结束", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "讀數據:當前操作結束", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Read data: end of current operation", 0);
                    }
                }
                else
                {
                    // Otherwise the first two bytes are a little-endian success count: bytes 0x05
                    // and 0x01 give 5 + 1 × 256 = 261.
                    int icount = Convert.ToInt32((msgTran.AryData[0] + (msgTran.AryData[1] * 256)));
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "读数据:成功数 " + icount.ToString() + " 次", 0);

                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "讀數據:成功數 " + icount.ToString() + " 次", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Read data: number of successes " + icount.ToString() + " bout", 0);
                    }
                }
            }
            else if (msgTran.AryData.Length > 3)
            {
                // A longer reply carries one tag. Its fields are gathered into TagDataOperateInfo,
                // which is given a reference to this form through its form field.
                TagDataOperate TagDataOperateInfo = new TagDataOperate();
                TagDataOperateInfo.form = this;

                int nEpcLength;//长度=PC(2)+EPC(X)+天线号(1)+数据(M)
                // AryData[0] minus 4 is taken as the EPC length. With AryData[0] = 16, nEpcLength
                // is 12: byte 1 is the RSSI, bytes 2–3 the PC, bytes 4–15 the EPC, byte 16 the
                // antenna, and the data begins at byte 17, which is nEpcLength + 5.
                nEpcLength = msgTran.AryData[0] - 4;
                TagDataOperateInfo.strPC = CMDMethod.ByteArrayToString(msgTran.AryData, 2, 2);
                // After the EPC, the data is taken as txtWordCnt.Value words of two bytes each, so
                // 4 words give 8 bytes. It is stored once as hex text in strReadData and once
                // decoded with Encoding.Default in strReadAscii. GetString throws if that range
                // runs past the end of AryData, and this method has no catch of its own.
                TagDataOperateInfo.strEPC = CMDMethod.ByteArrayToString(msgTran.AryData, 4, nEpcLength);

                //截取Data长度
                strReadData = CMDMethod.ByteArrayToString(msgTran.AryData, nEpcLength + 5, (int)txtWordCnt.Value * 2);
                //截取Ascii码长度
                strReadAscii = Encoding.Default.GetString(msgTran.AryData, nEpcLength + 5, (int)txtWordCnt.Value * 2);

                // The RSSI byte is decoded as a small float: the low 3 bits are a mantissa m and
                // the high 5 bits an exponent x, giving dBm = -(110 - 20·log10(2^x · (1 + m/8))).
                // Byte 0x00 gives exactly -110. Byte 0x5A has m = 2 and x = 11, so 2048 × 1.25 =
                // 2560; log10 of that is about 3.408, and the result is about -41.8.
                double RSSIDbm = 0;

                int iPoint;
                int nRssiByte, e;
                nRssiByte = msgTran.AryData[1];
                iPoint = nRssiByte & 0x07;
                // Masking with 0xF8 keeps the exponent bits in place in the top five bits; the
                // shift by 3 in the formula below brings them down to the range 0–31.
                e = nRssiByte & 0xF8;
                // iPoint / 8.0 uses floating-point division, so a mantissa of 2 adds 0.25 to the
                // factor instead of being truncated to 0.
                RSSIDbm = -(110 - 20 * Math.Log10(Math.Pow(2, e >> 3) * (1 + (iPoint / 8.0))));

                // Rounded to whole dBm, so -63.6 shows as "-64" and -110 as "-110".
                TagDataOperateInfo.strRSSI = Convert.ToInt32(RSSIDbm) + "dBm";
                // The antenna byte is 0-based, like the number the button handlers send, so 1 is
                // added for display: byte 0 shows as antenna "1".
                TagDataOperateInfo.strAntId = (msgTran.AryData[nEpcLength + 4] + 1).ToString();
                // Invoke runs AddRow on the thread that owns the grid and waits for it to
                // finish, so the row is added before the success log line is written.
                ListReadEpcCrossThreadOperateControl listTagDataCrossThreadOperate = new ListReadEpcCrossThreadOperateControl(TagDataOperateInfo.AddRow);
                dataGridViewRW.Invoke(listTagDataCrossThreadOperate);
                //显示log
                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "读数据->成功", 0);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "讀數據->成功", 0);
                }
                else
                {
                    WriteLog(lrtxtLog, "Read data -> success", 0);
                }
            }
        }
        #endregion

        #region 写标签EPC号
        /// <summary>
        /// 根据一个标签的EPC号，改写其内存区
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnWriteTag_Click(object sender, EventArgs e)
        {
            // Validates the same bank, start address, antenna and password fields as
            // btnReadTag_Click, in the same order. There is no word-count field: the count is
            // derived from the hex data in htxtWriteData. txtVauleRx is not cleared here.
            try
            {
                Byte btMemBank = 0, btWordAdd = 0, btWordCnt = 0, btAntNo = 0;
                // Same index-to-bank mapping as for reads, with write labels stored in
                // strTagOperation.
                if (cbAccessBank.SelectedIndex == 0)
                {
                    btMemBank = 0x00;    // 密码存储器区写
                    if (m_FontIdx == 0)
                    {
                        strTagOperation = "写密码区数据";
                    }
                    else if (m_FontIdx == 1)
                    {
                        strTagOperation = "寫密碼區數據";
                    }
                    else
                    {
                        strTagOperation = "Write password area data";
                    }
                }
                else if (cbAccessBank.SelectedIndex == 1)
                {
                    btMemBank = 0x01;    // 写EPC内存区
                    if (m_FontIdx == 0)
                    {
                        strTagOperation = "写EPC区数据";
                    }
                    else if (m_FontIdx == 1)
                    {
                        strTagOperation = "寫EPC區數據";
                    }
                    else
                    {
                        strTagOperation = "Write EPC area data";
                    }
                }
                else if (cbAccessBank.SelectedIndex == 2)
                {
                    btMemBank = 0x02;    // TID内存区
                    if (m_FontIdx == 0)
                    {
                        strTagOperation = "写TID区数据";
                    }
                    else if (m_FontIdx == 1)
                    {
                        strTagOperation = "寫TID區數據";
                    }
                    else
                    {
                        strTagOperation = "Write TID area data";
                    }
                }
                else if (cbAccessBank.SelectedIndex == 3)
                {
                    btMemBank = 0x03;    // USER内存区
                    if (m_FontIdx == 0)
                    {
                        strTagOperation = "写USER区数据";
                    }
                    else if (m_FontIdx == 1)
                    {
                        strTagOperation = "寫USER區數據";
                    }
                    else
                    {
                        strTagOperation = "Write USER area data";
                    }
                }
                else
                {
                    // No bank selected: nothing is sent, and strTagOperation keeps the label from
                    // the previous button press.
                    if (m_FontIdx == 0)
                    {
                        MessageBox.Show("请选择要写的标签内存区域");
                    }
                    else if (m_FontIdx == 1)
                    {
                        MessageBox.Show("請選擇要寫的標籤內存區域");
                    }
                    else
                    {
                        MessageBox.Show("Please select the label memory area to be Write");
                    }
                    return;
                }

                // Start word, parsed as a decimal byte. Bad or out-of-range text throws and is
                // reported by the catch at the end.
                if (txtWordAdd.Text.Length != 0)
                {
                    btWordAdd = Convert.ToByte(txtWordAdd.Text);
                }
                else
                {
                    if (m_FontIdx == 0)
                    {
                        MessageBox.Show("请选择要写的标签的起始地址");
                    }
                    else if (m_FontIdx == 1)
                    {
                        MessageBox.Show("請選擇要寫的標籤的起始地址");
                    }
                    else
                    {
                        MessageBox.Show("Please select the starting address of the label to be Write");
                    }
                    return;
                }

                // Converted from the 1-based box value to the 0-based antenna number, as in the
                // read handler.
                if (txtAntNo.Text.Length != 0)
                {
                    btAntNo = Convert.ToByte(txtAntNo.Value - 1);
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

                // Access password: rejected when the helper returns null or gives fewer than four
                // entries, then converted as exactly 4 bytes.
                string[] strPwdDataArray = CMDMethod.StringToStringArray(htxtReadAndWritePwd.Text.ToUpper(), 2);
                if (strPwdDataArray == null)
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
                if (strPwdDataArray.GetLength(0) < 4)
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
                byte[] btAryAccessPassword = CMDMethod.StringArrayToByteArray(strPwdDataArray, 4);

                //写入数据
                strPwdDataArray = CMDMethod.StringToStringArray(htxtWriteData.Text.ToUpper(), 2);
                // strPwdDataArray now holds the write-data entries instead of the password
                // entries. Unlike the password, the data has no minimum length check.
                if (strPwdDataArray == null)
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
                // Every entry is converted, so the byte array is as long as the data typed in.
                byte[] btAryWriteData = CMDMethod.StringArrayToByteArray(strPwdDataArray, strPwdDataArray.Length);
                // The word count is the entry count divided by two, rounded up: 4 entries give 2
                // words, 5 entries give 2 + 1 = 3. With an odd count, btAryWriteData fills only
                // half of the last word. More than 510 entries push the count past 255, and
                // Convert.ToByte throws.
                btWordCnt = Convert.ToByte((strPwdDataArray.Length / 2) + strPwdDataArray.Length % 2);

                // The result comes back through ProcessWriteTag, which labels its log lines with
                // the strTagOperation set above.
                MyReader.WriteTagData(m_curDevicesActivityParameter.btReaderAddr,
                            btAryAccessPassword,
                            btMemBank,
                            btWordAdd,
                            btWordCnt,
                            btAntNo,
                            btAryWriteData);
            }
            catch (Exception ex)
            {
                // Parse failures and reader errors are shown only in a message box.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 使用另一个数据输入框改写标签内存区
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKWriteTag_Click(object sender, EventArgs e)
        {
            // Same steps in the same order as btnWriteTag_Click; the only difference is that the
            // data comes from htxtKWriteData. A change to the validation or word-count logic in
            // one handler needs the same change in the other to keep them alike.
            try
            {
                Byte btMemBank = 0, btWordAdd = 0, btWordCnt = 0, btAntNo = 0;
                // The bank index maps straight to the bank code 0 to 3, and the matching write
                // label goes into strTagOperation.
                if (cbAccessBank.SelectedIndex == 0)
                {
                    btMemBank = 0x00;    // 密码存储器区写
                    if (m_FontIdx == 0)
                    {
                        strTagOperation = "写密码区数据";
                    }
                    else if (m_FontIdx == 1)
                    {
                        strTagOperation = "寫密碼區數據";
                    }
                    else
                    {
                        strTagOperation = "Write password area data";
                    }
                }
                else if (cbAccessBank.SelectedIndex == 1)
                {
                    btMemBank = 0x01;    // 写EPC内存区
                    if (m_FontIdx == 0)
                    {
                        strTagOperation = "写EPC区数据";
                    }
                    else if (m_FontIdx == 1)
                    {
                        strTagOperation = "寫EPC區數據";
                    }
                    else
                    {
                        strTagOperation = "Write EPC area data";
                    }
                }
                else if (cbAccessBank.SelectedIndex == 2)
                {
                    btMemBank = 0x02;    // TID内存区
                    if (m_FontIdx == 0)
                    {
                        strTagOperation = "写TID区数据";
                    }
                    else if (m_FontIdx == 1)
                    {
                        strTagOperation = "寫TID區數據";
                    }
                    else
                    {
                        strTagOperation = "Write TID area data";
                    }
                }
                else if (cbAccessBank.SelectedIndex == 3)
                {
                    btMemBank = 0x03;    // USER内存区
                    if (m_FontIdx == 0)
                    {
                        strTagOperation = "写USER区数据";
                    }
                    else if (m_FontIdx == 1)
                    {
                        strTagOperation = "寫USER區數據";
                    }
                    else
                    {
                        strTagOperation = "Write USER area data";
                    }
                }
                else
                {
                    if (m_FontIdx == 0)
                    {
                        MessageBox.Show("请选择要写的标签内存区域");
                    }
                    else if (m_FontIdx == 1)
                    {
                        MessageBox.Show("請選擇要寫的標籤內存區域");
                    }
                    else
                    {
                        MessageBox.Show("Please select the label memory area to be Write");
                    }
                    return;
                }

                // Start word as a decimal byte; anything Convert.ToByte rejects ends in the catch
                // below.
                if (txtWordAdd.Text.Length != 0)
                {
                    btWordAdd = Convert.ToByte(txtWordAdd.Text);
                }
                else
                {
                    if (m_FontIdx == 0)
                    {
                        MessageBox.Show("请选择要写的标签的起始地址");
                    }
                    else if (m_FontIdx == 1)
                    {
                        MessageBox.Show("請選擇要寫的標籤的起始地址");
                    }
                    else
                    {
                        MessageBox.Show("Please select the starting address of the label to be Write");
                    }
                    return;
                }

                // The 1-based antenna box value becomes a 0-based antenna number; a box value of 0
                // throws.
                if (txtAntNo.Text.Length != 0)
                {
                    btAntNo = Convert.ToByte(txtAntNo.Value - 1);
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

                // The password box is shared with the read and the other write handler, so all
                // three send the same access password.
                string[] strPwdDataArray = CMDMethod.StringToStringArray(htxtReadAndWritePwd.Text.ToUpper(), 2);
                if (strPwdDataArray == null)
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
                if (strPwdDataArray.GetLength(0) < 4)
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
                byte[] btAryAccessPassword = CMDMethod.StringArrayToByteArray(strPwdDataArray, 4);

                //写入数据
                strPwdDataArray = CMDMethod.StringToStringArray(htxtKWriteData.Text.ToUpper(), 2);
                // Data from the second data box replaces the password entries in strPwdDataArray.
                if (strPwdDataArray == null)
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
                byte[] btAryWriteData = CMDMethod.StringArrayToByteArray(strPwdDataArray, strPwdDataArray.Length);
                // Rounded-up word count: 6 entries give 3 words and 7 give 4.
                btWordCnt = Convert.ToByte((strPwdDataArray.Length / 2) + strPwdDataArray.Length % 2);

                // The reply is not awaited here. ProcessWriteTag logs it using the strTagOperation
                // label set at the top of this handler.
                MyReader.WriteTagData(m_curDevicesActivityParameter.btReaderAddr,
                            btAryAccessPassword,
                            btMemBank,
                            btWordAdd,
                            btWordCnt,
                            btAntNo,
                            btAryWriteData);
            }
            catch (Exception ex)
            {
                // As in the other handlers, exceptions become a message box and nothing is logged.
                MessageBox.Show(ex.Message);
            }
        }

        //写标签命令返回消息处理
        private void ProcessWriteTag(PridaBex.MessageTran msgTran)
        {
            // The reply kind is again chosen by the length of AryData; lengths other than 1 and 3
            // are ignored with no log line. Every message starts with strTagOperation, so it names
            // the last read or write button press that had a bank selected, not necessarily the
            // command this reply belongs to.
            string strErrorCode = string.Empty;
            // 返回码 0：写成功  其他值：写失败
            if (msgTran.AryData.Length == 1)
            {
                // 0x00 is success. Both Chinese branches append the same text, because the word
                // for success is written the same way in both scripts.
                if (msgTran.AryData[0] == 0x00)
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, strTagOperation + "->成功!", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, strTagOperation + "->成功!", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, strTagOperation + "->Success!", 0);
                    }
                }
                else
                {
                    // Any other single byte is an error code. It is formatted in the interface
                    // language and logged at level 1.
                    if (m_FontIdx == 0)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                        WriteLog(lrtxtLog, strTagOperation + "->失败,失败原因: " + strErrorCode, 1);
                    }
                    else if (m_FontIdx == 1)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                        WriteLog(lrtxtLog, strTagOperation + "->失敗,失敗原因: " + strErrorCode, 1);
                    }
                    else
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                        WriteLog(lrtxtLog, strTagOperation + "-> failure, failure reason: " + strErrorCode, 1);
                    }
                }
            }
            else if (msgTran.AryData.Length == 3)
            {
                // The count is read as little-endian from the first two bytes before the end
                // check. For the 0xFF 0xFF end marker it would be 65535, but that branch does not
                // use it.
                int icount = Convert.ToInt32((msgTran.AryData[0] + (msgTran.AryData[1] * 256)));
                if (msgTran.AryData[0] == 0xFF && msgTran.AryData[1] == 0xFF)
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, strTagOperation + "->当前操作结束!", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, strTagOperation + "->當前操作結束!", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, strTagOperation + "->End of current operation!", 0);
                    }
                }
                else
                {
                    // Recomputed with the same formula, so it holds the same value as above.
                    icount = Convert.ToInt32((msgTran.AryData[0] + (msgTran.AryData[1] * 256)));

                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, strTagOperation + "->成功数 " + icount.ToString(), 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, strTagOperation + "->成功數 " + icount.ToString(), 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, strTagOperation + "->Number of successes " + icount.ToString(), 0);
                    }

                    // Only a non-zero count calls RefreshReadSetting with CMD.CMD_WRITE_TAGDATA.
                    // Bytes 0x03 0x00 give 3 and trigger the refresh; 0x00 0x00 give 0 and only
                    // the log line is written.
                    if (Convert.ToInt32((msgTran.AryData[0] + (msgTran.AryData[1] * 256))) > 0)
                    {
                        RefreshReadSetting(CMD.CMD_WRITE_TAGDATA);
                    }
                }
            }
        }

        #endregion

        #region 锁定标签
        /// <summary>
        /// 锁定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLockTag_Click(object sender, EventArgs e)
        {
            // lockType is fixed at 0x01 and nothing in this handler changes it, so every lock
            // request carries 0x01. btMemBank starts at 0 and is replaced by the combo index
            // below.
            Byte btMemBank = 0x00, lockType = 0x01, btAntNo = 0;
            // The antenna is checked first here, while the read and write handlers check the bank
            // first.
            if (txtAntNo.Text.Length != 0)
            {
                // This handler has no try/catch, so an exception from this conversion or from the
                // reader call is not turned into a message box here.
                btAntNo = Convert.ToByte(txtAntNo.Value - 1);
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

            // -1 means no lock area is chosen. Any other index is sent unchanged as the bank code,
            // so the order of items in cbbLockBank decides which code each item sends.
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
                btMemBank = Convert.ToByte(cbbLockBank.SelectedIndex);
            }

            // The password comes from the lock password box, htxtLockPwd.
            string[] strLockPwdDataArray = CMDMethod.StringToStringArray(htxtLockPwd.Text.ToUpper(), 2);  // 输入授权码

            // A null result means the helper rejected the lock password text; nothing is sent.
            if (strLockPwdDataArray == null)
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
            // At least four password entries are required, and exactly 4 bytes are passed on.
            if (strLockPwdDataArray.GetLength(0) < 4)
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
            byte[] btAryPassword = CMDMethod.StringArrayToByteArray(strLockPwdDataArray, 4);

            // Sends the reader address, bank, lock type, 0-based antenna and 4-byte password in
            // that order. strTagOperation is not set here, so write-reply logs keep the last read
            // or write label.
            MyReader.LockTagHz(m_curDevicesActivityParameter.btReaderAddr, btMemBank, lockType, btAntNo, btAryPassword);
        }

        #endregion
    }
}
