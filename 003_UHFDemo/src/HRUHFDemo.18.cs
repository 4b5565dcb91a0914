using System.Windows.Forms;
using CustomControl;

namespace UHFDemo
{
    public partial class HRUHFDemo : Form
    {
        /// <summary>
        /// These delegates type the callbacks that worker and socket threads pass to
        /// Control.Invoke, since Windows Forms controls may only be touched from the thread that
        /// created them.
        /// </summary>
        private delegate void ListInvEpcCrossThreadOperateControl();
        private delegate void ListReadEpcCrossThreadOperateControl();
        private delegate void Listdgv4ByteVipCrossThreadOperateControl();
        private delegate void ListdgvTidSnCrossThreadOperateControl();
        /// <summary>
        /// Receives the remote endpoint and device MAC so the UI thread can refresh that device's
        /// alive state.
        /// </summary>
        private delegate void RefreshDeviceAlivePackage(string SocketIpPort, string sDeviceMac);
        private delegate void RefreshInventoryRealUnsafe(byte btCmd);
        private delegate void RefreshMyControl();
        private delegate void RefreshReadSettingUnsafe(byte btCmd);
        private delegate void RunInventroy_Once_Unsafe();
        private delegate void WriteLogUnSafe(LogRichTextBox logRichTxt, string strLog, int nType);
        private delegate void chekMaskEpcCrossThreadOperateControl();
    }
}
