namespace PridaBex
{
    /// <summary>
    /// Interface for TCP server. Clients are identified by an ip_port string across the add,
    /// remove and receive events.
    /// </summary>
    public interface ITcpServer
    {
        #region Events 事件

        /// <summary>
        /// 方法回调委托事件:新客户端加入服务器
        /// </summary>
        event Add_ClientIP_Port_EventHandler Add_ClientIP_Port;

        /// <summary>
        /// 方法回调委托事件:客户端与服务器断开
        /// </summary>
        event Del_ClientIP_Port_EventHandler Del_ClientIP_Port;

        /// <summary>
        /// 方法回调委托事件:消息到达事件
        /// </summary>
        event ServerMessageReceived_EventHandler ServerMessageReceived;
       

        #endregion

        bool StartTcpServer(int intPort, out string strException);
        void StopTcpServer();
        /// <summary>
        /// The obj argument selects the target client, and this interface does not fix its type.
        /// </summary>
        bool MyServerSendMessage(object obj, byte[] btArySenderData, out string strException);
        bool RemoveClientSocket(object ParObject);
    }
}
