/*
 * Lets the user connect to a reader over a serial port or TCP, locks or unlocks the form to match
 * the link state, and sends device commands (version, ID name, clock, GPI/GPO, reset) through
 * MyReader. The reader address is read from nuReaderAddr when a connection opens and stored in
 * m_curDevicesActivityParameter.btReaderAddr, and every command uses it. Each Process method takes
 * one MessageTran reply and decides success or failure from the length and value of AryData.
 * Result lines go to lrtxtLog in simplified Chinese when m_FontIdx is 0, traditional Chinese when
 * it is 1, and English otherwise. Text decoded from a reply is put in the shared hardwareStr
 * before RefreshReadSetting runs for that command.
 */
using System;
using System.Drawing;
using System.Text;
using System.Net;
using System.Windows.Forms;
using System.Collections.Generic;
using PridaBex;

namespace UHFDemo
{
    public partial class HRUHFDemo : Form
    { 
        /// <summary>
        /// Changes which menus and tab pages are shown for the chosen device type: index 0 keeps
        /// the tag inventory, access, RF/antenna and VIP pages, and any other index swaps them for
        /// the active-device inventory and 4-byte VIP pages.
        /// </summary>
        private void cbDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stored before the branch so the chosen index stays in m_MyDeviceType after the
            // handler returns.
            m_MyDeviceType = this.cbDeviceType.SelectedIndex;
            if (0 == m_MyDeviceType)
            {
                this.Menu_DeviceRfAntParameter.Visible = true;
                this.Menu_DeviceVipTagManage.Visible = true;
                this.Menu_InventoryTag.Visible = true;
                this.Menu_TagAccess.Visible = true;
                this.Menu_ActiveDeviceInventoryTag.Visible = false;
                // Index 0 shows the four tag-related menus, hides the active-device menu and drops
                // that device's inventory page from the tab control.
                this.tabCtrMain.TabPages.Remove(this.PagActiveDeviceInventoryTag);
            }
            else
            {
                // Any non-zero index hides these four menus and shows the active-device and 4-byte
                // VIP menus instead.
                this.Menu_DeviceRfAntParameter.Visible = false;
                this.Menu_DeviceVipTagManage.Visible = false;
                this.Menu_InventoryTag.Visible = false;
                this.Menu_TagAccess.Visible = false;

                this.Menu_ActiveDeviceInventoryTag.Visible = true;
                this.Menu_DeviceVipTagManage4Byte.Visible = true;

                // The four pages that belong to index 0 are removed whether or not they are in the
                // tab control at the moment.
                this.tabCtrMain.TabPages.Remove(this.PagDeviceRfAntParameter);
                this.tabCtrMain.TabPages.Remove(this.PagDeviceVipTagManage);
                this.tabCtrMain.TabPages.Remove(this.PagInventoryTag);
                this.tabCtrMain.TabPages.Remove(this.PagTagAccess);

                // The presence check stops the page from being added a second time when the
                // selection changes more than once. If the page is already present, the handler
                // returns here and never reaches the 4-byte VIP page check below.
                if (tabControlCheckHave(this.tabCtrMain, "PagActiveDeviceInventoryTag"))
                {
                    return;
                }
                else
                {
                    this.tabCtrMain.TabPages.Add(this.PagActiveDeviceInventoryTag);
                }

                // This page is added only on a call that gets past the check above, and only when
                // no page with the name passed here is found in the tab control.
                if (tabControlCheckHave(this.tabCtrMain, "PagActiveDeviceVipTagManage"))
                {
                    return;
                }
                else
                {
                    this.tabCtrMain.TabPages.Add(this.PagDeviceVipTagManage4Byte);
                }
            }
        }
        /// <summary>
        /// RS232单选切换
        /// </summary>
        private void rdbRS232_CheckedChanged(object sender, EventArgs e)
        {
            // Only reacts when the button becomes checked, because the unchecked radio also raises
            // CheckedChanged. It shows the serial group, hides the TCP group and sets
            // m_ConnectType to 1.
            if (this.rdbRS232.Checked == true)
            {
                this.gbRS232Connect.Enabled = true;
                this.gbRS232Connect.Visible = true;
                this.gbTcpIpConnect.Visible = false;
                this.butSearchIP.Enabled = false;
                // The disconnect button stays off until btnConnectRs232_Click opens a port.
                this.btnDisconnectRs232.Enabled = false;
                this.btnRefreshComPort.Enabled = true;

                gbTcpIpConnect.Enabled = false;
                m_ConnectType = 1;
            }
        }

        /// <summary>
        /// TCPIP单选切换
        /// </summary>
        private void rdbTcpIp_CheckedChanged(object sender, EventArgs e)
        {
            // The TCP choice mirrors the serial one: it shows the TCP group, turns on IP search,
            // disables the serial group and sets m_ConnectType to 2.
            if (this.rdbTcpIp.Checked == true)
            {
                this.gbTcpIpConnect.Enabled = true;
                this.gbTcpIpConnect.Visible = true;
                this.butSearchIP.Enabled = true;
                this.gbRS232Connect.Visible = false;
                // Disconnect is off until a connection is made. The Indigo colour marks connect as
                // the button to press, and the connect and disconnect handlers swap this colour
                // back and forth.
                this.btnDisconnectTcp.Enabled = false;
                this.btnConnectTcp.ForeColor = Color.Indigo;
                this.gbRS232Connect.Enabled = false;
                m_ConnectType = 2;
            }
        }

        /// <summary>
        /// 设置按钮字体为加粗
        /// </summary>
        /// <param name="btnBold">Button</param>
        private void SetButtonBold(Button btnBold)
        {
            // XOR flips the Bold bit instead of setting it, so each call toggles: Regular ^ Bold
            // gives Bold, and Bold ^ Bold gives Regular again. Calling it twice on the same button
            // restores the first style.
            Font oldFont = btnBold.Font;
            // A new Font is built from the old one with only the style changed. Family and size
            // are kept.
            Font newFont = new Font(oldFont, (oldFont.Style ^ FontStyle.Bold));
            btnBold.Font = newFont;
        }

        /// <summary>
        /// 设置单选框字体为加粗
        /// </summary>
        /// <param name="ckBold">CheckBox</param>
        private void SetRadioButtonBold(CheckBox ckBold)
        {
            // Same toggle as SetButtonBold, applied to a CheckBox despite the name. Two calls
            // cancel each other.
            Font oldFont = ckBold.Font;
            Font newFont = new Font(oldFont, (oldFont.Style ^ FontStyle.Bold));
            ckBold.Font = newFont;
        }
        
        /// <summary>
        /// 强制开放控制按钮
        /// </summary>
        private void SetFormEnable(bool bIsEnable)
        {
            // Passing true unlocks the command pages and buttons and locks the connection-type
            // group, reader address and language list. Passing false does the reverse. The address
            // therefore cannot change while connected, and each command sent meanwhile uses the
            // address captured at connect time.
            this.gbConnectType.Enabled = !bIsEnable;
            this.PagInventoryTag.Enabled = bIsEnable;
            this.PagTagAccess.Enabled = bIsEnable;
            this.PagDeviceBuffDataManage.Enabled = bIsEnable;
            this.PagDeviceVipTagManage.Enabled = bIsEnable;
            this.PagDeviceUserParameter.Enabled = bIsEnable;
            this.PagDeviceRfAntParameter.Enabled = bIsEnable;
            this.PagDeviceOtherParameter.Enabled = bIsEnable;
            this.PagTranDataLog.Enabled = bIsEnable;

            this.PagActiveDeviceInventoryTag.Enabled = bIsEnable;
            this.btnRestDevice.Enabled = bIsEnable;
            this.PagDeviceGpioTest.Enabled = bIsEnable;
            this.PagDeviceVipTagManage4Byte.Enabled = bIsEnable;
            this.PagDeviceAutoReadTimeSlot.Enabled = bIsEnable;
            this.PagDeviceVerUpData.Enabled = bIsEnable;
            this.btnGetDeviceVersion.Enabled = bIsEnable;

            // nuReaderAddr and cbbLangSwitch are always set to the opposite of the pages, like
            // gbConnectType.
            nuReaderAddr.Enabled = !(bIsEnable);
            cbbLangSwitch.Enabled = !(bIsEnable);
        }
        /// <summary>
        /// Rebuilds the COM port list from MyReader.GetSerialPortNames, clearing it first so ports
        /// that have gone away are not kept.
        /// </summary>
        private void btnRefreshComPort_Click(object sender, EventArgs e)
        {
            string[] ssPortNames = MyReader.GetSerialPortNames();

            this.cmbComPort.Items.Clear();
            foreach (string item in ssPortNames)
            {
                cmbComPort.Items.Add(item);
            }
            // The first port is selected only when at least one was found. With an empty list
            // nothing is selected, and cmbComPort.Text may be empty when connecting.
            if (this.cmbComPort.Items.Count > 0)
            {
                this.cmbComPort.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Busy-waits on the calling thread until iInterval milliseconds of wall-clock time have
        /// passed. Called from a button handler, it blocks the UI and its message loop for that
        /// time. A value of 0 or less returns at once. Because it compares against DateTime.Now, a
        /// system clock change during the wait lengthens or shortens it.
        /// </summary>
        public static void timeDelayMs(int iInterval)
        {
            DateTime dtNow = DateTime.Now;
            while (dtNow.AddMilliseconds(iInterval) > DateTime.Now)
            {

            }
        }
        /// <summary>
        /// Opens the selected COM port at the chosen baud rate, asks the reader for release info
        /// and its version, then marks the link as connected and unlocks the form.
        /// </summary>
        private void btnConnectRs232_Click(object sender, EventArgs e)
        {
            string ErrorMsg = string.Empty;
            string strComPort = this.cmbComPort.Text;
            // The baud rate text is converted before the port is opened. Text that is not an
            // integer throws here, and no catch in this handler handles it.
            Int32 iBaudrate = Convert.ToInt32(cmbBaudrate.Text);
            // The reader address is captured here. SetFormEnable(true) then disables nuReaderAddr,
            // so the value stays fixed until disconnect.
            m_curDevicesActivityParameter.btReaderAddr = Convert.ToByte(nuReaderAddr.Value);

            // A Status of 0 means the port opened. Any other value is logged with ErrorMsg, and
            // the handler returns with the form still in its disconnected state.
            Int32 Status = MyReader.OpenCom(strComPort, iBaudrate, out ErrorMsg);
            if (Status != 0)
            {
                // m_FontIdx picks the language of the log text: 0 for simplified Chinese, 1 for
                // traditional Chinese, anything else for English.
                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "打开串口失败,失败原因:" + ErrorMsg, 1);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "打開串口失敗,失敗原因:" + ErrorMsg, 1);
                }
                else
                {
                    WriteLog(lrtxtLog, "Failed to open the serial port, failure reason:" + ErrorMsg, 1);
                }
                return;
            }
            else
            {
                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "打开串口成功 " + strComPort + "@" + iBaudrate.ToString(), 0);
                    WriteLog(lrtxtLog, "正在尝试获取设备版本号...", 1);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "打開串口成功 " + strComPort + "@" + iBaudrate.ToString(), 0);
                    WriteLog(lrtxtLog, "正在嘗試獲取設備版本號...", 1);
                }
                else
                {
                    WriteLog(lrtxtLog, "Open the serial port successfully " + strComPort + "@" + iBaudrate.ToString(), 0);
                    WriteLog(lrtxtLog, "Trying to get the device version number...", 1);
                }
                // Release info is sent first, then a 300 ms blocking pause, then the version
                // request. No reply is checked here before the link is marked as connected.
                MyReader.GetReaderReleaseInfo(m_curDevicesActivityParameter.btReaderAddr);
                timeDelayMs(300); //延时300ms
                MyReader.GetDeviceVersion(m_curDevicesActivityParameter.btReaderAddr);

                // Only the serial path starts timerCkCon and sets timerCkCon_Flag. The TCP path
                // sets only ConnectOK.
                ConnectOK = true;
                timerCkCon.Enabled = true;
                timerCkCon_Flag = true;

                SetFormEnable(true);

                // The port, baud and refresh controls are locked so the open port cannot be
                // changed underneath the link. Only disconnect remains active.
                this.btnConnectRs232.Enabled = false;
                this.btnRefreshComPort.Enabled = false;
                this.cmbComPort.Enabled = false;
                this.cmbBaudrate.Enabled = false;
                this.btnDisconnectRs232.Enabled = true;
            }
        }
        /// <summary>
        /// Closes the serial link: turns off log display, sends release info, closes the port and
        /// relocks the form. If any step throws, the catch shows the message and still restores the
        /// buttons, so the user can try to connect again.
        /// </summary>
        private void btnDisconnectRs232_Click(object sender, EventArgs e)
        {
            try
            {
                // The chained assignment clears m_bDisplayLog first and then unchecks ckDisplayLog
                // with the same false value.
                this.ckDisplayLog.Checked = m_bDisplayLog = false;
                // Release info is sent while the port is still open, before CloseCom.
                MyReader.GetReaderReleaseInfo(m_curDevicesActivityParameter.btReaderAddr);
                MyReader.CloseCom();
                SetFormEnable(false);
                this.btnConnectRs232.Enabled = true;
                this.btnRefreshComPort.Enabled = true;
                this.cmbComPort.Enabled = true;
                this.cmbBaudrate.Enabled = true;
                this.btnDisconnectRs232.Enabled = false;

                ConnectOK = false;
            }
            catch (Exception ex)
            {
                // On failure ConnectOK is still cleared and the form relocked, so the rest of the
                // form treats the link as down.
                MessageBox.Show(ex.Message);
                SetFormEnable(false);
                this.btnConnectRs232.Enabled = true;
                this.btnRefreshComPort.Enabled = true;
                this.btnDisconnectRs232.Enabled = false;
                this.btnConnectRs232.ForeColor = Color.Indigo;
                this.btnDisconnectRs232.ForeColor = Color.Black;
                ConnectOK = false;
            }

        }

        /// <summary>
        /// Connects to the reader over TCP. The IP is pinged first, then the IP and port are
        /// parsed, ConnectServer is called and the same version query as the serial path runs.
        /// </summary>
        private void btnConnectTcp_Click(object sender, EventArgs e)
        {

            try
            {
                // An IP that does not answer a ping is logged and the handler returns before any
                // connection attempt.
                if (!CMDMethod.PingIp(this.ipIpServer.IpAddressStr))
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "IP地址:" + this.ipIpServer.IpAddressStr + " 网络异常(IP地址 Ping不通)!", 1);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "IP地址:" + this.ipIpServer.IpAddressStr + " 網路異常(IP地址 Ping不通)!", 1);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "IP Address:" + this.ipIpServer.IpAddressStr + " Network error (IP address cannot be pinged)!", 1);
                    }
                    return;
                }

                string ErrorMsg = string.Empty;
                // IPAddress.Parse and Convert.ToInt32 throw on bad text. The outer catch shows
                // those errors in a message box, and the form stays disconnected.
                IPAddress ipAddress = IPAddress.Parse(this.ipIpServer.IpAddressStr);
                int port = Convert.ToInt32(this.txtClientPort.Text);
                m_curDevicesActivityParameter.btReaderAddr = Convert.ToByte(nuReaderAddr.Value);

                // As with OpenCom, 0 means connected. Any other Status is logged with ErrorMsg and
                // stops the handler.
                Int32 Status = MyReader.ConnectServer(ipAddress, port, out ErrorMsg);
                if (Status != 0)
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "连接设备失败,失败原因: " + ErrorMsg, 1);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "連接設備失敗,失敗原因: " + ErrorMsg, 1);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Failed to connect to the device, failure reason: " + ErrorMsg, 1);
                    }
                    return;
                }
                else
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "连接设备 " + this.ipIpServer.IpAddressStr + "@" + port.ToString(), 0);
                        WriteLog(lrtxtLog, "正在尝试获取设备版本号...", 1);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "连接设备 " + this.ipIpServer.IpAddressStr + "@" + port.ToString(), 0);
                        WriteLog(lrtxtLog, "正在嘗試獲取設備版本號...", 1);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "连接设备 " + this.ipIpServer.IpAddressStr + "@" + port.ToString(), 0);
                        WriteLog(lrtxtLog, "Trying to get the device version number...", 1);
                    }

                    // Same release-info, 300 ms pause and version sequence as the serial connect,
                    // with no reply check before unlocking the form.
                    MyReader.GetReaderReleaseInfo(m_curDevicesActivityParameter.btReaderAddr);
                    timeDelayMs(300); //延时300ms
                    MyReader.GetDeviceVersion(m_curDevicesActivityParameter.btReaderAddr);
                    

                    ConnectOK = true;

                    SetFormEnable(true);
                    this.btnConnectTcp.Enabled = false;
                    this.btnDisconnectTcp.Enabled = true;
                    this.cbNetXyType.Enabled = false;
                    this.ipIpServer.Enabled = false;
                    this.txtClientPort.Enabled = false;
                    // The colours swap and both buttons' bold bit is toggled, so the emphasis
                    // moves from connect to disconnect. btnDisconnectTcp_Click toggles them again
                    // to undo this.
                    this.btnConnectTcp.ForeColor = Color.Black;
                    this.btnDisconnectTcp.ForeColor = Color.Indigo;
                    SetButtonBold(btnConnectTcp);
                    SetButtonBold(btnDisconnectTcp);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Ends the TCP session: sends release info, calls SignOut, relocks the form and reopens
        /// the address, port and protocol fields. It then toggles both buttons' bold again, undoing
        /// the swap made on connect.
        /// </summary>
        private void btnDisconnectTcp_Click(object sender, EventArgs e)
        {
            this.ckDisplayLog.Checked = m_bDisplayLog = false;
            // Release info is sent before SignOut, in the same order as the serial disconnect.
            MyReader.GetReaderReleaseInfo(m_curDevicesActivityParameter.btReaderAddr);
            MyReader.SignOut();
            SetFormEnable(false);
            this.btnConnectTcp.Enabled = true;
            this.btnDisconnectTcp.Enabled = false;
            this.cbNetXyType.Enabled = true;
            this.ipIpServer.Enabled = true;
            this.txtClientPort.Enabled = true;
            this.btnConnectTcp.ForeColor = Color.Indigo;
            this.btnDisconnectTcp.ForeColor = Color.Black;
            SetButtonBold(btnConnectTcp);
            SetButtonBold(btnDisconnectTcp);
            ConnectOK = false;
        }

        /// <summary>
        /// Sends only the version request. The reply is handled like the one requested during
        /// connect.
        /// </summary>
        private void btnGetDeviceVersion_Click(object sender, EventArgs e)
        {
            MyReader.GetDeviceVersion(m_curDevicesActivityParameter.btReaderAddr);
        }

        /// <summary>
        /// Reads a version reply. Two or more data bytes are treated as text, one byte as an error
        /// code, and zero bytes as an unknown error.
        /// </summary>
        private void ProcessGetFirmwareVersion(MessageTran msgTran)
        {
            string strErrorCode = string.Empty;
            string strAntCount = "";
            if (msgTran.AryData.Length >= 2)
            {
                // hardwareStr is shared with the ID-name and clock replies, so it is cleared
                // before the version text is built from it.
                hardwareStr = "";
                for(int i = 0; i <  msgTran.AryData.Length; i++)
                {
                    // Each byte is cast straight to a char, so bytes are read as Latin-1/ASCII
                    // code points, not decoded with any code page.
                    hardwareStr += (char)msgTran.AryData[i];
                }

                //* 天线个数
                try
                {
                    // The antenna count comes from the characters at positions 3 and 4, read as a
                    // decimal number: '0' and '4' give "04" and then 4. A reply of only 2 or 3
                    // bytes, non-digit characters or a value above 255 throws. The empty catch
                    // then keeps the previous MyDeviceAntType, and the version is still reported
                    // as a success.
                    strAntCount = ((char)msgTran.AryData[3]).ToString() + ((char)msgTran.AryData[4]).ToString();
                    MyDeviceAntType = Convert.ToByte(strAntCount);
                }
                catch (Exception)
                {

                }
                // hardwareStr and MyDeviceAntType are set before RefreshReadSetting runs for this
                // reply's command.
                RefreshReadSetting(msgTran.Cmd);

                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "获取设备版本号->成功 版本号" + hardwareStr, 0);
                    // The file log also records the opcode as two hex digits and the socket
                    // address and port the reply came from.
                    MyReader.WriteTxtLog("获取设备版本号->成功 版本号" + hardwareStr, msgTran.Opcode.ToString("X2") + " " + msgTran.SocketIp_Port);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "獲取設備版本號->成功 版本號" + hardwareStr, 0);
                    MyReader.WriteTxtLog("獲取設備版本號->成功 版本號" + hardwareStr, msgTran.Opcode.ToString("X2") + " " + msgTran.SocketIp_Port);
                }
                else
                {
                    WriteLog(lrtxtLog, "Get device version number -> successful version number" + hardwareStr, 0);
                    MyReader.WriteTxtLog("Get device version number -> successful version number" + hardwareStr, msgTran.Opcode.ToString("X2") + " " + msgTran.SocketIp_Port);
                }
            }
            else
            {
                // A single byte is passed to the error formatter for the current language. Any
                // other short length, which here means an empty reply, is reported as "Unknown
                // Error".
                if (msgTran.AryData.Length == 1)
                {
                    if (m_FontIdx == 0)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                    }
                    else if (m_FontIdx == 1)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                    }
                    else
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                    }
                }
                else
                {
                    strErrorCode = "Unknown Error";
                }

                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "获取设备版本号->失败,失败原因: " + strErrorCode, 1);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "獲取設備版本號->失敗,失敗原因: " + strErrorCode, 1);
                }
                else
                {
                    WriteLog(lrtxtLog, "Get device version number -> failed, failure reason: " + strErrorCode, 1);
                }
            }
        }

        /// <summary>
        /// Asks the reader for its stored ID name, using the address captured at connect.
        /// </summary>
        private void btnGetReadIDName_Click(object sender, EventArgs e)
        {
            MyReader.GetReadIDName(m_curDevicesActivityParameter.btReaderAddr);
        }

        /// <summary>
        /// Only a reply of exactly 16 bytes counts as an ID name. It is decoded with
        /// Encoding.Default, the system code page, so padding bytes stay in the string. A single
        /// byte is an error code, and any other length is "Unknown Error".
        /// </summary>
        private void ProcessGetReadIDName(MessageTran msgTran)
        {
            string strErrorCode = string.Empty;
            if (msgTran.AryData.Length == 16)
            {
                hardwareStr = System.Text.Encoding.Default.GetString(msgTran.AryData);
                RefreshReadSetting(msgTran.Cmd);

                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "获取设备ID->成功", 0);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "獲取設備ID->成功", 0);
                }
                else
                {
                    WriteLog(lrtxtLog, "Get device ID->success", 0);
                }
            }
            else
            {
                if (msgTran.AryData.Length == 1)
                {
                    if (m_FontIdx == 0)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                    }
                    else if (m_FontIdx == 1)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                    }
                    else
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                    }
                }
                else
                {
                    strErrorCode = "Unknown Error";
                }

                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "获取设备ID->失败,失败原因: " + strErrorCode, 1);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "獲取設備ID->失敗,失敗原因: " + strErrorCode, 1);
                }
                else
                {
                    WriteLog(lrtxtLog, "Get device ID -> failed, failure reason: " + strErrorCode, 1);
                }
            }
        }

        /// <summary>
        /// Encodes the typed ID name with Encoding.Default and sends it. An empty text box sends
        /// nothing.
        /// </summary>
        private void btnSetReadIDName_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.txtDeviceIDName.Text.Length > 0)
                {
                    // The byte count depends on the code page: in a single-byte page "AB" becomes
                    // 2 bytes, and a character outside it may take several bytes. This handler
                    // does not check the length against the 16 bytes that ProcessGetReadIDName
                    // expects.
                    byte[] bytesNames = System.Text.Encoding.Default.GetBytes(this.txtDeviceIDName.Text);
                    MyReader.SetReaderIdName(m_curDevicesActivityParameter.btReaderAddr, bytesNames);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// A write reply is successful only when it is a single byte equal to CMD.RET_SUCCESS. Any
        /// other single byte is formatted as an error code, and any other length is "Unknown
        /// Error". Both failure cases end at the shared failure log below.
        /// </summary>
        private void ProcessSetReadIDName(MessageTran msgTran)
        {
            string strErrorCode = string.Empty;
            if (msgTran.AryData.Length == 1)
            {
                if (msgTran.AryData[0] == CMD.RET_SUCCESS)
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "设置设备ID->成功", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "設置設備ID->成功", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Set device ID->success", 0);
                    }
                    // The early return on success keeps the shared failure log below from also
                    // running.
                    return;
                }
                else
                {
                    if (m_FontIdx == 0)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                    }
                    else if (m_FontIdx == 1)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                    }
                    else
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                    }
                }
            }
            else
            {
                strErrorCode = "Unknown Error";
            }

            if (m_FontIdx == 0)
            {
                WriteLog(lrtxtLog, "设置设备ID->失败,失败原因: " + strErrorCode, 1);
            }
            else if (m_FontIdx == 1)
            {
                WriteLog(lrtxtLog, "設置設備ID->失敗,失敗原因: " + strErrorCode, 1);
            }
            else
            {
                WriteLog(lrtxtLog, "Set device ID -> failed, failure reason: " + strErrorCode, 1);
            }

        }

        /// <summary>
        /// Sets the reader clock to the PC's local time, packed as 7 plain binary bytes (not BCD):
        /// two-digit year, month, day, hour, minute, second, weekday.
        /// </summary>
        private void btnSetReadTime_Click(object sender, EventArgs e)
        {
            try
            {
                byte[] timeParam = new byte[7];
                DateTime dt = DateTime.Now;

                // The year keeps only its last two decimal digits: characters 2 and 3 of the
                // four-digit year string, so "07" becomes the byte 7. ProcessGetReadTime adds "20"
                // back when showing it.
                timeParam[0] = Convert.ToByte(dt.Year.ToString().Substring(2, 2));
                timeParam[1] = Convert.ToByte(dt.Month);
                timeParam[2] = Convert.ToByte(dt.Day);
                timeParam[3] = Convert.ToByte(dt.Hour);
                timeParam[4] = Convert.ToByte(dt.Minute);
                timeParam[5] = Convert.ToByte(dt.Second);
                // DayOfWeek converts to its enum number, Sunday 0 through Saturday 6.
                timeParam[6] = Convert.ToByte(dt.DayOfWeek);

                MyReader.SetReaderTime(m_curDevicesActivityParameter.btReaderAddr, timeParam);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same single-byte rule as the ID-name write: RET_SUCCESS returns early, any other single
        /// byte is an error code, and other lengths are "Unknown Error".
        /// </summary>
        private void ProcessSetReadTime(MessageTran msgTran)
        {
            string strErrorCode = string.Empty;
            if (msgTran.AryData.Length == 1)
            {
                if (msgTran.AryData[0] == CMD.RET_SUCCESS)
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "设置设备时间->成功", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "設置設備時間->成功", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Set Device Time->success", 0);
                    }
                    return;
                }
                else
                {
                    if (m_FontIdx == 0)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                    }
                    else if (m_FontIdx == 1)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                    }
                    else
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                    }
                }
            }
            else
            {
                strErrorCode = "Unknown Error";
            }

            if (m_FontIdx == 0)
            {
                WriteLog(lrtxtLog, "设置设备时间->失败,失败原因: " + strErrorCode, 1);
            }
            else if (m_FontIdx == 1)
            {
                WriteLog(lrtxtLog, "設置設備時間->失敗,失敗原因: " + strErrorCode, 1);
            }
            else
            {
                WriteLog(lrtxtLog, "Set Device Time -> failed, failure reason: " + strErrorCode, 1);
            }
        }

        /// <summary>
        /// Asks the reader for its clock. The reply is expected to use the same 7-byte layout that
        /// btnSetReadTime_Click sends.
        /// </summary>
        private void btnGetReadTime_Click(object sender, EventArgs e)
        {
            MyReader.GetReadTime(m_curDevicesActivityParameter.btReaderAddr);
        }

        /// <summary>
        /// A 7-byte reply becomes text of the form "20YY-MM-DD hh:mm:ss W" in hardwareStr. The
        /// first six bytes are printed with D2, so 5 becomes "05" and a value above 99 prints three
        /// digits. The weekday byte is printed as it is. Other lengths follow the usual error-code
        /// or "Unknown Error" path.
        /// </summary>
        private void ProcessGetReadTime(MessageTran msgTran)
        {
            string strErrorCode = string.Empty;
            if (msgTran.AryData.Length == 7)
            {
                // The century is fixed as "20" because only two year digits travel in the reply.
                hardwareStr = "20";
                hardwareStr += msgTran.AryData[0].ToString("D2") + "-";
                hardwareStr += msgTran.AryData[1].ToString("D2") + "-";
                hardwareStr += msgTran.AryData[2].ToString("D2") + " ";

                hardwareStr += msgTran.AryData[3].ToString("D2") + ":";
                hardwareStr += msgTran.AryData[4].ToString("D2") + ":";
                hardwareStr += msgTran.AryData[5].ToString("D2") + " ";
                hardwareStr += msgTran.AryData[6];
                RefreshReadSetting(msgTran.Cmd);

                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "获取设备时间->成功", 0);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "獲取設備時間->成功", 0);
                }
                else
                {
                    WriteLog(lrtxtLog, "Get Device Time->success", 0);
                }
            }
            else
            {
                if (msgTran.AryData.Length == 1)
                {
                    if (m_FontIdx == 0)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                    }
                    else if (m_FontIdx == 1)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                    }
                    else
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                    }
                }
                else
                {
                    strErrorCode = "Unknown Error";
                }

                if (m_FontIdx == 0)
                {
                    WriteLog(lrtxtLog, "获取设备时间->失败,失败原因: " + strErrorCode, 1);
                }
                else if (m_FontIdx == 1)
                {
                    WriteLog(lrtxtLog, "獲取設備時間->失敗,失敗原因: " + strErrorCode, 1);
                }
                else
                {
                    WriteLog(lrtxtLog, "Get Device Time -> failed, failure reason: " + strErrorCode, 1);
                }
            }
        }

        /// <summary>
        /// Asks for the level of input GPI1. The reply is handled by ProcessReadGpi1Value.
        /// </summary>
        private void btnReadGpi1Value_Click(object sender, EventArgs e)
        {
            MyReader.ReadGpi1Value(m_curDevicesActivityParameter.btReaderAddr);
        }

        /// <summary>
        /// Only a 1-byte reply is read. Any other length goes straight to "Unknown Error", and
        /// btDI1Status keeps its old value.
        /// </summary>
        private void ProcessReadGpi1Value(MessageTran msgTran)
        {
            string strErrorCode = string.Empty;
            if (msgTran.AryData.Length == 1)
            {
                // In this reply 0 and 1 are the input level and anything higher is passed to the
                // error code formatter. The value is stored before RefreshReadSetting, which
                // reads it.
                if (msgTran.AryData[0] <= 0x01)
                {
                    m_curDevicesActivityParameter.btDI1Status = msgTran.AryData[0];
                    RefreshReadSetting(CMD.CMD_GET_DI1_STATUS);

                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "读取GPI1状态->成功", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "讀取GPI1狀態->成功", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Get GPI1 Status->success", 0);
                    }
                    return;
                }
                else
                {
                    if (m_FontIdx == 0)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                    }
                    else if (m_FontIdx == 1)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                    }
                    else
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                    }
                }
            }
            else
            {
                strErrorCode = "Unknown Error";
            }

            if (m_FontIdx == 0)
            {
                WriteLog(lrtxtLog, "读取GPI1状态->失败,失败原因: " + strErrorCode, 1);
            }
            else if (m_FontIdx == 1)
            {
                WriteLog(lrtxtLog, "讀取GPI1狀態->失敗,失敗原因: " + strErrorCode, 1);
            }
            else
            {
                WriteLog(lrtxtLog, "Get GPI1 Status -> failed, failure reason: " + strErrorCode, 1);
            }
        }

        /// <summary>
        /// Asks for a single combined GPI value, not a single line's level.
        /// </summary>
        private void btnReadGpiValue_Click(object sender, EventArgs e)
        {
            MyReader.ReadGpiValue(m_curDevicesActivityParameter.btReaderAddr);
        }

        /// <summary>
        /// Unlike GPI1 and GPI2, the value is only written to the log: nothing is stored in
        /// m_curDevicesActivityParameter and RefreshReadSetting is not called.
        /// </summary>
        private void ProcessReadGpiValue(MessageTran msgTran)
        {
            string strErrorCode = string.Empty;
            if (msgTran.AryData.Length == 1)
            {
                // Any single byte other than 0x80 is shown as the GPI value. The byte 0x80 is
                // passed to the error code formatter for the failure line.
                if (msgTran.AryData[0] != CMD.RET_FAILURE)
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "读取GPI值->成功,GPI值:" + msgTran.AryData[0].ToString(), 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "讀取GPI值->成功,GPI值:" + msgTran.AryData[0].ToString(), 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Get GPI Value->Success,GPI Value:" + msgTran.AryData[0].ToString(), 0);
                    }
                    return;
                }
                else
                {
                    if (m_FontIdx == 0)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                    }
                    else if (m_FontIdx == 1)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                    }
                    else
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                    }
                }
            }
            else
            {
                strErrorCode = "Unknown Error";
            }

            if (m_FontIdx == 0)
            {
                WriteLog(lrtxtLog, "读取GPI值->失败,失败原因:" + strErrorCode, 1);
            }
            else if (m_FontIdx == 1)
            {
                WriteLog(lrtxtLog, "讀取GPI值->失敗,失敗原因:" + strErrorCode, 1);
            }
            else
            {
                WriteLog(lrtxtLog, "Read GPI value -> failure, failure reason:" + strErrorCode, 1);
            }
        }

        /// <summary>
        /// Asks for the level of input GPI2. The reply is handled by ProcessReadGpi2Value.
        /// </summary>
        private void btnReadGpi2Value_Click(object sender, EventArgs e)
        {
            MyReader.ReadGpi2Value(m_curDevicesActivityParameter.btReaderAddr);
        }

        /// <summary>
        /// Non-1-byte replies are reported as "Unknown Error" and leave btDI2Status unchanged.
        /// </summary>
        private void ProcessReadGpi2Value(MessageTran msgTran)
        {
            string strErrorCode = string.Empty;
            if (msgTran.AryData.Length == 1)
            {
                // Same rule as GPI1: 0 or 1 is the level, anything higher is an error code. It is
                // stored before RefreshReadSetting runs.
                if (msgTran.AryData[0] <= 0x01)
                {
                    m_curDevicesActivityParameter.btDI2Status = msgTran.AryData[0];
                    RefreshReadSetting(CMD.CMD_GET_DI2_STATUS);

                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "读取GPI2状态->成功", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "讀取GPI2狀態->成功", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Get GPI2 Status->success", 0);
                    }
                    return;
                }
                else
                {
                    if (m_FontIdx == 0)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                    }
                    else if (m_FontIdx == 1)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                    }
                    else
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                    }
                }
            }
            else
            {
                strErrorCode = "Unknown Error";
            }

            if (m_FontIdx == 0)
            {
                WriteLog(lrtxtLog, "读取GPI2状态->失败,失败原因: " + strErrorCode, 1);
            }
            else if (m_FontIdx == 1)
            {
                WriteLog(lrtxtLog, "讀取GPI2狀態->失敗,失敗原因: " + strErrorCode, 1);
            }
            else
            {
                WriteLog(lrtxtLog, "Get GPI2 Status -> failed, failure reason: " + strErrorCode, 1);
            }
        }

        /// <summary>
        /// Maps the radio buttons to a level: 0x00 for low and 0x01 for high. If neither is checked
        /// the handler returns without sending, so the starting value 0xFF is never sent.
        /// </summary>
        private void btnWriteGpo1Value_Click(object sender, EventArgs e)
        {
            byte gpoStatu = 0xFF;
            if (rdbGpo1Low.Checked)
            {
                gpoStatu = 0x00;
            }
            else if (rdbGpo1High.Checked)
            {
                gpoStatu = 0x01;
            }
            else
            {
                return;
            }
            // The level is sent to the reader address fixed at connect time, together with the
            // constant arguments 0x00 and 0x01.
            MyReader.WriteGpo1Value(m_curDevicesActivityParameter.btReaderAddr, gpoStatu, 0x00, 0x01);
        }

        /// <summary>
        /// A single byte of 0 or 1 counts as success, and nothing is stored from it. A higher byte
        /// is formatted as an error code, and any other length is "Unknown Error".
        /// </summary>
        private void ProcessWriteGpo1Value(MessageTran msgTran)
        {
            string strErrorCode = string.Empty;
            if (msgTran.AryData.Length == 1)
            {
                if (msgTran.AryData[0] <= 0x01)
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "设置GPO1状态->成功", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "設置GPO1狀態->成功", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Set GPO1 Status->success", 0);
                    }
                    return;
                }
                else
                {
                    if (m_FontIdx == 0)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                    }
                    else if (m_FontIdx == 1)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                    }
                    else
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                    }
                }
            }
            else
            {
                strErrorCode = "Unknown Error";
            }
            if (m_FontIdx == 0)
            {
                WriteLog(lrtxtLog, "设置GPO1状态->失败,失败原因: " + strErrorCode, 1);
            }
            else if (m_FontIdx == 1)
            {
                WriteLog(lrtxtLog, "設置GPO1狀態->失敗,失敗原因: " + strErrorCode, 1);
            }
            else
            {
                WriteLog(lrtxtLog, "Set GPO1 Status -> failed, failure reason: " + strErrorCode, 1);
            }
        }

        /// <summary>
        /// Same mapping as GPO1 for the second output: low gives 0x00, high gives 0x01, and with
        /// neither checked nothing is sent.
        /// </summary>
        private void btnWriteGpo2Value_Click(object sender, EventArgs e)
        {
            byte gpoStatu = 0xFF;
            if (rdbGpo2Low.Checked)
            {
                gpoStatu = 0x00;
            }
            else if (rdbGpo2High.Checked)
            {
                gpoStatu = 0x01;
            }
            else
            {
                return;
            }
            MyReader.WriteGpo2Value(m_curDevicesActivityParameter.btReaderAddr, gpoStatu, 0x00, 0x01);
        }

        /// <summary>
        /// Same reply rule as GPO1: a single byte of 0 or 1 is success, a higher byte is an error
        /// code, and any other length is "Unknown Error".
        /// </summary>
        private void ProcessWriteGpo2Value(MessageTran msgTran)
        {
            string strErrorCode = string.Empty;
            if (msgTran.AryData.Length == 1)
            {
                if (msgTran.AryData[0] <= 0x01)
                {
                    if (m_FontIdx == 0)
                    {
                        WriteLog(lrtxtLog, "设置GPO2状态->成功", 0);
                    }
                    else if (m_FontIdx == 1)
                    {
                        WriteLog(lrtxtLog, "設置GPO2狀態->成功", 0);
                    }
                    else
                    {
                        WriteLog(lrtxtLog, "Set GPO2 Status->success", 0);
                    }
                    return;
                }
                else
                {
                    if (m_FontIdx == 0)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeCN(msgTran.AryData[0]);
                    }
                    else if (m_FontIdx == 1)
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeBig5(msgTran.AryData[0]);
                    }
                    else
                    {
                        strErrorCode = CMDMethod.FormatErrorCodeEN(msgTran.AryData[0]);
                    }
                }
            }
            else
            {
                strErrorCode = "Unknown Error";
            }

            if (m_FontIdx == 0)
            {
                WriteLog(lrtxtLog, "设置GPO2状态->失败,失败原因: " + strErrorCode, 1);
            }
            else if (m_FontIdx == 1)
            {
                WriteLog(lrtxtLog, "設置GPO2狀態->失敗,失敗原因: " + strErrorCode, 1);
            }
            else
            {
                WriteLog(lrtxtLog, "Set GPO2 Status -> failed, failure reason: " + strErrorCode, 1);
            }
        }

        /// <summary>
        /// Sends a reset to the current reader address. This handler leaves ConnectOK and the
        /// form's enabled state as they are.
        /// </summary>
        private void btnResetReader_Click(object sender, EventArgs e)
        {
            MyReader.ResetReader(m_curDevicesActivityParameter.btReaderAddr);
        }
    }
}
