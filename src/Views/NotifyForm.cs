using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galrivik.VPN.UI.Views
{
    /// <summary>
    /// Small window shown at the bottom right when the free bandwidth limit is used up while the
    /// main window is minimized or the user believes the VPN is connected.
    /// </summary>
    public partial class NotifyForm : Form
    {
        public event EventHandler UserOpenedBP;

        public NotifyForm()
        {
            InitializeComponent();
            InitializeLocalization();
        }

        private void InitializeLocalization() {
            lblTitle.Text = AppProperties.Localization.GetKey("frm.traffic.exceeded.lbl.bandwidth.exceeded.text", "");
            lblMessage.Text = AppProperties.Localization.GetKey("frm.traffic.exceeded.message.details", "");
            btnActivate.Text = AppProperties.Localization.GetKey("frm.traffic.exceeded.btn.activate.text", "");
            lblActivateErrorMessage.Text = AppProperties.Localization.GetKey("tab.signin.error.message.cant.open.browser", "");
        }

        private void NotifyForm_Load(object sender, EventArgs e)
        {
            try {
                // Bottom right of the primary screen's working area, as the Wi-Fi warning does.
                Screen currentScreen = Screen.PrimaryScreen;
                int x = currentScreen.WorkingArea.Right - (this.Width) - 2;
                int y = currentScreen.WorkingArea.Bottom - this.ClientRectangle.Height - 5;

                this.Location = new Point(x, y);
                TopMost = true;
            } catch { }
        }

        private void btnClose_MouseEnter(object sender, EventArgs e)
        {
            btnClose.Image = Properties.Resources.close_on;
        }

        private void btnClose_MouseLeave(object sender, EventArgs e)
        {
            btnClose.Image = Properties.Resources.close;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the buy page. The event is raised and the form closed only when the browser
        /// started; otherwise the error label shows and the form stays open for another try.
        /// </summary>
        private void btnActivate_Click(object sender, EventArgs e) {
            lblActivateErrorMessage.Visible = false;
            try {
                AppProperties.GoToPage(AppProperties.BuyPageUrl, "exceeded_notification");
            } catch (Exception) {
                lblActivateErrorMessage.Text = AppProperties.Localization.GetKey("tab.signin.error.message.cant.open.browser", "");
                lblActivateErrorMessage.Visible = true;
                return;
            }
            EventHandler handler = UserOpenedBP;
            if (handler != null) {
                handler(this, EventArgs.Empty);
            }
            Close();
        }
    }
}
