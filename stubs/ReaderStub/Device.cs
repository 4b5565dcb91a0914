// Stand-in for the UHF reader device: its state and its answer to every command of PROTOCOL.md section 2.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using PridaBex;

namespace ReaderStub
{
    static class Device
    {
        public static readonly object Lk = new object();
        public static string Version;
        public static int AntCount = 16;

        static byte[] idName = new byte[16];
        static TimeSpan clockOffset;
        static byte[] gpo = new byte[2];
        static byte[] userPar = new byte[64];
        static byte[] antPar = new byte[64 * 3];          // antenna n (0-based): enabled, power, dwell
        static byte[] region = { 1, 0, 49, 0 };           // region, start index, end index, x10ms flag
        static byte[] net = new byte[128];
        static byte[] mac = { 0x00, 0x11, 0x22, 0x33, 0x44, 0x55 };
        static byte[] sys = new byte[128];                // factory block (126) + LoRa address (2)
        static byte[] wb = { 1, 3, 20, 10, 0, 1, 3, 20, 10, 60, 0, 0, 0, 0, 0, 0 };
        static byte linkProfile = 0;
        static byte[] algorithm = { 0x02, 0x01, 0xF4, 0x40, 0x00, 0x01, 0x00, 0x00 };
        static Dictionary<int, uint> rfRegs = new Dictionary<int, uint>();
        static byte[] slots = new byte[112];
        static byte[] epcDelays = new byte[7];
        static List<byte[]> records = new List<byte[]>();
        static List<byte> vip16 = new List<byte>(), vip4 = new List<byte>();
        static byte[] sel;
        static int selOffset;
        static string dtuChannel = "tcp,ping,60,127.0.0.1,5000,1";

        public static void Init()
        {
            Put(idName, 0, "ReaderStub000001");
            // user parameters: the values of the program's "defaults" button
            userPar[6] = 2; userPar[13] = 11; userPar[15] = 12; userPar[17] = 1; userPar[18] = 10;
            userPar[19] = 1; userPar[20] = 8; userPar[22] = 15; userPar[26] = 12; userPar[31] = 2;
            userPar[32] = 255; userPar[33] = 1; userPar[34] = 10; userPar[35] = 1; userPar[42] = 7;
            userPar[47] = 0xAA; userPar[49] = 0xBB; userPar[51] = 16; userPar[53] = 0x0A; userPar[55] = 0x0D;
            for (int i = 0; i < 64; i++)
            {
                antPar[i * 3] = (byte)(i < 2 ? 1 : 0);
                antPar[i * 3 + 1] = 30;
                antPar[i * 3 + 2] = 10;
            }
            byte[] ip = { 192, 168, 1, 200, 255, 255, 255, 0, 192, 168, 1, 1 };
            ip.CopyTo(net, 0);
            Put(net, 12, "StubWiFi");
            Put(net, 36, "WPA2PSK");
            Put(net, 60, "12345678");
            Put(net, 86, "192.168.1.100");
            Put(net, 122, "08080");
            Put(sys, 0, "UHF Reader Stub");
            Put(sys, 24, "UHF-R5");
            Put(sys, 48, "MB-V1.0");
            Put(sys, 72, "861234567890123");
            Put(sys, 88, "89860012345678901234");
            Put(sys, 108, "001122334455");
            byte[] birth = { 24, 1, 15, 10, 30, 0, 0x00, 0x01 };
            birth.CopyTo(sys, 120);
        }

        static void Put(byte[] dst, int off, string s)
        {
            Encoding.ASCII.GetBytes(s).CopyTo(dst, off);
        }

        static string Field(byte[] src, int off, int len)
        {
            return Encoding.ASCII.GetString(src, off, len).TrimEnd('\0', ' ');
        }

        static DateTime Now()
        {
            return DateTime.Now + clockOffset;
        }

        public static byte[] Heartbeat()
        {
            return Cat(new byte[] { userPar[32] }, mac);
        }

        static void R(Conn c, MessageTran f, params byte[] data)
        {
            c.Send(f.Cmd, f.ReadId, f.Sequence, data);
        }

        public static void Handle(Conn c, MessageTran f)
        {
            byte[] d = f.AryData ?? new byte[0];
            byte cmd = f.Cmd;
            if (cmd != 0x01 && c.Pushing)
            {
                c.Pushing = false;
                c.InvGen++;
            }
            switch (cmd)
            {
                case 0x01:      // release control: back to the user work mode, tags are pushed every second
                    R(c, f, 0);
                    StartInventory(c, f.ReadId, 2, -1, -1);
                    c.Pushing = true;
                    break;
                case 0x02:
                    R(c, f, Encoding.ASCII.GetBytes(Version));
                    break;
                case 0x03:
                    R(c, f, idName);
                    break;
                case 0x04:
                    if (d.Length < 1) { R(c, f, 1); break; }
                    idName = new byte[16];
                    Array.Copy(d, idName, Math.Min(16, d.Length));
                    R(c, f, 0);
                    break;
                case 0x05:
                    {
                        DateTime t = Now();
                        R(c, f, (byte)(t.Year % 100), (byte)t.Month, (byte)t.Day, (byte)t.Hour, (byte)t.Minute, (byte)t.Second, (byte)t.DayOfWeek);
                        break;
                    }
                case 0x06:
                    try
                    {
                        clockOffset = new DateTime(2000 + d[0], d[1], d[2], d[3], d[4], d[5]) - DateTime.Now;
                        R(c, f, 0);
                    }
                    catch { R(c, f, 1); }
                    break;
                case 0x07:
                case 0x08:
                    if (d.Length < 1) { R(c, f, 1); break; }
                    gpo[cmd - 7] = (byte)(d[0] != 0 ? 1 : 0);
                    R(c, f, d.Length >= 3 && d[2] != 0 ? gpo[cmd - 7] : (byte)0);
                    break;
                case 0x09:
                case 0x0A:
                    R(c, f, TagFile.Gpi[cmd - 9]);
                    break;
                case 0x0E:
                    R(c, f, (byte)(TagFile.Gpi[0] | TagFile.Gpi[1] << 1 | TagFile.Gpi[2] << 2 | TagFile.Gpi[3] << 3));
                    break;
                case 0x0B:      // the payload length says what is written
                    if (d.Length == 6) mac = d;
                    else if (d.Length == 126) Array.Copy(d, sys, 126);
                    else if (d.Length == 15) { Array.Clear(sys, 72, 16); d.CopyTo(sys, 72); }
                    else if (d.Length == 20) d.CopyTo(sys, 88);
                    else if (d.Length == 2) d.CopyTo(sys, 126);
                    else { R(c, f, 1); break; }
                    R(c, f, 0);
                    break;
                case 0x0C:
                    R(c, f, d.Length >= 1 && d[0] == 1 ? sys : mac);
                    break;
                case 0x0D:
                    c.InvGen++;
                    R(c, f, 0);
                    break;
                case 0x1A:
                    if (d.Length < 57) { R(c, f, 1); break; }
                    Array.Copy(d, userPar, Math.Min(64, d.Length));
                    R(c, f, 0);
                    break;
                case 0x1B:
                    R(c, f, userPar);
                    break;
                case 0x1C:
                    if (d.Length != 128) { R(c, f, 1); break; }
                    net = d;
                    R(c, f, 0);
                    break;
                case 0x1D:
                    R(c, f, net);
                    break;
                case 0x1E:
                    Dtu(c, f, Encoding.ASCII.GetString(d).Trim());
                    break;
                case 0x25:
                    if (d.Length < 5) { R(c, f, 1); break; }
                    Array.Copy(d, wb, 5);
                    R(c, f, 0);
                    break;
                case 0x26:
                    R(c, f, wb);
                    break;
                case 0x29:
                    Array.Copy(d, epcDelays, Math.Min(7, d.Length));
                    R(c, f, 0);
                    break;
                case 0x2A:
                    // The LED frame is only logged and acknowledged with 0 here; nothing is drawn
                    // or voiced, while the reader this imitates passes such frames on to its LED
                    // screen.
                    Program.Log(c.Name, "LED frame accepted: " + Program.Show(d));
                    R(c, f, 0);
                    break;
                case 0x33:
                    if (d.Length == 64) { Array.Copy(d, antPar, 48); Array.Copy(d, 48, region, 0, 4); }
                    else if (d.Length == 200) { Array.Copy(d, antPar, 192); Array.Copy(d, 192, region, 0, 4); }
                    else { R(c, f, 1); break; }
                    R(c, f, 0);
                    break;
                case 0x34:
                    {
                        byte[] r = new byte[AntCount == 64 ? 200 : 64];
                        Array.Copy(antPar, r, AntCount * 3);
                        region.CopyTo(r, AntCount * 3);
                        R(c, f, r);
                        break;
                    }
                case 0x35:
                    ReadTag(c, f, d);
                    break;
                case 0x36:
                    WriteTag(c, f, d);
                    break;
                case 0x37:
                    LockTag(c, f, d);
                    break;
                case 0x38:
                    KillTag(c, f, d);
                    break;
                case 0x39:
                    {
                        bool active = Version.StartsWith("V2");
                        int rounds = d.Length >= 2 ? d[0] | d[1] << 8 : (active ? 0xFFFF : 1);
                        if (rounds == 0) rounds = 1;
                        StartInventory(c, f.ReadId, 0, rounds == 0xFFFF ? -1 : rounds, -1);
                        break;
                    }
                case 0x3A:
                    if (d.Length < 1 || d[0] >= AntCount) { R(c, f, 0x80); break; }
                    R(c, f, 0);
                    StartInventory(c, f.ReadId, 1, 1, d[0]);
                    break;
                case 0x3B:
                    c.InvGen++;
                    R(c, f, 0);
                    break;
                case 0x3E:
                    if (d.Length < 3) { R(c, f, 1); break; }
                    sel = Tag.Sub(d, 2, Math.Min(d[0] * 2, d.Length - 2));
                    selOffset = d[1] * 2;
                    R(c, f, 0);
                    break;
                case 0x3F:
                    sel = null;
                    R(c, f, 0);
                    break;
                case 0x40:
                    if (d.Length < 7) { R(c, f, 1); break; }
                    rfRegs[d[0] << 16 | d[1] | d[2] << 8] = (uint)(d[3] | d[4] << 8 | d[5] << 16 | d[6] << 24);
                    R(c, f, 0);
                    break;
                case 0x41:
                    {
                        if (d.Length < 3) { R(c, f, 1); break; }
                        uint v;
                        rfRegs.TryGetValue(d[0] << 16 | d[1] | d[2] << 8, out v);
                        R(c, f, (byte)v, (byte)(v >> 8), (byte)(v >> 16), (byte)(v >> 24));
                        break;
                    }
                case 0x42:
                    if (d.Length < 1 || d[0] > 5) { R(c, f, 1); break; }
                    linkProfile = d[0];
                    R(c, f, 0);
                    break;
                case 0x43:
                    R(c, f, linkProfile);
                    break;
                case 0x44:
                    if (d.Length < 6) { R(c, f, 1); break; }
                    Array.Copy(d, algorithm, Math.Min(8, d.Length));
                    R(c, f, 0);
                    break;
                case 0x45:
                    R(c, f, algorithm);
                    break;
                case 0x4C:
                    if (d.Length != 112) { R(c, f, 1); break; }
                    slots = d;
                    R(c, f, 0);
                    break;
                case 0x4D:
                    R(c, f, slots);
                    break;
                case 0xF1:
                case 0xF5:
                case 0xF9:
                    TransferOut(c, f, d);
                    break;
                case 0xF6:
                case 0xFA:
                    ListIn(c, f, d);
                    break;
                case 0xF4:
                    Firmware(c, f, d);
                    break;
                default:
                    R(c, f, 1);
                    break;
            }
        }

        // ---- inventory -------------------------------------------------------------------------

        /// <summary>mode 0: 0x39, 1: 0x3A on one antenna, 2: tags pushed in the user work mode. rounds -1 = until stopped.</summary>
        static void StartInventory(Conn c, byte addr, int mode, int rounds, int ant)
        {
            int gen = ++c.InvGen;
            Thread th = new Thread(() =>
            {
                try
                {
                    if (mode == 2) Thread.Sleep(1000);
                    for (int r = 0; rounds < 0 || r < rounds; r++)
                    {
                        if (c.InvGen != gen) return;        // stopped: store no records for this round
                        List<byte[]> frames;
                        lock (Lk) frames = Round(mode, ant);
                        foreach (byte[] fr in frames)
                        {
                            if (c.InvGen != gen) return;
                            c.Send(mode == 1 ? (byte)0x3A : (byte)0x39, addr, 0, fr);
                            Thread.Sleep(5);
                        }
                        Thread.Sleep(mode == 2 ? 1000 : rounds < 0 ? 200 : 50);
                        if (c.InvGen != gen) return;
                    }
                }
                catch { }
            });
            th.IsBackground = true;
            th.Start();
        }

        static List<byte[]> Round(int mode, int onlyAnt)
        {
            List<byte[]> frames = new List<byte[]>();
            DateTime now = Now();
            byte[] time = { (byte)(now.Year % 100), (byte)now.Month, (byte)now.Day, (byte)now.Hour, (byte)now.Minute, (byte)now.Second, (byte)now.Millisecond, (byte)(now.Millisecond >> 8) };
            int[] counts = new int[AntCount];
            for (int a = 0; a < AntCount; a++)
            {
                if (onlyAnt >= 0 ? a != onlyAnt : antPar[a * 3] == 0) continue;
                foreach (Tag t in TagFile.Tags)
                {
                    if (t.Killed || t.Ant != a) continue;
                    // 0x39: [L RSSI PC EPC] ant YY MM DD hh mm ss msL msH type; 0x3A: the same without type
                    frames.Add(mode == 1 ? Cat(Head(t), new byte[] { (byte)a }, time) : Cat(Head(t), new byte[] { (byte)a }, time, new byte[] { 0 }));
                    counts[a]++;
                    records.Add(Record(t, a, time));
                    if (records.Count > 10000) records.RemoveAt(0);
                }
            }
            if (mode == 2 || Version.StartsWith("V2")) return frames;   // the active layout has no count frames
            for (int a = 0; a < AntCount; a++)
                if (onlyAnt >= 0 ? a == onlyAnt : antPar[a * 3] != 0) frames.Add(new byte[] { (byte)counts[a], (byte)(counts[a] >> 8), (byte)a });
            if (mode == 0) frames.Add(new byte[] { 0xFF, 0xFF, 0 });
            return frames;
        }

        /// <summary>[L, RSSI, PC(2), EPC(L-4)]</summary>
        static byte[] Head(Tag t)
        {
            byte[] epc = t.Epc;
            return Cat(new byte[] { (byte)(epc.Length + 4), t.Rssi }, t.Pc, epc);
        }

        /// <summary>32-byte stored record: L RSSI PC EPC(max 16) ant, year at 20 (30 for a 16-byte EPC), MM DD hh mm ss ms(2) at 21..27, 28 = 0, 29 = type.</summary>
        static byte[] Record(Tag t, int ant, byte[] time)
        {
            byte[] r = new byte[32];
            byte[] epc = t.Epc;
            int e = Math.Min(epc.Length, 16);
            r[0] = (byte)(e + 4);
            r[1] = t.Rssi;
            t.Pc.CopyTo(r, 2);
            Array.Copy(epc, 0, r, 4, e);
            r[e + 4] = (byte)ant;
            r[e == 16 ? 30 : 20] = time[0];
            Array.Copy(time, 1, r, 21, 7);
            return r;
        }

        static byte[] Cat(params byte[][] parts)
        {
            List<byte> l = new List<byte>();
            foreach (byte[] p in parts) l.AddRange(p);
            return l.ToArray();
        }

        // ---- tag access ------------------------------------------------------------------------

        static List<Tag> Targets(int ant)
        {
            List<Tag> l = new List<Tag>();
            foreach (Tag t in TagFile.Tags)
            {
                if (t.Killed || t.Ant != ant) continue;
                byte[] e = t.Epc;
                bool match = sel == null || selOffset + sel.Length <= e.Length;
                for (int i = 0; sel != null && match && i < sel.Length; i++) match = e[selOffset + i] == sel[i];
                if (match) l.Add(t);
            }
            return l;
        }

        static bool Eq(byte[] a, byte[] b)
        {
            for (int i = 0; i < 4; i++) if (a[i] != b[i]) return false;
            return true;
        }

        /// <summary>Lock codes as the program's list: 0 user, 1 TID, 2 EPC, 3 access pwd, 4 kill pwd, 5 all.</summary>
        static bool IsLocked(Tag t, int bank, int start, int len)
        {
            if (bank == 3) return t.Locked[0];
            if (bank == 2) return t.Locked[1];
            if (bank == 1) return t.Locked[2];
            return (start < 4 && t.Locked[4]) || (start + len > 4 && t.Locked[3]);
        }

        static void Done(Conn c, MessageTran f, int ok, int ant)
        {
            if (ok == 0) { R(c, f, 0x80); return; }
            R(c, f, (byte)ok, (byte)(ok >> 8), (byte)ant);
            R(c, f, 0xFF, 0xFF, (byte)ant);
        }

        static void ReadTag(Conn c, MessageTran f, byte[] d)
        {
            if (d.Length < 8 || d[0] > 3) { R(c, f, 1); return; }
            int bank = d[0], start = d[1] * 2, len = d[2] * 2, ant = d[7];
            byte[] pwd = Tag.Sub(d, 3, 4);
            int ok = 0;
            foreach (Tag t in Targets(ant))
            {
                byte[] m = t.Banks[bank];
                if (start + len > m.Length) continue;
                if (bank == 0 && IsLocked(t, 0, start, len) && !Eq(pwd, t.AccessPwd)) continue;
                R(c, f, Cat(Head(t), new byte[] { (byte)ant }, Tag.Sub(m, start, len)));
                ok++;
            }
            Done(c, f, ok, ant);
        }

        static void WriteTag(Conn c, MessageTran f, byte[] d)
        {
            if (d.Length < 8 || d[0] > 3 || d.Length < 8 + d[2] * 2) { R(c, f, 1); return; }
            int bank = d[0], start = d[1] * 2, len = d[2] * 2, ant = d[7];
            byte[] pwd = Tag.Sub(d, 3, 4);
            int ok = 0;
            foreach (Tag t in Targets(ant))
            {
                byte[] m = t.Banks[bank];
                if (bank == 2 || start + len > m.Length) continue;     // TID is read-only
                if (IsLocked(t, bank, start, len) && !Eq(pwd, t.AccessPwd)) continue;
                Array.Copy(d, 8, m, start, len);
                ok++;
            }
            Done(c, f, ok, ant);
        }

        static void LockTag(Conn c, MessageTran f, byte[] d)
        {
            if (d.Length < 7 || d[0] > 5) { R(c, f, 1); return; }
            int ant = d[2];
            byte[] pwd = Tag.Sub(d, 3, 4);
            int ok = 0;
            foreach (Tag t in Targets(ant))
            {
                if (!Eq(pwd, t.AccessPwd)) continue;
                for (int i = 0; i < 5; i++) if (d[0] == i || d[0] == 5) t.Locked[i] = d[1] != 0;
                ok++;
            }
            if (ok == 0) { R(c, f, 0x80); return; }
            R(c, f, 0);
            R(c, f, (byte)ok, (byte)(ok >> 8), (byte)ant);
        }

        static void KillTag(Conn c, MessageTran f, byte[] d)
        {
            if (d.Length < 5) { R(c, f, 1); return; }
            int ant = d[4];
            int ok = 0;
            foreach (Tag t in Targets(ant))
            {
                if (Eq(t.KillPwd, new byte[4]) || !Eq(d, t.KillPwd)) continue;    // a zero kill password cannot kill
                t.Killed = true;
                ok++;
            }
            if (ok == 0) { R(c, f, 0x80); return; }
            R(c, f, 0);
            R(c, f, (byte)ok, (byte)(ok >> 8), (byte)ant);
        }

        // ---- transfers -------------------------------------------------------------------------

        /// <summary>0xF1 records, 0xF5 16-byte list, 0xF9 4-byte list: SYN -> 7-byte header, ACK -> data, FIN -> [00].</summary>
        static void TransferOut(Conn c, MessageTran f, byte[] d)
        {
            byte cmd = f.Cmd;
            byte flag = d.Length > 0 ? d[0] : (byte)0;
            if ((flag & 0x02) != 0)
            {
                List<byte> all = new List<byte>();
                if (cmd == 0xF1) foreach (byte[] r in records) all.AddRange(r);
                else all.AddRange(cmd == 0xF5 ? vip16 : vip4);
                c.OutData[cmd] = all.ToArray();
                c.OutPos[cmd] = 0;
                int n = all.Count;
                R(c, f, 0x0A, 0, 0, (byte)n, (byte)(n >> 8), (byte)(n >> 16), (byte)(n >> 24));
                return;
            }
            if ((flag & 0x01) != 0 || !c.OutData.ContainsKey(cmd) || c.OutPos[cmd] >= c.OutData[cmd].Length)
            {
                c.OutData.Remove(cmd);
                R(c, f, 0);
                return;
            }
            byte[] data = c.OutData[cmd];
            int pos = c.OutPos[cmd];
            int len = Math.Min(1024, data.Length - pos);      // 32 records, 64 x 16 B or 256 x 4 B
            if (len == 6) len = 5;                            // a 7-byte packet would read as a header
            byte[] p = new byte[len + 1];
            p[0] = (byte)(pos + len >= data.Length ? 0x09 : 0x08);
            Array.Copy(data, pos, p, 1, len);
            c.OutPos[cmd] = pos + len;
            R(c, f, p);
        }

        /// <summary>0xF6 16-byte list, 0xFA 4-byte list: raw blocks, seq 0/1 starts a new list; FF FF at seq 0 deletes it.</summary>
        static void ListIn(Conn c, MessageTran f, byte[] d)
        {
            List<byte> list = f.Cmd == 0xF6 ? vip16 : vip4;
            if (f.Sequence == 0 && d.Length == 2 && d[0] == 0xFF && d[1] == 0xFF)
            {
                list.Clear();
                R(c, f, 0);
                return;
            }
            if (f.Sequence <= 1) list.Clear();
            list.AddRange(d);
            int n = list.Count / (f.Cmd == 0xF6 ? 16 : 4);
            R(c, f, (byte)n, (byte)(n >> 8));
        }

        static void Firmware(Conn c, MessageTran f, byte[] d)
        {
            if (f.Sequence == 0 && d.Length == 5 && d[0] == 0x02)
            {
                c.FwExpected = (long)(uint)(d[1] | d[2] << 8 | d[3] << 16 | d[4] << 24);
                c.FwGot = 0;
                R(c, f, 0x08);
                return;
            }
            if (c.FwExpected < 0 || d.Length < 1) { R(c, f, 0x80); return; }
            // The firmware blocks are only counted against the announced size; nothing is stored
            // or flashed, so a good result here says only that the byte count matched.
            c.FwGot += d.Length - 1;
            if (d[0] == 0x09)
            {
                bool good = c.FwGot == c.FwExpected;
                Program.Log(c.Name, "firmware: received " + c.FwGot + " of " + c.FwExpected + " bytes announced -> " + (good ? "OK" : "FAILED"));
                c.FwExpected = -1;
                R(c, f, good ? (byte)0x08 : (byte)0x80);
                return;
            }
            R(c, f, 0x08);
        }

        // ---- 4G DTU text commands --------------------------------------------------------------

        static void Dtu(Conn c, MessageTran f, string t)
        {
            string ans = null;
            // Signal quality, network status and DTU version come back as fixed texts here, while
            // a real 4G DTU reports its live state; only the IMEI and ICCID follow the stored
            // factory block.
            if (t.Contains("getimei")) ans = "rrpc,getimei," + Field(sys, 72, 16);
            else if (t.Contains("geticcid")) ans = "rrpc,geticcid," + Field(sys, 88, 20);
            else if (t.Contains("getcsq")) ans = "rrpc,getcsq,23";
            else if (t.Contains("netstatus")) ans = "rrpc,netstatus,RDY";
            else if (t.Contains("getver")) ans = "rrpc,getver,DTU-4G V1.0.0";
            else if (t.Contains("readconfig")) ans = "{\"conf\":[\"" + dtuChannel.Replace(",", "\",\"") + "\"],\"reg\":\"1\"}";
            else if (t.StartsWith("config,1,")) dtuChannel = t.Substring(9);
            if (ans == null) R(c, f, 0);
            else c.Send(0x1F, f.ReadId, f.Sequence, Encoding.ASCII.GetBytes(ans + "\r\n"));
        }

        static readonly Dictionary<byte, string> names = new Dictionary<byte, string>
        {
            {0x01,"ReleaseControl"},{0x02,"GetVersion"},{0x03,"GetIdName"},{0x04,"SetIdName"},{0x05,"GetTime"},{0x06,"SetTime"},
            {0x07,"SetGpo1"},{0x08,"SetGpo2"},{0x09,"GetGpi1"},{0x0A,"GetGpi2"},{0x0B,"SetMac/Factory"},{0x0C,"GetMac/Factory"},
            {0x0D,"Reset"},{0x0E,"GetGpi"},{0x1A,"SetUserPar"},{0x1B,"GetUserPar"},{0x1C,"SetNet"},{0x1D,"GetNet"},{0x1E,"DtuText"},
            {0x20,"Heartbeat"},{0x25,"SetWbAnt"},{0x26,"GetWbAnt"},{0x29,"SetEpcDelays"},{0x2A,"Led"},{0x33,"SetAntPar"},{0x34,"GetAntPar"},
            {0x35,"ReadTag"},{0x36,"WriteTag"},{0x37,"LockTag"},{0x38,"KillTag"},{0x39,"Inventory"},{0x3A,"AntInventory"},
            {0x3B,"StopInventory"},{0x3E,"SelectTag"},{0x3F,"CancelSelect"},{0x40,"SetRfReg"},{0x41,"GetRfReg"},{0x42,"SetLinkProfile"},
            {0x43,"GetLinkProfile"},{0x44,"SetAlgorithm"},{0x45,"GetAlgorithm"},{0x4C,"SetTimeSlots"},{0x4D,"GetTimeSlots"},
            {0xF1,"GetRecords"},{0xF4,"Firmware"},{0xF5,"GetVip16"},{0xF6,"SetVip16"},{0xF9,"GetVip4"},{0xFA,"SetVip4"}
        };

        public static string Name(byte cmd)
        {
            string s;
            return names.TryGetValue(cmd, out s) ? s : "Unknown";
        }
    }
}
