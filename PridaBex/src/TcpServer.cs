/*
 * Runs a TCP server that accepts clients on a background thread and starts one receive thread per
 * client. Each client is stored in a slot of tcplist and in clientSockets under the key "ip:port",
 * and that same string is passed to the add, remove and message events. Sending and removing look
 * up the socket by that key. StartTcpServer must run first because it creates clientSockets. A
 * zero-byte receive, a receive error, RemoveClientSocket or StopTcpServer each raise the remove
 * event, clear the slot and close the socket.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace PridaBex
{
    /// <summary>
    /// Its shared state is read and written by the caller's thread, the listen thread and every
    /// client thread: tcplist, clientSockets and the three delegate fields.
    /// </summary>
    public class TcpServer : ITcpServer
    {
        #region 变量定义

        /// <summary>
        /// The three arrays are parallel, so index j describes one client by its socket, address
        /// string and port. A slot counts as free only while ip[j] is null.
        /// </summary>
        public class ctcplist
        {
            public Socket[] tempSocket;
            public string[] ip;
            public int[] port;

            public byte[] ct_btAryBuffer = new byte[8192];
            public int ct_nLenth = 0;

            //构造函数初始化变量
            public ctcplist()
            {
                // Every slot loop runs j up to clientSlotCount, so that count must not exceed
                // these 1024-entry lengths or indexing throws.
                tempSocket = new Socket[1024];
                ip = new string[1024];
                port = new int[1024];
            }
        }

        // 客户端连接的列表,主要用来跟踪连接的情况
        private ctcplist tcplist = new ctcplist();

        // 监听线程
        private Thread listenThread = null;

        // 服务器 套接字
        private Socket listenSocket = null;

        // 端口号,由用户指定
        private int Port = 0;

        // 客户端 "IP:端口" 与套接字的对应表
        private Hashtable clientSockets;

        #endregion


        #region 事件


        // 客户端上线
        private Add_ClientIP_Port_EventHandler _Add_ClientIP_Port;


        /// <summary>
        /// 方法回调委托事件:新客户端加入服务器
        /// </summary>
        public event Add_ClientIP_Port_EventHandler Add_ClientIP_Port
        {
            // Subscribes without a lock. It reads the current delegate and builds the combined
            // one, and CompareExchange installs it only if the field still holds what was read.
            // Otherwise it retries, so two threads subscribing at once cannot lose a handler.
            add
            {
                Add_ClientIP_Port_EventHandler saveHandler;
                Add_ClientIP_Port_EventHandler newHandler;
                do
                {
                    saveHandler = _Add_ClientIP_Port;
                    newHandler = (Add_ClientIP_Port_EventHandler)Delegate.Combine(saveHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref _Add_ClientIP_Port, newHandler, saveHandler) != saveHandler);
            }
            // Works like add, but uses Delegate.Remove. Removing a handler that is not subscribed
            // leaves the list unchanged, and removing the last one leaves null, which is why every
            // raise site checks for null.
            remove
            {
                Add_ClientIP_Port_EventHandler saveHandler;
                Add_ClientIP_Port_EventHandler newHandler;
                do
                {
                    saveHandler = _Add_ClientIP_Port;
                    newHandler = (Add_ClientIP_Port_EventHandler)Delegate.Remove(saveHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref _Add_ClientIP_Port, newHandler, saveHandler) != saveHandler);
            }
        }

       // 客户端下线     
        private Del_ClientIP_Port_EventHandler _Del_ClientIP_Port;

        /// <summary>
        /// 方法回调委托事件:客户端与服务器断开
        /// </summary>
        public event Del_ClientIP_Port_EventHandler Del_ClientIP_Port
        {
           // Uses the same compare-and-swap retry loop as Add_ClientIP_Port.
           add
            {
                Del_ClientIP_Port_EventHandler saveHandler;
                Del_ClientIP_Port_EventHandler newHandler;
                do
                {
                    saveHandler = _Del_ClientIP_Port;
                    newHandler = (Del_ClientIP_Port_EventHandler)Delegate.Combine(saveHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref _Del_ClientIP_Port, newHandler, saveHandler) != saveHandler);
            }
            remove
            {
                Del_ClientIP_Port_EventHandler saveHandler;
                Del_ClientIP_Port_EventHandler newHandler;
                do
                {
                    saveHandler = _Del_ClientIP_Port;
                    newHandler = (Del_ClientIP_Port_EventHandler)Delegate.Remove(saveHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref _Del_ClientIP_Port, newHandler, saveHandler) != saveHandler);
            }
        }

        //服务器数据传输
        private ServerMessageReceived_EventHandler _ServerMessageReceived;

        /// <summary>
        /// 方法回调委托事件:消息到达事件
        /// </summary>
        public event ServerMessageReceived_EventHandler ServerMessageReceived
        {
            // Uses the same compare-and-swap retry loop as Add_ClientIP_Port, on the message
            // handler field.
            add
            {
                ServerMessageReceived_EventHandler saveHandler;
                ServerMessageReceived_EventHandler newHandler;
                do
                {
                    saveHandler = _ServerMessageReceived;
                    newHandler = (ServerMessageReceived_EventHandler)Delegate.Combine(saveHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref _ServerMessageReceived, newHandler, saveHandler) != saveHandler);
            }
            remove
            {
                ServerMessageReceived_EventHandler saveHandler;
                ServerMessageReceived_EventHandler newHandler;
                do
                {
                    saveHandler = _ServerMessageReceived;
                    newHandler = (ServerMessageReceived_EventHandler)Delegate.Remove(saveHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref _ServerMessageReceived, newHandler, saveHandler) != saveHandler);
            }
        }
        #endregion





        //定义客户端可连接的数量
        int clientSlotCount = 1024;

        //初始化TCP服务器
        public bool StartTcpServer(int intPort, out string strException)
        {
            // Each start makes a fresh table, so keys from an earlier run are dropped. Before the
            // first start the table is null, and MyServerSendMessage and RemoveClientSocket then
            // fail inside their try and return false.
            clientSockets = new Hashtable(); //创建一个新的实例 Hashtable
            strException = string.Empty;
            try
            {
                //----由用户指定端口号
                Port = intPort;

                // Bind and Listen run here, so a port already in use comes back as false with
                // its message instead of an exception on the listen thread, which ends the program.
                listenSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    listenSocket.Bind(new IPEndPoint(IPAddress.Any, Port));
                    // 10 is the backlog of connections waiting for Accept. The number of clients
                    // served at once is bounded by clientSlotCount instead.
                    listenSocket.Listen(10);
                }
                catch
                {
                    // A failed start leaves listenSocket null, so StopTcpServer skips it. The
                    // rethrow reaches the outer catch, which returns false with the message.
                    listenSocket.Close();
                    listenSocket = null;
                    throw;
                }

                //----初始化线程,启动TCP监听函数 StartListening  不会阻塞主线程
                listenThread = new Thread(new ThreadStart(this.StartListening));
                // A background thread does not keep the process alive on its own.
                listenThread.IsBackground = true;
                listenThread.Start();

                // True means bound and listening. Clients are accepted later, on the listen
                // thread.
                return true;
            }
            catch (Exception ex)
            {
                strException = ex.Message;
                return false;
            }
        }


        //开始监听
        private void StartListening()
        {
            //----本机host 可接受任何IP主机远程链接, 侦听链接 设置最大连接数目为10
            // listenSocket was bound and put to listen by StartTcpServer.
            while (true)
            {
                // Null here means the failure came from Accept itself, and the catch uses that to
                // tell it apart from a failure while storing a client.
                Socket accepted = null;
                try
                {
                    //accepted  接受的客户端套接字
                    accepted = listenSocket.Accept();
                    int j = 0; //初始化tcplist队列下标
                    // The first free slot is taken. If all slots are taken, the client is neither
                    // stored nor announced, but it still gets a receive thread below.
                    for (j = 0; j < clientSlotCount; j++)
                    {
                        if (tcplist.ip[j] == null)
                        {
                            int port = ((System.Net.IPEndPoint)accepted.RemoteEndPoint).Port;
                            IPAddress clientAddress = ((System.Net.IPEndPoint)accepted.RemoteEndPoint).Address;

                            // The key is "ip:port", the same string passed to the events.
                            // MyServerSendMessage and RemoveClientSocket look clients up by this
                            // key, so it is in the table before a handler hears of the client.
                            // Hashtable.Add throws on a duplicate key, before the slot is taken.
                            clientSockets.Add(clientAddress.ToString() + ":" + port.ToString(), accepted);
                            //----存储服务端client信息
                            tcplist.tempSocket[j] = accepted;
                            // The address is kept as a string, and C# == compares string contents,
                            // which is what the slot searches rely on.
                            tcplist.ip[j] = clientAddress.ToString();
                            tcplist.port[j] = port;

                            // The handler runs on the listen thread, so the next Accept waits
                            // until every handler returns.
                            if (_Add_ClientIP_Port != null)
                            {
                                this._Add_ClientIP_Port(clientAddress.ToString() + ":" + port.ToString());
                            }
                            break;
                        }
                    }


                    //定义代理
                    ParameterizedThreadStart pts = new ParameterizedThreadStart(ServiceClient);
                    // Each client gets its own thread running ServiceClient, with the accepted
                    // socket passed as the parameter.
                    Thread thrd = new Thread(pts);
                    thrd.IsBackground = true;
                    //为线程传递参数
                    thrd.Start(accepted); //开始线程执行委托
                }
                catch (Exception)
                {
                    // Only a failed Accept ends the loop, as it does after StopTcpServer closes
                    // listenSocket. This is how listening stops. A failure while taking in one client
                    // closes that client's socket, and listening goes on.
                    if (accepted == null) break;
                    accepted.Close();
                }
            }

        }


        //用于接收数据
        public void ServiceClient(Object ParObject)
        {
            //开始接收
            Socket TempSocket = (Socket)ParObject;



            // The endpoint is read once here, so the key and the slot match can still be built
            // after the socket has failed or closed.
            IPEndPoint ipEndPoint = (IPEndPoint)TempSocket.RemoteEndPoint;
            // Each Receive returns at most 1024 bytes, and TCP keeps no message boundaries. For
            // example, a 3000-byte send can arrive as events of 1024, 1024 and 952 bytes or
            // smaller pieces, and one event can join the ends of two sends.
            byte[] buffer = new byte[1024];

            IPAddress ip = ipEndPoint.Address;
            int port = ipEndPoint.Port;

            int iByteslength = 0;


            //----建立一个循环一直与服务器交互消息
            while (true)
            {
                try
                {
                    //收到的字符串解码成字节数组 lenth 表示收到了多少字节
                    iByteslength = TempSocket.Receive(buffer);
                    // Receive returns 0 once the peer has shut down its side, and a positive count
                    // when data arrived.
                    if (iByteslength > 0)
                    {
                        //实例化数组,将长度赋值到数组
                        byte[] bufferAssignment = new byte[iByteslength];

                        //复制数组到bufferAssignment
                        Array.Copy(buffer, bufferAssignment, iByteslength);

                        if (_ServerMessageReceived != null)
                        {
                            // The handler runs on this client's thread, so this client is not read
                            // again until the handler returns.
                            this._ServerMessageReceived(bufferAssignment, ip.ToString() + ":" + port.ToString());
                        }


                    }
                    //如果传过来的是空串
                    else
                    {
                        // Clean-up order matters: first the event, then the key is removed, then
                        // the slot is cleared, then this thread's own socket is closed. A slot is
                        // only free again once ip is null, so ip is cleared last.
                        int j = 0;
                        for (j = 0; j < clientSlotCount; j++)
                        {
                            // The slot is matched by address and port, not by socket. A client not
                            // stored in any slot is still closed after the loop.
                            if (tcplist.ip[j] == ip.ToString() && tcplist.port[j] == port)
                            {
                                // The remove handler runs while the key is still in clientSockets.
                                if (_Del_ClientIP_Port != null)
                                {
                                    this._Del_ClientIP_Port(ip.ToString() + ":" + port.ToString());
                                }
                                clientSockets.Remove(ip.ToString() + ":" + port.ToString());
                                tcplist.port[j] = 0;
                                tcplist.tempSocket[j] = null;
                                tcplist.ip[j] = null;
                                break;
                            }

                        }
                        TempSocket.Close();
                        break; //如果解析到空串就是退出
                    }
                }
                catch
                {
                    //发生异常要把连接断开
                    int j = 0;
                    // Runs the same cleanup as the zero-byte path. It is also reached when another
                    // thread closes this socket and Receive throws.
                    for (j = 0; j < clientSlotCount; j++)
                    {
                        //找到断开的客户端,更新客户端链表
                        if (tcplist.ip[j] == ip.ToString() && tcplist.port[j] == port)
                        {
                            if (_Del_ClientIP_Port != null)
                            {
                                this._Del_ClientIP_Port(ip.ToString() + ":" + port.ToString());
                            }
                            clientSockets.Remove(ip.ToString() + ":" + port.ToString());
                            tcplist.port[j] = 0;
                            tcplist.tempSocket[j] = null;
                            tcplist.ip[j] = null;
                            break;
                        }

                    }
                    TempSocket.Close();
                    break; //检查到异常就退出
                }


            }
        }


        //用于接收数据
        public void ServiceClient1(Object ParObject)
        {
            //开始接收
            Socket TempSocket = (Socket)ParObject;



            // Frames the stream: a frame starts with the byte 0x1b, then 5 more header bytes, then
            // a payload whose length comes from header bytes 4 and 5, then one more byte. Bytes
            // outside a frame are read one at a time and dropped.
            IPEndPoint ipEndPoint = (IPEndPoint)TempSocket.RemoteEndPoint;
            byte[] buffer = new byte[1024];

            IPAddress ip = ipEndPoint.Address;
            int port = ipEndPoint.Port;

            int iByteslength = 0;
            // Payload length of the current frame, in the range 0 to 65535.
            int payloadLength = 0;




            //----建立一个循环一直与服务器交互消息
            while (true)
            {
                try
                {
                    // Reading a single byte lets the loop look for the start byte without pulling
                    // in bytes that come after it.
                    iByteslength = TempSocket.Receive(buffer, 0, 1, SocketFlags.None);//同步
                    if (iByteslength > 0)
                    {
                        // Any other byte is dropped without an event, and reading goes on until
                        // the next 0x1b.
                        if (buffer[0] == 0x1b)
                        {

                            // The total starts at 1 for the marker byte. Receive may return fewer
                            // bytes than asked for, so ReceiveAll waits for all 5 header bytes
                            // before the length is read from buffer[4] and buffer[5].
                            iByteslength += ReceiveAll(TempSocket, buffer, 1, 5);//获取首部长度
                            // The length is little-endian. For example, buffer[4] = 0x10 and
                            // buffer[5] = 0x02 give 16 + 2 * 256 = 528.
                            payloadLength = buffer[4] + buffer[5] * 256;
                            // With 6 header bytes and a 528-byte payload, 6 + 528 + 1 = 535 fits
                            // in 1024. A 2000-byte payload needs 2007, so the buffer grows to 2007
                            // and keeps the header bytes already read. The buffer only grows, and
                            // later frames reuse it.
                            if (iByteslength + payloadLength + 1 > buffer.Length)
                            {
                                Array.Resize(ref buffer, iByteslength + payloadLength + 1);
                            }
                            // The payload read starts right after the 6 header bytes. The extra byte
                            // beyond the stated length belongs to the frame and is delivered with it.
                            iByteslength += ReceiveAll(TempSocket, buffer, iByteslength, payloadLength + 1);//获取发送的数据

                            // The frame is copied only when a handler is subscribed. The delivered
                            // array holds the header, the payload and the trailing byte, which is
                            // 6 + payloadLength + 1 bytes.
                            if (_ServerMessageReceived != null)
                            {
                                //实例化数组,将长度赋值到数组
                                byte[] bufferAssignment = new byte[iByteslength];
                                //复制数组到bufferAssignment
                                Array.Copy(buffer, bufferAssignment, iByteslength);
                                this._ServerMessageReceived(bufferAssignment, ip.ToString() + ":" + port.ToString());
                            }
                        }


                    }
                    //如果传过来的是空串
                    else
                    {
                        // Same cleanup as in ServiceClient: raise the remove event, drop the key,
                        // clear the slot, close the socket.
                        int j;
                        for (j = 0; j < clientSlotCount; j++)
                        {
                            if (tcplist.ip[j] == ip.ToString() && tcplist.port[j] == port)
                            {
                                if (_Del_ClientIP_Port != null)
                                {
                                    this._Del_ClientIP_Port(ip.ToString() + ":" + port.ToString());
                                }
                                clientSockets.Remove(ip.ToString() + ":" + port.ToString());
                                tcplist.port[j] = 0;
                                tcplist.tempSocket[j] = null;
                                tcplist.ip[j] = null;
                                break;
                            }

                        }
                        TempSocket.Close();
                        break; //如果解析到空串就是退出
                    }
                }
                catch
                {
                    //发生异常要把连接断开
                    int j;
                    // Reached when any Receive, including one inside ReceiveAll, throws. It then
                    // runs the same cleanup.
                    for (j = 0; j < clientSlotCount; j++)
                    {
                        //找到断开的客户端,更新客户端链表
                        if (tcplist.ip[j] == ip.ToString() && tcplist.port[j] == port)
                        {
                            if (_Del_ClientIP_Port != null)
                            {
                                this._Del_ClientIP_Port(ip.ToString() + ":" + port.ToString());
                            }
                            clientSockets.Remove(ip.ToString() + ":" + port.ToString());
                            tcplist.port[j] = 0;
                            tcplist.tempSocket[j] = null;
                            tcplist.ip[j] = null;
                            break;
                        }

                    }
                    TempSocket.Close();
                    break; //检查到异常就退出
                }


            }
        }


        // Receives exactly nCount bytes. A peer that closes first throws, like a failed Receive.
        private static int ReceiveAll(Socket socket, byte[] buffer, int nOffset, int nCount)
        {
            // nTotal also moves the write offset forward. For example, if 5 bytes are asked for
            // and the first Receive returns 2, the next one asks for 3 at nOffset + 2. A request
            // for 0 bytes returns 0 without calling Receive.
            int nTotal = 0;
            while (nTotal < nCount)
            {
                int nRead = socket.Receive(buffer, nOffset + nTotal, nCount - nTotal, SocketFlags.None);
                // Receive returns 0 only when the peer has closed, and throwing sends the caller
                // into its cleanup catch.
                if (nRead == 0) throw new SocketException((int)SocketError.ConnectionReset);
                nTotal += nRead;
            }
            // On success this always equals nCount.
            return nTotal;
        }

        //向客户端发送数据
        public bool MyServerSendMessage(object obj, byte[] btArySenderData, out string strException)
        {
            strException = string.Empty;
            try
            {

                // obj must be the "ip:port" string given by the events, because Hashtable matches
                // keys with Equals. An unknown key gives null here, Send then throws, and the
                // catch returns false with the message.
                Socket tempSocket = clientSockets[obj] as Socket;
                // Runs on the caller's thread, while this client's receive thread may be reading
                // the same socket.
                tempSocket.Send(btArySenderData);
                return true;

            }
            catch (Exception ex)
            {
                strException = ex.Message;
                return false;
            }
        }

        #region 断开客户的连接
        //删除客户的连接
        public bool RemoveClientSocket(object ParObject)
        {
            // Stays false when the key is found but no slot matches its endpoint.
            bool Result = false;
            try
            {
                // An unknown key gives a null socket, and a closed socket throws when
                // RemoteEndPoint is read. Both reach the catch, which returns false.
                Socket socket = clientSockets[ParObject] as Socket;
                IPEndPoint ipEndPoint = (IPEndPoint)socket.RemoteEndPoint;
                IPAddress ip = ipEndPoint.Address;
                int port = ipEndPoint.Port;
                int j;
                for (j = 0; j < clientSlotCount; j++)
                {
                    //找到断开的客户端,更新客户端链表
                    if (tcplist.ip[j] == ip.ToString() && tcplist.port[j] == port)
                    {
                        // The remove event runs on the caller's thread, before the key is removed.
                        if (_Del_ClientIP_Port != null)
                        {
                            this._Del_ClientIP_Port(ip.ToString() + ":" + port.ToString());
                        }
                        // The key is rebuilt from the endpoint, not taken from ParObject. The slot
                        // is cleared before the socket is closed: closing makes the receive thread's
                        // Receive fail, and that thread then finds no slot.
                        clientSockets.Remove(ip.ToString() + ":" + port.ToString());
                        // The socket is taken before the slot is cleared, so it can still be
                        // closed after the slot is freed.
                        Socket closing = tcplist.tempSocket[j];
                        tcplist.port[j] = 0;
                        tcplist.tempSocket[j] = null;
                        tcplist.ip[j] = null;
                        closing.Close();
                        Result = true;
                        break;
                    }
                }
                return Result;
            }
            catch (Exception)
            {
                return false;
            }

        }
        #endregion 

        #region 停止监听
        //停止监听
        public void StopTcpServer()
        {
            int j;
            // For each occupied slot: raise the remove event, close the socket, then clear the
            // slot.
            for (j = 0; j < clientSlotCount; j++)
            {
                if (tcplist.tempSocket[j] != null)
                {
                    if (_Del_ClientIP_Port != null)
                    {
                        this._Del_ClientIP_Port(tcplist.ip[j] + ":" + tcplist.port[j].ToString());
                    }
                    // Closing makes that client's Receive throw, and its thread then runs its own
                    // slot search and cleanup.
                    tcplist.tempSocket[j].Close();
                    tcplist.ip[j] = null;
                    tcplist.port[j] = 0;
                    tcplist.tempSocket[j] = null;
                }
            }
            // Closing the listener makes the pending Accept fail with accepted still null, which
            // ends the listen loop.
            if (listenSocket != null) listenSocket.Close();
            if (listenThread != null) listenThread.Abort();
            // The table is cleared and set to null only when it holds entries. After that, sends
            // and removals return false until StartTcpServer creates a new table.
            if (clientSockets != null && clientSockets.Count != 0)
            {
                clientSockets.Clear();
                clientSockets = null;
            }

        }

        #endregion 
    }

    /// <summary>
    /// Three parallel arrays. The inner byte arrays start as null until assigned. m_List_nLenth
    /// holds 250 entries while the other two hold 1024, so an index above 249 is valid only for the
    /// first two.
    /// </summary>
    public class TcpClientDataList
    {
        public string[] strIpPort = new string[1024];
        public byte[][] m_List_btAryBuffer = new byte[1024][];
        public int[] m_List_nLenth = new int[250];
    }
}
