/*
 * Puts three links to a device (a serial port, one outgoing TCP connection and a TCP server with
 * many clients) behind one set of command methods and callbacks. Each command method picks a
 * command byte and lays out its payload. It then builds a MessageTran and passes its bytes to
 * SendMessage, which writes them on the link that m_nType names. Bytes arriving on any link go raw
 * to ReceiveCallback first, then are joined with the bytes left over from earlier chunks. That
 * data is cut into frames that start with 0x1B and carry a little-endian length at offsets 4 and
 * 5; each complete frame goes to AnalyCallback, and a partial tail is kept for the next chunk. The
 * serial and client links each have one carry-over buffer, while server clients get one slot per
 * ip:port, filled and freed by the server's connect and disconnect events.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.IO.Ports;
namespace PridaBex
{
    /// <summary>
    /// The constructor wires every event handler, so all receive paths work as soon as an instance
    /// exists. The carry-over buffers and slot table are instance fields, so two instances never
    /// share pending bytes.
    /// </summary>
    public class ReaderMethod
    {
        /// <summary>
        /// The link the form has chosen: 1 for the serial port, 2 for TCP.
        /// </summary>
        public enum ConnectType { RS232 = 1, TCP = 2 }

        /// <summary>
        /// Outgoing TCP link; its MessageReceived event feeds ReceivedTcpData, and SendMessage uses
        /// it while m_nType is 1. The null here is replaced in the constructor.
        /// </summary>
        private ITcpClients italker = null; 
        /// <summary>
        /// Serial link; its DataReceived event feeds ReceivedComData. OpenCom reconfigures and
        /// reopens this same object rather than creating a new one, so the handler stays attached
        /// across reconnects.
        /// </summary>
        private SerialPort iSerialPort = null;
        /// <summary>
        /// Listening side for many clients; its data, connect and disconnect events feed
        /// RunReceivedTcpClientDataCallback and the slot table in TcpClientData_List.
        /// </summary>
        private ITcpServer MyTcpServer = null; //声明tcp server对象 

        /// <summary>
        /// Raised with every raw chunk from any link and its source label, before frame parsing. It
        /// therefore also sees bytes that never form a valid frame and chunks from server clients
        /// that hold no slot.
        /// </summary>
        public ReciveDataCallback ReceiveCallback;
        /// <summary>
        /// Raised only after a send has succeeded, with the bytes and the label of the link they
        /// went to; a failed send raises nothing.
        /// </summary>
        public SendDataCallback SendCallback;
        /// <summary>
        /// Raised once per complete frame whose MessageTran reports CheckReciveDataFlag equal to 0;
        /// frames with any other flag value are dropped without notice.
        /// </summary>
        public AnalyDataCallback AnalyCallback;
        /// <summary>
        /// Called with 1 when a server client connects and 0 when it disconnects, in both cases
        /// before the slot table is updated.
        /// </summary>
        public ReciveClientIpPortStateCallback ReceiveClientIpPortStateCallback;
        
        /// <summary>
        /// Per-client state for server mode, indexed by slot: strIpPort names the client and null
        /// marks a free slot, m_List_btAryBuffer holds its unfinished frame, and m_List_nLenth
        /// counts the valid bytes at the start of that buffer.
        /// </summary>
        private TcpClientDataList TcpClientData_List = new TcpClientDataList();

        /// <summary>
        /// SendMessage reads this to choose a link. Each open or start call sets it only on
        /// success, and each close, sign-out or stop call resets it to -1 whichever link was
        /// active, so it reflects only the most recent such call, not which links are still open.
        /// </summary>
        private int m_nType = -1; //0,用串口连接;1用网口连接;2用TCP服务器;-1为没有连接
        /// <summary>
        /// Carry-over for the outgoing TCP link: the first m_nLenth_Net bytes are the unfinished
        /// frame or short tail left by the previous chunk.
        /// </summary>
        private byte[] m_btAryBuffer_Net = new byte[8192]; //客户端接收数据的缓冲区
        /// <summary>
        /// Carry-over for the serial link, used the same way with m_nLenth_Com.
        /// </summary>
        private byte[] m_btAryBuffer_Com = new byte[8192]; //串口接收数据的缓冲区
        private int m_nLenth_Net = 0;
        private int m_nLenth_Com = 0;
        /// <summary>
        /// Target client for server-mode sends, set by SelectClientIpPort; while it is empty,
        /// SendMessage in server mode returns -1 without trying to send.
        /// </summary>
        private string MyclientName = string.Empty; //选择接收客户端字符串
        /// <summary>
        /// Label of the last source seen by any receive path. It is shared by all three paths, so
        /// each handler sets it just before parsing, and the value then reaches ReceiveCallback,
        /// MessageTran and the log.
        /// </summary>
        private string strIpPort_Rx = string.Empty;
        /// <summary>
        /// Label of the outgoing TCP link in address:port form, passed to SendCallback in client
        /// mode.
        /// </summary>
        private string strIpPort_Tx = string.Empty;
        /// <summary>
        /// Name of the open serial port, used as the label for serial receives and sends; CloseCom
        /// empties it.
        /// </summary>
        private string strComPort = string.Empty;
        /// <summary>
        /// Number of server client slots. The slot loops count with a byte, so this must stay at
        /// 255 or less or those loops wrap around and never end; TcpClientData_List must hold at
        /// least this many entries.
        /// </summary>
        private int clientSlotCount = 250; 

        ///////////////////////////////////////////////////// 
        public ReaderMethod()
        {
            //连接类初始化
            italker = new TcpClients();
            // Handlers are attached once here; OpenCom, ConnectServer and StartTcpServer reuse
            // these objects, so reconnecting never adds a second handler.
            italker.MessageReceived += new MessageReceivedEventHandler(ReceivedTcpData);
            //串口类初始化
            iSerialPort = new SerialPort();
            iSerialPort.DataReceived += new SerialDataReceivedEventHandler(ReceivedComData);

            //TCP server类初始化
            MyTcpServer = new TcpServer();
            // Client data, connects and disconnects all arrive through the server object, each
            // tagged with the client's ip_port string, which is the key of the slot table.
            MyTcpServer.ServerMessageReceived += new ServerMessageReceived_EventHandler(RunReceivedTcpClientDataCallback);
            MyTcpServer.Add_ClientIP_Port += new Add_ClientIP_Port_EventHandler(ReceiveAddClientIpPort);
            MyTcpServer.Del_ClientIP_Port += new Del_ClientIP_Port_EventHandler(ReceiveDelClientIpPort);
            
            // Each slot gets a 0x1000-byte (4096) carry-over buffer.
            // RunReceivedTcpClientDataCallback clears exactly 1024*4 bytes of it, so the two sizes
            // must change together.
            for (byte i = 0; i < clientSlotCount; i++)
            {
                TcpClientData_List.m_List_btAryBuffer[i] = new byte[0x1000];
            }

        }
        /// <summary>
        /// 接收客户端IP和端口数据
        /// </summary>
        /// <param name="ip_port"></param>
        private void ReceiveAddClientIpPort(string ip_port)
        {
            // The state callback runs even when every slot is taken. A client that finds no free
            // slot is still reported and its chunks still reach ReceiveCallback, but they are
            // never cut into frames.
            if(ReceiveClientIpPortStateCallback != null) ReceiveClientIpPortStateCallback(1, ip_port);
            // A second connect under an ip_port that is already listed takes another slot, yet
            // parsing always stops at the first matching slot, so the later slot is never used for
            // data.
            for (int i = 0; i < clientSlotCount; i++)
            {
                // The client takes the first empty slot. A slot freed by a disconnect is reused
                // here, so its old carry-over length is reset before the new client is named.
                if (TcpClientData_List.strIpPort[i] == null) { TcpClientData_List.m_List_nLenth[i] = 0; TcpClientData_List.strIpPort[i] = ip_port; return; }
            }
        }

        /// <summary>
        /// 接收客户端IP和端口断开连接数据
        /// </summary>
        /// <param name="ip_port"></param>
        private void ReceiveDelClientIpPort(string ip_port)
        {
            // Only the first slot with this name is freed; its buffer and length stay as they are
            // until ReceiveAddClientIpPort reuses the slot and resets the length.
            if(ReceiveClientIpPortStateCallback != null)ReceiveClientIpPortStateCallback(0, ip_port);
            for (int i = 0; i < clientSlotCount; i++)
            {
                if (TcpClientData_List.strIpPort[i] == ip_port) { TcpClientData_List.strIpPort[i] = null; return; }
            }
        }

        /// <summary>
        /// RS232口的接收数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReceivedComData(object sender, SerialDataReceivedEventArgs e)
        {
            // Any exception while reading is swallowed, so a port that fails mid-read loses that
            // chunk without a log entry or callback.
            try
            {
                // Reads everything buffered at this moment; one event can bring part of a frame or
                // several frames, which the carry-over in RunReceivedComDataCallback joins back
                // up.
                int len = iSerialPort.BytesToRead;
                // A zero count ends the handler before ReceiveCallback, so empty chunks are never
                // reported or parsed.
                if (len == 0)
                {
                    return;
                }

                Byte[] btAryReceiveData = new Byte[len];
                iSerialPort.Read(btAryReceiveData, 0, len);
                // The shared source label is switched to the port name before parsing, so frames
                // from this chunk carry the serial label.
                strIpPort_Rx = strComPort;
                RunReceivedComDataCallback(btAryReceiveData);
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// 打开RS232串口
        /// </summary>
        /// <param name="strPort"></param>
        /// <param name="nBaudrate"></param>
        /// <param name="strException"></param>
        /// <returns></returns>
        public int OpenCom(string strPort, int nBaudrate, out string strException)
        {
            // Returns 0 and sets m_nType to 0 on success. On failure it returns -1 with the
            // exception message, leaves m_nType as it was and leaves the port closed.
            strException = string.Empty;

            // The same SerialPort object is reused, and its name cannot change while it is open,
            // so an open port is closed first.
            if (iSerialPort.IsOpen)
            {
                iSerialPort.Close();
            }
            try
            {
                iSerialPort.PortName = strPort;//串口号
                iSerialPort.BaudRate = nBaudrate;//波特率
                // ReceivedComData asks only for bytes already counted by BytesToRead, so this 500
                // ms limit applies only to reads that wait for more.
                iSerialPort.ReadTimeout = 500;//超时
                // Bytes left over from an earlier link do not belong to this one.
                m_nLenth_Com = 0;
                iSerialPort.Open();
                // The name is stored only after Open succeeds, so a failed open keeps the earlier
                // label.
                strComPort = strPort;
            }
            catch (System.Exception ex)
            {
                strException = ex.Message;
                return -1;
            }

            m_nType = 0;

            return 0;
        }
        /// <summary>
        /// 关闭RS232串口
        /// </summary>
        public void CloseCom()
        {
            //关串口
            if (iSerialPort.IsOpen)
            {
                // Close errors are ignored; the label and mode are reset in every case, so
                // SendMessage returns -1 afterwards even when the serial port was not the active
                // link.
                try
                {
                    iSerialPort.Close();
                }
                catch (System.Exception ex)
                {
                }
            }
            strComPort = "";
            m_nType = -1;
        }
        /// <summary>
        /// 获取可用的串口名称
        /// </summary>
        /// <returns></returns>
        public string[] GetSerialPortNames()
        {
            // Lists the port names known to the system at call time; an empty array means none
            // were found.
            return SerialPort.GetPortNames(); 
        }

        /// <summary>
        /// 连接服务器
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <param name="nPort"></param>
        /// <param name="strException"></param>
        /// <returns></returns>
        public int ConnectServer(IPAddress ipAddress, int nPort, out string strException)
        {
            // Returns 0 on success and -1 on failure, with Connect filling strException; m_nType
            // and the send label change only on success.
            strException = string.Empty;

            // Bytes left over from an earlier link do not belong to this one.
            m_nLenth_Net = 0;
            if (!italker.Connect(ipAddress, nPort, out strException))
            {
                return -1;
            }
            else
            {
                m_nType = 1;
                // The send label joins the address text and port with a colon, as the form shows
                // it in SendCallback.
                strIpPort_Tx = ipAddress.ToString() + ":" + nPort.ToString();
                return 0;
            }
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        public void SignOut()
        {
            // Only the client mode is reset here. The carry-over bytes in m_btAryBuffer_Net are
            // kept until ConnectServer drops them before the next link opens.
            italker.SignOut();
            // Clearing m_nType makes SendMessage return -1 even if the serial port is still open.
            m_nType = -1;
        }

        /// <summary>
        /// Returns 0 and sets m_nType to 2 when the server starts, or -1 with the server's message
        /// otherwise; connecting clients then reach the slot table through ReceiveAddClientIpPort.
        /// </summary>
        public int StartTcpServer(int nPort, out string strException)
        {
            strException = string.Empty;

            if (!MyTcpServer.StartTcpServer(nPort, out strException))
            {
                return -1;
            }
            else
            {
                m_nType = 2;
                return 0;
            }
        }

        /// <summary>
        /// Stops listening and clears m_nType unconditionally; this method leaves the slot table as
        /// it is.
        /// </summary>
        public void StopTcpServer()
        {
            MyTcpServer.StopTcpServer();
            m_nType = -1;
        }

        /// <summary>
        /// Chooses which connected client server-mode sends go to. The string must equal the name
        /// the server uses for that client, and an empty string turns server-mode sending off.
        /// </summary>
        public void SelectClientIpPort(string ClientIpPort)
        {
            MyclientName = ClientIpPort;
        }

        /// <summary>
        /// 踢掉连接上来的某个客户端
        /// </summary>
        /// <param name="ParObject"></param>
        /// <returns></returns>
        public bool RemoveClientCon(Object ParObject)
        {
             // Passes the argument straight to the server and returns its result; this class frees
             // the client's slot only in ReceiveDelClientIpPort.
             return MyTcpServer.RemoveClientSocket(ParObject);        
        }

        /// <summary>
        /// TCP客户端收到数据后进行解析处理
        /// </summary>
        /// <param name="btAryBuffer"></param>
        /// <param name="Deviceip_port"></param>
        private void ReceivedTcpData(Byte[] btAryBuffer, string Deviceip_port)
        {
            // Data from the outgoing TCP link is parsed with the single net carry-over buffer,
            // labelled with the address the client object reports.
            strIpPort_Rx = Deviceip_port;
            RunReceivedTcpServerDataCallback(btAryBuffer);
        }
        
        #region 
        /// <summary>
        /// 运行接收Tcp客户端数据
        /// </summary>
        /// <param name="btAryReceiveData"></param>
        /// <param name="ip_port"></param>
        private void RunReceivedTcpClientDataCallback(Byte[] btAryReceiveData, string ip_port)
        {
            // Server-mode receive: each chunk is joined to the sending client's own carry-over, so
            // packets from different clients are never mixed into one frame.
            strIpPort_Rx = ip_port;
            // i is declared outside the try so the catch can find the slot being parsed; counting
            // with a byte is what limits clientSlotCount to 255.
            byte i=0;
            try
            {
                if (ReceiveCallback != null)
                {
                    ReceiveCallback(btAryReceiveData, strIpPort_Rx);//接收数据
                }
                #region//缓冲池机制处理数据
                // Finds the client's slot; the break after the first match means each chunk is
                // parsed once, and a client without a slot is not parsed at all.
                for (i = 0; i < clientSlotCount; i++)
                {
                    if (TcpClientData_List.strIpPort[i] != null)
                    {
                        if (TcpClientData_List.strIpPort[i] == ip_port)
                        {
                            int len = btAryReceiveData.Length;
                            // The working array holds the old bytes first, then the chunk;
                            // example: 5 pending bytes and a 20-byte chunk give a 25-byte array.
                            byte[] MyAryBuffer = new byte[len + TcpClientData_List.m_List_nLenth[i]];
                            Array.Copy(TcpClientData_List.m_List_btAryBuffer[i], MyAryBuffer, TcpClientData_List.m_List_nLenth[i]);
                            Array.Copy(btAryReceiveData, 0, MyAryBuffer, TcpClientData_List.m_List_nLenth[i], btAryReceiveData.Length);
                            int n = 0;//n是一个分割点,相当于如果AryBuffer以n为分割点分割的话,那么n前面的为非数据,因为已经处理或是无用故抛弃
                            int p = 0;//p是一个分割点,相当于如果AryBuffer以p为分割点分割的话,那么n前面的为非数据,但是还没有处理,留下来与下一包数据一起处理
                            #region//数据处理
                            // Only positions with at least seven bytes from m to the end are
                            // examined, so a tail of six bytes or fewer is never judged and is
                            // kept for the next chunk.
                            for (int m = 0; m < MyAryBuffer.Length; m++)
                            {
                                //如果数据长度不大于6,一开始的数据帧都是以数据帧头0x1B开头的
                                if (MyAryBuffer.Length > (m + 6))
                                {
                                    // A 0x1B counts as a frame start only if the little-endian
                                    // length at m+4 (low) and m+5 (high) is at most 1040;
                                    // otherwise the position is junk. Example: 0x10, 0x00 gives 16
                                    // and is accepted; 0x00, 0x05 gives 1280 and is rejected.
                                    if ((MyAryBuffer[m] == 0x1B) && ((MyAryBuffer[m + 4] + MyAryBuffer[m + 5] * 256) <= 1040))
                                    {
                                        //本数据帧总长度,数据的长度加上帧头一共6个字节
                                        int nFrameLen = MyAryBuffer[m + 4] + MyAryBuffer[m + 5] * 256 + 6;
                                        // The frame covers nFrameLen+1 bytes, m through
                                        // m+nFrameLen, so it is complete only when that last index
                                        // exists. Example: length 3 gives nFrameLen 9; a frame at
                                        // m=0 needs at least 10 bytes and ends at index 9.
                                        if ((m + nFrameLen) < MyAryBuffer.Length)
                                        {
                                            byte[] PerBuffer = new byte[nFrameLen + 1];
                                            Array.Copy(MyAryBuffer, m, PerBuffer, 0, nFrameLen + 1);
                                            // The frame is tagged with the ip_port argument, not
                                            // the shared strIpPort_Rx label.
                                            MessageTran messageTran = new MessageTran(PerBuffer, ip_port);
                                            if (AnalyCallback != null)
                                            {
                                                if (messageTran.CheckReciveDataFlag == 0)
                                                {
                                                    AnalyCallback(messageTran);
                                                }
                                            }
                                            // m jumps to the frame's last byte and the loop's m++
                                            // moves to the next one; n marks that next byte as
                                            // where the remainder starts. In the example above m
                                            // becomes 9 and n becomes 10.
                                            m = m + (nFrameLen);
                                            n = m + 1;
                                        }
                                        else
                                        {
                                            // An incomplete frame stops the scan. n stays at the
                                            // end of the last complete frame, so the partial frame
                                            // is kept, unless junk before it moves n forward
                                            // below.
                                            m = m + (nFrameLen);
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // p records the latest rejected position; it and
                                        // everything before it are junk.
                                        p = m;
                                    }
                                }
                            }
                            // n moves past the last junk byte, so junk is never carried over.
                            // Example: a junk byte at 0, then a 0x1B with length 5 at index 1 in
                            // an 8-byte array: p is 0, the frame needs index 12 and stops the
                            // scan, n becomes 1, and seven bytes are kept.
                            if (n < p)
                            {
                                n = p + 1;
                            }
                            // The remainder from n onward becomes the slot's new carry-over; when
                            // nothing is left, the length is set to 0 and the next chunk is parsed
                            // from its own first byte.
                            if (n < MyAryBuffer.Length)//in the last, we check is data has been received
                            {
                                TcpClientData_List.m_List_nLenth[i] = MyAryBuffer.Length - n;
                                // The whole 4096-byte buffer is cleared before the remainder is
                                // copied to its start, so bytes past m_List_nLenth are always
                                // zero.
                                Array.Clear(TcpClientData_List.m_List_btAryBuffer[i], 0, 1024 * 4);
                                Array.Copy(MyAryBuffer, n, TcpClientData_List.m_List_btAryBuffer[i], 0, TcpClientData_List.m_List_nLenth[i]);
                            }
                            else
                                TcpClientData_List.m_List_nLenth[i] = 0;
                            // Ends the slot search once the matching slot has been handled.
                            break;
                            #endregion
                        }
                    }
                }

                #endregion
            }
            catch (Exception e)
            {
                // The full exception text is logged with the source label before the slot is
                // reset.
                WriteTxtLog(e.ToString(), strIpPort_Rx);
                // After any failure the slot's pending bytes are dropped, so one bad packet cannot
                // corrupt the parsing of later ones. A failure before the search leaves i at a slot
                // that may belong to another client, so only this client's slot is cleared.
                if (TcpClientData_List.strIpPort[i] == ip_port)
                {
                    Array.Clear(TcpClientData_List.m_List_btAryBuffer[i], 0, 1024 * 4);
                    TcpClientData_List.m_List_nLenth[i] = 0;
                }
            }
        }
        /// <summary>
        /// 运行接收Tcp客户端数据
        /// </summary>
        /// <param name="btAryReceiveData"></param>
        private void RunReceivedTcpServerDataCallback(Byte[] btAryReceiveData)
        {
            // Same framing as the per-client parser, but the carry-over is the single
            // m_btAryBuffer_Net and frames are tagged with strIpPort_Rx, which ReceivedTcpData
            // sets just before this call.
            try
            {
                if (ReceiveCallback != null)
                {
                    ReceiveCallback(btAryReceiveData, strIpPort_Rx);//接收数据
                }
                #region//缓冲池机制处理数据

                int len = btAryReceiveData.Length;
                // Old bytes first, then the chunk; example: 3 pending bytes plus a 12-byte chunk
                // give a 15-byte working array.
                byte[] MyAryBuffer = new byte[len + m_nLenth_Net];
                Array.Copy(m_btAryBuffer_Net, MyAryBuffer, m_nLenth_Net);
                Array.Copy(btAryReceiveData, 0, MyAryBuffer, m_nLenth_Net, btAryReceiveData.Length);
                int n = 0;//n是一个分割点,相当于如果AryBuffer以n为分割点分割的话,那么n前面的为非数据,因为已经处理或是无用故抛弃
                int p = 0;//p是一个分割点,相当于如果AryBuffer以p为分割点分割的话,那么n前面的为非数据,但是还没有处理,留下来与下一包数据一起处理
                #region//数据处理
                for (int m = 0; m < MyAryBuffer.Length; m++)
                {
                    //如果数据长度不大于6,一开始的数据帧都是以数据帧头0x1B开头的
                    if (MyAryBuffer.Length > (m + 6))
                    {
                        // The 1040 cap bounds any frame this parser waits for at 1047 bytes, well
                        // inside the 8192-byte carry-over. A stray 0x1B followed by large length
                        // bytes is therefore treated as junk instead of holding up the stream.
                        if ((MyAryBuffer[m] == 0x1B) && ((MyAryBuffer[m + 4] + MyAryBuffer[m + 5] * 256) <= 1040))//防止19666这个数据导致出现死循环问题
                        {
                            //本数据帧总长度,数据的长度加上帧头一共6个字节
                            int nFrameLen = MyAryBuffer[m + 4] + MyAryBuffer[m + 5] * 256 + 6;
                            // Complete only when index m+nFrameLen exists, exactly as in the
                            // per-client parser.
                            if ((m + nFrameLen) < MyAryBuffer.Length)
                            {
                                byte[] PerBuffer = new Byte[nFrameLen + 1];
                                Array.Copy(MyAryBuffer, m, PerBuffer, 0, nFrameLen + 1);
                                MessageTran messageTran = new MessageTran(PerBuffer, strIpPort_Rx);
                                if (AnalyCallback != null)
                                {
                                    if (messageTran.CheckReciveDataFlag == 0)
                                    {
                                        AnalyCallback(messageTran);
                                    }
                                }
                                // m lands on the frame's last byte, and n on the byte after it,
                                // which is where the kept remainder would start.
                                m = m + (nFrameLen);
                                n = m + 1;
                            }
                            else
                            {
                                m = m + (nFrameLen);
                                break;
                            }
                        }
                        else
                        {
                            p = m;
                        }
                    }
                }
                // Moving n past the last rejected position drops junk that sits before a partial
                // frame or at the end.
                if (n < p)
                {
                    n = p + 1;
                }
                // m_nLenth_Net holds the remainder count; zero means the next chunk starts parsing
                // at its own first byte.
                if (n < MyAryBuffer.Length)//in the last, we check is data has been received
                {
                    m_nLenth_Net = MyAryBuffer.Length - n;
                    // 1024 * 8 is the whole 8192-byte net buffer, so nothing from an older
                    // remainder survives past the new one.
                    Array.Clear(m_btAryBuffer_Net, 0, 1024 * 8);
                    Array.Copy(MyAryBuffer, n, m_btAryBuffer_Net, 0, MyAryBuffer.Length - n);
                }
                else
                    m_nLenth_Net = 0;
                #endregion

                #endregion
            }
            catch (Exception e)
            {
                WriteTxtLog(e.ToString(), strIpPort_Rx);
                // Any failure drops the pending bytes, so the next chunk starts with an empty
                // carry-over.
                Array.Clear(m_btAryBuffer_Net, 0, 1024 * 8);
                m_nLenth_Net = 0;
            }
        }

        /// <summary>
        /// 运行接收来自Rs232端口的数据
        /// </summary>
        /// <param name="btAryReceiveData"></param>
        private void RunReceivedComDataCallback(Byte[] btAryReceiveData)
        {
            // Serial counterpart of the net parser with its own carry-over; unlike the TCP paths,
            // it also needs MessageTran.AryData to be non-null before raising AnalyCallback.
            try
            {
                if (ReceiveCallback != null)
                {
                    ReceiveCallback(btAryReceiveData, strIpPort_Rx);//接收数据
                }

                //输入数据

                int len = btAryReceiveData.Length;

                // Old bytes first, then the new chunk; example: 4 pending bytes and 9 new ones
                // give 13.
                byte[] MyAryBuffer = new byte[len + m_nLenth_Com];

                Array.Copy(m_btAryBuffer_Com, MyAryBuffer, m_nLenth_Com);
                Array.Copy(btAryReceiveData, 0, MyAryBuffer, m_nLenth_Com, btAryReceiveData.Length);

                int n = 0;//n是一个分割点,相当于如果AryBuffer以n为分割点分割的话,那么n前面的为非数据,因为已经处理或是无用故抛弃
                int p = 0;//p是一个分割点,相当于如果AryBuffer以p为分割点分割的话,那么n前面的为非数据,但是还没有处理,留下来与下一包数据一起处理
                #region//数据处理
                for (int m = 0; m < MyAryBuffer.Length; m++)
                {
                    //如果数据长度不大于6,一开始的数据帧都是以数据帧头0x1B开头的
                    if (MyAryBuffer.Length > (m + 6))
                    {
                        // Frames are recognised exactly as in the TCP parsers: a 0x1B start,
                        // length bytes at +4 and +5 capped at 1040, and nFrameLen+1 bytes in all.
                        if ((MyAryBuffer[m] == 0x1B) && ((MyAryBuffer[m + 4] + MyAryBuffer[m + 5] * 256) <= 1040))
                        {
                            //本数据帧总长度,数据的长度加上帧头一共6个字节
                            int nFrameLen = MyAryBuffer[m + 4] + MyAryBuffer[m + 5] * 256 + 6;
                            if ((m + nFrameLen) < MyAryBuffer.Length)
                            {
                                byte[] PerBuffer = new Byte[nFrameLen + 1];
                                Array.Copy(MyAryBuffer, m, PerBuffer, 0, nFrameLen + 1);
                                MessageTran messageTran = new MessageTran(PerBuffer, strIpPort_Rx);
                                if (AnalyCallback != null)
                                {
                                    if (messageTran.CheckReciveDataFlag == 0)
                                    {
                                        // A frame that passes the flag check but yields no AryData
                                        // is skipped here and never reaches AnalyCallback.
                                        if (messageTran.AryData != null) AnalyCallback(messageTran);
                                    }
                                }
                                m = m + (nFrameLen);
                                n = m + 1;
                            }
                            else
                            {
                                m = m + (nFrameLen);
                                break;
                            }
                        }
                        else
                        {
                            p = m;
                        }
                    }
                }
                // As in the other parsers, junk up to the last rejected position is dropped from
                // the remainder.
                if (n < p)
                {
                    n = p + 1;
                }
                if (n < MyAryBuffer.Length)//in the last, we check is data has been received
                {
                    // The remainder count is kept in m_nLenth_Com, and the remainder itself is
                    // copied to the start of the cleared serial buffer.
                    m_nLenth_Com = MyAryBuffer.Length - n;
                    Array.Clear(m_btAryBuffer_Com, 0, 1024 * 8);
                    Array.Copy(MyAryBuffer, n, m_btAryBuffer_Com, 0, MyAryBuffer.Length - n);
                }
                else
                    m_nLenth_Com = 0;
                #endregion
            }
            catch (Exception e)
            {
                WriteTxtLog(e.ToString(), strIpPort_Rx);
                // Any failure empties the serial carry-over, so later chunks are not parsed
                // against bad pending bytes.
                Array.Clear(m_btAryBuffer_Com, 0, 1024 * 8);
                m_nLenth_Com = 0;
            }
        }
        #endregion

        /////////////////////////////////////////////////////
        #region//内部使用方法
        private int SendMessage(byte btReaderAddr, byte btCmd)
        {
            // Frames a command with no payload and sends it through the public SendMessage,
            // returning its 0 or -1.
            MessageTran msgTran = new MessageTran(btReaderAddr, btCmd);
            return SendMessage(msgTran.AryTranData);
        }

        private int SendMessage(byte btReaderAddr, byte btCmd, byte[] btAryData)
        {
            // Same with a payload; most command methods below go through one of these two
            // overloads.
            MessageTran msgTran = new MessageTran(btReaderAddr, btCmd, btAryData);
            return SendMessage(msgTran.AryTranData);
        }

        /// <summary>
        /// 使用指定的帧序号发送数据
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="btCmd"></param>
        /// <param name="uSequence"></param>
        /// <param name="btAryData"></param>
        /// <returns></returns>
        private int SendMessage(byte btReaderAddr, byte btCmd, byte uSequence, byte[] btAryData)
        {
            // Sends with a caller-chosen sequence byte; the flash transfer methods use this
            // overload.
            MessageTran msgTran = new MessageTran(btReaderAddr, btCmd, uSequence, btAryData);
            return SendMessage(msgTran.AryTranData);
        } 
        #endregion

        #region 日志

        /// <summary>
        /// 日志文件路径
        /// </summary>
        private static string LogPath
        {
            // Each read creates the Log folder under the current working directory if absent and
            // names the file after today's date. Logs therefore start a new file each day and
            // follow the working directory, not the program's folder.
            get
            {
                if (!Directory.Exists(Path.Combine(Directory.GetCurrentDirectory(), "Log")))
                {
                    Directory.CreateDirectory(Path.Combine(Directory.GetCurrentDirectory(), "Log"));
                }
                return Path.Combine(Directory.GetCurrentDirectory(), "Log", DateTime.Today.ToString("yyyy-MM-dd") + ".txt");
            }
        }
        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="inputInfo"></param>
        /// <param name="strDeviceID"></param>
        public void WriteTxtLog(string inputInfo, string strDeviceID)
        {
            try
            {
                // Opens, appends one line and closes the file on every call; any error is
                // swallowed, so logging never throws into the receive paths.
                FileInfo fi = new FileInfo(LogPath);
                StreamWriter writer = null;
                writer = fi.AppendText();
                // Line format is timestamp, label, text, separated by ": "; hh writes the hour on
                // a 12-hour clock with no AM/PM marker.
                writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss") + ": " + strDeviceID + ": " + inputInfo);
                writer.Flush();
                writer.Close();
            }
            catch
            { }
        }
        #endregion


        #region//用户使用的方法
        /// <summary>
        /// 用户使用的串口和网口发送数据的函数
        /// </summary>
        /// <param name="btArySenderData"></param>
        /// <returns></returns>
        public int SendMessage(Byte[] btArySenderData)
        {
            // Returns 0 only when the bytes were accepted by the link that m_nType selects and
            // SendCallback has run; every other outcome, including m_nType -1, returns -1.
            if (m_nType == 0)
            {
                // A closed port returns -1 without attempting a write.
                if (!iSerialPort.IsOpen)
                {
                    return -1;
                }
                try
                {
                    //发送
                    iSerialPort.Write(btArySenderData, 0, btArySenderData.Length);
                }
                catch (System.Exception ex)
                {
                    // A write exception returns -1, and SendCallback is not raised.
                    return -1;
                }

                if (SendCallback != null)
                {
                    // Serial sends are labelled with the port name.
                    SendCallback(btArySenderData, strComPort);
                }

                return 0;
            }
            else if (m_nType == 1)
            {
                // Client mode checks the link before sending and returns -1 if it is down.
                if (!italker.IsConnect())
                {
                    return -1;
                }
                // If the client's SendMessage returns false, control falls through to the final
                // return -1.
                if (italker.SendMessage(btArySenderData))
                {
                    if (SendCallback != null)
                    {
                        SendCallback(btArySenderData, strIpPort_Tx);
                    }

                    return 0;
                }
            }
            else if (m_nType == 2)
            {
                // The server's error text is collected here but not returned, so callers see only
                // -1.
                string MyOutPutException = string.Empty;
                if (MyclientName != string.Empty)
                {
                    if (MyTcpServer.MyServerSendMessage(MyclientName, btArySenderData, out MyOutPutException)) //如果有连接上来的才发送
                    {
                        if (SendCallback != null)
                        {
                            SendCallback(btArySenderData, MyclientName);
                        }

                        return 0;
                    }
                }
            }

            // Reached for m_nType -1, for any unknown value and for failed TCP sends.
            return -1;

        }

        /// <summary>
        /// Computes MessageTran.CheckSum over every byte of the array; a new MessageTran is built
        /// only to reach that method.
        /// </summary>
        public byte CheckHrBccValue(byte[] btAryData)
        {
            MessageTran msgTran = new MessageTran();
            return msgTran.CheckSum(btAryData, 0, btAryData.Length);
        }

        /// <summary>
        /// XOR of all bytes: {0x01, 0x02, 0x04} gives 0x07, two equal bytes cancel to 0, and an
        /// empty array gives 0.
        /// </summary>
        public byte CheckDataBcc(byte[] btAryData)
        {
            byte btData = 0;
            for (int i = 0; i < btAryData.Length; i++)
            {
                btData ^= btAryData[i];
            }
            return btData;
        }


        /// <summary>
        /// Public path for any command with a caller-set sequence byte and payload; returns
        /// SendMessage's 0 or -1.
        /// </summary>
        public int SendDataToDevice(byte btReaderAddr, byte btMyCmd, byte btSequence, byte[] btAryData)
        {
            MessageTran msgTran = new MessageTran(btReaderAddr, btMyCmd, btSequence, btAryData);
            return SendMessage(msgTran.AryTranData);
        }

        /// <summary>
        /// Public path for any command with no payload.
        /// </summary>
        public int SendCmdToDevice(byte btReaderAddr, byte btMyCmd)
        {
            MessageTran msgTran = new MessageTran(btReaderAddr, btMyCmd);
            return SendMessage(msgTran.AryTranData);
        }


        /// <summary>
        /// 获取设备固件程序发行版
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <returns></returns>
        public int GetReaderReleaseInfo(byte btReaderAddr)
        {
            // Like every command method below, this only sends the request and returns
            // SendMessage's 0 or -1; any reply comes back through the receive path and
            // AnalyCallback.
            byte btCmd = 0x01;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }

        /// <summary>
        /// 获取设备固件版本信息
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <returns></returns>
        public int GetDeviceVersion(byte btReaderAddr)
        {
            byte btCmd = 0x02;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }

        /// <summary>
        /// 获取读写器标识
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <returns></returns>
        public int GetReadIDName(byte btReaderAddr)
        {
            // Command 0x03 with no payload; SetReaderIdName uses 0x04.
            byte btCmd = 0x03;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }

        /// <summary>
        /// 设置读写器标识
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="btNewReadIdName"></param>
        /// <returns></returns>
        public int SetReaderIdName(byte btReaderAddr, byte[] btNewReadIdName)
        {
            // The name is padded with zeros to exactly 16 bytes; a longer array makes CopyTo throw
            // before anything is sent.
            byte btCmd = 0x04;
            Byte[] btUserData = new Byte[16];
            btNewReadIdName.CopyTo(btUserData, 0);
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        /// <summary>
        /// 获取读写器时间
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <returns></returns>
        public int GetReadTime(byte btReaderAddr)
        {
            byte btCmd = 0x05;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }

        /// <summary>
        /// 设置读写器时间
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="btNewReadTime"></param>
        /// <returns></returns>
        public int SetReaderTime(byte btReaderAddr, byte[] btNewReadTime)
        {
            // Sent as exactly 7 bytes, zero padded; more than 7 makes CopyTo throw before sending.
            byte btCmd = 0x06;
            Byte[] btUserData = new Byte[7];
            btNewReadTime.CopyTo(btUserData, 0);
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        /// <summary>
        /// 控制GPO1电平信号
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="btGpioValue"></param>
        /// <param name="OnTime"></param>
        /// <param name="ReturnStatus"></param>
        /// <returns></returns>
        public int WriteGpo1Value(byte btReaderAddr, byte btGpioValue, byte OnTime, byte ReturnStatus)
        {
            // Payload order: level, on-time, return status. The two-argument overload sends the
            // level alone under the same command 0x07.
            byte btCmd = 0x07;
            Byte[] btAryData = new Byte[3];
            btAryData[0] = btGpioValue;
            btAryData[1] = OnTime;
            btAryData[2] = ReturnStatus;
            int nRet = SendMessage(btReaderAddr, btCmd, btAryData);
            return nRet;
        }
        /// <summary>
        /// 控制GPO1电平信号
        /// </summary>
        /// <param name="btReadId"></param>
        /// <param name="btGpioValue"></param>
        /// <returns></returns>
        public int WriteGpo1Value(byte btReadId, byte btGpioValue)
        {
            // One-byte form of command 0x07, carrying only the level.
            byte btCmd = 0x07;
            Byte[] btAryData = new Byte[1];
            btAryData[0] = btGpioValue;
            int nRet = SendMessage(btReadId, btCmd, btAryData);
            return nRet;
        }

        /// <summary>
        /// 控制GPO2电平信号
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="btGpioValue"></param>
        /// <param name="OnTime"></param>
        /// <param name="ReturnStatus"></param>
        /// <returns></returns>
        public int WriteGpo2Value(byte btReaderAddr, byte btGpioValue, byte OnTime, byte ReturnStatus)
        {
            // Same 3-byte layout as WriteGpo1Value, under command 0x08.
            byte btCmd = 0x08;
            Byte[] btAryData = new Byte[3];
            btAryData[0] = btGpioValue;
            btAryData[1] = OnTime;
            btAryData[2] = ReturnStatus;
            int nRet = SendMessage(btReaderAddr, btCmd, btAryData);
            return nRet;
        }
        /// <summary>
        /// 控制GPO2电平信号
        /// </summary>
        /// <param name="btReadId"></param>
        /// <param name="btGpioValue"></param>
        /// <returns></returns>
        public int WriteGpo2Value(byte btReadId, byte btGpioValue)
        {
            // One-byte form of command 0x08.
            byte btCmd = 0x08;
            Byte[] btAryData = new Byte[1];
            btAryData[0] = btGpioValue;
            int nRet = SendMessage(btReadId, btCmd, btAryData);
            return nRet;
        }

        /// <summary>
        /// 读取GPI1电平信号
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <returns></returns>
        public int ReadGpi1Value(byte btReaderAddr)
        {
            byte btCmd = 0x09;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }

        /// <summary>
        /// 读取GPI2电平信号
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <returns></returns>
        public int ReadGpi2Value(byte btReaderAddr)
        {
            byte btCmd = 0x0A;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }

        /// <summary>
        /// 读取GPI电平信号
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <returns></returns>
        public int ReadGpiValue(byte btReaderAddr)
        {
            // Command 0x0E with no payload, apart from 0x09 and 0x0A used by the single-input
            // reads.
            byte btCmd = 0x0E;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }

        /// <summary>
        /// 设置设备MAC地址
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="btNewDeviceMAC"></param>
        /// <returns></returns>
        public int SetReaderMacAddress(byte btReaderAddr, byte[] btNewDeviceMAC)
        {
            // Command 0x0B is shared with the other overload and with SetSystemParameter; here the
            // payload length is whatever the caller passes.
            byte btCmd = 0x0B;
            Byte[] btUserData = new Byte[btNewDeviceMAC.Length];
            btNewDeviceMAC.CopyTo(btUserData, 0);
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }
        /// <summary>
        /// 设置设备地址
        /// </summary>
        /// <param name="btReadId"></param>
        /// <param name="btNewReadId"></param>
        /// <returns></returns>
        public int SetReaderMacAddress(byte btReadId, byte btNewReadId)
        {
            // Sends five 0xFF bytes followed by the new address under command 0x0B; example: new
            // address 0x05 gives FF FF FF FF FF 05.
            byte btCmd = 0x0B;
            Byte[] btUserData = new Byte[6];
            btUserData[0] = 0xFF;
            btUserData[1] = 0xFF;
            btUserData[2] = 0xFF;
            btUserData[3] = 0xFF;
            btUserData[4] = 0xFF;
            btUserData[5] = btNewReadId;
            int nRet = SendMessage(btReadId, btCmd, btUserData);
            return nRet;
        }

        /// <summary>
        /// 设置设备系统参数
        /// </summary>
        /// <param name="btReadId"></param>
        /// <param name="btSystemParameter"></param>
        /// <returns></returns>
        public int SetSystemParameter(byte btReadId, byte[] btSystemParameter)
        {
            // Also command 0x0B, with the caller's bytes passed unchanged.
            byte btCmd = 0x0B;
            Byte[] btUserData = new Byte[btSystemParameter.Length];
            btSystemParameter.CopyTo(btUserData, 0);
            int nRet = SendMessage(btReadId, btCmd, btUserData);
            return nRet;
        }

        /// <summary>
        /// 获取设备MAC地址
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <returns></returns>
        public int GetReaderMacAddress(byte btReaderAddr)
        {
            // Command 0x0C with no payload; GetSystemParameter sends the same command with a
            // one-byte type.
            byte btCmd = 0x0C;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }

        /// <summary>
        /// 获取设备系统参数
        /// </summary>
        /// <param name="btReadId"></param>
        /// <param name="btDataType"></param>
        /// <returns></returns>
        public int GetSystemParameter(byte btReadId, byte btDataType)
        {
            // Same command 0x0C as GetReaderMacAddress, told apart only by the one-byte type
            // payload.
            byte btCmd = 0x0C;
            Byte[] btUserData = new Byte[1];
            btUserData[0] = btDataType;
            int nRet = SendMessage(btReadId, btCmd, btUserData);
            return nRet;
        }

        /// <summary>
        /// 软件复位重启设备
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <returns></returns>
        public int ResetReader(byte btReaderAddr)
        {
            // Command 0x0D with no payload.
            byte btCmd = 0x0D;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }

        /// <summary>
        /// 强行清除TCP缓存数据
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <returns></returns>
        public int Forced_Clear_NetData(byte btReaderAddr)
        {
            // Command 0x19 with no payload.
            byte btCmd = 0x19;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }


        /// <summary>
        /// 蜂鸣器鸣叫等相关设置
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="btBeepLen"></param>
        /// <param name="btPauseTime"></param>
        /// <param name="btBeepCount"></param>
        /// <returns></returns>
        public int CtlBeepStatus(byte btReaderAddr, byte btBeepLen, byte btPauseTime, byte btBeepCount)
        {
            // Three bytes in order: beep length, pause time, beep count.
            byte btCmd = 0x0F;
            Byte[] btUserData = new Byte[3];
            btUserData[0] = btBeepLen;
            btUserData[1] = btPauseTime;
            btUserData[2] = btBeepCount;
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        /// <summary>
        /// 获取设备用户自定义参数
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <returns></returns>
        public int GetUserParameter(byte btReaderAddr)
        {
            byte btCmd = 0x1B;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }

        /// <summary>
        /// 设置设备用户控制参数
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="btUserParameter"></param>
        /// <returns></returns>
        public int SetUserParameter(byte btReaderAddr, byte[] btUserParameter)
        {
            // Command 0x1A; the payload is a same-length copy of the caller's array, and
            // GetUserParameter uses 0x1B.
            byte btCmd = 0x1A;
            Byte[] btUserData = new Byte[btUserParameter.Length];
            btUserParameter.CopyTo(btUserData, 0);
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        /// <summary>
        /// 获取设备TCP、IP相关参数设置
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <returns></returns>
        public int GetNetWorkParameter(byte btReaderAddr)
        {
            byte btCmd = 0x1D;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }

        /// <summary>
        /// 设置设备TCP、IP相关参数设置
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="btNetWorkParameter"></param>
        /// <returns></returns>
        public int SetNetWorkParameter(byte btReaderAddr, byte[] btNetWorkParameter)
        {
            byte btCmd = 0x1C;
            // Always sends 128 bytes, zero padded; a longer array makes CopyTo throw before
            // sending.
            Byte[] btUserData = new Byte[128];
            btNetWorkParameter.CopyTo(btUserData, 0);
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }


        public int GetDtuModuleParameter(byte btReaderAddr)
        {
            byte btCmd = 0x1F;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }

        public int SetDtuModuleParameter(byte btReaderAddr, byte[] btDtuModuleParameter)
        {
            // Command 0x1E with the caller's bytes; GetDtuModuleParameter uses 0x1F.
            byte btCmd = 0x1E;
            Byte[] btUserData = new Byte[btDtuModuleParameter.Length];
            btDtuModuleParameter.CopyTo(btUserData, 0);
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        /// <summary>
        /// 回复设备发过来的心跳信号
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <returns></returns>
        public int ReplyDeviceAlivePackage(byte btReaderAddr)
        {
            // Command 0x20 with no payload; it is sent only when the caller invokes it.
            byte btCmd = 0x20;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }
        public int SetWbAntParameter(byte btReaderAddr, byte[] btWbAntParameter)
        {
            // Command 0x25 with the caller's bytes; GetWbAntParameter uses 0x26.
            byte btCmd = 0x25;
            Byte[] btUserData = new Byte[btWbAntParameter.Length];
            btWbAntParameter.CopyTo(btUserData, 0);
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        public int GetWbAntParameter(byte btReaderAddr)
        {
            byte btCmd = 0x26;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }

        /// <summary>
        /// 设置设备DW24点阵屏显示内容及相关控制参数
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="btLEDCParameter"></param>
        /// <returns></returns>
        public int SetLEDC_Parameter(byte btReaderAddr, byte[] btLEDCParameter)
        {
            byte btCmd = 0x27;
            // Always sends 80 bytes, zero padded; a longer array makes CopyTo throw before
            // sending.
            Byte[] btUserData = new Byte[80];
            btLEDCParameter.CopyTo(btUserData, 0);
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        public int GetLEDC_Parameter(byte btReaderAddr)
        {
            byte btCmd = 0x28;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }


        /// <summary>
        /// 设置UHF RFID模块天线相关参数
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="btRfAntParameter"></param>
        /// <returns></returns>
        public int SetRfAntParameter(byte btReaderAddr, byte[] btRfAntParameter)
        {
            // Command 0x33 with the caller's bytes; GetRfAntParameter uses 0x34.
            byte btCmd = 0x33;
            Byte[] btUserData = new Byte[btRfAntParameter.Length];
            btRfAntParameter.CopyTo(btUserData, 0);
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        /// <summary>
        /// 获取UHF RFID模块附带的天线相关参数
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <returns></returns>
        public int GetRfAntParameter(byte btReaderAddr)
        {
            byte btCmd = 0x34;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }

        /// <summary>
        /// 读取电子标签数据
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="btAryPassWord"></param>
        /// <param name="btMemBank"></param>
        /// <param name="btWordAdd"></param>
        /// <param name="btWordCnt"></param>
        /// <param name="btAntNo"></param>
        /// <returns></returns>
        public int ReadTagData(byte btReaderAddr, byte[] btAryPassWord, byte btMemBank, byte btWordAdd, byte btWordCnt, byte btAntNo)
        {
            // Eight-byte layout: bank at 0, word address at 1, word count at 2, password at 3 to
            // 6, antenna at 7; the layout leaves four bytes for the password.
            byte btCmd = 0x35;
            Byte[] btUserData = new Byte[8];
            btUserData[0] = btMemBank;
            btUserData[1] = btWordAdd;
            btUserData[2] = btWordCnt;
            btAryPassWord.CopyTo(btUserData, 3);
            btUserData[7] = btAntNo;
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        /// <summary>
        /// 向电子标签写入数据
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="btAryPassWord"></param>
        /// <param name="btMemBank"></param>
        /// <param name="btWordAdd"></param>
        /// <param name="btWordCnt"></param>
        /// <param name="btAntNo"></param>
        /// <param name="btAryData"></param>
        /// <returns></returns>
        public int WriteTagData(byte btReaderAddr, byte[] btAryPassWord, byte btMemBank, byte btWordAdd, byte btWordCnt, byte btAntNo, byte[] btAryData)
        {
            // The final layout is ReadTagData's 8-byte header followed by the write data from
            // offset 8; example: 4 data bytes give a 12-byte payload.
            byte btCmd = 0x36;
            Byte[] btUserData = new Byte[btAryData.Length + 8];
            btAryPassWord.CopyTo(btUserData, 0);
            btUserData[0] = btMemBank;
            btUserData[1] = btWordAdd;
            btUserData[2] = btWordCnt; btAryPassWord.CopyTo(btUserData, 3);
            btUserData[7] = btAntNo;
            btAryData.CopyTo(btUserData, 8);
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        /// <summary>
        /// 锁定电子标签数据
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="lockBank"></param>
        /// <param name="LockStatus"></param>
        /// <param name="btAntNo"></param>
        /// <param name="btAryPassWordNew"></param>
        /// <returns></returns>
        public int LockTagHz(byte btReaderAddr, byte lockBank, byte LockStatus, byte btAntNo, byte[] btAryPassWordNew)
        {
            // Seven bytes: lock bank, lock status, antenna, then the password from offset 3, which
            // leaves four bytes for it.
            byte btCmd = 0x37;
            Byte[] btUserData = new Byte[7];
            btUserData[0] = lockBank;
            btUserData[1] = LockStatus;
            btUserData[2] = btAntNo;
            btAryPassWordNew.CopyTo(btUserData, 3);
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        /// <summary>
        /// 销毁电子标签数据
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="btAntNo"></param>
        /// <param name="btAryPassWord"></param>
        /// <returns></returns>
        public int KillTag(byte btReaderAddr, byte btAntNo, byte[] btAryPassWord)
        {
            // Five bytes: password at 0 to 3, antenna at 4.
            byte btCmd = 0x38;
            Byte[] btUserData = new Byte[5];
            btAryPassWord.CopyTo(btUserData, 0);
            btUserData[4] = btAntNo;

            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        /// <summary>
        /// 执行一次盘存操作
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <returns></returns>
        public int InventoryOnce(byte btReaderAddr)
        {
            // Command 0x39 with no payload; the overload below adds a two-byte loop count under
            // the same command.
            byte btCmd = 0x39;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }
        /// <summary>
        /// 执行一次盘存操作
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="LoopCount"></param>
        /// <returns></returns>
        public int InventoryOnce(byte btReaderAddr, UInt16 LoopCount)
        {
            byte btCmd = 0x39;
            Byte[] btUserData = new Byte[2];
            // Little-endian: 300 (0x012C) is sent as 0x2C then 0x01.
            btUserData[0] = (byte)LoopCount;
            btUserData[1] = (byte)(LoopCount >> 8);
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        /// <summary>
        /// 自定义参数盘存电子标签
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="Antenna"></param>
        /// <param name="RFPower"></param>
        /// <param name="RealTime"></param>
        /// <param name="Session"></param>
        /// <param name="QStart"></param>
        /// <param name="RetryCount"></param>
        /// <param name="TargetAB"></param>
        /// <returns></returns>
        public int SpecificParaInventoryOnce(byte btReaderAddr, byte Antenna, byte RFPower, byte RealTime, byte Session, byte QStart, byte RetryCount, byte TargetAB)
        {
            // Seven bytes in parameter order under 0x3A; SpecificAntennaInventoryOnce sends only
            // the first three under the same command.
            byte btCmd = 0x3A;
            Byte[] btUserData = new Byte[7];
            btUserData[0] = Antenna;
            btUserData[1] = RFPower;
            btUserData[2] = RealTime;
            btUserData[3] = Session;
            btUserData[4] = QStart;
            btUserData[5] = RetryCount;
            btUserData[6] = TargetAB;
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        ///<summary>
        /// 自定义参数盘存电子标签
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="Antenna"></param>
        /// <param name="RFPower"></param>
        /// <param name="RealTime"></param>
        /// <returns></returns>
        public int SpecificAntennaInventoryOnce(byte btReaderAddr, byte Antenna, byte RFPower, byte RealTime)
        {
            // Three-byte form of command 0x3A: antenna, power, real-time flag.
            byte btCmd = 0x3A;
            Byte[] btUserData = new Byte[3];
            btUserData[0] = Antenna;
            btUserData[1] = RFPower;
            btUserData[2] = RealTime;
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        public int StopRfInventory(byte btReaderAddr, byte StopMode)
        {
            // Command 0x3B with a one-byte stop mode.
            byte btCmd = 0x3B;
            Byte[] btUserData = new Byte[1];
            btUserData[0] = StopMode;
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        /// <summary>
        ///有唯一EPC标签读取数据
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="btAryPassWord"></param>
        /// <param name="btMemBank"></param>
        /// <param name="btWordAdd"></param>
        /// <param name="btWordCnt"></param>
        /// <param name="btAntNo"></param>
        /// <param name="btMatchTagAdd"></param>
        /// <param name="btMatchTagLen"></param>
        /// <param name="btAryMatchWriteData"></param>
        /// <returns></returns>
        public int MatchReadTagData(byte btReaderAddr, byte[] btAryPassWord, byte btMemBank, byte btWordAdd, byte btWordCnt, byte btAntNo, byte btMatchTagAdd, byte btMatchTagLen, byte[] btAryMatchWriteData)
        {
            // Same 8-byte header as ReadTagData, then match address at 8, match length at 9 and
            // match bytes from 10; example: 4 match bytes give 14 bytes.
            byte btCmd = 0x3C;
            Byte[] btUserData = new Byte[8 + btAryMatchWriteData.Length + 2];
            btUserData[0] = btMemBank;
            btUserData[1] = btWordAdd;
            btUserData[2] = btWordCnt;
            btAryPassWord.CopyTo(btUserData, 3);
            btUserData[7] = btAntNo;
            btUserData[8] = btMatchTagAdd;
            btUserData[9] = btMatchTagLen;
            btAryMatchWriteData.CopyTo(btUserData, 10);
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        /// <summary>
        ///有相同EPC的标签只写其中一个
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="btAryPassWord"></param>
        /// <param name="btMemBank"></param>
        /// <param name="btWordAdd"></param>
        /// <param name="btWordCnt"></param>
        /// <param name="btAntNo"></param>
        /// <param name="btAryData"></param>
        /// <param name="btMatchTagAdd"></param>
        /// <param name="btMatchTagLen"></param>
        /// <param name="btAryMatchWriteData"></param>
        /// <returns></returns>
        public int MatchWriteTagData(byte btReaderAddr, byte[] btAryPassWord, byte btMemBank, byte btWordAdd, byte btWordCnt, byte btAntNo, byte[] btAryData, byte btMatchTagAdd, byte btMatchTagLen, byte[] btAryMatchWriteData)
        {
            byte btCmd = 0x3D;
            // Header as in ReadTagData, data from 8, then match address, match length and match
            // bytes right after the data. Example: 4 data and 6 match bytes give 20 bytes, with
            // data at 8 to 11, address at 12, length at 13 and match bytes at 14 to 19.
            Byte[] btUserData = new Byte[btAryData.Length + 9 + btAryMatchWriteData.Length + 1];
            btAryPassWord.CopyTo(btUserData, 0);
            btUserData[0] = btMemBank;
            btUserData[1] = btWordAdd;
            btUserData[2] = btWordCnt;
            btAryPassWord.CopyTo(btUserData, 3);
            btUserData[7] = btAntNo;
            btAryData.CopyTo(btUserData, 8);

            btUserData[btAryData.Length + 8] = btMatchTagAdd;
            btUserData[btAryData.Length + 9] = btMatchTagLen;
            btAryMatchWriteData.CopyTo(btUserData, btAryData.Length + 9 + 1);
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        /// <summary>
        /// 选择select指定的标签
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="btEpcLen"></param>
        /// <param name="btEpcOpposite"></param>
        /// <param name="btAryEpc"></param>
        /// <returns></returns>
        public int SelectSpecificTag(byte btReaderAddr, byte btEpcLen, byte btEpcOpposite, byte[] btAryEpc)
        {
            byte btCmd = 0x3E;
            // The payload is 2 + btEpcLen*2 bytes, so btEpcLen counts 16-bit words; example: 6
            // gives 14 bytes with a 12-byte EPC. An EPC array longer than btEpcLen*2 makes CopyTo
            // throw.
            Byte[] btUserData = new Byte[btEpcLen * 2 + 2];
            btUserData[0] = btEpcLen;
            btUserData[1] = btEpcOpposite;
            btAryEpc.CopyTo(btUserData, 2);
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        /// <summary>
        /// 清除select标志            
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <returns></returns>
        public int CancelSpecificTag(byte btReaderAddr)
        {
            // Command 0x3F with no payload.
            byte btCmd = 0x3F;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }

        public int SetRFModuleRegister(byte btReaderAddr, byte RegisterType, UInt16 RegisterAddress, UInt32 RegisterValue)
        {
            // Type, then address and value little-endian; example: address 0x0102 and value
            // 0x12345678 give 02 01 78 56 34 12 after the type byte.
            byte btCmd = 0x40;
            Byte[] btUserData = new Byte[7];
            btUserData[0] = RegisterType;
            btUserData[1] = (byte)RegisterAddress;
            btUserData[2] = (byte)(RegisterAddress >> 8);
            btUserData[3] = (byte)RegisterValue;
            btUserData[4] = (byte)(RegisterValue >> 8);
            btUserData[5] = (byte)(RegisterValue >> 16);
            btUserData[6] = (byte)(RegisterValue >> 24);
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        public int GetRFModuleRegister(byte btReaderAddr, byte RegisterType, UInt16 RegisterAddress)
        {
            // Type, then the address little-endian, under 0x41.
            byte btCmd = 0x41;
            Byte[] btUserData = new Byte[3];
            btUserData[0] = RegisterType;
            btUserData[1] = (byte)RegisterAddress;
            btUserData[2] = (byte)(RegisterAddress >> 8);
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        public int SetRFLinkProfile(byte btReaderAddr, byte LinkProfile)
        {
            // Command 0x42 with a one-byte profile; GetRFLinkProfile uses 0x43.
            byte btCmd = 0x42;
            Byte[] btUserData = new Byte[1];
            btUserData[0] = LinkProfile;
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        public int GetRFLinkProfile(byte btReaderAddr)
        {
            byte btCmd = 0x43;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }

        public int SetRFAlgorithm(byte btReaderAddr, byte btQuery, byte btAlgorithmSelect, byte btAlgorithmParameterL, byte btAlgorithmParameterH, byte btQueryCount, byte btABTum)
        {
            byte btCmd = 0x44;
            // Eight bytes are sent, but only 0 to 5 are filled, so bytes 6 and 7 go out as zero.
            Byte[] btUserData = new Byte[8];
            btUserData[0] = btQuery;
            btUserData[1] = btAlgorithmSelect;
            btUserData[2] = btAlgorithmParameterL;
            btUserData[3] = btAlgorithmParameterH;
            btUserData[4] = btQueryCount;
            btUserData[5] = btABTum;
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        public int GetRFAlgorithm(byte btReaderAddr)
        {
            byte btCmd = 0x45;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }

        /// <summary>
        /// 设置用户参数中的单个地址
        /// </summary>
        /// <param name="btReaderAddr"></param>
        /// <param name="btAddr"></param>
        /// <param name="btData"></param>
        /// <returns></returns>
        public int SetUserOneAddr(byte btReaderAddr, byte btAddr, byte btData)
        {
            // Two bytes: address then value, under 0x21.
            byte btCmd = 0x21;
            Byte[] btUserData = new Byte[2];
            btUserData[0] = btAddr;
            btUserData[1] = btData;
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        public int GetUserOneAddr(byte btReaderAddr, byte btAddr)
        {
            // One-byte address under 0x22.
            byte btCmd = 0x22;
            Byte[] btUserData = new Byte[1];
            btUserData[0] = btAddr;
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        public int SetBarcodeListData(byte btReaderAddr, byte[] btBarcodeListData)
        {
            // Command 0x23 with the caller's bytes.
            byte btCmd = 0x23;
            Byte[] btUserData = new Byte[btBarcodeListData.Length];
            btBarcodeListData.CopyTo(btUserData, 0);
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        public int GetBarcodeListData(byte btReaderAddr)
        {
            byte btCmd = 0x24;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }

        public int SetRfAntOneAddr(byte btReaderAddr, byte btAddr, byte btData)
        {
            // Two bytes: address then value, under 0x31; the matching read uses 0x32.
            byte btCmd = 0x31;
            Byte[] btUserData = new Byte[2];
            btUserData[0] = btAddr;
            btUserData[1] = btData;
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }
        public int GetRfAntOneAddr(byte btReaderAddr, byte btAddr)
        {
            byte btCmd = 0x32;
            Byte[] btUserData = new Byte[1];
            btUserData[0] = btAddr;
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }

        public int SetVipTagListData(byte btReaderAddr, byte[] btVipTagListData)
        {
            // Command 0x4A with the caller's bytes; GetVipTagListData uses 0x4B.
            byte btCmd = 0x4A;
            Byte[] btUserData = new Byte[btVipTagListData.Length];
            btVipTagListData.CopyTo(btUserData, 0);
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }
        public int GetVipTagListData(byte btReaderAddr)
        {
            byte btCmd = 0x4B;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }

        public int SetDeviceAutoReadTimeSlot(byte btReaderAddr, byte[] btAutoReadTimeSlot)
        {
            // Command 0x4C with the caller's bytes; the matching get uses 0x4D.
            byte btCmd = 0x4C;
            Byte[] btUserData = new Byte[btAutoReadTimeSlot.Length];
            btAutoReadTimeSlot.CopyTo(btUserData, 0);
            int nRet = SendMessage(btReaderAddr, btCmd, btUserData);
            return nRet;
        }
        public int GetDeviceAutoReadTimeSlot(byte btReaderAddr)
        {
            byte btCmd = 0x4D;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }

        public int GetDeviceFlashDataToPc(byte btReaderAddr, byte btMyCmd, byte uSequence, byte btValue)
        {
            // Both the command byte and the sequence come from the caller; the single value byte
            // is the whole payload.
            Byte[] btUserData = new Byte[1];
            btUserData[0] = btValue;
            int nRet = SendMessage(btReaderAddr, btMyCmd, uSequence, btUserData);
            return nRet;
        }

        public int DownloadPcDataToDeviceFlash(byte btReaderAddr, byte btMyCmd, byte btSequence, byte[] btAryData)
        {
            // Sends a same-length copy of the caller's data under the caller's command and
            // sequence.
            Byte[] btUserData = new Byte[btAryData.Length];
            btAryData.CopyTo(btUserData, 0);
            int nRet = SendMessage(btReaderAddr, btMyCmd, btSequence, btUserData);
            return nRet;
        }

        public int DeleteDeviceFlashAllVipList(byte btReaderAddr)
        {
            // Command 0xFB with no payload.
            byte btCmd = 0xfb;
            int nRet = SendMessage(btReaderAddr, btCmd);
            return nRet;
        }


        /// <summary>
        /// 格式化Wiegand数据为韦根55格式
        /// </summary>
        /// <returns></returns>
        public byte[] Get_TW_Wiegand55(byte[] Wiegand_Output_Buf, byte BytetartPos, byte BitStartPos)
        {
            // Builds a 4-byte big-endian value from the buffer, counting byte positions back from
            // index 11, so index 11-BytetartPos must exist and the buffer needs at least 12 bytes
            // when BytetartPos is 0.
            byte[] TempBuffer_Output = new Byte[7];//从取值起始处开始的7字节数据
            byte[] Vipdat = new Byte[4];
            uint Vipdat_1 = 0;
            uint Vipdat_2 = 0;
			// With a bit offset, five bytes ending at 11-BytetartPos are read and a 32-bit window
			// BitStartPos bits up is taken; the clamp to 7 keeps the lowest index read, 11-7-4, at
			// 0.
			if(BitStartPos != 0)
			{		
				if(BytetartPos>7)
				    BytetartPos = 7;
				
				TempBuffer_Output[4] = Wiegand_Output_Buf[11-BytetartPos]; 
				TempBuffer_Output[3] = Wiegand_Output_Buf[11-BytetartPos-1]; 		
				TempBuffer_Output[2] = Wiegand_Output_Buf[11-BytetartPos-2]; 			
				TempBuffer_Output[1] = Wiegand_Output_Buf[11-BytetartPos-3]; 			
				TempBuffer_Output[0] = Wiegand_Output_Buf[11-BytetartPos-4]; 
										
				// Bytes 1 to 4 of the temporary array form a big-endian 32-bit value.
				Vipdat_2 = ((uint)(TempBuffer_Output[4])) + (((uint)(TempBuffer_Output[3]))<<8) + 
					(((uint)(TempBuffer_Output[2]))<<16) + (((uint)(TempBuffer_Output[1]))<<24);
				
				// Example: BytetartPos 0, BitStartPos 4, buffer bytes 7 to 11 = AB 12 34 56 78.
				// 0x12345678 >> 4 is 0x01234567, 0xAB << 28 keeps 0xB0000000 in a uint, and OR
				// gives 0xB1234567.
				Vipdat_2 = Vipdat_2>>BitStartPos;
				Vipdat_1 = ((uint)TempBuffer_Output[0]) << (32-BitStartPos);
				Vipdat_2 |= Vipdat_1;
			}
			else
			{
				// Without a bit offset, the four bytes ending at 11-BytetartPos are used as they
				// are; the clamp to 8 keeps the lowest index, 11-8-3, at 0.
				if(BytetartPos>8)
				    BytetartPos = 8;
				
				TempBuffer_Output[4] = Wiegand_Output_Buf[11-BytetartPos]; 			
				TempBuffer_Output[3] = Wiegand_Output_Buf[11-BytetartPos-1]; 			
				TempBuffer_Output[2] = Wiegand_Output_Buf[11-BytetartPos-2]; 			
				TempBuffer_Output[1] = Wiegand_Output_Buf[11-BytetartPos-3]; 					

				Vipdat_2 = ((uint)(TempBuffer_Output[4])) + (((uint)(TempBuffer_Output[3]))<<8) + 
					(((uint)(TempBuffer_Output[2]))<<16) + (((uint)(TempBuffer_Output[1]))<<24);
			}
			// The result is written back big-endian: 0xB1234567 becomes B1 23 45 67.
			Vipdat[3] = (byte)Vipdat_2; Vipdat_2 >>= 8;
			Vipdat[2] = (byte)Vipdat_2; Vipdat_2 >>= 8;
			Vipdat[1] = (byte)Vipdat_2; Vipdat_2 >>= 8;
			Vipdat[0] = (byte)Vipdat_2;
			return Vipdat;
        }

        public int GetTcpLinkStatus(byte btReadId)
        {
            // Command 0x50 with no payload.
            byte btCmd = 0x50;
            int nRet = SendMessage(btReadId, btCmd);
            return nRet;
        }
        public int SetTcpReportEn(byte btReadId, byte btStatus)
        {
            // Command 0x51 with a one-byte status.
            byte btCmd = 0x51;
            Byte[] btUserData = new Byte[1];
            btUserData[0] = btStatus;
            int nRet = SendMessage(btReadId, btCmd, btUserData);
            return nRet;
        }
        public int TX_AutoTcpReport(byte btReadId)
        {
            byte btCmd = 0x52;
            int nRet = SendMessage(btReadId, btCmd);
            return nRet;
        }
        public int SetDI1StatusReportEn(byte btReadId, byte btStatus)
        {
            // Command 0x53 with a one-byte status; SetDI2StatusReportEn uses 0x56 the same way.
            byte btCmd = 0x53;
            Byte[] btUserData = new Byte[1];
            btUserData[0] = btStatus;
            int nRet = SendMessage(btReadId, btCmd, btUserData);
            return nRet;
        }
        public int SetDI2StatusReportEn(byte btReadId, byte btStatus)
        {
            byte btCmd = 0x56;
            Byte[] btUserData = new Byte[1];
            btUserData[0] = btStatus;
            int nRet = SendMessage(btReadId, btCmd, btUserData);
            return nRet;
        }

        public int SetBeepPlay(byte btReadId, byte[] btBeepPlay)
        {
            // Exactly 3 bytes, zero padded; a longer array makes CopyTo throw before sending.
            byte btCmd = 0x59;
            Byte[] btUserData = new Byte[3];
            btBeepPlay.CopyTo(btUserData, 0);
            int nRet = SendMessage(btReadId, btCmd, btUserData);
            return nRet;
        }

        public int SendDataToRs232(byte btReadId, byte[] btText)
        {
            // Command 0x5A with a same-length copy of the text bytes.
            byte btCmd = 0x5A;
            Byte[] btUserData = new Byte[btText.Length];
            btText.CopyTo(btUserData, 0);
            int nRet = SendMessage(btReadId, btCmd, btUserData);
            return nRet;
        }

        public int LcmClearScreen(byte btReadId)
        {
            byte btCmd = 0x61;
            int nRet = SendMessage(btReadId, btCmd);
            return nRet;
        }
        public int SetCursorXY(byte btReadId, byte[] btCursorXY)
        {
            byte btCmd = 0x62;
            // Exactly 2 bytes, zero padded; longer input makes CopyTo throw.
            Byte[] btUserData = new Byte[2];
            btCursorXY.CopyTo(btUserData, 0);
            int nRet = SendMessage(btReadId, btCmd, btUserData);
            return nRet;
        }
        public int LcmScrollScreen(byte btReadId)
        {
            byte btCmd = 0x63;
            int nRet = SendMessage(btReadId, btCmd);
            return nRet;
        }
        public int SetCursorOnOff(byte btReadId, byte btGpioValue)
        {
            // Command 0x64 with a one-byte on/off value.
            byte btCmd = 0x64;
            Byte[] btUserData = new Byte[1];
            btUserData[0] = btGpioValue;
            int nRet = SendMessage(btReadId, btCmd, btUserData);
            return nRet;
        }
        public int WriteTextToScreen(byte btReadId, byte btScreenX, byte btScreenY, byte[] btText)
        {
            byte btCmd = 0x65;
            // X, then Y, then the text bytes; example: 5 text bytes give a 7-byte payload.
            Byte[] btUserData = new Byte[btText.Length + 2];
            btUserData[0] = btScreenX;
            btUserData[1] = btScreenY;
            btText.CopyTo(btUserData, 2);
            int nRet = SendMessage(btReadId, btCmd, btUserData);
            return nRet;
        }
        public int SendU16ToScreen(byte btReadId, UInt16 u16TotalRecor)
        {
            byte btCmd = 0x66;
            Byte[] btUserData = new Byte[2];
            // Low byte, then high byte: 1000 (0x03E8) gives 0xE8, 0x03.
            btUserData[0] = Convert.ToByte(u16TotalRecor % 256);
            btUserData[1] = Convert.ToByte(u16TotalRecor >> 8);
            int nRet = SendMessage(btReadId, btCmd, btUserData);
            return nRet;
        }
        public int WriteTextOneScreen(byte btReadId, byte[] btText)
        {
            // Command 0x67 with a same-length copy of the text bytes.
            byte btCmd = 0x67;
            Byte[] btUserData = new Byte[btText.Length];
            btText.CopyTo(btUserData, 0);
            int nRet = SendMessage(btReadId, btCmd, btUserData);
            return nRet;
        }
        /// <summary>
        /// 设置电子单据特殊时序参数
        /// </summary>
        /// <param name="btReadId"></param>
        public int SetEpcParameter(byte btReadId, byte btDelay_3_1us, byte btDelay_6_2us, byte btDelay_9_3us, byte btDelay_12_5us, byte btDelay_15_5us, byte btDelay_46_5us, byte btDelay_1_90us)
        {
            // Seven delay bytes in parameter order under command 0x29.
            byte btCmd = 0x29;
            Byte[] btUserData = new Byte[7];
            btUserData[0] = btDelay_3_1us;
            btUserData[1] = btDelay_6_2us;
            btUserData[2] = btDelay_9_3us;
            btUserData[3] = btDelay_12_5us;
            btUserData[4] = btDelay_15_5us;
            btUserData[5] = btDelay_46_5us;
            btUserData[6] = btDelay_1_90us;
            int nRet = SendMessage(btReadId, btCmd, btUserData);
            return nRet;
        }
        #endregion //用户使用的方法

    }
}
