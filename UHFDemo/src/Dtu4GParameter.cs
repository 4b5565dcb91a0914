/*
 * Holds 4G DTU settings as fixed-length byte arrays (serial number, protocol type, server address
 * and port, phone number, reserved), 96 bytes in all.
 */
namespace UHFDemo
{
    class Dtu4GParameter
    {
        public byte[] SerialNum = new byte[16];                        //SerialNum长度16个Byte
        public byte[] ProtocolType = new byte[4];                      //四个字节短地址，对应Modul_Addr，从0x00到0xFF
        public byte[] ServerAddr = new byte[48];                       //ServerAddress长度48个byte
        public byte[] ServerPort = new byte[8];                        //ServerPort长度8个byte
        public byte[] TelNum = new byte[16];                           //TelNum长度16字节
        public byte[] u8Reserved = new byte[4];                        //保留
    }
}
