/*
 * Handles the form's 4G DTU tab, a password gate for the system-parameter panel, the LoRa address
 * setting and Modbus register writes. The DTU buttons send ASCII command text through
 * MyReader.SendDataToDevice. Replies arrive in ProcessGetDtuModuleParameter, which picks one
 * branch by keyword, updates the matching control through Invoke, and for IMEI and ICCID goes on
 * to the double-click handlers that pass the value to SetReaderMacAddress. The Modbus handlers
 * build an RTU frame with a CRC16 when m_ConnectType is 1, or a TCP frame with a seven-byte header
 * and the u16SendIDConut counter when it is 2. They send it with MyReader.SendMessage after
 * setting the log flags.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using PridaBex;
using CustomControl;
using HControl;
using System.Linq;

namespace UHFDemo
{
    public partial class HRUHFDemo : System.Windows.Forms.Form
    {
        #region DTU方法
        //处理获取的远程DTU模块参数
        private void ProcessGetDtuModuleParameter(MessageTran msgTran)
        {
            string sReceiveStr = null;
            int keywordIndex;

            // Each branch assigns a parameterless delegate to this variable and runs it with
            // Control.Invoke. Invoke runs the update on the thread that owns the control and waits
            // for it, so the text is already set when the next statement reads it.
            RefreshMyControl UpdateString;

            // Decodes all but the last two bytes of AryData as default-code-page text. AryData
            // must hold at least two bytes; a shorter array makes GetString throw here, before any
            // branch's try block.
            sReceiveStr = System.Text.Encoding.Default.GetString(msgTran.AryData, 0, msgTran.AryData.Length - 2);
            WriteLog(lrtxtLog, "RxParameters:" + sReceiveStr, 0);

            //发送datatran,getimei
            if ((CMDMethod.SubstringCount(sReceiveStr, "getimei") > 0))
            {
                // Keywords are tested in a fixed order and only the first one found is handled. A
                // reply holding several keywords updates one field only, and "conf" also matches
                // any longer word that starts with it.
                try
                {
                    keywordIndex = sReceiveStr.IndexOf("getimei");
                    // Takes the 15 characters that start 8 past the keyword, that is after
                    // "getimei" and one separator character. Example: in "rrpc,getimei,<15
                    // digits>" the keyword is at 5, so the IMEI starts at 13. A shorter reply
                    // makes Substring throw, and the catch shows the message.
                    string sIMEI = sReceiveStr.Substring(keywordIndex + 8, 15);                    
                    UpdateString = delegate()
                    {
                        txtDeviceIMEI.Text = sIMEI;
                    };
                    txtDeviceIMEI.Invoke(UpdateString);
                    // Invoke has already written txtDeviceIMEI, so the double-click handler reads
                    // the new value and passes it on when it is exactly 15 characters long.
                    lbDeviceIMEI_DoubleClick(null, null);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            //geticcid
            else if (CMDMethod.SubstringCount(sReceiveStr, "geticcid") > 0)
            {
                try
                {
                    keywordIndex = sReceiveStr.IndexOf("geticcid");
                    // Takes everything from one character after "geticcid" to the end of the text.
                    // The chained double-click handler only writes the value when it trims to
                    // exactly 20 characters.
                    string sICCID = sReceiveStr.Substring(keywordIndex + 9, sReceiveStr.Length - (keywordIndex+9));
                    UpdateString = delegate()
                    {
                        txtDeviceICCID.Text = sICCID;
                    };
                    txtDeviceICCID.Invoke(UpdateString);
                    lbDeviceICCID_DoubleClick(null, null);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            //getcsq
            else if (CMDMethod.SubstringCount(sReceiveStr, "getcsq") > 0)
            {
                try
                {
                    keywordIndex = sReceiveStr.IndexOf("getcsq");
                    string sCSQ = "";
                    // AryData.Length still counts the two dropped bytes, so this tests whether two
                    // characters follow the keyword and its separator (for single-byte text).
                    // Example: "rrpc,getcsq,23" has keyword 5 and 16 bytes, 16 >= 16, giving "23";
                    // "rrpc,getcsq,9" has 15 bytes, giving "9".
                    if (msgTran.AryData.Length >= keywordIndex + 7 + 4)
                    {
                        sCSQ = sReceiveStr.Substring(keywordIndex + 7, 2);
                    }
                    else
                    {
                        sCSQ = sReceiveStr.Substring(keywordIndex + 7, 1);
                    }

                    UpdateString = delegate()
                    {
                        txtDeviceCsq.Text = sCSQ;                        
                    };
                    txtDeviceCsq.Invoke(UpdateString);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            //netstatus
            else if (CMDMethod.SubstringCount(sReceiveStr, "netstatus") > 0)
            {
                try
                {
                    // Any reply containing "NORDY" shows the failure text; every other netstatus
                    // reply shows the success text.
                    if (CMDMethod.SubstringCount(sReceiveStr, "NORDY") > 0)
                    {
                        UpdateString = delegate()
                        {
                            txtDeviceNetstatus.Text = "连接失败!";
                        };
                        txtDeviceNetstatus.Invoke(UpdateString);

                    }
                    else
                    {
                        UpdateString = delegate()
                        {
                            txtDeviceNetstatus.Text = "连接成功!";
                        };
                        txtDeviceNetstatus.Invoke(UpdateString);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            //config
            else if (CMDMethod.SubstringCount(sReceiveStr, "conf") > 0)
            {
                try
                {
                    keywordIndex = sReceiveStr.IndexOf("conf");
                    // Skips 6 characters from the start of "conf" and keeps the rest of the reply.
                    string confText = sReceiveStr.Substring(keywordIndex + 6, sReceiveStr.Length - (keywordIndex + 6));
                    // Only the text before the first ']' is used, with '[' and double quotes
                    // stripped. Example: ["http","a"],... becomes http,a, and its first field
                    // selects the HTTP panel.
                    string[] bracketGroups = confText.Split(']');
                    string settingsText = bracketGroups[0].Replace("[", "");
                    settingsText = settingsText.Replace("\"", "");

                    WriteLog(lrtxtLog, settingsText, 1);
                    // If "reg" is absent, IndexOf returns -1 and the character at offset 5 of
                    // confText is logged instead.
                    keywordIndex = confText.IndexOf("reg");
                    string s_Reg = confText.Substring(keywordIndex + 6, 1);
                    WriteLog(lrtxtLog, "Reg:" + s_Reg, 0);
                    string[] settingFields = settingsText.Split(',');

                    // A first field of tcp or udp shows the socket panel and http shows the HTTP
                    // panel; any other value leaves both panels as they are.
                    if ((settingFields[0] == "tcp") || (settingFields[0] == "udp"))
                    {
                        UpdateString = delegate()
                        {
                            plSocketType.Visible = true;
                            plHttpType.Visible = false;
                        };
                        // Both panels are set in one delegate run on plSocketType's thread, which
                        // is the form's UI thread for both.
                        plSocketType.Invoke(UpdateString);
                    }
                    else if (settingFields[0] == "http")
                    {
                        UpdateString = delegate()
                        {
                            plSocketType.Visible = false;
                            plHttpType.Visible = true;
                        };
                        plHttpType.Invoke(UpdateString);
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            //getver
            else if (CMDMethod.SubstringCount(sReceiveStr, "getver") > 0)
            {
                try
                {
                    keywordIndex = sReceiveStr.IndexOf("getver");
                    // The version is all the text from one character after "getver" to the end of
                    // the reply.
                    string sVer = sReceiveStr.Substring(keywordIndex + 7, sReceiveStr.Length - (keywordIndex+7));
                    
                    UpdateString = delegate()
                    {
                        txtDeviceVer.Text = sVer;
                    };
                    txtDeviceVer.Invoke(UpdateString);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        //IMEI查询
        private void btnGetDeviceIMEI_Click(object sender, EventArgs e)
        {
            string sCMD = "rrpc,getimei\r\n";
            // The box is cleared first so no stale value stays on screen; the reply fills it later
            // through ProcessGetDtuModuleParameter.
            txtDeviceIMEI.Text = "";

            // Every DTU command goes through SendDataToDevice with the same arguments (255,
            // CMD_SET_4GDTU_PARAMETER, 0). Only the ASCII payload changes.
            MyReader.SendDataToDevice(255, CMD.CMD_SET_4GDTU_PARAMETER, 0, System.Text.Encoding.Default.GetBytes(sCMD));

        }

        //ICCID查询
        private void btnGetDeviceICCID_Click(object sender, EventArgs e)
        {
            string sCMD = "rrpc,geticcid\r\n";
            txtDeviceICCID.Text = "";

            MyReader.SendDataToDevice(255, CMD.CMD_SET_4GDTU_PARAMETER, 0, System.Text.Encoding.Default.GetBytes(sCMD));

        }

        //信号质量查询
        private void btnGetDeviceCsq_Click(object sender, EventArgs e)
        {
            string sCMD = "rrpc,getcsq\r\n";
            txtDeviceCsq.Text = "";

            MyReader.SendDataToDevice(255, CMD.CMD_SET_4GDTU_PARAMETER, 0, System.Text.Encoding.Default.GetBytes(sCMD));
        }

        //连接状态查询
        private void btnGetDeviceNetstatus_Click(object sender, EventArgs e)
        {
            string sCMD = "rrpc,netstatus\r\n";
            txtDeviceNetstatus.Text = "";

            MyReader.SendDataToDevice(255, CMD.CMD_SET_4GDTU_PARAMETER, 0, System.Text.Encoding.Default.GetBytes(sCMD));
        }

        private void btnDeviceDebug_Click(object sender, EventArgs e)
        {
            // The empty check runs on the untrimmed text, so text made only of spaces passes it
            // and is sent as an empty payload after Trim.
            if (txtDeviceDebugData.Text != "")
                MyReader.SendDataToDevice(255, CMD.CMD_SET_4GDTU_PARAMETER, 0, System.Text.Encoding.Default.GetBytes(txtDeviceDebugData.Text.Trim()));

        }

        //版本查询
        private void btnGetDeviceVer_Click(object sender, EventArgs e)
        {
            // Unlike the other query buttons, this command is sent without a trailing CR LF.
            MyReader.SendDataToDevice(255, CMD.CMD_SET_4GDTU_PARAMETER, 0, System.Text.Encoding.Default.GetBytes("rrpc,getver"));

        }

        private void ConfigParameters(string LoginJSON_Flag)
        {
            // Only the fifth field varies. Example: flag "1" gives
            // config,0,1,0,0,1,10,0,0,50,normal,,50,1; all other fields are fixed.
            string sCMD = "config,0,1,0,0,"+LoginJSON_Flag+",10,0,0,50,normal,,50,1";
            MyReader.SendDataToDevice(255, CMD.CMD_SET_4GDTU_PARAMETER, 0, System.Text.Encoding.Default.GetBytes(sCMD));

        }

        /// <summary>
        /// Always sends the login flag "1", whatever the state of cbLoginJSON.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            ConfigParameters("1");
        }

        //选择通道
        private void cbChannelType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any index above 1 is forced to 1; that assignment raises this event again, and the
            // second pass shows the HTTP panel.
            if (cbChannelType.SelectedIndex > 1)
            {
                cbChannelType.SelectedIndex = 1;
            }

            // Index 0 shows the socket panel; every other index, including -1 when nothing is
            // selected, shows the HTTP panel.
            if (cbChannelType.SelectedIndex == 0)
            {
                plSocketType.Visible = true;
                plHttpType.Visible = false;
            }
            else
            {
                plSocketType.Visible = false;
                plHttpType.Visible = true;
            }
        }

        private void cbLoginJSON_CheckedChanged(object sender, EventArgs e)
        {
            // The label is enabled exactly when the login checkbox is checked.
            label38.Enabled = cbLoginJSON.Checked;
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }


        //设置DTU MODULE HTTP参数
        private void btnSetDtuHttpParameter_Click(object sender, EventArgs e)
        {
            // Both empty checks use the untrimmed text, so input made only of spaces passes them
            // and is sent trimmed to empty.
            if (txtUrlAddress.Text == "")
            {
                MessageBox.Show("URL地址不能为空");
                return;
            }

            if (txtMegHead.Text == "")
            {
                MessageBox.Show("报头内容不能为空");
                return;
            }



            // Fields are appended in a fixed order: method, URL, timeout, request type, coding, an
            // empty field, header, then three filter flags. Example: POST, URL u, timeout 30,
            // body, JSON, header H, code filter only gives config,1,http,1,post,u,30,1,2,,H,1,0,0.
            string sCMD = "config,1,http,1,";
            if (radRequestMethodPost.Checked == true)
            {
                // The timeout is taken from the numeric control's displayed text, not its Value.
                sCMD = sCMD + "post," + txtUrlAddress.Text.Trim() + "," + nuHttpTimeOut.Text + ",";
            }
            else
            {
                sCMD = sCMD + "get," + txtUrlAddress.Text.Trim() + "," + nuHttpTimeOut.Text + ",";
            }

            if (radRequestTypeBody.Checked == true)
            {
                sCMD = sCMD + "1,";
            }
            else
            {
                sCMD = sCMD + "2,";
            }

            // If none of the three coding radios is checked, both the coding field and the header
            // are left out of the command.
            if (radCoding_1urlencode.Checked)
            {
                sCMD = sCMD + "1,,"+ txtMegHead.Text.Trim()+",";
            }
            else if (radCoding_2json.Checked)
            {
                sCMD = sCMD + "2,,"+ txtMegHead.Text.Trim()+",";
            }
            else if (radCoding_3stream.Checked)
            {
                sCMD = sCMD + "3,,"+ txtMegHead.Text.Trim()+",";
            }


            // Each of the three filter flags is sent as 1 when checked and 0 otherwise; the last
            // one has no trailing comma.
            if (ckReturnFilter_Code.Checked)
            {
                sCMD = sCMD + "1,";
            }
            else
            {
                sCMD = sCMD + "0,";
            }

            if (ckReturnFilter_Head.Checked)
            {
                sCMD = sCMD + "1,";
            }
            else
            {
                sCMD = sCMD + "0,";
            }

            if (ckReturnFilter_Body.Checked)
            {
                sCMD = sCMD + "1";
            }
            else
            {
                sCMD = sCMD + "0";
            }

            WriteLog(lrtxtLog, sCMD, 1);
            MyReader.SendDataToDevice(255, CMD.CMD_SET_4GDTU_PARAMETER, 0, Encoding.Default.GetBytes(sCMD));

            // The HTTP config, the login config and the reboot are sent in this order with
            // timeDelayMs(500) between them, so the reboot goes out after both config commands.
            timeDelayMs(500);

            // Unlike button9, this path sends the login flag from cbLoginJSON: "1" when checked,
            // "0" otherwise.
            if (cbLoginJSON.Checked)
            {
                ConfigParameters("1");
            }
            else
            {
                ConfigParameters("0");
            }

            timeDelayMs(500);

            MyReader.SendDataToDevice(255, CMD.CMD_SET_4GDTU_PARAMETER, 0, Encoding.Default.GetBytes("rrpc,reboot"));



        }

        //读取DTU MODULE HTTP参数
        private void btnGetDtuHttpParameter_Click(object sender, EventArgs e)
        {
            // A reply that contains "conf" is parsed by the conf branch of
            // ProcessGetDtuModuleParameter, which switches the visible panel.
            MyReader.SendDataToDevice(255, CMD.CMD_SET_4GDTU_PARAMETER, 0, Encoding.Default.GetBytes("config,readconfig"));

        }

        //IMEI双击写ID1
        private void lbDeviceIMEI_DoubleClick(object sender, EventArgs e)
        {
            // Only a value that trims to exactly 15 characters is written; its default-code-page
            // bytes go to SetReaderMacAddress with 0x00 as the first argument.
            if (txtDeviceIMEI.Text.Trim().Length == 15)
            {
                try
                {
                    byte[] sendData = new byte[15];
                    sendData = System.Text.Encoding.Default.GetBytes(txtDeviceIMEI.Text.Trim());
                    MyReader.SetReaderMacAddress(0x00, sendData);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        //ICCID双击写ID2
        private void lbDeviceICCID_DoubleClick(object sender, EventArgs e)
        {

            // Only a value that trims to exactly 20 characters is written, through the same
            // SetReaderMacAddress call with 0x00 as the IMEI handler uses.
            if (txtDeviceICCID.Text.Trim().Length == 20)
            {
                try
                {
                    byte[] sendData = new byte[20];
                    sendData = System.Text.Encoding.Default.GetBytes(txtDeviceICCID.Text.Trim());
                    MyReader.SetReaderMacAddress(0x00, sendData);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        //重启模块
        private void btnRestDtuDevice_Click(object sender, EventArgs e)
        {
            // Sends the same reboot command that ends the HTTP setup sequence.
            MyReader.SendDataToDevice(255, CMD.CMD_SET_4GDTU_PARAMETER, 0, Encoding.Default.GetBytes("rrpc,reboot"));
        }


        #endregion
        private void but_Land_SN_Click(object sender, EventArgs e)
        {
            // The accepted text is the current local date in yyyyMMdd form followed by a fixed
            // suffix. The comparison is exact and case-sensitive, so the value changes at local
            // midnight.
            String Date = DateTime.Now.ToString("yyyyMMdd") + "jfrd";
            String InputPWD = htbDeviceSystemParameterPas.Text;

            if (Date == InputPWD)
            {
                plDeviceSystemParameter.Enabled = true;
            }
            else
            {
                // A wrong entry also disables the panel again, even if an earlier entry had
                // unlocked it.
                plDeviceSystemParameter.Enabled = false;
                MessageBox.Show("密码错误!");
            }
        }
        #region lora终端参数设置
        private void btnSetLoraMacParameter_Click(object sender, EventArgs e)
        {
            try
            {
                // Each text box is parsed as one base-16 byte, so "1F" becomes 0x1F. Text that is
                // not valid hex or is above FF throws, and the catch shows the message.
                byte[] sendData = new byte[2];
                sendData[0] = Convert.ToByte(htxtLoraAddress0.Text, 16);
                sendData[1] = Convert.ToByte(htxtLoraAddress1.Text, 16);
                MyReader.SetReaderMacAddress(0x00, sendData);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        #region Modbus测量仪表设置设置
        private void ModbusLrtxtLog_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking the Modbus log clears it.
            ModbusLrtxtLog.Text = "";
        }

        private void butSetModbusData_Click(object sender, EventArgs e)
        {
            if (m_ConnectType == 1)
            {
                // RTU layout: device address, function 6, register high and low byte, value high
                // and low byte, then CRC low byte and high byte.
                byte[] data = new byte[8];
                data[0] = Convert.ToByte(nuMwDeviceAddr.Value);
                data[1] = 6; //Write Hold Register
                // Register numbers start at 40001 in the UI and are sent as a zero-based address,
                // high byte first. For example, 40010 becomes 9, which is sent as 00 09.
                data[2] = (byte)((nuMwAddr.Value - 40001) / 256);
                data[3] = Convert.ToByte((nuMwAddr.Value - 40001) % 256);
                // The value is split high byte first: 1000 becomes 0x03, 0xE8.
                data[4] = (byte)(nuMwData.Value / 256);
                data[5] = Convert.ToByte(nuMwData.Value % 256);
                // The CRC covers the first six bytes and is stored low byte first at indexes 6 and
                // 7.
                ushort CRC16_Value = MODBUS_CRC16_Check(data, 6);
                data[6] = Convert.ToByte(CRC16_Value % 256);
                data[7] = Convert.ToByte(CRC16_Value / 256);
                WriteLog(ModbusLrtxtLog, "写寄存器:" + nuMwAddr.Value + "-> 数据:" + nuMwData.Value, 0);
                // Every Modbus send in this file first sets ModbusLrtxtLog_Flag and clears both
                // ckDisplayLog and m_bDisplayLog.
                ModbusLrtxtLog_Flag = true;
                if (ckDisplayLog.Checked)
                {
                    ckDisplayLog.Checked = false;
                }
                m_bDisplayLog = false;
                MyReader.SendMessage(data);
            }
            else if (m_ConnectType == 2)
            {
                // TCP layout: a two-byte counter, protocol identifier 0, and a length of 6
                // covering the unit byte plus five PDU bytes. The PDU matches the RTU case, and no
                // CRC is added.
                byte[] data = new byte[12];
                data[0] = Convert.ToByte(u16SendIDConut / 256); //Client ID
                data[1] = Convert.ToByte(u16SendIDConut % 256);
                data[2] = 0;        //Modbus 协议标识符
                data[3] = 0;
                data[4] = 0;        //此后字节数
                data[5] = 6;
                data[6] = Convert.ToByte(nuMwDeviceAddr.Value);
                data[7] = 6; //Write Hold Register
                data[8] = (byte)((nuMwAddr.Value - 40001) / 256);
                data[9] = Convert.ToByte((nuMwAddr.Value - 40001) % 256);
                data[10] = (byte)(nuMwData.Value / 256);
                data[11] = Convert.ToByte(nuMwData.Value % 256);
                WriteLog(ModbusLrtxtLog, "写寄存器:" + nuMwAddr.Value + "-> 数据:" + nuMwData.Value, 0);
                ModbusLrtxtLog_Flag = true;
                if (ckDisplayLog.Checked)
                {
                    ckDisplayLog.Checked = false;
                }
                m_bDisplayLog = false;
                MyReader.SendMessage(data);
                // The counter goes up only after the send, so each TCP request carries a new value
                // in its first two bytes.
                u16SendIDConut++;
            }
        }
        #endregion

        #region Modbus测量点标签数据iz

        private void butWMultiRegTagData_Click(object sender, EventArgs e)
        {
            // RTU layout: address, function 16, start register, register count, byte count, then
            // four fixed payload bytes (antenna, bank, 0, tag start address), the tag data padded
            // to an even length, and the CRC.
            if (m_ConnectType == 1)
            {
                string str;
                try
                {
                    str = "";
                    byte[] data = new byte[200];
                    data[0] = Convert.ToByte(nuWMultiRegDeviceAddr.Value);
                    data[1] = 16; //Write Hold Register
                    data[2] = (byte)((nuWMultiRegRegAddr.Value - 40001) / 256);
                    data[3] = Convert.ToByte((nuWMultiRegRegAddr.Value - 40001) % 256);
                    // A UI antenna value n is sent as n-1, so the values 0 and 1 both send 0.
                    if (nuWMultiRegDeviceAnt.Value != 0)
                        data[7] = Convert.ToByte(nuWMultiRegDeviceAnt.Value - 1);
                    else
                        data[7] = Convert.ToByte(nuWMultiRegDeviceAnt.Value);
                    if (cbWMultiRegTagBank.SelectedIndex == 0)
                    {
                        data[8] = 0;
                        if (m_FontIdx == 0)  //简体
                        {
                            str = "写密码区数据";
                        }
                        else if (m_FontIdx == 1)  //繁体
                        {
                            str = "寫密碼區數據";
                        }
                        else  //英文
                        {
                            str = "Write password area data";
                        }
                    }
                    else if (cbWMultiRegTagBank.SelectedIndex == 1)
                    {
                        data[8] = 1;
                        if (m_FontIdx == 0)  //简体
                        {
                            str = "写EPC区数据";
                        }
                        else if (m_FontIdx == 1)  //繁体
                        {
                            str = "寫EPC區數據";
                        }
                        else  //英文
                        {
                            str = "Write EPC area data";
                        }
                    }
                    else if (cbWMultiRegTagBank.SelectedIndex == 2)
                    {
                        data[8] = 2;
                        if (m_FontIdx == 0)  //简体
                        {
                            str = "写TID区数据";
                        }
                        else if (m_FontIdx == 1)  //繁体
                        {
                            str = "寫TID區數據";
                        }
                        else  //英文
                        {
                            str = "Write TID area data";
                        }
                    }
                    else if (cbWMultiRegTagBank.SelectedIndex == 3)
                    {
                        data[8] = 3;
                        if (m_FontIdx == 0)  //简体
                        {
                            str = "写USER区数据";
                        }
                        else if (m_FontIdx == 1)  //繁体
                        {
                            str = "寫USER區數據";
                        }
                        else  //英文
                        {
                            str = "Write USER area data";
                        }
                    }
                    else
                    {
                        if (m_FontIdx == 0)  //简体
                        {
                            MessageBox.Show("请选择要写的标签内存区域");
                        }
                        else if (m_FontIdx == 1)  //繁体
                        {
                            MessageBox.Show("請選擇要寫的標籤內存區域");
                        }
                        else  //英文
                        {
                            MessageBox.Show("Please select the label memory area to be Write");
                        }
                        return;
                    }
                    // Together with data[10], this sends the tag start address as two bytes, with
                    // the high byte always 0; an address above 255 makes Convert.ToByte throw into
                    // the catch.
                    data[9] = 0;
                    data[10] = Convert.ToByte(nuWMultiRegTagAddr.Value);

                    // The hex text is uppercased before splitting, and a null result is treated as
                    // invalid input.
                    String[] sTmpStrings = CMDMethod.StringToStringArray(htbWMultiRegTagHexData.Text.ToUpper(), 2);
                    if (sTmpStrings == null) //字符无效
                    {
                        if (m_FontIdx == 0)  //简体
                        {
                            MessageBox.Show("输入字符无效");
                        }
                        else if (m_FontIdx == 1)  //繁体
                        {
                            MessageBox.Show("輸入字符無效");
                        }
                        else  //英文
                        {
                            MessageBox.Show("Invalid input characters");
                        }
                        return;
                    }

                    byte[] sByte = CMDMethod.StringArrayToByteArray(sTmpStrings, sTmpStrings.Length);

                    // The byte count is rounded up to a whole number of registers. Example: 5
                    // bytes gives count 6, a register count of 2 + 3 = 5, and a byte-count field
                    // of 10. The unused sixth byte stays 0 from the new array.
                    byte count = Convert.ToByte((sTmpStrings.Length / 2 + sTmpStrings.Length % 2) * 2);
                    // The computed register count is written back to nuWMultiRegCount before it is
                    // read into the frame. A value beyond the control's range throws into the
                    // catch.
                    nuWMultiRegCount.Value = 2 + count / 2;
                    data[4] = (byte)(nuWMultiRegCount.Value / 256);
                    data[5] = Convert.ToByte(nuWMultiRegCount.Value % 256);
                    data[6] = Convert.ToByte(count + 4);
                    sByte.CopyTo(data, 11);
                    // CRC covers the 11 header bytes plus the padded data. Example: count 6 gives
                    // a CRC over 17 bytes and a 19-byte frame. Data that does not fit in the
                    // 200-byte buffer throws into the catch.
                    ushort CRC16_Value = MODBUS_CRC16_Check(data, (ushort)(11 + count));
                    data[11 + count] = Convert.ToByte(CRC16_Value % 256);
                    data[12 + count] = Convert.ToByte(CRC16_Value / 256);

                    WriteLog(ModbusLrtxtLog, str + "->标签内存区域开始地址:" + nuWMultiRegTagAddr.Value + " -> 标签数据:" + htbWMultiRegTagHexData.Text.ToUpper(), 0);
                    ModbusLrtxtLog_Flag = true;
                    if (ckDisplayLog.Checked)
                    {
                        ckDisplayLog.Checked = false;
                    }
                    m_bDisplayLog = false;
                    // Only the used part of the 200-byte buffer is copied out and sent.
                    byte[] pSendData = new byte[11 + count + 2];
                    Array.Copy(data, 0, pSendData, 0, 11 + count + 2);
                    MyReader.SendMessage(pSendData);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else if (m_ConnectType == 2)
            {
                string str;
                try
                {
                    str = "";
                    // TCP layout: the seven-byte header, then unit address, function 16, start
                    // register, register count, byte count, and the same four payload bytes and
                    // data shifted 6 places, with no CRC.
                    byte[] data = new byte[200];
                    data[0] = Convert.ToByte(u16SendIDConut / 256);
                    data[1] = Convert.ToByte(u16SendIDConut % 256);
                    data[2] = 0;   //Modbus协议标识符
                    data[3] = 0;
                    data[4] = 0;    //此后字节长度
                    data[5] = 6;
                    data[6] = Convert.ToByte(nuWMultiRegDeviceAddr.Value);
                    data[7] = 16; //Write Hold Register
                    data[8] = (byte)((nuWMultiRegRegAddr.Value - 40001) / 256);
                    data[9] = Convert.ToByte((nuWMultiRegRegAddr.Value - 40001) % 256);
                    if (nuWMultiRegDeviceAnt.Value != 0)
                        data[13] = Convert.ToByte(nuWMultiRegDeviceAnt.Value - 1);
                    else
                        data[13] = Convert.ToByte(nuWMultiRegDeviceAnt.Value);
                    if (cbWMultiRegTagBank.SelectedIndex == 0)
                    {
                        data[14] = 0;
                        if (m_FontIdx == 0)  //简体
                        {
                            str = "写密码区数据";
                        }
                        else if (m_FontIdx == 1)  //繁体
                        {
                            str = "寫密碼區數據";
                        }
                        else  //英文
                        {
                            str = "Write password area data";
                        }
                    }
                    else if (cbWMultiRegTagBank.SelectedIndex == 1)
                    {
                        data[14] = 1;
                        if (m_FontIdx == 0)  //简体
                        {
                            str = "写EPC区数据";
                        }
                        else if (m_FontIdx == 1)  //繁体
                        {
                            str = "寫EPC區數據";
                        }
                        else  //英文
                        {
                            str = "Write EPC area data";
                        }
                    }
                    else if (cbWMultiRegTagBank.SelectedIndex == 2)
                    {
                        data[14] = 2;
                        if (m_FontIdx == 0)  //简体
                        {
                            str = "写TID区数据";
                        }
                        else if (m_FontIdx == 1)  //繁体
                        {
                            str = "寫TID區數據";
                        }
                        else  //英文
                        {
                            str = "Write TID area data";
                        }
                    }
                    else if (cbWMultiRegTagBank.SelectedIndex == 3)
                    {
                        data[14] = 3;
                        if (m_FontIdx == 0)  //简体
                        {
                            str = "写USER区数据";
                        }
                        else if (m_FontIdx == 1)  //繁体
                        {
                            str = "寫USER區數據";
                        }
                        else  //英文
                        {
                            str = "Write USER area data";
                        }
                    }
                    else
                    {
                        if (m_FontIdx == 0)  //简体
                        {
                            MessageBox.Show("请选择要写的标签内存区域");
                        }
                        else if (m_FontIdx == 1)  //繁体
                        {
                            MessageBox.Show("請選擇要寫的標籤內存區域");
                        }
                        else  //英文
                        {
                            MessageBox.Show("Please select the label memory area to be Write");
                        }
                        return;
                    }
                    data[15] = 0;
                    data[16] = Convert.ToByte(nuWMultiRegTagAddr.Value);

                    String[] sTmpStrings = CMDMethod.StringToStringArray(htbWMultiRegTagHexData.Text.ToUpper(), 2);
                    if (sTmpStrings == null) //字符无效
                    {
                        if (m_FontIdx == 0)  //简体
                        {
                            MessageBox.Show("输入字符无效");
                        }
                        else if (m_FontIdx == 1)  //繁体
                        {
                            MessageBox.Show("輸入字符無效");
                        }
                        else  //英文
                        {
                            MessageBox.Show("Invalid input characters");
                        }
                        return;
                    }

                    byte[] sByte = CMDMethod.StringArrayToByteArray(sTmpStrings, sTmpStrings.Length);

                    byte count = Convert.ToByte((sTmpStrings.Length / 2 + sTmpStrings.Length % 2) * 2);
                    // Replaces the placeholder length of 6 with the real length of everything
                    // after the header: 11 fixed bytes plus the data. Example: count 6 gives 17.
                    data[5] = Convert.ToByte(count + 11);
                    data[12] = Convert.ToByte(count + 4);
                    sByte.CopyTo(data, 17);

                    nuWMultiRegCount.Value = 2 + count / 2;
                    data[10] = (byte)(nuWMultiRegCount.Value / 256);
                    data[11] = Convert.ToByte(nuWMultiRegCount.Value % 256);
                    WriteLog(ModbusLrtxtLog, str + "->标签内存区域开始地址:" + nuWMultiRegTagAddr.Value + " -> 标签数据:" + htbWMultiRegTagHexData.Text.ToUpper(), 0);
                    ModbusLrtxtLog_Flag = true;
                    if (ckDisplayLog.Checked)
                    {
                        ckDisplayLog.Checked = false;
                    }
                    m_bDisplayLog = false;
                    // The frame is 17 bytes plus the padded data; the counter here is not
                    // incremented after sending, unlike in the single-register write.
                    byte[] pSendData = new byte[17 + count];
                    Array.Copy(data, 0, pSendData, 0, 17 + count);
                    MyReader.SendMessage(pSendData);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }
        }


        /// <summary>
        /// Picking the EPC bank (index 1) sets the tag start address to 2; every other bank sets it
        /// to 0.
        /// </summary>
        private void cbWMultiRegTagBank_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbWMultiRegTagBank.SelectedIndex == 0)
            {
                nuWMultiRegTagAddr.Value = 0;
            }
            else if (cbWMultiRegTagBank.SelectedIndex == 1)
            {
                nuWMultiRegTagAddr.Value = 2;
            }
            else
            {
                nuWMultiRegTagAddr.Value = 0;
            }
        }

        private void cbWMultiRegASCIICheck_CheckedChanged(object sender, EventArgs e)
        {
            // The ASCII box can only be typed in while its checkbox is checked.
            tbWMultiRegTagASCII.Enabled = cbWMultiRegASCIICheck.Checked;
        }

        private void tbWMultiRegTagASCII_TextChanged(object sender, EventArgs e)
        {
            string s = tbWMultiRegTagASCII.Text;
            // Encodes the text with the default code page and writes each byte as uppercase hex
            // followed by a space. "AB" becomes "41 42 ".
            byte[] byStr = System.Text.Encoding.Default.GetBytes(s); //默认是System.Text.Encoding.Default.GetBytes(str)

            StringBuilder sbValue = new StringBuilder();
            foreach (byte b in byStr)
                sbValue.Append(b.ToString("X") + (" "));
            // Each change overwrites the hex box that butWMultiRegTagData_Click parses, so any hex
            // typed there earlier is lost.
            htbWMultiRegTagHexData.Text = sbValue.ToString();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call and only when
            // it exists; base.Dispose always runs afterwards.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
