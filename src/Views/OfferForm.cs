using System;
using System.Windows.Forms;

namespace Galrivik.VPN.UI.Views
{
    public class OfferForm : Form
    {
        public event EventHandler UserOpenedBP;
        public OfferForm(string a, string b) { }
    }
}
