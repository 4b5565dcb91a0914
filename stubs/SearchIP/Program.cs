// Stand-in for the LAN reader search tool (SearchIP.exe) that UHFDemo starts; it searches nothing.
using System;
using System.Windows.Forms;

namespace SearchIP
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Form form = new Form();
            form.Text = "SearchIP (stand-in)";
            form.Width = 420;
            form.Height = 140;
            Label label = new Label();
            label.Text = "This window stands in for the LAN reader search tool (SearchIP.exe). It does not search the network.";
            label.Dock = DockStyle.Fill;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            form.Controls.Add(label);
            Application.Run(form);
        }
    }
}
