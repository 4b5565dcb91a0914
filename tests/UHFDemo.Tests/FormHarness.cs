using System;
using System.Diagnostics;
using System.IO;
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

        public StandInReader(string tags = null, params string[] args)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            TagFile = Path.GetTempFileName();
            File.WriteAllText(TagFile, tags ?? File.ReadAllText(Path.Combine(FormHarness.Root, "stubs", "tags.txt")));
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReaderStub.exe");
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" --port " + Port + " --tags \"" + TagFile + "\" " + string.Join(" ", args));
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            process = Process.Start(psi);
            process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            Assert.True(FormHarness.Wait(() =>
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
        /// Runs act and closes the message box it shows; returns that box's text, or null if none
        /// came within the time.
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
                        text = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                        f.Close();
                        timer.Stop();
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
