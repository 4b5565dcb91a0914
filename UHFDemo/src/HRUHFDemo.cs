/*
 * Main window of a UHF tag reader demo that talks to the device through the static ReaderMethod
 * instance MyReader. HGUHFDemo_Load creates MyReader and binds AnalyData, ReceiveData and SendData
 * as its callbacks, so Load must run before any traffic is handled. Raw frames in both directions
 * are echoed by ReceiveData and SendData. AnalyData rejects frames with a bad header or a failed
 * check and sends every other frame to a Process handler chosen by its command code. WriteLog is
 * the one output path for log boxes and moves calls onto the UI thread. RefreshInventoryReal shows
 * the counters kept in m_curInventoryBuffer and m_nTotal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CMDMethod;
using System.IO;
using System.Runtime.CompilerServices;
using System.Resources;
using PridaBex;

namespace UHFDemo
{
    public partial class HRUHFDemo : Form
    {
        /// <summary>
        /// Current device parameters shared with the Process handlers; HGUHFDemo_FormClosing reads
        /// btReaderAddr from this object to address its closing request.
        /// </summary>
        DevicesActivityParameter m_curDevicesActivityParameter = new DevicesActivityParameter();
        DevicesUserParameter m_curUserParameter = new DevicesUserParameter();
        DeviceNetWorkParameter m_curDeviceNetWorkParameter = new DeviceNetWorkParameter();
        Dtu4GParameter m_curDtu4GParameter = new Dtu4GParameter();
        /// <summary>
        /// The system parameters are kept in two separate instances, one named Rx and one Tx, so
        /// filling one never overwrites the other.
        /// </summary>
        DeviceSystemParameter m_curDeviceSystemParameterRx = new DeviceSystemParameter();
        DeviceSystemParameter m_curDeviceSystemParameterTx = new DeviceSystemParameter();
        DevicesRfAntParameter m_curRfAntParameter = new DevicesRfAntParameter();
        DevicesRfAnt64TParameter m_curRfAnt64TParameter = new DevicesRfAnt64TParameter();
        DevicesWbAntParameter m_curWbAntParameter = new DevicesWbAntParameter();
        GetDeviceRecords m_GetDeviceRecords=new GetDeviceRecords();
        GetDeviceVipList m_GetDeviceVipList = new GetDeviceVipList();
        InventoryAlgorithm m_curInventoryAlgorithm = new InventoryAlgorithm();
        /// <summary>
        /// RefreshInventoryReal reads nTagCount, the start and end timestamps, nCurrentAnt and the
        /// RSSI extremes from this buffer.
        /// </summary>
        InventoryTagBuffer m_curInventoryBuffer = new InventoryTagBuffer();
        bool m_bInventory = false;
        bool m_LoopCountFlag = false;//是否轮次循环完成

        int m_nLockTab = 0;
        /// <summary>
        /// Gates the raw Tx/Rx echo in ReceiveData and SendData. Load sets it to false and also
        /// removes the PagTranDataLog page.
        /// </summary>
        bool m_bDisplayLog = false;
        /// <summary>
        /// Consulted only inside the m_bDisplayLog branches, so saving frames to a text file also
        /// needs display turned on.
        /// </summary>
        bool m_bSaveLog = false;
        int m_nInventoryRoundsLeft = 0;
        /// <summary>
        /// Cumulative read count, shown by RefreshInventoryReal on both the real-time and the
        /// active inventory pages.
        /// </summary>
        int m_nTotal = 0;
        int m_Ant_nTotal = 0;
        int m_Rx_nTotal = 0;

        int intVipListType = 1;//16字节库VIP类型
        byte[] m_btAryData = new byte[10];
        byte[] m_btTempAryData = new byte[10];
        byte[] m_btDeviceAutoReadTime = new byte[112];
        byte[] m_ReaderMacAddress = new byte[6];

        /// <summary>
        /// AnalyData picks the language of its error messages from this value: 0 gives simplified
        /// Chinese, 1 gives traditional Chinese, and any other value gives English.
        /// </summary>
        int m_FontIdx = 0;//语言绑定标记
        /// <summary>
        /// Decides which handler AnalyData uses for CMD_INVENTORY_ONCE. With any value other than 0
        /// or 1, that reply is silently dropped.
        /// </summary>
        int m_MyDeviceType = 0;//设备类型标记mb==0,hs==1
        ushort SetNetWorkParameter_XS = 0;
        /// <summary>
        /// Read when the form closes; the release, close and sign-out calls run only while this is
        /// true.
        /// </summary>
        bool ConnectOK = false;//连接成功
        /// <summary>
        /// One-shot flag for the Modbus log box. It is used only while m_bDisplayLog is false, and
        /// ReceiveData clears it after logging one received frame.
        /// </summary>
        bool ModbusLrtxtLog_Flag = false;
        bool timerCkCon_Flag = false;
        string strTagOperation = "null";
        string strMyMaskEpc = "";
        string strReadAscii = "";
        string strReadData = "";
        string hardwareStr = "";
        string strMyCrc16 = "";
        /// <summary>
        /// Static so the one reader object is reachable from anywhere; it stays null until
        /// HGUHFDemo_Load runs.
        /// </summary>
        public static ReaderMethod MyReader;
        byte pbLinkProfile = 0;
        string strRegisterValue = "";
        byte MyDeviceAntType = 0;//天线类型16T==0,64T==1,504T==2
        bool butStartServer_flag = true;
        string MyclientName = "null";//枚举端口
        ContextMenuStrip Mystrip = new ContextMenuStrip();//右键菜单
        bool bTagList = false;
        byte WGPosionS = 4;
        byte WGBitS = 0;
        int m_ConnectType = (int)ReaderMethod.ConnectType.TCP;
        ushort u16SendIDConut = 0;
        List<string> ListInvEpc = new List<string>(); //保存已看到的EPC 
        string MyFileNameOne = "";
        FileStream vipListFile = null;
        public bool MultiSelect = false;
        private bool _isRaiseCheckedByProgram = false;  //标志位，判断是否由程序修改CheckBox状态
        private string timeFormat = "yyyy/MM/dd HH:mm:ss";
        private ushort u16CheckEpcInterval = 10;
        bool ckNewLine_Flag = false;
        bool ckAnt_Flag = false;
        List<string> ListTidSn = new List<string>();//TID序列号

        #region 升级程序的全局参数
        private byte[] BinFilechar = new byte[0];//升级文件数据对应数组
        private int UpDateFileLength = 0;
        private int uFileNowPos = 0;
        private int uFileTotalBlck = 0;
        private int uFileEndFlag = 0;
        private byte[] tmpBuffer = new byte[5];
        #endregion

        List<string> List4ByteVip = new List<string>();//4字节VIP参数

        private System.ComponentModel.IContainer components = null;
       
        /// <summary>
        /// Appends the application version to the window title; System.Version throws if
        /// ProductVersion is not a well-formed version string.
        /// </summary>
        public HRUHFDemo()
        {
            InitializeComponent();           
            System.Version version = new System.Version(Application.ProductVersion);
            this.Text += "(Ver." + version.ToString() + ")";
        }

        

        /// <summary>
        /// Main initialization.
        /// </summary>
        private void HGUHFDemo_Load(object sender, EventArgs e)
        {
            // The reader is created and its analyse, receive, send and client-state callbacks are
            // bound here, so every incoming frame flows through the methods below.
            MyReader = new ReaderMethod();
            MyReader.AnalyCallback = new PridaBex.AnalyDataCallback(AnalyData);
            MyReader.ReceiveCallback = new PridaBex.ReciveDataCallback(ReceiveData);
            MyReader.SendCallback = new PridaBex.SendDataCallback(SendData);
            MyReader.ReceiveClientIpPortStateCallback = new PridaBex.ReciveClientIpPortStateCallback(ReceiveClientIpPortState);//接收client端URL端口状态通知回调函数  接收client断开连接状态告知
            // Messages written through PrintMsg end up in lrtxtLog through UpdateMsgLog, using the
            // same colour rules as WriteLog.
            PrintMsg.UpdateMessage = new UpdateMessageDelegate(UpdateMsgLog);//打印log  
            // Both connection groups and the rest of the form start disabled, so no command can be
            // issued before a connection exists.
            gbRS232Connect.Enabled = false;
            gbTcpIpConnect.Enabled = false;
            SetFormEnable(false);
            rdbRS232.Checked = true;
            
            cmbComPort.SelectedIndex = 0;
            cmbBaudrate.SelectedIndex = 6;//115200
            ipIpServer.IpAddressStr = "192.168.1.168";
            txtClientPort.Text = "20058";
            // Reuses the refresh button's handler, passing on the load event's sender and
            // arguments, to fill the port list at start-up.
            btnRefreshComPort_Click(sender, e);
            //设置dataGridView的表头居中
            DataGridViewCellStyle MydgvHeadCenter = new DataGridViewCellStyle();
            MydgvHeadCenter.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewMultiAntInv.ColumnHeadersDefaultCellStyle = MydgvHeadCenter;
            dataGridViewRW.ColumnHeadersDefaultCellStyle = MydgvHeadCenter;
            dataGridViewBuf.ColumnHeadersDefaultCellStyle = MydgvHeadCenter;
            dgvTidSn.ColumnHeadersDefaultCellStyle = MydgvHeadCenter;
            dgvDeviceVipList.ColumnHeadersDefaultCellStyle = MydgvHeadCenter;
            dgv4ByteVip.ColumnHeadersDefaultCellStyle = MydgvHeadCenter;
            dgvDeviceWG55VipList.ColumnHeadersDefaultCellStyle = MydgvHeadCenter;

            cbDeviceType.SelectedIndex = 0;
            cbRegion.SelectedIndex = 3;
            cmbFrequencyStart.SelectedIndex = 0;
            cmbFrequencyEnd.SelectedIndex = 8;
            cbTagDataType.SelectedIndex = 0;
            strMyMaskEpc = tbMyMaskEpc.Text;
            cbAccessBank.SelectedIndex = 1;
            cbNetXyType.SelectedIndex = 0;
            cbRegisterType.SelectedIndex = 0;

            cbbLangSwitch.SelectedIndex = 0;

            DefaultTurAllAutoReadDateTime(null, null); //初始化轮询时间
            // The removed pages are only taken out of the tab control and stay as form members, so
            // they can be added back at run time.
            tabCtrMain.TabPages.Remove(PagDeviceOtherParameter);
            // Raw frame echo stays off while the transfer log page is hidden.
            m_bDisplayLog = false;
            tabCtrMain.TabPages.Remove(PagTagAccess);
            tabCtrMain.TabPages.Remove(PagTranDataLog);
            tabCtrMain.TabPages.Remove(PagDeviceAutoReadTimeSlot);
            tabCtrMain.TabPages.Remove(PagDeviceVerUpData);
            tabCtrMain.TabPages.Remove(PagDeviceVipTagManage4Byte);

            tabCtrMain.TabPages.Remove(PagDeviceVipTagManage);
            tabCtrMain.TabPages.Remove(PagDeviceBuffDataManage);
            tabCtrMain.TabPages.Remove(PagModBusRtuTcpTest);

            cbMyMask.SelectedIndex = 0;
            // The context menu is built once here. Each item label is fixed English text, bound to
            // its own click handler.
            Mystrip.Items.Add("DeleteDevice", null, new EventHandler(MenuItem_Delete_Click));
            Mystrip.Items.Add("SwitchToUserConfigurationMode", null, new EventHandler(MenuItem_GetReaderReleaseInfo_Click));
            Mystrip.Items.Add("GetDeviceVersion", null, new EventHandler(MenuItem_GetDeviceVersion_Click));
            Mystrip.Items.Add("StartInventory", null, new EventHandler(MenuItem_InventoryOnce_Click));
            Mystrip.Items.Add("StopInventory", null, new EventHandler(MenuItem_StopRfInventory_Click));
            Mystrip.Items.Add("RestartAllDevices", null, new EventHandler(MenuItem_ResetReader_Click));
            Mystrip.Items.Add("AllDevicesStopInventory", null, new EventHandler(MenuItem_AllStopRfInventory_Click));
            // Columns are hidden by index, so these numbers depend on the column order set in the
            // designer.
            dataGridViewMultiAntInv.Columns[2].Visible = false;
            dataGridViewMultiAntInv.Columns[8].Visible = false;
            dataGridViewRW.Columns[4].Visible = false;
            lrtxtLog.Text = "";

            cbChannelType.SelectedIndex = 0;
            cbNetLinkMode.SelectedIndex = 0;
            cbNetWorkMode.SelectedIndex = 0;

            // A custom format with ShowUpDown makes the picker edit both date and time through
            // spin buttons instead of a calendar drop-down.
            DtpDeviceBirthTime.Format = DateTimePickerFormat.Custom;
            DtpDeviceBirthTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            DtpDeviceBirthTime.ShowUpDown = true;
            DtpDeviceBirthTime.Value = System.DateTime.Now;

            cbWMultiRegTagBank.SelectedIndex = 3;
        }

        /// <summary>
        /// Close connect.
        /// </summary>
        private void HGUHFDemo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The closing sequence runs only while connected: first a request built from the
            // reader address, then CloseCom, then SignOut. When there is no connection the form
            // closes without touching MyReader.
            if (ConnectOK)
            {
                MyReader.GetReaderReleaseInfo(m_curDevicesActivityParameter.btReaderAddr);
                MyReader.CloseCom();
                MyReader.SignOut();
            }
        }

        /// <summary>
        /// 显示接收命令.
        /// </summary>
        private void ReceiveData(byte[] btAryReceiveData, string SPort)
        {
            // The display branch takes priority; the Modbus log is written only when raw display
            // is off.
            if (m_bDisplayLog == true)
            {
                string strLog;
                 
                strLog = CMDMethod.Function.ByteArrayToString(btAryReceiveData, 0, btAryReceiveData.Length);
                // Type 1 makes WriteLog draw received frames in red, while sent frames use type 0
                // and appear in indigo.
                WriteLog(lrtxtDataTran, SPort + " Rx:" + strLog, 1);

                if (m_bSaveLog)
                {
                    // The port string goes with the text so the file log can tell connections
                    // apart.
                    MyReader.WriteTxtLog("Rx:" + strLog, SPort);
                }
            }
            else if (ModbusLrtxtLog_Flag)
            {
                string strLog;
                // The flag is cleared before logging, so only the first reply after the flag is
                // set reaches ModbusLrtxtLog. SendData leaves the flag set, so the request itself
                // is logged as well.
                ModbusLrtxtLog_Flag = false;
                strLog = CMDMethod.Function.ByteArrayToString(btAryReceiveData, 0, btAryReceiveData.Length);
                WriteLog(ModbusLrtxtLog, SPort + " Rx:" + strLog, 1);              
            }
        }

        /// <summary>
        /// 显示发送命令.
        /// </summary>
        private void SendData(byte[] btArySendData, string SPort)
        {
            
            // Mirrors ReceiveData for outgoing frames, using the same display, save and Modbus
            // gating.
            if (m_bDisplayLog == true)
            {

                string strLog;

                strLog = Function.ByteArrayToString(btArySendData, 0, btArySendData.Length);
                WriteLog(lrtxtDataTran, SPort + " Tx:" + strLog, 0);

                if (m_bSaveLog)
                {
                    MyReader.WriteTxtLog("Tx:" + strLog, SPort);
                }

            }
            else if (ModbusLrtxtLog_Flag)
            {
                string strLog;
                strLog = Function.ByteArrayToString(btArySendData, 0, btArySendData.Length);
                WriteLog(ModbusLrtxtLog, SPort + " Tx:" + strLog, 0);
            }
        }


        /// <summary>
        /// Translate protocol function.
        /// </summary>
        private void AnalyData(MessageTran msgTran)
        {
            // Frames whose packet type is not the expected header are logged with their socket
            // address and dropped before any handler runs.
            if (msgTran.PacketType != CMD.HR_CMD_HEADER)
            {
                if (m_FontIdx == 0)                                //简体
                {
                    WriteLog(lrtxtLog, msgTran.SocketIp_Port+"数据包头异常", 0);
                }
                else if (m_FontIdx == 1)                           //繁体
                {
                    WriteLog(lrtxtLog, msgTran.SocketIp_Port + "數據包頭異常", 0);
                }
                else                                                    //英文
                {
                    WriteLog(lrtxtLog, msgTran.SocketIp_Port + "Data packet header abnormal", 0);
                }
                return;
            }


            // A nonzero check flag means the received data failed verification; the frame is
            // logged and dropped.
            if (msgTran.CheckReciveDataFlag != 0)
            {
                if (m_FontIdx == 0)                                //简体
                {
                    WriteLog(lrtxtLog, msgTran.SocketIp_Port + "数据校验失败", 0);
                }
                else if (m_FontIdx == 1)                           //繁体
                {
                    WriteLog(lrtxtLog, msgTran.SocketIp_Port + "數據校驗失敗", 0);
                }
                else                                                    //英文
                {
                    WriteLog(lrtxtLog, msgTran.SocketIp_Port + "Data verification failed", 0);
                }
                return;
            }

            // Each command code maps to its Process handler; codes not listed fall into the
            // default branch and are ignored.
            switch (msgTran.Cmd)
            {
                case CMD.CMD_GET_DEVICE_FIRMWARE_VERSION:
                    ProcessGetFirmwareVersion(msgTran);
                    break;
                case CMD.CMD_GET_DEVICE_IDNAME:
                    ProcessGetReadIDName(msgTran);
                    break;
                case CMD.CMD_SET_DEVICE_IDNAME:
                    ProcessSetReadIDName(msgTran);
                    break;
                case CMD.CMD_GET_DEVICE_CURRENT_TIME:
                    ProcessGetReadTime(msgTran);
                    break;
                case CMD.CMD_SET_DEVICE_CURRENT_TIME:
                    ProcessSetReadTime(msgTran);
                    break;
                case CMD.CMD_SET_DO1_STATUS:
                    ProcessWriteGpo1Value(msgTran);
                    break;
                case CMD.CMD_SET_DO2_STATUS:
                    ProcessWriteGpo2Value(msgTran);
                    break;
                case CMD.CMD_GET_DI1_STATUS:
                    ProcessReadGpi1Value(msgTran);
                    break;
                case CMD.CMD_GET_DI2_STATUS:
                    ProcessReadGpi2Value(msgTran);
                    break;
                case CMD.CMD_REST_DEVICE:
                    ProcessResetReader(msgTran);
                    break;
                case CMD.CMD_GET_DI_STATUS:
                    ProcessReadGpiValue(msgTran);
                    break;
                case CMD.CMD_GET_DEVICE_MAC:
                    ProcessGetReaderMacAddress(msgTran);
                    break;
                case CMD.CMD_SET_DEVICE_MAC:
                    ProcessSetReaderMacAddress(msgTran);
                    break;
                case CMD.CMD_SET_USER_CONFIG:
                    ProcessSetUserConfig(msgTran);
                    break;
                case CMD.CMD_GET_USER_CONFIG:
                    ProcessGetUserConfig(msgTran);
                    break;
                case CMD.CMD_SET_NETWIFI_CONFIG:
                    ProcessSetNetParameter(msgTran);
                    break;
                case CMD.CMD_GET_NETWIFI_CONFIG:
                    ProcessGetNetParameter(msgTran);
                    break;
                case CMD.CMD_SET_4GDTU_PARAMETER:
                    ProcessSetDtuModuleParameter(msgTran);
                    break;
                case CMD.CMD_GET_4GDTU_PARAMETER:
                    ProcessGetDtuModuleParameter(msgTran);
                    break;
                case CMD.CMD_DEVICE_ALIVE_PACKAGE:
                    ProcessGetDeviceAlivePackage(msgTran);
                    break;
                case CMD.CMD_SET_RF_WBANT_PAR:
                    ProcessSetWbAntParameter(msgTran);
                    break;
                case CMD.CMD_GET_RF_WBANT_PAR:
                    ProcessGetWbAntParameter(msgTran);
                    break;
                case CMD.CMD_SET_RFANT_CONFIG:
                    ProcessSetUserAntConfig(msgTran);
                    break;
                case CMD.CMD_GET_RFANT_CONFIG:
                    ProcessGetUserAntConfig(msgTran);
                    break;
                case CMD.CMD_READ_TAGDATA:
                    ProcessReadTag(msgTran);
                    break;
                case CMD.CMD_WRITE_TAGDATA:
                    ProcessWriteTag(msgTran);
                    break;
                case CMD.CMD_LOCK_TAGDATA:
                    ProcessLockTag(msgTran);
                    break;
                case CMD.CMD_KILL_TAGDATA:
                    ProcessKillTag(msgTran);
                    break;
                // The same command code is parsed by different handlers depending on
                // m_MyDeviceType.
                case CMD.CMD_INVENTORY_ONCE:
                    if (m_MyDeviceType == 0)                       //mb
                    {
                        ProcessInventoryReal(msgTran);
                    }
                    else if (m_MyDeviceType == 1)                  //hs
                    {
                        ProcessInventory245(msgTran);
                    }
                    break;
                // This reply always goes to ProcessInventory245, whatever the device type.
                case CMD.CMD_SET_EPC_PARAMETER:
                    ProcessInventory245(msgTran);
                    break;
                case CMD.CMD_SPECIFIC_PARA_INVENTORY:
                    ProcessSpecificAntennaInventoryOnce(msgTran);
                    break;
                case CMD.CMD_STOP_INVENTORY:
                    ProcessStopRfInventory(msgTran);
                    break;
                case CMD.CMD_SELECT_MATCH_TAG:
                    ProcessSelectSpecificTag(msgTran);
                    break;
                case CMD.CMD_CANCEL_MATCH_TAG:
                    ProcessCancelSpecificTag(msgTran);
                    break;
                case CMD.CMD_SET_RF_REGISTER:
                    ProcessSetRFModuleRegister(msgTran);
                    break;
                case CMD.CMD_GET_RF_REGISTER:
                    ProcessGetRFModuleRegister(msgTran);
                    break;
                case CMD.CMD_SET_LINK_PROFILE:
                    ProcessSetLinkProfile(msgTran);
                    break;
                case CMD.CMD_GET_LINK_PROFILE:
                    ProcessGetLinkProfile(msgTran);
                    break;
                case CMD.CMD_SET_RF_ALGORITHM:
                    ProcessSetRfAlgorithm(msgTran);
                    break;
                case CMD.CMD_GET_RF_ALGORITHM:
                    ProcessGetRfAlgorithm(msgTran);
                    break;
                case CMD.CMD_GET_DEVICE_RECORDS:
                    ProcessGetDeviceRecords(msgTran);
                    break;
                case CMD.CMD_GET_VIPLIST_4BYTE_FORMAT:
                    ProcessGetDevice4ByteVipList(msgTran);
                    break;
                case CMD.CMD_SET_VIPLIST_4BYTE_FORMAT:
                    ProcessSend4ByteVipToDeviceFlash(msgTran);
                    break;
                case CMD.CMD_SET_AUTO_READ_TIME_SLOT:
                    ProcessSetDeviceAutoReadTimeSlot(msgTran);
                    break;
                case CMD.CMD_GET_AUTO_READ_TIME_SLOT:
                    ProcessGetDeviceAutoReadTimeSlot(msgTran);
                    break;
                case CMD.CMD_DOWNLOAD_FIRMWARE:
                    ProcessSendBinFileData(msgTran);
                    break;
                case CMD.CMD_GET_VIPLIST_16BYTE_FORMAT:
                    ProcessGetDevice16ByteVipList(msgTran);
                    break;
                case CMD.CMD_SET_VIPLIST_16BYTE_FORMAT:
                    ProcessSend16ByteVipToDeviceFlash(msgTran);
                    break;
                case CMD.CMD_DELETE_ALL_VIPLIST:
                    ProcessDeleteDeviceFlashAllTwVipList(msgTran);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 统一写入log方法.
        /// </summary>
        private void WriteLog(CustomControl.LogRichTextBox logRichTxt, string strLog,int nType)
        {
            // Calls from a non-UI thread, such as reader callbacks, are re-sent through Invoke.
            // Invoke is synchronous, so the caller waits until the UI thread has written the line.
            if (InvokeRequired)
            {
                WriteLogUnSafe WriteLog_UnInvoke = new WriteLogUnSafe(WriteLog);
                this.Invoke(WriteLog_UnInvoke, new object[] { logRichTxt, strLog, nType });
                return;
            }

            // When the box reaches 500 lines it is emptied before appending. For example, with 500
            // lines the next call clears everything and leaves only the new line, so the box never
            // grows without bound.
            if (logRichTxt.Lines.Length >= 500)
            {
                logRichTxt.Text = "";
            }

            // Type 0 writes in indigo and any other value writes in red.
            switch (nType)
            {
                case 0:
                    logRichTxt.AppendTextEx(strLog, Color.Indigo, 1);
                    break;
                default:
                    logRichTxt.AppendTextEx(strLog, Color.Red, 1);
                    break;
            }
            // Moving the caret to the end and scrolling keeps the newest line in view.
            logRichTxt.Select(logRichTxt.TextLength, 0);
            logRichTxt.ScrollToCaret();
        }

        /// <summary>
        /// 更新log方法.
        /// </summary>
        public void UpdateMsgLog(string msg, int nType)
        {
            // Public entry point assigned to PrintMsg.UpdateMessage; it always writes to the main
            // log box.
            WriteLog(lrtxtLog, msg, nType);
        }

        /// <summary>
        /// 更新实时盘存标签数据.
        /// </summary>
        private void RefreshInventoryReal(byte btCmd)
        {
            // Uses the same UI-thread marshalling as WriteLog, since inventory replies arrive on
            // reader callbacks.
            if (InvokeRequired)
            {
                RefreshInventoryRealUnsafe RefreshInventoryReal_UnInvoke = new RefreshInventoryRealUnsafe(RefreshInventoryReal);
                this.Invoke(RefreshInventoryReal_UnInvoke, new object[] { btCmd });
                return;
            }

            int nTagCount;
            int nTotalIndex;
            int nTotalTime;

            switch (btCmd)
            {
                case CMD.CMD_INVENTORY_ONCE:
                    try
                    {
                        // Tag count comes from the buffer, while the total index is the form-wide
                        // read counter m_nTotal.
                        nTagCount = m_curInventoryBuffer.nTagCount;

                        nTotalIndex = m_nTotal;

                        // Elapsed inventory time is the difference between the buffer's end and
                        // start timestamps.
                        TimeSpan ts = m_curInventoryBuffer.dtEndInventory - m_curInventoryBuffer.dtStartInventory;

                       
                        //计算相差毫秒数 
                        // The elapsed time is capped at 99999999 ms so the value always fits the
                        // display.
                        nTotalTime = (int)Math.Min(ts.TotalMilliseconds, 99999999);
                          
                        ledReal1.Text = nTagCount.ToString();

                        ledReal5.Text = nTotalTime.ToString();
                        ledReal3.Text = nTotalIndex.ToString();
                        // The buffer's antenna index is zero-based and shown one-based, so
                        // nCurrentAnt 0 is displayed as "1".
                        ledRealAnt.Text = (m_curInventoryBuffer.nCurrentAnt + 1).ToString();
                        // RSSI extremes are shown as plain numbers with a "dBm" suffix.
                        tbRealMaxRssi.Text = m_curInventoryBuffer.nMaxRSSI.ToString() + "dBm";
                        tbRealMinRssi.Text = m_curInventoryBuffer.nMinRSSI.ToString() + "dBm";
                    }
                    catch (System.Exception ex)
                    {
                        // Display errors are written to the log in red instead of escaping to the
                        // caller through Invoke.
                        WriteLog(lrtxtLog, ex.Message, 1);
                    }
                    break;
                case CMD.CMD_SET_EPC_PARAMETER:
                    try
                    {
                        // Active page: reads so far by "Cumulative", tags seen by "Qty".
                        lxLedControl1.Text = m_nTotal.ToString();
                        // The tag quantity is the current row count of the active inventory grid,
                        // not a counter kept in the buffer.
                        lxLedControl4.Text = dataGridViewWbActiveInv.RowCount.ToString();
                    }
                    catch (System.Exception ex)
                    {
                        WriteLog(lrtxtLog, ex.Message, 1);
                    }
                    break;
                // This reply changes no counters; it only re-enables the tag list checkbox and the
                // start button.
                case CMD.CMD_SPECIFIC_PARA_INVENTORY:
                    ckTagList.Enabled = true;
                    butStartInventory.Enabled = true;
                    break;
                // Other command codes leave the display unchanged.
                default:
                    break;
            }
        }

    }
}
