// Stand-in for the UHF reader device: raw Modbus FC03/FC06/FC16 on a table of 65536 holding registers.
namespace ReaderStub
{
    static class Modbus
    {
        public static ushort[] Regs = new ushort[65536];

        /// <summary>pdu = function code and its data (no unit id, no CRC); returns the reply pdu.</summary>
        public static byte[] Handle(byte[] p)
        {
            byte fc = p[0];
            if (p.Length < 5) return new byte[] { (byte)(fc | 0x80), 3 };
            int start = p[1] << 8 | p[2];
            int val = p[3] << 8 | p[4];
            if (fc == 3)
            {
                if (val < 1 || val > 125) return new byte[] { 0x83, 3 };
                if (start + val > 65536) return new byte[] { 0x83, 2 };
                byte[] r = new byte[2 + val * 2];
                r[0] = 3;
                r[1] = (byte)(val * 2);
                for (int i = 0; i < val; i++)
                {
                    r[2 + i * 2] = (byte)(Regs[start + i] >> 8);
                    r[3 + i * 2] = (byte)Regs[start + i];
                }
                return r;
            }
            if (fc == 6)
            {
                Regs[start] = (ushort)val;
                return new byte[] { 6, p[1], p[2], p[3], p[4] };
            }
            // FC16: the byte count must be twice the quantity, as the Modbus spec asks.
            int bc = p.Length > 5 ? p[5] : 0;
            if (bc < 2 || bc != val * 2 || p.Length < 6 + bc) return new byte[] { 0x90, 3 };
            if (start + bc / 2 > 65536) return new byte[] { 0x90, 2 };
            for (int i = 0; i < bc / 2; i++) Regs[start + i] = (ushort)(p[6 + i * 2] << 8 | p[7 + i * 2]);
            return new byte[] { 16, p[1], p[2], p[3], p[4] };
        }

        public static int Crc(byte[] b, int len)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= b[i];
                for (int j = 0; j < 8; j++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return crc;
        }
    }
}
