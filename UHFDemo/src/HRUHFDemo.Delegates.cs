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
        private delegate void RunInventory_Once_Unsafe();
        private delegate void WriteLogUnSafe(LogRichTextBox logRichTxt, string strLog, int nType);
        private delegate void checkMaskEpcCrossThreadOperateControl();

        /// <summary>
        /// One tag read from the receive thread; AddRow adds it to dataGridViewRW on the UI
        /// thread, with the data last read (strReadData, strReadAscii).
        /// </summary>
        private class TagDataOperate
        {
            public HRUHFDemo form;
            public string strPC;
            public string strEPC;
            public string strRSSI;
            public string strAntId;

            public void AddRow()
            {
                form.dataGridViewRW.Rows.Add(form.dataGridViewRW.RowCount + 1, strPC, strEPC, form.strReadData, form.strReadAscii, strRSSI, strAntId);
            }
        }

        /// <summary>
        /// Count of the cards listed in dgvDeviceWG55VipList.
        /// </summary>
        private class Wg55RowCounter
        {
            public int nDgvCount;
        }

        /// <summary>
        /// One 4-byte card read back from the reader; AddRow adds it to dgvDeviceWG55VipList.
        /// </summary>
        private class Wg55VipRow
        {
            public Wg55RowCounter counter;
            public HRUHFDemo form;
            public string StrMyVIPSn;
            public string StrMyVIPWG55;

            public void AddRow()
            {
                counter.nDgvCount++;
                form.dgvDeviceWG55VipList.Rows.Add(counter.nDgvCount, StrMyVIPSn, StrMyVIPWG55);
            }
        }
    }
}
