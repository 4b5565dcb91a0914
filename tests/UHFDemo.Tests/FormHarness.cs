using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace UHFDemo.Tests
{
    /// <summary>
    /// The form tests share HRUHFDemo.MyReader, so they never run in parallel.
    /// </summary>
    [CollectionDefinition("Form", DisableParallelization = true)]
    public class FormCollection { }

    /// <summary>
    /// The stand-in reader of stubs/, started on a free loopback port, with the output it prints.
    /// </summary>
    public sealed class StandInReader : IDisposable
    {
        public readonly int Port;
        public readonly string TagFile;
        private readonly Process process;
        private readonly StringBuilder output = new StringBuilder();

        /// <summary>
        /// Listens on a free loopback port; with "--dial", "host:port" among args it dials the
        /// program's server instead.
        /// </summary>
        public StandInReader(string tags = null, params string[] args)
        {
            bool dial = Array.IndexOf(args, "--dial") >= 0;
            if (!dial) Port = FormHarness.FreePort();
            TagFile = Path.GetTempFileName();
            File.WriteAllText(TagFile, tags ?? File.ReadAllText(Path.Combine(FormHarness.Root, "stubs", "tags.txt")));
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReaderStub.exe");
            string listen = dial ? "" : " --port " + Port;
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\"" + listen + " --tags \"" + TagFile + "\" " + string.Join(" ", args));
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            process = Process.Start(psi);
            process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            Assert.True(dial || FormHarness.Wait(() =>
            {
                try { new TcpClient("127.0.0.1", Port).Close(); return true; } catch (SocketException) { return false; }
            }, 10000), "the stand-in reader did not start");
        }

        public string Output { get { lock (output) return output.ToString(); } }

        public void Dispose()
        {
            try { process.Kill(); } catch (InvalidOperationException) { }
            process.WaitForExit(2000);
            File.Delete(TagFile);
        }
    }

    /// <summary>
    /// The main form as Program creates it, shown and pumped on the test's thread.
    /// </summary>
    public sealed class FormHarness : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly HRUHFDemo Form;

        public FormHarness()
        {
            Form = new HRUHFDemo();
            Form.Show();
            Pump(100);
        }

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "UHFDemo.slnx"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        /// <summary>A loopback port that nothing listens on.</summary>
        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>Waits while pumping messages, until done() or the time runs out.</summary>
        public static bool Wait(Func<bool> done, int ms = 8000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static void Pump(int ms)
        {
            Wait(() => false, ms);
        }

        /// <summary>A control or other field of the form, by its designer name.</summary>
        public T Get<T>(string name)
        {
            FieldInfo field = typeof(HRUHFDemo).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);
            Assert.True(field != null, name + " not found");
            return (T)field.GetValue(Form);
        }

        /// <summary>
        /// Shows the page that holds the button, as a user would, and presses it; the button
        /// must be enabled.
        /// </summary>
        public void Click(string button)
        {
            Button b = Get<Button>(button);
            Show(b);
            Assert.True(b.Enabled && b.Parent.Enabled, button + " is not enabled");
            b.PerformClick();
        }

        /// <summary>Brings the tab page that holds the control to the front.</summary>
        public void Show(Control c)
        {
            for (Control p = c; p != null; p = p.Parent)
            {
                TabPage page = p as TabPage;
                if (page != null && page.Parent is TabControl)
                {
                    ((TabControl)page.Parent).SelectedTab = page;
                    Pump(20);
                }
            }
        }

        /// <summary>
        /// Runs act and closes the message boxes it shows; returns their texts, one a line, or null
        /// if none came within the time.
        /// </summary>
        public static string MessageBoxText(Action act, int ms = 5000)
        {
            string text = null;
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 50;
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f.GetType().Name != "MessageBoxForm") continue;
                        text = text == null ? (string)Field(f, "msgbox_text") : text + "\n" + Field(f, "msgbox_text");
                        f.Close();
                        return;
                    }
                    if (DateTime.Now > end) timer.Stop();
                };
                timer.Start();
                act();
                Wait(() => text != null || !timer.Enabled, ms);
            }
            return text;
        }

        /// <summary>A field of any object, looked up through its base types (the dialogs' inner parts).</summary>
        public static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>
        /// Runs act, which may open a modal Open/Save file dialog, and answers it as a user does:
        /// a WinForms timer finds Mono's dialog form (whose owner is the FileDialog), types the
        /// path into its file-name box and presses Open/Save (a null path: Cancel). A message box
        /// the dialog itself shows is answered Yes (create/overwrite); if the dialog is still open
        /// a second after one, Cancel is pressed. said is that box's text, or null. False when no dialog came.
        /// </summary>
        public static bool FileDialog(string path, Action act, out string said)
        {
            string text = null;
            int pressed = 0;
            DateTime end = DateTime.Now.AddSeconds(10), answered = DateTime.MinValue;
            // Mono keeps the dialog's last folder and file history in ~/.mono/mwf_config; a folder
            // left there by an earlier run can keep Open from closing the dialog. Start from defaults.
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("RemoveClass").Invoke(null, new object[] { "FileDialog" });
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 50;
                timer.Tick += (s, e) =>
                {
                    Form[] open = Application.OpenForms.Cast<Form>().ToArray();
                    Form dlg = open.FirstOrDefault(f => f.GetType().Name == "DialogForm");
                    if (dlg == null)
                    {
                        if (pressed > 0 || DateTime.Now > end) timer.Stop();
                        return;
                    }
                    Form ask = open.FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (ask != null)
                    {
                        text = (string)Field(ask, "msgbox_text");
                        ask.DialogResult = DialogResult.Yes;
                        answered = DateTime.Now;
                        return;
                    }
                    // After a Yes the dialog needs a moment to close; only one that stays open is cancelled.
                    if (pressed > 1 || (pressed == 1 && (text == null || DateTime.Now < answered.AddSeconds(1)))) return;
                    object d = Field(dlg, "owner");
                    bool ok = pressed == 0 && path != null;
                    if (ok) ((ComboBox)Field(d, "fileNameComboBox")).Text = path;
                    Button b = (Button)Field(d, ok ? "openSaveButton" : "cancelButton");
                    pressed = ok ? 1 : 2;
                    dlg.BeginInvoke(new Action(b.PerformClick));
                };
                timer.Start();
                act();
                Pump(100);
            }
            said = text;
            return pressed > 0;
        }

        /// <summary>FileDialog that must open; returns the text of the box it raised, or null.</summary>
        public static string FileDialog(string path, Action act)
        {
            string said;
            Assert.True(FileDialog(path, act, out said), "no file dialog opened");
            return said;
        }

        /// <summary>Runs act and answers Yes to the question box it shows.</summary>
        public static void AnswerYes(Action act)
        {
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 50;
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        if (f.GetType().Name == "MessageBoxForm") { f.DialogResult = DialogResult.Yes; timer.Stop(); }
                };
                timer.Start();
                act();
            }
        }

        /// <summary>Opens a function page with its menu item, as a user does.</summary>
        public void Open(string menu)
        {
            Get<ToolStripMenuItem>(menu).PerformClick();
            Pump(50);
        }

        public string Log { get { return Get<RichTextBox>("lrtxtLog").Text; } }

        /// <summary>Waits until the main log holds the text.</summary>
        public bool LogShows(string text, int ms = 8000)
        {
            return Wait(() => Log.Contains(text), ms);
        }

        /// <summary>Switches to English and connects over TCP to the stand-in reader.</summary>
        public void Connect(StandInReader reader)
        {
            Get<ComboBox>("cbbLangSwitch").SelectedIndex = 2;
            Get<RadioButton>("rdbTcpIp").Checked = true;
            Get<HControl.IpAddressControl>("ipIpServer").IpAddressStr = "127.0.0.1";
            Get<TextBox>("txtClientPort").Text = reader.Port.ToString();
            Click("btnConnectTcp");
            Assert.True(LogShows("successful version number"), Log);
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
            Pump(50);
        }
    }
}
