/*
 * Holds settings for two antennas as single bytes plus six reserved bytes, 16 in all; each antenna
 * has enable, air rate, channel and power bytes.
 */
namespace UHFDemo
{
    class DevicesWbAntParameter
    {
        public byte u8Ant01Enabled;                                    //天线1使能标志 
        public byte u8Ant01AirRate;                                    //天线1空中速率  
        public byte u8Ant01ChannelNumber;                              //天线1信道号
        public byte u8Ant01Power;                                      //天线1输出功率
        /// <summary>
        /// The fifth byte differs between the groups: an attenuator choice for antenna 1, a
        /// received-signal value for antenna 2.
        /// </summary>
        public byte u8Ant01Attenuator;                                 //天线1衰减器<0:20db, 1:3db, 2:6db, 1:9db> 
        public byte u8Ant02Enabled;                                    //天线2使能标志
        public byte u8Ant02AirRate;                                    //天线2空中速率 
        public byte u8Ant02ChannelNumber;                              //天线2频率参数 
        public byte u8Ant02Power;                                      //天线2输出功率
        public byte u8Ant02Rssi;                                       //天线2接收信号强度
        public byte[] U10_u8Reserved = new byte[6];                    //保留
    }
}
