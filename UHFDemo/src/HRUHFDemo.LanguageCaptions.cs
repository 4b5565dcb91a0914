/*
 * Relabels the main form's controls for one of three UI languages, chosen by an integer index, by
 * assigning fixed strings to menu items, tab pages, group boxes, labels, buttons, check boxes,
 * radio buttons, grid column headers and one text box. Combo boxes are emptied and refilled in the
 * same order in every language, and all but the device type box go back to their first item, so
 * list positions carry the meaning whatever the language. Grid headers are addressed by column
 * position and no rows are touched, so data already shown stays in place. Only Text, Items,
 * SelectedIndex and header values are written; no font, size or layout property changes. Because
 * it writes to WinForms controls, it has to run on the thread that owns the form.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace UHFDemo
{
    public partial class HRUHFDemo : Form
    {
        /// <summary>
        /// Relabels every visible control for one UI language: 0 is Simplified Chinese, 1 is
        /// Traditional Chinese, 2 is English. Any other value matches no branch and leaves every
        /// caption as it was. The three branches must be kept in step: a control captioned in one
        /// branch and not in another keeps whatever text the previous language left on it.
        /// </summary>
        private void GetFormFont(int languageIdx)
        {
            // The branches test the index for exact equality and share no table or helper, so each
            // one is a full caption list of its own. Inside a branch the order of assignments has
            // no effect, since each line targets one control by name, except where the same
            // control is written twice; there the last write is the one shown.
            if (languageIdx == 0)//简体中文
            {
                //初始化
                cbDeviceType.Items.Clear();
                // Items are added in DevType order. Position in the list is the device type value,
                // so new entries can only be appended at the end.
                cbDeviceType.Items.Add("无源RFID设备");//DevType=0
                cbDeviceType.Items.Add("有源RFID设备");//DevType=1
                // This is the only combo box here whose selection comes from state rather than
                // being reset to 0, so switching language keeps the chosen device type. It relies
                // on the item order matching DevType 0 and 1, and m_MyDeviceType must be 0 or 1,
                // because any other index makes the SelectedIndex setter throw.
                cbDeviceType.SelectedIndex = m_MyDeviceType;
                
                // Clearing and refilling resets the selection to item 0. Any output port chosen
                // before the language switch is lost, so the language must be applied before
                // device settings are loaded into this box, not after.
                cbDataOutPort.Items.Clear();
                // The leading digit in each text matches the item's index, 0 through 7. Keep that
                // order in all three languages, since the selected index is presumably the value
                // sent to the device.
                cbDataOutPort.Items.Add("0-数据从USB/RS232接口输出");
                // Items.Add gives each entry the index equal to the item count before the call.
                // After Clear the first Add lands at 0 and this one at 1, and the eighth lands at
                // 7. That is why each list is built in one unbroken run with no inserts or
                // removals between the adds.
                cbDataOutPort.Items.Add("1-数据从有线或无线网络输出");
                cbDataOutPort.Items.Add("2-数据从RS485接口输出(4G)");
                cbDataOutPort.Items.Add("3-数据从蓝牙接口输出");
                cbDataOutPort.Items.Add("4-数据从韦根接口输出");
                cbDataOutPort.Items.Add("5-数据从模拟USB键盘输出");
                cbDataOutPort.Items.Add("6-数据按ModbusTCP协议输出");
                cbDataOutPort.Items.Add("7-数据按ModbusRTU协议输出");
                // Clear drops the box's selection to -1, which can itself raise
                // SelectedIndexChanged, and this write raises it again on the move from -1 to 0. A
                // handler attached to that event may therefore run twice for each refilled box
                // during a language switch, and on the first call it sees index -1. The same holds
                // for every combo box refilled in all three branches, cbDeviceType included.
                cbDataOutPort.SelectedIndex = 0;
                
                // The numeric prefixes 0 to 2 equal the item index, the same rule as the output
                // port list.
                cbDataOutFormat.Items.Clear();
                cbDataOutFormat.Items.Add("0-标准");
                // Http is spelled the same in all three branches, so only entries 0 and 2 change
                // their wording between languages.
                cbDataOutFormat.Items.Add("1-Http");
                cbDataOutFormat.Items.Add("2-自定义");
                cbDataOutFormat.SelectedIndex = 0;
                
                // This box has 15 entries, indices 0 to 14. The count and order must be the same
                // in every language branch, otherwise one index would mean a different format
                // depending on the UI language.
                cbUsbDataFormat.Items.Clear();
                cbUsbDataFormat.Items.Add("禁用(不输出数据)");
                cbUsbDataFormat.Items.Add("韦根26输出");
                cbUsbDataFormat.Items.Add("韦根34输出");
                cbUsbDataFormat.Items.Add("12字节EPC输出");
                cbUsbDataFormat.Items.Add("12字节TID输出");
                // Entries 5 to 8 repeat entries 1 to 4 with an Enter appended, so an index in that
                // range is its plain counterpart plus 4. For example, 7 is the 12-byte EPC output
                // of index 3 followed by Enter.
                cbUsbDataFormat.Items.Add("韦根26+回车");
                cbUsbDataFormat.Items.Add("韦根34+回车");
                cbUsbDataFormat.Items.Add("12字节EPC+回车");
                cbUsbDataFormat.Items.Add("12字节TID+回车");
                // Entries 9 and 10 are the decimal forms of the two Wiegand outputs, and 11 and 12
                // add Enter to them, a step of two: 11 pairs with 9 and 12 pairs with 10.
                cbUsbDataFormat.Items.Add("韦根26十进制");
                cbUsbDataFormat.Items.Add("韦根34十进制");
                cbUsbDataFormat.Items.Add("韦根26十进制+回车");
                cbUsbDataFormat.Items.Add("韦根34十进制+回车");
                // The last two entries keep their 3H8D and 4H10D tags in every language. They are
                // the only Wiegand entries in this list that appear only with Enter and have no
                // plain form earlier on.
                cbUsbDataFormat.Items.Add("韦根26_3H8D+回车");
                cbUsbDataFormat.Items.Add("韦根34_4H10D+回车");
                cbUsbDataFormat.SelectedIndex = 0;
                
                // Wiegand types are listed out of numeric order (26, 34, 66, 32, TW34). The index,
                // not the number in the text, is what identifies the entry, so the list must not
                // be sorted.
                cbWgType.Items.Clear();
                // Only the word for Wiegand is translated. The bit-count digits and the TW prefix
                // are identical in every branch, so entries can be matched across languages by
                // their digits.
                cbWgType.Items.Add("韦根26");
                cbWgType.Items.Add("韦根34");
                cbWgType.Items.Add("韦根66");
                cbWgType.Items.Add("韦根32");
                cbWgType.Items.Add("TW韦根34");
                cbWgType.SelectedIndex = 0;

                // Six lock banks, indices 0 to 5, in the same order in every branch. Index 5 is
                // the entry covering all areas.
                cbbLockBank.Items.Clear();
                cbbLockBank.Items.Add("USER区");
                cbbLockBank.Items.Add("TID区");
                cbbLockBank.Items.Add("EPC区");
                cbbLockBank.Items.Add("访问密码");
                cbbLockBank.Items.Add("销毁密码");
                cbbLockBank.Items.Add("全部区域");
                cbbLockBank.SelectedIndex = 0;
                
                // Index 0 is the entry for reusing the previous region, so resetting to 0 here
                // picks that and not a specific band.
                cbRegion.Items.Clear();
                // The frequency limits in brackets are the same for each band in every branch, so
                // they can be checked against each other. The Chinese entries name the US,
                // European and Chinese standards, and the English ones say FCC, ETSI and China, in
                // the same order.
                cbRegion.Items.Add("NULL(自动调用上次使用的区域规范)");
                cbRegion.Items.Add("美标 ( 902.75 to 927.25 MHz )");
                cbRegion.Items.Add("欧标 ( 865.1 to 867.9 MHz )");
                cbRegion.Items.Add("中国( 920.25-924.75 MHz )");
                cbRegion.SelectedIndex = 0;
                
                // This box and cbMyMask1 get the same two match modes, forward at 0 and reverse at
                // 1. Each is reset independently.
                cbMyMask.Items.Clear();
                // Forward matching is at 0 and reverse at 1. The English branch words them Match
                // and NoMatch, but the two positions do not change.
                cbMyMask.Items.Add("正向匹配");
                cbMyMask.Items.Add("反向匹配");
                cbMyMask.SelectedIndex = 0;

                //Mask
                cbMyMask1.Items.Clear();
                cbMyMask1.Items.Add("正向匹配");
                cbMyMask1.Items.Add("反向匹配");
                cbMyMask1.SelectedIndex = 0;
                
                
                // Headers are set by column position, so this grid must have at least 10 columns
                // (0 to 9) or the indexer throws. Inserting a column in the designer shifts every
                // label below it.
                dataGridViewMultiAntInv.Columns[0].HeaderCell.Value = "序号";
                // HeaderCell.Value changes only the caption. Existing rows and cell values are
                // left as they are, so tags already listed remain visible after a language switch,
                // while every combo box above has lost its selection.
                dataGridViewMultiAntInv.Columns[1].HeaderCell.Value = "标签数据";
                dataGridViewMultiAntInv.Columns[2].HeaderCell.Value = "ASCII";
                dataGridViewMultiAntInv.Columns[3].HeaderCell.Value = "标签PC值";
                dataGridViewMultiAntInv.Columns[4].HeaderCell.Value = "次数";
                dataGridViewMultiAntInv.Columns[5].HeaderCell.Value = "Rssi值";
                dataGridViewMultiAntInv.Columns[6].HeaderCell.Value = "天线号";
                dataGridViewMultiAntInv.Columns[7].HeaderCell.Value = "时间";
                dataGridViewMultiAntInv.Columns[8].HeaderCell.Value = "WG55";
                dataGridViewMultiAntInv.Columns[9].HeaderCell.Value = "设备地址/备注";
                

                // This grid has one column fewer than dataGridViewMultiAntInv: it has no ASCII or
                // WG55 column, so its indices 0 to 7 do not line up with that grid's.
                dataGridViewWbActiveInv.Columns[0].HeaderCell.Value = "序号";
                // Only indices 0 to 7 are captioned for this grid, so eight columns is the least
                // it needs for these writes not to throw.
                dataGridViewWbActiveInv.Columns[1].HeaderCell.Value = "标签数据";
                dataGridViewWbActiveInv.Columns[2].HeaderCell.Value = "标签PC值";
                dataGridViewWbActiveInv.Columns[3].HeaderCell.Value = "次数";
                dataGridViewWbActiveInv.Columns[4].HeaderCell.Value = "Rssi值";
                dataGridViewWbActiveInv.Columns[5].HeaderCell.Value = "天线号";
                dataGridViewWbActiveInv.Columns[6].HeaderCell.Value = "时间";
                dataGridViewWbActiveInv.Columns[7].HeaderCell.Value = "设备地址/备注";
                

                // Column 2 holds the EPC. The English branch labels it "Tag Data", while both
                // Chinese branches name it as the EPC.
                dataGridViewRW.Columns[0].HeaderCell.Value = "序号";
                // This grid is captioned for seven columns, 0 to 6. Unlike the inventory grids, it
                // has no count, time, WG55 or device address column. Column 3 holds the data read
                // from the tag, and column 4 the ASCII form that cbRAscii's caption refers to.
                dataGridViewRW.Columns[1].HeaderCell.Value = "标签PC值";
                dataGridViewRW.Columns[2].HeaderCell.Value = "标签EPC编码";
                dataGridViewRW.Columns[3].HeaderCell.Value = "读取数据";
                dataGridViewRW.Columns[4].HeaderCell.Value = "ASCII";
                dataGridViewRW.Columns[5].HeaderCell.Value = "Rssi值";
                dataGridViewRW.Columns[6].HeaderCell.Value = "天线号";

                // There is no ASCII column here. Column 6 is the read time and column 7 is WG55,
                // so this grid needs at least 9 columns.
                dataGridViewBuf.Columns[0].HeaderCell.Value = "序号";
                dataGridViewBuf.Columns[1].HeaderCell.Value = "标签数据";
                dataGridViewBuf.Columns[2].HeaderCell.Value = "标签PC值";
                dataGridViewBuf.Columns[3].HeaderCell.Value = "次数";
                dataGridViewBuf.Columns[4].HeaderCell.Value = "Rssi值";
                dataGridViewBuf.Columns[5].HeaderCell.Value = "天线号";
                dataGridViewBuf.Columns[6].HeaderCell.Value = "读取时间";
                dataGridViewBuf.Columns[7].HeaderCell.Value = "WG55";
                dataGridViewBuf.Columns[8].HeaderCell.Value = "设备地址/备注";

                //Vip
                dgvDeviceVipList.Columns[0].HeaderCell.Value = "序号";
                // Both VIP grids need at least three columns: serial number at 0, list entry at 1
                // and remark at 2.
                dgvDeviceVipList.Columns[1].HeaderCell.Value = "Vip名单";
                dgvDeviceVipList.Columns[2].HeaderCell.Value = "备注";

                //4Byte
                dgvTidSn.Columns[0].HeaderCell.Value = "序号";
                // The 4-byte grid reuses the same three headers as the 12-byte VIP grid.
                dgvTidSn.Columns[1].HeaderCell.Value = "Vip名单";
                dgvTidSn.Columns[2].HeaderCell.Value = "备注";
                
                
                
                
                
                
                
                // Each top-level menu caption ends with a bracketed letter, S, D, T or H, kept the
                // same in all three languages. None of these strings contains an ampersand, so on
                // a WinForms menu item the bracketed letter is shown as plain text and no access
                // key is taken from it.
                Menu_SystemManage.Text = "系统管理(S)";
                Menu_UserManage.Text = "用户管理";
                Menu_SystemLog.Text = "系统日志";

                // Each device submenu has a tab page captioned further down with the same or a
                // slightly shortened title plus the [X] suffix, so renaming a page usually means
                // renaming its menu entry in the same branch too.
                Menu_Device.Text = "设备管理(D)";
                Menu_DeviceUserParameter.Text = "设备用户参数管理";
                Menu_DeviceRfAntParameter.Text = "设备RF参数管理";
                Menu_DeviceVipTagManage.Text = "设备VIP卡号管理(12字节)";
                Menu_DeviceVipTagManage4Byte.Text = "设备VIP卡号管理(4字节)";
                Menu_DeviceBuffDataManage.Text = "设备缓存记录管理";
                Menu_DeviceAutoReadTimeSlot.Text = "设备主动寻卡时段管理";
                Menu_DeviceGpioTest.Text = "设备GPIO功能测试";
                Menu_DeviceOtherParameter.Text = "设备其他参数管理";
                Menu_DeviceVerUpData.Text = "升级设备固件";
                
                // Of the entries in this menu, Menu_ModBusRtuTcpTest is the only one with no tab
                // page caption set anywhere in this method; its text mixes the untranslated
                // ModBusRtuTcp with the translated word for test.
                Menu_TagManage.Text = "标签管理(T)";               
                Menu_InventoryTag.Text = "快速寻标签(扫描标签)";
                Menu_TagAccess.Text = "标签操作(读写标签)";
                Menu_ActiveDeviceInventoryTag.Text = "有源设备快速寻标签";
                Menu_ModBusRtuTcpTest.Text = "ModBusRtuTcp测试";

                Menu_SystemHelp.Text = "帮助(H)";
                Menu_Chm.Text = "系统帮助文档";
                Menu_About.Text = "关于本软件";

                // Setting ckDisplayLog.Text does not touch its Checked state, so whether
                // communication data is shown survives the switch. The same is true for every
                // check box and radio button relabelled in this method, since none of them has
                // Checked written here.
                labOperationRecords.Text = "操作记录:";
                labDeviceVer.Text = "当前设备版本号:";
                ckDisplayLog.Text = "显示通讯数据";
                labDeviceType.Text = "设备类型:";

                btnGetDeviceVersion.Text = "读取设备版本号";
                // The trailing spaces in several button captions appear in the Chinese branches as
                // well. They are part of the caption and may affect layout, so don't trim them.
                btnRestDevice.Text = ">重新启动设备 ";

                // rdbTcpIp and rdbRS232 choose between the two connection panels captioned below.
                // Only their captions change, so the connection type picked before the switch
                // stays selected.
                gbConnectType.Text = "设备/通讯方式";
                butSearchIP.Text = "<<搜索RFID设备>>";
                rdbTcpIp.Text = "使用TCP/IP网络通讯";
                rdbRS232.Text = "使用RS232或RS485通讯";

                // The TCP/IP panel and the RS232/RS485 panel each have a connect and a disconnect
                // button with identical captions, so within a branch the two pairs are told apart
                // only by the panel they sit in.
                gbTcpIpConnect.Text = "TCP/IP网络连接";
                labNetXyType.Text = "设备网络协议类型";

                gbRS232Connect.Text = "RS232串口/RS485连接";
                btnRefreshComPort.Text = "刷新电脑串口号 ";
                btnDisconnectRs232.Text = "断开RFID设备 ";
                btnConnectRs232.Text = "连接RFID设备 ";
                // labComProt and btnRefreshComPort caption the serial port choice and its refresh
                // button, and labBaudrate captions the baud rate next to them. None of these
                // writes touches the port or rate currently chosen.
                labBaudrate.Text = "波特率:";
                labComProt.Text = "串口号:";

                // The captions in this group describe a local TCP server, with a heartbeat check
                // box, an address, a port and a start button. The group after it captions the
                // device IP and port used when connecting to a device over TCP/IP.
                ckDeviceOnlineCheck.Text = "启用设备心跳检测";
                labServerAddr.Text = "服务器IP地址:";
                labServerPort.Text = "服务器端口号:";
                butStartServer.Text = "启动TCP服务器 ";

                labCReaderIP.Text = "设备IP:";
                labCReaderProt.Text = "设备端口号:";
                btnDisconnectTcp.Text = "断开RFID设备 ";
                btnConnectTcp.Text = "连接RFID设备 ";



                // Clearing the tab control's own text has no visible effect, since only the page
                // titles are shown. The "[X]" suffix on each page caption is repeated in every
                // language.
                tabCtrMain.Text = "";
                PagInventoryTag.Text = "快速寻卡/标签[X]";
                PagActiveDeviceInventoryTag.Text = "有源设备快速寻标签[X]";
                PagTagAccess.Text = "18000-6C标签操作[X]";
                PagDeviceUserParameter.Text = "设备用户参数管理[X]";
                PagDeviceRfAntParameter.Text = "设备RF参数管理[X]";
                PagDeviceBuffDataManage.Text = "缓存记录管理[X]";
                PagDeviceGpioTest.Text = "GPIO功能测试[X]";
                PagDeviceVipTagManage.Text = "设备VIP卡号管理(12字节)[X]";
                PagDeviceVipTagManage4Byte.Text = "设备VIP卡号管理(4字节)[X]";
                PagDeviceAutoReadTimeSlot.Text = "主动寻卡时段管理[X]";
                PagDeviceOtherParameter.Text = "其他参数管理[X]";
                PagDeviceVerUpData.Text = "升级设备固件[X]";




                // The group caption defines one cycle as one scan across every enabled antenna.
                // ckDevicesCycles and labCycles caption the repeat count applied to those cycles.
                gbMultiAntFastInv.Text = "单周期寻标签(使能的所有天线扫描1次为1个周期)";
                ckDevicesCycles.Text = "设备按次数主动重复执行";
                btRealTimeInventory.Text = "开始寻标签";
                labCycles.Text = "重复执行次数";
                ckNewLine.Text = "独立行显示";
                labCountData2.Text = "累计数据(条)";
                // Min Rssi and Max Rssi are English in every branch.
                labMinRssi.Text = "Min Rssi";
                labMaxRssi.Text = "Max Rssi";
                // The export group holds a general export button and one captioned for WG55, which
                // matches the WG55 column at index 8 of dataGridViewMultiAntInv.
                gbDataExportXlsTable.Text = "把数据导到xls表";
                butExportInvDataWg55.Text = "导出WG55";                
                butClearInv.Text = "清除数据";
                butExportInvData.Text = "导出数据";
                







                gbSwitchWorkingMode.Text = "切换工作模式";
                // This label and the next one are two halves of one sentence. labUserWorkMode1 is
                // the first half and labUserWorkMode2 the continuation, so a translation has to
                // split the sentence across both.
                labUserWorkMode2.Text = "状态，可接收设备回传的数据";
                labUserWorkMode1.Text = "注:此模式软件接收线程处于打开";
                // ckSwitchUserWorkMode is a check box, so relabelling it does not switch the mode.
                // Writing Text raises no CheckedChanged.
                ckSwitchUserWorkMode.Text = "切换到用户配置模式";






                // These captions label the inventory statistics: total tag count, run time in
                // milliseconds, and the clear, stop and start buttons that go with them.
                gbCountData.Text = "统计数据";
                labCountData1.Text = "标签总数量(个)：";
                labCountData3.Text = "累计运行(毫秒)：";
                butClearInventory.Text = "清除数据";
                butSotpInventory.Text = "停止寻标签";
                butStartInventory.Text = "开始寻标签";
                // ckTagList is captioned as a duplicate-tag filter. Only its caption changes, not
                // whether filtering is on.
                ckTagList.Text = "重复标签过滤";
                // The range and units in this caption (1 to 255, in steps of 100 ms) are part of
                // the text. Keep them identical in every language so the captions describe the
                // same limits.
                labTime.Text = "扫描时间(1-255)*100Ms：";
                // With the scan time caption above, the shortest scan is 1 × 100 ms = 100 ms and
                // the longest 255 × 100 ms = 25.5 s. The power range 10 to 33 and the antenna
                // range 1 to 64 appear only as caption text; nothing in this method sets the
                // limits of the fields they label.
                labPower10to33.Text = "功率(10-33)：";
                labAnt1to64.Text = "天线号(1-64)：";


                // The Mask label stays in English in every branch. The mode, length and address
                // labels after it caption the fields that go with cbMyMask and ckMyMask.
                labMask.Text = "Mask:";
                labMaskMode.Text = "匹配方式";
                labMaskLen.Text = "长度";
                labMaskAddr.Text = "地址";
                ckMyMask.Text = "启用Mask过滤";
                








                // This block sets several controls twice: ckSelectSpecificTag, btnWriteTag,
                // btnReadTag and btnKWriteTag. Only the later assignment is visible, so an edit
                // has to change both to take effect.
                gbReadWriteTags.Text = "1.读写标签";
                ckSelectSpecificTag.Text = "指定EPC读写标签  EPC编号:";
                btnWriteTag.Text = "写入数据";
                btnReadTag.Text = "读取数据";
                btnKWriteTag.Text = "写入数据";
                // gbReadData and the two list buttons after it caption the read-result area.
                // cbRAscii is captioned as adding an ASCII copy of tag data to the list, which
                // matches the ASCII column at index 4 of dataGridViewRW.
                gbReadData.Text = "标签数据";
                butClearReadData.Text = "清除列表数据";
                butExportReadData.Text = "导出列表数据";
                cbRAscii.Text = "把标签数据转ASCII码并添加到列表中";
                // The tag operation area is numbered 1 to 4: gbReadWriteTags is 1,
                // PagLockUnlockTags 2, PagTheTagIsBoundToTheReader 3 and PagKillTag 4. These
                // assignments run in the order 1, 3, 4, 2, so the numbers inside the strings, not
                // the order of these lines, decide what the user reads.
                PagTheTagIsBoundToTheReader.Text = "3.标签与设备授权码绑定";
                labDeviceAuthorizationCode.Text = "当前设备授权码:";
                btnTagAuth.Text = "写设备授权码到标签中";
                PagKillTag.Text = "4.销毁标签";
                btnKillTag.Text = "销毁标签(Kill)";
                labKillTagPwd.Text = "销毁密码(HEX):";
                PagLockUnlockTags.Text = "2.锁定/解锁标签";
                btnULockTag.Text = "解锁标签";
                // labLockBank captions cbbLockBank, which was refilled at the top of this branch.
                // Its six entries keep their indices in every language.
                labLockBank.Text = "标签内存区域:";
                labLuAccessPwd.Text = "访问密码(HEX):";
                btnLockTag.Text = "锁定标签";
                // These assignments repeat captions that were already set earlier in this branch.
                // The English branch does not repeat them.
                ckSelectSpecificTag.Text = "指定EPC读写标签  EPC编号:";
                btnWriteTag.Text = "写入数据";
                btnReadTag.Text = "读取数据";
                rbKWrite16_1.Text = "16进制加1";
                // This checkbox and the two radio buttons around it read as one phrase: the tail
                // number is incremented by 1 in hex or in decimal after a successful write.
                ckKWriteTag.Text = "数据写入成功后尾号";
                rbKWrite10_1.Text = "10进制加1";
                btnKWriteTag.Text = "写入数据";
                // gbNoneWriteEPC and gbQuicklyWriteEPC are subsections 1.1 and 1.2 of the
                // read/write group captioned 1 above.
                gbNoneWriteEPC.Text = "1.1正常读写标签";
                gbQuicklyWriteEPC.Text = "1.2快速写标签数据";
                labTagAccessPaw.Text = "标签访问密码:";
                labAccessBank.Text = "内存区域";
                // Start address and length are both counted in WORDs of two bytes each, as ISO
                // 18000-6C tag memory is addressed. For example, a length of 6 covers 12 bytes.
                labStartAddress.Text = "开始地址(WORD):";
                lablength.Text = "数据长度(WORD):";
                labAntNo.Text = "使用天线号:";
                // butGetDeviceRecords is captioned as downloading the cached records, and it sits
                // beside clear and export buttons for the list, matching the header set for
                // dataGridViewBuf above.
                gbInventoryRecordManage.Text = "缓存记录";
                butClearDeviceRecords.Text = "清除列表数据";
                butExportDeviceRecords.Text = "导出列表数据";
                butGetDeviceRecords.Text = "下载缓存记录";
                // Section (1) of the user parameter page covers device ID and time. gbUserConfig
                // below is section (2) and is the parent of every (2.x) group.
                gbDeviceIDandTime.Text = "(1)设备ID/时间";
                btnSetReaderTime.Text = "设置设备时间";
                labReaderID.Text = "设备ID号";
                btnGetReaderTime.Text = "获取设备时间";
                btnGetReaderIDName.Text = "获取设备ID号";
                labReaderTime.Text = "设备当前时间";
                btnSetReaderIDName.Text = "设置设备ID号";
                gbUserConfig.Text = "(2)设备用户参数管理";
                gbModbusTcpRtu.Text = "(2.14)ModbusTCP/RTU参数";
                gbInvAccesspwd.Text = "(2.12)访问密码";
                gbGiveCode.Text = "(2.8)读写器加密设置";
                gbDataOutPort.Text = "(2.7)主动及触发模式下卡号数据输出设置";
                gbUsbDataFormat.Text = "(2.9)模拟USB键盘输出设置";
                gbAlivePackage.Text = "(2.11)设备心跳包、天线寻卡结束包、设备地址设置";
                gbWgFormatConfig.Text = "(2.10)韦根数据格式设置";
                gbXParameters.Text = "(2.13)设备其他参数";
                // Group captions carry section numbers 2.1 to 2.15. The assignments are in no
                // numeric order, so the numbers in the text must be kept matching the on-screen
                // layout by hand.
                gbTidNoPass.Text = "(2.2)寻卡成功时卡号验证未通过继电器联动设置(需设备支持)";
                gbBeep.Text = "(2.3)蜂鸣器参数";
                gbTidPass.Text = "(2.1)寻卡成功时卡号验证通过继电器联动设置(需设备支持)";
                gbSaveDataConfig.Text = "(2.4)寻卡时数据是否保存";
                gbReaderWorkMode.Text = "(2.6)设备寻卡模式设置";
                gbInvTagConfig.Text = "(2.5)设备寻卡参数设置";
                // These captions belong to the Modbus group (2.14): a success-count report, an
                // automatic per-card report, a keep-data option and the RS485 baud rate label.
                ckModbusRwSuccessCountUpEn.Text = "上报读/写卡成功次数";
                laRS485BaudRate.Text = "波特率";
                ckModbusAutoOutEn.Text = "主动上报读卡数据(一卡一报)";
                cbSaveModbusEPC.Text = "数据保留";
                // The access password caption says it applies only when the block read during fast
                // inventory is not the EPC. labInvAccesspwd4ByteHex gives its size, 4 bytes, which
                // is 8 hex digits.
                labInvAccesspwd.Text = "访问密码(快速寻卡数据块为非EPC时有效)";
                labInvAccesspwd4ByteHex.Text = "(4Byte-Hex)";
                labGiveCodeNote3.Text = "设备授权码";
                labGiveCodeNote2.Text = "非0只读经过授权码相同的设备授权的标签)";
                // Note1 and Note2 form one sentence split across two labels, with Note1 first and
                // the bracket closed in Note2. Note3 is a separate caption.
                labGiveCodeNote1.Text = "设备授权码(4位，默认为0设备读所有标签，";
                // labDataOutNote2 is the heading of the output settings in group 2.7.
                // labDataOutNote1 is a note under it saying that in master-slave mode data is
                // returned through the sending port.
                labDataOutNote2.Text = "主动模式和触发模式数据输出设置：";
                labDataOutNote1.Text = "(注:主从模式下数据从发送端口返回)";
                lbDataFormat.Text = "数据格式";
                // labUsbDataFormatNote1 limits the USB keyboard output to dual-USB card issuers.
                // labUsbDataFormatNote2 and lbDataFormat label the format lists refilled at the
                // top of this branch.
                labUsbDataFormatNote1.Text = "(注:此功能仅双USB口发卡器有效)";
                labUsbDataFormatNote2.Text = "输出格式：";
                // cbDisabledAntPackage is captioned as turning off the antenna end-of-search
                // packet that the 2.11 group caption mentions. labReaderAddr ties the device
                // address to the Modbus station number.
                cbDisabledAntPackage.Text = "禁用天线寻卡结束包";
                labReaderAddr.Text = "设备地址(Modbus站号)";
                labDeviceGroupNo.Text = "设备群组号";
                // labReaderAlivePackage and labx1sNote wrap the heartbeat interval field, whose
                // unit is seconds. By the caption only a value above 0 takes effect, so 10 means
                // one packet every ten seconds.
                labReaderAlivePackage.Text = "设备心跳包间隔";
                labx1sNote.Text = "秒发送一次(间隔值大于0才有效)";
                labWGBitS.Text = "数据开始位(Bit)";
                // These three default-value hints are positional labels. Their numbers must match
                // the field each one sits next to in the designer.
                label22.Text = "(默认值15)";
                label21.Text = "(默认值0)";
                label2.Text = "(默认值0)";
                labWGByteS.Text = "开始地址(Byte)";
                labWiegandProtocol.Text = "韦根协议格式";
                // The Wiegand pulse cycle is counted in units of 100 µs, so a field value of 10
                // gives a 1 ms cycle.
                labWgPulseCycle.Text = "脉冲周期(*100us)";
                // ckRTCEn's caption warns that adding a time to returned card numbers slows
                // searching. ckFDeviceDINStatusDataEn is captioned as suppressing the start and
                // end notices of external trigger mode.
                ckRTCEn.Text = "寻卡返回卡号带时间(注:启用带时间寻卡速度会变慢)";
                ckFDeviceDINStatusDataEn.Text = "禁用外部触发模式下触发状态开始通知包及结束通知包";
                // Groups 2.1 and 2.2 each caption two relays with a close-time field. The
                // "(*100ms)" labels give the unit, so a value of 5 keeps a relay closed for 500 ms
                // before it opens again. The NotPass labels belong to 2.2 and the Pass labels to
                // 2.1.
                labGpo2NotPassTime.Text = "(*100ms) 后自动断开";
                labGpo2NotPass.Text = "第二组继电器闭合(吸合)";
                labGpo1NotPassTime.Text = "(*100ms) 后自动断开";
                labGpo1NotPass.Text = "第一组继电器闭合(吸合)";
                // The enabled and disabled beep captions are a radio pair in group 2.3, and the
                // save and no-save captions below are a pair in group 2.4. Only their text
                // changes, not which one is checked.
                rdbEnabledBeep.Text = "启用蜂鸣器";
                rdbDisabledBeep.Text = "禁用蜂鸣器";
                labGpo2PassTime.Text = "(*100ms) 后自动断开";
                labGpo2Pass.Text = "第二组继电器闭合(吸合)";
                labGpo1PassTime.Text = "(*100ms) 后自动断开";
                labGpo1Pass.Text = "第一组继电器闭合(吸合)";
                rdbSaveData.Text = "保存寻卡数据";
                rdbNoSaveData.Text = "不保存寻卡数据";
                // btnDefaultUserConfig's caption says defaults take effect only after an update,
                // which means after the parameters are sent with the button captioned just above
                // it.
                btnSetUserConfig.Text = "更新用户参数";
                btnGetUserConfig.Text = "获取用户参数";
                btnDefaultUserConfig.Text = "默认用户参数(注:需更新才会生效)";

                // labTriggerWork and labDelayxS wrap the trigger delay field as one sentence:
                // after the trigger pin opens, the device keeps searching for that many seconds
                // and then stops. For example, 3 means three more seconds of searching.
                labTriggerWork.Text = "当触发脚断开后设备继续寻卡";
                labDelayxS.Text = "秒后自动停止寻卡";
                // The three work-mode radio buttons are external trigger, master-slave and active.
                // These are the same mode names used in the data output notes of group 2.7.
                rdbExternalTriggerMode.Text = "外部触发模式(外部触发脚短接到地线设备开始寻卡)";
                rdbMasterAndSlaveMode.Text = "主从模式(通过后台指令寻卡)";
                rdbTimingMode.Text = "主动模式(设备上电后主动寻卡)";
                labTagDataType.Text = "快速寻卡时读取的数据块";
                // ckTagCtlEn and labWord1 to labWord5 together form one sentence around the input
                // fields. A translation must keep that word order across the controls, which is
                // why the English uses "First" for labWord2 and labWord4.
                ckTagCtlEn.Text = "寻卡成功时 标签数据的第";
                // labInvSpeedx100ms is the unit for the pause between search cycles captioned by
                // labReadTagInterval, so 10 means one second. labSavex1S is in whole seconds for
                // the duplicate card upload interval captioned by labSaveTime.
                labInvSpeedx100ms.Text = "(*100ms)";
                labReadTagInterval.Text = "主动及外部触发模式下循环寻卡停顿时间间隔";
                labSavex1S.Text = "(*1秒)";
                labSaveTime.Text = "寻卡时相同卡号上传间隔(即重复卡号过滤)";
                labWord1.Text = "(Byte)等于";
                labWord2.Text = "第";
                labWord3.Text = "(Byte)等于";
                labWord4.Text = "第";
                labWord5.Text = "路继电器闭合(吸合)";
                labCtlWorkTimerx100ms.Text = "(*100ms)后自动断开";
                // The custom output frame is a 2-byte header, N bytes of tag data and a 2-byte
                // tail, so it is N + 4 bytes long. A 12-byte EPC goes out as 16 bytes.
                gbTagDataCustomFormat.Text = "(2.15)标签数据按自定义格式输出 包头2Byte+标签数据NByte+包尾2Byte";







                // The RF page sections are numbered (1) to (4): gbCmdRegion is (1), gbLinkProfile
                // (2), gbAlgorithmSelect (3) and gbRfRegister (4). Further down, (4) is assigned
                // before (2) and (3).
                gbCmdRegion.Text = "(1)射频规范";
                raAntWorkTimerX10ms.Text = "x10ms";
                raAntWorkTimerX100ms.Text = "x100ms";
                // The unit is N×100 ms or N×10 ms, depending on which of the two radio buttons is
                // checked. For example, 5 means 500 ms with x100ms selected, or 50 ms with x10ms
                // selected.
                labWorkTimerNx.Text = "天线工作时长(单位Nx100或10ms)";
                // The 64 antenna checkboxes are captioned in no particular order. Every one from
                // 01 to 64 must still be present in each branch, or a checkbox keeps the previous
                // language's caption.
                cbRealWorkant58.Text = "天线58";
                cbRealWorkant50.Text = "天线50";
                cbRealWorkant51.Text = "天线51";
                cbRealWorkant52.Text = "天线52";
                // The antennas are split into four blocks of 16: 1 to 16, 17 to 32, 33 to 48 and
                // 49 to 64. Each block has its own select-all check box and header label, which
                // adds up to the 64 antennas in labAnt1to64's range.
                check4964All.Text = "全选/反选（49->64）";
                cbRealWorkant49.Text = "天线49";
                cbRealWorkant54.Text = "天线54";
                cbRealWorkant61.Text = "天线61";
                cbRealWorkant55.Text = "天线55";
                cbRealWorkant64.Text = "天线64";
                cbRealWorkant56.Text = "天线56";
                cbRealWorkant63.Text = "天线63";
                cbRealWorkant53.Text = "天线53";
                cbRealWorkant62.Text = "天线62";
                // All four labNumber captions are the same string and read as a header for the
                // rows of their block: antenna number, then power in dBm, then work time in units
                // of 100 or 10 ms.
                labNumber4.Text = "编号-----功率dBm-x100/10ms";
                cbRealWorkant57.Text = "天线57";
                cbRealWorkant59.Text = "天线59";
                cbRealWorkant60.Text = "天线60";
                check0116All.Text = "全选/反选（01->16）";
                labNumber1.Text = "编号-----功率dBm-x100/10ms";
                // Antenna numbers below 10 are zero-padded to two digits in both Chinese branches
                // and in English, so every caption uses the same two-digit number as its control's
                // name, from 01 to 64.
                cbRealWorkant01.Text = "天线01";
                cbRealWorkant02.Text = "天线02";
                cbRealWorkant03.Text = "天线03";
                cbRealWorkant04.Text = "天线04";
                cbRealWorkant13.Text = "天线13";
                cbRealWorkant16.Text = "天线16";
                cbRealWorkant15.Text = "天线15";
                cbRealWorkant14.Text = "天线14";
                cbRealWorkant06.Text = "天线06";
                cbRealWorkant07.Text = "天线07";
                cbRealWorkant08.Text = "天线08";
                cbRealWorkant05.Text = "天线05";
                cbRealWorkant09.Text = "天线09";
                cbRealWorkant12.Text = "天线12";
                cbRealWorkant11.Text = "天线11";
                cbRealWorkant10.Text = "天线10";
                cbRealWorkant42.Text = "天线42";
                cbRealWorkant34.Text = "天线34";
                cbRealWorkant35.Text = "天线35";
                cbRealWorkant36.Text = "天线36";
                check3348All.Text = "全选/反选（33->48）";
                cbRealWorkant33.Text = "天线33";
                cbRealWorkant38.Text = "天线38";
                cbRealWorkant45.Text = "天线45";
                cbRealWorkant39.Text = "天线39";
                cbRealWorkant48.Text = "天线48";
                cbRealWorkant40.Text = "天线40";
                cbRealWorkant47.Text = "天线47";
                cbRealWorkant37.Text = "天线37";
                cbRealWorkant46.Text = "天线46";
                labNumber3.Text = "编号-----功率dBm-x100/10ms";
                cbRealWorkant41.Text = "天线41";
                cbRealWorkant43.Text = "天线43";
                cbRealWorkant44.Text = "天线44";
                cbRealWorkant26.Text = "天线26";
                cbRealWorkant18.Text = "天线18";
                cbRealWorkant19.Text = "天线19";
                cbRealWorkant20.Text = "天线20";
                check1732All.Text = "全选/反选（17->32）";
                cbRealWorkant17.Text = "天线17";
                cbRealWorkant22.Text = "天线22";
                cbRealWorkant29.Text = "天线29";
                cbRealWorkant23.Text = "天线23";
                cbRealWorkant32.Text = "天线32";
                cbRealWorkant24.Text = "天线24";
                cbRealWorkant31.Text = "天线31";
                cbRealWorkant21.Text = "天线21";
                cbRealWorkant30.Text = "天线30";
                labNumber2.Text = "编号-----功率dBm-x100/10ms";
                cbRealWorkant25.Text = "天线25";
                cbRealWorkant27.Text = "天线27";
                cbRealWorkant28.Text = "天线28";
                label7.Text = "MHz";
                btnSetAntParameter.Text = "设置RF天线参数";
                // labRegion1 labels cbRegion. labRegion2 labels the frequency range that label40
                // and label7 separate.
                labRegion1.Text = "区域选择:";
                btnGetAntParameter.Text = "获取RF天线参数";
                // label40 and label7 bracket the frequency range fields ("MHz--" and "MHz"), so
                // their text forms the separators of a range display.
                label40.Text = "MHz--";
                labRegion2.Text = "频谱范围:";

                
                
                
                // The active device inventory page has its own set of controls, many named with a
                // trailing 1, so a language switch relabels it separately from the passive
                // inventory page.
                gbWbDataExportXlsTable.Text = "接收标签信息";
                btWbInventory.Text = "开始寻标签";
                butExportWbInvData.Text = "导出数据";
                butClearWbInv.Text = "清除数据";
                lbActiveNo1.Text = "累计数据(条)";
                lbActiveNo2.Text = "数量";
                ckNewLine1.Text = "独立行显示";
                // labMaskMode1, labMaskLen1 and labMaskAddr1 pair with cbMyMask1, which was
                // refilled at the top of this branch.
                labMaskMode1.Text = "匹配方式";
                labMaskLen1.Text = "长度";
                labMaskAddr1.Text = "地址";
                ckMyMask1.Text = "启用Mask过滤";

                // label9 to label12 caption the active device's air rate, channel, transmit power
                // and antenna gain, in that order. Their numbered names are the only link to the
                // fields, so a designer rename must be repeated in every branch.
                gbWbAntParameter.Text = "(1)有源设备RF参数管理";
                label9.Text = "空中速率";
                label10.Text = "通信信道";
                label11.Text = "发射功率";
                label12.Text = "天线增益";
                btnGetWbAntParameter.Text = "获取RF天线参数";
                btnSetWbAntParameter.Text = "设置RF天线参数";

                // The register group (4) is captioned in Chinese as one to use with care. butLand
                // and the nine-digit password label belong to it, together with the register type,
                // address and value labels further down.
                gbRfRegister.Text = "(4)寄存器操作(慎用)";
                butLand.Text = "登陆";
                labPassword9.Text = "九位操作密码";
                gbLinkProfile.Text = "(2)Link Profile 选择";
                butSetLinkProfile.Text = "设置速率";
                butGetLinkProfile.Text = "获取速率";
                // The algorithm group (3) labels start, minimum and maximum Q, a threshold
                // multiplier, a retry count, the A/B flip, the algorithm and the query field. The
                // English branch keeps several of these short, such as Tmult, CCount and ABTum.
                gbAlgorithmSelect.Text = "(3)算法设置";
                btnDefaultRfAlgorithm.Text = "默认值";
                labMaxQ.Text = "最大Q值";
                butSetRfAlgorithm.Text = "设置算法";
                butGetRfAlgorithm.Text = "获取算法";
                labMinQ.Text = "最小Q值";
                labTmult.Text = "阀值乘数";
                labStartQ.Text = "初始Q值";
                labQueryCount.Text = "重试次数";
                labABTum.Text = "翻转(A/B)";
                labAlgorithm.Text = "算法";
                labQuery.Text = "通话选择";
                labRegisterType.Text = "寄存器类型";
                // The read and write panels each have an address label and a value label with the
                // same text; only the R and W name suffixes tell them apart. The (H) in each
                // caption marks the field as hex.
                labRegisterAddressR.Text = "寄存器地址(H)";
                labRegisterValueR.Text = "寄存器值(H)";
                labRegisterAddressW.Text = "寄存器地址(H)";
                labRegisterValueW.Text = "寄存器值(H)";
                butRead.Text = "读取";
                butWrite.Text = "写入";


                //Vip
                checkBox1.Text = "全选/反选";
                butExportDeviceVipList.Text = "导出列表数据";
                butClearDeviceVipList.Text = "清除列表数据";
                btOpenVipListFile.Text = "从文件导入数据";
                btSendVipListToDevice.Text = "更新数据到设备中";
                btDeleteDevice12ByteVipList.Text = "删除VIP";
                // These captions stay in English in every branch.
                butClearData.Text = "Clear";
                butExportData.Text = "ExportData";
                butGetDeviceVipList.Text = "下载设备中VIP数据";
                // On both VIP pages, group 1 manages the current VIP list and group 2 downloads
                // all VIP numbers from the device.
                gbCurrentTidSnVipInfoManage.Text = "1.当前设备VIP信息管理";
                gbGetDeviceTidSnVip.Text = "2.下载设备中所有VIP卡号";
                btDeleteDeviceWG55VipList.Text = "删除设备中所有VIP";


                //4Byte
                checkBox3.Text = "全选/反选";
                butExportDeviceW55VipList.Text = "导出";
                butClearDeviceW55VipList.Text = "清除";
                // The 4-byte area has two import buttons, one for 4Byte-format files and one for
                // W55-format files, but only a single send button.
                btOpenEpcVipListFile.Text = "导入4Byte格式VIP文件";
                btOpenWg55VipListFile.Text = "导入W55格式VIP文件";
                btSend4ByteVipListToDevice.Text = "更新到设备中";
                // button2 and button3 take the same Clear and ExportData captions as butClearData
                // and butExportData in the 12-byte area.
                button2.Text = "Clear";
                button3.Text = "ExportData";
                btGetDeviceWG55VipList.Text = "下载设备中VIP数据";
                gbCurrentWG55VipInfoManage.Text = "1.当前设备VIP信息管理";
                gbGetDeviceWG55Vip.Text = "2.下载设备中所有VIP卡号";



                // The time-slot page captions seven day labels, one all-day button per day, and
                // four periods A to D. The set and get buttons are captioned as working on the
                // automatic search periods used in active mode.
                butSetDeviceAutoReadTimeSlot.Text = "更新主动模式下自动寻卡时段";
                butGetDeviceAutoReadTimeSlot.Text = "获取主动模式下自动寻卡时段";
                
                // lbWeek1 is Monday and lbWeek7 is Sunday, so the week starts on Monday. The day
                // labels are numbered 1 to 7 from Monday.
                lbWeek7.Text = "星期日";
                lbWeek6.Text = "星期六";
                lbWeek5.Text = "星期五";
                lbWeek4.Text = "星期四";
                lbWeek3.Text = "星期三";
                lbWeek2.Text = "星期二";

                // All seven all-day buttons share one caption, so a button's day is known only
                // from its number, 1 for Monday through 7 for Sunday.
                butWeek7.Text = "全天寻卡";
                butWeek6.Text = "全天寻卡";
                butWeek5.Text = "全天寻卡";
                butWeek4.Text = "全天寻卡";
                butWeek3.Text = "全天寻卡";
                butWeek2.Text = "全天寻卡";

                // TimeSlotD is captioned before A, B and C. Each period is set by name, so this
                // order has no effect on what is shown.
                TimeSlotD.Text = "时段D";

                butWeek1.Text = "全天寻卡";
                lbWeek1.Text = "星期一";

                TimeSlotC.Text = "时段C";
                TimeSlotA.Text = "时段A";
                TimeSlotB.Text = "时段B";

                // On the GPIO page, each relay output (GPO1, GPO2) has a low radio button
                // captioned as open (released) and a high one captioned as closed. Each input
                // (GPI1, GPI2) has TIN low and TIN high buttons.
                gbDeviceGpio.Text = "(2)GPIO功能测试";
                // The Chinese text says both inputs are read at once, while the English caption
                // says "OR". Any change should match the button's actual behaviour.
                btnReadGpiValue.Text = "同时获取GPI1(TIN1)和GPI2(TIN2)状态";
                btnWriteGpo1Value.Text = "设置GPO1状态";
                rdbGpo1Low.Text = "断开(释放)";
                labGpo1.Text = "继电器1(GPO1):";
                rdbGpo1High.Text = "闭合(吸合)";
                rdbGpo2Low.Text = "断开(释放)";
                labGpo2.Text = "继电器2(GPO2):";
                btnWriteGpo2Value.Text = "设置GPO2状态";
                rdbGpo2High.Text = "闭合(吸合)";
                // The GPI radio buttons display input state. Only their captions are written, so
                // whichever one was checked before the switch stays checked.
                btnReadGpi1Value.Text = "获取GPI1状态";
                rdbGpi1Low.Text = "TIN1低电平";
                rdbGpi1High.Text = "TIN1高电平";
                labGpi1.Text = "触发输入TIN1状态";
                btnReadGpi2Value.Text = "获取GPI2状态";
                rdbGpi2Low.Text = "TIN2低电平";
                rdbGpi2High.Text = "TIN2高电平";
                labGpi2.Text = "触发输入TIN2状态";
                gbGpo1.Text = "GPO1功能测试";
                gbGpo2.Text = "GPO2功能测试";
                gbGpi1.Text = "GPI1功能测试";
                gbGpi2.Text = "GPI2功能测试";
                // btnClearData, btnGetBcc, btnSendData and labInputData caption a panel for
                // sending raw hex input. It includes a button captioned as computing a check code
                // for that input.
                btnClearData.Text = "清空数据";
                btnGetBcc.Text = "获取校验码";
                btnSendData.Text = "发送数据";
                labInputData.Text = "输入数据(HEX)";
                // This area's sections are numbered 1 to 3: gbNetParameter is 1,
                // gbDeviceDTUParameter 2 and groupBox3 3. They are assigned in the order 3, 2, 1.
                // btnGetReaderMacAddress is captioned as reading the device S/N.
                groupBox3.Text = "3.设备SerialNumber";
                btnGetReaderMacAddress.Text = "获取设备S/N";

                gbDeviceDTUParameter.Text = "2.设备4G网络通道参数管理";
                lbDeviceICCID.Text = "设备ICCID:";
                // Both Chinese branches space the three-character server and port labels out
                // character by character, presumably so they line up in width. The English branch
                // uses plain words.
                lb4GSocketServerAddr.Text = "服 务 器";
                lbProtocolType.Text = "协议类型";
                lb4GSocketServerPort.Text = "端 口 号";
                btnSetDtuSocketParameter.Text = "更新4G网络参数";
                btnGetDtuSocketParameter.Text = "获取4G网络参数";
                gbNetParameter.Text = "1.设备TCP/IP及WIFI网络参数管理";
                // label17 and label18 caption the TCP/IP and WiFi router parts of the network
                // settings. Their numbered names are the only link to those areas.
                label17.Text = "设备TCP/IP网络参数";
                labNetLinkMode.Text = "网络连接方式";
                labReaderGateWay.Text = "设备网关";
                labReaderNetMask.Text = "设备子网掩码";
                labReaderIP.Text = "设备IP地址";
                labNetWorkMode.Text = "网络工作模式";
                labTcpIpPort.Text = "网络端口号";
                // labRemoteServerIP's caption limits the remote server address to the case where
                // the device network mode is client.
                labRemoteServerIP.Text = "远端服务器IP(设备网络模式为客户端时有效)";
                label18.Text = "WIFI路由器参数";
                labWiFiPassword.Text = "WIFI密码";
                labEncryption.Text = "加密方式";
                labRouterSSID.Text = "路由器SSID";
                // lbSetNetParameter carries a please-wait message about network parameters being
                // reassigned. Its caption is written on every switch, whether or not it is shown
                // at the time.
                lbSetNetParameter.Text = "正在重新分配网络参数，请稍后";
                // As with the user parameters, the network default button's caption says defaults
                // take effect only after the update button is used.
                btnDefaultNetParameter.Text = "默认网络参数(注:默认参数需要更新才生效)";
                btnSetNetParameter.Text = "更新网络参数";
                btnGetNetParameter.Text = "获取网络参数";
                // This is a TextBox and not a label, so its Text is what the user can edit.
                // Setting it here replaces anything typed into it before the language switch.
                textBox2.Text = "注:设置成功后在下次重新启动时设备会自动和服务器建立网络连接,掉线会自动重连，永久在线";

                // The firmware steps are numbered 1 and 2 in the captions: first pick a file with
                // btOpenDeviceVerFile, then start the upgrade with btUpDeviceVerFile.
                groupBox9.Text = "升级设备固件";
                btOpenDeviceVerFile.Text = "1.选择设备固件";
                btUpDeviceVerFile.Text = "2.开始升级固件";
            }
            else if (languageIdx == 1)//繁体中文
            {
                //初始化
                cbDeviceType.Items.Clear();
                // The DevType order is the same as in the Simplified branch, and cbDeviceType
                // again takes m_MyDeviceType instead of 0.
                cbDeviceType.Items.Add("無源RFID設備");//DevType=0
                cbDeviceType.Items.Add("有源RFID設備");//DevType=1
                cbDeviceType.SelectedIndex = m_MyDeviceType;
                
                // Every list in this branch has the same entry count and order as in the
                // Simplified branch: 8, 3, 15, 5, 6, 4, 2 and 2 entries for the boxes refilled
                // here.
                cbDataOutPort.Items.Clear();
                cbDataOutPort.Items.Add("0-數據從USB/RS232接口輸出");
                cbDataOutPort.Items.Add("1-數據從有線或無線網絡輸出");
                cbDataOutPort.Items.Add("2-數據從RS485接口輸出(4G)");
                cbDataOutPort.Items.Add("3-數據從藍牙接口輸出");
                cbDataOutPort.Items.Add("4-數據從韋根接口輸出");
                cbDataOutPort.Items.Add("5-數據從模擬USB鍵盤輸出");
                cbDataOutPort.Items.Add("6-數據按ModbusTCP協議輸出");
                cbDataOutPort.Items.Add("7-數據按ModbusRTU協議輸出");
                cbDataOutPort.SelectedIndex = 0;
                
                cbDataOutFormat.Items.Clear();
                cbDataOutFormat.Items.Add("0-標準");
                cbDataOutFormat.Items.Add("1-Http");
                cbDataOutFormat.Items.Add("2-自定義");
                cbDataOutFormat.SelectedIndex = 0;
                
                cbUsbDataFormat.Items.Clear();
                cbUsbDataFormat.Items.Add("禁用(不輸出數據)");
                cbUsbDataFormat.Items.Add("韋根26輸出");
                cbUsbDataFormat.Items.Add("韋根34輸出");
                cbUsbDataFormat.Items.Add("12位元組EPC輸出");
                cbUsbDataFormat.Items.Add("12位元組TID輸出");
                cbUsbDataFormat.Items.Add("韋根26+回車");
                cbUsbDataFormat.Items.Add("韋根34+回車");
                cbUsbDataFormat.Items.Add("12位元組EPC+回車");
                cbUsbDataFormat.Items.Add("12位元組TID+回車");
                cbUsbDataFormat.Items.Add("韋根26十進位");
                cbUsbDataFormat.Items.Add("韋根34十進位");
                cbUsbDataFormat.Items.Add("韋根26十進位+回車");
                cbUsbDataFormat.Items.Add("韋根34十進位+回車");
                cbUsbDataFormat.Items.Add("韋根26_3H8D+回車");
                cbUsbDataFormat.Items.Add("韋根34_4H10D+回車");
                cbUsbDataFormat.SelectedIndex = 0;
                
                cbWgType.Items.Clear();
                cbWgType.Items.Add("韋根26");
                cbWgType.Items.Add("韋根34");
                cbWgType.Items.Add("韋根66");
                cbWgType.Items.Add("韋根32");
                cbWgType.Items.Add("TW韋根34");
                cbWgType.SelectedIndex = 0;

                cbbLockBank.Items.Clear();
                cbbLockBank.Items.Add("USER區");
                cbbLockBank.Items.Add("TID區");
                cbbLockBank.Items.Add("EPC區");
                cbbLockBank.Items.Add("訪問密碼");
                cbbLockBank.Items.Add("銷毀密碼");
                cbbLockBank.Items.Add("全部區域");
                cbbLockBank.SelectedIndex = 0;
                
                cbRegion.Items.Clear();
                cbRegion.Items.Add("NULL(自動調用上次使用的區域規範)");
                cbRegion.Items.Add("美標 ( 902.75 to 927.25 MHz )");
                cbRegion.Items.Add("歐標 ( 865.1 to 867.9 MHz )");
                cbRegion.Items.Add("中國( 920.25-924.75 MHz )");
                cbRegion.SelectedIndex = 0;
                
                cbMyMask.Items.Clear();
                cbMyMask.Items.Add("正向匹配");
                cbMyMask.Items.Add("反向匹配");
                cbMyMask.SelectedIndex = 0;

                //Mask
                cbMyMask1.Items.Clear();
                cbMyMask1.Items.Add("正向匹配");
                cbMyMask1.Items.Add("反向匹配");
                cbMyMask1.SelectedIndex = 0;
                
                
                // The header positions in this branch match the Simplified branch, so moving a
                // grid column in the designer needs the same index change in all three branches.
                dataGridViewMultiAntInv.Columns[0].HeaderCell.Value = "序號";
                dataGridViewMultiAntInv.Columns[1].HeaderCell.Value = "標籤數據";
                dataGridViewMultiAntInv.Columns[2].HeaderCell.Value = "ASCII";
                dataGridViewMultiAntInv.Columns[3].HeaderCell.Value = "標籤PC值";
                dataGridViewMultiAntInv.Columns[4].HeaderCell.Value = "次數";
                dataGridViewMultiAntInv.Columns[5].HeaderCell.Value = "Rssi值";
                dataGridViewMultiAntInv.Columns[6].HeaderCell.Value = "天線號";
                dataGridViewMultiAntInv.Columns[7].HeaderCell.Value = "時間";
                dataGridViewMultiAntInv.Columns[8].HeaderCell.Value = "WG55";
                dataGridViewMultiAntInv.Columns[9].HeaderCell.Value = "設備地址/備註";
                

                dataGridViewWbActiveInv.Columns[0].HeaderCell.Value = "序號";
                dataGridViewWbActiveInv.Columns[1].HeaderCell.Value = "標籤數據";
                dataGridViewWbActiveInv.Columns[2].HeaderCell.Value = "標籤PC值";
                dataGridViewWbActiveInv.Columns[3].HeaderCell.Value = "次數";
                dataGridViewWbActiveInv.Columns[4].HeaderCell.Value = "Rssi值";
                dataGridViewWbActiveInv.Columns[5].HeaderCell.Value = "天線號";
                dataGridViewWbActiveInv.Columns[6].HeaderCell.Value = "時間";
                dataGridViewWbActiveInv.Columns[7].HeaderCell.Value = "設備地址/備註";
                

                dataGridViewRW.Columns[0].HeaderCell.Value = "序號";
                dataGridViewRW.Columns[1].HeaderCell.Value = "標籤PC值";
                dataGridViewRW.Columns[2].HeaderCell.Value = "標籤EPC數據";
                dataGridViewRW.Columns[3].HeaderCell.Value = "讀取數據";
                dataGridViewRW.Columns[4].HeaderCell.Value = "ASCII";
                dataGridViewRW.Columns[5].HeaderCell.Value = "Rssi值";
                dataGridViewRW.Columns[6].HeaderCell.Value = "天線號";

                dataGridViewBuf.Columns[0].HeaderCell.Value = "序號";
                dataGridViewBuf.Columns[1].HeaderCell.Value = "標籤數據";
                dataGridViewBuf.Columns[2].HeaderCell.Value = "標籤PC值";
                dataGridViewBuf.Columns[3].HeaderCell.Value = "次數";
                dataGridViewBuf.Columns[4].HeaderCell.Value = "Rssi值";
                dataGridViewBuf.Columns[5].HeaderCell.Value = "天線號";
                dataGridViewBuf.Columns[6].HeaderCell.Value = "讀取時間";
                dataGridViewBuf.Columns[7].HeaderCell.Value = "WG55";
                dataGridViewBuf.Columns[8].HeaderCell.Value = "設備地址/備註";

                //Vip
                dgvDeviceVipList.Columns[0].HeaderCell.Value = "序號";
                dgvDeviceVipList.Columns[1].HeaderCell.Value = "Vip名單";
                dgvDeviceVipList.Columns[2].HeaderCell.Value = "備註";

                //4Byte
                dgvTidSn.Columns[0].HeaderCell.Value = "序號";
                dgvTidSn.Columns[1].HeaderCell.Value = "Vip名單";
                dgvTidSn.Columns[2].HeaderCell.Value = "備註";
                
                
                
                
                
                
                
                Menu_SystemManage.Text = "系統管理(S)";
                Menu_UserManage.Text = "用戶管理";
                Menu_SystemLog.Text = "系統日誌";

                Menu_Device.Text = "設備管理(D)";
                Menu_DeviceUserParameter.Text = "設備用戶參數管理";
                Menu_DeviceRfAntParameter.Text = "設備RF參數管理";
                Menu_DeviceVipTagManage.Text = "設備VIP卡號管理(12字節)";
                Menu_DeviceVipTagManage4Byte.Text = "設備VIP卡號管理(4字節)";
                Menu_DeviceBuffDataManage.Text = "設備緩存記錄管理";
                Menu_DeviceAutoReadTimeSlot.Text = "設備主動尋卡時段管理";
                Menu_DeviceGpioTest.Text = "設備GPIO功能測試";
                Menu_DeviceOtherParameter.Text = "設備其他參數管理";
                Menu_DeviceVerUpData.Text = "升級設備固件";
                
                Menu_TagManage.Text = "標籤管理(T)";               
                Menu_InventoryTag.Text = "快速尋標籤(掃描標籤)";
                Menu_TagAccess.Text = "標籤操作(讀寫標籤)";
                Menu_ActiveDeviceInventoryTag.Text = "有源設備快速尋標籤";
                Menu_ModBusRtuTcpTest.Text = "ModBusRtuTcp測試";

                // The help menu uses 説明 here, while the Simplified branch uses 帮助; both keep the
                // (H) letter.
                Menu_SystemHelp.Text = "説明(H)";
                Menu_Chm.Text = "系統幫助文檔";
                Menu_About.Text = "關於本軟體";

                
                labOperationRecords.Text = "操作記錄:";
                labDeviceVer.Text = "當前設備版本號:";
                
                ckDisplayLog.Text = "顯示通訊資料";
                labDeviceType.Text = "設備類型:";

                btnGetDeviceVersion.Text = "讀取設備版本號";
                btnRestDevice.Text = ">重新啟動設備 ";


                gbConnectType.Text = "設備/通訊方式";
                butSearchIP.Text = "<<搜索RFID設備>>";
                rdbTcpIp.Text = "使用TCP/IP網路通訊";
                rdbRS232.Text = "使用RS232或RS485通訊";

                gbTcpIpConnect.Text = "TCP/IP網路連接";
                labNetXyType.Text = "設備網路協定類型";

                gbRS232Connect.Text = "RS232串口/RS485連接";
                btnRefreshComPort.Text = "刷新電腦串口號 ";
                btnDisconnectRs232.Text = "斷開RFID設備 ";
                btnConnectRs232.Text = "連接RFID設備 ";
                // In the Traditional branch the baud label and the RS485 baud label below it use
                // different, space-padded text from the Simplified branch. Alignment depends on
                // that padding.
                labBaudrate.Text = " 速 率:";

                labComProt.Text = "串口號:";

                ckDeviceOnlineCheck.Text = "啟用設備心跳檢測";
                labServerAddr.Text = "服務器IP地址:";
                labServerPort.Text = "服務器埠號:";
                // butStartServer has no trailing space in this branch, while the Simplified
                // caption has one; the connect and disconnect captions here keep theirs.
                butStartServer.Text = "啟動TCP服務器";

                labCReaderIP.Text = "設備IP:";
                labCReaderProt.Text = "設備埠號:";
                btnDisconnectTcp.Text = "斷開RFID設備 ";
                btnConnectTcp.Text = "連接RFID設備 ";



                tabCtrMain.Text = "";
                PagInventoryTag.Text = "快速尋卡/標籤[X]";
                // This branch captions PagTagAccess before PagActiveDeviceInventoryTag, the
                // reverse of the Simplified branch. Each line targets one page by name, so the
                // order makes no difference.
                PagTagAccess.Text = "18000-6C標籤操作[X]";
                PagActiveDeviceInventoryTag.Text = "有源設備快速尋標籤[X]";
                PagDeviceUserParameter.Text = "設備用戶參數管理[X]";
                PagDeviceRfAntParameter.Text = "設備RF參數管理[X]";
                PagDeviceBuffDataManage.Text = "緩存記錄管理[X]";
                PagDeviceGpioTest.Text = "GPIO功能測試[X]";
                PagDeviceVipTagManage.Text = "設備VIP卡號管理(12字節)[X]";
                PagDeviceVipTagManage4Byte.Text = "設備VIP卡號管理(4字節)[X]";
                PagDeviceAutoReadTimeSlot.Text = "主動尋卡時段管理[X]";
                PagDeviceOtherParameter.Text = "其他參數管理[X]";
                PagDeviceVerUpData.Text = "升級設備固件[X]";

                gbMultiAntFastInv.Text = "單週期尋標籤(使能的所有天線掃描1次為1個週期)";
                ckDevicesCycles.Text = "設備按次數主動重複執行";
                btRealTimeInventory.Text = "開始尋標籤";
                labCycles.Text = "重複執行次數";
                ckNewLine.Text = "獨立行顯示";
                labCountData2.Text = "累計資料(條)";
                labMinRssi.Text = "Min Rssi";
                labMaxRssi.Text = "Max Rssi";
                
                gbDataExportXlsTable.Text = "把數據導到xls表";
                butExportInvDataWg55.Text = "導出WG55";
                butClearInv.Text = "清除資料";
                butExportInvData.Text = "導出數據";

                gbSwitchWorkingMode.Text = "切換工作模式";
                labUserWorkMode2.Text = "狀態，可接收設備回傳的資料";
                labUserWorkMode1.Text = "注:此模式軟體接收線程處於打開";
                ckSwitchUserWorkMode.Text = "切換到用戶配置模式";

                gbCountData.Text = "統計資料";
                labCountData1.Text = "標籤總數量(個)：";
                labCountData3.Text = "累計運行(毫秒)：";
                butClearInventory.Text = "清除資料";
                butSotpInventory.Text = "停止尋標籤";
                butStartInventory.Text = "開始尋標籤";
                ckTagList.Text = "重複標籤過濾";
                labTime.Text = "掃描時間(1-255)*100Ms：";
                labPower10to33.Text = "功率(10-33)：";
                labAnt1to64.Text = "天線號(1-64)：";

                labMask.Text = "Mask:";
                labMaskMode.Text = "匹配方式";
                labMaskLen.Text = "長度";
                labMaskAddr.Text = "地址";
                ckMyMask.Text = "啟用Mask過濾";
                

                gbReadWriteTags.Text = "1.讀寫標籤";
                ckSelectSpecificTag.Text = "指定EPC讀寫標籤  EPC編號:";
                btnWriteTag.Text = "寫入資料";
                btnReadTag.Text = "讀取數據";
                btnKWriteTag.Text = "寫入資料";
                gbReadData.Text = "標籤數據";
                butClearReadData.Text = "清除列表資料";
                butExportReadData.Text = "導出列表數據";
                cbRAscii.Text = "把標籤數據轉ASCII碼並添加到列表中";
                PagTheTagIsBoundToTheReader.Text = "3.標籤與設備授權碼綁定";
                labDeviceAuthorizationCode.Text = "當前設備授權碼:";
                btnTagAuth.Text = "寫設備授權碼到標籤中";
                PagKillTag.Text = "4.銷毀標籤";
                btnKillTag.Text = "銷毀標籤(Kill)";
                labKillTagPwd.Text = "銷毀密碼(HEX):";
                PagLockUnlockTags.Text = "2.鎖定/解鎖標籤";
                btnULockTag.Text = "解鎖標籤";
                labLockBank.Text = "標籤記憶體區域:";
                labLuAccessPwd.Text = "訪問密碼(HEX):";
                btnLockTag.Text = "鎖定標籤";
                ckSelectSpecificTag.Text = "指定EPC讀寫標籤  EPC編號:";
                btnWriteTag.Text = "寫入資料";
                btnReadTag.Text = "讀取數據";
                rbKWrite16_1.Text = "16進制加1";
                ckKWriteTag.Text = "資料寫入成功後尾號";
                rbKWrite10_1.Text = "10進制加1";
                btnKWriteTag.Text = "寫入資料";
                gbNoneWriteEPC.Text = "1.1正常讀寫標籤";
                gbQuicklyWriteEPC.Text = "1.2快速寫標籤資料";
                labTagAccessPaw.Text = "標籤訪問密碼:";
                labAccessBank.Text = "記憶體區域";
                labStartAddress.Text = "開始位址(WORD):";
                lablength.Text = "數據長度(WORD):";
                labAntNo.Text = "使用天線號:";
                gbInventoryRecordManage.Text = "緩存記錄";
                butClearDeviceRecords.Text = "清除列表資料";
                butExportDeviceRecords.Text = "導出列表數據";
                butGetDeviceRecords.Text = "下載緩存記錄";
                gbDeviceIDandTime.Text = "(1)設備ID/時間";
                btnSetReaderTime.Text = "設置設備時間";
                labReaderID.Text = "設備ID號";
                btnGetReaderTime.Text = "獲取設備時間";
                btnGetReaderIDName.Text = "獲取設備ID號";
                labReaderTime.Text = "設備當前時間";
                btnSetReaderIDName.Text = "設置設備ID號";
                gbUserConfig.Text = "(2)設備用戶參數管理";
                gbModbusTcpRtu.Text = "(2.14)ModbusTCP/RTU參數";
                gbInvAccesspwd.Text = "(2.12)訪問密碼";
                gbGiveCode.Text = "(2.8)讀寫器加密設置";
                gbDataOutPort.Text = "(2.7)主動及觸發模式下卡號數據輸出設置";
                gbUsbDataFormat.Text = "(2.9)類比USB鍵盤輸出設置";
                gbAlivePackage.Text = "(2.11)設備心跳包、天線尋卡結束包、設備位址設置";
                gbWgFormatConfig.Text = "(2.10)韋根資料格式設置";
                gbXParameters.Text = "(2.13)設備其他參數";
                gbTidNoPass.Text = "(2.2)尋卡成功時卡號驗證未通過繼電器聯動設置(需設備支援)";
                gbBeep.Text = "(2.3)蜂鳴器參數";
                gbTidPass.Text = "(2.1)尋卡成功時卡號驗證通過繼電器聯動設置(需設備支援)";
                gbSaveDataConfig.Text = "(2.4)尋卡時資料是否保存";
                gbReaderWorkMode.Text = "(2.6)設備尋卡模式設置";
                gbInvTagConfig.Text = "(2.5)設備尋卡參數設置";
                ckModbusRwSuccessCountUpEn.Text = "上報讀/寫卡成功次數";
                laRS485BaudRate.Text = " 速率:";
                ckModbusAutoOutEn.Text = "主動上報讀卡資料(一卡一報)";
                cbSaveModbusEPC.Text = "數據保留";
                labInvAccesspwd.Text = "訪問密碼(快速尋卡資料塊為非EPC時有效)";
                labInvAccesspwd4ByteHex.Text = "(4Byte-Hex)";
                labGiveCodeNote3.Text = "設備授權碼";
                labGiveCodeNote2.Text = "非0唯讀經過授權碼相同的設備授權的標籤)";
                labGiveCodeNote1.Text = "設備授權碼(4位元，默認為0設備讀所有標籤，";
                labDataOutNote2.Text = "主動模式和觸發模式資料輸出設置：";
                labDataOutNote1.Text = "(注:主從模式下資料從發送埠返回)";
                lbDataFormat.Text = "資料格式";
                labUsbDataFormatNote1.Text = "(注:此功能僅雙USB口髮卡器有效)";
                labUsbDataFormatNote2.Text = "輸出格式：";
                cbDisabledAntPackage.Text = "禁用天線尋卡結束包";
                labReaderAddr.Text = "設備位址(Modbus站號)";
                labDeviceGroupNo.Text = "設備群組號";
                labReaderAlivePackage.Text = "設備心跳包間隔";
                labx1sNote.Text = "秒發送一次(間隔值大於0才有效)";
                labWGBitS.Text = "數據開始位(Bit)";
                label22.Text = "(預設值15)";
                label21.Text = "(預設值0)";
                label2.Text = "(預設值0)";
                labWGByteS.Text = "開始位址(Byte)";
                labWiegandProtocol.Text = "韋根協議格式";
                labWgPulseCycle.Text = "脈衝週期(*100us)";
                ckRTCEn.Text = "尋卡返回卡號帶時間(注:啟用帶時間尋卡速度會變慢)";
                ckFDeviceDINStatusDataEn.Text = "禁用外部觸發模式下觸發狀態開始通知包及結束通知包";
                labGpo2NotPassTime.Text = "(*100ms) 後自動斷開";
                labGpo2NotPass.Text = "第二組繼電器閉合(吸合)";
                labGpo1NotPassTime.Text = "(*100ms) 後自動斷開";
                labGpo1NotPass.Text = "第一組繼電器閉合(吸合)";
                rdbEnabledBeep.Text = "啟用蜂鳴器";
                rdbDisabledBeep.Text = "禁用蜂鳴器";
                labGpo2PassTime.Text = "(*100ms) 後自動斷開";
                labGpo2Pass.Text = "第二組繼電器閉合(吸合)";
                labGpo1PassTime.Text = "(*100ms) 後自動斷開";
                labGpo1Pass.Text = "第一組繼電器閉合(吸合)";
                rdbSaveData.Text = "保存尋卡資料";
                rdbNoSaveData.Text = "不保存尋卡資料";
                btnSetUserConfig.Text = "更新用戶參數";
                btnGetUserConfig.Text = "獲取用戶參數";
                btnDefaultUserConfig.Text = "默認用戶參數(注:需更新才會生效)";

                labTriggerWork.Text = "當觸發腳斷開後設備繼續尋卡";
                labDelayxS.Text = "秒後自動停止尋卡";
                rdbExternalTriggerMode.Text = "外部觸發模式(外部觸發腳短接到地線設備開始尋卡)";
                rdbMasterAndSlaveMode.Text = "主從模式(通過後臺指令尋卡)";
                rdbTimingMode.Text = "主動模式(設備上電後主動尋卡)";
                labTagDataType.Text = "快速尋卡時讀取的資料塊";
                ckTagCtlEn.Text = "尋卡成功時 標籤資料的第";
                labInvSpeedx100ms.Text = "(*100ms)";
                labReadTagInterval.Text = "主動及外部觸發模式下迴圈尋卡停頓時間間隔";
                labSavex1S.Text = "(*1秒)";
                labSaveTime.Text = "尋卡時相同卡號上傳間隔(即重複卡號過濾)";
                labWord1.Text = "(Byte)等於";
                labWord2.Text = "第";
                labWord3.Text = "(Byte)等於";
                labWord4.Text = "第";
                labWord5.Text = "路繼電器閉合(吸合)";
                labCtlWorkTimerx100ms.Text = "(*100ms)後自動斷開";
                gbTagDataCustomFormat.Text = "(2.15)標籤數據按自定義格式輸出 包頭2Byte+標籤數據NByte+包尾2Byte";

                gbCmdRegion.Text = "(1)射頻規範";
                raAntWorkTimerX10ms.Text = "x10ms";
                raAntWorkTimerX100ms.Text = "x100ms";
                labWorkTimerNx.Text = "天線工作時長(單位Nx100或10ms)";
                cbRealWorkant58.Text = "天線58";
                cbRealWorkant50.Text = "天線50";
                cbRealWorkant51.Text = "天線51";
                cbRealWorkant52.Text = "天線52";
                check4964All.Text = "全選/反選（49->64）";
                cbRealWorkant49.Text = "天線49";
                cbRealWorkant54.Text = "天線54";
                cbRealWorkant61.Text = "天線61";
                cbRealWorkant55.Text = "天線55";
                cbRealWorkant64.Text = "天線64";
                cbRealWorkant56.Text = "天線56";
                cbRealWorkant63.Text = "天線63";
                cbRealWorkant53.Text = "天線53";
                cbRealWorkant62.Text = "天線62";
                labNumber4.Text = "編號-----功率dBm-x100/10ms";
                cbRealWorkant57.Text = "天線57";
                cbRealWorkant59.Text = "天線59";
                cbRealWorkant60.Text = "天線60";
                check0116All.Text = "全選/反選（01->16）";
                labNumber1.Text = "編號-----功率dBm-x100/10ms";
                cbRealWorkant01.Text = "天線01";
                cbRealWorkant02.Text = "天線02";
                cbRealWorkant03.Text = "天線03";
                cbRealWorkant04.Text = "天線04";
                cbRealWorkant13.Text = "天線13";
                cbRealWorkant16.Text = "天線16";
                cbRealWorkant15.Text = "天線15";
                cbRealWorkant14.Text = "天線14";
                cbRealWorkant06.Text = "天線06";
                cbRealWorkant07.Text = "天線07";
                cbRealWorkant08.Text = "天線08";
                cbRealWorkant05.Text = "天線05";
                cbRealWorkant09.Text = "天線09";
                cbRealWorkant12.Text = "天線12";
                cbRealWorkant11.Text = "天線11";
                cbRealWorkant10.Text = "天線10";
                cbRealWorkant42.Text = "天線42";
                cbRealWorkant34.Text = "天線34";
                cbRealWorkant35.Text = "天線35";
                cbRealWorkant36.Text = "天線36";
                check3348All.Text = "全選/反選（33->48）";
                cbRealWorkant33.Text = "天線33";
                cbRealWorkant38.Text = "天線38";
                cbRealWorkant45.Text = "天線45";
                cbRealWorkant39.Text = "天線39";
                cbRealWorkant48.Text = "天線48";
                cbRealWorkant40.Text = "天線40";
                cbRealWorkant47.Text = "天線47";
                cbRealWorkant37.Text = "天線37";
                cbRealWorkant46.Text = "天線46";
                labNumber3.Text = "編號-----功率dBm-x100/10ms";
                cbRealWorkant41.Text = "天線41";
                cbRealWorkant43.Text = "天線43";
                cbRealWorkant44.Text = "天線44";
                cbRealWorkant26.Text = "天線26";
                cbRealWorkant18.Text = "天線18";
                cbRealWorkant19.Text = "天線19";
                cbRealWorkant20.Text = "天線20";
                check1732All.Text = "全選/反選（17->32）";
                cbRealWorkant17.Text = "天線17";
                cbRealWorkant22.Text = "天線22";
                cbRealWorkant29.Text = "天線29";
                cbRealWorkant23.Text = "天線23";
                cbRealWorkant32.Text = "天線32";
                cbRealWorkant24.Text = "天線24";
                cbRealWorkant31.Text = "天線31";
                cbRealWorkant21.Text = "天線21";
                cbRealWorkant30.Text = "天線30";
                labNumber2.Text = "編號-----功率dBm-x100/10ms";
                cbRealWorkant25.Text = "天線25";
                cbRealWorkant27.Text = "天線27";
                cbRealWorkant28.Text = "天線28";
                label7.Text = "MHz";
                btnSetAntParameter.Text = "設置RF天線參數";
                labRegion1.Text = "區域選擇:";
                btnGetAntParameter.Text = "獲取RF天線參數";
                label40.Text = "MHz--";
                labRegion2.Text = "頻譜範圍:";







                gbWbDataExportXlsTable.Text = "接收標籤信息";
                btWbInventory.Text = "開始尋標籤";
                butExportWbInvData.Text = "導出數據";
                butClearWbInv.Text = "清除數據";
                lbActiveNo1.Text = "累計數據(條)";
                lbActiveNo2.Text = "數量";
                ckNewLine1.Text = "獨立行顯示";
                labMaskMode1.Text = "匹配方式";
                labMaskLen1.Text = "長度";
                labMaskAddr1.Text = "地址";
                ckMyMask1.Text = "啟用Mask過濾";

                gbWbAntParameter.Text = "(1)有源設備RF參數管理";
                label9.Text = "空中速率";
                label10.Text = "通信通道";
                label11.Text = "發射功率";
                label12.Text = "天線增益";
                btnGetWbAntParameter.Text = "獲取RF天線參數";
                btnSetWbAntParameter.Text = "設置RF天線參數";

                gbRfRegister.Text = "(4)寄存器操作(慎用)";
                butLand.Text = "登陸";
                labPassword9.Text = "九位操作密碼";
                gbLinkProfile.Text = "(2)Link Profile 選擇";
                butSetLinkProfile.Text = "設置速率";
                butGetLinkProfile.Text = "獲取速率";
                gbAlgorithmSelect.Text = "(3)算法設置";
                btnDefaultRfAlgorithm.Text = "預設值";
                labMaxQ.Text = "最大Q值";
                butSetRfAlgorithm.Text = "設置算法";
                butGetRfAlgorithm.Text = "獲取算法";
                labMinQ.Text = "最小Q值";
                labTmult.Text = "閥值乘數";
                labStartQ.Text = "初始Q值";
                labQueryCount.Text = "重試次數";
                labABTum.Text = "翻轉(A/B)";
                labAlgorithm.Text = "算法";
                labQuery.Text = "通話選擇";
                labRegisterType.Text = "寄存器類型";
                labRegisterAddressR.Text = "寄存器地址(H)";
                labRegisterValueR.Text = "寄存器值(H)";
                labRegisterAddressW.Text = "寄存器地址(H)";
                labRegisterValueW.Text = "寄存器值(H)";
                butRead.Text = "讀取";
                butWrite.Text = "寫入";

                //Vip
                checkBox1.Text = "全選/反選";
                butExportDeviceVipList.Text = "導出列表數據";
                butClearDeviceVipList.Text = "清除列表資料";
                btOpenVipListFile.Text = "從檔導入資料";
                btSendVipListToDevice.Text = "更新資料到設備中";
                btDeleteDevice12ByteVipList.Text = "刪除VIP";
                butClearData.Text = "Clear";
                butExportData.Text = "ExportData";
                butGetDeviceVipList.Text = "下載設備中VIP資料";
                gbCurrentTidSnVipInfoManage.Text = "1.當前設備VIP資訊管理";
                gbGetDeviceTidSnVip.Text = "2.下載設備中所有VIP卡號";
                btDeleteDeviceWG55VipList.Text = "刪除設備中所有VIP";

                //4Byte
                checkBox3.Text = "全選/反選";
                butExportDeviceW55VipList.Text = "導出";
                butClearDeviceW55VipList.Text = "清除";
                btOpenEpcVipListFile.Text = "導入4Byte格式VIP資料";
                btOpenWg55VipListFile.Text = "導入W55格式VIP資料";
                btSend4ByteVipListToDevice.Text = "更新到設備中";
                button2.Text = "Clear";
                button3.Text = "ExportData";
                btGetDeviceWG55VipList.Text = "下載設備中VIP資料";
                gbCurrentWG55VipInfoManage.Text = "1.當前設備VIP資訊管理";
                gbGetDeviceWG55Vip.Text = "2.下載設備中所有VIP卡號";
                
                butSetDeviceAutoReadTimeSlot.Text = "更新主動模式下自動尋卡時段";
                butGetDeviceAutoReadTimeSlot.Text = "獲取主動模式下自動尋卡時段";
                
                lbWeek7.Text = "星期日";
                lbWeek6.Text = "星期六";
                lbWeek5.Text = "星期五";
                lbWeek4.Text = "星期四";
                lbWeek3.Text = "星期三";
                lbWeek2.Text = "星期二";

                butWeek7.Text = "全天尋卡";
                butWeek6.Text = "全天尋卡";
                butWeek5.Text = "全天尋卡";
                butWeek4.Text = "全天尋卡";
                butWeek3.Text = "全天尋卡";
                butWeek2.Text = "全天尋卡";
                // As in the Simplified branch, the period and day captions are assigned out of
                // order, which has no effect because each one targets its own control.
                TimeSlotD.Text = "時段D";

                butWeek1.Text = "全天尋卡";
                lbWeek1.Text = "星期一";

                TimeSlotC.Text = "時段C";
                TimeSlotA.Text = "時段A";
                TimeSlotB.Text = "時段B";

                gbDeviceGpio.Text = "(2)GPIO功能測試";
                btnReadGpiValue.Text = "同時獲取GPI1(TIN1)和GPI2(TIN2)狀態";
                btnWriteGpo1Value.Text = "設置GPO1狀態";
                rdbGpo1Low.Text = "斷開(釋放)";
                labGpo1.Text = "繼電器1(GPO1):";
                rdbGpo1High.Text = "閉合(吸合)";
                rdbGpo2Low.Text = "斷開(釋放)";
                labGpo2.Text = "繼電器2(GPO2):";
                btnWriteGpo2Value.Text = "設置GPO2狀態";
                rdbGpo2High.Text = "閉合(吸合)";
                btnReadGpi1Value.Text = "獲取GPI1狀態";
                rdbGpi1Low.Text = "TIN1低電平";
                rdbGpi1High.Text = "TIN1高電平";
                labGpi1.Text = "觸發輸入TIN1狀態";
                btnReadGpi2Value.Text = "獲取GPI2狀態";
                rdbGpi2Low.Text = "TIN2低電平";
                rdbGpi2High.Text = "TIN2高電平";
                labGpi2.Text = "觸發輸入TIN2狀態";
                gbGpo1.Text = "GPO1功能測試";
                gbGpo2.Text = "GPO2功能測試";
                gbGpi1.Text = "GPI1功能測試";
                gbGpi2.Text = "GPI2功能測試";
                btnClearData.Text = "清空數據";
                btnGetBcc.Text = "獲取校驗碼";
                btnSendData.Text = "發送資料";
                labInputData.Text = "輸入資料(HEX)";
                groupBox3.Text = "3.設備SerialNumber";
                btnGetReaderMacAddress.Text = "獲取設備S/N";


                gbDeviceDTUParameter.Text = "2.設備4G網絡通道參數管理";
                lbDeviceICCID.Text = "設備ICCID:";
                lb4GSocketServerAddr.Text = "伺 服 器";
                lbProtocolType.Text = "協議類型";
                lb4GSocketServerPort.Text = "端 口 號";
                btnSetDtuSocketParameter.Text = "更新4G網路參數";
                btnGetDtuSocketParameter.Text = "獲取4G網路參數";
                gbNetParameter.Text = "1.設備TCP/IP及WIFI網路參數管理";
                label17.Text = "設備TCP/IP網路參數";
                labNetLinkMode.Text = "網路連接方式";
                labReaderGateWay.Text = "設備閘道";
                labReaderNetMask.Text = "設備子網遮罩";
                labReaderIP.Text = "設備IP位址";
                labNetWorkMode.Text = "網路工作模式";
                labTcpIpPort.Text = "網路埠號";
                labRemoteServerIP.Text = "遠端伺服器IP(設備網路模式為用戶端時有效)";
                label18.Text = "WIFI路由器參數";
                labWiFiPassword.Text = "WIFI密碼";
                labEncryption.Text = "加密方式";
                labRouterSSID.Text = "路由器SSID";
                lbSetNetParameter.Text = "正在重新分配網路參數，請稍後";
                btnDefaultNetParameter.Text = "默認網路參數(注:默認參數需要更新才生效)";
                btnSetNetParameter.Text = "更新網路參數";
                btnGetNetParameter.Text = "獲取網路參數";
                textBox2.Text = "注:設置成功後在下次重新啟動時設備會自動和伺服器建立網路連接,掉線會自動重連，永久線上";
                groupBox9.Text = "升級設備固件";
                btOpenDeviceVerFile.Text = "1.選擇設備固件";
                btUpDeviceVerFile.Text = "2.開始升級固件";
            }
            else if (languageIdx == 2)//英文
            {
                //初始化
                cbDeviceType.Items.Clear();
                cbDeviceType.Items.Add("Passive RFID Device");//DevType=0
                cbDeviceType.Items.Add("Active RFID device");//DevType=1
                // Same rule as the other branches: the item order must match DevType 0 and 1, and
                // m_MyDeviceType must be a valid index or the setter throws.
                cbDeviceType.SelectedIndex = m_MyDeviceType;
                
                cbDataOutPort.Items.Clear();
                cbDataOutPort.Items.Add("0-Data From USB/RS232Port Output");
                cbDataOutPort.Items.Add("1-Data From TCP/WIFI Port Output");
                cbDataOutPort.Items.Add("2-Data From RS485 Port Output(4G)");
                cbDataOutPort.Items.Add("3-Data From BluetoothPort Output");
                cbDataOutPort.Items.Add("4-Data From Wiegand Port Output");
                cbDataOutPort.Items.Add("5-Data Analog UsbKeyboard Output");
                cbDataOutPort.Items.Add("6-Data From ModbusTCP Output");
                cbDataOutPort.Items.Add("7-Data From ModbusRTU Output");
                cbDataOutPort.SelectedIndex = 0;
                
                cbDataOutFormat.Items.Clear();
                cbDataOutFormat.Items.Add("0-Norm");
                cbDataOutFormat.Items.Add("1-Http");
                cbDataOutFormat.Items.Add("2-Custom");
                cbDataOutFormat.SelectedIndex = 0;
                
                cbUsbDataFormat.Items.Clear();
                cbUsbDataFormat.Items.Add("Disable(no output data)");
                cbUsbDataFormat.Items.Add("Wiegand26 Output");
                cbUsbDataFormat.Items.Add("Wiegand34 Output");
                cbUsbDataFormat.Items.Add("12ByteEPC Output");
                cbUsbDataFormat.Items.Add("12ByteTID Output");
                cbUsbDataFormat.Items.Add("Wiegand26+Enter");
                cbUsbDataFormat.Items.Add("Wiegand34+Enter");
                cbUsbDataFormat.Items.Add("12ByteEPC+Enter");
                cbUsbDataFormat.Items.Add("12ByteTID+Enter");
                cbUsbDataFormat.Items.Add("Wiegand26Decimal");
                cbUsbDataFormat.Items.Add("Wiegand34Decimal");
                cbUsbDataFormat.Items.Add("Wiegand26Decimal+Enter");
                cbUsbDataFormat.Items.Add("Wiegand34Decimal+Enter");
                cbUsbDataFormat.Items.Add("Wiegand26_3H8D+Enter");
                cbUsbDataFormat.Items.Add("Wiegand34_4H10D+Enter");
                cbUsbDataFormat.SelectedIndex = 0;
                
                cbWgType.Items.Clear();
                cbWgType.Items.Add("Wiegand26");
                cbWgType.Items.Add("Wiegand34");
                cbWgType.Items.Add("Wiegand66");
                cbWgType.Items.Add("Wiegand32");
                cbWgType.Items.Add("TWWiegand34");
                cbWgType.SelectedIndex = 0;

                cbbLockBank.Items.Clear();
                cbbLockBank.Items.Add("USER Area");
                cbbLockBank.Items.Add("TID Area");
                cbbLockBank.Items.Add("EPC Area");
                cbbLockBank.Items.Add("Access Password");
                cbbLockBank.Items.Add("Kill password");
                cbbLockBank.Items.Add("All Areas");
                cbbLockBank.SelectedIndex = 0;
                
                cbRegion.Items.Clear();
                cbRegion.Items.Add("NULL(Use the last area specification)");
                cbRegion.Items.Add("FCC ( 902.75 to 927.25 MHz )");
                cbRegion.Items.Add("ETSI ( 865.1 to 867.9 MHz )");
                cbRegion.Items.Add("China( 920.25-924.75 MHz )");
                cbRegion.SelectedIndex = 0;
                
                cbMyMask.Items.Clear();
                cbMyMask.Items.Add("Match");
                cbMyMask.Items.Add("NoMatch");
                cbMyMask.SelectedIndex = 0;

                //Mask
                cbMyMask1.Items.Clear();
                cbMyMask1.Items.Add("Match");
                cbMyMask1.Items.Add("NoMatch");
                cbMyMask1.SelectedIndex = 0;
                
                
                // The English headers keep the same positions as the Chinese ones: No. at 0, Tag
                // Data at 1, ASCII at 2 and so on up to the device address at 9.
                dataGridViewMultiAntInv.Columns[0].HeaderCell.Value = "No.";
                dataGridViewMultiAntInv.Columns[1].HeaderCell.Value = "Tag Data";
                dataGridViewMultiAntInv.Columns[2].HeaderCell.Value = "ASCII";
                dataGridViewMultiAntInv.Columns[3].HeaderCell.Value = "PcValue";
                dataGridViewMultiAntInv.Columns[4].HeaderCell.Value = "Total";
                dataGridViewMultiAntInv.Columns[5].HeaderCell.Value = "RssiValue";
                dataGridViewMultiAntInv.Columns[6].HeaderCell.Value = "AntNo";
                dataGridViewMultiAntInv.Columns[7].HeaderCell.Value = "Time";
                dataGridViewMultiAntInv.Columns[8].HeaderCell.Value = "WG55";
                dataGridViewMultiAntInv.Columns[9].HeaderCell.Value = "DeviceAddress/Remarks";
                

                dataGridViewWbActiveInv.Columns[0].HeaderCell.Value = "No.";
                dataGridViewWbActiveInv.Columns[1].HeaderCell.Value = "Tag Data";
                dataGridViewWbActiveInv.Columns[2].HeaderCell.Value = "PcValue";
                dataGridViewWbActiveInv.Columns[3].HeaderCell.Value = "Total";
                dataGridViewWbActiveInv.Columns[4].HeaderCell.Value = "RssiValue";
                dataGridViewWbActiveInv.Columns[5].HeaderCell.Value = "AntNo";
                dataGridViewWbActiveInv.Columns[6].HeaderCell.Value = "Time";
                dataGridViewWbActiveInv.Columns[7].HeaderCell.Value = "DeviceAddress/Remarks";
                

                dataGridViewRW.Columns[0].HeaderCell.Value = "No.";
                dataGridViewRW.Columns[1].HeaderCell.Value = "PcValue";
                // Column 2 holds the EPC even though this header says "Tag Data"; the Chinese
                // branches name it as the EPC.
                dataGridViewRW.Columns[2].HeaderCell.Value = "Tag Data";
                dataGridViewRW.Columns[3].HeaderCell.Value = "ReadData";
                dataGridViewRW.Columns[4].HeaderCell.Value = "ASCII";
                dataGridViewRW.Columns[5].HeaderCell.Value = "RssiValue";
                dataGridViewRW.Columns[6].HeaderCell.Value = "AntNo";

                dataGridViewBuf.Columns[0].HeaderCell.Value = "No.";
                dataGridViewBuf.Columns[1].HeaderCell.Value = "Tag Data";
                dataGridViewBuf.Columns[2].HeaderCell.Value = "PcValue";
                dataGridViewBuf.Columns[3].HeaderCell.Value = "Total";
                dataGridViewBuf.Columns[4].HeaderCell.Value = "RssiValue";
                dataGridViewBuf.Columns[5].HeaderCell.Value = "AntNo";
                dataGridViewBuf.Columns[6].HeaderCell.Value = "ReadTime";
                dataGridViewBuf.Columns[7].HeaderCell.Value = "WG55";
                dataGridViewBuf.Columns[8].HeaderCell.Value = "DeviceAddress/Remarks";

                //Vip
                dgvDeviceVipList.Columns[0].HeaderCell.Value = "No.";
                dgvDeviceVipList.Columns[1].HeaderCell.Value = "VipList";
                dgvDeviceVipList.Columns[2].HeaderCell.Value = "Remarks";

                //4Byte
                dgvTidSn.Columns[0].HeaderCell.Value = "No.";
                dgvTidSn.Columns[1].HeaderCell.Value = "VipList";
                dgvTidSn.Columns[2].HeaderCell.Value = "Remarks";

                // The English menu captions follow the control names almost word for word and keep
                // the S, D, T and H letters in brackets.
                Menu_SystemManage.Text = "SystemManage(S)";
                Menu_UserManage.Text = "UserManage";
                Menu_SystemLog.Text = "SystemLog";

                Menu_Device.Text = "DeviceManage(D)";
                Menu_DeviceUserParameter.Text = "DeviceUserParameter";
                Menu_DeviceRfAntParameter.Text = "DeviceRfAntParameter";
                Menu_DeviceVipTagManage.Text = "DeviceVipTagManage(12Byte)";
                Menu_DeviceVipTagManage4Byte.Text = "DeviceVipTagManage(4Byte)";
                Menu_DeviceBuffDataManage.Text = "DeviceBuffDataManage";
                Menu_DeviceAutoReadTimeSlot.Text = "DeviceAutoReadTimeSlot";
                Menu_DeviceGpioTest.Text = "DeviceGpioTest";
                Menu_DeviceOtherParameter.Text = "DeviceOtherParameter";
                Menu_DeviceVerUpData.Text = "DeviceVerUpData";
                
                Menu_TagManage.Text = "TagManage(T)";               
                Menu_InventoryTag.Text = "InventoryTag";
                // In English both the tag access menu entry and PagTagAccess carry the 18000-6C
                // prefix, while in the Chinese branches only the page caption has it.
                Menu_TagAccess.Text = "18000-6C/TagAccess";
                Menu_ActiveDeviceInventoryTag.Text = "ActiveInventoryTag";
                Menu_ModBusRtuTcpTest.Text = "ModBusRtuTcpTest";

                Menu_SystemHelp.Text = "SystemHelp(H)";
                Menu_Chm.Text = "System Help";
                Menu_About.Text = "AboutSoftware";

                labOperationRecords.Text = "OperationRecords:";
                labDeviceVer.Text = "Device version:";
                ckDisplayLog.Text = "DisplayLog";
                labDeviceType.Text = "Dev.Type:";

                btnGetDeviceVersion.Text = "GetDeviceVer";
                // The English restart caption has no leading > and no trailing space, unlike the
                // Chinese captions for this button.
                btnRestDevice.Text = "RestartDevice";


                gbConnectType.Text = "Device/ConnectType";
                butSearchIP.Text = "<<SearchDevice>>";
                rdbTcpIp.Text = "TCP/IP Connection";
                rdbRS232.Text = "RS232/RS485 Connection";

                gbTcpIpConnect.Text = "TCP/IP Connect";
                labNetXyType.Text = "DeviceNetworkType";

                gbRS232Connect.Text = "RS232/RS485Connect";
                btnRefreshComPort.Text = "RefreshComPort ";
                btnDisconnectRs232.Text = "DisconnectDev ";
                btnConnectRs232.Text = "ConnectDevice ";
                labBaudrate.Text = "Baudrate:";
                labComProt.Text = "ComProt:";

                ckDeviceOnlineCheck.Text = "DeviceOnlineCheck";
                labServerAddr.Text = "ServerIPAddr:";
                labServerPort.Text = "ServerPort:";
                butStartServer.Text = "StartTCPServer";

                labCReaderIP.Text = "IPAddr:";
                labCReaderProt.Text = "DevicePort:";
                btnDisconnectTcp.Text = "DisconnectDev";
                btnConnectTcp.Text = "ConnectDevice";



                tabCtrMain.Text = "";
                PagInventoryTag.Text = "InventoryTag[X]";
                PagTagAccess.Text = "18000-6C/TagAccess[X]";
                PagActiveDeviceInventoryTag.Text = "ActiveInventoryTag[X]";
                PagDeviceUserParameter.Text = "DeviceUserParameter[X]";
                PagDeviceRfAntParameter.Text = "DeviceRfAntParameter[X]";
                PagDeviceBuffDataManage.Text = "DeviceBuffDataManage[X]";
                PagDeviceGpioTest.Text = "DeviceGpioTest[X]";
                PagDeviceVipTagManage.Text = "DeviceVipTagManage(12Byte)[X]";
                PagDeviceVipTagManage4Byte.Text = "DeviceVipTagManage(4Byte)[X]";
                PagDeviceAutoReadTimeSlot.Text = "DeviceAutoReadTimeSlot[X]";
                PagDeviceOtherParameter.Text = "DeviceOtherParameter[X]";
                PagDeviceVerUpData.Text = "DeviceVerUpData[X]";

                gbMultiAntFastInv.Text = "Multi-single cycle tag searching";
                ckDevicesCycles.Text = "RepeatedCountRun";
                // In English, btRealTimeInventory and btWbInventory both get the same <StartInv>
                // caption.
                btRealTimeInventory.Text = "<StartInv>";
                labCycles.Text = "RepeatedCount";
                ckNewLine.Text = "Independent display";
                labCountData2.Text = "Cumulative";
                labMinRssi.Text = "Min Rssi";
                labMaxRssi.Text = "Max Rssi";
                
                gbDataExportXlsTable.Text = "Import data to xls";
                butExportInvDataWg55.Text = "Export55";
                butClearInv.Text = "ClearData";
                butExportInvData.Text = "ExportXls";





                gbSwitchWorkingMode.Text = "SwitchWorkingMode";
                labUserWorkMode2.Text = "is open and can receive data returned by the device";
                labUserWorkMode1.Text = "Note: In this mode, the software receiving thread";
                ckSwitchUserWorkMode.Text = "SwitchUserWorkMode";




                gbCountData.Text = "Statistical data";
                labCountData1.Text = "Total Tag:";
                labCountData3.Text = "Run(millisecond)";
                // butClearInventory's English caption begins with a space. Keep that space if the
                // layout relies on it, as with the trailing spaces elsewhere.
                butClearInventory.Text = " Clear";
                butSotpInventory.Text = "SotpInventory";
                butStartInventory.Text = "StartInventory";
                ckTagList.Text = "RepeatFilter";
                labTime.Text = "ScanTime(1-255)*100Ms";
                labPower10to33.Text = "Power(10-33):";
                labAnt1to64.Text = "AntNo(1-64):";


                labMask.Text = "Mask:";
                labMaskMode.Text = "MaskMode";
                labMaskLen.Text = "Length";
                labMaskAddr.Text = "Addr";
                ckMyMask.Text = "Enable Mask";
                








                gbReadWriteTags.Text = "1.ReadWriteTags";
                ckSelectSpecificTag.Text = "Specify EPC Access  EPC:";
                btnWriteTag.Text = "WriteTag";
                btnReadTag.Text = "ReadTag";
                btnKWriteTag.Text = "WriteTag";
                gbReadData.Text = "TagData";
                butClearReadData.Text = "ClearReadData";
                butExportReadData.Text = "ExportReadData";
                cbRAscii.Text = "Add ASCII code to the list";
                PagTheTagIsBoundToTheReader.Text = "3.TheTagIsBoundToTheReader";
                labDeviceAuthorizationCode.Text = "DeviceAuthCode:";
                btnTagAuth.Text = "WriteDeviceAuthCode";
                PagKillTag.Text = "4.KillTag";
                btnKillTag.Text = "KillTag(Kill)";
                labKillTagPwd.Text = "KillPwd(HEX):";
                PagLockUnlockTags.Text = "2.LockUnlockTags";
                btnULockTag.Text = "ULockTag";
                labLockBank.Text = "LockTagBank:";
                labLuAccessPwd.Text = "AccessPwd(HEX):";
                btnLockTag.Text = "LockTag";
                rbKWrite16_1.Text = "16Base+1";
                ckKWriteTag.Text = "Write Successfully";
                rbKWrite10_1.Text = "10Base+1";
                gbNoneWriteEPC.Text = "1.1 Normally read and write Tags";
                gbQuicklyWriteEPC.Text = "1.2 Quickly write Tags data";
                labTagAccessPaw.Text = "TagAccessPaw:";
                labAccessBank.Text = "AccessBank";
                labStartAddress.Text = "Address(WORD):";
                lablength.Text = "Length(WORD):";
                labAntNo.Text = "UseAntNo:";
                gbInventoryRecordManage.Text = "InventoryRecordManage";
                butClearDeviceRecords.Text = "ClearRecord";
                butExportDeviceRecords.Text = "ExportRecord";
                butGetDeviceRecords.Text = "GetRecords";
                gbDeviceIDandTime.Text = "(1)Device ID/Time";
                btnSetReaderTime.Text = "SetDeviceTime";
                labReaderID.Text = "DeviceID";
                btnGetReaderTime.Text = "GetDeviceTime";
                btnGetReaderIDName.Text = "GetDeviceID";
                // This label shows the device's current time, but its English caption reads
                // "SetDeviceTime", the same text as the set button.
                labReaderTime.Text = "SetDeviceTime";
                btnSetReaderIDName.Text = "SetDeviceID";
                gbUserConfig.Text = "(2)Device user parameter management";
                gbModbusTcpRtu.Text = "(2.14)ModbusTCP/RTU Parameter";
                gbInvAccesspwd.Text = "(2.12)Access password";
                gbGiveCode.Text = "(2.8)Device encryption settings";
                gbDataOutPort.Text = "(2.7)Active And trigger Data output";
                gbUsbDataFormat.Text = "(2.9)ImitateKeyFormat";
                gbAlivePackage.Text = "(2.11)Device heartbeat packet, antenna card search end packet, device address parameters";
                gbWgFormatConfig.Text = "(2.10)WgFormat parameters";
                gbXParameters.Text = "(2.13)Other parameters";
                gbTidNoPass.Text = "(2.2)Card number verification failed relay linkage";
                gbBeep.Text = "(2.3)BuzzerSet";
                gbTidPass.Text = "(2.1)Successful card number verification relay linkage";
                gbSaveDataConfig.Text = "(2.4)Tags data is saved";
                gbReaderWorkMode.Text = "(2.6)Device detection card mode";
                gbInvTagConfig.Text = "(2.5)Device detection card parameters";
                ckModbusRwSuccessCountUpEn.Text = "Report Rw Status";
                laRS485BaudRate.Text = "Baud";
                ckModbusAutoOutEn.Text = "Actively report RW Data";
                cbSaveModbusEPC.Text = "SaveData";
                labInvAccesspwd.Text = "AccessPwd(detection card No EPC Use)";
                labInvAccesspwd4ByteHex.Text = "(4Byte-Hex)";
                labGiveCodeNote3.Text = "DeviceAuthCode";
                labGiveCodeNote2.Text = "Non-zero read-only authorized Tags)";
                labGiveCodeNote1.Text = "Authorized(default is 0 Read all tags,";
                labDataOutNote2.Text = "Active and trigger mode data output";
                labDataOutNote1.Text = "(Note:Master-slave mode,Return from)";
                labUsbDataFormatNote1.Text = "(Note:Only the card issuer is valid)";
                labUsbDataFormatNote2.Text = "OutFormat:";
                lbDataFormat.Text = "OutFormat";
                cbDisabledAntPackage.Text = "DisabledAntPackage";
                labReaderAddr.Text = "DeviceAddr(ModbusNo)";
                labDeviceGroupNo.Text = "DeviceGroupNo";
                labReaderAlivePackage.Text = "DevAlivePackage";
                labx1sNote.Text = "Send every second";
                labWGBitS.Text = "Start(Bit)";
                label22.Text = "(Defaults15)";
                label21.Text = "(Defaults0)";
                label2.Text = "(Defaults0)";
                labWGByteS.Text = "Start(Byte)";
                labWiegandProtocol.Text = "ProtocolFormat";
                labWgPulseCycle.Text = "PulseCycle(*100us)";
                ckRTCEn.Text = "Find card return card number with time";
                ckFDeviceDINStatusDataEn.Text = "Disable status package in external trigger mode";
                labGpo2NotPassTime.Text = "(*100ms) Auto Cut";
                labGpo2NotPass.Text = "Second Way Relay closed";
                labGpo1NotPassTime.Text = "(*100ms) Auto Cut";
                labGpo1NotPass.Text = "First Way Relay closed";
                rdbEnabledBeep.Text = "EnabledBeep";
                rdbDisabledBeep.Text = "DisabledBeep";
                labGpo2PassTime.Text = "(*100ms) Auto Cut";
                labGpo2Pass.Text = "Second Way Relay closed";
                labGpo1PassTime.Text = "(*100ms) Auto Cut";
                labGpo1Pass.Text = "First Way Relay closed";
                rdbSaveData.Text = "SaveTagData";
                rdbNoSaveData.Text = "NotSaveData";
                btnSetUserConfig.Text = "SetParameter";
                btnGetUserConfig.Text = "GetParameter";
                btnDefaultUserConfig.Text = "DefaultDeviceUserParameter";

                labTriggerWork.Text = "Trigger End Device finding card";
                labDelayxS.Text = "Stop in seconds";
                rdbExternalTriggerMode.Text = "External trigger mode(External trigger pulls)";
                rdbMasterAndSlaveMode.Text = "Master-slave mode(Cmd Read)";
                rdbTimingMode.Text = "Active mode(Active Read)";
                labTagDataType.Text = "Data Block Read Tags";
                ckTagCtlEn.Text = "Find card success Epc";
                labInvSpeedx100ms.Text = "(*100ms)";
                labReadTagInterval.Text = "Pause interval of cycle seek card";
                labSavex1S.Text = "(*1S)";
                labSaveTime.Text = "Duplicate card number filtering";
                labWord1.Text = "(Byte)equal";
                labWord2.Text = "First";
                labWord3.Text = "(Byte)equal";
                labWord4.Text = "First";
                labWord5.Text = "Relay closed";
                labCtlWorkTimerx100ms.Text = "(*100ms)Auto Cut";
                gbTagDataCustomFormat.Text = "(2.15)Tag Data Custom Format Out Packet Header 2Byte + Data NByte + Packet End 2Byte";
                gbCmdRegion.Text = "(1)RF specifications";
                raAntWorkTimerX10ms.Text = "x10ms";
                raAntWorkTimerX100ms.Text = "x100ms";
                labWorkTimerNx.Text = "AntWorkTime(UnitNx100OR10ms)";
                cbRealWorkant58.Text = "Ant-58";
                cbRealWorkant50.Text = "Ant-50";
                cbRealWorkant51.Text = "Ant-51";
                cbRealWorkant52.Text = "Ant-52";
                check4964All.Text = "Select all（49->64）";
                cbRealWorkant49.Text = "Ant-49";
                cbRealWorkant54.Text = "Ant-54";
                cbRealWorkant61.Text = "Ant-61";
                cbRealWorkant55.Text = "Ant-55";
                cbRealWorkant64.Text = "Ant-64";
                cbRealWorkant56.Text = "Ant-56";
                cbRealWorkant63.Text = "Ant-63";
                cbRealWorkant53.Text = "Ant-53";
                cbRealWorkant62.Text = "Ant-62";
                labNumber4.Text = "AntNo---PowerdBm-x100/10ms";
                cbRealWorkant57.Text = "Ant-57";
                cbRealWorkant59.Text = "Ant-59";
                cbRealWorkant60.Text = "Ant-60";
                check0116All.Text = "Select all（01->16）";
                labNumber1.Text = "AntNo---PowerdBm-x100/10ms";
                cbRealWorkant01.Text = "Ant-01";
                cbRealWorkant02.Text = "Ant-02";
                cbRealWorkant03.Text = "Ant-03";
                cbRealWorkant04.Text = "Ant-04";
                cbRealWorkant13.Text = "Ant-13";
                cbRealWorkant16.Text = "Ant-16";
                cbRealWorkant15.Text = "Ant-15";
                cbRealWorkant14.Text = "Ant-14";
                cbRealWorkant06.Text = "Ant-06";
                cbRealWorkant07.Text = "Ant-07";
                cbRealWorkant08.Text = "Ant-08";
                cbRealWorkant05.Text = "Ant-05";
                cbRealWorkant09.Text = "Ant-09";
                cbRealWorkant12.Text = "Ant-12";
                cbRealWorkant11.Text = "Ant-11";
                cbRealWorkant10.Text = "Ant-10";
                cbRealWorkant42.Text = "Ant-42";
                cbRealWorkant34.Text = "Ant-34";
                cbRealWorkant35.Text = "Ant-35";
                cbRealWorkant36.Text = "Ant-36";
                check3348All.Text = "Select all（33->48）";
                cbRealWorkant33.Text = "Ant-33";
                cbRealWorkant38.Text = "Ant-38";
                cbRealWorkant45.Text = "Ant-45";
                cbRealWorkant39.Text = "Ant-39";
                cbRealWorkant48.Text = "Ant-48";
                cbRealWorkant40.Text = "Ant-40";
                cbRealWorkant47.Text = "Ant-47";
                cbRealWorkant37.Text = "Ant-37";
                cbRealWorkant46.Text = "Ant-46";
                labNumber3.Text = "AntNo---PowerdBm-x100/10ms";
                cbRealWorkant41.Text = "Ant-41";
                cbRealWorkant43.Text = "Ant-43";
                cbRealWorkant44.Text = "Ant-44";
                cbRealWorkant26.Text = "Ant-26";
                cbRealWorkant18.Text = "Ant-18";
                cbRealWorkant19.Text = "Ant-19";
                cbRealWorkant20.Text = "Ant-20";
                check1732All.Text = "Select all（17->32）";
                cbRealWorkant17.Text = "Ant-17";
                cbRealWorkant22.Text = "Ant-22";
                cbRealWorkant29.Text = "Ant-29";
                cbRealWorkant23.Text = "Ant-23";
                cbRealWorkant32.Text = "Ant-32";
                cbRealWorkant24.Text = "Ant-24";
                cbRealWorkant31.Text = "Ant-31";
                cbRealWorkant21.Text = "Ant-21";
                cbRealWorkant30.Text = "Ant-30";
                labNumber2.Text = "AntNo---PowerdBm-x100/10ms";
                cbRealWorkant25.Text = "Ant-25";
                cbRealWorkant27.Text = "Ant-27";
                cbRealWorkant28.Text = "Ant-28";
                label7.Text = "MHz";
                btnSetAntParameter.Text = "SetAntParameter";
                labRegion1.Text = "Regional:";
                btnGetAntParameter.Text = "GetAntParameter";
                label40.Text = "MHz--";
                labRegion2.Text = "Spectrum:";

                
                
                
                gbWbDataExportXlsTable.Text = "Receive Tags information";
                btWbInventory.Text = "<StartInv>";
                butExportWbInvData.Text = "ExportData";
                butClearWbInv.Text = "ClearData";
                lbActiveNo1.Text = "Cumulative";
                lbActiveNo2.Text = "Qty:";
                ckNewLine1.Text = "Independent Display";
                labMaskMode1.Text = "MaskMode";
                labMaskLen1.Text = "Len:";
                labMaskAddr1.Text = "Addr";
                ckMyMask1.Text = "Enable Mask";

                gbWbAntParameter.Text = "(1)Active Device RF parameters";
                label9.Text = "Air speed";
                label10.Text = "Channel";
                label11.Text = "Transmit Power";
                label12.Text = "Ant.gain";
                btnGetWbAntParameter.Text = "GetRFParameter";
                btnSetWbAntParameter.Text = "SetRFParameter";

                gbRfRegister.Text = "(4)Register operation";
                butLand.Text = "Land";
                labPassword9.Text = "Password";
                gbLinkProfile.Text = "(2)Link Profile select";
                butSetLinkProfile.Text = "SetLinkProfile";
                butGetLinkProfile.Text = "GetLinkProfile";
                gbAlgorithmSelect.Text = "(3)AlgorithmSelect";
                btnDefaultRfAlgorithm.Text = "Default";
                labMaxQ.Text = "MaxQ";
                butSetRfAlgorithm.Text = "SetAlgorithm";
                butGetRfAlgorithm.Text = "GetAlgorithm";
                labMinQ.Text = "MinQ";
                labTmult.Text = "Tmult";
                labStartQ.Text = "StartQ";
                labQueryCount.Text = "CCount";
                labABTum.Text = "ABTum";
                labAlgorithm.Text = "Algor";
                labQuery.Text = "Query";
                labRegisterType.Text = "RegisterType";
                labRegisterAddressR.Text = "RegAddress(H)";
                labRegisterValueR.Text = "RegValue(H)";
                labRegisterAddressW.Text = "RegAddress(H)";
                labRegisterValueW.Text = "RegValue(H)";
                butRead.Text = "Read";
                butWrite.Text = "Write";


                //Vip
                checkBox1.Text = "Select All";
                butExportDeviceVipList.Text = "ExportVipList";
                butClearDeviceVipList.Text = "ClearVipList";
                btOpenVipListFile.Text = "OpenVipListFile";
                btSendVipListToDevice.Text = "SendVipToDevice";
                btDeleteDevice12ByteVipList.Text = "Del.VIP";
                butClearData.Text = "Clear";
                butExportData.Text = "ExportData";
                butGetDeviceVipList.Text = "GetDeviceVipList";
                gbCurrentTidSnVipInfoManage.Text = "1.CurrentTidSnVipInfoManage";
                gbGetDeviceTidSnVip.Text = "2.GetDeviceTidSnVip";
                btDeleteDeviceWG55VipList.Text = "DelDevice.VIP";


                //4Byte
                checkBox3.Text = "Select All";
                butExportDeviceW55VipList.Text = "Export";
                butClearDeviceW55VipList.Text = "Clear";
                btOpenEpcVipListFile.Text = "Open4ByteVipFile";
                btOpenWg55VipListFile.Text = "OpenW55VipFile";
                btSend4ByteVipListToDevice.Text = "SendToDevice";
                button2.Text = "Clear";
                button3.Text = "ExportData";
                btGetDeviceWG55VipList.Text = "GetDeviceVipList";

                gbCurrentWG55VipInfoManage.Text = "1.CurrentWG55VipInfoManage";
                gbGetDeviceWG55Vip.Text = "2.GetDeviceWG55Vip";



                butSetDeviceAutoReadTimeSlot.Text = "SetDeviceAutoReadTimeSlot";
                butGetDeviceAutoReadTimeSlot.Text = "GetDeviceAutoReadTimeSlot";
                
                lbWeek7.Text = "Sunday";
                lbWeek6.Text = "Saturday";
                lbWeek5.Text = "Friday";
                lbWeek4.Text = "Thursday";
                lbWeek3.Text = "Wednesday";
                lbWeek2.Text = "Tuesday";

                butWeek7.Text = "AllDayRead";
                butWeek6.Text = "AllDayRead";
                butWeek5.Text = "AllDayRead";
                butWeek4.Text = "AllDayRead";
                butWeek3.Text = "AllDayRead";
                butWeek2.Text = "AllDayRead";
                TimeSlotD.Text = "Period-D";

                butWeek1.Text = "AllDayRead";
                lbWeek1.Text = "Monday";

                TimeSlotC.Text = "Period-C";
                TimeSlotA.Text = "Period-A";
                TimeSlotB.Text = "Period-B";

                gbDeviceGpio.Text = "(2)GPIO Function Test";
                btnReadGpiValue.Text = "Get-GPI1(TIN1) OR GPI2(TIN2) Status";
                btnWriteGpo1Value.Text = "SetGPO1Status";
                rdbGpo1Low.Text = "Disconnect";
                labGpo1.Text = "Relay1(GPO1):";
                rdbGpo1High.Text = "Closed";
                rdbGpo2Low.Text = "Disconnect";
                labGpo2.Text = "Relay2(GPO2):";
                btnWriteGpo2Value.Text = "SetGPO2Status";
                rdbGpo2High.Text = "Closed";
                btnReadGpi1Value.Text = "GetGPI1Status";
                rdbGpi1Low.Text = "TIN1 Low";
                rdbGpi1High.Text = "TIN1 High";
                labGpi1.Text = "TriggerTIN1Status";
                btnReadGpi2Value.Text = "GetGPI2Status";
                rdbGpi2Low.Text = "TIN2 Low";
                rdbGpi2High.Text = "TIN2 High";
                labGpi2.Text = "TriggerTIN2Status";
                gbGpo1.Text = "GPO1 Function Test";
                gbGpo2.Text = "GPO2 Function Test";
                gbGpi1.Text = "GPI1 Function Test";
                gbGpi2.Text = "GPI2 Function Test";
                btnClearData.Text = "ClearData";
                btnGetBcc.Text = "GetBccCode";
                btnSendData.Text = "SendData";
                labInputData.Text = "InputData(HEX)";
                groupBox3.Text = "3.Device Serial Number";
                btnGetReaderMacAddress.Text = "GetDev.S/N";

                gbDeviceDTUParameter.Text = "2.DeviceDTUParameter";
                lbDeviceICCID.Text = "Dev.ICCID:";
                lb4GSocketServerAddr.Text = "ServerAddr";
                lbProtocolType.Text = "NetProtocol";
                lb4GSocketServerPort.Text = "portNumber";
                btnSetDtuSocketParameter.Text = "SetDtuParameter";
                btnGetDtuSocketParameter.Text = "GetDtuParameter";
                gbNetParameter.Text = "1.Device TCP/IP Network Management";
                label17.Text = "Device TCP/IP Network Parameter";
                labNetLinkMode.Text = "NetLinkMode";
                labReaderGateWay.Text = "GateWay";
                labReaderNetMask.Text = "SubnetMask";
                labReaderIP.Text = "DeviceIPAddr";
                labNetWorkMode.Text = "NetWorkMode";
                labTcpIpPort.Text = "portNumber";
                labRemoteServerIP.Text = "serverAddress(Valid on client side)";
                label18.Text = "Wifi Router Parameters";
                labWiFiPassword.Text = "Wifi Pwd";
                labEncryption.Text = "Encryption";
                labRouterSSID.Text = "RouterSSID";
                lbSetNetParameter.Text = "Reassigning network parameters, please wait";
                btnDefaultNetParameter.Text = "Default Parameters(Note:The update takes effect)";
                btnSetNetParameter.Text = "SetNetParameter";
                btnGetNetParameter.Text = "GetNetParameter";
                textBox2.Text = "Note: After the setting is successful, the device will automatically establish a network connection with the server";
                groupBox9.Text = "Upgrade Device Firmware";
                btOpenDeviceVerFile.Text = "1.SelectFirmware";
                btUpDeviceVerFile.Text = "2.UpgradeFirmware";
            }
        }
    }
}
