namespace DeviceProc
{
    /// <summary>
    /// Flash data kinds for GetDeviceFlashDataToPc; the value is the command byte.
    /// </summary>
    public enum DATA_TYPE : byte
    {
        VIP = 0xF5,
    }

    /// <summary>
    /// Transfer flags: FLAG_ST opens the transfer (SYN), FLAG_EN ends it (ACK|FIN).
    /// </summary>
    public enum FLAGS : byte
    {
        FLAG_ST = 0x02,
        FLAG_EN = 0x09,
    }

    /// <summary>
    /// The nType argument of WriteLog: 0 a normal line, 1 an error line.
    /// </summary>
    public enum enumLogStyle
    {
        Info = 0,
        Error = 1,
    }

    /// <summary>
    /// Codes handed to RefreshReadSetting; each is the case it runs there.
    /// </summary>
    public enum enumControlEvents
    {
        RefreshGetRFModuleRegister = 0x41,
        RefreshLinkProfile = 0x43,
        RefreshGetRfAlgorithm = 0x45,
        CheckState = 0xFA,
        GetVipListPos = 0xFB,
        AnalyzeVipListData = 0xFD,
    }
}

namespace UHFDemo
{
    public class MyCommon
    {
        /// <summary>
        /// WriteLog's nType under its Chinese names.
        /// </summary>
        public enum LogCode
        {
            操作命令_成功 = DeviceProc.enumLogStyle.Info,
            操作命令_出错 = DeviceProc.enumLogStyle.Error,
        }
    }

    /// <summary>
    /// Column indexes of dataGridViewMultiAntInv.
    /// </summary>
    public enum DGVInvDbCoLum
    {
        EPC = 1,
        ReadCount = 4,
        Rssi = 5,
        Ant = 6,
        Desc = 7,
    }
}
