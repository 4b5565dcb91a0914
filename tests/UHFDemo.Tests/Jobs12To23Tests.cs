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

        /// <summary>Opens a function page from its right-click menu item, as a user does.</summary>
        static void Open(FormHarness h, string menu)
        {
            h.Get<ToolStripMenuItem>(menu).PerformClick();
            FormHarness.Pump(50);
        }

        /// <summary>Clears the log, presses the button and waits for the log line.</summary>
        static void Press(FormHarness h, string button, string logLine)
        {
            h.Get<RichTextBox>("lrtxtLog").Clear();
            h.Click(button);
            Assert.True(h.LogShows(logLine), button + ": " + h.Log);
        }

        static T C<T>(FormHarness h, string name) { return h.Get<T>(name); }

        // ---- job 12: user parameters ---------------------------------------------------------

        [Fact]
        public void Job12_UserParametersSetThenDefaultsThenGetShowsTheSetValues()
        {
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Get<RichTextBox>("lrtxtLog").Clear();
                Open(h, "Menu_DeviceUserParameter");     // showing the page asks the reader
                Assert.True(h.LogShows("Get device user parameters->success"), h.Log);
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
                Assert.False(C<NumericUpDown>(h, "nuTriggerWorkTime").Enabled);
            }
        }

        // ---- job 13: antenna power, dwell and region ------------------------------------------

        static void OpenRfPage(FormHarness h)
        {
            h.Get<RichTextBox>("lrtxtLog").Clear();
            Open(h, "Menu_DeviceRfAntParameter");      // asks antennas, link profile and algorithm
            Assert.True(h.LogShows("Get device RfAntenna parameters->success"), h.Log);
            Assert.True(h.LogShows("Get Rf Algorithm -> success"), h.Log);
        }

        [Fact]
        public void Job13_SixteenAntennasSetThenChangeThenGetShowsTheSetValues()
        {
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                OpenRfPage(h);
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
                Assert.Contains("RX 33 SetAntPar seq=00 addr=FF [64]", reader.Output);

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
                Assert.Equal(6, C<ComboBox>(h, "cmbFrequencyStart").Items.Count);
                Assert.Equal("865.75", C<ComboBox>(h, "cmbFrequencyStart").Text);
                Assert.Equal("867.25", C<ComboBox>(h, "cmbFrequencyEnd").Text);
                Assert.True(C<RadioButton>(h, "raAntWorkTimerX10ms").Checked);
            }
        }

        [Fact]
        public void Job13_SixtyFourAntennasSetThenChangeThenGetShowsTheSetValues()
        {
            using (StandInReader reader = new StandInReader(null, "--ants", "64"))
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
                Assert.Contains("RX 33 SetAntPar seq=00 addr=FF [200]", reader.Output);

                C<CheckBox>(h, "check3348All").Checked = true;
                C<CheckBox>(h, "check3348All").Checked = false;
                Assert.False(C<CheckBox>(h, "cbRealWorkant40").Checked);
                C<NumericUpDown>(h, "nudAntPower40").Value = 5;
                C<ComboBox>(h, "cbRegion").SelectedIndex = 1;
                Press(h, "btnGetAntParameter", "Get device RfAntenna parameters->success");

                Assert.True(C<CheckBox>(h, "cbRealWorkant40").Checked);
                Assert.False(C<CheckBox>(h, "cbRealWorkant39").Checked);
                Assert.Equal("27", C<NumericUpDown>(h, "nudAntPower40").Text);
                Assert.Equal("33", C<NumericUpDown>(h, "nudAntWorkTimer64").Text);
                Assert.Equal(3, C<ComboBox>(h, "cbRegion").SelectedIndex);
                Assert.Equal("924.25", C<ComboBox>(h, "cmbFrequencyEnd").Text);
            }
        }

        // ---- jobs 14, 15: link profile, inventory algorithm -----------------------------------

        [Fact]
        public void Job14_LinkProfileSetThenChangeThenGetShowsTheSetValue()
        {
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                OpenRfPage(h);
                C<ComboBox>(h, "cbLinkProfile").SelectedIndex = 3;
                Press(h, "butSetLinkProfile", "Set RF air rate -> success");
                C<ComboBox>(h, "cbLinkProfile").SelectedIndex = 0;
                Press(h, "butGetLinkProfile", "Read RF air rate -> success");
                Assert.Equal(3, C<ComboBox>(h, "cbLinkProfile").SelectedIndex);
            }
        }

        [Fact]
        public void Job15_AlgorithmSetThenDefaultsThenGetShowsTheSetValues()
        {
            using (StandInReader reader = new StandInReader())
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
                Assert.Contains("RX 44 SetAlgorithm seq=00 addr=FF [8] 03 00 C6 32 09 00", reader.Output);

                h.Click("btnDefaultRfAlgorithm");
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
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                OpenRfPage(h);
                C<TextBox>(h, "htbRegisterPas").Text = "wrong";
                Assert.Equal("Operation Password Error!", FormHarness.MessageBoxText(() => h.Click("butLand")));
                Assert.False(C<Panel>(h, "panel22").Enabled);

                C<Panel>(h, "panel22").Enabled = true;     // behind the gate
                C<ComboBox>(h, "cbRegisterType").SelectedIndex = 1;
                C<TextBox>(h, "htbRegisterAddressW").Text = "01 2C";
                C<TextBox>(h, "htbRegisterValueW").Text = "12 34 56 78";
                Press(h, "butWrite", "Set RF register -> success");
                C<TextBox>(h, "htbRegisterValueR").Text = "";
                C<TextBox>(h, "htbRegisterAddressR").Text = "01 2C";
                Press(h, "butRead", "Read RF register -> success");
                Assert.Equal("78 56 34 12", C<TextBox>(h, "htbRegisterValueR").Text.Trim());
            }
        }
    }
}
