/*
 * Holds two kinds of device parameters in plain fields with set starting values. One class holds
 * live readings such as address, version, clock, MAC and DI/DO states. The other is a 64-byte user
 * configuration block whose fields are numbered U00 to U57 by prefix, with its defaults set one by
 * one in the constructor. Neither class validates or converts a value; times are stored as counts
 * of the unit named in each field's comment.
 */
using PridaBex;
using System;
using System.Linq;

namespace UHFDemo
{
    /// <summary>
    /// Every field gets a fixed starting value in the constructor, so the strings are empty rather
    /// than null and both arrays exist.
    /// </summary>
    class DevicesActivityParameter
    {
        public byte btReaderAddr;                                              //模块地址		0xff：模块地址为临时地址（出厂默认值）  0x00-0xfe：模块地址为固定模块地址，范围（0-254）
        public string strDeviceVersion;                                        //设备版本                                   
        public string strDeviceIDName;                                         //设备ID名称
        public byte[] btAryDeviceTime;                                         //设备时间
        public byte[] btAryDeviceMAC;                                          //设备MAC地址
        public byte btDO1Status;                                               //DO1通道状态
        public byte btDO2Status;                                               //DO2通道状态
        public byte btDI1Status;                                               //DI1状态
        public byte btDI2Status;                                               //DI2状态
        public byte btDIStatus;                                                //Out Port=4（自定义DI端口）   <0: no trigger; 1: trigger start; 2: trigger stop>

        public byte btUserAreaOneAddress;                                      // 设备用户配置，地址。
        public byte btUserAreaOneData;                                         // 设备用户配置，内容。
        public byte btRfAntAreaOneAddress;                                     // 射频配置天线参数，地址。
        public byte btRfAntAreaOneData;                                        // 射频配置天线参数，内容。

        public DevicesActivityParameter()
        {
            // 0xff is the value the field's own comment gives for the temporary address, so a new
            // object reports that until a real address is stored.
            btReaderAddr = 0xff;
            strDeviceVersion = "";
            strDeviceIDName = "";

            // Seven time bytes, one more than the six-byte production time in
            // DeviceSystemParameter; the MAC takes six bytes.
            btAryDeviceTime = new byte[7];
            btAryDeviceMAC = new byte[6];
            btDO1Status = 0x00;
            btDO2Status = 0x00;
            btDI1Status = 0x00;
            btDI2Status = 0x00;
            btDIStatus = 0x00;

            btUserAreaOneAddress = 0x00;
            btUserAreaOneData = 0x00;

            btRfAntAreaOneAddress = 0x00;
            btRfAntAreaOneData = 0x00;
        }
    };

    /// <summary>
    /// User configuration block: 36 single bytes U00 to U35, the four-byte password at U36 to U39,
    /// 17 single bytes U40 to U56 and seven reserved bytes, 64 in all.
    /// </summary>
    class DevicesUserParameter
    {
        //User配置.
        public byte U00_ValidDO1Time;                                   //有效卡ON时间 (*50ms)
        /// <summary>
        /// ON times count 50 ms steps: 20 gives 1 s and 255 gives 12.75 s.
        /// </summary>
        public byte U01_ValidDO2Time;                                   //有效卡ON时间 (*50ms)
        public byte U02_InvalidDO1Time;                                 //无效卡ON时间 (*50ms)
        public byte U03_InvalidDO2Time;                                 //无效卡ON时间 (*50ms)
        public byte U04_RecordInterval0;                                //记录间隔
        public byte U05_RecordInterval1;                                //记录间隔
        public byte U06_u8ReadTagInterval;                              //盘存间隔
        /// <summary>
        /// Bit flags combine: 0x81 sets bits 0 and 7, EPC plus RSSI as listed, and 0x03 adds the
        /// antenna number to the EPC.
        /// </summary>
        public byte U07_u8TagDataType;                                  //标签数据格式定义 <bit0: EPC; bit1: 读写器天线编号; bit2: CRC; bit3: Protocol PC; bit4: 读写器天线标签读取统计, 忽略重复的EPC; bit5: 客户命令区数据; bit6: 保留bit7: RSSI>
        /// <summary>
        /// Mode codes run 0 to 5 as listed; the constructor's 0 selects the first listed mode.
        /// </summary>
        public byte U08_u8DeviceWorkMode;                               //设备工作模式 ，0:Serial port Answer Mode, 1:Serial port Active Mode, 2:Gate in-Out Control Mode, 3:Wigengang Mode, 4:Custom Mode , 5: DI/DO Mode
        public byte U09_u8SaveDataFlag;                                 //保存有效记录数据标志
        public byte U10_u8DataOutPort;                                  //数据输出接口<0:RS232,1:RS485,2: WIFI Server,3: WIFI Client,4:上位机Usb HID,5:上位机Usb Virtual COM,6:4G DTU,7:RS485+韦根>
        public byte U11_u8BeepEn;                                       //蜂鸣器功能控制 <0:Disable;1:Enable>
        /// <summary>
        /// Bit flags like U07: 0x30 sets bits 4 and 5, enabling both stop words.
        /// </summary>
        public byte U12_u8TagDataCtlEn;                                 //标签数据控制 <bit0: AntiCloning; bit1: TamperAlarm; bit2: PC_CheckEn; CRC_CheckEn; bit4: StopWord1En; bit5: StopWord2En; bit6: FixedTagItemNumber; bit7: TagTimerStoppingEn >
        public byte U13_u8TagCtlStWord1;                                //标签数据停止字段1
        public byte U14_u8TagCtlWordData1;                              //标签数据停止字段1数据
        public byte U15_u8TagCtlStWord2;                                //标签数据停止字段2
        public byte U16_u8TagCtlWordData2;                              //标签数据停止字段2数据
        public byte U17_u8TagCtlNo;                                     //标签数量（停止字段1+停止字段2+ 固定标签项）
        /// <summary>
        /// 20 ms steps: 50 gives 1 s.
        /// </summary>
        public byte U18_u8TagCtlWorkTimer;                              //计时停止有效判断时间(*20ms)
        public byte U19_u8WgType;                                       //Wigengang type. <0: W26 1: W34 2: W36 3: W66>
        public byte U20_u8WgByteStartPos;                               //Byte 起始位置 <只取值0-9>
        public byte U21_u8WgBitStartPos;                                //Bit 起始位置 <只取值0-9>
        /// <summary>
        /// Counts 50 µs steps, so the default 0x0F = 15 gives 750 µs.
        /// </summary>
        public byte U22_u8WgPulseCycle;                                 //Wigengang脉冲间隔. (*50us)
        public byte U23_u8DataPacketFormat;                             //数据包格式<0:DATA only,1:<STX><ADDR><DATA><ETX>,2:<LEN><ADDR><RFU><CMD><DATA><XOR>
        /// <summary>
        /// The default 0 selects the first listed rate, 115200.
        /// </summary>
        public byte U24_u8RS485BaudRate;                                //RS485通讯波特率选择<0: 115200 1: 460800 2: 921600>
        public byte U25_u8UsbDataAddress;                               //USB模拟RS232通讯中，用于区分不同读写器的编号
        public byte U26_u8UsbDataLength;                                //输出字符串的最大长度
        public byte U27_u8UsbDataFormat;                                //USB模拟RS232通讯输出数据包格式<0:DATA only,1:<STX><ADDR><DATA><ETX>,2:<LEN><ADDR><RFU><CMD><DATA><XOR>
        public byte U28_u8DeviceWT1;                                    //自定义：将设备按测试模式启动，测试WT1的值是否合适。<bit0:1表示低电平，0表示高电平. bit1保留>
        public byte U29_u8DeviceWT2;                                    //自定义：将设备按测试模式启动，测试WT2的值是否合适。<bit0:1表示低电平，0表示高电平. bit1保留>
        /// <summary>
        /// Bits 0 and 1 combine: 0x03 puts the time before the EPC and adds the YYYYMMDD-hhmmss.fff
        /// text.
        /// </summary>
        public byte U30_u8DataFormatTimeEn;                             //时间格式选择.<bit0: 1表示将时间数据添加在EPC之前，0表示将数据添加在EPC之后. bit1: 标签数据添加物理时间标志（1：添加YYYYMMDD-hhmmss.fff ASC码.  0: 不添加）. bit2: 保留.>
        public byte U31_u8TriggerWorkDelay;                             //触发停止工作修正时间(*20ms)，wait U10 (DATAOUT_INV_DATA: from range 'C') to flag catching
        public byte U32_u8DeviceAddr;                                   //模块地址，与CMD_READER_ADDR功能一致
        public byte U33_u8DeviceGroupNo;                                //设备地址分组号<0～255>
        public byte U34_u8AlivePackage;                                 //设备保活包
        public byte U35_u8DisabledAntPackage;                           //禁止加载天线询查指令,检测到GPIO引脚高电平时不加载天线询查指令
        public byte U40_u8ModbusAutoOutEn;                              //自动输出Modbus设备寄存器.<0:主动查询; 1:自动输出;>
        public byte U41_ModbusAutoOutWordStartAddr;                     //自动读取时，输出的起始地址.
        public byte U42_ModbusAutoOutWordLen;                           //自动读取时，输出的长度.
        public byte U43_ModbusRwSuccessCountUpEn;                       //ModbusRW成功计数加1.
        public byte U44_ModbusRClearDataEn;                             //清除上次读取数据
        public byte U45_u8DINStatusDataEn;                              //数据中添加DI_Statu数据
        public byte U46_u8CustomOutTagDataHead01En;                     //使能自定义数据头01.
        public byte U47_u8CustomOutTagDataHead01Data;                   //自定义数据头01内容
        public byte U48_u8CustomOutTagDataHead02En;                     //使能自定义数据头02.
        public byte U49_u8CustomOutTagDataHead02Data;                   //自定义数据头02内容
        public byte U50_u8CustomOutTagDataStartAddr;                    //输出自定义数据起始地址
        public byte U51_u8CustomOutTagDataLen;                          //输出自定义数据长度
        public byte U52_u8CustomOutTagDataEnd01En;                      //使能自定义数据尾.
        public byte U53_u8CustomOutTagDataEnd01Data;                    //自定义数据尾01内容
        public byte U54_u8CustomOutTagDataEnd02En;                      //使能自定义数据尾02.
        public byte U55_u8CustomOutTagDataEnd02Data;                    //自定义数据尾02内容
        public byte U56_u8CustomOutTagDataInterval;                     //自定义输出数据间隔时间
        /// <summary>
        /// Named U36 but declared after U56; its four bytes fill prefixes U36 to U39, the gap
        /// between U35 and U40.
        /// </summary>
        public byte[] U36_4ByteAccesspwd = new byte[4];                 //4 Byte Access Password.产品EPC区域必须以此4字节开头
        /// <summary>
        /// Seven bytes for prefixes U57 to U63, completing the 64.
        /// </summary>
        public byte[] U57_u8Reserved = new byte[7];                     //保留

        /// <summary>
        /// Sets each single-byte field; the two arrays are not touched here and keep the zeros from
        /// their initialisers.
        /// </summary>
        public DevicesUserParameter()
        {
            U00_ValidDO1Time = 0x00;
            U01_ValidDO2Time = 0x00;
            U02_InvalidDO1Time = 0x00;
            U03_InvalidDO2Time = 0x00;
            U04_RecordInterval0 = 0x00;
            U05_RecordInterval1 = 0x00;
            U06_u8ReadTagInterval = 0x00;
            U07_u8TagDataType = 0x00;
            U08_u8DeviceWorkMode = 0x00;
            U09_u8SaveDataFlag = 0x00;
            U10_u8DataOutPort = 0x00;

            U11_u8BeepEn = 0x00;
            U12_u8TagDataCtlEn = 0x00;
            U13_u8TagCtlStWord1 = 0x00;
            U14_u8TagCtlWordData1 = 0x00;
            U15_u8TagCtlStWord2 = 0x00;
            U16_u8TagCtlWordData2 = 0x00;
            U17_u8TagCtlNo = 0x00;
            U18_u8TagCtlWorkTimer = 0x00;
            // The default type 1 selects W34 in the list in U19's comment.
            U19_u8WgType = 0x01;
            U20_u8WgByteStartPos = 0x08;
            U21_u8WgBitStartPos = 0x0A;
            U22_u8WgPulseCycle = 0x0F;
            U23_u8DataPacketFormat = 0x00;
            U24_u8RS485BaudRate = 0x00;

            // USB defaults: reader number 1 and a maximum output length of 12 characters (0x0C).
            U25_u8UsbDataAddress = 0x01;
            U26_u8UsbDataLength = 0x0C;
            U27_u8UsbDataFormat = 0x00;
            U28_u8DeviceWT1 = 0x00;
            U29_u8DeviceWT2 = 0x00;
            U30_u8DataFormatTimeEn = 0x00;
            // 8 steps of 20 ms gives 160 ms.
            U31_u8TriggerWorkDelay = 0x08;
            U32_u8DeviceAddr = 0x00;
            // Group 1 and alive package 3 are the other nonzero defaults in this stretch.
            U33_u8DeviceGroupNo = 0x01;
            U34_u8AlivePackage = 0x03;
            U35_u8DisabledAntPackage = 0x00;


            // Modbus defaults: active query (0), start address 0 and length 7. The custom head,
            // tail and interval fields all start at 0.
            U40_u8ModbusAutoOutEn = 0x00;
            U41_ModbusAutoOutWordStartAddr = 0x00;
            U42_ModbusAutoOutWordLen = 0x07;
            U43_ModbusRwSuccessCountUpEn = 0x00;
            U44_ModbusRClearDataEn = 0x00;
            U45_u8DINStatusDataEn = 0x00;
            U46_u8CustomOutTagDataHead01En = 0x00;
            U47_u8CustomOutTagDataHead01Data = 0x00;
            U48_u8CustomOutTagDataHead02En = 0x00;
            U49_u8CustomOutTagDataHead02Data = 0x00;
            U50_u8CustomOutTagDataStartAddr = 0x00;
            U51_u8CustomOutTagDataLen = 0x00;
            U52_u8CustomOutTagDataEnd01En = 0x00;
            U53_u8CustomOutTagDataEnd01Data = 0x00;
            U54_u8CustomOutTagDataEnd02En = 0x00;
            U55_u8CustomOutTagDataEnd02Data = 0x00;
            U56_u8CustomOutTagDataInterval = 0x00;
        }
    }
}
