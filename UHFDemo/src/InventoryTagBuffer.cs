/*
 * Keeps running values for one inventory session: tag count, current antenna, start and end times,
 * and RSSI bounds. The constructor and ClearInventoryResult set the same starting values.
 */
using System;

namespace UHFDemo
{
    class InventoryTagBuffer
    {
        public int nTagCount;
        public int nCurrentAnt;
        public DateTime dtStartInventory;
        public DateTime dtEndInventory;
        public int nMaxRSSI;
        public int nMinRSSI;
        public int nIndexAntForTable;

        public InventoryTagBuffer()
        {
            nTagCount = 0;
            dtStartInventory = DateTime.Now;
            dtEndInventory = DateTime.Now;
            // The maximum starts at the low end and the minimum at the high end of −100..0.
            nMaxRSSI = -100;
            nMinRSSI = 0;
        }

        /// <summary>
        /// 清理盘存结果
        /// </summary>
        public void ClearInventoryResult()
        {
            // Also resets nIndexAntForTable, which the constructor leaves at its default 0;
            // nCurrentAnt is left unchanged by both.
            nTagCount = 0;
            nIndexAntForTable = 0;
            dtStartInventory = DateTime.Now;
            dtEndInventory = DateTime.Now;
            nMaxRSSI = -100;
            nMinRSSI = 0;
        }
    }
}
