// Stand-in for the UHF reader device: the tags in its field and its GPI levels, read from a text file.
using System;
using System.Collections.Generic;
using System.IO;

namespace ReaderStub
{
    /// <summary>One tag in the field. Banks: 0 reserved (kill pwd, access pwd), 1 EPC (CRC, PC, EPC), 2 TID, 3 user.</summary>
    class Tag
    {
        public byte[][] Banks = new byte[4][];
        public byte Rssi;
        public int Ant;                 // 0-based antenna
        public bool Killed;
        public bool[] Locked = new bool[8];

        public byte[] Pc { get { return new byte[] { Banks[1][2], Banks[1][3] }; } }

        /// <summary>The EPC as the PC word's length bits (15..11, in words) say, cut to what the bank holds.</summary>
        public byte[] Epc
        {
            get
            {
                int n = Math.Min((Banks[1][2] >> 3) * 2, Banks[1].Length - 4);
                byte[] e = new byte[n];
                Array.Copy(Banks[1], 4, e, 0, n);
                return e;
            }
        }

        public byte[] KillPwd { get { return Sub(Banks[0], 0, 4); } }
        public byte[] AccessPwd { get { return Sub(Banks[0], 4, 4); } }

        public static byte[] Sub(byte[] a, int start, int len)
        {
            byte[] r = new byte[len];
            Array.Copy(a, start, r, 0, len);
            return r;
        }
    }

    static class TagFile
    {
        public static List<Tag> Tags = new List<Tag>();
        public static byte[] Gpi = new byte[4];

        /// <summary>
        /// Line: EPC PC RSSI ANT RESERVED TID USER (hex, ANT 1-based decimal), or: GPI l1 l2 [l3 l4].
        /// The EPC bank is built as CRC word 0000, the PC, the EPC, and room up to 16 EPC words.
        /// </summary>
        public static void Load(string path)
        {
            int lineNo = 0;
            foreach (string raw in File.ReadAllLines(path))
            {
                lineNo++;
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] f = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f[0].ToUpper() == "GPI")
                {
                    for (int i = 1; i < f.Length && i <= 4; i++) Gpi[i - 1] = (byte)(f[i] == "0" ? 0 : 1);
                    continue;
                }
                if (f.Length < 7) throw new Exception(path + ":" + lineNo + ": need 7 fields: EPC PC RSSI ANT RESERVED TID USER");
                byte[] epc = Hex(f[0]);
                byte[] pc = Hex(f[1]);
                Tag t = new Tag();
                t.Rssi = Hex(f[2])[0];
                t.Ant = int.Parse(f[3]) - 1;
                t.Banks[0] = new byte[8];
                byte[] res = Hex(f[4]);
                Array.Copy(res, t.Banks[0], Math.Min(8, res.Length));
                t.Banks[1] = new byte[4 + Math.Max(32, epc.Length)];
                t.Banks[1][2] = pc[0];
                t.Banks[1][3] = pc[1];
                epc.CopyTo(t.Banks[1], 4);
                t.Banks[2] = Hex(f[5]);
                t.Banks[3] = Hex(f[6]);
                Tags.Add(t);
            }
        }

        public static byte[] Hex(string s)
        {
            s = s.Replace(" ", "").Replace("-", "");
            if (s == "") return new byte[0];
            byte[] b = new byte[s.Length / 2];
            for (int i = 0; i < b.Length; i++) b[i] = Convert.ToByte(s.Substring(i * 2, 2), 16);
            return b;
        }

        public static string ToHex(byte[] b, int start, int len)
        {
            return BitConverter.ToString(b, start, len).Replace("-", " ");
        }
    }
}
