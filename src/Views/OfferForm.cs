using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galrivik.VPN.UI.Views
{
    /// <summary>
    /// Bottom-right popup with the user's personal price offer. It is created by the trial
    /// reminder timer only while a price offer is pending and the user has not turned it off.
    /// </summary>
    public partial class OfferForm : Form
    {
        public event EventHandler UserOpenedBP;

        /// <param name="price">The offered price without currency sign, shown as "$price".</param>
        /// <param name="period">The already localized billing period, e.g. "per month".</param>
        public OfferForm(string price, string period)
        {
            InitializeComponent();
            InitializeLocalization();
            lblPrice.Text = "$" + price;
            lblPeriod.Text = period;
        }

        private void InitializeLocalization() {
            lblTitle.Text = AppProperties.Localization.GetKey("frm.offer.lbl.title.text", "");
            lblOffer.Text = AppProperties.Localization.GetKey("frm.offer.lbl.offer.text", "");
            lblOfferDetails.Text = AppProperties.Localization.GetKey("frm.offer.lbl.offer.details.text", "");
            // The three perks share one centred label, a line each.
            lblPerks.Text = AppProperties.Localization.GetKey("frm.offer.label1.text", "") + Environment.NewLine
                + AppProperties.Localization.GetKey("frm.offer.lbl.perks1.text", "") + Environment.NewLine
                + AppProperties.Localization.GetKey("frm.offer.lbl.perks2.text", "");
            btnActivate.Text = AppProperties.Localization.GetKey("frm.offer.btn.activate.text", "");
            lblActivateErrorMessage.Text = AppProperties.Localization.GetKey("tab.signin.error.message.cant.open.browser", "");
            chkDontShow.Text = AppProperties.Localization.GetKey("frm.chk.dont.show.text", "");
        }

        private void OfferForm_Load(object sender, EventArgs e)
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
        /// Opens the buy page; the event and the close follow only a successful start, so a
        /// browser failure leaves the form open with the error label showing.
        /// </summary>
        private void btnActivate_Click(object sender, EventArgs e) {
            lblActivateErrorMessage.Visible = false;
            try {
                AppProperties.GoToPage(AppProperties.BuyPageUrl, "offer_popup");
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

        /// <summary>
        /// Click fires after the box has toggled, so Checked already holds the new choice; the
        /// stored setting and the in-memory flag both change so the next reminder tick agrees.
        /// </summary>
        private void chkDontShow_Click(object sender, EventArgs e) {
            if (chkDontShow.Checked) {
                AppProperties.SetAppRegString(AppProperties.RegKeys.SHOWOFFER, "false", true);
                AppProperties.ShowOffer = false;
            } else {
                AppProperties.SetAppRegString(AppProperties.RegKeys.SHOWOFFER, "true", true);
                AppProperties.ShowOffer = true;
            }
        }
    }
}
