/*
 * Two same-shaped state holders for chunked transfers, one for the VIP list and one for a font
 * file. Each keeps a sequence number, sizes, read and write positions and a flag byte.
 */
namespace UHFDemo
{
    class GetDeviceVipList
    {
        public const byte RET_SUCCESS = 0x00;
        public const byte RET_FAILURE = 0x80;
        public byte uSequence = 0;
        public int VipFileSize = 0;
        public int uSize = 0;
        public int uPos = 0;
        public int fPos = 0;
        public int dwWrite = 0;
        public byte retFlag = 0;
        public byte flag = 0;

        /// <summary>
        /// Each flag is a separate bit, so they combine by OR (ACK with SYN gives 0x0A), and an AND
        /// against one flag picks it back out.
        /// </summary>
        public byte FLAG_ACK = 0x08;
        public byte FLAG_RST = 0x04;
        public byte FLAG_SYN = 0x02;
        public byte FLAG_FIN = 0x01;
    }

    class GetDeviceFont
    {
        public const byte RET_SUCCESS = 0x00;
        public const byte RET_FAILURE = 0x80;
        public byte uSequence = 0;
        public int FontFileSize = 0;
        public int uSize = 0;
        public int uPos = 0;
        public int fPos = 0;
        public int dwWrite = 0;
        public byte retFlag = 0;
        public byte flag = 0;

        public byte FLAG_ACK = 0x08;
        public byte FLAG_RST = 0x04;
        public byte FLAG_SYN = 0x02;
        public byte FLAG_FIN = 0x01;
    }
}
