/*
 * Tests the parameter pages of the HRUHFDemo form against a StandInReader, clicking controls by
 * name through a FormHarness. Each job test sets a page, presses set, then changes the page with
 * its defaults button or by hand, presses get, and checks that the page again shows what was set.
 * The round trip proves that the reader kept the bytes the form built and that the form parses
 * them back. The later tests take the frames the reader prints ("RX cmd name seq addr [len]
 * bytes") and check single payload bytes by index. They also check that bad input is refused with
 * nothing sent, and that the helpers enabling controls follow each choice. Start stores each
 * reader in last so Press can add that reader's output to a failure message.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace UHFDemo.Tests
{
    /// <summary>
    /// Jobs 12-23 of JOBS.md (parameters): each set through the page, the page changed, a get,
    /// and the page shows what was set; plus the rules those jobs rest on.
    /// </summary>
    [Collection("Form")]
    public class Jobs12To23Tests
    {
        // ---- helpers -------------------------------------------------------------------------

        /// <summary>Clears the log, presses the button and waits for the log line.</summary>
        static void Press(FormHarness h, string button, string logLine)
        {
            // The log is cleared first so LogShows can only match a line written by this press,
            // not an identical line from opening the page or from an earlier press.
            h.Get<RichTextBox>("lrtxtLog").Clear();
            h.Click(button);
            Assert.True(h.LogShows(logLine), button + ": " + h.Log + "\nREADER:\n" + (last == null ? "" : last.Output));
        }

        /// <summary>
        /// Shared by every test of the class, this holds the reader from the latest Start; the Form
        /// collection runs the tests one after another, so it is always the current test's reader.
        /// </summary>
        static StandInReader last;

        /// <summary>Starts the stand-in reader; its output goes into the failure messages.</summary>
        static StandInReader Start(string tags = null, params string[] args)
        {
            // Stores the reader in last and returns it, so a single call both starts the reader
            // and registers it for failure messages.
            return last = new StandInReader(tags, args);
        }

        static T C<T>(FormHarness h, string name) { return h.Get<T>(name); }

        // ---- job 12: user parameters ---------------------------------------------------------

        [Fact]
        public void Job12_UserParametersSetThenDefaultsThenGetShowsTheSetValues()
        {
            using (StandInReader reader = Start())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Get<RichTextBox>("lrtxtLog").Clear();
                h.Open("Menu_DeviceUserParameter");     // showing the page asks the reader
                Assert.True(h.LogShows("Get device user parameters->success"), h.Log);
                // Opening the page loads the reader's held values, and a read interval of 2 is
                // among them.
                Assert.Equal("2", C<NumericUpDown>(h, "nuReadTagInterval").Text);

                C<NumericUpDown>(h, "nuGpo1PassTime").Value = 5;
                C<NumericUpDown>(h, "nuSaveTime").Value = 200;
                C<ComboBox>(h, "cbTagDataType").SelectedIndex = 3;
                C<RadioButton>(h, "rdbMasterAndSlaveMode").Checked = true;
                C<RadioButton>(h, "rdbSaveData").Checked = true;
                C<RadioButton>(h, "rdbDisabledBeep").Checked = true;
                C<ComboBox>(h, "cbDataOutPort").SelectedIndex = 4;
                C<ComboBox>(h, "cbWgType").SelectedIndex = 2;
                C<CheckBox>(h, "ckTagCtlEn").Checked = true;
                C<ComboBox>(h, "cbTagCtlStWord1").Text = "5";
                C<TextBox>(h, "teTagCtlWordData1").Text = "3C";
                C<ComboBox>(h, "cbRS485BaudRate").SelectedIndex = 4;
                C<TextBox>(h, "hexInvAccesspwd").Text = "11 22 33 44";
                C<CheckBox>(h, "ckModbusAutoOutEn").Checked = true;
                C<NumericUpDown>(h, "nuModbusAutoOutWordLen").Value = 9;
                C<CheckBox>(h, "ckHead01").Checked = true;
                C<TextBox>(h, "htbHead01").Text = "5A";
                C<CheckBox>(h, "ckEnd02").Checked = true;
                C<NumericUpDown>(h, "nuDataLen").Value = 12;
                Press(h, "btnSetUserConfig", "Set device user parameters->success");

                // The defaults button changes only the page and sends nothing, so the get below
                // must bring back the values set.
                h.Click("btnDefaultUserConfig");
                Assert.Equal(0, C<ComboBox>(h, "cbDataOutPort").SelectedIndex);
                Assert.True(C<RadioButton>(h, "rdbTimingMode").Checked);
                Assert.Equal("0", C<NumericUpDown>(h, "nuGpo1PassTime").Text);

                Press(h, "btnGetUserConfig", "Get device user parameters->success");
                Assert.Equal("5", C<NumericUpDown>(h, "nuGpo1PassTime").Text);
                Assert.Equal("200", C<NumericUpDown>(h, "nuSaveTime").Text);
                Assert.Equal(3, C<ComboBox>(h, "cbTagDataType").SelectedIndex);
                Assert.True(C<RadioButton>(h, "rdbMasterAndSlaveMode").Checked);
                Assert.True(C<RadioButton>(h, "rdbSaveData").Checked);
                Assert.True(C<RadioButton>(h, "rdbDisabledBeep").Checked);
                Assert.Equal(4, C<ComboBox>(h, "cbDataOutPort").SelectedIndex);
                Assert.Equal(2, C<ComboBox>(h, "cbWgType").SelectedIndex);
                Assert.True(C<CheckBox>(h, "ckTagCtlEn").Checked);
                Assert.Equal("5", C<ComboBox>(h, "cbTagCtlStWord1").Text);
                Assert.Equal("3C", C<TextBox>(h, "teTagCtlWordData1").Text);
                Assert.Equal(4, C<ComboBox>(h, "cbRS485BaudRate").SelectedIndex);
                Assert.Equal("11 22 33 44", C<TextBox>(h, "hexInvAccesspwd").Text);
                Assert.True(C<CheckBox>(h, "ckModbusAutoOutEn").Checked);
                Assert.Equal(9, C<NumericUpDown>(h, "nuModbusAutoOutWordLen").Value);
                Assert.True(C<CheckBox>(h, "ckHead01").Checked);
                Assert.Equal("5A", C<TextBox>(h, "htbHead01").Text);
                Assert.True(C<CheckBox>(h, "ckEnd02").Checked);
                Assert.Equal(12, C<NumericUpDown>(h, "nuDataLen").Value);
                // the enabling helpers follow the values got
                Assert.True(C<GroupBox>(h, "gbWgFormatConfig").Enabled);
                Assert.True(C<Panel>(h, "plTagCtlEn").Enabled);
                Assert.True(C<GroupBox>(h, "gbInvAccesspwd").Enabled);
                // Master-and-slave is not a trigger mode, so the trigger time box stays disabled.
                Assert.False(C<NumericUpDown>(h, "nuTriggerWorkTime").Enabled);
            }
        }

        // ---- job 13: antenna power, dwell and region ------------------------------------------

        static void OpenRfPage(FormHarness h)
        {
            // Opening the RF page asks the reader for its antennas, link profile and algorithm,
            // and each reply logs its own line, so both lines must appear.
            h.Get<RichTextBox>("lrtxtLog").Clear();
            h.Open("Menu_DeviceRfAntParameter");      // asks antennas, link profile and algorithm
            Assert.True(h.LogShows("Get device RfAntenna parameters->success"), h.Log);
            Assert.True(h.LogShows("Get Rf Algorithm -> success"), h.Log);
        }

        [Fact]
        public void Job13_SixteenAntennasSetThenChangeThenGetShowsTheSetValues()
        {
            using (StandInReader reader = Start())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                OpenRfPage(h);
                // With 16 antennas, the panel for antennas 9 to 16 is enabled and the panel for 17
                // to 32 is not.
                Assert.True(C<Panel>(h, "panel9_16").Enabled);
                Assert.False(C<Panel>(h, "pl1732").Enabled);

                C<CheckBox>(h, "cbRealWorkant03").Checked = true;
                C<NumericUpDown>(h, "nudAntPower03").Value = 22;
                C<NumericUpDown>(h, "nudAntWorkTimer16").Value = 40;
                C<ComboBox>(h, "cbRegion").SelectedIndex = 2;
                C<ComboBox>(h, "cmbFrequencyStart").SelectedIndex = 1;
                C<ComboBox>(h, "cmbFrequencyEnd").SelectedIndex = 4;
                C<RadioButton>(h, "raAntWorkTimerX10ms").Checked = true;
                Press(h, "btnSetAntParameter", "Set device RfAntenna parameters->success");
                // The payload length is 64: 3 bytes per antenna for 16 antennas make 48, and 16
                // bytes of shared settings follow them.
                Assert.Contains("RX 33 SetAntPar seq=00 addr=FF [64]", reader.Output);

                // Checking and then unchecking the group box clears all 16 enable boxes, so the
                // get must bring back antennas 1 and 3.
                C<CheckBox>(h, "check0116All").Checked = true;
                C<CheckBox>(h, "check0116All").Checked = false;
                C<NumericUpDown>(h, "nudAntPower03").Value = 10;
                C<ComboBox>(h, "cbRegion").SelectedIndex = 3;
                C<RadioButton>(h, "raAntWorkTimerX100ms").Checked = true;
                Press(h, "btnGetAntParameter", "Get device RfAntenna parameters->success");

                Assert.True(C<CheckBox>(h, "cbRealWorkant01").Checked);
                Assert.True(C<CheckBox>(h, "cbRealWorkant03").Checked);
                Assert.False(C<CheckBox>(h, "cbRealWorkant04").Checked);
                Assert.Equal("22", C<NumericUpDown>(h, "nudAntPower03").Text);
                Assert.Equal("40", C<NumericUpDown>(h, "nudAntWorkTimer16").Text);
                Assert.Equal(2, C<ComboBox>(h, "cbRegion").SelectedIndex);
                // Region 2 lists 6 frequencies from 865.25 in steps of 0.5, so start index 1 gives
                // 865.75 and end index 4 gives 867.25.
                Assert.Equal(6, C<ComboBox>(h, "cmbFrequencyStart").Items.Count);
                Assert.Equal("865.75", C<ComboBox>(h, "cmbFrequencyStart").Text);
                Assert.Equal("867.25", C<ComboBox>(h, "cmbFrequencyEnd").Text);
                Assert.True(C<RadioButton>(h, "raAntWorkTimerX10ms").Checked);
            }
        }

        [Fact]
        public void Job13_SixtyFourAntennasSetThenChangeThenGetShowsTheSetValues()
        {
            using (StandInReader reader = Start(null, "--ants", "64"))
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                OpenRfPage(h);
                Assert.True(C<Panel>(h, "pl1732").Enabled);
                Assert.True(C<Panel>(h, "pl4964").Enabled);

                C<CheckBox>(h, "cbRealWorkant40").Checked = true;
                C<NumericUpDown>(h, "nudAntPower40").Value = 27;
                C<NumericUpDown>(h, "nudAntWorkTimer64").Value = 33;
                C<ComboBox>(h, "cbRegion").SelectedIndex = 3;
                C<ComboBox>(h, "cmbFrequencyEnd").SelectedIndex = 7;
                Press(h, "btnSetAntParameter", "Set device RfAntenna parameters->success");
                // With 64 antennas the payload length is 200: 64 × 3 = 192 bytes of antennas, and
                // 8 bytes of shared settings follow them.
                Assert.Contains("RX 33 SetAntPar seq=00 addr=FF [200]", reader.Output);

                // check3348All covers antennas 33 to 48, so checking and unchecking it clears
                // antenna 40.
                C<CheckBox>(h, "check3348All").Checked = true;
                C<CheckBox>(h, "check3348All").Checked = false;
                Assert.False(C<CheckBox>(h, "cbRealWorkant40").Checked);
                C<NumericUpDown>(h, "nudAntPower40").Value = 5;
                C<ComboBox>(h, "cbRegion").SelectedIndex = 1;
                Press(h, "btnGetAntParameter", "Get device RfAntenna parameters->success");

                Assert.True(C<CheckBox>(h, "cbRealWorkant40").Checked);
                // Antenna 39 stays off, so the get turns on only the antennas that were set.
                Assert.False(C<CheckBox>(h, "cbRealWorkant39").Checked);
                Assert.Equal("27", C<NumericUpDown>(h, "nudAntPower40").Text);
                Assert.Equal("33", C<NumericUpDown>(h, "nudAntWorkTimer64").Text);
                Assert.Equal(3, C<ComboBox>(h, "cbRegion").SelectedIndex);
                // Region 3 starts at 920.75 in steps of 0.5, so end index 7 is 920.75 + 3.5 =
                // 924.25.
                Assert.Equal("924.25", C<ComboBox>(h, "cmbFrequencyEnd").Text);
            }
        }

        // ---- jobs 14, 15: link profile, inventory algorithm -----------------------------------

        [Fact]
        public void Job14_LinkProfileSetThenChangeThenGetShowsTheSetValue()
        {
            using (StandInReader reader = Start())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                OpenRfPage(h);
                C<ComboBox>(h, "cbLinkProfile").SelectedIndex = 3;
                // The log names this setting the RF air rate, not the link profile.
                Press(h, "butSetLinkProfile", "Set RF air rate -> success");
                C<ComboBox>(h, "cbLinkProfile").SelectedIndex = 0;
                Press(h, "butGetLinkProfile", "Read RF air rate -> success");
                Assert.Equal(3, C<ComboBox>(h, "cbLinkProfile").SelectedIndex);
            }
        }

        [Fact]
        public void Job15_AlgorithmSetThenDefaultsThenGetShowsTheSetValues()
        {
            using (StandInReader reader = Start())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                OpenRfPage(h);
                C<ComboBox>(h, "cbQuery").SelectedIndex = 3;
                C<ComboBox>(h, "cbAlgorithmSelect").SelectedIndex = 0;
                C<NumericUpDown>(h, "nuStartQ").Value = 6;
                C<NumericUpDown>(h, "nuMaxQ").Value = 12;
                C<NumericUpDown>(h, "nuMinQ").Value = 2;
                C<NumericUpDown>(h, "nuTmult").Value = 3;
                C<NumericUpDown>(h, "nuQueryCount").Value = 9;
                C<ComboBox>(h, "cbABTum").SelectedIndex = 0;
                Press(h, "butSetRfAlgorithm", "Set Rf Algorithm -> Success");
                // The payload bytes follow the page: 03 is query index 3 and 00 is algorithm index
                // 0. C6 matches MaxQ 12 and StartQ 6 packed as nibbles, 32 matches Tmult 3 and
                // MinQ 2, 09 is the query count and 00 is ABTum index 0. The frame is 8 bytes
                // long, and Contains checks only its first six.
                Assert.Contains("RX 44 SetAlgorithm seq=00 addr=FF [8] 03 00 C6 32 09 00", reader.Output);

                h.Click("btnDefaultRfAlgorithm");
                // The algorithm defaults are StartQ 4 and query index 2.
                Assert.Equal(4, C<NumericUpDown>(h, "nuStartQ").Value);
                Assert.Equal(2, C<ComboBox>(h, "cbQuery").SelectedIndex);

                Press(h, "butGetRfAlgorithm", "Get Rf Algorithm -> success");
                Assert.Equal(3, C<ComboBox>(h, "cbQuery").SelectedIndex);
                Assert.Equal(0, C<ComboBox>(h, "cbAlgorithmSelect").SelectedIndex);
                Assert.Equal(6, C<NumericUpDown>(h, "nuStartQ").Value);
                Assert.Equal(12, C<NumericUpDown>(h, "nuMaxQ").Value);
                Assert.Equal(2, C<NumericUpDown>(h, "nuMinQ").Value);
                Assert.Equal(3, C<NumericUpDown>(h, "nuTmult").Value);
                Assert.Equal(9, C<NumericUpDown>(h, "nuQueryCount").Value);
                Assert.Equal(0, C<ComboBox>(h, "cbABTum").SelectedIndex);
            }
        }

        // ---- job 16: RF module register behind the operation password -------------------------

        [Fact]
        public void Job16_RegisterWriteThenReadShowsTheValueBehindTheGate()
        {
            using (StandInReader reader = Start())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                OpenRfPage(h);
                C<TextBox>(h, "htbRegisterPas").Text = "wrong";
                // A wrong operation password shows a message and leaves the register panel
                // disabled.
                Assert.Equal("Operation Password Error!", FormHarness.MessageBoxText(() => h.Click("butLand")));
                Assert.False(C<Panel>(h, "panel22").Enabled);

                // The test enables the panel directly so it can reach the register buttons without
                // the right password.
                C<Panel>(h, "panel22").Enabled = true;     // behind the gate
                C<ComboBox>(h, "cbRegisterType").SelectedIndex = 1;
                C<TextBox>(h, "htbRegisterAddressW").Text = "01 2C";
                C<TextBox>(h, "htbRegisterValueW").Text = "12 34 56 78";
                Press(h, "butWrite", "Set RF register -> success");
                C<TextBox>(h, "htbRegisterValueR").Text = "";
                C<TextBox>(h, "htbRegisterAddressR").Text = "01 2C";
                Press(h, "butRead", "Read RF register -> success");
                // The value written as 12 34 56 78 reads back as 78 56 34 12, in reverse byte
                // order. The read box may end with a space, so the text is trimmed.
                Assert.Equal("78 56 34 12", C<TextBox>(h, "htbRegisterValueR").Text.Trim());
            }
        }

        // ---- jobs 17-20: PagDeviceOtherParameter ----------------------------------------------

        static string Z(string s) { return s.TrimEnd('\0'); }

        /// <summary>
        /// Calls a private handler of the form through reflection, with a null sender and empty
        /// arguments, so a timer tick can be made without waiting a real second.
        /// </summary>
        static void Tick(FormHarness h, string handler)
        {
            typeof(HRUHFDemo).GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(h.Form, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void Job17_NetworkSetLocksTheTabsThenDefaultsThenGetShowsTheSetValues()
        {
            using (StandInReader reader = Start())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open("Menu_DeviceOtherParameter");
                Press(h, "btnGetNetParameter", "Get network parameters -> success");
                Assert.Equal("192.168.1.200", C<HControl.IpAddressControl>(h, "SipAddress").IpAddressStr);
                Assert.Equal("StubWiFi", Z(C<TextBox>(h, "txtRouterSSID").Text));

                C<HControl.IpAddressControl>(h, "SipAddress").IpAddressStr = "10.1.2.3";
                C<HControl.IpAddressControl>(h, "SipNetMask").IpAddressStr = "255.255.0.0";
                C<HControl.IpAddressControl>(h, "SipGateWay").IpAddressStr = "10.1.0.1";
                C<TextBox>(h, "txtRouterSSID").Text = "Shop-Floor-Access-Point-2F";  // cut to its 24-byte field
                C<ComboBox>(h, "cbEncryption").Text = "auto";
                C<TextBox>(h, "txtWiFiPassword").Text = "secret99";
                C<ComboBox>(h, "cbNetLinkMode").SelectedIndex = 1;
                C<ComboBox>(h, "cbNetWorkMode").SelectedIndex = 1;
                C<TextBox>(h, "texRemoteServerIP").Text = "10.1.0.9";
                C<TextBox>(h, "txtTcpIpPort").Text = "4002";
                // Link mode 1 enables the Wi-Fi boxes, and work mode 1 enables the server IP box.
                Assert.True(C<Panel>(h, "panel13").Enabled);          // Wi-Fi boxes follow the link mode
                Assert.True(C<TextBox>(h, "texRemoteServerIP").Enabled);  // server IP follows the work mode
                Press(h, "btnSetNetParameter", "Set network parameters -> success");

                // the 13 s lock: every tab is off until timer3 has counted down, once a second,
                // so two seconds on the tabs are still locked
                TabControl tabs = C<TabControl>(h, "tabCtrMain");
                // Two real seconds let timer3 tick about twice; the tabs are still locked after
                // them.
                FormHarness.Pump(2000);
                Assert.False(tabs.Enabled);
                Assert.True(C<Timer>(h, "timer3").Enabled);
                int ticks = 0;
                // Ticks are made by hand until the tabs come back. The remaining count, 9 to 12,
                // fits a 13-second countdown less the real ticks, and the cap of 20 ends the loop
                // if the tabs never come back.
                while (!tabs.Enabled && ticks < 20) { Tick(h, "timer3_Tick"); ticks++; }
                Assert.InRange(ticks, 9, 12);
                Assert.False(C<Timer>(h, "timer3").Enabled);

                h.Click("btnDefaultNetParameter");
                Assert.Equal("192.168.1.168", C<HControl.IpAddressControl>(h, "SipAddress").IpAddressStr);
                Assert.False(C<Panel>(h, "panel13").Enabled);
                Assert.False(C<TextBox>(h, "texRemoteServerIP").Enabled);

                Press(h, "btnGetNetParameter", "Get network parameters -> success");
                Assert.Equal("10.1.2.3", C<HControl.IpAddressControl>(h, "SipAddress").IpAddressStr);
                Assert.Equal("255.255.0.0", C<HControl.IpAddressControl>(h, "SipNetMask").IpAddressStr);
                Assert.Equal("10.1.0.1", C<HControl.IpAddressControl>(h, "SipGateWay").IpAddressStr);
                // The 26-character SSID comes back as its first 24 characters.
                Assert.Equal("Shop-Floor-Access-Point-", Z(C<TextBox>(h, "txtRouterSSID").Text));
                Assert.Equal("auto", Z(C<ComboBox>(h, "cbEncryption").Text));
                Assert.Equal("secret99", Z(C<TextBox>(h, "txtWiFiPassword").Text));
                Assert.Equal(1, C<ComboBox>(h, "cbNetLinkMode").SelectedIndex);
                Assert.Equal(1, C<ComboBox>(h, "cbNetWorkMode").SelectedIndex);
                Assert.Equal("10.1.0.9", Z(C<TextBox>(h, "texRemoteServerIP").Text));
                Assert.Equal("4002", Z(C<TextBox>(h, "txtTcpIpPort").Text));
                Assert.True(C<Panel>(h, "panel13").Enabled);
            }
        }

        [Fact]
        public void Job18_SerialNumberSetThenClearThenGetShowsTheSetValue()
        {
            using (StandInReader reader = Start())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open("Menu_DeviceOtherParameter");
                string[] sn = { "A1", "B2", "C3", "D4", "E5", "F6" };
                // The six boxes htxtMacAddress0 to 5 each hold one hex byte of the serial number.
                for (int i = 0; i < 6; i++) C<TextBox>(h, "htxtMacAddress" + i).Text = sn[i];
                Press(h, "btnSetReaderMacAddress", "Set Device Parameter->Success");
                // This frame goes out with address 00, while the other set frames in these tests
                // go out with FF.
                Assert.Contains("RX 0B SetMac/Factory seq=00 addr=00 [6] A1 B2 C3 D4 E5 F6", reader.Output);
                for (int i = 0; i < 6; i++) C<TextBox>(h, "htxtMacAddress" + i).Text = "";
                // The get logs its success as the device SN.
                Press(h, "btnGetReaderMacAddress", "Get Device SN->Success");
                for (int i = 0; i < 6; i++) Assert.Equal(sn[i], C<TextBox>(h, "htxtMacAddress" + i).Text);
            }
        }

        [Fact]
        public void Job19_FactoryInformationAndLoRaAddressBehindTheDailyPassword()
        {
            using (StandInReader reader = Start())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open("Menu_DeviceOtherParameter");
                Panel gate = C<Panel>(h, "plDeviceSystemParameter");
                Assert.False(gate.Enabled);
                C<TextBox>(h, "htbDeviceSystemParameterPas").Text = "wrong";
                // The password message is in Chinese even though the form has not been switched
                // from its default language.
                Assert.Equal("密码错误!", FormHarness.MessageBoxText(() => h.Click("but_Land_SN")));
                Assert.False(gate.Enabled);
                // The password that opens the panel is today's date written yyyyMMdd followed by
                // "jfrd".
                C<TextBox>(h, "htbDeviceSystemParameterPas").Text = DateTime.Now.ToString("yyyyMMdd") + "jfrd";
                h.Click("but_Land_SN");
                Assert.True(gate.Enabled);

                C<TextBox>(h, "textDeviceName").Text = "Dock 4 reader";
                C<TextBox>(h, "textDeviceModel").Text = "UHF-4G";
                C<TextBox>(h, "textMianBoard").Text = "MB-V2.0";
                C<TextBox>(h, "textDeviceIMEI").Text = "860000000000001";
                C<TextBox>(h, "textDeviceICCID").Text = "89860000000000000002";
                C<TextBox>(h, "textDeviceNetMac").Text = "A1B2C3D4E5F6";
                // The birth time is set down to the second, and the get must return it exactly.
                C<DateTimePicker>(h, "DtpDeviceBirthTime").Value = new DateTime(2023, 5, 6, 7, 8, 9);
                Press(h, "btnSetHardwareParameter", "Set Device Parameter->Success");
                C<TextBox>(h, "htxtLoraAddress0").Text = "12";
                C<TextBox>(h, "htxtLoraAddress1").Text = "AB";
                Press(h, "btnSetLoraMacParameter", "Set Device Parameter->Success");

                foreach (string t in new[] { "textDeviceName", "textDeviceModel", "textMianBoard", "textDeviceIMEI", "textDeviceICCID", "textDeviceNetMac", "htxtLoraAddress0", "htxtLoraAddress1" })
                    C<TextBox>(h, t).Text = "";
                C<DateTimePicker>(h, "DtpDeviceBirthTime").Value = new DateTime(2020, 1, 1);
                h.Click("btnGetHardwareParameter");
                // The reply arrives asynchronously, so the test waits for the name box to fill; Z
                // trims NUL padding from each fixed field.
                Assert.True(FormHarness.Wait(() => C<TextBox>(h, "textDeviceName").Text != ""), h.Log);
                Assert.Equal("Dock 4 reader", Z(C<TextBox>(h, "textDeviceName").Text));
                Assert.Equal("UHF-4G", Z(C<TextBox>(h, "textDeviceModel").Text));
                Assert.Equal("MB-V2.0", Z(C<TextBox>(h, "textMianBoard").Text));
                Assert.Equal("860000000000001", Z(C<TextBox>(h, "textDeviceIMEI").Text));
                Assert.Equal("89860000000000000002", Z(C<TextBox>(h, "textDeviceICCID").Text));
                Assert.Equal("A1B2C3D4E5F6", Z(C<TextBox>(h, "textDeviceNetMac").Text));
                Assert.Equal(new DateTime(2023, 5, 6, 7, 8, 9), C<DateTimePicker>(h, "DtpDeviceBirthTime").Value);
                Assert.Equal("12", C<TextBox>(h, "htxtLoraAddress0").Text);
                Assert.Equal("AB", C<TextBox>(h, "htxtLoraAddress1").Text);
                // a "4G" model opens the DTU group and closes the network group
                Assert.True(C<GroupBox>(h, "gbDeviceDTUParameter").Enabled);
                Assert.False(C<GroupBox>(h, "gbNetParameter").Enabled);
            }
        }

        [Fact]
        public void Job20_DtuTextCommandsFillTheirBoxesAndTheSocketAndHttpConfigComeBack()
        {
            using (StandInReader reader = Start())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open("Menu_DeviceOtherParameter");
                h.Click("btnGetDeviceIMEI");
                // Each DTU button sends a text command, and the reply fills that button's box.
                Assert.True(FormHarness.Wait(() => C<TextBox>(h, "txtDeviceIMEI").Text == "861234567890123"), h.Log);
                h.Click("btnGetDeviceICCID");
                Assert.True(FormHarness.Wait(() => C<TextBox>(h, "txtDeviceICCID").Text == "89860012345678901234"), h.Log);
                h.Click("btnGetDeviceCsq");
                Assert.True(FormHarness.Wait(() => C<TextBox>(h, "txtDeviceCsq").Text == "23"), h.Log);
                h.Click("btnGetDeviceNetstatus");
                Assert.True(FormHarness.Wait(() => C<TextBox>(h, "txtDeviceNetstatus").Text == "连接成功!"), h.Log);
                h.Click("btnGetDeviceVer");
                Assert.True(FormHarness.Wait(() => C<TextBox>(h, "txtDeviceVer").Text == "DTU-4G V1.0.0"), h.Log);
                Press(h, "btnRestDtuDevice", "Set 4G network parameters -> success");
                // The restart is sent as the text "rrpc,reboot", which the reader logs in quotes.
                Assert.Contains("\"rrpc,reboot\"", reader.Output);
                C<TextBox>(h, "txtDeviceCsq").Text = "";
                // A command typed into the debug box gets its reply routed by content: the answer
                // to rrpc,getcsq fills the signal-quality box just as the CSQ button's does.
                C<TextBox>(h, "txtDeviceDebugData").Text = "rrpc,getcsq";
                h.Click("btnDeviceDebug");
                Assert.True(FormHarness.Wait(() => C<TextBox>(h, "txtDeviceCsq").Text == "23"), h.Log);

                // socket: set, change the page, get shows the config held (in the log) and its layout
                C<ComboBox>(h, "cbChannelType").SelectedIndex = 0;
                C<ComboBox>(h, "cbProtocolType").SelectedIndex = 1;
                C<NumericUpDown>(h, "nukeepAlive").Value = 30;
                C<TextBox>(h, "txt4GSocketServerAddr").Text = "127.0.0.1";
                C<NumericUpDown>(h, "nu4GSocketServerPort").Value = 6000;
                Press(h, "btnSetDtuSocketParameter", "Set 4G network parameters -> success");
                C<TextBox>(h, "txt4GSocketServerAddr").Text = "";
                // The get logs the configuration the reader holds: the keep-alive 30, the address
                // and the port set above appear in that line.
                Press(h, "btnGetDtuSocketParameter", "udp,ping,30,127.0.0.1,6000,1");
                // The test waits for both the socket panel and "Reg:1" in the log.
                Assert.True(FormHarness.Wait(() => C<Panel>(h, "plSocketType").Visible && h.Log.Contains("Reg:1")), h.Log);
                FormHarness.Pump(300);      // the reply still sets the panels through Invoke after "Reg:1"

                // HTTP: set, back to the socket layout, get brings the HTTP layout back
                C<ComboBox>(h, "cbChannelType").SelectedIndex = 1;
                // Channel index 1 shows the HTTP panel.
                Assert.True(C<Panel>(h, "plHttpType").Visible);
                C<TextBox>(h, "txtUrlAddress").Text = "http://127.0.0.1/tags";
                C<TextBox>(h, "txtMegHead").Text = "X-Reader";
                Press(h, "btnSetDtuHttpParameter", "Set 4G network parameters -> success");
                C<ComboBox>(h, "cbChannelType").SelectedIndex = 0;
                Assert.False(C<Panel>(h, "plHttpType").Visible);
                // A socket get now logs a line beginning "http,1," that holds the URL, and it
                // switches the page to the HTTP layout.
                Press(h, "btnGetDtuSocketParameter", "http,1,");
                Assert.Contains("http://127.0.0.1/tags", h.Log);
                Assert.True(FormHarness.Wait(() => C<Panel>(h, "plHttpType").Visible && h.Log.Contains("Reg:1")), h.Log);
                Assert.False(C<Panel>(h, "plSocketType").Visible);
            }
        }

        // ---- job 21: auto-read time slots -----------------------------------------------------

        static DateTimePicker Slot(FormHarness h, int n)
        {
            // Controls.Find searches the whole form, including nested containers; indexing [0]
            // throws when no picker has that name.
            return (DateTimePicker)h.Form.Controls.Find("AutoReadDateTimePicker" + n, true)[0];
        }

        /// <summary>
        /// Gives the picker's time as 24-hour hours and minutes, so the date part does not affect
        /// the checks.
        /// </summary>
        static string Hm(DateTimePicker p) { return p.Value.ToString("HH:mm"); }

        [Fact]
        public void Job21_TimeSlotsSetThenWeekdayShortcutThenGetShowsTheSetValues()
        {
            using (StandInReader reader = Start())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open("Menu_DeviceAutoReadTimeSlot");
                h.Click("butWeek1");                         // Monday all day
                Assert.Equal("00:00", Hm(Slot(h, 1)));
                Assert.Equal("23:59", Hm(Slot(h, 2)));
                // butWeek2 fills slot 10 with 23:59 and sets 11 to 16 to 00:00, as the checks
                // after the get show.
                h.Click("butWeek2");
                Slot(h, 11).Value = DateTime.Today.AddHours(8).AddMinutes(15);
                Slot(h, 12).Value = DateTime.Today.AddHours(17).AddMinutes(45);
                Slot(h, 56).Value = DateTime.Today.AddHours(22).AddMinutes(5);
                Press(h, "butSetDeviceAutoReadTimeSlot", "Set Device Auto ReadCard TimeSlot -> Success");

                h.Click("butWeek2");                         // Tuesday all day again: 11-16 back to 00:00
                Assert.Equal("00:00", Hm(Slot(h, 11)));
                Assert.Equal("00:00", Hm(Slot(h, 12)));
                // Slots 2 and 56 are changed so the get has to restore them.
                Slot(h, 2).Value = DateTime.Today;
                Slot(h, 56).Value = DateTime.Today;

                Press(h, "butGetDeviceAutoReadTimeSlot", "Get Device Auto ReadCard TimeSlot-> success");
                Assert.Equal("23:59", Hm(Slot(h, 2)));
                Assert.Equal("23:59", Hm(Slot(h, 10)));
                Assert.Equal("08:15", Hm(Slot(h, 11)));
                Assert.Equal("17:45", Hm(Slot(h, 12)));
                Assert.Equal("22:05", Hm(Slot(h, 56)));
            }
        }

        // ---- job 22: EPC timing delays --------------------------------------------------------

        [Fact]
        public void Job22_EpcDelaysAreSentInTheirOrder()
        {
            using (StandInReader reader = Start())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open("Menu_DeviceRfAntParameter");
                Assert.True(C<Panel>(h, "pl_B05_2").Enabled);      // an R5 reader
                string[] boxes = { "nuDelay_3_1us", "nuDelay_6_2us", "nuDelay_9_3us", "nuDelay_12_5us", "nuDelay_15_5us", "nuDelay_46_5us", "nuDelay_1_90us" };
                // The seven delay boxes get the values 1 to 7 in the order listed.
                for (int i = 0; i < 7; i++) C<NumericUpDown>(h, boxes[i]).Value = i + 1;
                // This set button logs "Start Read tags...", not a set message.
                Press(h, "button7", "Start Read tags...");
                // The delays reach the reader in the same order, 01 to 07.
                Assert.Contains("RX 29 SetEpcDelays seq=00 addr=FF [7] 01 02 03 04 05 06 07", reader.Output);
            }
        }

        // ---- job 23: active-device RF parameters ----------------------------------------------

        [Fact]
        public void Job23_ActiveDeviceRfSetThenChangeThenGetShowsTheSetValues()
        {
            using (StandInReader reader = Start(null, "--version", "V2.1-A16"))
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Get<RichTextBox>("lrtxtLog").Clear();
                h.Open("Menu_ActiveDeviceInventoryTag");     // showing the page asks the reader
                Assert.True(h.LogShows("Get active device RF antenna parameters -> success"), h.Log);
                // The reader holds air rate index 3 before any set.
                Assert.Equal(3, C<ComboBox>(h, "cbu8Ant01AirRate").SelectedIndex);

                C<ComboBox>(h, "cbu8Ant01AirRate").SelectedIndex = 5;
                C<NumericUpDown>(h, "nuRfAnt1PowerDbm").Value = 12;
                C<NumericUpDown>(h, "nudAntChannelNumber01").Value = 40;
                C<ComboBox>(h, "cbAntAttenuator").SelectedIndex = 7;
                Press(h, "btnSetWbAntParameter", "Set active device RF antenna parameters -> success");
                // After a leading 01, the payload carries air rate index 5, power 0C (12 dBm),
                // channel 28 (40) and attenuator index 07. The frame is 16 bytes long, and
                // Contains checks only these first five.
                Assert.Contains("RX 25 SetWbAnt seq=00 addr=FF [16] 01 05 0C 28 07", reader.Output);

                C<ComboBox>(h, "cbu8Ant01AirRate").SelectedIndex = 0;
                C<NumericUpDown>(h, "nuRfAnt1PowerDbm").Value = 1;
                C<NumericUpDown>(h, "nudAntChannelNumber01").Value = 1;
                C<ComboBox>(h, "cbAntAttenuator").SelectedIndex = 0;
                Press(h, "btnGetWbAntParameter", "Get active device RF antenna parameters -> success");
                Assert.Equal(5, C<ComboBox>(h, "cbu8Ant01AirRate").SelectedIndex);
                Assert.Equal(12, C<NumericUpDown>(h, "nuRfAnt1PowerDbm").Value);
                Assert.Equal("40", C<NumericUpDown>(h, "nudAntChannelNumber01").Text);
                Assert.Equal(7, C<ComboBox>(h, "cbAntAttenuator").SelectedIndex);
            }
        }

        // ---- rules the jobs rest on -----------------------------------------------------------

        /// <summary>The payload bytes of the last frame of a command the stand-in printed (its first 48).</summary>
        static string Sent(StandInReader r, string cmdAndName)
        {
            // Scans every line and keeps the last one containing "RX " plus the command and name
            // plus a space. The space keeps one name from matching a longer one. It strips '\r'
            // and returns the text after "] ", the payload's hex bytes.
            string line = null;
            foreach (string l in r.Output.Split('\n')) if (l.Contains("RX " + cmdAndName + " ")) line = l.TrimEnd('\r');
            Assert.True(line != null, cmdAndName + " not sent:\n" + r.Output);
            return line.Substring(line.IndexOf("] ") + 2);
        }

        /// <summary>
        /// Splits on single spaces and parses entry i as hex; for example, index 1 of "DE AD" gives
        /// 0xAD, which is 173.
        /// </summary>
        static byte At(string hex, int i)
        {
            return Convert.ToByte(hex.Split(' ')[i], 16);
        }

        [Fact]
        public void UserParameterBytesSitWhereTheReaderReadsThemAndAGetThenSetSendsThemBack()
        {
            using (StandInReader reader = Start())
            {
                // Holds the payload of the first session's set, which the second session must send
                // again unchanged.
                string first;
                using (FormHarness h = new FormHarness())
                {
                    h.Connect(reader);
                    h.Open("Menu_DeviceUserParameter");
                    Assert.True(h.LogShows("Get device user parameters->success"), h.Log);
                    C<NumericUpDown>(h, "nuGpo2NotPassTime").Value = 3;
                    C<NumericUpDown>(h, "nuSaveTime").Value = 200;
                    C<ComboBox>(h, "cbTagDataType").SelectedIndex = 4;
                    C<RadioButton>(h, "rdbExternalTriggerMode").Checked = true;
                    C<ComboBox>(h, "cbDataOutPort").SelectedIndex = 7;
                    C<ComboBox>(h, "cbWgType").SelectedIndex = 4;
                    C<NumericUpDown>(h, "nuWgBitStartPos").Value = 5;
                    C<ComboBox>(h, "cbDataOutFormat").SelectedIndex = 1;
                    C<ComboBox>(h, "cbUsbDataFormat").SelectedIndex = 8;
                    C<TextBox>(h, "htxtReaderGiveCode2").Text = "7E";
                    C<NumericUpDown>(h, "nuTriggerWorkTime").Value = 9;
                    C<NumericUpDown>(h, "nuAlivePackage").Value = 60;
                    C<TextBox>(h, "hexInvAccesspwd").Text = "DE AD BE EF";
                    C<CheckBox>(h, "ckFDeviceDINStatusDataEn").Checked = true;
                    C<NumericUpDown>(h, "nuModbusAutoOutWordStartAddr").Value = 17;
                    Press(h, "btnSetUserConfig", "Set device user parameters->success");
                    // The payload is taken while the harness is still open; the reader outlives
                    // both sessions.
                    first = Sent(reader, "1A SetUserPar");
                }
                // The off time of 3 sits at byte 3 and the save time of 200 at byte 4.
                Assert.Equal(3, At(first, 3));
                Assert.Equal(200, At(first, 4));
                Assert.Equal(0, At(first, 5));
                // The tag data type of 4 sits at byte 7.
                Assert.Equal(4, At(first, 7));
                Assert.Equal(2, At(first, 8));          // external trigger
                // Data-out port index 7 sits at byte 10.
                Assert.Equal(7, At(first, 10));
                Assert.Equal(4, At(first, 19));
                Assert.Equal(5, At(first, 21));         // bit start kept for Wiegand type 4 only
                Assert.Equal(1, At(first, 23));
                Assert.Equal(8, At(first, 27));
                Assert.Equal(0x7E, At(first, 29));
                Assert.Equal(9, At(first, 31));
                Assert.Equal(60, At(first, 34));
                Assert.Equal(1, At(first, 35));         // a format other than 0 forces the antenna packet on
                // Bytes 36 to 39 carry the access password in the order typed.
                Assert.Equal("DE AD BE EF", string.Join(" ", first.Split(' '), 36, 4));
                // The DIN status flag sits at byte 45, and the Modbus start address of 17 at byte
                // 41.
                Assert.Equal(1, At(first, 45));
                Assert.Equal(17, At(first, 41));

                // a new session: get, then set at once, sends the same bytes back
                using (FormHarness h = new FormHarness())
                {
                    h.Connect(reader);
                    h.Open("Menu_DeviceUserParameter");
                    Assert.True(h.LogShows("Get device user parameters->success"), h.Log);
                    // The set runs straight after the get without touching the page, so any value
                    // lost or changed while parsing would show as a different byte.
                    Press(h, "btnSetUserConfig", "Set device user parameters->success");
                }
                Assert.Equal(first, Sent(reader, "1A SetUserPar"));
            }
        }

        /// <summary>
        /// Calls the protected OnDoubleClick through reflection, which runs the control's
        /// double-click handlers without a real mouse.
        /// </summary>
        static void DoubleClick(Control c)
        {
            typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(c, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void AntennaShortcutsCopyTheFirstBoxOfTheirGroupAndCheckTheirGroupAfterAGet()
        {
            using (StandInReader reader = Start(null, "--ants", "64"))
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                OpenRfPage(h);                                   // the stand-in holds power 30, dwell 10
                // The first antenna of each group of 16: 1, 17, 33 and 49.
                int[] firsts = { 1, 17, 33, 49 };
                foreach (int f in firsts)
                {
                    DoubleClick(C<NumericUpDown>(h, "nudAntPower" + f.ToString("D2")));
                    DoubleClick(C<NumericUpDown>(h, "nudAntWorkTimer" + f.ToString("D2")));
                    // After the double-click, the last box of the group (f + 15, for example 32
                    // for f = 17) holds the first box's value.
                    Assert.Equal("30", C<NumericUpDown>(h, "nudAntPower" + (f + 15).ToString("D2")).Text);
                    Assert.Equal("10", C<NumericUpDown>(h, "nudAntWorkTimer" + (f + 15).ToString("D2")).Text);
                }
                // Giving box 17 a value different from the reader's 30 shows that the double-click
                // copies the value: 32 becomes 21, while 16, in the first group, keeps 30.
                C<NumericUpDown>(h, "nudAntPower17").Value = 21;
                DoubleClick(C<NumericUpDown>(h, "nudAntPower17"));
                Assert.Equal(21, C<NumericUpDown>(h, "nudAntPower32").Value);
                Assert.Equal("30", C<NumericUpDown>(h, "nudAntPower16").Text);   // other groups stay

                string[] all = { "check0116All", "check1732All", "check3348All", "check4964All" };
                for (int g = 0; g < 4; g++)
                {
                    // Each group box checks exactly its own 16 enable boxes, g × 16 + 1 to g × 16
                    // + 16. Unchecking it clears them, which the test checks on the group's second
                    // antenna, for example 18 when g = 1.
                    C<CheckBox>(h, all[g]).Checked = true;
                    for (int a = g * 16 + 1; a <= g * 16 + 16; a++) Assert.True(C<CheckBox>(h, "cbRealWorkant" + a.ToString("D2")).Checked, "antenna " + a);
                    C<CheckBox>(h, all[g]).Checked = false;
                    Assert.False(C<CheckBox>(h, "cbRealWorkant" + (g * 16 + 2).ToString("D2")).Checked);
                }
            }
        }

        [Fact]
        public void RegionRefillsTheFrequencyListsAndAGetPicksTheHeldRange()
        {
            using (StandInReader reader = Start())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                OpenRfPage(h);                                   // the stand-in holds region 1, 0..49
                ComboBox region = C<ComboBox>(h, "cbRegion"), start = C<ComboBox>(h, "cmbFrequencyStart"), end = C<ComboBox>(h, "cmbFrequencyEnd");
                Assert.Equal(1, region.SelectedIndex);
                Assert.Equal("902.75", start.Text);
                Assert.Equal("927.25", end.Text);
                // Values are indexed by region. Regions 0 and 1 list 902.75 to 927.75 in steps of
                // 0.5, which is 51 entries with a default end at index 49 (927.25). Region 2 lists
                // 6 entries and region 3 lists 9, each ending by default on its last entry.
                int[] counts = { 51, 51, 6, 9 };
                string[] first = { "902.75", "902.75", "865.25", "920.75" };
                string[] last = { "927.75", "927.75", "867.75", "924.75" };
                int[] defaultEnd = { 49, 49, 5, 8 };
                // The loop runs from 3 down to 0, starting from the held region 1, so every
                // assignment changes the index and fires the refill.
                for (int r = 3; r >= 0; r--)
                {
                    region.SelectedIndex = r;
                    Assert.Equal(counts[r], start.Items.Count);
                    Assert.Equal(counts[r], end.Items.Count);
                    Assert.Equal(first[r], start.Items[0]);
                    Assert.Equal(last[r], end.Items[counts[r] - 1]);
                    Assert.Equal(0, start.SelectedIndex);
                    Assert.Equal(defaultEnd[r], end.SelectedIndex);
                }
                // a range whose end lies below its start is refused before anything is sent
                region.SelectedIndex = 2;
                start.SelectedIndex = 4;
                end.SelectedIndex = 1;
                Assert.Equal("Spectrum range does not meet specifications!", FormHarness.MessageBoxText(() => h.Click("btnSetAntParameter")));
                // The whole output is searched, so no SetAntPar can have been sent earlier in this
                // test.
                Assert.DoesNotContain("SetAntPar", reader.Output);
                // region NULL (0) is sent as 0 and a get leaves region and lists as they are
                region.SelectedIndex = 0;
                Press(h, "btnSetAntParameter", "Set device RfAntenna parameters->success");
                // Once region 0 has been set, a get leaves the region the page shows, here 3, and
                // its 9-entry list unchanged.
                region.SelectedIndex = 3;
                Press(h, "btnGetAntParameter", "Get device RfAntenna parameters->success");
                Assert.Equal(3, region.SelectedIndex);
                Assert.Equal(9, start.Items.Count);
            }
        }

        [Fact]
        public void TheAntennaFrameFollowsTheAntennaCountOfTheVersion()
        {
            // Each antenna count gets its own reader and harness.
            foreach (string ants in new[] { "16", "64" })
                using (StandInReader reader = Start(null, "--ants", ants))
                using (FormHarness h = new FormHarness())
                {
                    h.Connect(reader);
                    OpenRfPage(h);
                    C<CheckBox>(h, "cbRealWorkant16").Checked = true;
                    C<NumericUpDown>(h, "nudAntPower16").Value = 17;
                    C<NumericUpDown>(h, "nudAntWorkTimer16").Value = 18;
                    C<NumericUpDown>(h, "nudAntPower17").Value = 19;
                    C<ComboBox>(h, "cbRegion").SelectedIndex = 3;
                    C<ComboBox>(h, "cmbFrequencyStart").SelectedIndex = 2;
                    C<RadioButton>(h, "raAntWorkTimerX10ms").Checked = true;
                    Press(h, "btnSetAntParameter", "Set device RfAntenna parameters->success");
                    // Takes the latest SetAntPar line up to its newline and checks the payload
                    // length printed in it.
                    string line = reader.Output.Substring(reader.Output.LastIndexOf("RX 33 SetAntPar"));
                    Assert.Contains(ants == "16" ? "[64]" : "[200]", line.Substring(0, line.IndexOf('\n')));
                    string sent = Sent(reader, "33 SetAntPar");
                    Assert.Equal(1, At(sent, 45));                // antenna 16 at 3*(16-1)
                    // Antenna 16's power of 17 follows at byte 46 and its dwell of 18 at byte 47.
                    Assert.Equal(17, At(sent, 46));
                    Assert.Equal(18, At(sent, 47));
                    if (ants == "16")
                    {
                        // the shared settings follow antenna 16 in the short frame
                        Assert.False(C<Panel>(h, "pl1732").Enabled);
                        C<ComboBox>(h, "cbRegion").SelectedIndex = 1;
                        Press(h, "btnGetAntParameter", "Get device RfAntenna parameters->success");
                        Assert.Equal(3, C<ComboBox>(h, "cbRegion").SelectedIndex);
                        // Region 3 start index 2 is 920.75 + 1.0 = 921.75.
                        Assert.Equal("921.75", C<ComboBox>(h, "cmbFrequencyStart").Text);
                    }
                    else
                    {
                        // and antenna 64 in the long one; antenna 17 follows antenna 16
                        Assert.True(C<Panel>(h, "pl1732").Enabled);
                        C<NumericUpDown>(h, "nudAntPower17").Value = 1;
                        C<ComboBox>(h, "cbRegion").SelectedIndex = 1;
                        Press(h, "btnGetAntParameter", "Get device RfAntenna parameters->success");
                        // Only the 64-antenna frame carries antenna 17, so its power of 19 comes
                        // back.
                        Assert.Equal("19", C<NumericUpDown>(h, "nudAntPower17").Text);
                        Assert.Equal(3, C<ComboBox>(h, "cbRegion").SelectedIndex);
                        Assert.Equal("921.75", C<ComboBox>(h, "cmbFrequencyStart").Text);
                    }
                    Assert.True(C<RadioButton>(h, "raAntWorkTimerX10ms").Checked);
                }
        }

        /// <summary>Types the text key by key: the box's own key filter runs first, as for a user.</summary>
        static void Type(TextBox box, string text)
        {
            // Clearing Text puts the caret at 0. Each character first goes through OnKeyPress, is
            // skipped if the filter marks it handled, and is otherwise inserted at the caret,
            // which then moves one place on.
            box.Text = "";
            foreach (char ch in text)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(ch);
                typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(box, new object[] { e });
                if (e.Handled) continue;
                int at = box.SelectionStart;
                box.Text = box.Text.Insert(at, ch.ToString());
                box.SelectionStart = at + 1;
            }
        }

        [Fact]
        public void TheDailyPasswordCanBeTypedAndOnlyTodaysOpensTheFactoryPanel()
        {
            using (StandInReader reader = Start())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open("Menu_DeviceOtherParameter");
                TextBox pas = C<TextBox>(h, "htbDeviceSystemParameterPas");
                Panel gate = C<Panel>(h, "plDeviceSystemParameter");
                // Typing the password key by key shows that the box's filter lets every character
                // through, the digits and the letters alike. Yesterday's date is refused.
                Type(pas, DateTime.Now.AddDays(-1).ToString("yyyyMMdd") + "jfrd");
                Assert.Equal("密码错误!", FormHarness.MessageBoxText(() => h.Click("but_Land_SN")));
                Assert.False(gate.Enabled);
                Type(pas, DateTime.Now.ToString("yyyyMMdd") + "jfrd");
                // MessageBoxText returns null when no message box appears within 500 ms, so
                // today's password opens the panel without a message.
                Assert.Null(FormHarness.MessageBoxText(() => h.Click("but_Land_SN"), 500));
                Assert.True(gate.Enabled);
                Type(pas, "x");
                Assert.Equal("密码错误!", FormHarness.MessageBoxText(() => h.Click("but_Land_SN")));
                Assert.False(gate.Enabled);                       // a wrong try closes it again
            }
        }

        // ---- one harmless mistake a job: a message, and nothing reaches the reader ------------

        static void Refused(FormHarness h, StandInReader r, string button, string message, string notSent)
        {
            // A message must appear; it is compared only when message is given. After 200 ms of
            // pumping, the reader's whole output must lack notSent, so notSent must be a command
            // this test has not sent before.
            string shown = FormHarness.MessageBoxText(() => h.Click(button));
            Assert.True(shown != null, button + ": no message");
            if (message != null) Assert.Equal(message, shown);
            FormHarness.Pump(200);
            Assert.DoesNotContain(notSent, r.Output);
        }

        [Fact]
        public void MistakesOnTheUserAndRfPagesAreRefused()
        {
            using (StandInReader reader = Start())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open("Menu_DeviceUserParameter");
                Assert.True(h.LogShows("Get device user parameters->success"), h.Log);
                // Three bytes are given where the access password needs four.
                C<TextBox>(h, "hexInvAccesspwd").Text = "11 22 33";                           // job 12
                Refused(h, reader, "btnSetUserConfig", "Access password length is incorrect", "SetUserPar");

                OpenRfPage(h);
                // An index of -1 leaves nothing selected.
                C<ComboBox>(h, "cbLinkProfile").SelectedIndex = -1;                           // job 14
                Refused(h, reader, "butSetLinkProfile", null, "SetLinkProfile");
                C<ComboBox>(h, "cbQuery").SelectedIndex = -1;                                 // job 15
                Refused(h, reader, "butSetRfAlgorithm", null, "SetAlgorithm");
                C<Panel>(h, "panel22").Enabled = true;                                        // job 16, behind the gate
                C<TextBox>(h, "htbRegisterAddressR").Text = "";
                // An empty address is refused before GetRfReg is sent.
                Refused(h, reader, "butRead", "AddressInvalid data", "GetRfReg");
                C<TextBox>(h, "htbRegisterAddressW").Text = "01 00";
                // Five bytes are one more than the four the register value holds.
                C<TextBox>(h, "htbRegisterValueW").Text = "12 34 56 78 9A";
                Refused(h, reader, "butWrite", "RegisterValueInvalid data", "SetRfReg");
            }
        }

        [Fact]
        public void MistakesOnTheOtherParametersPageAreRefused()
        {
            using (StandInReader reader = Start())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open("Menu_DeviceOtherParameter");
                // Only three parts are given, so the address is incomplete.
                C<HControl.IpAddressControl>(h, "SipAddress").IpAddressStr = "10.1.2";          // job 17
                Refused(h, reader, "btnSetNetParameter", null, "SetNet");
                while (!C<TabControl>(h, "tabCtrMain").Enabled) Tick(h, "timer3_Tick");
                // "G1" is not hex, and "1FF" below is more than one byte.
                C<TextBox>(h, "htxtMacAddress2").Text = "G1";                                 // job 18
                Refused(h, reader, "btnSetReaderMacAddress", null, "SetMac");
                C<Panel>(h, "plDeviceSystemParameter").Enabled = true;                        // job 19, behind the gate
                C<TextBox>(h, "htxtLoraAddress0").Text = "1FF";
                Refused(h, reader, "btnSetLoraMacParameter", null, "SetMac");
                C<ComboBox>(h, "cbChannelType").SelectedIndex = 0;                            // job 20
                C<TextBox>(h, "txt4GSocketServerAddr").Text = "";
                Refused(h, reader, "btnSetDtuSocketParameter", "服务器地址不能为空", "DtuText");
                C<ComboBox>(h, "cbChannelType").SelectedIndex = 1;
                C<TextBox>(h, "txtUrlAddress").Text = "";
                Refused(h, reader, "btnSetDtuHttpParameter", "URL地址不能为空", "DtuText");
            }
        }

        [Fact]
        public void EpcDelaysNeedAnR5ReaderAndActiveRfNeedsAnAirRate()
        {
            // An A1 version is not an R5, so the EPC delay button stays disabled.
            using (StandInReader reader = Start(null, "--version", "HRU16-A1 V1.0"))
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open("Menu_DeviceRfAntParameter");                                         // job 22
                Assert.False(C<Button>(h, "button7").Enabled);
                h.Open("Menu_ActiveDeviceInventoryTag");                                     // job 23
                Assert.True(h.LogShows("Get active device RF antenna parameters -> success"), h.Log);
                C<ComboBox>(h, "cbu8Ant01AirRate").SelectedIndex = -1;
                Refused(h, reader, "btnSetWbAntParameter", null, "SetWbAnt");
            }
        }

        [Fact]
        public void UserPageHelpersEnableWhatTheirChoiceNeeds()
        {
            using (StandInReader reader = Start())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open("Menu_DeviceUserParameter");
                Assert.True(h.LogShows("Get device user parameters->success"), h.Log);
                // These lambdas read a control's Enabled and Visible by name.
                Func<string, bool> on = n => h.Get<Control>(n).Enabled;
                Func<string, bool> shown = n => h.Get<Control>(n).Visible;

                // work mode: only the trigger modes take a trigger delay
                C<RadioButton>(h, "rdbMasterAndSlaveMode").Checked = true;
                Assert.False(on("nuTriggerWorkTime"));
                C<RadioButton>(h, "rdbExternalTriggerMode").Checked = true;
                Assert.True(on("nuTriggerWorkTime"));
                C<RadioButton>(h, "rdbTimingMode").Checked = true;
                Assert.False(on("nuTriggerWorkTime"));
                Assert.False(on("labDelayxS"));

                // data-out port: 0-3 format, 4 Wiegand, 5 USB keyboard, 6-7 Modbus
                ComboBox port = C<ComboBox>(h, "cbDataOutPort");
                // The loop tries all 8 ports and checks that exactly the group belonging to each
                // port is enabled.
                for (int i = 0; i < 8; i++)
                {
                    port.SelectedIndex = i;
                    Assert.Equal(i <= 3, on("panel44"));
                    Assert.Equal(i == 4, on("gbWgFormatConfig"));
                    Assert.Equal(i == 5, on("gbUsbDataFormat"));
                    Assert.Equal(i >= 6, on("gbModbusTcpRtu"));
                }
                // data format: 2 (custom) takes the Modbus group's place
                port.SelectedIndex = 1;
                C<ComboBox>(h, "cbDataOutFormat").SelectedIndex = 2;
                Assert.True(shown("gbTagDataCustomFormat"));
                Assert.False(shown("gbModbusTcpRtu"));
                C<ComboBox>(h, "cbDataOutFormat").SelectedIndex = 0;
                Assert.False(shown("gbTagDataCustomFormat"));
                Assert.True(shown("gbModbusTcpRtu"));

                // custom head and end bytes follow their boxes
                C<ComboBox>(h, "cbDataOutFormat").SelectedIndex = 2;
                foreach (string k in new[] { "Head01", "Head02", "End01", "End02" })
                {
                    C<CheckBox>(h, "ck" + k).Checked = true;
                    Assert.True(on("htb" + k));
                    C<CheckBox>(h, "ck" + k).Checked = false;
                    Assert.False(on("htb" + k));
                }

                // USB keyboard: the 12-byte EPC/TID formats show their address and length
                port.SelectedIndex = 5;
                // Only USB formats 3, 4, 7 and 8 show the address and length panel.
                for (int i = 0; i < C<ComboBox>(h, "cbUsbDataFormat").Items.Count; i++)
                {
                    C<ComboBox>(h, "cbUsbDataFormat").SelectedIndex = i;
                    Assert.Equal(i == 3 || i == 4 || i == 7 || i == 8, shown("plEpcTid12"));
                }

                // tag control, access password (USER and RESERVED data only), Modbus auto output
                C<CheckBox>(h, "ckTagCtlEn").Checked = false;
                Assert.False(on("plTagCtlEn"));
                C<CheckBox>(h, "ckTagCtlEn").Checked = true;
                Assert.True(on("plTagCtlEn"));
                // Tag data types 3 and 4 enable the access password; types 0 to 2 do not.
                for (int i = 0; i < 5; i++)
                {
                    C<ComboBox>(h, "cbTagDataType").SelectedIndex = i;
                    Assert.Equal(i > 2, on("gbInvAccesspwd"));
                }
                port.SelectedIndex = 7;
                C<CheckBox>(h, "ckModbusAutoOutEn").Checked = true;
                Assert.True(on("plModbusAddr"));
                C<CheckBox>(h, "ckModbusAutoOutEn").Checked = false;
                Assert.False(on("plModbusAddr"));

                // Wiegand: the bit start is sent only for type 4 (TW Wiegand 34)
                port.SelectedIndex = 4;
                C<ComboBox>(h, "cbWgType").SelectedIndex = 1;
                C<NumericUpDown>(h, "nuWgBitStartPos").Value = 6;
                Press(h, "btnSetUserConfig", "Set device user parameters->success");
                // Wiegand type 1 sends 0 at byte 21 instead of the bit start of 6, and the set
                // also sets the box back to 0.
                Assert.Equal(0, At(Sent(reader, "1A SetUserPar"), 21));
                Assert.Equal("0", C<NumericUpDown>(h, "nuWgBitStartPos").Text);
            }
        }
    }
}
