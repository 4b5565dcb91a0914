// Stand-in for the UHF reader device: command line, TCP links, frame splitting and the one-line log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PridaBex;

namespace ReaderStub
{
    /// <summary>One link to the program. Sends are serialized; inventory threads use InvGen to stop.</summary>
    class Conn
    {
        public string Name;
        public Stream S;
        public int InvGen;
        public bool Pushing;
        public Dictionary<byte, byte[]> OutData = new Dictionary<byte, byte[]>();
        public Dictionary<byte, int> OutPos = new Dictionary<byte, int>();
        public long FwExpected = -1, FwGot;
        public int Skipped;

        public void Send(byte cmd, byte addr, byte seq, byte[] data)
        {
            Write(new MessageTran(addr, cmd, seq, data).AryTranData, string.Format("TX {0:X2} [{1}] {2}", cmd, data.Length, Program.Show(data)));
        }

        public void Write(byte[] bytes, string log)
        {
            lock (this)
            {
                S.Write(bytes, 0, bytes.Length);
                S.Flush();
            }
            Program.Log(Name, log);
        }
    }

    static class Program
    {
        static readonly object logLock = new object();

        static int Main(string[] args)
        {
            int port = 0;
            string dial = null, tags = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--dial": dial = args[i + 1]; break;
                    case "--tags": tags = args[i + 1]; break;
                    case "--version": Device.Version = args[i + 1]; break;
                    case "--ants": Device.AntCount = int.Parse(args[i + 1]); break;
                    default: return Usage();
                }
            }
            if ((port == 0) == (dial == null) || (Device.AntCount != 16 && Device.AntCount != 64)) return Usage();
            if (Device.Version == null) Device.Version = Device.AntCount == 64 ? "HRU64-R5 V1.0" : "HRU16-R5 V1.0";
            if (tags != null) TagFile.Load(tags);
            Device.Init();
            Log("stub", string.Format("version \"{0}\", {1} antennas, {2} tags, GPI {3} {4}", Device.Version, Device.AntCount, TagFile.Tags.Count, TagFile.Gpi[0], TagFile.Gpi[1]));

            if (dial != null)
            {
                Dial(dial);
                return 0;
            }
            // The stub listens only on the loopback address, so the program can reach it just from
            // the same machine, unlike a reader on the network, which is reached at its own
            // network address.
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Log("stub", "listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                client.NoDelay = true;
                Conn c = new Conn();
                c.Name = client.Client.RemoteEndPoint.ToString();
                c.S = client.GetStream();
                Thread t = new Thread(() => Serve(c, client));
                t.IsBackground = true;
                t.Start();
            }
        }

        static int Usage()
        {
            Console.Error.WriteLine("usage: ReaderStub.exe (--port N | --dial HOST:PORT) [--tags FILE] [--version V] [--ants 16|64]");
            return 2;
        }

        /// <summary>Reader in client mode: connect to the program's server, send the 0x20 heartbeat every 5 s.</summary>
        static void Dial(string hostPort)
        {
            string host = hostPort.Substring(0, hostPort.LastIndexOf(':'));
            int port = int.Parse(hostPort.Substring(hostPort.LastIndexOf(':') + 1));
            while (true)
            {
                TcpClient client = new TcpClient();
                try
                {
                    client.Connect(host, port);
                }
                catch (Exception ex)
                {
                    Log("stub", "dial " + hostPort + " failed: " + ex.Message + "; retry in 3 s");
                    Thread.Sleep(3000);
                    continue;
                }
                client.NoDelay = true;
                Conn c = new Conn();
                c.Name = hostPort;
                c.S = client.GetStream();
                Log(c.Name, "connected");
                Thread hb = new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            byte[] mac;
                            lock (Device.Lk) mac = Device.Heartbeat();
                            c.Send(0x20, 0xFF, 0, mac);
                            Thread.Sleep(5000);
                        }
                    }
                    catch { }
                });
                hb.IsBackground = true;
                hb.Start();
                Serve(c, client);
                Thread.Sleep(3000);
            }
        }

        /// <summary>Reads the link, splits 0x1B frames, raw Modbus RTU and Modbus TCP frames, skips anything else.</summary>
        static void Serve(Conn c, TcpClient client)
        {
            Log(c.Name, "link open");
            byte[] buf = new byte[65536];
            int n = 0;
            try
            {
                while (true)
                {
                    int r = c.S.Read(buf, n, buf.Length - n);
                    if (r <= 0) break;
                    n += r;
                    while (n > 0)
                    {
                        int used = Take(c, buf, n);
                        if (used == 0) break;        // wait for more bytes
                        if (used < 0)
                        {
                            c.Skipped++;
                            used = 1;
                        }
                        Array.Copy(buf, used, buf, 0, n - used);
                        n -= used;
                    }
                    if (n == buf.Length) n = 0;      // never happens with sane input
                }
            }
            catch (Exception ex)
            {
                Log(c.Name, "link error: " + ex.Message);
            }
            c.InvGen++;
            client.Close();
            Log(c.Name, "link closed");
        }

        /// <summary>Returns bytes used by a handled frame, 0 to wait for more, -1 to skip one byte.</summary>
        static int Take(Conn c, byte[] b, int n)
        {
            int len1B = -1;
            if (b[0] == 0x1B && n >= 6)
            {
                int L = b[4] + 256 * b[5];
                if (L <= 1040)
                {
                    len1B = L + 7;
                    if (n >= len1B)
                    {
                        byte[] fr = new byte[len1B];
                        Array.Copy(b, fr, len1B);
                        MessageTran mt = new MessageTran(fr);
                        if (mt.CheckReciveDataFlag == 0)
                        {
                            FlushSkip(c);
                            Log(c.Name, string.Format("RX {0:X2} {1} seq={2:X2} addr={3:X2} [{4}] {5}", mt.Cmd, Device.Name(mt.Cmd), mt.Sequence, mt.ReadId, len1B - 7, Show(mt.AryData ?? new byte[0])));
                            lock (Device.Lk) Device.Handle(c, mt);
                            return len1B;
                        }
                        len1B = -1;
                    }
                }
            }
            if (n >= 8 && (b[1] == 3 || b[1] == 6 || (b[1] == 16 && n >= 9 + b[6])))
            {
                int len = b[1] == 16 ? 9 + b[6] : 8;
                int crc = Modbus.Crc(b, len - 2);
                if (b[len - 2] == (crc & 0xFF) && b[len - 1] == (crc >> 8))
                {
                    byte[] pdu = new byte[len - 3];
                    Array.Copy(b, 1, pdu, 0, pdu.Length);
                    FlushSkip(c);
                    Log(c.Name, "RX Modbus RTU " + TagFile.ToHex(b, 0, len));
                    byte[] rsp;
                    lock (Device.Lk) rsp = Modbus.Handle(pdu);
                    byte[] o = new byte[rsp.Length + 3];
                    o[0] = b[0];
                    rsp.CopyTo(o, 1);
                    crc = Modbus.Crc(o, o.Length - 2);
                    o[o.Length - 2] = (byte)crc;
                    o[o.Length - 1] = (byte)(crc >> 8);
                    c.Write(o, "TX Modbus RTU " + TagFile.ToHex(o, 0, o.Length));
                    return len;
                }
            }
            bool mbap = n >= 8 && b[2] == 0 && b[3] == 0 && b[4] == 0 && b[5] >= 6 && (b[7] == 3 || b[7] == 6 || b[7] == 16);
            if (mbap && n >= 6 + b[5])
            {
                int len = 6 + b[5];
                byte[] pdu = new byte[len - 7];
                Array.Copy(b, 7, pdu, 0, pdu.Length);
                FlushSkip(c);
                Log(c.Name, "RX Modbus TCP " + TagFile.ToHex(b, 0, len));
                byte[] rsp;
                lock (Device.Lk) rsp = Modbus.Handle(pdu);
                byte[] o = new byte[rsp.Length + 7];
                o[0] = b[0];
                o[1] = b[1];
                o[5] = (byte)(rsp.Length + 1);
                o[6] = b[6];
                rsp.CopyTo(o, 7);
                c.Write(o, "TX Modbus TCP " + TagFile.ToHex(o, 0, o.Length));
                return len;
            }
            if (b[0] == 0x1B && (n < 6 || len1B > n)) return 0;
            if (mbap || n < 8 || (b[1] == 16 && n < 9 + b[6]))
            {
                // Could be the start of a Modbus frame; wait, unless a whole reader frame follows.
                for (int i = 1; i + 7 <= n; i++) if (FrameAt(b, n, i)) return -1;
                return 0;
            }
            return -1;
        }

        static bool FrameAt(byte[] b, int n, int i)
        {
            if (b[i] != 0x1B || i + 6 > n) return false;
            int L = b[i + 4] + 256 * b[i + 5];
            if (L > 1040 || i + L + 7 > n) return false;
            byte x = 0;
            for (int k = i + 6; k < i + 6 + L; k++) x ^= b[k];
            return x == b[i + 6 + L];
        }

        static void FlushSkip(Conn c)
        {
            if (c.Skipped > 0) Log(c.Name, "skipped " + c.Skipped + " bytes that were not frames");
            c.Skipped = 0;
        }

        public static string Show(byte[] d)
        {
            if (d.Length == 0) return "";
            string s = TagFile.ToHex(d, 0, Math.Min(d.Length, 48)) + (d.Length > 48 ? " ..." : "");
            bool text = d.Length >= 2;
            foreach (byte x in d) if (x != 0 && x != '\r' && x != '\n' && (x < 0x20 || x > 0x7E)) text = false;
            if (text) s += "  \"" + System.Text.Encoding.ASCII.GetString(d).TrimEnd('\0').Replace('\0', '.').Replace("\r", "\\r").Replace("\n", "\\n") + "\"";
            return s;
        }

        public static void Log(string who, string msg)
        {
            lock (logLock)
            {
                Console.Out.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + who + " " + msg);
                Console.Out.Flush();
            }
        }
    }
}
