using System;
using System.Windows.Forms;
using Galrivik.VPN.UI.Utilities;
using Galrivik.VPN.UI.Views;

namespace Galrivik.VPN.UI
{
    internal static class Program
    {
        /// <summary>
        /// A start while an instance runs hands its first argument, or "/show", to that instance
        /// through the pipe it listens on, and ends.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            if (new PipeClient().Send(args.Length > 0 ? args[0] : "/show", "DralaTor_Pipe"))
            {
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
