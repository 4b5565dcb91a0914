/*
 * Handles the reader's setup pages: menu items that open their tab pages, reading and writing the
 * network block, reading and writing the device's MAC and system information, and starting a
 * firmware upload. Click handlers build fixed-layout byte blocks from the form controls and hand
 * them to MyReader. The Process* handlers take a MessageTran reply, judge success by the length of
 * AryData, decode it into the shared m_cur* structures or m_ReaderMacAddress, and log in
 * simplified Chinese, traditional Chinese or English according to m_FontIdx.
 * m_curDeviceNetWorkParameter serves both as the staging area for a set and as the target of a
 * get. timer3 and timer2 are started here while tabCtrMain is disabled.
 */
#region
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using PridaBex;

#endregion

namespace UHFDemo
{
    public partial class HRUHFDemo : Form
    {

        #region 设备升级
        /// <summary>
        /// Opens the firmware upgrade page. The other menu handlers below follow the same pattern,
        /// each with its own fixed page field.
        /// </summary>
        private void Menu_DeviceVerUpData_Click(object sender, EventArgs e)
        {
            var tsmi = (ToolStripMenuItem)sender;
            // Drops the first five characters of the menu item name and adds "Pag", so
            // "Menu_DeviceVerUpData" becomes "PagDeviceVerUpData". A name shorter than five
            // characters makes Substring throw.
            string tabName = "Pag" + tsmi.Name.Substring(5, tsmi.Name.Length - 5);
            // When tabControlCheckHave returns true for the computed name, nothing is added or
            // selected.
            if (tabControlCheckHave(tabCtrMain, tabName)) return;
            tabCtrMain.TabPages.Add(PagDeviceVerUpData);
            tabCtrMain.SelectTab(PagDeviceVerUpData);
        }
        #endregion

        #region 标签清点
        /// <summary>
        /// Opens the tag inventory page. For example, "Menu_InventoryTag" is turned into the name
        /// "PagInventoryTag".
        /// </summary>
        private void Menu_InventoryTag_Click(object sender, EventArgs e)
        {
            var tsmi = (ToolStripMenuItem)sender;
            string tabName = "Pag" + tsmi.Name.Substring(5, tsmi.Name.Length - 5);
            if (tabControlCheckHave(tabCtrMain, tabName)) return;
            tabCtrMain.TabPages.Add(PagInventoryTag);
            tabCtrMain.SelectTab(PagInventoryTag);
        }
        #endregion

        #region 标签操作
        /// <summary>
        /// Opens the tag access page in the same way.
        /// </summary>
        private void Menu_TagAccess_Click(object sender, EventArgs e)
        {
            var tsmi = (ToolStripMenuItem)sender;
            string tabName = "Pag" + tsmi.Name.Substring(5, tsmi.Name.Length - 5);
            if (tabControlCheckHave(tabCtrMain, tabName)) return;
            tabCtrMain.TabPages.Add(PagTagAccess);
            tabCtrMain.SelectTab(PagTagAccess);
        }
        #endregion
                
        #region 主动模式 标签清点
        /// <summary>
        /// Opens the active-mode inventory page in the same way.
        /// </summary>
        private void Menu_ActiveDeviceInventoryTag_Click(object sender, EventArgs e)
        {
            var tsmi = (ToolStripMenuItem)sender;
            string tabName = "Pag" + tsmi.Name.Substring(5, tsmi.Name.Length - 5);
            if (tabControlCheckHave(tabCtrMain, tabName)) return;
            tabCtrMain.TabPages.Add(PagActiveDeviceInventoryTag);
            tabCtrMain.SelectTab(PagActiveDeviceInventoryTag);
        }
        #endregion

        #region RTU TCP 测试
        /// <summary>
        /// Opens the Modbus RTU/TCP test page in the same way.
        /// </summary>
        private void Menu_ModBusRtuTcpTest_Click(object sender, EventArgs e)
        {
            var tsmi = (ToolStripMenuItem)sender;
            string tabName = "Pag" + tsmi.Name.Substring(5, tsmi.Name.Length - 5);
            if (tabControlCheckHave(tabCtrMain, tabName)) return;
            tabCtrMain.TabPages.Add(PagModBusRtuTcpTest);
            tabCtrMain.SelectTab(PagModBusRtuTcpTest);
        }
        #endregion


        #region RTU输出使能

        private void ckModbusAutoOutEn_CheckedChanged(object sender, EventArgs e)
        {
            // The Modbus address panel can be edited only while automatic output is checked.
            plModbusAddr.Enabled = ckModbusAutoOutEn.Checked;
        }
        #endregion


        #region 访问密码区域选择
        /// <summary>
        /// Presets the start word and word count for the chosen memory bank. Any index above 1, or
        /// -1 when nothing is selected, falls into the last branch.
        /// </summary>
        private void cbAccessBank_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbAccessBank.SelectedIndex == 0)        //访问密码区
            {
                // Words 0 to 3, four words in all, cover the reserved bank.
                txtWordAdd.Value = 0;
                txtWordCnt.Value = 4;       //缺省读出预留区内的访问密码
            }
            else if (cbAccessBank.SelectedIndex == 1)   //EPC区
            {
                // Six words starting at word 2 means words 2 through 7, which is 12 bytes.
                txtWordAdd.Value = 2;
                txtWordCnt.Value = 6;       //缺省读出EPC区内的PC值和EPC值
            }
            else                                        //其他区
            {
                txtWordAdd.Value = 0;
                txtWordCnt.Value = 6;       //默认全读
            }
        }
        #endregion

        #region 设备NetWork区数据

        //设置设备网络参数，以main line为例，需要设置CMD、网络参数、操作状态等信息
        private void btnDefaultNetParameter_Click(object sender, EventArgs e)
        {
            // Only fills the form with defaults; nothing is sent until btnSetNetParameter_Click
            // runs.
            SipAddress.IpAddressStr = "192.168.1.168";
            SipNetMask.IpAddressStr = "255.255.255.0";
            SipGateWay.IpAddressStr = "192.168.1.1";

            txtRouterSSID.Text = "WIFI_SSID";
            cbEncryption.Text = "auto";
            txtWiFiPassword.Text = "12345678";

            cbNetLinkMode.SelectedIndex = 0; // TCP客户端
            cbNetWorkMode.SelectedIndex = 0; // 临时网络
            texRemoteServerIP.Text = "192.168.1.169";
            txtTcpIpPort.Text = "20058";
        }
        public void ConvertLocalIP(string IP)
        {
            string[] strIP = IP.Split('.');
            m_curDeviceNetWorkParameter.LocalIP[0] = Convert.ToByte(strIP[0]);
            m_curDeviceNetWorkParameter.LocalIP[1] = Convert.ToByte(strIP[1]);
            m_curDeviceNetWorkParameter.LocalIP[2] = Convert.ToByte(strIP[2]);
            m_curDeviceNetWorkParameter.LocalIP[3] = Convert.ToByte(strIP[3]);
        }

        /// <summary>
        /// Same parsing as ConvertLocalIP, written into NetMask.
        /// </summary>
        public void ConvertNetMask(string IP)
        {
            string[] strIP = IP.Split('.');
            m_curDeviceNetWorkParameter.NetMask[0] = Convert.ToByte(strIP[0]);
            m_curDeviceNetWorkParameter.NetMask[1] = Convert.ToByte(strIP[1]);
            m_curDeviceNetWorkParameter.NetMask[2] = Convert.ToByte(strIP[2]);
            m_curDeviceNetWorkParameter.NetMask[3] = Convert.ToByte(strIP[3]);
        }

        /// <summary>
        /// Same parsing as ConvertLocalIP, written into GateWay.
        /// </summary>
        public void ConvertGateWay(string IP)
        {
            string[] strIP = IP.Split('.');
            m_curDeviceNetWorkParameter.GateWay[0] = Convert.ToByte(strIP[0]);
            m_curDeviceNetWorkParameter.GateWay[1] = Convert.ToByte(strIP[1]);
            m_curDeviceNetWorkParameter.GateWay[2] = Convert.ToByte(strIP[2]);
            m_curDeviceNetWorkParameter.GateWay[3] = Convert.ToByte(strIP[3]);
        }

        //获取设备网络参数，以main line为例，需要设置CMD、操作状态等信息
        private void btnGetNetParameter_Click(object sender, EventArgs e)
        {
            // The form is blanked before the request goes out, so the controls show no old values
            // until something refills them.
            SipAddress.IpAddressStr = "";
            SipNetMask.IpAddressStr = "0";
            SipGateWay.IpAddressStr = "0";

            txtRouterSSID.Text = "";
            cbEncryption.Text = "";
            txtWiFiPassword.Text = "";

            // An index of -1 leaves both combo boxes with no selection.
            cbNetLinkMode.SelectedIndex = -1;
            cbNetWorkMode.SelectedIndex = -1;
            texRemoteServerIP.Text = "";
            txtTcpIpPort.Text = "";
            // Only sends the request; this method reads nothing back.
            MyReader.GetNetWorkParameter(m_curDevicesActivityParameter.btReaderAddr);
        }
        // 处理获取网络参数
        private void ProcessGetNetParameter(MessageTran msgTran)
        {
            string strErrorCode = string.Empty;

            // Only a 128-byte payload counts as success. Its layout matches the block built in
            // btnSetNetParameter_Click: 0-3 local IP, 4-7 mask, 8-11 gateway, 12-35 SSID, 36-59
            // encryption, 60-83 password, 84 link mode, 85 network mode, 86-121 server IP and
            // 122-126 port.
            if (msgTran.AryData.Length == 128)
            {
                // Each loop runs to the current length of its target array. After a set, the
                // arrays hold 24, 24, 24, 36 and 5 bytes, which are the widths the offsets here
                // assume.
                for (int cnt = 0; cnt < m_curDeviceNetWorkParameter.LocalIP.Length; cnt++)
                { m_curDeviceNetWorkParameter.LocalIP[cnt] = msgTran.AryData[cnt]; }
                for (int cnt = 0; cnt < m_curDeviceNetWorkParameter.NetMask.Length; cnt++)
                { m_curDeviceNetWorkParameter.NetMask[cnt] = msgTran.AryData[4 + cnt]; }
                for (int cnt = 0; cnt < m_curDeviceNetWorkParameter.GateWay.Length; cnt++)
                { m_curDeviceNetWorkParameter.GateWay[cnt] = msgTran.AryData[8 + cnt]; }
                for (int cnt = 0; cnt < m_curDeviceNetWorkParameter.wifista_ssid.Length; cnt++)
                { m_curDeviceNetWorkParameter.wifista_ssid[cnt] = msgTran.AryData[12 + cnt]; }
                for (int cnt = 0; cnt < m_curDeviceNetWorkParameter.wifista_encryption.Length; cnt++)
                { m_curDeviceNetWorkParameter.wifista_encryption[cnt] = msgTran.AryData[36 + cnt]; }
                for (int cnt = 0; cnt < m_curDeviceNetWorkParameter.wifista_password.Length; cnt++)
                { m_curDeviceNetWorkParameter.wifista_password[cnt] = msgTran.AryData[60 + cnt]; }
                // Single bytes that hold the combo box indexes, as written by the set handler.
                m_curDeviceNetWorkParameter.u8NetLinkMode = msgTran.AryData[84];
                m_curDeviceNetWorkParameter.u8NetWorkMode = msgTran.AryData[85];
                for (int cnt = 0; cnt < m_curDeviceNetWorkParameter.ClientIP.Length; cnt++)
                { m_curDeviceNetWorkParameter.ClientIP[cnt] = msgTran.AryData[86 + cnt]; }
                // The port arrives as text bytes, so "20058" fills 122 to 126.
                for (int cnt = 0; cnt < m_curDeviceNetWorkParameter.TcpIpPort.Length; cnt++)
                { m_curDeviceNetWorkParameter.TcpIpPort[cnt] = msgTran.AryData[122 + cnt]; }

                // Passes the reply's command code on to RefreshReadSetting once the structure has
                // been filled.
                RefreshReadSetting(msgTran.Cmd);
                if (m_FontIdx == 0)
                    WriteLog(lrtxtLog, "获取网络参数->成功", 0);
                else if (m_FontIdx == 1)
                    WriteLog(lrtxtLog, "獲取網絡參數->成功", 0);
                else
                    WriteLog(lrtxtLog, "Get network parameters -> success", 0);
            }
            else
            {
                // For any other length, the first data byte is taken as the error code.
                strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                if (m_FontIdx == 0)
                    WriteLog(lrtxtLog, "获取网络参数->失败,失败原因: " + strErrorCode, 1);
                else if (m_FontIdx == 1)
                    WriteLog(lrtxtLog, "獲取網絡參數->失敗,失敗原因: " + strErrorCode, 1);
                else
                    WriteLog(lrtxtLog, "Get network parameters -> failure, failure reason: " + strErrorCode, 1);
            }
        }



        //设置设备网络参数，以main line为例，需要设置CMD、网络参数、操作状态等信息
        private void btnSetNetParameter_Click(object sender, EventArgs e)
        {
            // Byte 127 is never written and is sent as zero.
            Byte[] SendData = new byte[128];
            Int32 cnt = 0;
            try
            {
                // A malformed address throws here, before any field is changed or anything is
                // sent.
                ConvertLocalIP(SipAddress.IpAddressStr); //获取并转换data
                ConvertNetMask(SipNetMask.IpAddressStr); //获取并转换data
                ConvertGateWay(SipGateWay.IpAddressStr); //获取并转换data

                // These arrays are replaced by the encoded text, then cut or zero-padded back to
                // their field widths, so a long text never overlaps the next field and the reply
                // parsed in ProcessGetNetParameter fills whole fields.
                m_curDeviceNetWorkParameter.wifista_ssid = System.Text.Encoding.Default.GetBytes(txtRouterSSID.Text);
                m_curDeviceNetWorkParameter.wifista_encryption = System.Text.Encoding.Default.GetBytes(cbEncryption.Text);
                m_curDeviceNetWorkParameter.wifista_password = System.Text.Encoding.Default.GetBytes(txtWiFiPassword.Text);
                // Array.Resize pads with zeros or cuts to 24 bytes, so an empty SSID becomes 24
                // zero bytes.
                Array.Resize(ref m_curDeviceNetWorkParameter.wifista_ssid, 24);
                Array.Resize(ref m_curDeviceNetWorkParameter.wifista_encryption, 24);
                Array.Resize(ref m_curDeviceNetWorkParameter.wifista_password, 24);

                // With no selection, SelectedIndex is -1 and Convert.ToByte throws
                // OverflowException, so the set stops with a message box.
                m_curDeviceNetWorkParameter.u8NetLinkMode = Convert.ToByte(cbNetLinkMode.SelectedIndex);
                m_curDeviceNetWorkParameter.u8NetWorkMode = Convert.ToByte(cbNetWorkMode.SelectedIndex);
                // The server IP and port are sent as text bytes, not as numbers. For example, port
                // "20058" fills the five bytes of the port field starting at 122.
                m_curDeviceNetWorkParameter.ClientIP = System.Text.Encoding.Default.GetBytes(texRemoteServerIP.Text);
                m_curDeviceNetWorkParameter.TcpIpPort = System.Text.Encoding.Default.GetBytes(txtTcpIpPort.Text);
                Array.Resize(ref m_curDeviceNetWorkParameter.ClientIP, 36);
                Array.Resize(ref m_curDeviceNetWorkParameter.TcpIpPort, 5);

                // Each address array is assumed to be four bytes long, matching the 4-byte slots
                // at 0, 4 and 8.
                m_curDeviceNetWorkParameter.LocalIP.CopyTo(SendData, 0);
                m_curDeviceNetWorkParameter.NetMask.CopyTo(SendData, 4);
                m_curDeviceNetWorkParameter.GateWay.CopyTo(SendData, 8);

                for (cnt = 0; cnt < m_curDeviceNetWorkParameter.wifista_ssid.Length; cnt++)
                    SendData[12 + cnt]= m_curDeviceNetWorkParameter.wifista_ssid[cnt];
                for( cnt = 0; cnt < m_curDeviceNetWorkParameter.wifista_encryption.Length; cnt++)
                    SendData[36 + cnt] = m_curDeviceNetWorkParameter.wifista_encryption[cnt];
                for ( cnt = 0; cnt < m_curDeviceNetWorkParameter.wifista_password.Length; cnt++)
                    SendData[60 + cnt] = m_curDeviceNetWorkParameter.wifista_password[cnt];
                // The mode indexes go into the same positions, 84 and 85, that
                // ProcessGetNetParameter reads.
                SendData[84] = m_curDeviceNetWorkParameter.u8NetLinkMode;
                SendData[85] = m_curDeviceNetWorkParameter.u8NetWorkMode;
                for ( cnt = 0; cnt < m_curDeviceNetWorkParameter.ClientIP.Length; cnt++)
                    SendData[86 + cnt] = m_curDeviceNetWorkParameter.ClientIP[cnt];
                for ( cnt = 0; cnt < m_curDeviceNetWorkParameter.TcpIpPort.Length; cnt++)
                    SendData[122 + cnt] = m_curDeviceNetWorkParameter.TcpIpPort[cnt];

                // The whole 128-byte block goes to the reader at the current reader address.
                MyReader.SetNetWorkParameter(m_curDevicesActivityParameter.btReaderAddr, SendData);
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); return; }


            // A block that could not be built returns above, so the tabs are locked and the
            // countdown shows only once the block has been handed to the reader.
            timer3.Enabled = true;
            // The countdown starts at 13. Each tick lowers it before showing it, so the label
            // reads 12 down to 0.
            SetNetWorkParameter_XS = 13;
            tabCtrMain.Enabled = false;

        }   //设置设备网络参数

        /// <summary>
        /// Runs each tick while a network set is pending. The counter is lowered first, and at zero
        /// the tabs are enabled again and the label is hidden in the same tick.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {
            SetNetWorkParameter_XS--;

            if (m_FontIdx == 0)
                lbSetNetParameter.Text = "正在重新分配网络参数，请稍后" + SetNetWorkParameter_XS + "秒";
            else if (m_FontIdx == 1)
                lbSetNetParameter.Text = "正在重新分配網絡參數，請稍後" + SetNetWorkParameter_XS + "秒";
            else
                lbSetNetParameter.Text = "SetNetParameter,please wait" + SetNetWorkParameter_XS + "S";
            lbSetNetParameter.Visible = true;

            // Nothing else ends the lock. The timer stops here after 13 ticks, whether or not the
            // reader has replied.
            if (SetNetWorkParameter_XS == 0)
            {
                timer3.Enabled = false;
                tabCtrMain.Enabled = true;
                lbSetNetParameter.Visible = false;
            }
        }

        //处理设置设备网络参数
        private void ProcessSetNetParameter(MessageTran msgTran)
        {
            string strErrorCode = string.Empty;

            // Success needs exactly one data byte with the value 0. The inner if has no else, so a
            // longer reply or a nonzero byte falls through to the failure log below.
            if (msgTran.AryData.Length == 1)
                if (msgTran.AryData[0] == 0)
                {
                    if (m_FontIdx == 0)
                        WriteLog(lrtxtLog, "设置网络参数->成功", 0);
                    else if (m_FontIdx == 1)
                        WriteLog(lrtxtLog, "設置網絡參數->成功", 0);
                    else
                        WriteLog(lrtxtLog, "Set network parameters -> success", 0);

                    return;
                }

            // On failure, the first data byte is read as the error code, as in the other reply
            // handlers.
            strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
            if (m_FontIdx == 0)
                WriteLog(lrtxtLog, "设置网络参数->失败,失败原因: " + strErrorCode, 1);
            else if (m_FontIdx == 1)
                WriteLog(lrtxtLog, "設置網絡參數->失敗,失敗原因: " + strErrorCode, 1);
            else
                WriteLog(lrtxtLog, "Set network parameters -> failure, failure reason: " + strErrorCode, 1);
        }

        private void cbNetLinkMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 disables panel13; any other index, including -1 after the form is cleared,
            // enables it.
            if (cbNetLinkMode.SelectedIndex == 0)
            {
                panel13.Enabled = false;
            }
            else
            {
                panel13.Enabled = true;
            }
        }

        private void cbNetWorkMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 disables the remote server address box and its label; every other index
            // enables them.
            if (cbNetWorkMode.SelectedIndex == 0)
            {
                texRemoteServerIP.Enabled = false;
                labRemoteServerIP.Enabled = false;
            } 
            else
            {
                texRemoteServerIP.Enabled = true;
                labRemoteServerIP.Enabled = true;
            }
        }

        #endregion

        #region K线->自动、手动、断触发操作

        //——设置K线手动触发参数K线->自动、手动、断触发操作>
        private void ckKWriteTag_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons follow the check box, so their choice can be changed only while
            // writing is on.
            rbKWrite10_1.Enabled = ckKWriteTag.Checked;
            rbKWrite16_1.Enabled = ckKWriteTag.Checked;

        }
        //——选择标签类型——>
        private void cbTagDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes 3 and above enable the access password group; 0 to 2 and -1 disable it.
            if (cbTagDataType.SelectedIndex > 2)
            {
                gbInvAccesspwd.Enabled = true;
            }
            else 
            {
                gbInvAccesspwd.Enabled = false; 
            }
        }


        #endregion

        #region 设备出厂信息
        //获取本机时间
        private void timer1_Tick(object sender, EventArgs e)
        {
            // While this box is checked, every tick overwrites the birth time picker with the
            // local time, including a value just loaded from the device. Unchecking it keeps the
            // last value.
            if (cbRefreshTime.Checked)
            {
                DtpDeviceBirthTime.Value = System.DateTime.Now;

            }
            
        }

        private void btnGetReaderMacAddress_Click(object sender, EventArgs e)
        {
            // Only sends the request; a six-byte reply is decoded in ProcessGetReaderMacAddress.
            MyReader.GetReaderMacAddress(m_curDevicesActivityParameter.btReaderAddr);
        }

        private void btnGetHardwareParameter_Click(object sender, EventArgs e)
        {
            MyReader.GetSystemParameter(m_curDevicesActivityParameter.btReaderAddr,1);//0表示modem类型，1表示外设类型
        }

        /// <summary>
        /// Handles two kinds of reply, told apart by the length of AryData: exactly 6 bytes is a
        /// MAC, and 126 or more is a system information block. Any other length is logged as a
        /// failure.
        /// </summary>
        private void ProcessGetReaderMacAddress(MessageTran msgTran)
        {
            if (msgTran.AryData.Length == 6)//读取MAC
            {
                // The stored copy is also what ProcessSetReaderMacAddress prints on success.
                Array.Copy(msgTran.AryData, 0, m_ReaderMacAddress, 0, 6);
                RefreshMyControl RFMyControl = new RefreshMyControl(() =>
                {
                    // Each byte is shown as two upper-case hex digits, so 10 becomes "0A".
                    htxtMacAddress0.Text = string.Format("{0:X2}", m_ReaderMacAddress[0]);
                    htxtMacAddress1.Text = string.Format("{0:X2}", m_ReaderMacAddress[1]);
                    htxtMacAddress2.Text = string.Format("{0:X2}", m_ReaderMacAddress[2]);
                    htxtMacAddress3.Text = string.Format("{0:X2}", m_ReaderMacAddress[3]);
                    htxtMacAddress4.Text = string.Format("{0:X2}", m_ReaderMacAddress[4]);
                    htxtMacAddress5.Text = string.Format("{0:X2}", m_ReaderMacAddress[5]);
                });
                // Invoke runs the update on the thread that owns the panel and waits for it, so
                // the controls are changed on their own thread.
                plDeviceSN.Invoke(RFMyControl);
                if(m_FontIdx==0)
                WriteLog(lrtxtLog, "获取设备SN->成功 S/N:" + CMDMethod.ByteArrayToString(m_ReaderMacAddress, 0, 6), 0);
                else if(m_FontIdx == 1)
                    WriteLog(lrtxtLog, "獲取設備SN->成功 S/N:" + CMDMethod.ByteArrayToString(m_ReaderMacAddress, 0, 6), 0);
                else
                    WriteLog(lrtxtLog, "Get Device SN->Success S/N:" + CMDMethod.ByteArrayToString(m_ReaderMacAddress, 0, 6), 0);
                return;
            }
            else if(msgTran.AryData.Length >= 126)
            {
                try
                {
                    // Slots are 0-23 name, 24-47 model, 48-71 main board, 72-87 IMEI, 88-107
                    // ICCID, 108-119 network MAC, 120-125 birth time and 126-127 LoRa address.
                    Array.Copy(msgTran.AryData, 0, m_curDeviceSystemParameterRx.btDeviceName, 0, 24);
                    Array.Copy(msgTran.AryData, 24, m_curDeviceSystemParameterRx.btDeviceModel, 0, 24);
                    Array.Copy(msgTran.AryData, 48, m_curDeviceSystemParameterRx.btMianBoard, 0, 24);
                    Array.Copy(msgTran.AryData, 72, m_curDeviceSystemParameterRx.btDeviceIMEI, 0, 16);
                    Array.Copy(msgTran.AryData, 88, m_curDeviceSystemParameterRx.btDeviceICCID, 0, 20);
                    Array.Copy(msgTran.AryData, 108, m_curDeviceSystemParameterRx.btDeviceNetMac, 0, 12);
                    Array.Copy(msgTran.AryData, 120, m_curDeviceSystemParameterRx.btDeviceBirthTime, 0, 6);
                    // With 126 or 127 bytes, btLoraAddr is left as it was, and its old bytes are
                    // shown below.
                    if(msgTran.AryData.Length == 128)
                        Array.Copy(msgTran.AryData, 126, m_curDeviceSystemParameterRx.btLoraAddr, 0, 2);

                    RefreshMyControl RFMyControl = new RefreshMyControl(() =>
                    {
                        // GetString decodes each whole slot, so unused zero bytes stay in the text
                        // as '\0' characters.
                        textDeviceName.Text = Encoding.Default.GetString(m_curDeviceSystemParameterRx.btDeviceName);
                        textDeviceModel.Text = Encoding.Default.GetString(m_curDeviceSystemParameterRx.btDeviceModel);
                        textMianBoard.Text = Encoding.Default.GetString(m_curDeviceSystemParameterRx.btMianBoard);
                        textDeviceIMEI.Text = Encoding.Default.GetString(m_curDeviceSystemParameterRx.btDeviceIMEI);
                        textDeviceICCID.Text = Encoding.Default.GetString(m_curDeviceSystemParameterRx.btDeviceICCID);
                        textDeviceNetMac.Text = Encoding.Default.GetString(m_curDeviceSystemParameterRx.btDeviceNetMac);

                        // Birth time bytes are a two-digit year, then month, day, hour, minute and
                        // second. For example, {24,5,1,9,3,7} becomes "2024-05-01 09:03:07", which
                        // is then set as the picker's Text.
                        String str = "20";
                        str += m_curDeviceSystemParameterRx.btDeviceBirthTime[0].ToString("D2") + "-";
                        str += m_curDeviceSystemParameterRx.btDeviceBirthTime[1].ToString("D2") + "-";
                        str += m_curDeviceSystemParameterRx.btDeviceBirthTime[2].ToString("D2") + " ";
                        str += m_curDeviceSystemParameterRx.btDeviceBirthTime[3].ToString("D2") + ":";
                        str += m_curDeviceSystemParameterRx.btDeviceBirthTime[4].ToString("D2") + ":";
                        str += m_curDeviceSystemParameterRx.btDeviceBirthTime[5].ToString("D2");
                        DtpDeviceBirthTime.Text = str;


                        htxtLoraAddress0.Text = string.Format("{0:X2}", m_curDeviceSystemParameterRx.btLoraAddr[0]);
                        htxtLoraAddress1.Text = string.Format("{0:X2}", m_curDeviceSystemParameterRx.btLoraAddr[1]);


                        // "4G" is tested first, so a model containing both "4G" and "K7" enables
                        // only the DTU group.
                        if (CMDMethod.SubstringCount(textDeviceModel.Text, "4G") > 0)
                        {
                            gbDeviceDTUParameter.Enabled = true;
                            gbNetParameter.Enabled = false; 
                        }
                        else if (CMDMethod.SubstringCount(textDeviceModel.Text, "K7") > 0)
                        {
                            gbDeviceDTUParameter.Enabled = false;
                            gbNetParameter.Enabled = false;
                        }
                        else
                        {
                            gbDeviceDTUParameter.Enabled = false;
                            gbNetParameter.Enabled = true;
                        }

                    });
                    // An exception thrown in the copies or inside the invoked update goes to the
                    // catch below, and no success line is written.
                    plDeviceSystemParameter.Invoke(RFMyControl);

                    WriteLog(lrtxtLog, "获取系統信息->成功", 0);
                }
                catch
                {

                }

                return;
            }

            // For any length other than 6 or 126 and up, the first data byte is read as the error
            // code.
            var strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
            if (m_FontIdx == 0)
                WriteLog(lrtxtLog, "获取系統信息->失败,失败原因: " + strErrorCode, 1);
            else if (m_FontIdx == 1)
                WriteLog(lrtxtLog, "獲取系統信息->失敗,失敗原因: " + strErrorCode, 1);
            else
                WriteLog(lrtxtLog, "Get system information->Failure, failure reason: " + strErrorCode, 1);
        }




        /// <summary>
        /// Builds a six-byte MAC from the six hex boxes and sends it.
        /// </summary>
        private void btnSetReaderMacAddress_Click(object sender, EventArgs e)
        {
            try
            {
                Byte[] SendData = new Byte[6];
                // Each box is parsed as base-16 text, so "A5" gives 165. Text that is empty, not
                // hex, or above FF throws and is shown in a message box.
                SendData[0] = Convert.ToByte(htxtMacAddress0.Text, 16);
                SendData[1] = Convert.ToByte(htxtMacAddress1.Text, 16);
                SendData[2] = Convert.ToByte(htxtMacAddress2.Text, 16);
                SendData[3] = Convert.ToByte(htxtMacAddress3.Text, 16);
                SendData[4] = Convert.ToByte(htxtMacAddress4.Text, 16);
                SendData[5] = Convert.ToByte(htxtMacAddress5.Text, 16);
                // The reader address here is fixed at 0, unlike the other commands, which use the
                // current reader address. The number is kept for the success line of the reply.
                SendData.CopyTo(m_ReaderMacAddress, 0);
                MyReader.SetReaderMacAddress(0, SendData);
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Packs the system information fields into a 126-byte block and sends it with the same
        /// command as the MAC set, at the current reader address.
        /// </summary>
        private void btnSetHardwareParameter_Click(object sender, EventArgs e)
        {
            // The block has no LoRa slot, and any part of a slot that no text fills stays zero.
            Byte[] SendData = new Byte[126];
            try
            {
                // Text is trimmed and encoded with the system default code page. How many bytes a
                // character takes depends on that code page, and the slot widths further down are
                // counted in bytes.
                m_curDeviceSystemParameterTx.btDeviceName = Encoding.Default.GetBytes(textDeviceName.Text.Trim());
                m_curDeviceSystemParameterTx.btDeviceModel = Encoding.Default.GetBytes(textDeviceModel.Text.Trim());
                m_curDeviceSystemParameterTx.btMianBoard = Encoding.Default.GetBytes(textMianBoard.Text.Trim());
                m_curDeviceSystemParameterTx.btDeviceIMEI = Encoding.Default.GetBytes(textDeviceIMEI.Text.Trim());
                m_curDeviceSystemParameterTx.btDeviceICCID = Encoding.Default.GetBytes(textDeviceICCID.Text.Trim());
                m_curDeviceSystemParameterTx.btDeviceNetMac = Encoding.Default.GetBytes(textDeviceNetMac.Text.Trim());

                // A Text too short for the substrings, or a non-numeric pair, throws, and nothing
                // is sent.
                string birthTimeText = DtpDeviceBirthTime.Text;
                // The substring positions expect the picker's custom format "yyyy-MM-dd HH:mm:ss"
                // (set at load), which its Text keeps whatever sets the value, so
                // "2024-05-01 09:03:07" gives 24,5,1,9,3,7.
                m_curDeviceSystemParameterTx.btDeviceBirthTime[0] = Convert.ToByte((birthTimeText.Substring(2, 2)), 10);
                m_curDeviceSystemParameterTx.btDeviceBirthTime[1] = Convert.ToByte((birthTimeText.Substring(5, 2)), 10);
                m_curDeviceSystemParameterTx.btDeviceBirthTime[2] = Convert.ToByte((birthTimeText.Substring(8, 2)), 10);
                m_curDeviceSystemParameterTx.btDeviceBirthTime[3] = Convert.ToByte((birthTimeText.Substring(11, 2)), 10);
                m_curDeviceSystemParameterTx.btDeviceBirthTime[4] = Convert.ToByte((birthTimeText.Substring(14, 2)), 10);
                m_curDeviceSystemParameterTx.btDeviceBirthTime[5] = Convert.ToByte((birthTimeText.Substring(17, 2)), 10);




                // Each field is copied up to the size of its slot (24, 24, 24, 16, 20 and 12 bytes),
                // so a longer text is cut and does not overwrite the next field. A birth time at
                // 120 fills up to 126, the size of the buffer.
                Array.Copy(m_curDeviceSystemParameterTx.btDeviceName, 0, SendData, 0, Math.Min(m_curDeviceSystemParameterTx.btDeviceName.Length, 24));
                Array.Copy(m_curDeviceSystemParameterTx.btDeviceModel, 0, SendData, 24, Math.Min(m_curDeviceSystemParameterTx.btDeviceModel.Length, 24));
                Array.Copy(m_curDeviceSystemParameterTx.btMianBoard, 0, SendData, 48, Math.Min(m_curDeviceSystemParameterTx.btMianBoard.Length, 24));
                Array.Copy(m_curDeviceSystemParameterTx.btDeviceIMEI, 0, SendData, 72, Math.Min(m_curDeviceSystemParameterTx.btDeviceIMEI.Length, 16));
                Array.Copy(m_curDeviceSystemParameterTx.btDeviceICCID, 0, SendData, 88, Math.Min(m_curDeviceSystemParameterTx.btDeviceICCID.Length, 20));
                Array.Copy(m_curDeviceSystemParameterTx.btDeviceNetMac, 0, SendData, 108, Math.Min(m_curDeviceSystemParameterTx.btDeviceNetMac.Length, 12));
                Array.Copy(m_curDeviceSystemParameterTx.btDeviceBirthTime, 0, SendData, 120, m_curDeviceSystemParameterTx.btDeviceBirthTime.Length);

                // ProcessSetReaderMacAddress logs the reply, printing the stored MAC bytes rather
                // than this block.
                MyReader.SetReaderMacAddress(m_curDevicesActivityParameter.btReaderAddr, SendData);
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Same success rule as ProcessSetNetParameter: exactly one data byte with the value 0.
        /// Anything else is logged as a failure using the error code in the first byte.
        /// </summary>
        private void ProcessSetReaderMacAddress(MessageTran msgTran)
        {
            string strErrorCode = string.Empty;

            if (msgTran.AryData.Length == 1)
                if (msgTran.AryData[0] == 0)
                {
                    if (m_FontIdx == 0)
                        WriteLog(lrtxtLog, "更新设备参数->成功 S/N:" + CMDMethod.ByteArrayToString(m_ReaderMacAddress, 0, 6), 0);
                    else if (m_FontIdx == 1)
                        WriteLog(lrtxtLog, "更新設備參數->成功 S/N:" + CMDMethod.ByteArrayToString(m_ReaderMacAddress, 0, 6), 0);
                    else
                        WriteLog(lrtxtLog, "Set Device Parameter->Success S/N:" + CMDMethod.ByteArrayToString(m_ReaderMacAddress, 0, 6), 0);
                    return;
                }

            strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
            if (m_FontIdx == 0)
                WriteLog(lrtxtLog, "更新设备参数->失败,失败原因: " + strErrorCode, 1);
            else if (m_FontIdx == 1)
                WriteLog(lrtxtLog, "更新設備參數->失敗,失敗原因: " + strErrorCode, 1);
            else
                WriteLog(lrtxtLog, "Set Device Parameter -> failure, failure reason: " + strErrorCode, 1);
        }
        #endregion

        #region 设备升级

        /// /////////////////////////
        /// 选择升级程序按钮
        /// /////////////////////////
        
        private void btOpenDeviceVerFile_Click(object sender, EventArgs e)
        {
            // Picks a .bin firmware file and shows its full path.
            OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
            OpenFileDialog1.Title = "BIN File";
            OpenFileDialog1.FileName = "";
            OpenFileDialog1.Filter = "BIN File(*.bin)|*.bin"; 
            OpenFileDialog1.ValidateNames = true;
            OpenFileDialog1.CheckFileExists = true;
            OpenFileDialog1.CheckPathExists = true;
            // The path is cleared before the dialog opens, so cancelling leaves it empty, and the
            // upload then fails to open the file.
            edtDeviceVerFilePath.Text = string.Empty;
            if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // GetFullPath turns the chosen name into an absolute path.
                edtDeviceVerFilePath.Text = System.IO.Path.GetFullPath(OpenFileDialog1.FileName.ToString().Trim());
            }
         }


        /// /////////////////////////
        /// 升级按钮
        /// /////////////////////////
        private void btUpDeviceVerFile_Click(object sender, EventArgs e)
        {
            // Reads the chosen firmware file into memory, splits it into 512-byte packets, sends
            // the opening download command with the file length, then locks the tabs and starts
            // timer2.
            int partialPacketBytes;

            // An empty or missing path is reported and nothing is sent.
            FileStream fs;
            try
            {
                fs = new FileStream(edtDeviceVerFilePath.Text, FileMode.Open, FileAccess.Read);
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); return; }
            BinaryReader sr = new BinaryReader(fs);  //将升级文件流导入sr

            // The cast to int means a file larger than int.MaxValue bytes is not supported.
            UpDateFileLength = (int)fs.Length;
            BinFilechar = new byte[UpDateFileLength];
            BinFilechar = sr.ReadBytes(UpDateFileLength);//读取所有二进制流，存入数组BinFilechar。
            // Closing the BinaryReader also closes the FileStream underneath it.
            sr.Close();

            // The count is rounded up to whole 512-byte packets: 1300 bytes gives 1300 % 512 =
            // 276, so 2 + 1 = 3 packets, while 1024 bytes gives exactly 2. An empty file gives 0.
            partialPacketBytes = UpDateFileLength % 512;
            if (partialPacketBytes != 0)
            {
                uFileTotalBlck = (UpDateFileLength / 512) + 1;
            }
            else
            {
                uFileTotalBlck = (UpDateFileLength / 512);
            }


            // Resets the shared transfer position and end flag before a new upload starts.
            this.uFileNowPos = 0;
            this.uFileEndFlag = 0;//不是结束标志

            
            if (m_FontIdx == 0)
                WriteLog(lrtxtLogFileStr, "文件总大小:" + UpDateFileLength + "Byte" + " 拆开成" + this.uFileTotalBlck + "个数据包发送", 0);
            else if (m_FontIdx == 1)
                WriteLog(lrtxtLogFileStr, "文件總大小:" + UpDateFileLength + "Byte" + " 拆開成" + this.uFileTotalBlck + "個數據包發送", 0);
            else
                WriteLog(lrtxtLogFileStr, "Total file size:" + UpDateFileLength + "Byte" + " Disassembled into" + this.uFileTotalBlck + "Packets sent", 0);

            //第一个参数为2表示升级主版
            tmpBuffer[0] = 2;
            // The file length goes into bytes 1 to 4 with the low byte first, so 1300 (0x514) is
            // stored as 0x14, 0x05, 0x00, 0x00. tmpBuffer must hold at least five bytes.
            tmpBuffer[1] = (Byte)UpDateFileLength;
            tmpBuffer[2] = (Byte)(UpDateFileLength >> 8);
            tmpBuffer[3] = (Byte)(UpDateFileLength >> 16);
            tmpBuffer[4] = (Byte)(UpDateFileLength >> 24); 
            // The opening command carries only the target type and the file length; the packets
            // themselves are not sent here.
            MyReader.DownloadPcDataToDeviceFlash(0x00, CMD.CMD_DOWNLOAD_FIRMWARE, 0, tmpBuffer);

            RefreshReadSetting(245);
            
            if(m_FontIdx == 0)
            WriteLog(lrtxtLogFileStr, "设备联机中,请稍后...", 1);
            else if(m_FontIdx == 1)
                WriteLog(lrtxtLogFileStr, "設備聯機中,請稍後...", 1);
            else
                WriteLog(lrtxtLogFileStr, "The device is online, please wait...", 1);

            // The tabs stay disabled after this method returns, and this handler never turns
            // timer2 off.
            tabCtrMain.Enabled = false;
            timer2.Enabled = true;

        }//btUpDeviceVerFile_Click

        #endregion

    }//class HRUHFDemo
}
