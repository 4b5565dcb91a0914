/*
 * Drives the reader demo form through a FormHarness connected to a StandInReader that is fed a
 * plain-text tag list, and checks what the inventory, export, active-inventory, work-mode and
 * tag-access pages show, log and write. Each test opens one menu page, sets controls by name,
 * clicks buttons and waits on the log or on control state, because the form answers the reader
 * asynchronously. Shared helpers turn hex into the spaced EPC text the grids use, look up grid
 * cells by EPC, run inventory rounds, and run tag reads and button presses. Helpers that wait on
 * the log first note its length, so only text added by the current action is matched.
 */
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

        /// <summary>
        /// The three EPCs in the spaced form the grids display, so lookups compare equal to cell
        /// text.
        /// </summary>
        static readonly string Ascii = Epc("4142434445464748494A4B4C"), E2 = Epc("E20000005555666677778888"), E3 = Epc("300833B2DDD9014000000001");

        static string Epc(string hex)
        {
            // Takes two characters per byte, so "4142" becomes "41 42"; integer division drops a
            // trailing odd character.
            return string.Join(" ", Enumerable.Range(0, hex.Length / 2).Select(i => hex.Substring(i * 2, 2)));
        }

        static FormHarness Open(StandInReader reader, string menu)
        {
            FormHarness h = new FormHarness();
            h.Connect(reader);
            h.Open(menu);
            return h;
        }

        /// <summary>The text of column col in the row whose column 1 (or 2 in the read grid) holds the EPC.</summary>
        static string Cell(DataGridView g, string epc, int col, int epcCol = 1)
        {
            // Uses the first matching row only; Convert.ToString turns a null cell into an empty
            // string, so empty cells compare as "".
            DataGridViewRow row = g.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells[epcCol].Value) == epc);
            Assert.True(row != null, epc + " has no row");
            return Convert.ToString(row.Cells[col].Value);
        }

        /// <summary>Presses the inventory button with the given rounds and waits until the rounds are used up.</summary>
        static void Inventory(FormHarness h, int rounds)
        {
            // Sets the round count before the click, because the form reads it when inventory
            // starts.
            h.Get<NumericUpDown>("numericUpDown1").Value = rounds;
            h.Click("btRealTimeInventory");
            // The button text goes back to "<StartInv>" only when the rounds run out, which is the
            // completion signal; the pump afterwards lets the last grid and total updates land.
            Assert.True(FormHarness.Wait(() => h.Get<Button>("btRealTimeInventory").Text == "<StartInv>"), "the rounds never ended");
            FormHarness.Pump(200);
        }

        static string Temp(string extension)
        {
            // A new Guid gives each test its own file, and the finally blocks delete it.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
        }

        /// <summary>Reads words of a bank (0 reserved .. 3 user) on the antenna through the tag access page; returns the read grid.</summary>
        static DataGridView Read(FormHarness h, int bank, int word, int count, int ant, string pwd = "00 00 00 00")
        {
            // The grid reference stays valid across the clear below, so callers can keep using the
            // returned grid for later reads.
            DataGridView rw = h.Get<DataGridView>("dataGridViewRW");
            // Clearing first means the returned grid holds only the rows from this read.
            h.Click("butClearReadData");
            h.Get<ComboBox>("cbAccessBank").SelectedIndex = bank;
            h.Get<NumericUpDown>("txtWordAdd").Value = word;
            h.Get<NumericUpDown>("txtWordCnt").Value = count;
            h.Get<NumericUpDown>("txtAntNo").Value = ant;
            h.Get<TextBox>("htxtReadAndWritePwd").Text = pwd;
            // Records the log length so that an "end" or "failure" line from an earlier read
            // cannot end the wait early.
            int lines = h.Log.Length;
            h.Click("btnReadTag");
            Assert.True(FormHarness.Wait(() => h.Log.Substring(lines).Contains("Read data: end of current operation") || h.Log.Substring(lines).Contains("Read data -> failure")), h.Log);
            return rw;
        }

        /// <summary>Presses the button and waits until the log shows until; returns what it added to the log.</summary>
        static string Press(FormHarness h, string button, string until)
        {
            // As in Read, only log text added after this click is searched and returned, so
            // callers can assert on this press alone.
            int start = h.Log.Length;
            h.Click(button);
            Assert.True(FormHarness.Wait(() => h.Log.Substring(start).Contains(until)), h.Log.Substring(start));
            // A short pump after the log line lets the grid and text boxes catch up before callers
            // inspect them.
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
                // With three rounds, every tag is seen once per round, so each row's count is 3
                // and the read total is 3 tags × 3 rounds = 9.
                Inventory(h, 3);
                Assert.Equal(3, g.Rows.Count);
                Assert.Equal(new[] { "3", "3", "3" }, g.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[4].Value)));
                Assert.Equal("1", Cell(g, E2, 6));
                Assert.Equal("2", Cell(g, E3, 6));
                Assert.Equal("30 00", Cell(g, E3, 3));
                Assert.Equal("-44dBm", Cell(g, E2, 5));
                Assert.Equal("3", h.Get<Control>("ledReal1").Text);
                Assert.Equal("9", h.Get<Control>("ledReal3").Text);
                // Maximum and minimum RSSI are taken over all tags: -38 dBm for the first tag and
                // -56 dBm for the third.
                Assert.Equal("-38dBm", h.Get<TextBox>("tbRealMaxRssi").Text);
                Assert.Equal("-56dBm", h.Get<TextBox>("tbRealMinRssi").Text);

                // Rows not seen for u16CheckEpcInterval timer ticks turn red (shortened to one tick here).
                typeof(HRUHFDemo).GetField("u16CheckEpcInterval", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(h.Form, (ushort)1);
                Assert.True(FormHarness.Wait(() => g.Rows[0].DefaultCellStyle.BackColor == System.Drawing.Color.Red, 4000), "stale rows stay white");

                // Clear, then cycles: the whole count goes to the reader in one command.
                h.Click("butClearInventory");
                // Clearing resets both the rows and the tag-count display.
                Assert.Equal(0, g.Rows.Count);
                Assert.Equal("0", h.Get<Control>("ledReal1").Text);
                h.Get<CheckBox>("ckDevicesCycles").Checked = true;
                Inventory(h, 2);
                // With cycles ticked, two cycles still count each tag twice, but they go out as a
                // single reader command.
                Assert.Equal("2", Cell(g, Ascii, 4));
                Assert.Equal("3", h.Get<Control>("ledReal1").Text);
                // Three commands for the three rounds before, one for the two cycles.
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
            // Adds a second sighting of E2 on antenna 2 with a different TID, to test how rows
            // merge across antennas.
            string tags = Tags + "E20000005555666677778888 3000 50 2 0000000000000000 E2801160200012345678CCCC -\n";
            using (StandInReader reader = new StandInReader(tags))
            using (FormHarness h = Open(reader, "Menu_InventoryTag"))
            {
                DataGridView g = h.Get<DataGridView>("dataGridViewMultiAntInv");
                // One row a tag: the EPC seen on both antennas merges, the row shows the last antenna.
                h.Get<CheckBox>("cbAscii").Checked = true;
                h.Get<CheckBox>("cbWg55").Checked = true;
                Inventory(h, 1);
                // Three rows for four tag lines shows the two E2 sightings merged into one row;
                // its count is 2 after a single round.
                Assert.Equal(3, g.Rows.Count);
                Assert.Equal("2", Cell(g, E2, 4));
                Assert.Equal("2", Cell(g, E2, 6));
                Assert.Equal("ABCDEFGHIJKL", Cell(g, Ascii, 2));
                // The expected WG55 values match bytes 4–7 of each EPC, read as two decimal 16-bit
                // numbers. For the first tag, 45 46 gives 17734 and 47 48 gives 18248.
                Assert.Equal("17734:18248", Cell(g, Ascii, 8));
                Assert.Equal("21845:26214", Cell(g, E2, 8));

                // Per-antenna rows: one row for each EPC and antenna, repeats still merge.
                h.Get<CheckBox>("ckAnt").Checked = true;
                Inventory(h, 2);
                // E2 now gets one row for each antenna, giving four rows. Every row shows a count
                // of 2, so the earlier single round is not carried into these rows.
                Assert.Equal(4, g.Rows.Count);
                Assert.Equal(new[] { "1", "2" }, g.Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells[1].Value == E2).Select(r => Convert.ToString(r.Cells[6].Value)).OrderBy(a => a));
                Assert.All(g.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(2, Convert.ToInt32(r.Cells[4].Value)));

                // Mask: only EPCs ending in the mask text are shown; the rest still count as received.
                h.Get<CheckBox>("ckAnt").Checked = false;
                h.Get<CheckBox>("ckMyMask").Checked = true;
                // Only the third EPC ends in 00 01, so it is the one row left.
                h.Get<TextBox>("tbMyMaskEpc").Text = "00 01";
                Inventory(h, 1);
                Assert.Equal(new[] { E3 }, g.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
                h.Get<CheckBox>("ckMyMask").Checked = false;

                // ASCII and WG55 ticked after the rows came fill the empty cells.
                h.Get<CheckBox>("cbAscii").Checked = false;
                h.Get<CheckBox>("cbWg55").Checked = false;
                h.Click("butClearInventory");
                Inventory(h, 1);
                // Without the ASCII option the ASCII cell stays empty. Ticking the boxes
                // afterwards fills the existing rows without a new inventory.
                Assert.Equal("", Cell(g, Ascii, 2));
                h.Get<CheckBox>("cbAscii").Checked = true;
                h.Get<CheckBox>("cbWg55").Checked = true;
                Assert.Equal("ABCDEFGHIJKL", Cell(g, Ascii, 2));
                // Shows the zero padding to five digits: bytes DD D9 give 56793, and 01 40 gives
                // 320, written "00320".
                Assert.Equal("56793:00320", Cell(g, E3, 8));

                // New line: clears the rows and stops the stale-row colouring.
                typeof(HRUHFDemo).GetField("u16CheckEpcInterval", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(h.Form, (ushort)1);
                // Ticking the new-line option clears the grid straight away, before any inventory.
                h.Get<CheckBox>("ckNewLine").Checked = true;
                Assert.Equal(0, g.Rows.Count);
                Inventory(h, 1);
                // The pause is longer than the one-tick stale interval set just above, so rows
                // would have turned red if the colouring were still active.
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
                // Waits for the log line, then for the start button to be enabled again. It
                // returns false if the button never comes back, so each assertion also covers the
                // end of the run.
                Func<string, bool> pressed = until => { Press(h, "butStartInventory", until); return FormHarness.Wait(() => h.Get<Button>("butStartInventory").Enabled); };
                h.Get<NumericUpDown>("nuAntNoX").Value = 1;
                Assert.True(pressed("Current antenna->1 Inventory end"));
                Assert.True(pressed("Current antenna->1 Inventory end"));
                // Without the tag list, each press adds its own rows, so two presses over two
                // antenna-1 tags give four rows.
                Assert.Equal(4, g.Rows.Count);

                h.Click("butClearInventory");
                h.Get<CheckBox>("ckTagList").Checked = true;
                Assert.True(pressed("Current antenna->1 Inventory end"));
                Assert.True(pressed("Current antenna->1 Inventory end"));
                // With the tag list ticked, the two presses merge into one row per tag, and each
                // count becomes 2.
                Assert.Equal(2, g.Rows.Count);
                Assert.Equal("2", Cell(g, E2, 4));
                Assert.Equal("1", Cell(g, E2, 6));
                Assert.Equal("30 00", Cell(g, E2, 3));
                Assert.Equal("-44dBm", Cell(g, E2, 5));
                Assert.Equal("2", h.Get<Control>("ledReal1").Text);

                // An antenna the reader does not have.
                h.Get<NumericUpDown>("nuAntNoX").Value = 20;
                // Antenna 20 is outside the reader's range, so the run logs this and still
                // re-enables the start button. The stop button then still reports success.
                Assert.True(pressed("current antenna is not available"));
                h.Click("butSotpInventory");
                Assert.True(h.LogShows("StopRfInventory->Success"));
            }
        }

        [Fact]
        public void Job26ExportInventoryWritesTheTableAndTheWg55List()
        {
            string xls = Temp(".xls"), txt = Temp(".txt");
            try
            {
                using (StandInReader reader = new StandInReader(Tags))
                using (FormHarness h = Open(reader, "Menu_InventoryTag"))
                {
                    // Nothing to export yet: the WG55 export asks for no file.
                    string said;
                    // Before any inventory, the WG55 export opens no file dialog, and FileDialog
                    // returns false.
                    Assert.False(FormHarness.FileDialog(txt, () => h.Click("butExportInvDataWg55"), out said));
                    Inventory(h, 1);

                    h.Get<CheckBox>("cbWg55").Checked = true;
                    FormHarness.FileDialog(xls, () => h.Click("butExportInvData"));
                    string[] lines = File.ReadAllLines(xls);
                    // One header line plus one line for each of the three tags.
                    Assert.Equal(4, lines.Length);
                    Assert.Equal("No.\tTag Data\tASCII\tPcValue\tTotal\tRssiValue\tAntNo\tTime\tWG55\tDeviceAddress/Remarks", lines[0]);
                    string[] row = lines.Single(l => l.Contains(E3)).Split('\t');
                    // After one round, the third tag shows a total of 1 on antenna 2. Its WG55
                    // cell is filled because the box was ticked before the export.
                    Assert.Equal(new[] { E3, "30 00", "1", "-56dBm", "2", "56793:00320" }, new[] { row[1], row[3], row[4], row[5], row[6], row[8] });
                    // A cancelled dialog writes no file, not even under the name it offered.
                    FormHarness.FileDialog(null, () => h.Click("butExportInvData"));
                    // Looks in the working directory for any file named ExportData*, to show that
                    // the cancelled dialog wrote no file there.
                    Assert.Empty(Directory.GetFiles(Environment.CurrentDirectory, "ExportData*"));

                    FormHarness.FileDialog(txt, () => h.Click("butExportInvDataWg55"));
                    // The text export holds just the WG55 values, one per tag; they are sorted
                    // because line order is not asserted.
                    Assert.Equal(new[] { "17734:18248", "21845:26214", "56793:00320" }, File.ReadAllLines(txt).OrderBy(l => l));
                }
            }
            finally
            {
                File.Delete(xls);
                File.Delete(txt);
            }
        }

        [Fact]
        public void Job27ActiveDeviceInventoryExportAndClear()
        {
            string xls = Temp(".xls");
            try
            {
                // The extra arguments set the version the reader reports. After connecting, the
                // form picks device type 1, which the next assertion checks.
                using (StandInReader reader = new StandInReader(Tags, "--version", "V2.1-A16"))
                using (FormHarness h = new FormHarness())
                {
                    h.Connect(reader);
                    Assert.Equal(1, h.Get<ComboBox>("cbDeviceType").SelectedIndex);
                    h.Get<ToolStripMenuItem>("Menu_ActiveDeviceInventoryTag").PerformClick();
                    DataGridView g = h.Get<DataGridView>("dataGridViewWbActiveInv");
                    h.Click("btWbInventory");
                    // Inventory runs until stopped, so the test waits until every tag has been
                    // read at least twice. A second click on the same button stops it.
                    Assert.True(FormHarness.Wait(() => g.Rows.Count == 3 && g.Rows.Cast<DataGridViewRow>().All(r => Convert.ToInt32(r.Cells[3].Value) >= 2)), "rows: " + g.Rows.Count);
                    h.Click("btWbInventory");
                    Assert.True(h.LogShows("StopRfInventory->Success"));
                    FormHarness.Pump(300);
                    Assert.Equal("30 00", Cell(g, E3, 2));
                    // The 72 in column 4 matches the tag's 48 hex byte read as decimal. Column 5
                    // is one less than the antenna number in the tag list: 1 for antenna 2, 0 for
                    // antenna 1.
                    Assert.Equal("72", Cell(g, E3, 4));
                    Assert.Equal("1", Cell(g, E3, 5));
                    Assert.Equal("0", Cell(g, E2, 5));
                    int reads = g.Rows.Cast<DataGridViewRow>().Sum(r => Convert.ToInt32(r.Cells[3].Value));
                    // The first display shows the sum of the per-row read counts, and the fourth
                    // shows the number of distinct tags.
                    Assert.Equal(reads.ToString(), h.Get<Control>("lxLedControl1").Text);
                    Assert.Equal("3", h.Get<Control>("lxLedControl4").Text);

                    // No file chosen: nothing written.
                    FormHarness.FileDialog(null, () => h.Click("butExportWbInvData"));
                    Assert.False(File.Exists(xls));
                    FormHarness.FileDialog(xls, () => h.Click("butExportWbInvData"));
                    string[] lines = File.ReadAllLines(xls);
                    Assert.Equal(4, lines.Length);
                    // Checks one export line cell by cell, taking column 3 from the grid because
                    // its value changes from run to run.
                    Assert.Contains(lines, l => l.Contains("\t" + E3 + "\t30 00\t" + Cell(g, E3, 3) + "\t72\t1\t"));

                    h.Click("butClearWbInv");
                    Assert.Equal(0, g.Rows.Count);
                    Assert.Equal("0", h.Get<Control>("lxLedControl4").Text);
                }
            }
            finally
            {
                File.Delete(xls);
            }
        }

        [Fact]
        public void Job28UserWorkModeShowsTheTagsTheReaderPushes()
        {
            using (StandInReader reader = new StandInReader(Tags))
            using (FormHarness h = Open(reader, "Menu_InventoryTag"))
            {
                DataGridView g = h.Get<DataGridView>("dataGridViewMultiAntInv");
                CheckBox mode = h.Get<CheckBox>("ckSwitchUserWorkMode");
                // The check box is shown before it is ticked, so its change handler runs on the
                // visible page.
                h.Show(mode);
                mode.Checked = true;
                // The manual inventory is locked out while the reader works on its own.
                Assert.False(h.Get<Button>("btRealTimeInventory").Enabled);
                // Rows appear with no button press, because the reader pushes tags on its own.
                // Waiting for a count of 2 on the third tag shows that more than one push arrived.
                Assert.True(FormHarness.Wait(() => g.Rows.Count == 3 && Cell(g, E3, 4) == "2", 6000), "rows: " + g.Rows.Count);
                Assert.Equal("2", Cell(g, E3, 6));
                Assert.Equal("3", h.Get<Control>("ledReal1").Text);

                mode.Checked = false;
                // Leaving the mode logs a version-number reply and unlocks manual inventory.
                Assert.True(h.LogShows("successful version number"));
                Assert.True(h.Get<Button>("btRealTimeInventory").Enabled);
                string count = Cell(g, E3, 4);
                FormHarness.Pump(2500);
                // The count holds steady over 2.5 s, which shows the reader has stopped pushing
                // tags.
                Assert.Equal(count, Cell(g, E3, 4));
            }
        }

        [Fact]
        public void Job29ReadTagMemoryIntoTheGridExportAndClear()
        {
            string xls = Temp(".xls");
            try
            {
                using (StandInReader reader = new StandInReader(Tags))
                using (FormHarness h = Open(reader, "Menu_TagAccess"))
                {
                    // Bank 2 from word 0 for 6 words on antenna 1 reads the two antenna-1 tags'
                    // TIDs. Only those two tags answer, so there are two rows.
                    DataGridView rw = Read(h, 2, 0, 6, 1);
                    Assert.Equal(2, rw.Rows.Count);
                    Assert.Equal("E2 80 11 60 20 00 12 34 56 78 AA AA", Cell(rw, Ascii, 3, 2));
                    Assert.Equal("E2 80 11 60 20 00 12 34 56 78 BB BB", Cell(rw, E2, 3, 2));
                    // In the read grid the EPC is in column 2; column 1 holds the PC, 5 the RSSI
                    // and 6 the antenna.
                    Assert.Equal("30 00", Cell(rw, E2, 1, 2));
                    Assert.Equal("-44dBm", Cell(rw, E2, 5, 2));
                    Assert.Equal("1", Cell(rw, E2, 6, 2));
                    Read(h, 3, 1, 1, 2);
                    // User word 1 of the third tag is its bytes 2–3, 22 33. Read cleared the grid
                    // first, so only this row remains.
                    Assert.Equal("22 33", Cell(rw, E3, 3, 2));

                    FormHarness.FileDialog(xls, () => h.Click("butExportReadData"));
                    // The export has a header and the one row left from the last read.
                    Assert.Equal(2, File.ReadAllLines(xls).Length);
                    Assert.Contains(E3 + "\t22 33", File.ReadAllLines(xls)[1]);
                    h.Click("butClearReadData");
                    Assert.Equal(0, rw.Rows.Count);

                    h.Get<ComboBox>("cbAccessBank").SelectedIndex = -1;
                    // With no bank selected, the read is refused with a message box before any
                    // command is sent.
                    Assert.Equal("Please select the label memory area to be read", FormHarness.MessageBoxText(() => h.Click("btnReadTag")));
                }
            }
            finally
            {
                File.Delete(xls);
            }
        }

        [Fact]
        public void Job30WriteTagMemoryQuickWriteWithIncrementAndAuthCode()
        {
            using (StandInReader reader = new StandInReader(Tags))
            using (FormHarness h = Open(reader, "Menu_TagAccess"))
            {
                // This read only sets up the user bank, word 0 and antenna 1 for the write; its
                // rows are not used.
                DataGridView rw = Read(h, 3, 0, 1, 1);
                h.Get<TextBox>("htxtWriteData").Text = "CA FE";
                // Both antenna-1 tags take the write, so the success count is 2.
                Assert.Contains("Write USER area data->Number of successes 2", Press(h, "btnWriteTag", "->End of current operation!"));
                Read(h, 3, 0, 2, 1);
                Assert.Equal("CA FE 22 33", Cell(rw, Ascii, 3, 2));
                // Only word 0 changes. The following word keeps each tag's own user data: 22 33
                // for one tag, 03 04 for the other.
                Assert.Equal("CA FE 03 04", Cell(rw, E2, 3, 2));

                // Quick write of the EPC of the one tag on antenna 2, stepping it by one in hex.
                h.Get<CheckBox>("ckKWriteTag").Checked = true;
                h.Get<RadioButton>("rbKWrite16_1").Checked = true;
                h.Get<ComboBox>("cbAccessBank").SelectedIndex = 1;
                // The quick write is aimed at EPC-bank word 2, where the EPC is read from below.
                h.Get<NumericUpDown>("txtWordAdd").Value = 2;
                h.Get<NumericUpDown>("txtAntNo").Value = 2;
                h.Get<TextBox>("htxtKWriteData").Text = "30 08 33 B2 DD D9 01 40 00 00 00 0F";
                Assert.Contains("Number of successes 1", Press(h, "btnKWriteTag", "->End of current operation!"));
                // After a successful write, the data box steps by one in hex, 0F to 10, ready for
                // the next tag.
                Assert.Equal("30 08 33 B2 DD D9 01 40 00 00 00 10", h.Get<TextBox>("htxtKWriteData").Text);
                Read(h, 1, 2, 6, 2);
                // The tag is looked up by the EPC just written, which the read returns in place of
                // its old one.
                Assert.Equal("30 08 33 B2 DD D9 01 40 00 00 00 0F", Cell(rw, "30 08 33 B2 DD D9 01 40 00 00 00 0F", 3, 2));

                // The auth code goes into the PC word: 30, then the top bit of field 1 and the low 7 of field 2.
                h.Get<TextBox>("htxtReadWT1A").Text = "80";
                h.Get<TextBox>("htxtReadWT2A").Text = "05";
                Assert.Contains("Number of successes 1", Press(h, "btnTagAuth", "->End of current operation!"));
                Read(h, 1, 1, 1, 2);
                // 30 is kept, then 80 keeps only its top bit and 05 keeps its low 7 bits: 0x80 |
                // 0x05 = 0x85.
                Assert.Equal("30 85", Cell(rw, "30 08 33 B2 DD D9 01 40 00 00 00 0F", 3, 2));

                h.Get<TextBox>("htxtWriteData").Text = "CA.FE";
                // A character that is not hex stops the write with a message box.
                Assert.Equal("Invalid input characters", FormHarness.MessageBoxText(() => h.Click("btnWriteTag")));
            }
        }

        [Fact]
        public void Job31LockAndUnlockATagWithItsAccessPassword()
        {
            using (StandInReader reader = new StandInReader(Tags))
            using (FormHarness h = Open(reader, "Menu_TagAccess"))
            {
                h.Get<NumericUpDown>("txtAntNo").Value = 2;
                h.Get<ComboBox>("cbbLockBank").SelectedIndex = 0;
                h.Get<TextBox>("htxtLockPwd").Text = "00 00 00 00";
                // The first try uses a password other than the tag's access password, 12 34 56 78
                // from the tag list, so the lock fails.
                Assert.Contains("Lock label -> failure", Press(h, "btnLockTag", "Lock label"));
                h.Get<TextBox>("htxtLockPwd").Text = "12 34 56 78";
                Press(h, "btnLockTag", "Lock label->Number of successes 1");

                // Locked: a write with the wrong access password is refused, the right one passes.
                Func<string, string> write = pwd =>
                {
                    h.Get<ComboBox>("cbAccessBank").SelectedIndex = 3;
                    h.Get<NumericUpDown>("txtWordAdd").Value = 0;
                    h.Get<TextBox>("htxtReadAndWritePwd").Text = pwd;
                    h.Get<TextBox>("htxtWriteData").Text = "BE EF";
                    // Each call sets the user bank, word 0 and "BE EF" itself, and returns only
                    // the log text for this write.
                    return Press(h, "btnWriteTag", "Write USER area data-");
                };
                Assert.Contains("failure", write("00 00 00 00"));
                DataGridView rw = Read(h, 3, 0, 1, 2);
                // The refused write left user word 0 as it was in the tag list.
                Assert.Equal("00 11", Cell(rw, E3, 3, 2));
                Assert.Contains("Number of successes 1", write("12 34 56 78"));

                h.Click("btnULockTag");
                Assert.True(h.LogShows("Lock label->Number of successes 1"));
                h.Get<TextBox>("htxtWriteData").Text = "00 01";
                // Once unlocked, a write succeeds without the tag's access password.
                Assert.Contains("Number of successes 1", write("00 00 00 00"));
                Read(h, 3, 0, 1, 2);
                Assert.Equal("BE EF", Cell(rw, E3, 3, 2));

                h.Get<TextBox>("htxtLockPwd").Text = "12 34";
                // Two bytes are too short for a lock password, and this is caught before any
                // command is sent.
                Assert.Equal("Enter at least 4 bytes", FormHarness.MessageBoxText(() => h.Click("btnLockTag")));
            }
        }

        [Fact]
        public void Job32KillATagWithItsKillPassword()
        {
            using (StandInReader reader = new StandInReader(Tags))
            using (FormHarness h = Open(reader, "Menu_TagAccess"))
            {
                h.Get<NumericUpDown>("txtAntNo").Value = 2;
                h.Get<TextBox>("htxtKillPwd").Text = "00 00 00 01";
                Assert.Contains("Kill label -> failure", Press(h, "btnKillTag", "Kill label"));
                // A failed kill leaves the tag answering reads.
                Assert.Equal(1, Read(h, 2, 0, 6, 2).Rows.Count);

                h.Get<TextBox>("htxtKillPwd").Text = "11 22 33 44";
                Press(h, "btnKillTag", "Kill label->Number of successes 1");
                // After the kill, the tag no longer answers, so the read gives no rows and logs a
                // failure.
                Assert.Equal(0, Read(h, 2, 0, 6, 2).Rows.Count);
                Assert.Contains("Read data -> failure", h.Log);

                h.Get<TextBox>("htxtKillPwd").Text = "";
                Assert.Equal("Invalid input characters", FormHarness.MessageBoxText(() => h.Click("btnKillTag")));
            }
        }

        [Fact]
        public void Job33SelectOneEpcForAccessAndCancel()
        {
            using (StandInReader reader = new StandInReader(Tags))
            using (FormHarness h = Open(reader, "Menu_TagAccess"))
            {
                CheckBox select = h.Get<CheckBox>("ckSelectSpecificTag");
                h.Show(select);
                h.Get<TextBox>("hexSelectSpecificTag").Text = E2;
                select.Checked = true;
                // The select command is sent as soon as the box is ticked. Reads on antenna 1 then
                // return only E2, leaving out the other antenna-1 tag.
                Assert.True(h.LogShows("Specify EPC access tag: Success"));
                DataGridView rw = Read(h, 2, 0, 6, 1);
                Assert.Equal(new[] { E2 }, rw.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value));

                select.Checked = false;
                Assert.True(h.LogShows("Cancel Specify EPC access tag: Success"));
                // Cancelling brings both antenna-1 tags back into reads.
                Assert.Equal(2, Read(h, 2, 0, 6, 1).Rows.Count);

                h.Get<TextBox>("hexSelectSpecificTag").Text = "E2.00";
                // Bad hex in the select box shows the message when the box is ticked, before
                // anything is sent.
                Assert.Equal("Invalid input characters", FormHarness.MessageBoxText(() => select.Checked = true));
            }
        }

        [Fact]
        public void RssiByteToDbmRoundsToWholeDbm()
        {
            // Two antenna-1 tags with RSSI bytes 00 and 1B give the lowest value and a value with
            // a non-zero fraction.
            string tags = "E20000005555666677778888 3000 00 1 0000000000000000 E280 -\n" +
                          "E20000005555666677779999 3000 1B 1 0000000000000000 E280 -\n";
            using (StandInReader reader = new StandInReader(tags))
            using (FormHarness h = Open(reader, "Menu_InventoryTag"))
            {
                DataGridView g = h.Get<DataGridView>("dataGridViewMultiAntInv");
                Inventory(h, 1);
                // High 5 bits a power of two, low 3 bits eighths: 00 is -110 dBm, 1B is 2^3 * 1.375 -> -89.2.
                Assert.Equal("-110dBm", Cell(g, E2, 5));
                Assert.Equal("-89dBm", Cell(g, Epc("E20000005555666677779999"), 5));
                // The maximum and minimum boxes track the rounded whole-dBm values.
                Assert.Equal("-89dBm", h.Get<TextBox>("tbRealMaxRssi").Text);
                Assert.Equal("-110dBm", h.Get<TextBox>("tbRealMinRssi").Text);
            }
        }

        [Fact]
        public void QuickWriteStepsTheDataByOneInTheChosenRadix()
        {
            Assert.Equal("30 08 00 0A", CMDMethod.strinc("30 08 00 09", 16));
            // A byte that overflows carries into the byte before it: 00 FF becomes 01 00.
            Assert.Equal("30 08 01 00", CMDMethod.strinc("30 08 00 FF", 16));
            // A carry out of the first byte is dropped, so FF FF wraps to 00 00.
            Assert.Equal("00 00", CMDMethod.strinc("FF FF", 16));
            // In radix 10, each byte pair is taken as two decimal digits: 19 + 1 gives 20.
            Assert.Equal("12 20", CMDMethod.strinc("12 19", 10));
            // Not a decimal digit: the code keeps the old text.
            Assert.Throws<FormatException>(() => CMDMethod.strinc("12 0A", 10));
        }
    }
}
