/*
 * Copies device replies, which the receive path has already parsed into form fields, onto the
 * form's controls, and picks what to copy by the command byte. A call from a worker thread is
 * passed to the UI thread with a blocking `Invoke`, and the same method then runs again there and
 * does the work. On the UI thread the reader address is refreshed first. Then one case of the
 * switch reads its cached fields, such as `m_curUserParameter`, `m_curRfAntParameter`,
 * `m_curDeviceNetWorkParameter` or `hardwareStr`, and writes the matching controls. Several raw
 * command bytes drive the progress bars of file and list transfers: a start step sets a bar's
 * maximum, and later steps move it. Any exception stops the current case and is written to
 * `lrtxtLog` through `WriteLog`, so a malformed reply can leave the form partly updated.
 */
#define DebugMode

using System;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using CustomControl;

namespace UHFDemo
{
    public partial class HRUHFDemo : Form
    {
        /// <summary>
        /// Refreshes the form from reply data the receive path has already stored in fields,
        /// choosing what to update by the command byte `btCmd`. It may be called from any thread.
        /// Every control write happens on the UI thread. Command bytes with no case here leave the
        /// form unchanged, apart from the reader address.
        /// </summary>
        private void RefreshReadSetting(byte btCmd)
        {
            // Windows Forms controls may only be touched by the thread that created them. A call
            // from the receive thread is routed back through the same method on the UI thread.
            if (this.InvokeRequired)
            {
                // The delegate wraps this same method. When the UI thread runs it,
                // `InvokeRequired` is false, so that second call takes the `else` branch and is
                // not marshalled again. The command byte travels boxed in the object array and
                // comes back as `btCmd`.
                RefreshReadSettingUnsafe invoke = new RefreshReadSettingUnsafe(RefreshReadSetting);

                // `Invoke` is synchronous. The calling thread blocks until the UI thread has run
                // the whole refresh, so replies are applied to the form one at a time and in
                // arrival order.
                this.Invoke(invoke, new object[] { btCmd });

            }
            else
            {
                // Any exception inside a case ends that case at once and is logged by the catch at
                // the end. Controls assigned before the failing line keep their new values, and
                // the ones after it keep their old values.
                try
                {
                    // The reader address is copied for every command byte, before the switch. This
                    // includes command bytes that no case handles.
                    nuReaderAddr.Value = m_curDevicesActivityParameter.btReaderAddr;
                    // Every case label must have a distinct value, because the compiler rejects
                    // duplicate labels. A new raw byte label therefore cannot equal any `CMD`
                    // constant already used here. A command byte that matches no label leaves the
                    // switch without touching any control, and the reader address set above is the
                    // only change.
                    switch (btCmd)
                    {
                        // Version reply. Clearing `timerCkCon_Flag` is the first step. The device
                        // row is found by matching column 1 against the status-bar label. Only the
                        // first matching row is updated, and if no row matches, only the labels
                        // change. The first two characters select the device type: "V2" gives
                        // index 1 and anything else gives 0. A version string shorter than two
                        // characters makes `Substring` throw, and the catch then skips the rest of
                        // this case. The `pl_B05_2` panel is enabled when "V5" or "R5" appears
                        // anywhere in the string.
                        case CMD.CMD_GET_DEVICE_FIRMWARE_VERSION:
                            // 设备版本号
                            { timerCkCon_Flag = false; labDeviceVersion.Text = hardwareStr; for (int i = 0; i < listView_DeviceInfo.Items.Count; i++) { if (listView_DeviceInfo.Items[i].SubItems[1].Text == toolStripStatusLabel2.Text) { listView_DeviceInfo.Items[i].SubItems[2].Text = hardwareStr;  toolStripStatusLabel4.Text = hardwareStr; break; } } if (hardwareStr.Substring(0, 2) == "V2") { cbDeviceType.SelectedIndex = 1; } else { cbDeviceType.SelectedIndex = 0; } if (CMDMethod.SubstringCount(hardwareStr, "V5") > 0 || CMDMethod.SubstringCount(hardwareStr, "R5") > 0) { pl_B05_2.Enabled = true; } else { pl_B05_2.Enabled = false; } break; }
                        // The ID reply reads `hardwareStr`, the same field the version case reads.
                        // The text shown is whatever the receive path last stored there, so the ID
                        // has to be in that field before this call.
                        case CMD.CMD_GET_DEVICE_IDNAME:
                            // 设备ID号 Query device ID result
                            txtDeviceIDName.Text = hardwareStr;
                            break;

                        // The time text is shown exactly as stored. It is not parsed or
                        // reformatted here, so any layout the receive path builds reaches the text
                        // box unchanged.
                        case CMD.CMD_GET_DEVICE_CURRENT_TIME:
                            // 读取时间
                            txtReaderTime.Text = hardwareStr; ;
                            break;

                        // The raw byte 0x06 writes the same `txtDeviceIDName` box as the ID case
                        // above. When both replies arrive, the one processed later decides the
                        // text.
                        case 0x06:
                            // 设备代号
                            txtDeviceIDName.Text = hardwareStr;
                            break;

                        // A status byte of 0 checks the low button. Every other value, not only 1,
                        // checks the high button. Each branch sets one button to true, and this
                        // case never sets the other button to false itself.
                        case CMD.CMD_GET_DI1_STATUS:
                            // DI1状态
                            if (m_curDevicesActivityParameter.btDI1Status == 0x00)
                            {
                                rdbGpi1Low.Checked = true;
                            }
                            else
                            {
                                rdbGpi1High.Checked = true;

                            }
                            break;

                        // DI2 follows the same rule as DI1. It reads `btDI2Status` and the second
                        // pair of buttons, so 0 gives low and any non-zero byte gives high.
                        case CMD.CMD_GET_DI2_STATUS:
                            // DI2状态
                            if (m_curDevicesActivityParameter.btDI2Status == 0x00)
                            {
                                rdbGpi2Low.Checked = true;
                            }
                            else
                            {
                                rdbGpi2High.Checked = true;

                            }
                            break;
                        // The two-character prefix test from the version case is repeated here on
                        // `hardwareStr`. A string starting with "V2" selects
                        // `PagActiveDeviceInventoryTag`, and any other string selects
                        // `PagInventoryTag`. A string shorter than two characters throws in
                        // `Substring`, so no tab changes and only the message reaches the log.
                        case CMD.CMD_REST_DEVICE:
                            // 设备情况
                            if (hardwareStr.Substring(0, 2) == "V2")
                            {
                                tabCtrMain.SelectTab(this.PagActiveDeviceInventoryTag);
                            }
                            else
                            {
                                tabCtrMain.SelectTab(this.PagInventoryTag);
                            }
                            break;

                        // The user-configuration reply fills the controls from
                        // `m_curUserParameter` in ascending field order, U00 to U56. The order
                        // matters because a throwing line ends the case, and every later control
                        // keeps its old value. For example, an out-of-range `U07_u8TagDataType`
                        // index leaves the work mode, save flag, beep flag and every field after
                        // them unchanged. A new field added in the middle can therefore block
                        // everything after it when its value is bad.
                        case CMD.CMD_GET_USER_CONFIG:
                            // 用户参数
                            nuGpo1PassTime.Text = Convert.ToString(m_curUserParameter.U00_ValidDO1Time);
                            nuGpo2PassTime.Text = Convert.ToString(m_curUserParameter.U01_ValidDO2Time);
                            nuGpo1NotPassTime.Text = Convert.ToString(m_curUserParameter.U02_InvalidDO1Time);
                            nuGpo2NotPassTime.Text = Convert.ToString(m_curUserParameter.U03_InvalidDO2Time);
                            // The record interval arrives as two bytes, low byte first. For
                            // example, `U04` = 0x10 and `U05` = 0x02 give 16 + 2 × 256 = 528.
                            // `Convert.ToUInt16` throws if the sum exceeds 65535, and the catch
                            // then skips the rest of this case.
                            // Through Value, which the set button reads (Mono does not carry a Text write into Value).
                            nuSaveTime.Value = Convert.ToUInt16(m_curUserParameter.U04_RecordInterval0 + m_curUserParameter.U05_RecordInterval1 * 256);
                            // The tag read interval is a single byte, so unlike the record
                            // interval above it needs no two-byte combination. It is written as
                            // plain decimal text.
                            nuReadTagInterval.Text = Convert.ToString(m_curUserParameter.U06_u8ReadTagInterval);
                            // `SelectedIndex` throws when the byte is past the end of the combo's
                            // list. The same holds for the other `SelectedIndex` assignments in
                            // this case. The catch then abandons every field below the failing
                            // one.
                            cbTagDataType.SelectedIndex = m_curUserParameter.U07_u8TagDataType;
                            // Work mode 0, 1 and 2 each check one radio button. Any other value
                            // leaves whichever button was already checked.
                            if (m_curUserParameter.U08_u8DeviceWorkMode == 0x00)
                            {
                                rdbTimingMode.Checked = true;

                            }
                            else if (m_curUserParameter.U08_u8DeviceWorkMode == 0x01)
                            {
                                rdbMasterAndSlaveMode.Checked = true;
                            }
                            else if (m_curUserParameter.U08_u8DeviceWorkMode == 0x02)
                            {
                                rdbExternalTriggerMode.Checked = true;
                            }
                            // Only 0 and 1 change the save-data radio buttons. Other values keep
                            // the previous selection.
                            if (m_curUserParameter.U09_u8SaveDataFlag == 0)
                            {
                                // A save flag of 0 checks `rdbNoSaveData` and 1 checks
                                // `rdbSaveData`. Only one button is set true in each branch.
                                rdbNoSaveData.Checked = true;
                            }
                            else if (m_curUserParameter.U09_u8SaveDataFlag == 1)
                            {
                                rdbSaveData.Checked = true;
                            }

                            // The output port byte is used as the list index unchanged and is not
                            // capped, unlike the baud rate further down.
                            cbDataOutPort.SelectedIndex = m_curUserParameter.U10_u8DataOutPort;

                            // A beep byte of 0 checks the "enabled" button and 1 checks the
                            // "disabled" button. Other values change nothing.
                            if (m_curUserParameter.U11_u8BeepEn == 0x00)
                            {
                                // The beep byte runs opposite to the button names: 0 checks
                                // `rdbEnabledBeep` and 1 checks `rdbDisabledBeep`. Keep this
                                // mapping when adding values.
                                rdbEnabledBeep.Checked = true;

                            }
                            else if (m_curUserParameter.U11_u8BeepEn == 0x01)
                            {
                                rdbDisabledBeep.Checked = true;

                            }
                            // `Convert.ToBoolean` on a byte treats any non-zero value as true, so
                            // values other than 1 also check the box. This applies to every flag
                            // in this case.
                            if (Convert.ToBoolean(m_curUserParameter.U12_u8TagDataCtlEn)) ckTagCtlEn.Checked = true;
                            else ckTagCtlEn.Checked = false;
                            // The tag-control panel follows the checkbox that was just set, so the
                            // panel's state matches the device flag.
                            plTagCtlEn.Enabled = ckTagCtlEn.Checked;
                            // The tag-control start words and tag number are shown as decimal
                            // text, while the matching data bytes are shown in hex. For example, a
                            // byte of 10 appears as "10" in `cbTagCtlStWord1` but as "0A" in
                            // `teTagCtlWordData1`. The combos here are set through `Text`, not
                            // through `SelectedIndex`.
                            cbTagCtlStWord1.Text = Convert.ToString(m_curUserParameter.U13_u8TagCtlStWord1);
                            // Data bytes shown in hex edit boxes use two upper-case digits. For
                            // example, 10 is shown as "0A".
                            teTagCtlWordData1.Text = string.Format("{0:X2}", m_curUserParameter.U14_u8TagCtlWordData1);
                            // The second start word and data byte repeat the pattern of the first
                            // pair: decimal text for the word and two hex digits for the data
                            // byte.
                            cbTagCtlStWord2.Text = Convert.ToString(m_curUserParameter.U15_u8TagCtlStWord2);
                            teTagCtlWordData2.Text = string.Format("{0:X2}", m_curUserParameter.U16_u8TagCtlWordData2);
                            cbTagCtlNo.Text = Convert.ToString(m_curUserParameter.U17_u8TagCtlNo);
                            nuTagCtlWorkTimer.Text = Convert.ToString(m_curUserParameter.U18_u8TagCtlWorkTimer);
                            // `U19_u8WgType` is a list index with no cap. The `nuWgByteStartPos`,
                            // `nuWgBitStartPos` and `nuWgPulseCycle` controls that follow receive
                            // plain decimal text.
                            cbWgType.SelectedIndex = m_curUserParameter.U19_u8WgType;
                            nuWgByteStartPos.Text = Convert.ToString(m_curUserParameter.U20_u8WgByteStartPos);
                            nuWgBitStartPos.Text = Convert.ToString(m_curUserParameter.U21_u8WgBitStartPos);
                            nuWgPulseCycle.Text = Convert.ToString(m_curUserParameter.U22_u8WgPulseCycle);
                            // `U23_u8DataPacketFormat` feeds `cbDataOutFormat`. Because the field
                            // name and the control name differ, searching for either name alone
                            // will not show this pairing.
                            cbDataOutFormat.SelectedIndex = m_curUserParameter.U23_u8DataPacketFormat;

                            // The baud-rate byte is capped at 6 before it is used as a list index,
                            // so a larger value selects entry 6 instead of throwing. The capped
                            // value is also written back into `m_curUserParameter`. Anything later
                            // that reads that field sees 6, not the raw byte.
                            if (m_curUserParameter.U24_u8RS485BaudRate > 6) m_curUserParameter.U24_u8RS485BaudRate = 6;
                            // After the cap, `SelectedIndex` gets a value from 0 to 6. The combo
                            // list needs at least 7 entries for the capped value 6 to be accepted.
                            cbRS485BaudRate.SelectedIndex = m_curUserParameter.U24_u8RS485BaudRate;
                            // `NumericUpDown.Value` throws `ArgumentOutOfRangeException` when the
                            // byte lies outside the control's `Minimum` to `Maximum` range. The
                            // catch then skips the remaining fields. The same holds for every
                            // `Value` assignment in this case, including the address, group,
                            // Modbus and custom output fields below.
                            nuEpcTidAddress.Value = m_curUserParameter.U25_u8UsbDataAddress;
                            nuEpcTidLength.Value = m_curUserParameter.U26_u8UsbDataLength;
                            // `U27_u8UsbDataFormat` is another uncapped list index. A byte past
                            // the list end stops the case before the device code boxes are filled.
                            cbUsbDataFormat.SelectedIndex = m_curUserParameter.U27_u8UsbDataFormat;
                            // Each device code byte is shown as two upper-case hex digits. For
                            // example, 255 appears as "FF" and 1 appears as "01".
                            htxtReaderGiveCode1.Text = string.Format("{0:X2}", m_curUserParameter.U28_u8DeviceWT1);
                            htxtReaderGiveCode2.Text = string.Format("{0:X2}", m_curUserParameter.U29_u8DeviceWT2);

                            // The second pair of code boxes copies the text just formatted into
                            // the first pair, so both show the same two hex digits.
                            htxtReadWT1A.Text = htxtReaderGiveCode1.Text;
                            htxtReadWT2A.Text = htxtReaderGiveCode2.Text;
                            // The RTC flag follows the non-zero-is-true rule, so a byte of 2
                            // checks `ckRTCEn` just as 1 does.
                            if (Convert.ToBoolean(m_curUserParameter.U30_u8DataFormatTimeEn)) ckRTCEn.Checked = true;
                            else ckRTCEn.Checked = false;
                            // Trigger delay, device address and group number go through `Value`.
                            // Each has to fit its control's range, or the catch ends the case at
                            // that line.
                            nuTriggerWorkTime.Value = m_curUserParameter.U31_u8TriggerWorkDelay;
                            nuDeviceAddr.Value = m_curUserParameter.U32_u8DeviceAddr;
                            nuDeviceGroupNo.Value = m_curUserParameter.U33_u8DeviceGroupNo;
                            // The alive-package byte is written as decimal text, so it does not go
                            // through the `Value` range check the way the three lines above do.
                            nuAlivePackage.Text = Convert.ToString(m_curUserParameter.U34_u8AlivePackage);
                            // `U35_u8DisabledAntPackage` checks `cbDisabledAntPackage` whenever
                            // the byte is non-zero.
                            if (Convert.ToBoolean(m_curUserParameter.U35_u8DisabledAntPackage)) cbDisabledAntPackage.Checked = true;
                            else cbDisabledAntPackage.Checked = false;
                            // The 4-byte access password starts at offset 0 of the array.
                            // Surrounding whitespace produced by the formatter is trimmed before
                            // display.
                            hexInvAccesspwd.Text = CMDMethod.ByteArrayToString(m_curUserParameter.U36_4ByteAccesspwd, 0, 4).Trim();
                            // The field numbering jumps from U36 to U40 because the access
                            // password takes four bytes, U36 to U39, which the call above reads as
                            // one array.
                            if (Convert.ToBoolean(m_curUserParameter.U40_u8ModbusAutoOutEn)) ckModbusAutoOutEn.Checked = true;
                            else ckModbusAutoOutEn.Checked = false;
                            // The two Modbus word values go through `Value` and are range-checked
                            // by their controls, like the other `Value` assignments here.
                            nuModbusAutoOutWordStartAddr.Value = m_curUserParameter.U41_ModbusAutoOutWordStartAddr;
                            nuModbusAutoOutWordLen.Value = m_curUserParameter.U42_ModbusAutoOutWordLen;
                            if (Convert.ToBoolean(m_curUserParameter.U43_ModbusRwSuccessCountUpEn)) ckModbusRwSuccessCountUpEn.Checked = true;
                            else ckModbusRwSuccessCountUpEn.Checked = false;
                            // The `U44_ModbusRClearDataEn` flag drives the checkbox
                            // `cbSaveModbusEPC`. A rename of either one has to keep this pairing,
                            // because neither name points to the other.
                            if (Convert.ToBoolean(m_curUserParameter.U44_ModbusRClearDataEn)) cbSaveModbusEPC.Checked = true;
                            else cbSaveModbusEPC.Checked = false;
                            if (Convert.ToBoolean(m_curUserParameter.U45_u8DINStatusDataEn)) ckFDeviceDINStatusDataEn.Checked = true;
                            else ckFDeviceDINStatusDataEn.Checked = false;
                            // Header and tail settings come in pairs: an enable flag sets a
                            // checkbox, and the next field is the byte itself, shown as two hex
                            // digits. For example, a non-zero `U46` and `U47` = 0x0D check
                            // `ckHead01` and put "0D" in `htbHead01`. The data byte is shown even
                            // when its flag is 0.
                            if (Convert.ToBoolean(m_curUserParameter.U46_u8CustomOutTagDataHead01En)) ckHead01.Checked = true;
                            else ckHead01.Checked = false;
                            htbHead01.Text = string.Format("{0:X2}", m_curUserParameter.U47_u8CustomOutTagDataHead01Data);
                            // The second header pair, `U48` and `U49`, follows the same
                            // flag-then-byte rule and fills `ckHead02` and `htbHead02`.
                            if (Convert.ToBoolean(m_curUserParameter.U48_u8CustomOutTagDataHead02En)) ckHead02.Checked = true;
                            else ckHead02.Checked = false;
                            htbHead02.Text = string.Format("{0:X2}", m_curUserParameter.U49_u8CustomOutTagDataHead02Data);
                            // Start address and length go through `Value` and therefore throw if
                            // they fall outside the controls' ranges. When they throw, the tail
                            // pairs and interval below are not updated.
                            nuDataStartAddr.Value = m_curUserParameter.U50_u8CustomOutTagDataStartAddr;
                            nuDataLen.Value = m_curUserParameter.U51_u8CustomOutTagDataLen;
                            // The two tail pairs, `U52` to `U55`, mirror the header pairs and fill
                            // `ckEnd01`, `htbEnd01`, `ckEnd02` and `htbEnd02`.
                            if (Convert.ToBoolean(m_curUserParameter.U52_u8CustomOutTagDataEnd01En)) ckEnd01.Checked = true;
                            else ckEnd01.Checked = false;
                            htbEnd01.Text = string.Format("{0:X2}", m_curUserParameter.U53_u8CustomOutTagDataEnd01Data);
                            if (Convert.ToBoolean(m_curUserParameter.U54_u8CustomOutTagDataEnd02En)) ckEnd02.Checked = true;
                            else ckEnd02.Checked = false;
                            htbEnd02.Text = string.Format("{0:X2}", m_curUserParameter.U55_u8CustomOutTagDataEnd02Data);
                            // The interval is the last `Value` assignment before the two Wg
                            // positions are read back from their controls.
                            nuDataInterval.Value = m_curUserParameter.U56_u8CustomOutTagDataInterval;
                            // `WGPosionS` and `WGBitS` are read back from the numeric controls
                            // after they were assigned. They therefore hold whatever value the
                            // controls accepted, not the raw bytes.
                            WGPosionS = (byte)nuWgByteStartPos.Value;
                            // If any earlier line threw, these assignments are skipped.
                            // `WGPosionS` and `WGBitS` then keep the values from an earlier
                            // refresh.
                            WGBitS = (byte)nuWgBitStartPos.Value;
                            break;
                        // Each address is four bytes written as decimal numbers joined by dots,
                        // with no zero padding. For example, a byte of 7 appears as "7", not
                        // "007". The address controls receive the joined string through
                        // `IpAddressStr`.
                        case CMD.CMD_GET_NETWIFI_CONFIG:
                            //网络信息
                            SipAddress.IpAddressStr = Convert.ToString(m_curDeviceNetWorkParameter.LocalIP[0]) + "." + Convert.ToString(m_curDeviceNetWorkParameter.LocalIP[1]) + "." + Convert.ToString(m_curDeviceNetWorkParameter.LocalIP[2]) + "." + Convert.ToString(m_curDeviceNetWorkParameter.LocalIP[3]);
                            // The net mask is built the same way from `NetMask[0]` to
                            // `NetMask[3]`. Each array needs at least four entries, or the index
                            // throws and the rest of the case is skipped.
                            SipNetMask.IpAddressStr = Convert.ToString(m_curDeviceNetWorkParameter.NetMask[0]) + "." + Convert.ToString(m_curDeviceNetWorkParameter.NetMask[1]) + "." + Convert.ToString(m_curDeviceNetWorkParameter.NetMask[2]) + "." + Convert.ToString(m_curDeviceNetWorkParameter.NetMask[3]);
                            // The gateway uses the same four-byte join from `GateWay`.
                            SipGateWay.IpAddressStr = Convert.ToString(m_curDeviceNetWorkParameter.GateWay[0]) + "." + Convert.ToString(m_curDeviceNetWorkParameter.GateWay[1]) + "." + Convert.ToString(m_curDeviceNetWorkParameter.GateWay[2]) + "." + Convert.ToString(m_curDeviceNetWorkParameter.GateWay[3]);
                            // The Wi-Fi, server and port strings are decoded with the system ANSI
                            // code page. `GetString` keeps every byte, so trailing zero padding in
                            // a fixed-size field appears as '\0' characters in the text boxes.
                            txtRouterSSID.Text = Encoding.Default.GetString(m_curDeviceNetWorkParameter.wifista_ssid);
                            // `cbEncryption` is set through `Text` from the decoded bytes, so the
                            // value is shown as text and is not chosen from the list by index.
                            cbEncryption.Text = Encoding.Default.GetString(m_curDeviceNetWorkParameter.wifista_encryption);
                            // The password is decoded into the text box just like the SSID, with
                            // the same trailing zero characters if the field is padded.
                            txtWiFiPassword.Text = Encoding.Default.GetString(m_curDeviceNetWorkParameter.wifista_password);
                            // Unlike the local address, the remote server address is stored as
                            // text bytes. It is decoded with the ANSI code page, so it shows
                            // exactly the characters the device sent.
                            texRemoteServerIP.Text = Encoding.Default.GetString(m_curDeviceNetWorkParameter.ClientIP);
                            // The link and work modes are used directly as list indexes. A value
                            // past the list end throws, and the catch skips the port field below.
                            cbNetLinkMode.SelectedIndex = m_curDeviceNetWorkParameter.u8NetLinkMode;
                            cbNetWorkMode.SelectedIndex = m_curDeviceNetWorkParameter.u8NetWorkMode;
                            // The port arrives as text bytes and is shown as text. It is never
                            // turned into a number here.
                            txtTcpIpPort.Text = Encoding.Default.GetString(m_curDeviceNetWorkParameter.TcpIpPort);
                            break;
                        // The 4G reply fills three text controls with the same ANSI decoding as
                        // the network case. Every field is decoded in full, so fixed-size padding
                        // shows up here too.
                        case CMD.CMD_GET_4GDTU_PARAMETER:
                            //4G模块
                            txtDeviceIMEI.Text = Encoding.Default.GetString(m_curDtu4GParameter.SerialNum);
                            // `cbProtocolType` is set through `Text`, so the decoded value is
                            // shown as it is and is not looked up by index.
                            cbProtocolType.Text = Encoding.Default.GetString(m_curDtu4GParameter.ProtocolType);
                            txt4GSocketServerAddr.Text = Encoding.Default.GetString(m_curDtu4GParameter.ServerAddr);
                            break;
                        case CMD.CMD_GET_RF_WBANT_PAR:
                            // Only air-rate values 0 to 10 are applied. Any other value keeps the
                            // previous selection. The lower bound is always met for a byte.
                            if (m_curWbAntParameter.u8Ant01AirRate >= 0 && m_curWbAntParameter.u8Ant01AirRate <= 0x0A)
                            {
                                cbu8Ant01AirRate.SelectedIndex = m_curWbAntParameter.u8Ant01AirRate;
                            }
                            // The channel number is written as decimal text. The power line below
                            // goes through `Value`, and it throws if the byte is outside the
                            // control's range, which also skips the attenuator lines.
                            nudAntChannelNumber01.Text = Convert.ToString(m_curWbAntParameter.u8Ant01ChannelNumber);
                            nuRfAnt1PowerDbm.Value = m_curWbAntParameter.u8Ant01Power;
                            // The attenuator value is capped at 16 so that it can serve as a list
                            // index. As with the baud rate, the capped value overwrites the cached
                            // parameter.
                            if (m_curWbAntParameter.u8Ant01Attenuator > 16)
                            {
                                m_curWbAntParameter.u8Ant01Attenuator = 16;
                            }
                            // The cap keeps the index at 16 or below. The attenuator list needs at
                            // least 17 entries for index 16 to be accepted.
                            cbAntAttenuator.SelectedIndex = m_curWbAntParameter.u8Ant01Attenuator;
                            // The current attenuation is logged only when index 0 is selected. The
                            // value logged is the first byte of `U10_u8Reserved`, not the
                            // attenuator index.
                            if (cbAntAttenuator.SelectedIndex == 0)
                            {
                                // `m_FontIdx` selects the log language. 0 logs in simplified
                                // Chinese, 1 in traditional Chinese, and any other value in
                                // English.
                                if (m_FontIdx == 0)
                                {
                                    // All three log branches pass the same reserved byte and the
                                    // same third argument 0 to `WriteLog`, and only the label text
                                    // differs. `ToString()` prints the byte in decimal.
                                    WriteLog(lrtxtLog, "当前衰减值 " + m_curWbAntParameter.U10_u8Reserved[0].ToString(), 0);
                                }
                                else if (m_FontIdx == 1)
                                {
                                    // Index 1 uses the traditional-character label. The value part
                                    // is the same as in the other branches.
                                    WriteLog(lrtxtLog, "當前衰減值 " + m_curWbAntParameter.U10_u8Reserved[0].ToString(), 0);
                                }
                                else
                                {
                                    // Every `m_FontIdx` other than 0 or 1 falls here, including
                                    // values that no language setting uses.
                                    WriteLog(lrtxtLog, "Current attenuation value " + m_curWbAntParameter.U10_u8Reserved[0].ToString(), 0);
                                }
                            }
                            break;
                        case CMD.CMD_GET_RFANT_CONFIG:
                            // The antenna count selects the data source. A count of 16 or fewer
                            // reads the 16-antenna structure. A larger count reads the 64-antenna
                            // structure.
                            if (MyDeviceAntType <= 16)
                            {
                                // Counts of 1, 2, 4 and 8 enable 1, 2, 4 or 8 antennas. Any other
                                // count up to 16, such as 3 or 16, falls into the final branch and
                                // enables all 16.
                                if (MyDeviceAntType == 1)
                                {
                                    // With one antenna, only the first checkbox, power box and
                                    // timer box stay enabled. Both panels for antennas 5 to 16 are
                                    // disabled.
                                    cbRealWorkant01.Enabled = true;
                                    cbRealWorkant02.Enabled = false;
                                    cbRealWorkant03.Enabled = false;
                                    cbRealWorkant04.Enabled = false;
                                    nudAntPower01.Enabled = true;
                                    nudAntPower02.Enabled = false;
                                    nudAntPower03.Enabled = false;
                                    nudAntPower04.Enabled = false;
                                    nudAntWorkTimer01.Enabled = true;
                                    nudAntWorkTimer02.Enabled = false;
                                    nudAntWorkTimer03.Enabled = false;
                                    nudAntWorkTimer04.Enabled = false;
                                    panel5_8.Enabled = false;
                                    panel9_16.Enabled = false;
                                }
                                else if (MyDeviceAntType == 2)
                                {
                                    // Two antennas enable the controls for antennas 1 and 2 and
                                    // disable those for 3 and 4.
                                    cbRealWorkant01.Enabled = true;
                                    cbRealWorkant02.Enabled = true;
                                    cbRealWorkant03.Enabled = false;
                                    cbRealWorkant04.Enabled = false;
                                    nudAntPower01.Enabled = true;
                                    nudAntPower02.Enabled = true;
                                    nudAntPower03.Enabled = false;
                                    nudAntPower04.Enabled = false;
                                    nudAntWorkTimer01.Enabled = true;
                                    nudAntWorkTimer02.Enabled = true;
                                    nudAntWorkTimer03.Enabled = false;
                                    nudAntWorkTimer04.Enabled = false;
                                    panel5_8.Enabled = false;
                                    panel9_16.Enabled = false;
                                }
                                else if (MyDeviceAntType == 4)
                                {
                                    // Four antennas enable all controls for antennas 1 to 4 and
                                    // neither panel.
                                    cbRealWorkant01.Enabled = true;
                                    cbRealWorkant02.Enabled = true;
                                    cbRealWorkant03.Enabled = true;
                                    cbRealWorkant04.Enabled = true;
                                    nudAntPower01.Enabled = true;
                                    nudAntPower02.Enabled = true;
                                    nudAntPower03.Enabled = true;
                                    nudAntPower04.Enabled = true;
                                    nudAntWorkTimer01.Enabled = true;
                                    nudAntWorkTimer02.Enabled = true;
                                    nudAntWorkTimer03.Enabled = true;
                                    nudAntWorkTimer04.Enabled = true;
                                    panel5_8.Enabled = false;
                                    panel9_16.Enabled = false;
                                }
                                else if (MyDeviceAntType == 8)
                                {
                                    // Eight antennas add `panel5_8`, and `panel9_16` stays
                                    // disabled.
                                    cbRealWorkant01.Enabled = true;
                                    cbRealWorkant02.Enabled = true;
                                    cbRealWorkant03.Enabled = true;
                                    cbRealWorkant04.Enabled = true;
                                    nudAntPower01.Enabled = true;
                                    nudAntPower02.Enabled = true;
                                    nudAntPower03.Enabled = true;
                                    nudAntPower04.Enabled = true;
                                    nudAntWorkTimer01.Enabled = true;
                                    nudAntWorkTimer02.Enabled = true;
                                    nudAntWorkTimer03.Enabled = true;
                                    nudAntWorkTimer04.Enabled = true;
                                    panel5_8.Enabled = true;
                                    panel9_16.Enabled = false;
                                }
                                else
                                {
                                    // A count of 0 also lands here, because it is at most 16 and
                                    // matches no specific branch. Controls for antennas 5 to 16
                                    // are never enabled one by one in this case. Only `panel5_8`
                                    // and `panel9_16` are switched.
                                    cbRealWorkant01.Enabled = true;
                                    cbRealWorkant02.Enabled = true;
                                    cbRealWorkant03.Enabled = true;
                                    cbRealWorkant04.Enabled = true;
                                    nudAntPower01.Enabled = true;
                                    nudAntPower02.Enabled = true;
                                    nudAntPower03.Enabled = true;
                                    nudAntPower04.Enabled = true;
                                    nudAntWorkTimer01.Enabled = true;
                                    nudAntWorkTimer02.Enabled = true;
                                    nudAntWorkTimer03.Enabled = true;
                                    nudAntWorkTimer04.Enabled = true;
                                    panel5_8.Enabled = true;
                                    panel9_16.Enabled = true;
                                }
                                // Antennas 17 to 64 never apply to the 16-antenna structure, so
                                // their panels are disabled in every branch here.
                                pl1732.Enabled = false;
                                pl3348.Enabled = false;
                                pl4964.Enabled = false;
                                // The checkboxes, power and timer values for all 16 antennas are
                                // filled even when some of their controls are disabled. A disabled
                                // antenna still shows the device's stored value.
                                if (System.Convert.ToBoolean(m_curRfAntParameter.A00_u8Ant01Enabled)) cbRealWorkant01.Checked = true;
                                else cbRealWorkant01.Checked = false;
                                // Field names step by three per antenna. Enable, power and timer
                                // sit at 3(n−1), 3(n−1)+1 and 3(n−1)+2. For antenna 5 that gives
                                // `A12`, `A13` and `A14`. Each enable flag counts as true when it
                                // is non-zero.
                                if (System.Convert.ToBoolean(m_curRfAntParameter.A03_u8Ant02Enabled)) cbRealWorkant02.Checked = true;
                                else cbRealWorkant02.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAntParameter.A06_u8Ant03Enabled)) cbRealWorkant03.Checked = true;
                                else cbRealWorkant03.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAntParameter.A09_u8Ant04Enabled)) cbRealWorkant04.Checked = true;
                                else cbRealWorkant04.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAntParameter.A12_u8Ant05Enabled)) cbRealWorkant05.Checked = true;
                                else cbRealWorkant05.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAntParameter.A15_u8Ant06Enabled)) cbRealWorkant06.Checked = true;
                                else cbRealWorkant06.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAntParameter.A18_u8Ant07Enabled)) cbRealWorkant07.Checked = true;
                                else cbRealWorkant07.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAntParameter.A21_u8Ant08Enabled)) cbRealWorkant08.Checked = true;
                                else cbRealWorkant08.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAntParameter.A24_u8Ant09Enabled)) cbRealWorkant09.Checked = true;
                                else cbRealWorkant09.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAntParameter.A27_u8Ant10Enabled)) cbRealWorkant10.Checked = true;
                                else cbRealWorkant10.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAntParameter.A30_u8Ant11Enabled)) cbRealWorkant11.Checked = true;
                                else cbRealWorkant11.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAntParameter.A33_u8Ant12Enabled)) cbRealWorkant12.Checked = true;
                                else cbRealWorkant12.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAntParameter.A36_u8Ant13Enabled)) cbRealWorkant13.Checked = true;
                                else cbRealWorkant13.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAntParameter.A39_u8Ant14Enabled)) cbRealWorkant14.Checked = true;
                                else cbRealWorkant14.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAntParameter.A42_u8Ant15Enabled)) cbRealWorkant15.Checked = true;
                                else cbRealWorkant15.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAntParameter.A45_u8Ant16Enabled)) cbRealWorkant16.Checked = true;
                                else cbRealWorkant16.Checked = false;
                                // Power and timer values are set through `Text`, not `Value`. A
                                // number outside the control's range is not rejected here.
                                nudAntPower01.Text = Convert.ToString(m_curRfAntParameter.A01_u8Ant01Power);
                                // Powers use the middle field of each triple, from `A01` for
                                // antenna 1 to `A46` for antenna 16.
                                nudAntPower02.Text = Convert.ToString(m_curRfAntParameter.A04_u8Ant02Power);
                                nudAntPower03.Text = Convert.ToString(m_curRfAntParameter.A07_u8Ant03Power);
                                nudAntPower04.Text = Convert.ToString(m_curRfAntParameter.A10_u8Ant04Power);
                                nudAntPower05.Text = Convert.ToString(m_curRfAntParameter.A13_u8Ant05Power);
                                nudAntPower06.Text = Convert.ToString(m_curRfAntParameter.A16_u8Ant06Power);
                                nudAntPower07.Text = Convert.ToString(m_curRfAntParameter.A19_u8Ant07Power);
                                nudAntPower08.Text = Convert.ToString(m_curRfAntParameter.A22_u8Ant08Power);
                                nudAntPower09.Text = Convert.ToString(m_curRfAntParameter.A25_u8Ant09Power);
                                nudAntPower10.Text = Convert.ToString(m_curRfAntParameter.A28_u8Ant10Power);
                                nudAntPower11.Text = Convert.ToString(m_curRfAntParameter.A31_u8Ant11Power);
                                nudAntPower12.Text = Convert.ToString(m_curRfAntParameter.A34_u8Ant12Power);
                                nudAntPower13.Text = Convert.ToString(m_curRfAntParameter.A37_u8Ant13Power);
                                nudAntPower14.Text = Convert.ToString(m_curRfAntParameter.A40_u8Ant14Power);
                                nudAntPower15.Text = Convert.ToString(m_curRfAntParameter.A43_u8Ant15Power);
                                nudAntPower16.Text = Convert.ToString(m_curRfAntParameter.A46_u8Ant16Power);
                                // Timers use the third field of each triple, from `A02` for
                                // antenna 1 to `A47` for antenna 16. They are written as decimal
                                // text like the powers.
                                nudAntWorkTimer01.Text = Convert.ToString(m_curRfAntParameter.A02_u8Ant01WorkTimer);
                                nudAntWorkTimer02.Text = Convert.ToString(m_curRfAntParameter.A05_u8Ant02WorkTimer);
                                nudAntWorkTimer03.Text = Convert.ToString(m_curRfAntParameter.A08_u8Ant03WorkTimer);
                                nudAntWorkTimer04.Text = Convert.ToString(m_curRfAntParameter.A11_u8Ant04WorkTimer);
                                nudAntWorkTimer05.Text = Convert.ToString(m_curRfAntParameter.A14_u8Ant05WorkTimer);
                                nudAntWorkTimer06.Text = Convert.ToString(m_curRfAntParameter.A17_u8Ant06WorkTimer);
                                nudAntWorkTimer07.Text = Convert.ToString(m_curRfAntParameter.A20_u8Ant07WorkTimer);
                                nudAntWorkTimer08.Text = Convert.ToString(m_curRfAntParameter.A23_u8Ant08WorkTimer);
                                nudAntWorkTimer09.Text = Convert.ToString(m_curRfAntParameter.A26_u8Ant09WorkTimer);
                                nudAntWorkTimer10.Text = Convert.ToString(m_curRfAntParameter.A29_u8Ant10WorkTimer);
                                nudAntWorkTimer11.Text = Convert.ToString(m_curRfAntParameter.A32_u8Ant11WorkTimer);
                                nudAntWorkTimer12.Text = Convert.ToString(m_curRfAntParameter.A35_u8Ant12WorkTimer);
                                nudAntWorkTimer13.Text = Convert.ToString(m_curRfAntParameter.A38_u8Ant13WorkTimer);
                                nudAntWorkTimer14.Text = Convert.ToString(m_curRfAntParameter.A41_u8Ant14WorkTimer);
                                nudAntWorkTimer15.Text = Convert.ToString(m_curRfAntParameter.A44_u8Ant15WorkTimer);
                                nudAntWorkTimer16.Text = Convert.ToString(m_curRfAntParameter.A47_u8Ant16WorkTimer);
                                byte u8Region;
                                // The region byte sits at offset 48, right after 16 antennas of
                                // three bytes each. Frequency start, frequency end and the timer
                                // unit follow at 49, 50 and 51.
                                u8Region = m_curRfAntParameter.A48_u8Region;
                                // Only region codes 1, 2 and 3 update the region and frequency
                                // lists, and the region code doubles as the region index. Any
                                // other code leaves region, start and end frequency as they were.
                                switch (u8Region)
                                {
                                    case 0x01:
                                        // The region code is used unchanged as the region index:
                                        // code 1 selects entry 1, and codes 2 and 3 do the same
                                        // for their entries. Entry 0 is never selected from here.
                                        cbRegion.SelectedIndex = 1;
                                        // The start and end frequency bytes are used directly as
                                        // list indexes. The lists have to hold the current
                                        // region's channels for these indexes to be valid.
                                        cmbFrequencyStart.SelectedIndex = Convert.ToInt32(m_curRfAntParameter.A49_u8FrequencyStart);
                                        cmbFrequencyEnd.SelectedIndex = Convert.ToInt32(m_curRfAntParameter.A50_u8FrequencyEnd);
                                        break;
                                    case 0x02:
                                        cbRegion.SelectedIndex = 2;
                                        // Regions 2 and 3 repeat the same frequency assignments,
                                        // and only the region index differs.
                                        cmbFrequencyStart.SelectedIndex = Convert.ToInt32(m_curRfAntParameter.A49_u8FrequencyStart);
                                        cmbFrequencyEnd.SelectedIndex = Convert.ToInt32(m_curRfAntParameter.A50_u8FrequencyEnd);
                                        break;
                                    case 0x03:
                                        cbRegion.SelectedIndex = 3;
                                        cmbFrequencyStart.SelectedIndex = Convert.ToInt32(m_curRfAntParameter.A49_u8FrequencyStart);
                                        cmbFrequencyEnd.SelectedIndex = Convert.ToInt32(m_curRfAntParameter.A50_u8FrequencyEnd);
                                        break;
                                }

                                // Any non-zero unit byte selects the 10 ms timer unit, and 0
                                // selects 100 ms.
                                if (m_curRfAntParameter.A51_u8AntWorkTimerXms >= 1)
                                {
                                    // The unit byte is compared with `>= 1`, so 1 and every larger
                                    // value select the 10 ms button.
                                    raAntWorkTimerX10ms.Checked = true;
                                }
                                else
                                {
                                    raAntWorkTimerX100ms.Checked = true;
                                }
                            }
                            else if (MyDeviceAntType > 16)
                            {
                                // With more than 16 antennas, every individual control and all
                                // five panels are enabled. There are no steps in between. The data
                                // comes from `m_curRfAnt64TParameter` instead of the 16-antenna
                                // structure.
                                cbRealWorkant01.Enabled = true;
                                cbRealWorkant02.Enabled = true;
                                cbRealWorkant03.Enabled = true;
                                cbRealWorkant04.Enabled = true;
                                nudAntPower01.Enabled = true;
                                nudAntPower02.Enabled = true;
                                nudAntPower03.Enabled = true;
                                nudAntPower04.Enabled = true;
                                nudAntWorkTimer01.Enabled = true;
                                nudAntWorkTimer02.Enabled = true;
                                nudAntWorkTimer03.Enabled = true;
                                nudAntWorkTimer04.Enabled = true;
                                panel5_8.Enabled = true;
                                panel9_16.Enabled = true;
                                pl1732.Enabled = true;
                                pl3348.Enabled = true;
                                pl4964.Enabled = true;
                                // The 64-antenna structure uses the same three-per-antenna layout,
                                // extended to 64 antennas. For example, antenna 64 has enable
                                // `A189`, power `A190` and timer `A191`. Flags are true when
                                // non-zero, as before.
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A00_u8Ant01Enabled)) cbRealWorkant01.Checked = true;
                                else cbRealWorkant01.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A03_u8Ant02Enabled)) cbRealWorkant02.Checked = true;
                                else cbRealWorkant02.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A06_u8Ant03Enabled)) cbRealWorkant03.Checked = true;
                                else cbRealWorkant03.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A09_u8Ant04Enabled)) cbRealWorkant04.Checked = true;
                                else cbRealWorkant04.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A12_u8Ant05Enabled)) cbRealWorkant05.Checked = true;
                                else cbRealWorkant05.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A15_u8Ant06Enabled)) cbRealWorkant06.Checked = true;
                                else cbRealWorkant06.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A18_u8Ant07Enabled)) cbRealWorkant07.Checked = true;
                                else cbRealWorkant07.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A21_u8Ant08Enabled)) cbRealWorkant08.Checked = true;
                                else cbRealWorkant08.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A24_u8Ant09Enabled)) cbRealWorkant09.Checked = true;
                                else cbRealWorkant09.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A27_u8Ant10Enabled)) cbRealWorkant10.Checked = true;
                                else cbRealWorkant10.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A30_u8Ant11Enabled)) cbRealWorkant11.Checked = true;
                                else cbRealWorkant11.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A33_u8Ant12Enabled)) cbRealWorkant12.Checked = true;
                                else cbRealWorkant12.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A36_u8Ant13Enabled)) cbRealWorkant13.Checked = true;
                                else cbRealWorkant13.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A39_u8Ant14Enabled)) cbRealWorkant14.Checked = true;
                                else cbRealWorkant14.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A42_u8Ant15Enabled)) cbRealWorkant15.Checked = true;
                                else cbRealWorkant15.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A45_u8Ant16Enabled)) cbRealWorkant16.Checked = true;
                                else cbRealWorkant16.Checked = false;
                                // Antennas 17 to 64 get their checkboxes set only in this branch.
                                // The 16-antenna branch leaves their check state as it was and
                                // only disables their panels.
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A48_u8Ant17Enabled)) cbRealWorkant17.Checked = true;
                                else cbRealWorkant17.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A51_u8Ant18Enabled)) cbRealWorkant18.Checked = true;
                                else cbRealWorkant18.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A54_u8Ant19Enabled)) cbRealWorkant19.Checked = true;
                                else cbRealWorkant19.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A57_u8Ant20Enabled)) cbRealWorkant20.Checked = true;
                                else cbRealWorkant20.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A60_u8Ant21Enabled)) cbRealWorkant21.Checked = true;
                                else cbRealWorkant21.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A63_u8Ant22Enabled)) cbRealWorkant22.Checked = true;
                                else cbRealWorkant22.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A66_u8Ant23Enabled)) cbRealWorkant23.Checked = true;
                                else cbRealWorkant23.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A69_u8Ant24Enabled)) cbRealWorkant24.Checked = true;
                                else cbRealWorkant24.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A72_u8Ant25Enabled)) cbRealWorkant25.Checked = true;
                                else cbRealWorkant25.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A75_u8Ant26Enabled)) cbRealWorkant26.Checked = true;
                                else cbRealWorkant26.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A78_u8Ant27Enabled)) cbRealWorkant27.Checked = true;
                                else cbRealWorkant27.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A81_u8Ant28Enabled)) cbRealWorkant28.Checked = true;
                                else cbRealWorkant28.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A84_u8Ant29Enabled)) cbRealWorkant29.Checked = true;
                                else cbRealWorkant29.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A87_u8Ant30Enabled)) cbRealWorkant30.Checked = true;
                                else cbRealWorkant30.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A90_u8Ant31Enabled)) cbRealWorkant31.Checked = true;
                                else cbRealWorkant31.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A93_u8Ant32Enabled)) cbRealWorkant32.Checked = true;
                                else cbRealWorkant32.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A96_u8Ant33Enabled)) cbRealWorkant33.Checked = true;
                                else cbRealWorkant33.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A99_u8Ant34Enabled)) cbRealWorkant34.Checked = true;
                                else cbRealWorkant34.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A102_u8Ant35Enabled)) cbRealWorkant35.Checked = true;
                                else cbRealWorkant35.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A105_u8Ant36Enabled)) cbRealWorkant36.Checked = true;
                                else cbRealWorkant36.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A108_u8Ant37Enabled)) cbRealWorkant37.Checked = true;
                                else cbRealWorkant37.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A111_u8Ant38Enabled)) cbRealWorkant38.Checked = true;
                                else cbRealWorkant38.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A114_u8Ant39Enabled)) cbRealWorkant39.Checked = true;
                                else cbRealWorkant39.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A117_u8Ant40Enabled)) cbRealWorkant40.Checked = true;
                                else cbRealWorkant40.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A120_u8Ant41Enabled)) cbRealWorkant41.Checked = true;
                                else cbRealWorkant41.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A123_u8Ant42Enabled)) cbRealWorkant42.Checked = true;
                                else cbRealWorkant42.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A126_u8Ant43Enabled)) cbRealWorkant43.Checked = true;
                                else cbRealWorkant43.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A129_u8Ant44Enabled)) cbRealWorkant44.Checked = true;
                                else cbRealWorkant44.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A132_u8Ant45Enabled)) cbRealWorkant45.Checked = true;
                                else cbRealWorkant45.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A135_u8Ant46Enabled)) cbRealWorkant46.Checked = true;
                                else cbRealWorkant46.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A138_u8Ant47Enabled)) cbRealWorkant47.Checked = true;
                                else cbRealWorkant47.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A141_u8Ant48Enabled)) cbRealWorkant48.Checked = true;
                                else cbRealWorkant48.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A144_u8Ant49Enabled)) cbRealWorkant49.Checked = true;
                                else cbRealWorkant49.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A147_u8Ant50Enabled)) cbRealWorkant50.Checked = true;
                                else cbRealWorkant50.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A150_u8Ant51Enabled)) cbRealWorkant51.Checked = true;
                                else cbRealWorkant51.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A153_u8Ant52Enabled)) cbRealWorkant52.Checked = true;
                                else cbRealWorkant52.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A156_u8Ant53Enabled)) cbRealWorkant53.Checked = true;
                                else cbRealWorkant53.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A159_u8Ant54Enabled)) cbRealWorkant54.Checked = true;
                                else cbRealWorkant54.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A162_u8Ant55Enabled)) cbRealWorkant55.Checked = true;
                                else cbRealWorkant55.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A165_u8Ant56Enabled)) cbRealWorkant56.Checked = true;
                                else cbRealWorkant56.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A168_u8Ant57Enabled)) cbRealWorkant57.Checked = true;
                                else cbRealWorkant57.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A171_u8Ant58Enabled)) cbRealWorkant58.Checked = true;
                                else cbRealWorkant58.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A174_u8Ant59Enabled)) cbRealWorkant59.Checked = true;
                                else cbRealWorkant59.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A177_u8Ant60Enabled)) cbRealWorkant60.Checked = true;
                                else cbRealWorkant60.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A180_u8Ant61Enabled)) cbRealWorkant61.Checked = true;
                                else cbRealWorkant61.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A183_u8Ant62Enabled)) cbRealWorkant62.Checked = true;
                                else cbRealWorkant62.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A186_u8Ant63Enabled)) cbRealWorkant63.Checked = true;
                                else cbRealWorkant63.Checked = false;
                                if (System.Convert.ToBoolean(m_curRfAnt64TParameter.A189_u8Ant64Enabled)) cbRealWorkant64.Checked = true;
                                else cbRealWorkant64.Checked = false;
                                // Powers for all 64 antennas follow, using the middle field of
                                // each triple, from `A01` to `A190`.
                                nudAntPower01.Text = Convert.ToString(m_curRfAnt64TParameter.A01_u8Ant01Power);
                                nudAntPower02.Text = Convert.ToString(m_curRfAnt64TParameter.A04_u8Ant02Power);
                                nudAntPower03.Text = Convert.ToString(m_curRfAnt64TParameter.A07_u8Ant03Power);
                                nudAntPower04.Text = Convert.ToString(m_curRfAnt64TParameter.A10_u8Ant04Power);
                                nudAntPower05.Text = Convert.ToString(m_curRfAnt64TParameter.A13_u8Ant05Power);
                                nudAntPower06.Text = Convert.ToString(m_curRfAnt64TParameter.A16_u8Ant06Power);
                                nudAntPower07.Text = Convert.ToString(m_curRfAnt64TParameter.A19_u8Ant07Power);
                                nudAntPower08.Text = Convert.ToString(m_curRfAnt64TParameter.A22_u8Ant08Power);
                                nudAntPower09.Text = Convert.ToString(m_curRfAnt64TParameter.A25_u8Ant09Power);
                                nudAntPower10.Text = Convert.ToString(m_curRfAnt64TParameter.A28_u8Ant10Power);
                                nudAntPower11.Text = Convert.ToString(m_curRfAnt64TParameter.A31_u8Ant11Power);
                                nudAntPower12.Text = Convert.ToString(m_curRfAnt64TParameter.A34_u8Ant12Power);
                                nudAntPower13.Text = Convert.ToString(m_curRfAnt64TParameter.A37_u8Ant13Power);
                                nudAntPower14.Text = Convert.ToString(m_curRfAnt64TParameter.A40_u8Ant14Power);
                                nudAntPower15.Text = Convert.ToString(m_curRfAnt64TParameter.A43_u8Ant15Power);
                                nudAntPower16.Text = Convert.ToString(m_curRfAnt64TParameter.A46_u8Ant16Power);
                                // From antenna 17 on, these controls sit inside `pl1732`, `pl3348`
                                // and `pl4964`, which were all enabled at the top of this branch.
                                nudAntPower17.Text = Convert.ToString(m_curRfAnt64TParameter.A49_u8Ant17Power);
                                nudAntPower18.Text = Convert.ToString(m_curRfAnt64TParameter.A52_u8Ant18Power);
                                nudAntPower19.Text = Convert.ToString(m_curRfAnt64TParameter.A55_u8Ant19Power);
                                nudAntPower20.Text = Convert.ToString(m_curRfAnt64TParameter.A58_u8Ant20Power);
                                nudAntPower21.Text = Convert.ToString(m_curRfAnt64TParameter.A61_u8Ant21Power);
                                nudAntPower22.Text = Convert.ToString(m_curRfAnt64TParameter.A64_u8Ant22Power);
                                nudAntPower23.Text = Convert.ToString(m_curRfAnt64TParameter.A67_u8Ant23Power);
                                nudAntPower24.Text = Convert.ToString(m_curRfAnt64TParameter.A70_u8Ant24Power);
                                nudAntPower25.Text = Convert.ToString(m_curRfAnt64TParameter.A73_u8Ant25Power);
                                nudAntPower26.Text = Convert.ToString(m_curRfAnt64TParameter.A76_u8Ant26Power);
                                nudAntPower27.Text = Convert.ToString(m_curRfAnt64TParameter.A79_u8Ant27Power);
                                nudAntPower28.Text = Convert.ToString(m_curRfAnt64TParameter.A82_u8Ant28Power);
                                nudAntPower29.Text = Convert.ToString(m_curRfAnt64TParameter.A85_u8Ant29Power);
                                nudAntPower30.Text = Convert.ToString(m_curRfAnt64TParameter.A88_u8Ant30Power);
                                nudAntPower31.Text = Convert.ToString(m_curRfAnt64TParameter.A91_u8Ant31Power);
                                nudAntPower32.Text = Convert.ToString(m_curRfAnt64TParameter.A94_u8Ant32Power);
                                nudAntPower33.Text = Convert.ToString(m_curRfAnt64TParameter.A97_u8Ant33Power);
                                nudAntPower34.Text = Convert.ToString(m_curRfAnt64TParameter.A100_u8Ant34Power);
                                nudAntPower35.Text = Convert.ToString(m_curRfAnt64TParameter.A103_u8Ant35Power);
                                nudAntPower36.Text = Convert.ToString(m_curRfAnt64TParameter.A106_u8Ant36Power);
                                nudAntPower37.Text = Convert.ToString(m_curRfAnt64TParameter.A109_u8Ant37Power);
                                nudAntPower38.Text = Convert.ToString(m_curRfAnt64TParameter.A112_u8Ant38Power);
                                nudAntPower39.Text = Convert.ToString(m_curRfAnt64TParameter.A115_u8Ant39Power);
                                nudAntPower40.Text = Convert.ToString(m_curRfAnt64TParameter.A118_u8Ant40Power);
                                nudAntPower41.Text = Convert.ToString(m_curRfAnt64TParameter.A121_u8Ant41Power);
                                nudAntPower42.Text = Convert.ToString(m_curRfAnt64TParameter.A124_u8Ant42Power);
                                nudAntPower43.Text = Convert.ToString(m_curRfAnt64TParameter.A127_u8Ant43Power);
                                nudAntPower44.Text = Convert.ToString(m_curRfAnt64TParameter.A130_u8Ant44Power);
                                nudAntPower45.Text = Convert.ToString(m_curRfAnt64TParameter.A133_u8Ant45Power);
                                nudAntPower46.Text = Convert.ToString(m_curRfAnt64TParameter.A136_u8Ant46Power);
                                nudAntPower47.Text = Convert.ToString(m_curRfAnt64TParameter.A139_u8Ant47Power);
                                nudAntPower48.Text = Convert.ToString(m_curRfAnt64TParameter.A142_u8Ant48Power);
                                nudAntPower49.Text = Convert.ToString(m_curRfAnt64TParameter.A145_u8Ant49Power);
                                nudAntPower50.Text = Convert.ToString(m_curRfAnt64TParameter.A148_u8Ant50Power);
                                nudAntPower51.Text = Convert.ToString(m_curRfAnt64TParameter.A151_u8Ant51Power);
                                nudAntPower52.Text = Convert.ToString(m_curRfAnt64TParameter.A154_u8Ant52Power);
                                nudAntPower53.Text = Convert.ToString(m_curRfAnt64TParameter.A157_u8Ant53Power);
                                nudAntPower54.Text = Convert.ToString(m_curRfAnt64TParameter.A160_u8Ant54Power);
                                nudAntPower55.Text = Convert.ToString(m_curRfAnt64TParameter.A163_u8Ant55Power);
                                nudAntPower56.Text = Convert.ToString(m_curRfAnt64TParameter.A166_u8Ant56Power);
                                nudAntPower57.Text = Convert.ToString(m_curRfAnt64TParameter.A169_u8Ant57Power);
                                nudAntPower58.Text = Convert.ToString(m_curRfAnt64TParameter.A172_u8Ant58Power);
                                nudAntPower59.Text = Convert.ToString(m_curRfAnt64TParameter.A175_u8Ant59Power);
                                nudAntPower60.Text = Convert.ToString(m_curRfAnt64TParameter.A178_u8Ant60Power);
                                nudAntPower61.Text = Convert.ToString(m_curRfAnt64TParameter.A181_u8Ant61Power);
                                nudAntPower62.Text = Convert.ToString(m_curRfAnt64TParameter.A184_u8Ant62Power);
                                nudAntPower63.Text = Convert.ToString(m_curRfAnt64TParameter.A187_u8Ant63Power);
                                nudAntPower64.Text = Convert.ToString(m_curRfAnt64TParameter.A190_u8Ant64Power);
                                // Timers use the third field of each triple, from `A02` to `A191`.
                                nudAntWorkTimer01.Text = Convert.ToString(m_curRfAnt64TParameter.A02_u8Ant01WorkTimer);
                                nudAntWorkTimer02.Text = Convert.ToString(m_curRfAnt64TParameter.A05_u8Ant02WorkTimer);
                                nudAntWorkTimer03.Text = Convert.ToString(m_curRfAnt64TParameter.A08_u8Ant03WorkTimer);
                                nudAntWorkTimer04.Text = Convert.ToString(m_curRfAnt64TParameter.A11_u8Ant04WorkTimer);
                                nudAntWorkTimer05.Text = Convert.ToString(m_curRfAnt64TParameter.A14_u8Ant05WorkTimer);
                                nudAntWorkTimer06.Text = Convert.ToString(m_curRfAnt64TParameter.A17_u8Ant06WorkTimer);
                                nudAntWorkTimer07.Text = Convert.ToString(m_curRfAnt64TParameter.A20_u8Ant07WorkTimer);
                                nudAntWorkTimer08.Text = Convert.ToString(m_curRfAnt64TParameter.A23_u8Ant08WorkTimer);
                                nudAntWorkTimer09.Text = Convert.ToString(m_curRfAnt64TParameter.A26_u8Ant09WorkTimer);
                                nudAntWorkTimer10.Text = Convert.ToString(m_curRfAnt64TParameter.A29_u8Ant10WorkTimer);
                                nudAntWorkTimer11.Text = Convert.ToString(m_curRfAnt64TParameter.A32_u8Ant11WorkTimer);
                                nudAntWorkTimer12.Text = Convert.ToString(m_curRfAnt64TParameter.A35_u8Ant12WorkTimer);
                                nudAntWorkTimer13.Text = Convert.ToString(m_curRfAnt64TParameter.A38_u8Ant13WorkTimer);
                                nudAntWorkTimer14.Text = Convert.ToString(m_curRfAnt64TParameter.A41_u8Ant14WorkTimer);
                                nudAntWorkTimer15.Text = Convert.ToString(m_curRfAnt64TParameter.A44_u8Ant15WorkTimer);
                                nudAntWorkTimer16.Text = Convert.ToString(m_curRfAnt64TParameter.A47_u8Ant16WorkTimer);
                                nudAntWorkTimer17.Text = Convert.ToString(m_curRfAnt64TParameter.A50_u8Ant17WorkTimer);
                                nudAntWorkTimer18.Text = Convert.ToString(m_curRfAnt64TParameter.A53_u8Ant18WorkTimer);
                                nudAntWorkTimer19.Text = Convert.ToString(m_curRfAnt64TParameter.A56_u8Ant19WorkTimer);
                                nudAntWorkTimer20.Text = Convert.ToString(m_curRfAnt64TParameter.A59_u8Ant20WorkTimer);
                                nudAntWorkTimer21.Text = Convert.ToString(m_curRfAnt64TParameter.A62_u8Ant21WorkTimer);
                                nudAntWorkTimer22.Text = Convert.ToString(m_curRfAnt64TParameter.A65_u8Ant22WorkTimer);
                                nudAntWorkTimer23.Text = Convert.ToString(m_curRfAnt64TParameter.A68_u8Ant23WorkTimer);
                                nudAntWorkTimer24.Text = Convert.ToString(m_curRfAnt64TParameter.A71_u8Ant24WorkTimer);
                                nudAntWorkTimer25.Text = Convert.ToString(m_curRfAnt64TParameter.A74_u8Ant25WorkTimer);
                                nudAntWorkTimer26.Text = Convert.ToString(m_curRfAnt64TParameter.A77_u8Ant26WorkTimer);
                                nudAntWorkTimer27.Text = Convert.ToString(m_curRfAnt64TParameter.A80_u8Ant27WorkTimer);
                                nudAntWorkTimer28.Text = Convert.ToString(m_curRfAnt64TParameter.A83_u8Ant28WorkTimer);
                                nudAntWorkTimer29.Text = Convert.ToString(m_curRfAnt64TParameter.A86_u8Ant29WorkTimer);
                                nudAntWorkTimer30.Text = Convert.ToString(m_curRfAnt64TParameter.A89_u8Ant30WorkTimer);
                                nudAntWorkTimer31.Text = Convert.ToString(m_curRfAnt64TParameter.A92_u8Ant31WorkTimer);
                                nudAntWorkTimer32.Text = Convert.ToString(m_curRfAnt64TParameter.A95_u8Ant32WorkTimer);
                                nudAntWorkTimer33.Text = Convert.ToString(m_curRfAnt64TParameter.A98_u8Ant33WorkTimer);
                                nudAntWorkTimer34.Text = Convert.ToString(m_curRfAnt64TParameter.A101_u8Ant34WorkTimer);
                                nudAntWorkTimer35.Text = Convert.ToString(m_curRfAnt64TParameter.A104_u8Ant35WorkTimer);
                                nudAntWorkTimer36.Text = Convert.ToString(m_curRfAnt64TParameter.A107_u8Ant36WorkTimer);
                                nudAntWorkTimer37.Text = Convert.ToString(m_curRfAnt64TParameter.A110_u8Ant37WorkTimer);
                                nudAntWorkTimer38.Text = Convert.ToString(m_curRfAnt64TParameter.A113_u8Ant38WorkTimer);
                                nudAntWorkTimer39.Text = Convert.ToString(m_curRfAnt64TParameter.A116_u8Ant39WorkTimer);
                                nudAntWorkTimer40.Text = Convert.ToString(m_curRfAnt64TParameter.A119_u8Ant40WorkTimer);
                                nudAntWorkTimer41.Text = Convert.ToString(m_curRfAnt64TParameter.A122_u8Ant41WorkTimer);
                                nudAntWorkTimer42.Text = Convert.ToString(m_curRfAnt64TParameter.A125_u8Ant42WorkTimer);
                                nudAntWorkTimer43.Text = Convert.ToString(m_curRfAnt64TParameter.A128_u8Ant43WorkTimer);
                                nudAntWorkTimer44.Text = Convert.ToString(m_curRfAnt64TParameter.A131_u8Ant44WorkTimer);
                                nudAntWorkTimer45.Text = Convert.ToString(m_curRfAnt64TParameter.A134_u8Ant45WorkTimer);
                                nudAntWorkTimer46.Text = Convert.ToString(m_curRfAnt64TParameter.A137_u8Ant46WorkTimer);
                                nudAntWorkTimer47.Text = Convert.ToString(m_curRfAnt64TParameter.A140_u8Ant47WorkTimer);
                                nudAntWorkTimer48.Text = Convert.ToString(m_curRfAnt64TParameter.A143_u8Ant48WorkTimer);
                                nudAntWorkTimer49.Text = Convert.ToString(m_curRfAnt64TParameter.A146_u8Ant49WorkTimer);
                                nudAntWorkTimer50.Text = Convert.ToString(m_curRfAnt64TParameter.A149_u8Ant50WorkTimer);
                                nudAntWorkTimer51.Text = Convert.ToString(m_curRfAnt64TParameter.A152_u8Ant51WorkTimer);
                                nudAntWorkTimer52.Text = Convert.ToString(m_curRfAnt64TParameter.A155_u8Ant52WorkTimer);
                                nudAntWorkTimer53.Text = Convert.ToString(m_curRfAnt64TParameter.A158_u8Ant53WorkTimer);
                                nudAntWorkTimer54.Text = Convert.ToString(m_curRfAnt64TParameter.A161_u8Ant54WorkTimer);
                                nudAntWorkTimer55.Text = Convert.ToString(m_curRfAnt64TParameter.A164_u8Ant55WorkTimer);
                                nudAntWorkTimer56.Text = Convert.ToString(m_curRfAnt64TParameter.A167_u8Ant56WorkTimer);
                                nudAntWorkTimer57.Text = Convert.ToString(m_curRfAnt64TParameter.A170_u8Ant57WorkTimer);
                                nudAntWorkTimer58.Text = Convert.ToString(m_curRfAnt64TParameter.A173_u8Ant58WorkTimer);
                                nudAntWorkTimer59.Text = Convert.ToString(m_curRfAnt64TParameter.A176_u8Ant59WorkTimer);
                                nudAntWorkTimer60.Text = Convert.ToString(m_curRfAnt64TParameter.A179_u8Ant60WorkTimer);
                                nudAntWorkTimer61.Text = Convert.ToString(m_curRfAnt64TParameter.A182_u8Ant61WorkTimer);
                                nudAntWorkTimer62.Text = Convert.ToString(m_curRfAnt64TParameter.A185_u8Ant62WorkTimer);
                                nudAntWorkTimer63.Text = Convert.ToString(m_curRfAnt64TParameter.A188_u8Ant63WorkTimer);
                                nudAntWorkTimer64.Text = Convert.ToString(m_curRfAnt64TParameter.A191_u8Ant64WorkTimer);
                                byte u8Region;
                                // The region byte is at offset 192, after 64 antennas of three
                                // bytes. Start and end frequency are at 193 and 194, and the timer
                                // unit is at 195. Region codes 1 to 3 select the same indexes as
                                // in the 16-antenna branch, and any other code changes nothing.
                                u8Region = m_curRfAnt64TParameter.A192_btRegion;
                                switch (u8Region)
                                {
                                    case 0x01:
                                        cbRegion.SelectedIndex = 1;
                                        // As in the 16-antenna branch, the frequency bytes are
                                        // used directly as list indexes and can throw if they fall
                                        // past the end of the current lists.
                                        cmbFrequencyStart.SelectedIndex = Convert.ToInt32(m_curRfAnt64TParameter.A193_btFrequencyStart);
                                        cmbFrequencyEnd.SelectedIndex = Convert.ToInt32(m_curRfAnt64TParameter.A194_btFrequencyEnd);
                                        break;
                                    case 0x02:
                                        cbRegion.SelectedIndex = 2;
                                        cmbFrequencyStart.SelectedIndex = Convert.ToInt32(m_curRfAnt64TParameter.A193_btFrequencyStart);
                                        cmbFrequencyEnd.SelectedIndex = Convert.ToInt32(m_curRfAnt64TParameter.A194_btFrequencyEnd);
                                        break;
                                    case 0x03:
                                        cbRegion.SelectedIndex = 3;
                                        cmbFrequencyStart.SelectedIndex = Convert.ToInt32(m_curRfAnt64TParameter.A193_btFrequencyStart);
                                        cmbFrequencyEnd.SelectedIndex = Convert.ToInt32(m_curRfAnt64TParameter.A194_btFrequencyEnd);
                                        break;
                                }
                                // The same unit rule applies: any value from 1 upward selects 10
                                // ms, and 0 selects 100 ms.
                                if (m_curRfAnt64TParameter.A195_u8AntWorkTimerXms >=1)
                                {
                                    raAntWorkTimerX10ms.Checked = true;
                                }
                                else
                                {
                                    raAntWorkTimerX100ms.Checked = true;
                                }
                            }

                            break;

                        case CMD.CMD_WRITE_TAGDATA:
                        // `CMD.CMD_WRITE_TAGDATA` and 0x3D share this handling. C# allows stacked
                        // labels because the first label has no statements of its own.
                        case 0x3D:
                            // After a write reply, the write data is stepped by one when
                            // auto-increment is on. The digits are stepped in decimal or hex
                            // according to the radio button. If neither button is checked, the
                            // text stays unchanged. A failed step is discarded and keeps the old
                            // text, so the next write reuses the same data.
                            if (ckKWriteTag.Checked)
                            {
                                // The inner catch is empty, so a failed step is not logged and
                                // does not reach the outer catch.
                                try
                                {
                                    if (rbKWrite10_1.Checked)
                                    {
                                        // `strinc` receives the current text and the radix 10. Its
                                        // result replaces the text only if the call returns
                                        // without throwing.
                                        htxtKWriteData.Text = CMDMethod.strinc(htxtKWriteData.Text, 10);
                                    }
                                    else if (rbKWrite16_1.Checked)
                                    {
                                        // The hex option passes radix 16 to the same call.
                                        htxtKWriteData.Text = CMDMethod.strinc(htxtKWriteData.Text, 16);
                                    }
                                }
                                catch (Exception)
                                { }
                            }
                            break;

                        // The register value is shown as the string the receive path stored in
                        // `strRegisterValue`. No formatting happens here.
                        case CMD.CMD_GET_RF_REGISTER:
                            //寄存器读取
                            htbRegisterValueR.Text = strRegisterValue;
                            break;

                        case CMD.CMD_GET_LINK_PROFILE:
                            //链路参数
                            cbLinkProfile.SelectedIndex = pbLinkProfile;
                            // `pbLinkProfile` is used directly as the list index with no cap, so a
                            // value past the list end throws and is logged.
                            break;

                        // Each query index accepts two byte forms: 0x80 or 0x00 gives 0, 0xA0 or
                        // 0x01 gives 1, 0xC0 or 0x02 gives 2, and 0xE0 or 0x03 gives 3. Any other
                        // byte leaves `cbQuery` as it was.
                        case CMD.CMD_GET_RF_ALGORITHM:
                            //160和161读质量参数
                            if (m_curInventoryAlgorithm.Query == 0x80 || m_curInventoryAlgorithm.Query == 0x00) cbQuery.SelectedIndex = 0;
                            else if (m_curInventoryAlgorithm.Query == 0xA0 || m_curInventoryAlgorithm.Query == 0x01) cbQuery.SelectedIndex = 1;
                            else if (m_curInventoryAlgorithm.Query == 0xC0 || m_curInventoryAlgorithm.Query == 0x02) cbQuery.SelectedIndex = 2;
                            else if (m_curInventoryAlgorithm.Query == 0xE0 || m_curInventoryAlgorithm.Query == 0x03) cbQuery.SelectedIndex = 3;
                            // Algorithm select 0 gives index 0, and every non-zero value gives 1.
                            // The `ABTum` byte is treated the same way.
                            if (m_curInventoryAlgorithm.AlgorithmSelect == 0x00) cbAlgorithmSelect.SelectedIndex = 0;
                            else cbAlgorithmSelect.SelectedIndex = 1;
                            // Each parameter byte holds two 4-bit values. For example,
                            // `AlgorithmParameterL` = 0xF4 gives StartQ 4 and MaxQ 15.
                            // `AlgorithmParameterH` = 0x21 gives MinQ 1 and Tmult 2.
                            nuStartQ.Value = (m_curInventoryAlgorithm.AlgorithmParameterL & 0x0F);
                            nuMaxQ.Value = (m_curInventoryAlgorithm.AlgorithmParameterL & 0xF0) >> 4;
                            // Each nibble is at most 15, so `nuStartQ`, `nuMaxQ`, `nuMinQ` and
                            // `nuTmult` accept every value only if their maximum is at least 15. A
                            // nibble above a control's maximum throws, and the case stops there.
                            nuMinQ.Value = (m_curInventoryAlgorithm.AlgorithmParameterH & 0x0F);
                            nuTmult.Value = (m_curInventoryAlgorithm.AlgorithmParameterH & 0xF0) >> 4;
                            // The query count goes through `Value` and throws if it is outside the
                            // control's range. The `cbABTum` index below is then left unset.
                            nuQueryCount.Value = m_curInventoryAlgorithm.QueryCount;
                            if (m_curInventoryAlgorithm.ABTum == 0x00) cbABTum.SelectedIndex = 0;
                            else cbABTum.SelectedIndex = 1;
                            break;
                        // The auto-read schedule has 7 groups of 8 times. Each time takes two
                        // bytes, hour then minute, for 112 bytes in total. The slot index `k` is
                        // halved back to 0 to 55, and the picker names run from 1 to 56. For
                        // example, i = 1 and j = 2 read bytes 20 and 21 and set
                        // `AutoReadDateTimePicker11`.
                        case CMD.CMD_GET_AUTO_READ_TIME_SLOT:
                            //获取自动读卡时间
                            for (var i = 0; i < 7; i++)
                            {
                                // Seven outer passes of eight inner passes visit the 56 time slots
                                // in order, one group after another.
                                for (var j = 0; j < 8; j++)
                                {
                                    var k = (i * 8 + j) * 2;
                                    byte hour; byte minute;
                                    hour = m_btDeviceAutoReadTime[k];
                                    // `m_btDeviceAutoReadTime` needs at least 112 bytes. The last
                                    // pass reads indexes 110 and 111, and a shorter array throws
                                    // there.
                                    minute = m_btDeviceAutoReadTime[k + 1];
                                    // Hours and minutes are padded to two digits, so `ParseExact`
                                    // with "HH:mm" receives, say, "07:05". An hour above 23 or a
                                    // minute above 59 makes the parse throw, and the catch
                                    // abandons the remaining slots.
                                    var strTime = hour.ToString("D2") + ":" + minute.ToString("D2");
                                    // Halving undoes the doubling above, so `k` becomes `i * 8 +
                                    // j`. For example, i = 6 and j = 7 take `k` from 110 to 55,
                                    // which names `AutoReadDateTimePicker56`.
                                    k /= 2;
                                    var controlName = "AutoReadDateTimePicker" + (k + 1).ToString();
                                    // The search covers nested containers. If no control has the
                                    // name, indexing the empty result throws and ends the loop.
                                    var singleDate = this.Controls.Find(controlName, true)[0] as DateTimePicker;
                                    // "HH:mm" supplies only a time, so the parsed value carries
                                    // today's date, and the picker's date part follows the current
                                    // day. `singleDate` is null when the found control is not a
                                    // `DateTimePicker`, and the assignment then throws.
                                    singleDate.Value = DateTime.ParseExact(strTime, "HH:mm", System.Globalization.CultureInfo.CurrentCulture);
                                }
                            }
                            break;
                        case 0xF1:
                            // Integer division means the bar is reset and shown only for files of
                            // 1024 bytes or more. For example, 1023 / 512 = 1 leaves the bar
                            // unchanged, and 1024 / 512 = 2 shows it. The maximum is set either
                            // way.
                            if (m_GetDeviceRecords.fileSize / 512 > 1)
                            {
                                progressBar1Active.Value = 0;
                                progressBar1Active.Visible = true;
                            }
                            // The maximum is the file size in bytes, the same unit as the byte
                            // counts that the 0xF2 case adds at each step.
                            progressBar1Active.Maximum = m_GetDeviceRecords.fileSize;
                            break;
                        case 0xF2:
                            // Each chunk's byte count is added to the bar. When the next step
                            // would reach or pass the maximum, the bar is hidden and its value is
                            // left where it was. A `Value` above `Maximum` would throw.
                            if (!(progressBar1Active.Value + m_GetDeviceRecords.dwWrite < progressBar1Active.Maximum)) progressBar1Active.Visible = false;
                            if (progressBar1Active.Value + m_GetDeviceRecords.dwWrite < progressBar1Active.Maximum)
                            {
                                // The sum is computed twice, once for the hide test and once here.
                                // Both use the bar value from before this step.
                                progressBar1Active.Value = progressBar1Active.Value + m_GetDeviceRecords.dwWrite;
                            }
                            break;

                        case 0xF3:
                            // The same 1024 threshold applies here. The block total, not a byte
                            // size, is used as the bar's maximum.
                            if (uFileTotalBlck / 512 > 1)
                            {
                                progressBar2.Value = 0;
                                progressBar2.Visible = true;
                            }
                            // The block total becomes the maximum, and 0xF4 later sets positions
                            // in the same block units.
                            progressBar2.Maximum = uFileTotalBlck;
                            break;
                        case 0xF4:
                            // The position is absolute, not added to the bar. A position above
                            // `Maximum` makes the assignment throw. The bar is hidden once the
                            // value reaches `Maximum` − 1 or more, so it disappears one step
                            // before the end.
                            progressBar2.Value = uFileNowPos;
                            if (!(progressBar2.Value < progressBar2.Maximum - 1)) progressBar2.Visible = false;
                            break;

                        // The 0xFA case prepares `progressBar3` for a list transfer with the same
                        // 1024-byte threshold. A `VipFileSize` of 1024 or more resets and shows
                        // the bar, and the maximum is set every time. For example, 600 / 512 = 1
                        // leaves the bar's visibility and value as they were.
                        case 0xFA:
                            if (m_GetDeviceVipList.VipFileSize / 512 > 1)
                            {
                                progressBar3.Value = 0;
                                progressBar3.Visible = true;
                            }
                            // The maximum is in bytes, matching the `dwWrite` amounts that 0xFB
                            // adds.
                            progressBar3.Maximum = m_GetDeviceVipList.VipFileSize;
                            break;
                        case 0xFB:
                            // The 0xFB case adds each chunk to the bar. The 0xFD case below sets
                            // the absolute position. Both hide the bar at `Maximum` − 1, and both
                            // can throw on overflow before the hide check runs.
                            progressBar3.Value = progressBar3.Value + m_GetDeviceVipList.dwWrite;
                            if (!(progressBar3.Value < progressBar3.Maximum - 1)) progressBar3.Visible = false;
                            break;
                        case 0xFD:
                            // A `dwWrite` above `Maximum` throws here, so the bar stays visible
                            // until a later step arrives with a value inside the range.
                            progressBar3.Value = m_GetDeviceVipList.dwWrite;
                            if (!(progressBar3.Value < progressBar3.Maximum - 1)) progressBar3.Visible = false;
                            break;
                        case 0xF5:
                            // Unlike the other bars, this one is always reset and shown, with no
                            // size threshold.
                            progressBar5.Maximum = uFileTotalBlck;
                            progressBar5.Value = 0;
                            progressBar5.Visible = true;
                            break;
                        case 0xF6:
                            // The position is absolute. A value above `Maximum` throws and skips
                            // both the tab lock and the end check below.
                            progressBar5.Value = uFileNowPos;
                            // The main tabs stay disabled for every progress step, so the user
                            // cannot start other commands during the transfer. They are enabled
                            // again only when the value equals the maximum exactly, or when 0xF7
                            // arrives.
                            tabCtrMain.Enabled = false;
                            if (progressBar5.Value == progressBar5.Maximum)
                            {
                                progressBar5.Visible = false;
                                // The bar is hidden and the tabs come back only on an exact match.
                                // For example, a maximum of 40 with positions 38 and then 41 never
                                // matches, and the tabs wait for 0xF7.
                                tabCtrMain.Enabled = true;
                            }
                            break;
                        case 0xF7:
                            // The 0xF7 reply re-enables the tabs on its own. This covers a
                            // transfer that ends without the position reaching the maximum.
                            tabCtrMain.Enabled = true;
                            break;
                        case 0xE7:
                            // The 0xE7 and 0xE8 pair drive `progressBar7` from the same list
                            // fields as 0xFA and 0xFD, with the same 1024 threshold and the same
                            // early hide at `Maximum` − 1.
                            if (m_GetDeviceVipList.VipFileSize / 512 > 1)
                            {
                                progressBar7.Value = 0;
                                progressBar7.Visible = true;
                            }
                            // The maximum is set even when the size is under 1024, so a later 0xE8
                            // step is measured against the new size.
                            progressBar7.Maximum = m_GetDeviceVipList.VipFileSize;
                            break;
                        case 0xE8:
                            // `dwWrite` is an absolute position here, as in 0xFD. A value above
                            // `Maximum` throws before the hide test runs.
                            progressBar7.Value = m_GetDeviceVipList.dwWrite;
                            if (!(progressBar7.Value < progressBar7.Maximum - 1)) progressBar7.Visible = false;
                            break;
                    }
                }
                catch (Exception ex) { WriteLog(lrtxtLog, ex.Message, 1); }
            }

        }
    }
}
