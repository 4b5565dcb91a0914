/*
 * Drives the main form through FormHarness against a StandInReader to check the VIP card lists
 * (12-byte and 4-byte WG55), stored flash records, firmware upload, the raw traffic log, the
 * Modbus page and the LED subtitle dialog. Each test writes its input files into a fresh folder
 * under one scratch directory, connects a harness to a new reader, clicks controls by name, then
 * checks grid cells, log text or the lines the reader prints to its Output. The rule tests parse
 * those lines with Received to check sequence numbers, lengths and payload bytes of each transfer
 * command. One test calls the form's private CRC method by reflection. The Form collection keeps
 * these tests from running in parallel with other tests in that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace UHFDemo.Tests
{
    /// <summary>
    /// Jobs 34-40 of JOBS.md: the VIP lists, stored records, firmware upgrade, traffic log, Modbus test
    /// and the LED subtitle dialog, through the form against the stand-in reader; and the rules they
    /// rest on (transfer handshakes, record layouts, Modbus CRC16).
    /// </summary>
    [Collection("Form")]
    public class Jobs34To40Tests
    {
        // ---- helpers -------------------------------------------------------------------------

        static readonly string Scratch = Path.Combine(Path.GetTempPath(), "UHFDemo.Tests.Jobs34To40");

        /// <summary>Each test starts by removing the files the one before it wrote.</summary>
        public Jobs34To40Tests()
        {
            // xUnit builds a new instance for every test, so this runs before each one.
            // DirectoryNotFoundException derives from IOException, so a first run with no folder
            // passes, as does a file that is still held open. Any other exception, such as a
            // permission error, still fails the test.
            try { Directory.Delete(Scratch, true); } catch (IOException) { }
        }

        static string TempDir()
        {
            // The "N" format gives 32 hex digits with no hyphens. Every call gets its own folder,
            // so two calls in one test never share a file.
            string d = Path.Combine(Scratch, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        static void DoubleClickCell(DataGridView g, int col, int row)
        {
            // OnCellDoubleClick is protected, so it is found and invoked by reflection. It raises
            // CellDoubleClick exactly as a user's double-click would, with no mouse input. The
            // arguments are column index then row index. If the lookup finds nothing, the Invoke
            // call throws a NullReferenceException.
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(g, new object[] { new DataGridViewCellEventArgs(col, row) });
        }

        static List<string> Column(DataGridView g, int col)
        {
            // Convert.ToString turns a null cell value into an empty string, so a blank cell
            // compares as "" rather than failing the comparison.
            return g.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[col].Value)).ToList();
        }

        /// <summary>The stand-in's "RX cmd" lines as (seq, payload length, payload hex).</summary>
        static List<Tuple<int, int, string>> Received(StandInReader reader, byte cmd)
        {
            // The pattern matches lines of the form "RX <cmd> <token> seq=XX addr=XX [n] payload".
            // Group 1 is the hex sequence number, group 2 the decimal payload length, and group 3
            // the payload hex, which may be absent. The cmd is written as two uppercase hex
            // digits, so 0xF6 matches "RX F6".
            Regex rx = new Regex(@"RX " + cmd.ToString("X2") + @" \S+ seq=([0-9A-F]{2}) addr=[0-9A-F]{2} \[(\d+)\] ?(.*)");
            // Output is split on '\n' only, so a trailing '\r' lands in the payload group; Trim
            // removes it. Results keep the order in which the reader printed them. For example,
            // "seq=01 ... [512] 00 01" gives (1, 512, "00 01").
            return reader.Output.Split('\n').Select(l => rx.Match(l)).Where(m => m.Success)
                .Select(m => Tuple.Create(Convert.ToInt32(m.Groups[1].Value, 16), int.Parse(m.Groups[2].Value), m.Groups[3].Value.Trim())).ToList();
        }

        static string Hex(string text)
        {
            // Gives uppercase two-digit hex pairs separated by single spaces, so "AB" becomes "41
            // 42". Encoding.ASCII turns any non-ASCII character into '?', which is 3F.
            return BitConverter.ToString(Encoding.ASCII.GetBytes(text)).Replace("-", " ");
        }

        static string Card12(int i)
        {
            // Builds 24 hex digits, that is 12 bytes. For example, Card12(9) is "E2000000"
            // followed by fifteen zeros and a 9.
            return "E2000000" + i.ToString("X16");
        }

        /// <summary>Loads a 12-byte list file through btOpenVipListFile; returns the closing message.</summary>
        static string Load12(FormHarness h, string file)
        {
            // The click runs inside FileDialog, which answers the open dialog with file, and that
            // in turn runs inside MessageBoxText, which captures the message box the load ends
            // with.
            return FormHarness.MessageBoxText(() => FormHarness.FileDialog(file, () => h.Click("btOpenVipListFile")));
        }

        static string Load4(FormHarness h, string file, string button)
        {
            // Same as Load12, but the caller names the open button, because the WG55 list page
            // uses its own.
            return FormHarness.MessageBoxText(() => FormHarness.FileDialog(file, () => h.Click(button)));
        }

        // ---- job 34: 12-byte VIP list --------------------------------------------------------

        [Fact]
        public void Job34_TwelveByteVipList_LoadToggleAddExportDownloadReadBackDelete()
        {
            string dir = TempDir();
            string list = Path.Combine(dir, "vip12.txt"), xls = Path.Combine(dir, "vip12.xls");
            // The first line groups its hex digits with spaces. The read-back check further down
            // expects it as 24 unbroken digits, so the loader must accept spaced hex.
            File.WriteAllLines(list, new[] { "E2000000 1111 2222 3333 4444", Card12(2), Card12(3) });
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open("Menu_DeviceVipTagManage");
                DataGridView grid = h.Get<DataGridView>("dgvTidSn");
                Assert.Contains("found 3", Load12(h, list));
                Assert.Equal(3, grid.RowCount);

                // Column 2 holds the Y/N flag, and a double-click flips it. Only rows flagged Y
                // are sent to the reader.
                DoubleClickCell(grid, 2, 2);                 // the third card is left out
                Assert.Equal("N", grid.Rows[2].Cells[2].Value);
                h.Get<TextBox>("hexTextBox12ByteEpc").Text = Card12(9);
                h.Click("butAdd12ByteVipData");
                // A card added from the text box is appended as row 4, flagged Y.
                Assert.Equal(new[] { "Y", "Y", "N", "Y" }, Column(grid, 2));

                FormHarness.FileDialog(xls, () => h.Click("butExportDeviceVipList"));
                string[] lines = File.ReadAllLines(xls);
                // Five lines: one header line, then the four rows as index, card and flag
                // separated by tabs.
                Assert.Equal(5, lines.Length);
                Assert.Equal("4\t" + Card12(9) + "\tY", lines[4]);

                h.Click("btSendVipListToDevice");
                // Four rows are in the grid, but only the three flagged Y are counted on the
                // reader.
                Assert.True(h.LogShows("Current device VIP card number 3 Pcs"), h.Log);

                h.Click("butGetDeviceVipList");
                DataGridView back = h.Get<DataGridView>("dgvDeviceVipList");
                Assert.True(h.LogShows("Found: 3 VIP"), h.Log);
                // Read-back lists the sent cards in grid order. The card flagged N is absent, and
                // the spaced first card comes back without spaces.
                Assert.Equal(new[] { "E20000001111222233334444", Card12(2), Card12(9) }, Column(back, 1));

                h.Click("btDeleteDevice12ByteVipList");
                Assert.True(h.LogShows("Delete VIP list in the device -> success"), h.Log);
                h.Click("butGetDeviceVipList");
                // After the delete, reading again reports empty and clears the read-back grid.
                Assert.True(h.LogShows("data is empty"), h.Log);
                Assert.Equal(0, back.RowCount);
            }
        }

        [Fact]
        public void Job34_Mistake_AMalformedLineIsCountedAndLeftOut()
        {
            string list = Path.Combine(TempDir(), "vip12.txt");
            // The middle line holds only 4 bytes, not 12, so it is rejected. The message counts
            // it, and the two good cards keep their order.
            File.WriteAllLines(list, new[] { Card12(1), "E2 00 12 34", Card12(2) });
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open("Menu_DeviceVipTagManage");
                string msg = Load12(h, list);
                Assert.Contains("found 2", msg);
                Assert.Contains("Non-compliant card 1", msg);
                Assert.Equal(new[] { Card12(1), Card12(2) }, Column(h.Get<DataGridView>("dgvTidSn"), 1));
            }
        }

        // ---- job 35: 4-byte / WG55 VIP list --------------------------------------------------

        [Fact]
        public void Job35_FourByteVipList_LoadToggleAddExportDownloadReadBackDelete()
        {
            string dir = TempDir();
            string list = Path.Combine(dir, "wg55.txt"), xls = Path.Combine(dir, "wg55.xls");
            // Each line is two decimal 16-bit halves. For example, 258 is 0x0102 and 772 is
            // 0x0304, so the first card is 01020304; 4660:22136 gives 12345678, and 65535:00001
            // gives FFFF0001.
            File.WriteAllLines(list, new[] { "00258:00772", "04660:22136", "65535:00001" });
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open("Menu_DeviceVipTagManage4Byte");
                DataGridView grid = h.Get<DataGridView>("dgv4ByteVip");
                Assert.Contains("found 3", Load4(h, list, "btOpenWg55VipListFile"));
                Assert.Equal(new[] { "01020304", "12345678", "FFFF0001" }, Column(grid, 1));

                // On this grid the flag is column 3, because column 2 holds the WG55 text.
                DoubleClickCell(grid, 3, 1);                 // the second card is left out
                h.Get<TextBox>("hexTextBoxWg55").Text = "12345:54321";
                // btGet4Byte converts the WG55 box to hex bytes: 12345 is 0x3039 and 54321 is
                // 0xD431.
                h.Click("btGet4Byte");
                Assert.Equal("30 39 D4 31", h.Get<TextBox>("hexTextBoxEpc").Text);
                h.Click("butAddVipData");
                Assert.Equal(new[] { "Y", "N", "Y", "Y" }, Column(grid, 3));

                FormHarness.FileDialog(xls, () => h.Click("butExportDeviceW55VipList"));
                // Export row 4 holds index, hex card, WG55 text and flag, separated by tabs.
                Assert.Equal("4\t3039D431\t12345:54321\tY", File.ReadAllLines(xls)[4]);

                h.Click("btSend4ByteVipListToDevice");
                Assert.True(h.LogShows("Current device VIP card number 3 Pcs"), h.Log);

                h.Click("btGetDeviceWG55VipList");
                Assert.True(h.LogShows("Total found: 3"), h.Log);
                DataGridView back = h.Get<DataGridView>("dgvDeviceWG55VipList");
                // Only the three cards flagged Y come back, in grid order, and the WG55 column is
                // filled from each card's 4 bytes.
                Assert.Equal(new[] { "01020304", "FFFF0001", "3039D431" }, Column(back, 1));
                Assert.Equal(new[] { "00258:00772", "65535:00001", "12345:54321" }, Column(back, 2));

                h.Open("Menu_DeviceVipTagManage");              // the delete button for this list sits there
                // This delete applies to the 4-byte list, which the next read-back then finds
                // empty.
                h.Click("btDeleteDeviceWG55VipList");
                Assert.True(h.LogShows("Delete VIP list in the device -> success"), h.Log);
                h.Click("btGetDeviceWG55VipList");
                Assert.True(h.LogShows("data is empty"), h.Log);
                Assert.Equal(0, back.RowCount);
            }
        }

        [Fact]
        public void Job35_Mistake_CardAndWg55BoxesThatDisagreeAddNothing()
        {
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open("Menu_DeviceVipTagManage4Byte");
                h.Get<TextBox>("hexTextBoxEpc").Text = "01 02 03 04";
                h.Get<TextBox>("hexTextBoxWg55").Text = "00258:00773";
                // 00258:00773 converts to 01 02 03 05, which does not match 01 02 03 04 in the
                // card box, so nothing is added.
                Assert.Equal("The card number is abnormal!", FormHarness.MessageBoxText(() => h.Click("butAddVipData")));
                // a WG55 text without its colon beside an empty card box adds no blank card
                h.Get<TextBox>("hexTextBoxEpc").Text = "";
                h.Get<TextBox>("hexTextBoxWg55").Text = "12345678901";
                // Both complaints come in one message box, joined by a newline, and the grid stays
                // empty.
                Assert.Equal("WG55 number format is abnormal!\nThe card number is abnormal!", FormHarness.MessageBoxText(() => h.Click("butAddVipData")));
                Assert.Equal(0, h.Get<DataGridView>("dgv4ByteVip").RowCount);
            }
        }

        // ---- job 36: stored records ----------------------------------------------------------

        /// <summary>One inventory round on the inventory page, so the stand-in stores its records.</summary>
        static void InventoryOnce(FormHarness h, StandInReader reader)
        {
            h.Open("Menu_InventoryTag");
            // Named numericUpDown1. Set to 1 before starting the real-time inventory.
            h.Get<NumericUpDown>("numericUpDown1").Value = 1;
            h.Click("btRealTimeInventory");
            // Waits until the reader's output shows this transmitted line. Pump(300) then lets the
            // form process what follows before the caller opens another page.
            Assert.True(FormHarness.Wait(() => reader.Output.Contains("TX 39 [3] FF FF 00")), reader.Output);
            FormHarness.Pump(300);
        }

        [Fact]
        public void Job36_StoredRecords_ReadAfterAnInventoryExportBothWaysAndClear()
        {
            string dir = TempDir();
            string xls = Path.Combine(dir, "records.xls"), txt = Path.Combine(dir, "records.txt");
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                InventoryOnce(h, reader);
                h.Open("Menu_DeviceBuffDataManage");
                h.Click("butGetDeviceRecords");
                // The reader's default tags give three stored records after one inventory.
                Assert.True(h.LogShows("Get Device Flash Record->Success,Data: 3 Pen"), h.Log);
                DataGridView grid = h.Get<DataGridView>("dataGridViewBuf");
                // each value under its header: EPC, PC, antenna, WG55
                Assert.Equal(new[] { "E2 00 00 00 11 11 22 22 33 33 44 44", "E2 00 00 00 55 55 66 66 77 77 88 88", "30 08 33 B2 DD D9 01 40 00 00 00 01" }, Column(grid, 1));
                // Column 2 is PC, column 5 antenna and column 7 WG55; every WG55 cell is five
                // digits, a colon, then five digits.
                Assert.All(Column(grid, 2), pc => Assert.Equal("30 00", pc));
                Assert.Equal(new[] { "1", "1", "2" }, Column(grid, 5));
                Assert.All(Column(grid, 7), w => Assert.Matches(@"^\d{5}:\d{5}$", w));

                FormHarness.FileDialog(xls, () => h.Click("butExportDeviceRecords"));
                string[] lines = File.ReadAllLines(xls);
                // Four lines: the grid's header row, then the three records. Field 1 of the header
                // must equal the EPC column's header text.
                Assert.Equal(4, lines.Length);
                Assert.Equal(grid.Columns[1].HeaderText, lines[0].Split('\t')[1]);
                Assert.Equal("E2 00 00 00 11 11 22 22 33 33 44 44", lines[1].Split('\t')[1]);
                FormHarness.FileDialog(txt, () => h.Click("butExportDeviceRecordsWG55"));
                // The WG55 export writes only the column 7 values, one per line, in grid order.
                Assert.Equal(Column(grid, 7), File.ReadAllLines(txt).ToList());

                // AnswerYes confirms the clear prompt, and the grid is emptied.
                FormHarness.AnswerYes(() => h.Click("butClearDeviceRecords"));
                Assert.Equal(0, grid.RowCount);
            }
        }

        [Fact]
        public void Job36_Mistake_ReadingBeforeAnyInventoryFindsNoRecords()
        {
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open("Menu_DeviceBuffDataManage");
                h.Click("butGetDeviceRecords");
                // With no inventory run yet, the reader holds no records, so the read reports
                // empty and the grid stays blank.
                Assert.True(h.LogShows("data is empty"), h.Log);
                Assert.Equal(0, h.Get<DataGridView>("dataGridViewBuf").RowCount);
            }
        }

        // ---- job 37: firmware upgrade --------------------------------------------------------

        [Fact]
        public void Job37_Firmware_ABinOfAFewBlocksReachesTheReaderWhole()
        {
            string bin = Path.Combine(TempDir(), "fw.bin");
            // 1300 bytes is two full 512-byte blocks plus 276. The i*7 byte pattern keeps the
            // content from being uniform.
            File.WriteAllBytes(bin, Enumerable.Range(0, 1300).Select(i => (byte)(i * 7)).ToArray());
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open("Menu_DeviceVerUpData");
                FormHarness.FileDialog(bin, () => h.Click("btOpenDeviceVerFile"));
                Assert.Equal(bin, h.Get<TextBox>("edtDeviceVerFilePath").Text);
                h.Click("btUpDeviceVerFile");
                // The upload finishes asynchronously, so the test waits for the success text in
                // the file log box rather than reading it straight away.
                Assert.True(FormHarness.Wait(() => h.Get<RichTextBox>("lrtxtLogFileStr").Text.Contains("File sent successfully!")), h.Get<RichTextBox>("lrtxtLogFileStr").Text);
                // The reader's summary line confirms that the bytes received equal the length
                // announced before the blocks.
                Assert.Contains("firmware: received 1300 of 1300 bytes announced -> OK", reader.Output);
            }
        }

        [Fact]
        public void Job37_Mistake_AFileThatIsNotThereIsRefusedAndNothingIsSent()
        {
            string missing = Path.Combine(TempDir(), "nofw.bin");
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open("Menu_DeviceVerUpData");
                string said = FormHarness.FileDialog(missing, () => h.Click("btOpenDeviceVerFile"));
                // For a path that does not exist, FileDialog returns the message shown, which
                // names the file.
                Assert.True(said != null && said.Contains("nofw.bin"), said);
                // The path box stays empty.
                Assert.Equal("", h.Get<TextBox>("edtDeviceVerFilePath").Text);
                // upgrading with no file chosen says why
                Assert.NotNull(FormHarness.MessageBoxText(() => h.Click("btUpDeviceVerFile")));
                // No F4 command reached the reader at all.
                Assert.Empty(Received(reader, 0xF4));
            }
        }

        // ---- job 38: traffic log -------------------------------------------------------------

        [Fact]
        public void Job38_TrafficLog_ShownSavedRawFrameWithBccNxpFrameAndClear()
        {
            // The form writes the traffic log to Log\yyyy-MM-dd.txt under the current directory,
            // one file per day.
            string file = Path.Combine(Directory.GetCurrentDirectory(), "Log", DateTime.Today.ToString("yyyy-MM-dd") + ".txt");
            // Today's file may already hold text from earlier runs, so only what is appended after
            // this offset is checked.
            long before = File.Exists(file) ? new FileInfo(file).Length : 0;
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Get<CheckBox>("ckDisplayLog").Checked = true;
                // Ticking the display box must put the traffic page among the main tabs.
                Assert.Contains(h.Get<TabPage>("PagTranDataLog"), h.Get<TabControl>("tabCtrMain").TabPages.Cast<TabPage>());
                h.Get<CheckBox>("chkSaveLog").Checked = true;
                RichTextBox traffic = h.Get<RichTextBox>("lrtxtDataTran");

                h.Get<TextBox>("htxtSendData").Text = "1B 04 00 FF 02 00 41 42";     // set ID name "AB"
                h.Click("btnGetBcc");
                // The computed check value appears with a leading space, and send appends it to
                // the frame.
                Assert.Equal(" 03", h.Get<TextBox>("htxtCheckData").Text);
                h.Click("btnSendData");
                // The reply appears with an "Rx:" prefix, and the sent frame with "Tx:" including
                // its check byte.
                Assert.True(FormHarness.Wait(() => traffic.Text.Contains("Rx:1B 04 00 FF 01 00 00 00")), traffic.Text);
                Assert.Contains("Tx:1B 04 00 FF 02 00 41 42 03", traffic.Text);

                h.Get<TextBox>("hSendData").Text = "AA 0A 0B 0C";
                h.Click("bGetBcc");
                Assert.Equal(" 0D", h.Get<TextBox>("hCheckData").Text);
                h.Click("bSendData");
                // The NXP frame goes out with its check byte and then BB appended after it.
                Assert.True(FormHarness.Wait(() => traffic.Text.Contains("Tx:AA 0A 0B 0C 0D BB")), traffic.Text);

                string saved;
                // FileShare.ReadWrite lets this read open the file while the form may still have
                // it open for writing.
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // Skips the part that was there before the test.
                    fs.Position = before;
                    saved = new StreamReader(fs).ReadToEnd();
                }
                Assert.Contains("Tx:1B 04 00 FF 02 00 41 42 03", saved);
                Assert.Contains("Rx:1B 04 00 FF 01 00 00 00", saved);
                Assert.Contains("Tx:AA 0A 0B 0C 0D BB", saved);

                h.Click("btnClearData");
                // Clear empties both the traffic view and the send box.
                Assert.Equal("", traffic.Text);
                Assert.Equal("", h.Get<TextBox>("htxtSendData").Text);
            }
        }

        [Fact]
        public void Job38_Mistake_SendWithAnEmptyFrameBoxSendsNothing()
        {
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Get<CheckBox>("ckDisplayLog").Checked = true;
                // With an empty frame box, send writes no Tx line, and the check step leaves the
                // check box empty.
                h.Click("btnSendData");
                h.Click("btnGetBcc");
                FormHarness.Pump(300);
                Assert.DoesNotContain("Tx:", h.Get<RichTextBox>("lrtxtDataTran").Text);
                Assert.Equal("", h.Get<TextBox>("htxtCheckData").Text);
            }
        }

        // ---- job 39: Modbus test -------------------------------------------------------------

        [Fact]
        public void Job39_Modbus_ReadAfterWriteReturnsTheValueWrittenTagWriteAutoPollAndCrc()
        {
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open("Menu_ModBusRtuTcpTest");
                RichTextBox log = h.Get<RichTextBox>("ModbusLrtxtLog");
                Func<string, bool> shows = re => FormHarness.Wait(() => Regex.IsMatch(log.Text, re));

                h.Get<NumericUpDown>("nuMwAddr").Value = 40010;
                h.Get<NumericUpDown>("nuMwData").Value = 0xBEEF;
                h.Click("butSetModbusData");
                // Register 40010 maps to protocol address 40010 - 40001 = 9, hence 00 09 in the
                // echoed write-single reply (function 06, device 01).
                Assert.True(shows(@"Rx:.*01 06 00 09 BE EF"), log.Text);
                h.Get<NumericUpDown>("nuMRAddr").Value = 40010;
                h.Click("butGetModbusData");
                // The read reply (function 03) carries a byte count of 02, then the value just
                // written.
                Assert.True(shows(@"Rx:.*01 03 02 BE EF"), log.Text);

                h.Get<ComboBox>("cbWMultiRegTagBank").SelectedIndex = 3;
                h.Get<NumericUpDown>("nuWMultiRegRegAddr").Value = 40020;
                h.Get<TextBox>("htbWMultiRegTagHexData").Text = "11 22 33 44";
                h.Click("butWMultiRegTagData");
                // Register 40020 maps to address 0x13 (19), written with function 10 over 4
                // registers.
                Assert.True(shows(@"Rx:.*01 10 00 13 00 04"), log.Text);   // 2 header registers and 2 of data
                h.Get<NumericUpDown>("nuMRAddr").Value = 40022;
                h.Get<NumericUpDown>("nuMRConut").Value = 2;
                h.Click("butGetModbusData");
                // The tag data follows the 2 header registers, so it starts at 40022. Reading 2
                // registers returns 4 bytes.
                Assert.True(shows(@"Rx:.*01 03 04 11 22 33 44"), log.Text);

                h.Get<NumericUpDown>("nuTimerValue").Value = 100;
                // Counts the 4-byte read replies already in the log, so only replies from polling
                // count toward the next two.
                int reads = Regex.Matches(log.Text, "Rx:.*01 03 04").Count;
                h.Get<CheckBox>("ckbModbusAutoGetData").Checked = true;
                bool polled = FormHarness.Wait(() => Regex.Matches(log.Text, "Rx:.*01 03 04").Count >= reads + 2);
                // Polling is switched off before the assert, so it stops even when the assert
                // fails.
                h.Get<CheckBox>("ckbModbusAutoGetData").Checked = false;
                Assert.True(polled, log.Text);

                h.Get<NumericUpDown>("nuMDeviceAddr").Value = 0x11;            // the Modbus spec's example 11 03 00 6B 00 03
                // 40001 + 0x6B gives protocol address 0x6B.
                h.Get<NumericUpDown>("nuMRAddr").Value = 40001 + 0x6B;
                h.Get<NumericUpDown>("nuMRConut").Value = 3;
                h.Click("butGetCRC16");
                // The log shows the CRC16 of the request built from the address, start and count
                // fields.
                Assert.Contains("CRC16: 7687", log.Text);
            }
        }

        [Fact]
        public void Job39_Mistake_TagWriteWithNoDataSaysInvalidInput()
        {
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open("Menu_ModBusRtuTcpTest");
                h.Get<ComboBox>("cbWMultiRegTagBank").SelectedIndex = 3;
                h.Get<TextBox>("htbWMultiRegTagHexData").Text = "";
                // With no hex data, the tag write is refused with this message.
                Assert.Equal("Invalid input characters", FormHarness.MessageBoxText(() => h.Click("butWMultiRegTagData")));
                FormHarness.Pump(200);
                // After 200 ms of pumping, the reader has printed no "Modbus TCP" line.
                Assert.DoesNotContain("Modbus TCP", reader.Output);
            }
        }

        // ---- job 40: LED subtitle and voice dialog -------------------------------------------

        /// <summary>Presses button1, and once the F_SubtitleTest dialog is up runs act on it.</summary>
        static void InSubtitleDialog(FormHarness h, Action<Form> act)
        {
            bool ran = false;
            // This is a WinForms Timer, whose Tick runs on the UI thread. It keeps ticking while
            // the dialog's own message loop runs inside the click.
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += (s, e) =>
                {
                    Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x is F_SubtitleTest);
                    // Waits, every 50 ms, until the dialog exists and is visible.
                    if (f == null || !f.Visible) return;
                    // Stopping first makes act run only once.
                    timer.Stop();
                    // BeginInvoke queues act on the dialog, so it runs after the current tick
                    // returns.
                    f.BeginInvoke(new Action(() => { ran = true; act(f); }));
                };
                timer.Start();
                h.Open("Menu_DeviceGpioTest");
                h.Click("button1");
            }
            // ran is read after the click returns, so act must have run while the dialog was open.
            // Disposing the timer at the end of the using stops it even if the dialog never
            // appeared.
            Assert.True(ran, "the subtitle dialog did not open");
        }

        static void Press(Form f, string button)
        {
            ((Button)FormHarness.Field(f, button)).PerformClick();
        }

        [Fact]
        public void Job40_LedDialog_RowTextVoiceAndVolumeReachTheReader()
        {
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                InSubtitleDialog(h, f =>
                {
                    ((TextBox)FormHarness.Field(f, "FSubtitle_txRow01Text")).Text = "ROW ONE 1";
                    Press(f, "FSubtitle_butRow01Up");
                    ((TextBox)FormHarness.Field(f, "FSubtitle_txRow02Text")).Text = "ROW TWO 22";
                    Press(f, "FSubtitle_butRow02Up");
                    ((ComboBox)FormHarness.Field(f, "cbTxetTestVoice1")).SelectedIndex = 4;
                    Press(f, "butPlayVoice");
                    ((ComboBox)FormHarness.Field(f, "cbVol")).SelectedIndex = 4;
                    Press(f, "butNo");
                });
                // Waits for the final close frame. The checks below then assume every earlier
                // frame has already been printed.
                Assert.True(FormHarness.Wait(() => reader.Output.Contains("LED frame accepted: 05 01 00")), reader.Output);
                string o = reader.Output;
                // 01 show text: row, mode, speed 1, delay 3, colour (4), times 0, length, text
                Assert.Contains("LED frame accepted: 01 00 01 01 03 00 FF 00 00 00 09 " + Hex("ROW ONE 1"), o);
                Assert.Contains("LED frame accepted: 01 01 03 01 03 FF 00 00 00 00 0A " + Hex("ROW TWO 22"), o);
                // The voice text is sent in Encoding.Default bytes, after 03 01 and a one-byte
                // length in hex.
                byte[] voice = Encoding.Default.GetBytes("注意安全");
                Assert.Contains("LED frame accepted: 03 01 " + voice.Length.ToString("X2") + " " + BitConverter.ToString(voice).Replace("-", " "), o);
                // 0x32 is 50.
                Assert.Contains("LED frame accepted: 04 32", o);                 // 50 %
                Assert.Contains("LED frame accepted: 05 00 00", o);              // close: both rows back to their stored text
                // butNo closed the dialog.
                Assert.False(Application.OpenForms.Cast<Form>().Any(x => x is F_SubtitleTest));
            }
        }

        [Fact]
        public void Job40_Mistake_AnEmptyMiddleVoiceBoxIsSkipped()
        {
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                InSubtitleDialog(h, f =>
                {
                    ((ComboBox)FormHarness.Field(f, "cbTxetTestVoice1")).SelectedIndex = 1;
                    ((ComboBox)FormHarness.Field(f, "cbTxetTestVoice3")).SelectedIndex = 4;
                    Press(f, "butPlayVoice");
                    Press(f, "butNo");
                });
                // The expected text is the two chosen phrases joined by a single comma, with no
                // empty piece between them.
                byte[] voice = Encoding.Default.GetBytes("祝你早日康复,注意安全");
                Assert.True(FormHarness.Wait(() => reader.Output.Contains("LED frame accepted: 05 01 00")), reader.Output);
                // The voice frame carries exactly those bytes, after 03 01 and their length.
                Assert.Contains("LED frame accepted: 03 01 " + voice.Length.ToString("X2") + " " + BitConverter.ToString(voice).Replace("-", " "), reader.Output);
            }
        }

        // ---- rules the jobs rest on ----------------------------------------------------------

        /// <summary>
        /// Writes a list of n cards of the kind ("12" or "4"), loads it, downloads it and reads it back.
        /// Returns what the stand-in received: the write blocks and the read requests.
        /// </summary>
        static Tuple<List<Tuple<int, int, string>>, List<Tuple<int, int, string>>> RoundTrip(string kind, string[] lines, int expectOnReader, int expectBack)
        {
            string file = Path.Combine(TempDir(), "list.txt");
            File.WriteAllLines(file, lines);
            // kind picks the page, the loader, the send and read buttons, the result grid, and the
            // command codes that Received looks for.
            bool twelve = kind == "12";
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open(twelve ? "Menu_DeviceVipTagManage" : "Menu_DeviceVipTagManage4Byte");
                if (twelve) Load12(h, file); else Load4(h, file, "btOpenWg55VipListFile");
                h.Click(twelve ? "btSendVipListToDevice" : "btSend4ByteVipListToDevice");
                // expectOnReader is the count of cards the reader keeps after the download;
                // expectBack is the number read back.
                Assert.True(h.LogShows("Current device VIP card number " + expectOnReader + " Pcs"), h.Log);
                h.Click(twelve ? "butGetDeviceVipList" : "btGetDeviceWG55VipList");
                // The pattern accepts "Found" or "found", with or without a space before VIP, so
                // one wait covers both pages' messages.
                Assert.True(FormHarness.Wait(() => Regex.IsMatch(h.Log, "[Ff]ound: " + expectBack + " ?VIP")), h.Log);
                Assert.Equal(expectBack, h.Get<DataGridView>(twelve ? "dgvDeviceVipList" : "dgvDeviceWG55VipList").RowCount);
                // The tuple is built before the reader is disposed: F6 or FA lines are write
                // blocks, and F5 or F9 lines are read requests.
                return Tuple.Create(Received(reader, twelve ? (byte)0xF6 : (byte)0xFA), Received(reader, twelve ? (byte)0xF5 : (byte)0xF9));
            }
        }

        [Theory]
        [InlineData("12", 65, "1:512,2:512,3:16", "0:02,1:08,2:08,3:09")]        // over 512 bytes: seq 1, 2, ...; the last is the remainder
        [InlineData("4", 300, "1:512,2:512,3:176", "0:02,1:08,2:08,3:09")]       // read back in packets of up to 1024 bytes
        public void Rule_ListTransfers_BlocksAreNumberedTheLastIsTheRemainderReadsAckEachPacketAndFinTheLast(string kind, int cards, string blocks, string reads)
        {
            // 65 cards of 12 bytes travel as 16-byte slots: 1040 bytes = 512 + 512 + 16. 300 cards
            // of 4 bytes = 1200 = 512 + 512 + 176. WG55 lines are numbered i and 1000 + i, five
            // digits each.
            string[] lines = Enumerable.Range(1, cards).Select(i => kind == "12" ? Card12(i) : string.Format("{0:D5}:{1:D5}", i, 1000 + i)).ToArray();
            var seen = RoundTrip(kind, lines, cards, cards);
            // Each block is written as "seq:length", and each read request as "seq:payload".
            Assert.Equal(blocks, string.Join(",", seen.Item1.Select(r => r.Item1 + ":" + r.Item2)));
            Assert.Equal(reads, string.Join(",", seen.Item2.Select(r => r.Item1 + ":" + r.Item3)));
        }

        [Theory]
        [InlineData(100, "1:09:100")]
        [InlineData(1300, "1:08:512,2:08:512,3:09:276")]
        public void Rule_FirmwareTransfer_AnnouncesTheLengthThenBlocksOf512TheLastFlagged09(int size, string blocks)
        {
            string bin = Path.Combine(TempDir(), "fw.bin");
            // The i*13 byte pattern keeps blocks from being identical.
            File.WriteAllBytes(bin, Enumerable.Range(0, size).Select(i => (byte)(i * 13)).ToArray());
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                h.Open("Menu_DeviceVerUpData");
                FormHarness.FileDialog(bin, () => h.Click("btOpenDeviceVerFile"));
                h.Click("btUpDeviceVerFile");
                Assert.True(FormHarness.Wait(() => reader.Output.Contains("firmware: received " + size + " of " + size + " bytes announced -> OK")), reader.Output);
                List<Tuple<int, int, string>> rx = Received(reader, 0xF4);
                // The first F4 frame has seq 0 and a 5-byte payload: 02, then the size as
                // BitConverter.GetBytes orders it. On a little-endian machine 100 gives 64 00 00
                // 00.
                Assert.Equal("0:5:02 " + BitConverter.ToString(BitConverter.GetBytes(size)).Replace("-", " "), rx[0].Item1 + ":" + rx[0].Item2 + ":" + rx[0].Item3);
                // For each later block, the first payload byte is its flag and the length minus
                // one is its data size. 1300 = 512 + 512 + 276, and 100 fits in a single flagged
                // block.
                Assert.Equal(blocks, string.Join(",", rx.Skip(1).Select(r => r.Item1 + ":" + r.Item3.Substring(0, 2) + ":" + (r.Item2 - 1))));
            }
        }

        [Fact]
        public void Rule_VipRecordLayouts_CardsTravelAs16ByteSlotsOr4Bytes_EmptyAndErasedSlotsAreNotListed()
        {
            // 24 zeros and 24 F's are the empty and erased 12-byte cards.
            string zero = new string('0', 24), ff = new string('F', 24);
            // a 12-byte card goes as a 16-byte slot: the 12 card bytes, then 4 zero bytes
            var twelve = RoundTrip("12", new[] { Card12(1), zero, ff, Card12(2) }, 4, 2);
            // Four 16-byte slots make 64 bytes, which fit in one block sent as seq 0, unlike the
            // numbered blocks of a longer list.
            Assert.Equal("0:64", twelve.Item1[0].Item1 + ":" + twelve.Item1[0].Item2);
            // The reader prints the first three slots and then " ...", so only those are compared.
            // Of the four slots sent, two are read back.
            Assert.Equal(Hex2(Card12(1) + "00000000" + zero + "00000000" + ff + "00000000") + " ...", twelve.Item1[0].Item3);
            // a WG55 card aaaaa:bbbbb goes as the 4 bytes aa aa bb bb; FFFFFFFF is an erased slot
            var four = RoundTrip("4", new[] { "00001:00002", "65535:65535", "04660:22136" }, 3, 2);
            // Three cards are sent in 12 bytes, but only two are listed on read-back.
            Assert.Equal("00 01 00 02 FF FF FF FF 12 34 56 78", four.Item1[0].Item3);
        }

        static string Hex2(string hex)
        {
            // Inserts a space after every pair except the last; the (?!$) lookahead stops a
            // trailing space, so "E200" becomes "E2 00".
            return Regex.Replace(hex, "(..)(?!$)", "$1 ");
        }

        [Fact]                                                                   // a 16-byte EPC moves the year to record byte 30
        public void Rule_StoredRecordLayout_A16ByteEpcRecordKeepsItsEpcAntennaAndTime()
        {
            string epc = "E2000000111122223333444455556666", pc = "4000";
            string tags = epc + " " + pc + " 60 2 0000000000000000 E2801160200012345678AAAA -\n";
            // The reader starts with this single tag line instead of its default tags.
            using (StandInReader reader = new StandInReader(tags))
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                InventoryOnce(h, reader);
                h.Open("Menu_DeviceBuffDataManage");
                h.Click("butGetDeviceRecords");
                // One tag gives one stored record.
                Assert.True(h.LogShows("Success,Data: 1 Pen"), h.Log);
                DataGridViewRow row = h.Get<DataGridView>("dataGridViewBuf").Rows[0];
                Assert.Equal(Hex2(epc), row.Cells[1].Value);
                // PC "4000" is shown as "40 00".
                Assert.Equal(pc.Substring(0, 2) + " " + pc.Substring(2), row.Cells[2].Value);
                Assert.Equal("2", row.Cells[5].Value);
                // The record's time cell begins with today's date in yyyy-MM-dd form.
                Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd "), (string)row.Cells[6].Value);
            }
        }

        [Theory]
        [InlineData("01 03 00 00 00 01", 0x0A84)]
        [InlineData("31 32 33 34 35 36 37 38 39", 0x4B37)]                      // CRC-16/MODBUS check value of "123456789"
        [InlineData("", 0xFFFF)]                                                 // nothing: the initial value
        public void Rule_ModbusCrc16_IsTheReflectedA001PolynomialFromFFFF(string hex, int crc)
        {
            // Splitting "" would give one empty piece that fails to parse as a byte, so empty
            // input becomes an empty array.
            byte[] data = hex.Length == 0 ? new byte[0] : hex.Split(' ').Select(x => Convert.ToByte(x, 16)).ToArray();
            using (FormHarness h = new FormHarness())
            {
                // The private instance method takes the bytes and their count as a ushort.
                object r = typeof(HRUHFDemo).GetMethod("MODBUS_CRC16_Check", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(h.Form, new object[] { data, (ushort)data.Length });
                // The boxed result must be unboxed as ushort before widening to int to match the
                // int case data.
                Assert.Equal(crc, (int)(ushort)r);
            }
        }
    }
}
