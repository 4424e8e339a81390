using System;
using System.Windows.Forms;

namespace Galrivik.VPN.UI.Views
{
    public class TrialReminder : Form
    {
        public event EventHandler UserOpenedBP;
        public TrialReminder(string a, string b) { }
    }
}
