/*
 * Lets the form read, edit, reset and write the reader's block of user parameters, and restart the
 * device, by sending requests through MyReader and handling the matching replies. Button handlers
 * start each exchange, and the Process methods later take a MessageTran reply, update state and
 * write a log line in the language picked by m_FontIdx: 0 for simplified Chinese, 1 for
 * traditional Chinese (Big5 error text), anything else for English. btnSetUserConfig_Click packs
 * the form controls into a byte array by fixed position. ProcessGetUserConfig reads a reply back
 * into m_curUserParameter using the same positions. Both then rely on RefreshReadSetting to update
 * the form from the reply's command.
 */
using System;
using System.Windows.Forms;

using PridaBex;
using Microsoft.Win32;


namespace UHFDemo
{
    public partial class HRUHFDemo : Form
    {       
        #region 2019.04.16以前用戶參數
        /// <summary>
        /// Turns the trigger-delay label, its numeric box and its unit label off while
        /// rdbMasterAndSlaveMode is checked, and back on when it is not; the handler reads that
        /// radio button and not the one its name refers to.
        /// </summary>
        private void rdbZCMode_CheckedChanged(object sender, EventArgs e)
        {
            labTriggerWork.Enabled = !rdbMasterAndSlaveMode.Checked;
            nuTriggerWorkTime.Enabled = !rdbMasterAndSlaveMode.Checked;
            labDelayxS.Enabled = !rdbMasterAndSlaveMode.Checked;
        }


        /// <summary>
        /// Turns the same three trigger-delay controls off while timing mode is checked. The value
        /// in nuTriggerWorkTime is still sent as byte 31 by btnSetUserConfig_Click whether or not
        /// it is enabled.
        /// </summary>
        private void rdbTimingMode_CheckedChanged(object sender, EventArgs e)
        {
            labTriggerWork.Enabled = !rdbTimingMode.Checked;
            nuTriggerWorkTime.Enabled = !rdbTimingMode.Checked;
            labDelayxS.Enabled = !rdbTimingMode.Checked;
        }
        #region 重启设备
        /// <summary>
        /// Handles the reply to a restart request, whose data is expected to be one status byte.
        /// Success logs a message and calls RefreshReadSetting with the reply's command, then
        /// returns early so the failure log below is skipped.
        /// </summary>
        private void ProcessResetReader(MessageTran msgTran)
        {
            string strLog = string.Empty;

            // Any data length other than exactly one byte skips error-code formatting and is
            // reported as "Unknown Error".
            if (msgTran.AryData.Length == 1)
            {
                if (msgTran.AryData[0] == CMD.RET_SUCCESS)
                {
                    // The same three-way m_FontIdx choice is repeated for every message in this
                    // file, so a new language needs a branch at each of these places.
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "重新启动设备->成功", (int)MyCommon.LogCode.操作命令_成功);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "重新啟動設備->成功", (int)MyCommon.LogCode.操作命令_成功);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Restart the device->success", (int)MyCommon.LogCode.操作命令_成功);
                    }
                    // The reply's command code is passed on so RefreshReadSetting can tell which
                    // exchange has finished.
                    RefreshReadSetting(msgTran.Cmd);
                    return;
                }
                else
                {
                    // A single byte that is not CMD.RET_SUCCESS is treated as an error code, and
                    // CMDMethod turns it into text in the current language.
                    if (m_FontIdx == 0)
                    {
                        strLog = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                    }
                    else if (m_FontIdx == 1)
                    {
                        strLog = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                    }
                    else
                    {
                        strLog = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                    }
                }
            }
            else
            {
                strLog = "Unknown Error";
            }

            // Reached by both failure paths: a non-success status byte, or a reply of the wrong
            // length. The reason text from above is appended to the localized prefix.
            if (m_FontIdx == 0)
            {
                WriteLog(lrtxtLog, "重新启动设备->失败,失败原因: " + strLog, (int)MyCommon.LogCode.操作命令_出错);
            }
            else if (m_FontIdx == 1)
            {
                WriteLog(lrtxtLog, "重新啟動設備->失敗,失敗原因: " + strLog, (int)MyCommon.LogCode.操作命令_出错);
            }
            else
            {
                WriteLog(lrtxtLog, "Restart the device -> failed, failure reason: " + strLog, (int)MyCommon.LogCode.操作命令_出错);
            }
        }

        #endregion

        #region 获取用户配置量
        /// <summary>
        /// Only sends the read request for the reader address in m_curDevicesActivityParameter; the
        /// values reach the form later, when ProcessGetUserConfig handles the reply.
        /// </summary>
        private void btnGetUserConfig_Click(object sender, EventArgs e)
        {
            MyReader.GetUserParameter(m_curDevicesActivityParameter.btReaderAddr);
        }
        /// <summary>
        /// Treats any reply longer than one byte as the parameter block and a one-byte reply as an
        /// error code. It copies bytes 0 through 56 by position, so a reply shorter than 57 bytes
        /// cannot be handled by this path.
        /// </summary>
        private void ProcessGetUserConfig(MessageTran msgTran)
        {
            string strLog = string.Empty;

            if (msgTran.AryData.Length > 1)
            {
                // Each index matches the byte position that btnSetUserConfig_Click writes. For
                // example, the save time split over bytes 4 and 5 comes back as two separate
                // fields, U04 and U05.
                m_curUserParameter.U00_ValidDO1Time = msgTran.AryData[0];
                m_curUserParameter.U01_ValidDO2Time = msgTran.AryData[1];
                m_curUserParameter.U02_InvalidDO1Time = msgTran.AryData[2];
                m_curUserParameter.U03_InvalidDO2Time = msgTran.AryData[3];
                m_curUserParameter.U04_RecordInterval0 = msgTran.AryData[4];
                m_curUserParameter.U05_RecordInterval1 = msgTran.AryData[5];
                m_curUserParameter.U06_u8ReadTagInterval = msgTran.AryData[6];
                m_curUserParameter.U07_u8TagDataType = msgTran.AryData[7];
                m_curUserParameter.U08_u8DeviceWorkMode = msgTran.AryData[8];
                m_curUserParameter.U09_u8SaveDataFlag = msgTran.AryData[9];
                m_curUserParameter.U10_u8DataOutPort = msgTran.AryData[10];
                m_curUserParameter.U11_u8BeepEn = msgTran.AryData[11];
                m_curUserParameter.U12_u8TagDataCtlEn = msgTran.AryData[12];
                m_curUserParameter.U13_u8TagCtlStWord1 = msgTran.AryData[13];
                m_curUserParameter.U14_u8TagCtlWordData1 = msgTran.AryData[14];
                m_curUserParameter.U15_u8TagCtlStWord2 = msgTran.AryData[15];
                m_curUserParameter.U16_u8TagCtlWordData2 = msgTran.AryData[16];
                m_curUserParameter.U17_u8TagCtlNo = msgTran.AryData[17];
                m_curUserParameter.U18_u8TagCtlWorkTimer = msgTran.AryData[18];
                m_curUserParameter.U19_u8WgType = msgTran.AryData[19];
                m_curUserParameter.U20_u8WgByteStartPos = msgTran.AryData[20];
                m_curUserParameter.U21_u8WgBitStartPos = msgTran.AryData[21];
                m_curUserParameter.U22_u8WgPulseCycle = msgTran.AryData[22];
                m_curUserParameter.U23_u8DataPacketFormat = msgTran.AryData[23];
                m_curUserParameter.U24_u8RS485BaudRate = msgTran.AryData[24];
                m_curUserParameter.U25_u8UsbDataAddress = msgTran.AryData[25];
                m_curUserParameter.U26_u8UsbDataLength = msgTran.AryData[26];
                m_curUserParameter.U27_u8UsbDataFormat = msgTran.AryData[27];
                m_curUserParameter.U28_u8DeviceWT1 = msgTran.AryData[28];
                m_curUserParameter.U29_u8DeviceWT2 = msgTran.AryData[29];
                m_curUserParameter.U30_u8DataFormatTimeEn = msgTran.AryData[30];
                m_curUserParameter.U31_u8TriggerWorkDelay = msgTran.AryData[31];
                m_curUserParameter.U32_u8DeviceAddr = msgTran.AryData[32];
                m_curUserParameter.U33_u8DeviceGroupNo = msgTran.AryData[33];
                m_curUserParameter.U34_u8AlivePackage = msgTran.AryData[34];
                m_curUserParameter.U35_u8DisabledAntPackage = msgTran.AryData[35];
                // The four access-password bytes 36–39 go into the U36 array in order, not into
                // separate fields, which is why the next field is numbered U40.
                m_curUserParameter.U36_4ByteAccesspwd[0] = msgTran.AryData[36];
                m_curUserParameter.U36_4ByteAccesspwd[1] = msgTran.AryData[37];
                m_curUserParameter.U36_4ByteAccesspwd[2] = msgTran.AryData[38];
                m_curUserParameter.U36_4ByteAccesspwd[3] = msgTran.AryData[39];
                m_curUserParameter.U40_u8ModbusAutoOutEn = msgTran.AryData[40];
                m_curUserParameter.U41_ModbusAutoOutWordStartAddr = msgTran.AryData[41];
                m_curUserParameter.U42_ModbusAutoOutWordLen = msgTran.AryData[42];
                m_curUserParameter.U43_ModbusRwSuccessCountUpEn = msgTran.AryData[43];
                m_curUserParameter.U44_ModbusRClearDataEn = msgTran.AryData[44];
                m_curUserParameter.U45_u8DINStatusDataEn = msgTran.AryData[45];
                m_curUserParameter.U46_u8CustomOutTagDataHead01En = msgTran.AryData[46];
                m_curUserParameter.U47_u8CustomOutTagDataHead01Data = msgTran.AryData[47];
                m_curUserParameter.U48_u8CustomOutTagDataHead02En = msgTran.AryData[48];
                m_curUserParameter.U49_u8CustomOutTagDataHead02Data = msgTran.AryData[49];
                m_curUserParameter.U50_u8CustomOutTagDataStartAddr = msgTran.AryData[50];
                m_curUserParameter.U51_u8CustomOutTagDataLen = msgTran.AryData[51];
                m_curUserParameter.U52_u8CustomOutTagDataEnd01En = msgTran.AryData[52];
                m_curUserParameter.U53_u8CustomOutTagDataEnd01Data = msgTran.AryData[53];
                m_curUserParameter.U54_u8CustomOutTagDataEnd02En = msgTran.AryData[54];
                m_curUserParameter.U55_u8CustomOutTagDataEnd02Data = msgTran.AryData[55];
                m_curUserParameter.U56_u8CustomOutTagDataInterval = msgTran.AryData[56];

                // The form controls are refreshed from m_curUserParameter before the success line
                // is logged.
                RefreshReadSetting(msgTran.Cmd);

                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "获取设备用户参数->成功", (int)MyCommon.LogCode.操作命令_成功);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "獲取設備用戶參數->成功", (int)MyCommon.LogCode.操作命令_成功);
                }
                else
                {
                    WriteLog(lrtxtLog, "Get device user parameters->success", (int)MyCommon.LogCode.操作命令_成功);
                }
            }
            else
            {
                // A one-byte reply is an error status. An empty reply has no code to format and
                // falls to "Unknown Error".
                if (msgTran.AryData.Length == 1)
                {
                    if (m_FontIdx == 0)
                    {
                        strLog = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                    }
                    else if (m_FontIdx == 1)
                    {
                        strLog = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                    }
                    else
                    {
                        strLog = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                    }
                }
                else
                {
                    strLog = "Unknown Error";
                }

                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "获取设备用户参数->失败,失败原因: " + strLog, (int)MyCommon.LogCode.操作命令_出错);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "獲取設備用戶參數->失敗,失敗原因: " + strLog, (int)MyCommon.LogCode.操作命令_出错);
                }
                else
                {
                    WriteLog(lrtxtLog, "Get device user parameters-> failed, failure reason: " + strLog, (int)MyCommon.LogCode.操作命令_出错);
                }
            }
        }
        #endregion

        #region 设置用户配置量
        /// <summary>
        /// Builds the parameter block from the form controls in byte order and sends it to the
        /// current reader address. If any text fails to parse or is out of byte range, Convert
        /// throws, the catch shows the message, and nothing is sent.
        /// </summary>
        private void btnSetUserConfig_Click(object sender, EventArgs e)
        {
            try
            {
                // The array has 64 bytes, but only positions 0–56 are filled below; 57–63 stay
                // zero when sent.
                byte[] tempUserParameter = new byte[64];

                //0 关联继电器一数据有效时间
                tempUserParameter[0] = Convert.ToByte(nuGpo1PassTime.Text);

                //1 关联继电器二数据有效时间
                tempUserParameter[1] = Convert.ToByte(nuGpo2PassTime.Text);

                //2 关联继电器一数据无效时间
                tempUserParameter[2] = Convert.ToByte(nuGpo1NotPassTime.Text);

                //3 关联继电器二数据无效时间
                tempUserParameter[3] = Convert.ToByte(nuGpo2NotPassTime.Text);

                //4~5 数据保存时间（小端序）
                tempUserParameter[4] = (byte)(nuSaveTime.Value % 256);
                // The save time is split low byte first: for a value of 300, byte 4 is 300 % 256 =
                // 44 and byte 5 is the truncated 300 / 256 = 1. The explicit decimal-to-byte cast
                // throws for results above 255, so values above 65535 end up in the catch.
                tempUserParameter[5] = (byte)(nuSaveTime.Value / 256);

                //6 扫描标签数据时间
                tempUserParameter[6] = Convert.ToByte(nuReadTagInterval.Text);

                //7 上传标签数据格式
                tempUserParameter[7] = Convert.ToByte(cbTagDataType.SelectedIndex);

                //8 工作模式
                if (rdbTimingMode.Checked)
                {
                    // The three mode radio buttons map to 0, 1 and 2. If none is checked, byte 8
                    // keeps its initial zero, the same as timing mode.
                    tempUserParameter[8] = 0x00;
                }
                else if (rdbMasterAndSlaveMode.Checked)
                {
                    tempUserParameter[8] = 0x01;
                }
                else if (rdbExternalTriggerMode.Checked)
                {
                    tempUserParameter[8] = 0x02;
                }

                //9 数据保存标记
                if (rdbNoSaveData.Checked)
                {
                    // Save flag: 0 for no save and 1 for save. If neither box is checked, the byte
                    // stays 0.
                    tempUserParameter[9] = 0x00;
                }
                else if (rdbSaveData.Checked)
                {
                    tempUserParameter[9] = 0x01;
                }

                //10 数据向上位机通讯模式设置
                tempUserParameter[10] = Convert.ToByte(cbDataOutPort.SelectedIndex);

                //11 蜂鸣器控制
                if (rdbEnabledBeep.Checked)
                {
                    // The beep byte is inverted compared with the other flags: enabled is 0x00 and
                    // disabled is 0x01.
                    tempUserParameter[11] = 0x00;
                }
                else if (rdbDisabledBeep.Checked)
                {
                    tempUserParameter[11] = 0x01;
                }

                //12 标签数据写入功能
                if (ckTagCtlEn.Checked)
                    tempUserParameter[12] = 0x01;
                else
                    tempUserParameter[12] = 0x00;

                //13 写标签起始字 1
                tempUserParameter[13] = Convert.ToByte(cbTagCtlStWord1.Text);

                //14 写标签数据 1
                tempUserParameter[14] = Convert.ToByte(teTagCtlWordData1.Text, 16);

                //15 写标签起始字 2
                tempUserParameter[15] = Convert.ToByte(cbTagCtlStWord2.Text);

                //16 写标签数据 2
                tempUserParameter[16] = Convert.ToByte(teTagCtlWordData2.Text, 16);

                //17 写标签寄存块
                tempUserParameter[17] = Convert.ToByte(cbTagCtlNo.Text);

                //18
                tempUserParameter[18] = Convert.ToByte(nuTagCtlWorkTimer.Text);


                //19
                tempUserParameter[19] = Convert.ToByte(cbWgType.SelectedIndex);

                //20
                tempUserParameter[20] = Convert.ToByte(nuWgByteStartPos.Text);

                //21
                if (cbWgType.SelectedIndex != 4)
                    nuWgBitStartPos.Text = "0";
                // For any Wiegand type index other than 4, the bit start position on the form is
                // first overwritten with "0", so the form and byte 21 always agree and the user's
                // entry for other types is lost.
                tempUserParameter[21] = Convert.ToByte(nuWgBitStartPos.Text);

                //22
                tempUserParameter[22] = Convert.ToByte(nuWgPulseCycle.Text);

                //23
                tempUserParameter[23] = Convert.ToByte(cbDataOutFormat.SelectedIndex);
                // A non-zero output format forces cbDisabledAntPackage on. This must happen before
                // byte 35 is read from that checkbox, or the forced value would not be sent.
                if (tempUserParameter[23] != 0)
                {
                    cbDisabledAntPackage.Checked = true;
                }

                // 24
                tempUserParameter[24] = Convert.ToByte(cbRS485BaudRate.SelectedIndex);


                //25
                tempUserParameter[25] = Convert.ToByte(nuEpcTidAddress.Value);

                //26
                tempUserParameter[26] = Convert.ToByte(nuEpcTidLength.Value);


                // 27
                tempUserParameter[27] = Convert.ToByte(cbUsbDataFormat.SelectedIndex);

                //28 29 读写器自定义标签操作指令参数（ReadTagWord1 ReadTagWord2）
                tempUserParameter[28] = Convert.ToByte(htxtReaderGiveCode1.Text, 16);
                // Both custom operation codes are parsed as hexadecimal, like the tag data bytes.
                tempUserParameter[29] = Convert.ToByte(htxtReaderGiveCode2.Text, 16);

                //30
                if (ckRTCEn.Checked)
                    tempUserParameter[30] = 0x01;
                else
                    tempUserParameter[30] = 0x00;


                //31
                tempUserParameter[31] = Convert.ToByte(nuTriggerWorkTime.Value);

                //32
                tempUserParameter[32] = Convert.ToByte(nuDeviceAddr.Value);

                //33 设备组号
                tempUserParameter[33] = Convert.ToByte(nuDeviceGroupNo.Value);

                //34 在线包频度设定
                tempUserParameter[34] = Convert.ToByte(nuAlivePackage.Text);

                //35 在线包数据
                if (cbDisabledAntPackage.Checked)
                    tempUserParameter[35] = 0x01;
                else
                    tempUserParameter[35] = 0x00;

                //36,37,38,39
                string[] aryAccesspwd = CMDMethod.StringToStringArray(hexInvAccesspwd.Text.ToUpper(), 2);
                // The access password is uppercased and split into two-character groups. A null
                // result means the text could not be split, and the method returns before anything
                // is sent.
                if (aryAccesspwd == null)
                {
                    if (m_FontIdx == 0)
                    {
                        MessageBox.Show("访问密码无效");
                    }
                    else if (m_FontIdx == 1)
                    {
                        MessageBox.Show("訪問密碼無效");
                    }
                    else
                    {
                        MessageBox.Show("Invalid access password");
                    }
                    return;
                }
                // Exactly four groups are needed to fill bytes 36–39. Any other count shows a
                // length message and stops the send.
                if (aryAccesspwd.GetLength(0) != 4)
                {
                    if (m_FontIdx == 0)
                    {
                        MessageBox.Show("访问密码长度不正确");
                    }
                    else if (m_FontIdx == 1)
                    {
                        MessageBox.Show("訪問密碼長度不正確");
                    }
                    else
                    {
                        MessageBox.Show("Access password length is incorrect");
                    }
                    return;
                }
                // The four hex groups become four bytes, which go into positions 36–39 in the
                // order they were typed.
                byte[] aryByteAccesspwd = CMDMethod.StringArrayToByteArray(aryAccesspwd, 4);
                tempUserParameter[36] = aryByteAccesspwd[0];
                tempUserParameter[37] = aryByteAccesspwd[1];
                tempUserParameter[38] = aryByteAccesspwd[2];
                tempUserParameter[39] = aryByteAccesspwd[3];

                //40
                if (ckModbusAutoOutEn.Checked)
                    tempUserParameter[40] = 0x01;
                else
                    tempUserParameter[40] = 0x00;

                //41
                tempUserParameter[41] = Convert.ToByte(nuModbusAutoOutWordStartAddr.Value);

                //42
                tempUserParameter[42] = Convert.ToByte(nuModbusAutoOutWordLen.Value);

                //43
                if (ckModbusRwSuccessCountUpEn.Checked)
                {
                    tempUserParameter[43] = 0x01;
                }
                else
                {
                    tempUserParameter[43] = 0x00;
                }


                //44
                if (cbSaveModbusEPC.Checked)
                {
                    tempUserParameter[44] = 0x01;
                }
                else
                {
                    tempUserParameter[44] = 0x00;
                }

                //45
                if (ckFDeviceDINStatusDataEn.Checked)
                    tempUserParameter[45] = 0x01;
                else
                    tempUserParameter[45] = 0x00;

                //46
                if (ckHead01.Checked)
                {
                    tempUserParameter[46] = 0x01;
                }
                else
                {
                    tempUserParameter[46] = 0x00;
                }

                //47
                tempUserParameter[47] = Convert.ToByte(htbHead01.Text, 16);

                //48
                if (ckHead02.Checked)
                {
                    tempUserParameter[48] = 0x01;
                }
                else
                {
                    tempUserParameter[48] = 0x00;
                }

                //49
                tempUserParameter[49] = Convert.ToByte(htbHead02.Text, 16);

                //50
                tempUserParameter[50] = Convert.ToByte(nuDataStartAddr.Value);

                //51
                tempUserParameter[51] = Convert.ToByte(nuDataLen.Value);

                //52
                if (ckEnd01.Checked)
                {
                    tempUserParameter[52] = 0x01;
                }
                else
                {
                    tempUserParameter[52] = 0x00;
                }

                //53
                tempUserParameter[53] = Convert.ToByte(htbEnd01.Text, 16);

                //54
                if (ckEnd02.Checked)
                {
                    tempUserParameter[54] = 0x01;
                }
                else
                {
                    tempUserParameter[54] = 0x00;
                }

                //55
                tempUserParameter[55] = Convert.ToByte(htbEnd02.Text, 16);

                //56
                tempUserParameter[56] = Convert.ToByte(nuDataInterval.Value);

                // The request is only sent once every position has parsed. The outcome arrives
                // later through ProcessSetUserConfig.
                MyReader.SetUserParameter(m_curDevicesActivityParameter.btReaderAddr, tempUserParameter);


            }
            catch (Exception ex)
            {
                // Parse and overflow errors from any Convert call above are shown as their raw
                // exception message, without the localized text used elsewhere.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Handles the reply to the write request. It is the same single-status-byte check as the
        /// restart handler, but success does not call RefreshReadSetting.
        /// </summary>
        private void ProcessSetUserConfig(MessageTran msgTran)
        {
            string strLog = string.Empty;

            if (msgTran.AryData.Length == 1)
            {
                if (msgTran.AryData[0] == CMD.RET_SUCCESS)
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "设置设备用户参数->成功", (int)MyCommon.LogCode.操作命令_成功);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "設置設備用戶參數->成功", (int)MyCommon.LogCode.操作命令_成功);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Set device user parameters->success", (int)MyCommon.LogCode.操作命令_成功);
                    }
                    return;
                }
                else
                {
                    if (m_FontIdx == 0)
                    {
                        strLog = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                    }
                    else if (m_FontIdx == 1)
                    {
                        strLog = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                    }
                    else
                    {
                        strLog = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                    }
                }
            }
            else
            {
                // Replies of any length other than one byte give no error code to format.
                strLog = "Unknown Error";
            }

            if (m_FontIdx == 0)
            {
                WriteLog(lrtxtLog, "设置设备用户参数->失败,失败原因: " + strLog, (int)MyCommon.LogCode.操作命令_出错);
            }
            else if (m_FontIdx == 1)
            {
                WriteLog(lrtxtLog, "設置設備用戶參數->失敗,失敗原因: " + strLog, (int)MyCommon.LogCode.操作命令_出错);
            }
            else
            {
                WriteLog(lrtxtLog, "Set device user parameters-> failed, failure reason: " + strLog, (int)MyCommon.LogCode.操作命令_出错);
            }
        }
        #endregion

        #region 读写器配置的用户相关参数，设置成启用默认参数
        // 读写器配置的用户相关参数，设置成启用默认参数
        private void btnDefaultTur_Click(object sender, EventArgs e)
        {
            // Only fills the form controls with default values; nothing is sent until the set
            // button is pressed. The four relay times reset to "0".
            nuGpo1PassTime.Text = "0";
            nuGpo2PassTime.Text = "0";
            nuGpo1NotPassTime.Text = "0";
            nuGpo2NotPassTime.Text = "0";

            nuSaveTime.Value = 0;

            nuReadTagInterval.Text = "2";

            cbTagDataType.SelectedIndex = 0;

            // Timing mode is checked here, which fires rdbTimingMode_CheckedChanged and so
            // disables the trigger-delay controls.
            rdbTimingMode.Checked = true;
            rdbEnabledBeep.Checked = true;

            cbDataOutPort.SelectedIndex = 0;
            cbDataOutFormat.SelectedIndex = 0;
            rdbNoSaveData.Checked = true;

            ckTagCtlEn.Checked = false;
            cbTagCtlStWord1.Text = "11";
            teTagCtlWordData1.Text = "00";

            cbTagCtlStWord2.Text = "12";
            teTagCtlWordData2.Text = "00";

            cbTagCtlNo.Text = "1";
            nuTagCtlWorkTimer.Text = "10";


            // Wiegand type index 1 is not 4, so when these defaults are sent the bit start
            // position is forced to 0 again.
            cbWgType.SelectedIndex = 1;
            nuWgByteStartPos.Text = "8";
            nuWgBitStartPos.Text = "0";
            nuWgPulseCycle.Text = "15";

            cbUsbDataFormat.SelectedIndex = 0;

            htxtReaderGiveCode1.Text = "00";
            htxtReaderGiveCode2.Text = "00";

            htxtReadWT1A.Text = "00";
            htxtReadWT2A.Text = "00";

            ckRTCEn.Checked = false;
            nuTriggerWorkTime.Value = 2;

            nuDeviceAddr.Value = 255;
            nuDeviceGroupNo.Value = 1;

            ckFDeviceDINStatusDataEn.Checked = false;
            // Format index 0 together with this checked box sends byte 35 as 1.
            cbDisabledAntPackage.Checked = true;

            // The default password text is what the set handler splits into four groups for bytes
            // 36–39.
            hexInvAccesspwd.Text = "00 00 00 00";

            ckModbusAutoOutEn.Checked = false;
            nuModbusAutoOutWordStartAddr.Value = 0;
            nuModbusAutoOutWordLen.Value = 7;

            ckHead01.Checked = false;
            htbHead01.Text = "AA";
            ckHead02.Checked = false;
            htbHead02.Text = "BB";
            nuDataStartAddr.Value = 0;
            nuDataLen.Value = 16;
            ckEnd01.Checked = false;
            htbEnd01.Text = "0A";
            ckEnd02.Checked = false;
            htbEnd02.Text = "0D";
            // Defaults for the custom output block: both headers and trailers off, with their data
            // bytes preset, a data length of 16 and an interval of 0.
            nuDataInterval.Value = 0;
        }


        #endregion

        #region 获取射频口参数设置
        /// <summary>
        /// Only sends the antenna-parameter read request to the current reader address; the reply
        /// is handled elsewhere.
        /// </summary>
        private void btnGetAntParameter_Click(object sender, EventArgs e)
        {
            MyReader.GetRfAntParameter(m_curDevicesActivityParameter.btReaderAddr);
        }
        #endregion

        #endregion
    }
}
