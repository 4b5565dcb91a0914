namespace PridaBex
{
    public delegate void Add_ClientIP_Port_EventHandler(string ip_port);
    public delegate void Del_ClientIP_Port_EventHandler(string ip_port);
    public delegate void ReciveClientIpPortStateCallback(byte ClientIpPortState, string ip_port);//接收客户端IP 端口 状态,用于转发到客户端
    public delegate void ReciveDataCallback(byte[] btAryReceiveData, string ip_port);
    public delegate void SendDataCallback(byte[] btArySendData, string ip_port);
    public delegate void ServerMessageReceived_EventHandler(byte[] btAryBuffer, string ip_port);

    /// <summary>
    /// Clients are identified by an ip_port string across the add, remove and receive events.
    /// </summary>
    internal interface ITcpServer
    {
        event Add_ClientIP_Port_EventHandler Add_ClientIP_Port;
        event Del_ClientIP_Port_EventHandler Del_ClientIP_Port;
        event ServerMessageReceived_EventHandler ServerMessageReceived;
        bool StartTcpServer(int intPort, out string strException);
        void StopTcpServer();
        /// <summary>
        /// The obj argument selects the target client, and this interface does not fix its type.
        /// </summary>
        bool MyServerSendMessage(object obj, byte[] btArySenderData, out string strException);
        bool RemoveClientSocket(object ParObject);
    }
}
