/*
 * Holds one network configuration as fixed-size byte buffers: link and network mode, IPv4 address,
 * mask and gateway, Wi-Fi name, encryption and password, server address and port, 128 bytes in
 * all.
 */
namespace UHFDemo
{
    class DeviceNetWorkParameter
    {
        public byte u8NetLinkMode;                                  //网络连接方式
        public byte u8NetWorkMode;                                  //网络模式 
        /// <summary>
        /// Four bytes, one per IPv4 octet; like every array here it is allocated at construction,
        /// so it is never null unless replaced.
        /// </summary>
        public byte[] LocalIP = new byte[4];                           //设备IP地址 
        public byte[] NetMask = new byte[4];                           //设备子网掩码 
        public byte[] GateWay = new byte[4];                           //设备网关 
        public byte[] wifista_ssid = new byte[24];                     //wifi名称 
        public byte[] wifista_encryption = new byte[24];               //wifi加密方式 
        public byte[] wifista_password = new byte[24];                 //wifi密码 
        public byte[] ClientIP = new byte[36];                         // 服务器IP地址或域名
        public byte[] TcpIpPort = new byte[5];                         //服务器IP 端口号
        public byte[] u8Reserved = new byte[1];                     //保留
    }
}
