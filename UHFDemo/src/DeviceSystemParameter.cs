/*
 * Holds device identity data as fixed-length byte arrays: MAC, name, model and board texts, IMEI,
 * ICCID, network address, production time and a two-byte module address, 134 bytes in all.
 */
namespace UHFDemo
{
    class DeviceSystemParameter
    {
        public byte[] btMacAddr = new byte[6];                      //设备MAC地址
        public byte[] btDeviceName = new byte[24];                     //设备名称
        public byte[] btDeviceModel = new byte[24];                    //设备型号
        public byte[] btMianBoard = new byte[24];                      //设备主板型号
        public byte[] btDeviceIMEI = new byte[16];
        public byte[] btDeviceICCID = new byte[20];
        public byte[] btDeviceNetMac = new byte[12];                   //设备网络地址（WIFI模式）
        public byte[] btDeviceBirthTime = new byte[6];                 //生产时间
        public byte[] btLoraAddr = new byte[2];						   //模块地址
    }
}
