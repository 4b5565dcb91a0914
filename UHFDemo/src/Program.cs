/*
 * Starts the program by enabling visual styles, then runs the HRUHFDemo form's message loop until
 * it closes.
 */
using System;
using System.Windows.Forms;

namespace UHFDemo
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before the first window is created, or it throws InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new HRUHFDemo());
        }
    }
}
