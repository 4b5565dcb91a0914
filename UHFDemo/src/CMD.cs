/*
 * Defines the one-byte command codes of the reader's framed protocol, set and get pairs where both
 * exist, along with the frame header byte and the result and error codes. Every member is a const
 * byte, so its value is copied into each place that uses it at compile time. A change takes effect
 * only in code rebuilt against it.
 */
namespace UHFDemo
{
    #region 命令宏定义
    /// <summary>
    /// Constants only; nothing here holds state, so the class is read through its member names and
    /// never needs an instance.
    /// </summary>
    public class CMD
    {
        /// <summary>
        /// Codes 0x01 to 0x0F cover basic device control: mode, firmware version, name, clock, the
        /// two DO outputs and DI inputs, MAC, reset and beeper. Paired codes differ by one, e.g.
        /// get name 0x03 and set name 0x04.
        /// </summary>
        public const byte CMD_SET_FREED_DEVICE_CONTROL = 0x01;                //设备控制模式
        public const byte CMD_GET_DEVICE_FIRMWARE_VERSION = 0x02;             //固件版本
        public const byte CMD_GET_DEVICE_IDNAME = 0x03;                       //设备ID名称  
        public const byte CMD_SET_DEVICE_IDNAME = 0x04;                       //设备ID名称
        public const byte CMD_GET_DEVICE_CURRENT_TIME = 0x05;                 //当前时间
        public const byte CMD_SET_DEVICE_CURRENT_TIME = 0x06;                 //当前时间
        public const byte CMD_SET_DO1_STATUS = 0x07;                          //DO1开关控制
        public const byte CMD_SET_DO2_STATUS = 0x08;                          //DO2开关控制
        public const byte CMD_GET_DI1_STATUS = 0x09;                          //DI1状态
        public const byte CMD_GET_DI2_STATUS = 0x0A;                          //DI2状态
        public const byte CMD_SET_DEVICE_MAC = 0x0B;                          //MAC地址
        public const byte CMD_GET_DEVICE_MAC = 0x0C;                          //MAC地址	
        public const byte CMD_REST_DEVICE = 0x0D;                             //复位设备
        public const byte CMD_GET_DI_STATUS = 0X0E;                           //自定义DI端口
        public const byte CMD_CTL_BEEP_STATUS = 0x0F;                         //蜂鸣器控制
        /// <summary>
        /// Configuration codes run from 0x1A, and in this block set comes before get (0x1A set,
        /// 0x1B get), the reverse of the name and clock pairs above.
        /// </summary>
        public const byte CMD_SET_USER_CONFIG = 0x1A;                         //设置用户信息
        public const byte CMD_GET_USER_CONFIG = 0x1B;                         //获取用户信息
        public const byte CMD_SET_NETWIFI_CONFIG = 0x1C;                      //设置网络信息
        public const byte CMD_GET_NETWIFI_CONFIG = 0x1D;                      //获取网络信息
        public const byte CMD_SET_4GDTU_PARAMETER = 0x1E;                     //设置4GDTU参数信息
        public const byte CMD_GET_4GDTU_PARAMETER = 0x1F;                     //获取4GDTU参数信息
        public const byte CMD_DEVICE_ALIVE_PACKAGE = 0x20;                    //设备保活包
        public const byte CMD_SET_USER_ONEADDR_PAR = 0x21;                    //设置设备用户配置（按单地址）
        public const byte CMD_GET_USER_ONEADDR_PAR = 0x22;                    //获取设备用户配置（按单地址）
        public const byte CMD_GET_BARCODE = 0x23;                             //获取条码
        public const byte CMD_SET_RF_WBANT_PAR = 0x25;                        //设置射频配置(WFBG2)
        public const byte CMD_GET_RF_WBANT_PAR = 0x26;                        //获取射频配置(WFBG2)
        public const byte CMD_SET_LEDC_PAR = 0x27;                            //设置LED行输出信息
        public const byte CMD_GET_LEDC_PAR = 0x28;                            //获取LED行输出信息
        public const byte CMD_SET_EPC_PARAMETER = 0x29;                       //设置电子单据特殊时序参数
        public const byte CMD_SET_SELF_CHECK_TAG_PAR = 0x2A;                  //设置自检标签参数
        public const byte CMD_GET_SELF_CHECK_TAG_PAR = 0x2B;                  //获取自检标签参数
        public const byte CMD_GET_SELF_CHECK_TAG_DATA = 0x2C;                 //获取自检标签数据
        /// <summary>
        /// RF and tag-operation codes occupy 0x30 to 0x45; 0x3C and 0x3D are not assigned in this
        /// table.
        /// </summary>
        public const byte CMD_GET_RF_ERROR_CODES = 0x30;                      //获取射频错误码
        public const byte CMD_SET_RFANT_ONEADDR_PAR = 0x31;                   //设置设备射频天线配置（按单地址）
        public const byte CMD_GET_RFANT_ONEADDR_PAR = 0x32;                   //获取设备射频天线配置（按单地址）
        public const byte CMD_SET_RFANT_CONFIG = 0x33;                        //设置设备射频天线配置
        public const byte CMD_GET_RFANT_CONFIG = 0x34;                        //获取设备射频天线配置
        public const byte CMD_READ_TAGDATA = 0x35;                            //读标签数据
        public const byte CMD_WRITE_TAGDATA = 0x36;                           //写标签数据                                       
        public const byte CMD_LOCK_TAGDATA = 0x37;                            //锁标签数据
        public const byte CMD_KILL_TAGDATA = 0x38;                            //销毁标签数据
        public const byte CMD_INVENTORY_ONCE = 0x39;                          //单次盘存
        public const byte CMD_SPECIFIC_PARA_INVENTORY = 0x3A;                 //定制化盘存
        public const byte CMD_STOP_INVENTORY = 0x3B;                          //停止盘存
        public const byte CMD_SELECT_MATCH_TAG = 0x3E;                        //Select匹配标签
        public const byte CMD_CANCEL_MATCH_TAG = 0x3F;                        //取消Select匹配标签
        public const byte CMD_SET_RF_REGISTER = 0x40;                         //设置射频模块寄存器
        public const byte CMD_GET_RF_REGISTER = 0x41;                         //读取射频模块寄存器
        public const byte CMD_SET_LINK_PROFILE = 0x42;                        //设置射频链路轮廓
        public const byte CMD_GET_LINK_PROFILE = 0x43;                        //读取射频链路轮廓
        public const byte CMD_SET_RF_ALGORITHM = 0x44;                        //设置射频算法
        public const byte CMD_GET_RF_ALGORITHM = 0x45;                        //获取射频算法
        /// <summary>
        /// File and list transfers use the 0xF1 to 0xFB block, where 0xF7 and 0xF8 are not
        /// assigned; each VIP list format (32, 16 and 4 bytes) has its own get/set pair.
        /// </summary>
        public const byte CMD_GET_DEVICE_RECORDS = 0xF1;                      //读取设备数据文件
        public const byte CMD_GET_VIPLIST_32BYTE_FORMAT = 0xF2;               // 获取VIP名单列表 （32字节格式）   
        public const byte CMD_SET_VIPLIST_32BYTE_FORMAT = 0xF3;               // 设置VIP名单列表 （32字节格式）   
        public const byte CMD_DOWNLOAD_FIRMWARE = 0xF4;                       // 下载固件程序
        public const byte CMD_GET_VIPLIST_16BYTE_FORMAT = 0xF5;               // 获取VIP名单列表 （16字节格式）   
        public const byte CMD_SET_VIPLIST_16BYTE_FORMAT = 0xF6;               // 设置VIP名单列表 （16字节格式）  
        public const byte CMD_GET_VIPLIST_4BYTE_FORMAT = 0xF9;                // 获取VIP名单列表 （4字节格式）
        public const byte CMD_SET_VIPLIST_4BYTE_FORMAT = 0xFA;                // 设置VIP名单列表 （4字节格式）
        public const byte CMD_DELETE_ALL_VIPLIST = 0xFB;                      // 删除全部VIP名单

        /// <summary>
        /// These two are declared last but their values, 0x4C and 0x4D, fall between the 0x45 block
        /// and the 0xF1 block.
        /// </summary>
        public const byte CMD_SET_AUTO_READ_TIME_SLOT = 0x4C;                 // 设置每次自动读取标签的时间间隔
        public const byte CMD_GET_AUTO_READ_TIME_SLOT = 0x4D;                 // 获取每次自动读取标签的时间间隔

        /// <summary>
        /// 0x1B equals CMD_GET_USER_CONFIG, so code comparing a bare byte against this value cannot
        /// tell the two apart by value alone.
        /// </summary>
        public const byte HR_CMD_HEADER = 0x1B;                               // 通信帧数据的帧头标示
        /// <summary>
        /// ERR_COMMAND shares 0x01 with CMD_SET_FREED_DEVICE_CONTROL and ERR_BCC shares 0x02 with
        /// CMD_GET_DEVICE_FIRMWARE_VERSION, so the same byte means different things depending on
        /// which field it is read from.
        /// </summary>
        public const byte ERR_COMMAND = 0x01;
        public const byte ERR_BCC = 0x02;
        /// <summary>
        /// RET_FAILURE sets only the top bit (0x80), so testing that bit separates it from
        /// RET_SUCCESS 0x00; GetDeviceRecords and the VIP list classes repeat both values.
        /// </summary>
        public const byte RET_SUCCESS = 0x00;
        public const byte RET_FAILURE = 0x80;

    }

    #endregion
}
