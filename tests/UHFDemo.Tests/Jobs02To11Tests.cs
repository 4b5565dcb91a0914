/*
 * Drives the HRUHFDemo form through a FormHarness against a StandInReader. Each test sets controls
 * by name, clicks buttons, and then waits for a log line, a control's value or a line in the
 * reader's Output such as "RX 01 ReleaseControl". Readers are created before the harness in each
 * using block, so the harness is disposed before its reader. The "Form" collection stops xUnit
 * from running these tests at the same time as the other form tests, because they share one UI and
 * its reader processes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace UHFDemo.Tests
{
    /// <summary>
    /// Jobs 2 to 11 of JOBS.md: language, the three ways to connect, the LAN search tool and the
    /// device page (version, restart, ID name, clock, GPIO), each against the stand-in reader.
    /// </summary>
    [Collection("Form")]
    public class Jobs02To11Tests
    {
        /// <summary>
        /// True when any character lies in the CJK Unified Ideographs block, U+4E00 to U+9FFF; a
        /// null string gives false. For example "啟動TCP服務器" is true and "StartTCPServer" is false.
        /// Full-width punctuation outside the block does not count.
        /// </summary>
        static bool HasCjk(string s)
        {
            return s != null && s.Any(ch => ch >= 0x4E00 && ch <= 0x9FFF);
        }

        /// <summary>
        /// Calls a protected Control method such as OnMouseDoubleClick through reflection, with a
        /// single-click MouseEventArgs at the given point, so the control's mouse handlers run
        /// without real input. A misspelt method name makes GetMethod return null, and the Invoke
        /// then throws.
        /// </summary>
        static void Mouse(Control c, string what, MouseButtons button, Point at)
        {
            typeof(Control).GetMethod(what, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(c, new object[] { new MouseEventArgs(button, 1, at.X, at.Y, 0) });
        }

        [Fact]
        public void Job02_LanguageRelabelsEveryControl()
        {
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                // Index 1 of cbbLangSwitch is Traditional Chinese and index 2 is English; the form
                // starts in Simplified Chinese, whose server caption ends with a space.
                ComboBox lang = h.Get<ComboBox>("cbbLangSwitch");
                Button server = h.Get<Button>("butStartServer");
                Assert.Equal("启动TCP服务器 ", server.Text);
                lang.SelectedIndex = 1;
                Assert.Equal("啟動TCP服務器", server.Text);
                Assert.Equal("有源RFID設備", h.Get<ComboBox>("cbDeviceType").Items[1]);

                // From Chinese to English, no caption of any control of the form keeps Chinese text,
                // but for the check boxes GetFormFont never sets: they keep the designer's caption.
                string[] designerOnly = { "ckAnt", "cbAscii", "cbWg55", "chkSaveLog", "cbWMultiRegASCIICheck", "cbRefreshTime",
                    "ckBorcodeTx", "ckHead01", "ckHead02", "ckEnd01", "ckEnd02" };
                // Selecting index 0 first makes the switch to English start from the Simplified
                // Chinese captions.
                lang.SelectedIndex = 0;
                lang.SelectedIndex = 2;
                Assert.Equal("StartTCPServer", server.Text);
                // Reads every private instance field of the form whose type is a ButtonBase
                // (buttons, check boxes, radio buttons), a Label, a GroupBox or a TabPage. It
                // keeps those whose caption still holds CJK characters and are not listed in
                // designerOnly, and formats them as name=text so a failure names each offender.
                string[] left = typeof(HRUHFDemo).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(f => typeof(ButtonBase).IsAssignableFrom(f.FieldType) || typeof(Label).IsAssignableFrom(f.FieldType)
                        || typeof(GroupBox).IsAssignableFrom(f.FieldType) || typeof(TabPage).IsAssignableFrom(f.FieldType))
                    .Select(f => (Control)f.GetValue(h.Form))
                    .Where(c => c != null && HasCjk(c.Text) && !designerOnly.Contains(c.Name)).Select(c => c.Name + "=" + c.Text).ToArray();
                Assert.True(left.Length == 0, string.Join("; ", left));

                // Mistake: connecting in Traditional Chinese to a port where no reader listens
                // gives the failure in that language.
                lang.SelectedIndex = 1;
                h.Get<RadioButton>("rdbTcpIp").Checked = true;
                h.Get<HControl.IpAddressControl>("ipIpServer").IpAddressStr = "127.0.0.1";
                // FreePort supplies a port with no reader behind it, so the connect fails and logs
                // its reason in the selected language.
                h.Get<TextBox>("txtClientPort").Text = FormHarness.FreePort().ToString();
                h.Click("btnConnectTcp");
                Assert.True(h.LogShows("連接設備失敗,失敗原因"), h.Log);

                // Once connected, the language can no longer be changed.
                h.Connect(reader);
                // Connecting disables the language box.
                Assert.False(lang.Enabled);
            }
        }

        [Fact]
        public void Job03_TcpClientConnectsAsksTheVersionAndDisconnects()
        {
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                // Mistake: a port that is no number.
                h.Get<ComboBox>("cbbLangSwitch").SelectedIndex = 2;
                h.Get<RadioButton>("rdbTcpIp").Checked = true;
                h.Get<HControl.IpAddressControl>("ipIpServer").IpAddressStr = "127.0.0.1";
                // "40o1" contains a letter o, so parsing the port throws; the message box shows
                // the exception's text, and the connect button stays enabled for another try.
                h.Get<TextBox>("txtClientPort").Text = "40o1";
                Assert.Equal("Input string was not in a correct format.", FormHarness.MessageBoxText(() => h.Click("btnConnectTcp")));
                Assert.True(h.Get<Button>("btnConnectTcp").Enabled);

                h.Connect(reader);
                Assert.Contains("连接设备 127.0.0.1@" + reader.Port, h.Log);
                // The version reply arrives after the connect, so the test polls until the label
                // shows what the reader reports.
                Assert.True(FormHarness.Wait(() => h.Get<Label>("labDeviceVersion").Text == "HRU16-R5 V1.0"));
                // Connecting also sends command 01 to the reader.
                Assert.Contains("RX 01 ReleaseControl", reader.Output);
                Assert.False(h.Get<Button>("btnConnectTcp").Enabled);

                h.Click("btnDisconnectTcp");
                // The reader logs "link closed" once the form drops the socket; after that,
                // connect is enabled again and the device buttons are disabled.
                Assert.True(FormHarness.Wait(() => reader.Output.Contains("link closed")), reader.Output);
                Assert.True(h.Get<Button>("btnConnectTcp").Enabled);
                Assert.False(h.Get<Button>("btnGetDeviceVersion").Enabled);
            }
        }

        /// <summary>
        /// Mono 6.8's SerialPort.Open fails on a pty (see README): the refresh lists the socat
        /// link, and opening it shows the failure and leaves the form disconnected.
        /// </summary>
        [Fact]
        public void Job04_SerialListsThePortAndShowsTheOpenFailure()
        {
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                // Adding the process id to the link name keeps concurrent runs of the suite from
                // sharing a link path.
                string link = "/dev/ttyUSBuhf" + Process.GetCurrentProcess().Id;
                // socat makes a pseudo-terminal at the link path and relays it to the reader's TCP
                // port, so the form sees a serial device in its port list.
                ProcessStartInfo psi = new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + link + " tcp:127.0.0.1:" + reader.Port);
                psi.UseShellExecute = false;
                Process socat = Process.Start(psi);
                try
                {
                    // socat creates the link asynchronously, so the test waits for the path to
                    // appear before refreshing the port list.
                    Assert.True(FormHarness.Wait(() => File.Exists(link)), "socat made no " + link);
                    h.Get<ComboBox>("cbbLangSwitch").SelectedIndex = 2;
                    h.Get<RadioButton>("rdbRS232").Checked = true;
                    h.Click("btnRefreshComPort");
                    ComboBox ports = h.Get<ComboBox>("cmbComPort");
                    Assert.Contains(link, ports.Items.Cast<string>());
                    ports.SelectedItem = link;
                    // Picking a port leaves the baud rate at its default of 115200.
                    Assert.Equal("115200", h.Get<ComboBox>("cmbBaudrate").Text);

                    h.Click("btnConnectRs232");
                    Assert.True(h.LogShows("Failed to open the serial port, failure reason:Inappropriate ioctl for device"), h.Log);
                    Assert.True(h.Get<Button>("btnConnectRs232").Enabled);
                    Assert.False(h.Get<Button>("btnDisconnectRs232").Enabled);
                }
                finally
                {
                    // kill sends socat its default termination signal; the test waits up to 2 s
                    // for it to exit and deletes any link that is still there.
                    Process.Start("kill", socat.Id.ToString()).WaitForExit();
                    socat.WaitForExit(2000);
                    if (File.Exists(link) || Directory.Exists(link)) File.Delete(link);
                }
            }
        }

        [Fact]
        public void Job05_ServerModeListsDialingReadersAndDropsSilentOnes()
        {
            using (FormHarness h = new FormHarness())
            {
                h.Get<ComboBox>("cbbLangSwitch").SelectedIndex = 2;
                h.Get<RadioButton>("rdbTcpIp").Checked = true;
                // Index 1 of cbNetXyType puts the form in server mode, where readers dial in.
                h.Get<ComboBox>("cbNetXyType").SelectedIndex = 1;
                TextBox portBox = h.Get<TextBox>("txtServerPort");
                Button start = h.Get<Button>("butStartServer");

                // Mistake: a port already taken; the button stays a start button.
                TcpListener taken = new TcpListener(IPAddress.Any, 0);
                taken.Start();
                portBox.Text = ((IPEndPoint)taken.LocalEndpoint).Port.ToString();
                h.Click("butStartServer");
                Assert.True(h.LogShows("Failed to start the server, failure reason: "), h.Log);
                taken.Stop();
                // A failed start leaves the caption unchanged.
                Assert.Equal("StartTCPServer", start.Text);

                int port = FormHarness.FreePort();
                portBox.Text = port.ToString();
                h.Click("butStartServer");
                Assert.True(h.LogShows("Start the server successfully"), h.Log);
                // After a successful start the caption changes; after the stop at the end of the
                // test it reads "<Start Server>", not the "StartTCPServer" it began with.
                Assert.Equal("<Stop Server>", start.Text);
                ListView list = h.Get<ListView>("listView_DeviceInfo");
                // "--dial" makes the reader connect to the form's server as a client instead of
                // listening.
                using (StandInReader reader = new StandInReader(null, "--dial", "127.0.0.1:" + port))
                {
                    Assert.True(FormHarness.Wait(() => list.Items.Count == 1, 10000), reader.Output);
                    ListViewItem row = list.Items[0];
                    // SubItems[1] holds the ip:port key under which the form knows this reader.
                    string ipPort = row.SubItems[1].Text;
                    Assert.StartsWith("127.0.0.1:", ipPort);
                    Assert.True(h.LogShows(ipPort + " log in"));

                    // Checking the row selects it as the active reader; the version lands in it.
                    row.Checked = true;
                    FormHarness.Pump(100);
                    Assert.Equal(ipPort, h.Get<ToolStripStatusLabel>("toolStripStatusLabel2").Text);
                    h.Click("btnGetDeviceVersion");
                    Assert.True(FormHarness.Wait(() => row.SubItems[2].Text == "HRU16-R5 V1.0"), h.Log);

                    // The heartbeat marks the row with the reader's MAC.
                    Assert.True(FormHarness.Wait(() => row.SubItems[5].Text == "00 11 22 33 44 55", 7000), h.Log);

                    // Double-click selects and asks the version; a right-click opens the menu.
                    row.Selected = true;
                    row.Focused = true;
                    Mouse(list, "OnMouseDoubleClick", MouseButtons.Left, row.Bounds.Location);
                    // Two GetVersion lines are expected: one from the button click above and one
                    // from this double-click.
                    Assert.True(FormHarness.Wait(() => reader.Output.Split('\n').Count(l => l.Contains("RX 02 GetVersion")) == 2), reader.Output);
                    // The right-click lands a few pixels inside the row so that it hits the item
                    // and opens Mystrip.
                    Mouse(list, "OnMouseClick", MouseButtons.Right, new Point(row.Bounds.X + 5, row.Bounds.Y + 3));
                    ContextMenuStrip menu = h.Get<ContextMenuStrip>("Mystrip");
                    Assert.True(menu.Visible);
                    menu.Close();
                    // Release info, version, inventory, stop, reset all, stop all.
                    string[] sent = { "RX 01 ReleaseControl", "RX 02 GetVersion", "RX 39 Inventory", "RX 3B StopInventory", "RX 0D Reset", "RX 3B StopInventory" };
                    for (int i = 1; i <= 6; i++)
                    {
                        // The test counts matching lines before each click because StopInventory
                        // appears twice and 01 and 02 were already sent, so only a new line proves
                        // that this click sent the command.
                        int before = reader.Output.Split('\n').Count(l => l.Contains(sent[i - 1]));
                        menu.Items[i].PerformClick();
                        // Wait runs before the loop moves on, so the lambda still sees the current
                        // i.
                        Assert.True(FormHarness.Wait(() => reader.Output.Split('\n').Count(l => l.Contains(sent[i - 1])) > before), sent[i - 1] + "\n" + reader.Output);
                    }

                    // A dialled-in reader that stays silent turns red and is dropped; the stand-in,
                    // sending its heartbeat every 5 s, stays.
                    h.Get<CheckBox>("ckDeviceOnlineCheck").Checked = true;
                    h.Get<NumericUpDown>("nuCheckDeviceOnlineTimeout").Value = 14;
                    // A bare TcpClient dials in and never sends a byte, so it acts as a silent
                    // reader.
                    using (TcpClient silent = new TcpClient("127.0.0.1", port))
                    {
                        // The server sees the client's local port as the remote port, so this is
                        // the key its row will show.
                        string silentKey = "127.0.0.1:" + ((IPEndPoint)silent.Client.LocalEndPoint).Port;
                        Assert.True(FormHarness.Wait(() => list.Items.Count == 2));
                        ListViewItem quiet = list.Items[1];
                        Assert.Equal(silentKey, quiet.SubItems[1].Text);
                        Assert.True(FormHarness.Wait(() => quiet.BackColor == Color.Red, 10000));
                        Assert.True(FormHarness.Wait(() => list.Items.Count == 1, 10000), h.Log);
                        Assert.True(h.LogShows(silentKey + " Offline"));
                        FormHarness.Pump(500);
                        // Pumping for another 500 ms gives a second drop time to log; exactly one
                        // Offline line must appear for the silent key.
                        Assert.Single(Regex.Matches(h.Log, silentKey + " Offline").Cast<Match>());
                        // The reader's row is still the same object, now first in the list, and
                        // its heartbeat has kept it from turning red.
                        Assert.Same(row, list.Items[0]);
                        Assert.NotEqual(Color.Red, row.BackColor);
                    }

                    // Delete drops the selected reader once: its receive thread, woken by the
                    // close, must find no slot, or it drops it again and then ends the program on
                    // the slot just cleared. The program goes on: the stand-in dials in again on
                    // a new port, and that row can be selected.
                    menu.Items[0].PerformClick();
                    Assert.True(FormHarness.Wait(() => list.Items.Count == 0), h.Log);
                    Assert.True(h.LogShows(ipPort + " Offline"));
                    FormHarness.Pump(500);
                    Assert.Single(Regex.Matches(h.Log, ipPort + " Offline").Cast<Match>());
                    // The reader dials in again after the drop; the new connection uses a new
                    // local port, so its key differs from ipPort.
                    Assert.True(FormHarness.Wait(() => list.Items.Count == 1, 10000), reader.Output);
                    list.Items[0].Checked = true;
                    FormHarness.Pump(100);
                    Assert.NotEqual(ipPort, list.Items[0].SubItems[1].Text);
                    Assert.Equal(list.Items[0].SubItems[1].Text, h.Get<ToolStripStatusLabel>("toolStripStatusLabel2").Text);
                }
                // A second click on the server button stops the server.
                h.Click("butStartServer");
                Assert.Equal("<Start Server>", start.Text);
            }
        }

        /// <summary>
        /// The button starts SearchIP.exe from the program's own folder (Application.StartupPath).
        /// Under the test host that folder is the host's, which holds no SearchIP.exe, so here the
        /// click meets the mistake the code checks for; the start itself was tried with the
        /// program (README).
        /// </summary>
        [Fact]
        public void Job06_SearchButtonLooksForSearchIpBesideTheProgram()
        {
            using (FormHarness h = new FormHarness())
            {
                h.Get<ComboBox>("cbbLangSwitch").SelectedIndex = 2;
                // The search button stays disabled until TCP/IP is chosen.
                Assert.False(h.Get<Button>("butSearchIP").Enabled);
                h.Get<RadioButton>("rdbTcpIp").Checked = true;
                // The test relies on SearchIP.exe being absent from the test host's folder;
                // otherwise the click would start it instead of showing the message.
                Assert.False(File.Exists(Path.Combine(Application.StartupPath, "SearchIP.exe")));
                Assert.Equal("Failed to search online devices, please confirm whether there is SearchIP.exe in the program folder",
                    FormHarness.MessageBoxText(() => h.Click("butSearchIP")));
            }
        }

        [Fact]
        public void Job07_VersionPicksPassiveOrActiveLayoutAndAntennas()
        {
            using (FormHarness h = new FormHarness())
            {
                // Mistake: no reader connected, the button cannot be pressed.
                Assert.False(h.Get<Button>("btnGetDeviceVersion").Enabled);
                TabControl tabs = h.Get<TabControl>("tabCtrMain");
                // "--ants 64" makes the reader report an HRU64 version, so the form sets up 64
                // antennas.
                using (StandInReader reader = new StandInReader(null, "--ants", "64"))
                {
                    h.Connect(reader);
                    // Clearing the label makes the wait below see only the reply to this click,
                    // not the one that came with the connect.
                    h.Get<Label>("labDeviceVersion").Text = "";
                    h.Click("btnGetDeviceVersion");
                    Assert.True(FormHarness.Wait(() => h.Get<Label>("labDeviceVersion").Text == "HRU64-R5 V1.0"), h.Log);
                    // Index 0 of cbDeviceType is the passive device; the R5 version enables
                    // pl_B05_2, and the passive inventory page is shown.
                    Assert.Equal(0, h.Get<ComboBox>("cbDeviceType").SelectedIndex);
                    Assert.Equal((byte)64, h.Get<byte>("MyDeviceAntType"));
                    Assert.True(h.Get<Panel>("pl_B05_2").Enabled);
                    Assert.Contains(h.Get<TabPage>("PagInventoryTag"), tabs.TabPages.Cast<TabPage>());
                    h.Click("btnDisconnectTcp");
                }
                // The version "V2.0-A16" makes the form treat the reader as an active device: type
                // 1, the active inventory page replaces the passive one, and pl_B05_2 is disabled.
                using (StandInReader reader = new StandInReader(null, "--version", "V2.0-A16"))
                {
                    h.Connect(reader);
                    Assert.True(FormHarness.Wait(() => h.Get<ComboBox>("cbDeviceType").SelectedIndex == 1), h.Log);
                    Assert.Contains(h.Get<TabPage>("PagActiveDeviceInventoryTag"), tabs.TabPages.Cast<TabPage>());
                    Assert.DoesNotContain(h.Get<TabPage>("PagInventoryTag"), tabs.TabPages.Cast<TabPage>());
                    Assert.False(h.Get<Panel>("pl_B05_2").Enabled);
                }
            }
        }

        [Fact]
        public void Job08_RestartReader()
        {
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                Assert.False(h.Get<Button>("btnRestDevice").Enabled);
                h.Connect(reader);
                h.Click("btnRestDevice");
                // The reader logs the Reset it received and then its one-byte reply, with payload
                // 00.
                Assert.True(FormHarness.Wait(() => reader.Output.Contains("RX 0D Reset")), reader.Output);
                Assert.True(FormHarness.Wait(() => reader.Output.Contains("TX 0D [1] 00")), reader.Output);
            }
        }

        [Fact]
        public void Job09_DeviceIdNameGetAndSet()
        {
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                h.Connect(reader);
                TextBox name = h.Get<TextBox>("txtDeviceIDName");
                h.Click("btnGetReaderIDName");
                // "ReaderStub000001" is the name the reader holds before any set.
                Assert.True(FormHarness.Wait(() => name.Text == "ReaderStub000001"), h.Log);
                Assert.True(h.LogShows("Get device ID->success"));

                name.Text = "Gate-7";
                h.Click("btnSetReaderIDName");
                Assert.True(h.LogShows("Set device ID->success"), h.Log);
                name.Text = "";
                h.Click("btnGetReaderIDName");
                // The name read back may end in NUL padding, which the check trims off.
                Assert.True(FormHarness.Wait(() => name.Text.TrimEnd('\0') == "Gate-7"), h.Log);

                // Mistake: an empty name is not sent.
                name.Text = "";
                // The test counts the RX 04 lines before the click; pumping for 300 ms gives any
                // frame time to arrive, and an unchanged count shows the empty name was never
                // sent.
                int sets = reader.Output.Split('\n').Count(l => l.Contains("RX 04"));
                h.Click("btnSetReaderIDName");
                FormHarness.Pump(300);
                Assert.Equal(sets, reader.Output.Split('\n').Count(l => l.Contains("RX 04")));
            }
        }

        [Fact]
        public void Job10_DeviceClockGetAndSet()
        {
            using (StandInReader reader = new StandInReader())
            using (FormHarness h = new FormHarness())
            {
                // Mistake: no reader connected, the clock buttons cannot be pressed.
                Assert.False(h.Get<Button>("btnGetReaderTime").Enabled);
                h.Connect(reader);
                TextBox clock = h.Get<TextBox>("txtReaderTime");
                // Setting sends the PC clock; the get then shows a time within 5 s of now.
                h.Click("btnSetReaderTime");
                Assert.True(h.LogShows("Set Device Time->success"), h.Log);
                h.Click("btnGetReaderTime");
                Assert.True(h.LogShows("Get Device Time->success"), h.Log);
                // The first 19 characters hold the date and time; after them the text ends with a
                // space and the weekday number, where Sunday is 0.
                DateTime shown = DateTime.ParseExact(clock.Text.Substring(0, 19), "yyyy-MM-dd HH:mm:ss", null);
                Assert.True(Math.Abs((shown - DateTime.Now).TotalSeconds) < 5, clock.Text);
                Assert.EndsWith(" " + (int)DateTime.Now.DayOfWeek, clock.Text);
            }
        }

        [Fact]
        public void Job11_GpioReadInputsAndSetOutputs()
        {
            // The reader's script holds one tag line and a "GPI 1 0" line that sets GPI1 high and
            // GPI2 low.
            using (StandInReader reader = new StandInReader("E20000001111222233334444 3000 60 1 0000000000000000 E280 -\nGPI 1 0\n"))
            using (FormHarness h = new FormHarness())
            {
                // The GPIO page stays disabled until a reader is connected.
                Assert.False(h.Get<TabPage>("PagDeviceGpioTest").Enabled);
                h.Connect(reader);
                h.Click("btnReadGpi1Value");
                Assert.True(h.LogShows("Get GPI1 Status->success"), h.Log);
                Assert.True(h.Get<RadioButton>("rdbGpi1High").Checked);
                h.Click("btnReadGpi2Value");
                Assert.True(h.LogShows("Get GPI2 Status->success"), h.Log);
                Assert.True(h.Get<RadioButton>("rdbGpi2Low").Checked);
                h.Click("btnReadGpiValue");
                // With GPI1 high and GPI2 low, the combined read logs a value of 1.
                Assert.True(h.LogShows("Get GPI Value->Success,GPI Value:1"), h.Log);

                h.Get<RadioButton>("rdbGpo1High").Checked = true;
                h.Click("btnWriteGpo1Value");
                Assert.True(h.LogShows("Set GPO1 Status->success"), h.Log);
                // Setting GPO1 reaches the reader as command 07.
                Assert.Contains("RX 07 SetGpo1", reader.Output);
                h.Get<RadioButton>("rdbGpo2Low").Checked = true;
                h.Click("btnWriteGpo2Value");
                Assert.True(h.LogShows("Set GPO2 Status->success"), h.Log);
            }
        }
    }
}
