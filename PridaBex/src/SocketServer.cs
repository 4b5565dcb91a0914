/*
 * Declares delegate signatures for callbacks that all receive a client IP and port string, three
 * of them also carrying a byte array and one a state byte.
 */
namespace PridaBex
{
    public delegate void Add_ClientIP_Port_EventHandler(string ip_port);
    public delegate void Del_ClientIP_Port_EventHandler(string ip_port);
    public delegate void ReciveClientIpPortStateCallback(byte ClientIpPortState, string ip_port);//接收客户端IP 端口 状态,用于转发到客户端
    public delegate void ReciveDataCallback(byte[] btAryReceiveData, string ip_port);
    public delegate void SendDataCallback(byte[] btArySendData, string ip_port);
    public delegate void ServerMessageReceived_EventHandler(byte[] btAryBuffer, string ip_port);
}
