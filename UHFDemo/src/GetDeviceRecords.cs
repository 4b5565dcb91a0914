/*
 * Carries the state of one device file download: sequence number, file and chunk sizes, read and
 * write positions, and a result flag. A flag byte is built from the single-bit ACK, RST, SYN and
 * FIN values. It also holds a limit of three retries and a 0x40 bit for the file header.
 */
namespace UHFDemo
{
    class GetDeviceRecords
    {
        public const byte RET_NODATA = 0x03;                              //注意这里
        public const byte RET_SUCCESS = 0x00;
        public const byte RET_FAILURE = 0x80;
        public byte uSequence = 0;
        public int fileSize = 0;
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
        public byte TRY_COUNT = 3;             // 设置获取文件，重试为三次
        public byte FILE_HEADER_RECEIVED = 0x40;
    }
}
