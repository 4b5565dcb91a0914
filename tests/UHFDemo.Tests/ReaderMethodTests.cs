/*
 * Tests the reader's link layer over loopback sockets. Commands must go out as framed bytes.
 * Replies that arrive in pieces, behind garbage or with a bad check byte must be split into whole
 * frames once each. The TCP server mode must report clients coming and going. Each test plays the
 * device or client side itself with a raw Socket, while the reader's callbacks append to lists
 * that the tests poll with WaitFor. A frame here is 0x1B, the command, 0x00, an address, a
 * little-endian payload length, the payload and one check byte that XORs the payload; Reply builds
 * frames the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PridaBex;
using Xunit;

namespace UHFDemo.Tests
{
    /// <summary>
    /// Sharing the Form collection makes xUnit run these tests one at a time with the other tests
    /// in that collection, not in parallel.
    /// </summary>
    [Collection("Form")]
    public class ReaderMethodTests
    {
        /// <summary>
        /// Polls the condition every 20 ms until it holds or ms milliseconds pass, and returns
        /// false on timeout so that Assert.True reports a hang as a failure instead of blocking.
        /// </summary>
        static bool WaitFor(Func<bool> done, int ms = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done())
            {
                if (DateTime.Now > end) return false;
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Receive may return fewer bytes than asked, so this loops until exactly n bytes are in;
        /// the five-second receive timeout makes a missing frame throw instead of waiting forever.
        /// </summary>
        static byte[] Read(Socket s, int n)
        {
            byte[] buf = new byte[n];
            int got = 0;
            s.ReceiveTimeout = 5000;
            while (got < n) got += s.Receive(buf, got, n - got, SocketFlags.None);
            return buf;
        }

        /// <summary>A reader connected as the program connects to one, and the device's end of the link.</summary>
        static ReaderMethod Connect(out Socket device, List<MessageTran> frames)
        {
            // Port 0 lets the system pick a free port; the listener is stopped after its single
            // accept, which leaves the accepted socket open.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            ReaderMethod reader = new ReaderMethod();
            reader.AnalyCallback = m => { lock (frames) frames.Add(m); };
            string err;
            Assert.Equal(0, reader.ConnectServer(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port, out err));
            device = listener.AcceptSocket();
            listener.Stop();
            return reader;
        }

        [Fact]
        public void CommandsReachTheSocketAsFrames()
        {
            Socket device;
            ReaderMethod reader = Connect(out device, new List<MessageTran>());
            Assert.Equal(0, reader.GetDeviceVersion(0xFF));
            // Seven bytes: the header with the 0xFF address at index 3, a zero length, and a check
            // byte of 0 because an empty payload XORs to 0.
            Assert.Equal(new byte[] { 0x1B, 0x02, 0x00, 0xFF, 0x00, 0x00, 0x00 }, Read(device, 7));

            reader.SetReaderIdName(0x01, new byte[] { 0x41, 0x42, 0x43 });
            // The name goes out padded to 16 bytes, so the frame is 6 header bytes, 16 payload
            // bytes and the check at index 22; the zero padding leaves the XOR at 0x41^0x42^0x43.
            byte[] frame = Read(device, 6 + 16 + 1);
            Assert.Equal(new byte[] { 0x1B, 0x04, 0x00, 0x01, 16, 0 }, frame.Take(6).ToArray());
            Assert.Equal(new byte[] { 0x41, 0x42, 0x43 }, frame.Skip(6).Take(3).ToArray());
            Assert.Equal(0x41 ^ 0x42 ^ 0x43, frame[22]);

            // A second SignOut must be harmless, and a command after signing out returns -1.
            reader.SignOut();
            reader.SignOut();
            Assert.Equal(-1, reader.GetDeviceVersion(0xFF));
            device.Close();
        }

        static byte[] Reply(byte cmd, params byte[] payload)
        {
            byte[] f = new byte[payload.Length + 7];
            // f[2] stays 0, and the length is stored low byte first, so a 3-byte payload gives 03
            // 00.
            f[0] = 0x1B; f[1] = cmd; f[3] = 0xFF; f[4] = (byte)payload.Length; f[5] = (byte)(payload.Length >> 8);
            payload.CopyTo(f, 6);
            // Only the payload is XORed; the seed 0 gives an empty payload a check of 0.
            f[6 + payload.Length] = payload.Aggregate((byte)0, (a, b) => (byte)(a ^ b));
            return f;
        }

        [Fact]
        public void RepliesAreSplitFromTheStreamOnceEach()
        {
            List<MessageTran> frames = new List<MessageTran>();
            Socket device;
            ReaderMethod reader = Connect(out device, frames);
            byte[] a = Reply(0x03, 0x41, 0x42, 0x43);
            byte[] b = Reply(0x05, 0x19, 0x01, 0x02);
            byte[] bad = Reply(0x06, 0x00);
            // Flipping every bit of the check byte makes this frame fail its check.
            bad[bad.Length - 1] ^= 0xFF;

            // Split across reads, behind garbage bytes.
            device.Send(new byte[] { 0x55, 0xAA, 0x00 }.Concat(a.Take(4)).ToArray());
            // The pause makes the two sends likely to arrive as separate reads.
            Thread.Sleep(200);
            device.Send(a.Skip(4).ToArray());
            Assert.True(WaitFor(() => frames.Count == 1));

            // Two in one read, then one with a wrong check byte, then a good one.
            device.Send(b.Concat(a).Concat(bad).Concat(b).ToArray());
            Assert.True(WaitFor(() => frames.Count >= 4));
            // The extra wait gives a wrongly parsed fifth frame time to show up before the list is
            // checked.
            Thread.Sleep(300);
            // The bad frame is dropped and the b after it is still found, so the commands read 03,
            // 05, 03, 05.
            Assert.Equal(new byte[] { 0x03, 0x05, 0x03, 0x05 }, frames.Select(m => m.Cmd).ToArray());
            Assert.Equal(new byte[] { 0x41, 0x42, 0x43 }, frames[0].AryData);

            // Half a reply left by a dropped link is not put in front of the next link's data.
            device.Send(a.Take(7).ToArray());
            Thread.Sleep(200);
            reader.SignOut();
            device.Close();
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string err;
            Assert.Equal(0, reader.ConnectServer(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port, out err));
            device = listener.AcceptSocket();
            listener.Stop();
            device.Send(b);
            // Exactly one more frame is expected, parsed from b alone.
            Assert.True(WaitFor(() => frames.Count == 5));
            reader.SignOut();
            device.Close();
        }

        [Fact]
        public void ServerModeReportsClientsAndTheirFrames()
        {
            List<string> states = new List<string>();
            List<MessageTran> frames = new List<MessageTran>();
            ReaderMethod reader = new ReaderMethod();
            reader.AnalyCallback = m => { lock (frames) frames.Add(m); };
            reader.ReceiveClientIpPortStateCallback = (state, ipPort) => { lock (states) states.Add(state + " " + ipPort); };
            int port = FormHarness.FreePort();
            string err;
            // StartTcpServer returns 0 once it is listening.
            Assert.Equal(0, reader.StartTcpServer(port, out err));
            try
            {
                Socket client = null;
                // Connecting is retried because the server may not be accepting yet right after
                // StartTcpServer returns.
                Assert.True(WaitFor(() => { try { client = new TcpClient("127.0.0.1", port).Client; return true; } catch (SocketException) { return false; } }));
                string ipPort = "127.0.0.1:" + ((IPEndPoint)client.LocalEndPoint).Port;
                Assert.True(WaitFor(() => { lock (states) return states.Count == 1; }));
                // State "1" reports a connect and "0" a disconnect, each with the client's address
                // as IP:port.
                Assert.Equal("1 " + ipPort, states[0]);

                client.Send(Reply(0x20, 0x00, 0x11, 0x22));
                Assert.True(WaitFor(() => { lock (frames) return frames.Count == 1; }));
                Assert.Equal(0x20, frames[0].Cmd);
                // Each frame carries the address of the client it came from.
                Assert.Equal(ipPort, frames[0].SocketIp_Port);

                // Half a frame is left behind; the next client in the freed slot starts clean.
                client.Send(new byte[] { 0x1B, 0x20, 0x00, 0xFF, 0x03, 0x00, 0x00 });
                // The seven bytes just sent promise a 3-byte payload but hold only one byte of it;
                // the pause lets the server take them in before the close.
                Thread.Sleep(200);
                client.Close();
                Assert.True(WaitFor(() => { lock (states) return states.Count == 2; }));
                Assert.Equal("0 " + ipPort, states[1]);
                Socket next = new TcpClient("127.0.0.1", port).Client;
                Assert.True(WaitFor(() => { lock (states) return states.Count == 3; }));
                next.Send(Reply(0x20, 0x00, 0x33));
                Assert.True(WaitFor(() => { lock (frames) return frames.Count == 2; }));
                // Only 00 33 comes back, so the next client's frame was not appended to the bytes
                // left by the first client.
                Assert.Equal(new byte[] { 0x00, 0x33 }, frames[1].AryData);
                next.Close();
            }
            finally
            {
                // Stopping the server in finally frees the port even when an assertion fails.
                reader.StopTcpServer();
            }
        }

        [Fact]
        public void ServerKeepsListeningWhenAConnectHandlerThrows()
        {
            List<string> states = new List<string>();
            ReaderMethod reader = new ReaderMethod();
            // The first state report throws, so the test can check that the server survives an
            // exception from this callback.
            reader.ReceiveClientIpPortStateCallback = (state, ipPort) => { lock (states) states.Add(state + " " + ipPort); if (states.Count == 1) throw new InvalidOperationException(); };
            int port = FormHarness.FreePort();
            string err;
            Assert.Equal(0, reader.StartTcpServer(port, out err));
            try
            {
                Socket first = null;
                Assert.True(WaitFor(() => { try { first = new TcpClient("127.0.0.1", port).Client; return true; } catch (SocketException) { return false; } }));
                Assert.True(WaitFor(() => states.Count == 1));
                Socket second = new TcpClient("127.0.0.1", port).Client;
                int secondPort = ((IPEndPoint)second.LocalEndPoint).Port;
                // The second client's connect is still reported, so the accept loop went on after
                // the throw.
                Assert.True(WaitFor(() => { lock (states) return states.Contains("1 127.0.0.1:" + secondPort); }));
                first.Close();
                second.Close();
                // The second client's own receive thread frees its slot; stopping before that
                // would race it.
                Assert.True(WaitFor(() => { lock (states) return states.Contains("0 127.0.0.1:" + secondPort); }));
            }
            finally
            {
                reader.StopTcpServer();
            }
        }

        [Fact]
        public void TcpServerReadsASplitFrameWhole()
        {
            TcpServer server = new TcpServer();
            List<byte[]> got = new List<byte[]>();
            server.ServerMessageReceived += (data, ipPort) => { lock (got) got.Add(data); };
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Socket client = new TcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port).Client;
            Socket accepted = listener.AcceptSocket();
            listener.Stop();
            // ServiceClient1 is run directly on its own background thread with a socket accepted
            // here, without any listener of the TcpServer.
            new Thread(() => server.ServiceClient1(accepted)) { IsBackground = true }.Start();
            byte[] f = Reply(0x20, 0x01, 0x02, 0x03);
            // The frame goes out in pieces of 3, 4 and 3 bytes, splitting both the header and the
            // payload, with pauses so the pieces arrive as separate reads.
            client.Send(f.Take(3).ToArray());
            Thread.Sleep(200);
            client.Send(f.Skip(3).Take(4).ToArray());
            Thread.Sleep(200);
            client.Send(f.Skip(7).ToArray());
            Assert.True(WaitFor(() => { lock (got) return got.Count == 1; }));
            // The handler gets the whole ten-byte frame, header and check byte included, in one
            // call.
            Assert.Equal(f, got[0]);
            client.Close();
        }
    }
}
