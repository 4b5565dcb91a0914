/*
 * Declares callbacks for parsed frames and for raw bytes tagged with the sender's address, plus
 * the connect, send, disconnect and status contract of a TCP client.
 */
using System.Net;

namespace PridaBex
{
    public delegate void AnalyDataCallback(MessageTran msgTran);

    public delegate void MessageReceivedEventHandler(byte[] btAryBuffer, string Deviceip_port);

    internal interface ITcpClients
    {
        event MessageReceivedEventHandler MessageReceived;
        bool Connect(IPAddress ip, int port, out string strException);
        bool SendMessage(byte[] btAryBuffer);
        void SignOut();
        bool IsConnect();
    }
}
