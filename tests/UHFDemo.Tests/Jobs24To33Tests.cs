using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace UHFDemo.Tests
{
    /// <summary>Jobs 24-33 of JOBS.md: inventory, export, active inventory, work mode, tag access.</summary>
    [Collection("Form")]
    public class Jobs24To33Tests
    {
        // Two tags on antenna 1 (the first with an ASCII EPC), one on antenna 2.
        const string Tags =
            "4142434445464748494A4B4C 3000 60 1 0000000000000000 E2801160200012345678AAAA 00112233445566778899AABBCCDDEEFF\n" +
            "E20000005555666677778888 3000 58 1 1122334455667788 E2801160200012345678BBBB 0102030405060708\n" +
            "300833B2DDD9014000000001 3000 48 2 1122334412345678 E2003412013FFC0000000001 0011223344556677\n";

        static readonly string Ascii = Epc("4142434445464748494A4B4C"), E2 = Epc("E20000005555666677778888"), E3 = Epc("300833B2DDD9014000000001");

        static string Epc(string hex)
        {
            return string.Join(" ", Enumerable.Range(0, hex.Length / 2).Select(i => hex.Substring(i * 2, 2)));
        }

        static FormHarness Open(StandInReader reader, string menu)
        {
            FormHarness h = new FormHarness();
            h.Connect(reader);
            h.Get<ToolStripMenuItem>(menu).PerformClick();
            FormHarness.Pump(50);
            return h;
        }

        /// <summary>The text of column col in the row whose column 1 (or 2 in the read grid) holds the EPC.</summary>
        static string Cell(DataGridView g, string epc, int col, int epcCol = 1)
        {
            DataGridViewRow row = g.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells[epcCol].Value) == epc);
            Assert.True(row != null, epc + " has no row");
            return Convert.ToString(row.Cells[col].Value);
        }

        /// <summary>Presses the inventory button with the given rounds and waits until the rounds are used up.</summary>
        static void Inventory(FormHarness h, int rounds)
        {
            h.Get<NumericUpDown>("numericUpDown1").Value = rounds;
            h.Click("btRealTimeInventory");
            Assert.True(FormHarness.Wait(() => h.Get<Button>("btRealTimeInventory").Text == "<StartInv>"), "the rounds never ended");
            FormHarness.Pump(200);
        }

        static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (f != null) return f.GetValue(o);
            }
            return null;
        }

        /// <summary>
        /// Runs act and answers the save dialog it opens, as a user would: types the path and presses
        /// Save (Cancel when path is null), and says yes to a create or overwrite question.
        /// </summary>
        static void SaveAs(string path, Action act)
        {
            bool answered = false;
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                // The buttons are pressed after the tick returns: the question they may raise is modal.
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        Button press = null;
                        if (f.GetType().Name == "MessageBoxForm") press = ((Button[])Field(f, "buttons"))[0];
                        FileDialog d = Field(f, "owner") as FileDialog;
                        if (d != null && !answered)
                        {
                            answered = true;
                            if (path != null) ((ComboBox)Field(d, "fileNameComboBox")).Text = path;
                            press = (Button)Field(d, path == null ? "cancelButton" : "openSaveButton");
                        }
                        if (press != null) f.BeginInvoke((Action)press.PerformClick);
                    }
                };
                timer.Start();
                act();
                FormHarness.Pump(100);
            }
            Assert.True(answered, "no save dialog came");
        }

        /// <summary>Reads words of a bank (0 reserved .. 3 user) on the antenna through the tag access page; returns the read grid.</summary>
        static DataGridView Read(FormHarness h, int bank, int word, int count, int ant, string pwd = "00 00 00 00")
        {
            DataGridView rw = h.Get<DataGridView>("dataGridViewRW");
            h.Click("butClearReadData");
            h.Get<ComboBox>("cbAccessBank").SelectedIndex = bank;
            h.Get<NumericUpDown>("txtWordAdd").Value = word;
            h.Get<NumericUpDown>("txtWordCnt").Value = count;
            h.Get<NumericUpDown>("txtAntNo").Value = ant;
            h.Get<TextBox>("htxtReadAndWritePwd").Text = pwd;
            int lines = h.Log.Length;
            h.Click("btnReadTag");
            Assert.True(FormHarness.Wait(() => h.Log.Substring(lines).Contains("Read data: end of current operation") || h.Log.Substring(lines).Contains("Read data -> failure")), h.Log);
            return rw;
        }

        /// <summary>Types the password and presses the button; returns the log lines it added.</summary>
        static string Press(FormHarness h, string button, string until)
        {
            int start = h.Log.Length;
            h.Click(button);
            Assert.True(FormHarness.Wait(() => h.Log.Substring(start).Contains(until)), h.Log.Substring(start));
            FormHarness.Pump(100);
            return h.Log.Substring(start);
        }

        [Fact]
        public void Job24RealTimeInventoryShowsRowsCountsAntennasTotalsAndStaleRows()
        {
            using (StandInReader reader = new StandInReader(Tags))
            using (FormHarness h = Open(reader, "Menu_InventoryTag"))
            {
                DataGridView g = h.Get<DataGridView>("dataGridViewMultiAntInv");
                Inventory(h, 3);
                Assert.Equal(3, g.Rows.Count);
                Assert.Equal(new[] { "3", "3", "3" }, g.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[4].Value)));
                Assert.Equal("1", Cell(g, E2, 6));
                Assert.Equal("2", Cell(g, E3, 6));
                Assert.Equal("30 00", Cell(g, E3, 3));
                Assert.Equal("-44dBm", Cell(g, E2, 5));
                Assert.Equal("3", h.Get<Control>("ledReal1").Text);
                Assert.Equal("9", h.Get<Control>("ledReal3").Text);
                Assert.Equal("-38dBm", h.Get<TextBox>("tbRealMaxRssi").Text);
                Assert.Equal("-56dBm", h.Get<TextBox>("tbRealMinRssi").Text);

                // Rows not seen for u16CheckEpcInterval timer ticks turn red (shortened to one tick here).
                typeof(HRUHFDemo).GetField("u16CheckEpcInterval", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(h.Form, (ushort)1);
                Assert.True(FormHarness.Wait(() => g.Rows[0].DefaultCellStyle.BackColor == System.Drawing.Color.Red, 4000), "stale rows stay white");

                // Clear, then cycles: the whole count goes to the reader in one command.
                h.Click("butClearInventory");
                Assert.Equal(0, g.Rows.Count);
                Assert.Equal("0", h.Get<Control>("ledReal1").Text);
                h.Get<CheckBox>("ckDevicesCycles").Checked = true;
                Inventory(h, 2);
                Assert.Equal("2", Cell(g, Ascii, 4));
                Assert.Equal("3", h.Get<Control>("ledReal1").Text);
                Assert.Equal(3 + 1, reader.Output.Split('\n').Count(l => l.Contains("RX 39")));

                // A count of 0 is raised to one round.
                h.Get<CheckBox>("ckDevicesCycles").Checked = false;
                h.Click("butClearInventory");
                Inventory(h, 0);
                Assert.Equal("1", Cell(g, E3, 4));
            }
        }

        [Fact]
        public void InventoryMaskAsciiWg55PerAntennaAndNewLineOptions()
        {
            string tags = Tags + "E20000005555666677778888 3000 50 2 0000000000000000 E2801160200012345678CCCC -\n";
            using (StandInReader reader = new StandInReader(tags))
            using (FormHarness h = Open(reader, "Menu_InventoryTag"))
            {
                DataGridView g = h.Get<DataGridView>("dataGridViewMultiAntInv");
                // One row a tag: the EPC seen on both antennas merges, the row shows the last antenna.
                h.Get<CheckBox>("cbAscii").Checked = true;
                h.Get<CheckBox>("cbWg55").Checked = true;
                Inventory(h, 1);
                Assert.Equal(3, g.Rows.Count);
                Assert.Equal("2", Cell(g, E2, 4));
                Assert.Equal("2", Cell(g, E2, 6));
                Assert.Equal("ABCDEFGHIJKL", Cell(g, Ascii, 2));
                Assert.Equal("17734:18248", Cell(g, Ascii, 8));
                Assert.Equal("21845:26214", Cell(g, E2, 8));

                // Per-antenna rows: one row for each EPC and antenna, repeats still merge.
                h.Get<CheckBox>("ckAnt").Checked = true;
                Inventory(h, 2);
                Assert.Equal(4, g.Rows.Count);
                Assert.Equal(new[] { "1", "2" }, g.Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells[1].Value == E2).Select(r => Convert.ToString(r.Cells[6].Value)).OrderBy(a => a));
                Assert.All(g.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(2, Convert.ToInt32(r.Cells[4].Value)));

                // Mask: only EPCs ending in the mask text are shown; the rest still count as received.
                h.Get<CheckBox>("ckAnt").Checked = false;
                h.Get<CheckBox>("ckMyMask").Checked = true;
                h.Get<TextBox>("tbMyMaskEpc").Text = "00 01";
                Inventory(h, 1);
                Assert.Equal(new[] { E3 }, g.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
                h.Get<CheckBox>("ckMyMask").Checked = false;

                // ASCII and WG55 ticked after the rows came fill the empty cells.
                h.Get<CheckBox>("cbAscii").Checked = false;
                h.Get<CheckBox>("cbWg55").Checked = false;
                h.Click("butClearInventory");
                Inventory(h, 1);
                Assert.Equal("", Cell(g, Ascii, 2));
                h.Get<CheckBox>("cbAscii").Checked = true;
                h.Get<CheckBox>("cbWg55").Checked = true;
                Assert.Equal("ABCDEFGHIJKL", Cell(g, Ascii, 2));
                Assert.Equal("56793:00320", Cell(g, E3, 8));

                // New line: clears the rows and stops the stale-row colouring.
                typeof(HRUHFDemo).GetField("u16CheckEpcInterval", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(h.Form, (ushort)1);
                h.Get<CheckBox>("ckNewLine").Checked = true;
                Assert.Equal(0, g.Rows.Count);
                Inventory(h, 1);
                FormHarness.Pump(2500);
                Assert.All(g.Rows.Cast<DataGridViewRow>(), r => Assert.NotEqual(System.Drawing.Color.Red, r.DefaultCellStyle.BackColor));
            }
        }

        [Fact]
        public void Job25SingleAntennaFastInventoryMergesRepeatsWithTheTagList()
        {
            using (StandInReader reader = new StandInReader(Tags))
            using (FormHarness h = Open(reader, "Menu_InventoryTag"))
            {
                DataGridView g = h.Get<DataGridView>("dataGridViewMultiAntInv");
                Func<string, bool> pressed = until => { Press(h, "butStartInventory", until); return FormHarness.Wait(() => h.Get<Button>("butStartInventory").Enabled); };
                h.Get<NumericUpDown>("nuAntNoX").Value = 1;
                Assert.True(pressed("Current antenna->1 Inventory end"));
                Assert.True(pressed("Current antenna->1 Inventory end"));
                Assert.Equal(4, g.Rows.Count);

                h.Click("butClearInventory");
                h.Get<CheckBox>("ckTagList").Checked = true;
                Assert.True(pressed("Current antenna->1 Inventory end"));
                Assert.True(pressed("Current antenna->1 Inventory end"));
                Assert.Equal(2, g.Rows.Count);
                Assert.Equal("2", Cell(g, E2, 4));
                Assert.Equal("1", Cell(g, E2, 6));
                Assert.Equal("30 00", Cell(g, E2, 3));
                Assert.Equal("-44dBm", Cell(g, E2, 5));
                Assert.Equal("2", h.Get<Control>("ledReal1").Text);

                // An antenna the reader does not have.
                h.Get<NumericUpDown>("nuAntNoX").Value = 20;
                Assert.True(pressed("current antenna is not available"));
                h.Click("butSotpInventory");
                Assert.True(h.LogShows("StopRfInventory->Success"));
            }
        }

        [Fact]
        public void Job26ExportInventoryWritesTheTableAndTheWg55List()
        {
            string xls = Path.GetTempFileName() + ".xls", txt = Path.GetTempFileName() + ".txt";
            try
            {
                using (StandInReader reader = new StandInReader(Tags))
                using (FormHarness h = Open(reader, "Menu_InventoryTag"))
                {
                    // No file chosen: nothing written.
                    Inventory(h, 1);
                    SaveAs(null, () => h.Click("butExportInvData"));
                    Assert.False(File.Exists(xls));

                    h.Get<CheckBox>("cbWg55").Checked = true;
                    SaveAs(xls, () => h.Click("butExportInvData"));
                    string[] lines = File.ReadAllLines(xls);
                    Assert.Equal(4, lines.Length);
                    Assert.Equal("No.\tTag Data\tASCII\tPcValue\tTotal\tRssiValue\tAntNo\tTime\tWG55\tDeviceAddress/Remarks", lines[0]);
                    string[] row = lines.Single(l => l.Contains(E3)).Split('\t');
                    Assert.Equal(new[] { E3, "30 00", "1", "-56dBm", "2", "56793:00320" }, new[] { row[1], row[3], row[4], row[5], row[6], row[8] });

                    SaveAs(txt, () => h.Click("butExportInvDataWg55"));
                    Assert.Equal(new[] { "17734:18248", "21845:26214", "56793:00320" }, File.ReadAllLines(txt).OrderBy(l => l));
                }
            }
            finally
            {
                File.Delete(xls);
                File.Delete(txt);
            }
        }
    }
}
