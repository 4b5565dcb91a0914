/*
 * Holds at most one TCP connection at a time. Connect first drops any previous connection through
 * SignOut, waits up to three seconds, then starts a background thread that raises MessageReceived
 * with each received chunk and the peer's "ip:port". SendMessage uses a lock so only one send runs
 * at a time. SignOut clears the shared field before closing the socket, which makes a blocked
 * Receive fail and ends that thread's loop.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace PridaBex
{
    /// <summary>
    /// The network client ReaderMethod keeps for its whole life. Each Connect opens a fresh socket
    /// and one receive thread; MessageReceived gets exactly the bytes read and the "ip:port".
    /// </summary>
    internal class TcpClients : ITcpClients
    {
        public event MessageReceivedEventHandler MessageReceived;

        private const int ConnectTimeout = 3000; //连接超时(毫秒)
        private readonly object sendLock = new object();
        private Socket socket = null;
        private Thread receiveThread = null;
        private string strIpPort = string.Empty;

        public bool Connect(IPAddress ip, int port, out string strException)
        {
            strException = string.Empty;
            SignOut();
            Socket client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                IAsyncResult result = client.BeginConnect(ip, port, null, null);
                // WaitOne returns false after three seconds. A refused attempt finishes early but
                // leaves Connected false, so both cases report the same timed-out text and close
                // the new socket.
                if (!result.AsyncWaitHandle.WaitOne(ConnectTimeout) || !client.Connected)
                {
                    client.Close();
                    strException = "Connect " + ip + ":" + port + " timed out";
                    return false;
                }
                client.EndConnect(result);
            }
            catch (Exception ex)
            {
                client.Close();
                strException = ex.Message;
                return false;
            }

            socket = client;
            strIpPort = ip.ToString() + ":" + port.ToString();
            // The lambda captures this socket, not the field, so the thread keeps reading its own
            // connection even after a later Connect or SignOut replaces or clears the field.
            receiveThread = new Thread(() => ReceiveLoop(client));
            receiveThread.IsBackground = true;
            receiveThread.Start();
            return true;
        }

        private void ReceiveLoop(Socket client)
        {
            byte[] btAryBuffer = new byte[4096];
            string ipPort = strIpPort;
            while (true)
            {
                int nLen;
                try
                {
                    nLen = client.Receive(btAryBuffer);
                }
                catch
                {
                    break;
                }
                if (nLen <= 0) break; //对方关闭连接

                // Each event gets its own array because the next Receive reuses the 4096-byte
                // buffer. One event carries at most 4096 bytes, so a reply may be split across
                // several events.
                byte[] btAryData = new byte[nLen];
                Array.Copy(btAryBuffer, btAryData, nLen);
                MessageReceivedEventHandler handler = MessageReceived;
                if (handler != null) handler(btAryData, ipPort);
            }
            // Clears the field only when it still holds this socket, so a newer connection
            // installed by a later Connect stays in place.
            if (socket == client) socket = null;
            client.Close();
        }

        public bool SendMessage(byte[] btAryBuffer)
        {
            lock (sendLock)
            {
                try
                {
                    Socket client = socket;
                    if (client == null) return false;
                    client.Send(btAryBuffer);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public bool IsConnect()
        {
            Socket client = socket;
            return client != null && client.Connected;
        }

        public void SignOut()
        {
            Socket client = socket;
            socket = null;
            if (client == null) return;
            try { client.Shutdown(SocketShutdown.Both); } catch { }
            client.Close();
        }
    }
}
