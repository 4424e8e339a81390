using System;
using System.Windows.Forms;

namespace Galrivik.VPN.UI.Views
{
    public class NotifyForm : Form
    {
        public event EventHandler UserOpenedBP;
        public string NewVersion { get; set; }
        public void SetNewVersion() { }
        public void SetLatest() { }
    }
}
