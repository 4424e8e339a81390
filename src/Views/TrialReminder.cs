using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Galrivik.VPN.UI.Views
{
    /// <summary>
    /// Daily bottom-right reminder for trial users and for expired trial or paid accounts.
    /// </summary>
    public partial class TrialReminder : Form
    {
        public event EventHandler UserOpenedBP;

        /// <param name="remainingDays">Days left as sent by the server; text that is not a whole number counts as 0.</param>
        /// <param name="accountType">"trial", "trial-expired" or "paid-expired".</param>
        public TrialReminder(string remainingDays, string accountType)
        {
            InitializeComponent();
            InitializeLocalization();
            string[] texts = ReminderTexts(remainingDays, accountType);
            lblTitle.Text = texts[0];
            lblMessage.Text = texts[1];
        }

        private void InitializeLocalization() {
            lblOffer.Text = AppProperties.Localization.GetKey("frm.trial.reminder.lbl.offer.text", "");
            btnActivate.Text = AppProperties.Localization.GetKey("frm.trial.reminder.btn.activate.text", "");
            lblActivateErrorMessage.Text = AppProperties.Localization.GetKey("tab.signin.error.message.cant.open.browser", "");
            chkDontShow.Text = AppProperties.Localization.GetKey("frm.chk.dont.show.text", "");
        }

        /// <summary>
        /// Returns { headline, message } for the account type and days left. Any account type other
        /// than the two expired ones is treated as a running trial; days below 0 count as 0.
        /// </summary>
        internal static string[] ReminderTexts(string remainingDays, string accountType) {
            Utilities.Localization loc = AppProperties.Localization;
            if (accountType == "trial-expired") {
                return new[] { loc.GetKey("frm.trial.reminder.trial.expired", ""), loc.GetKey("frm.trial.reminder.exceeded.message.trial.expired", "") };
            }
            if (accountType == "paid-expired") {
                return new[] { loc.GetKey("frm.trial.reminder.subscription.expired", ""), loc.GetKey("frm.trial.reminder.exceeded.message.paid.expired", "") };
            }
            int days;
            if (!int.TryParse(remainingDays, NumberStyles.Integer, CultureInfo.InvariantCulture, out days) || days < 0) {
                days = 0;
            }
            string headline = string.Format(loc.GetKey(days == 1 ? "frm.trial.reminder.remaining.one.day" : "frm.trial.reminder.remaining.days", ""), days);
            string message;
            if (days == 0) {
                message = loc.GetKey("frm.trial.reminder.exceeded.message.today", "");
            } else if (days == 1) {
                message = loc.GetKey("frm.trial.reminder.exceeded.message.tomorrow", "");
            } else {
                message = string.Format(loc.GetKey("frm.trial.reminder.exceeded.message.will.expire.days", ""), days);
            }
            return new[] { headline, message };
        }

        private void TrialReminder_Load(object sender, EventArgs e)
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
        /// Opens the buy page; a browser failure shows the error label and keeps the form open.
        /// </summary>
        private void btnActivate_Click(object sender, EventArgs e) {
            lblActivateErrorMessage.Visible = false;
            try {
                AppProperties.GoToPage(AppProperties.BuyPageUrl, "trial_reminder");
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
        /// Checked already holds the new choice when Click fires; the stored setting and the
        /// in-memory flag change together so the next daily tick agrees.
        /// </summary>
        private void chkDontShow_Click(object sender, EventArgs e) {
            if (chkDontShow.Checked) {
                AppProperties.SetAppRegString(AppProperties.RegKeys.SHOWTRIALREMINDER, "false", true);
                AppProperties.ShowTrialReminder = false;
            } else {
                AppProperties.SetAppRegString(AppProperties.RegKeys.SHOWTRIALREMINDER, "true", true);
                AppProperties.ShowTrialReminder = true;
            }
        }
    }
}
