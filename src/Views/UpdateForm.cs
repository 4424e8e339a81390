using System;
using System.Drawing;
using System.Windows.Forms;
using Galrivik.VPN.UI.Utilities;

namespace Galrivik.VPN.UI.Views
{
    /// <summary>
    /// Modal result of an update check: either offers the newer version (SetNewVersion) or says
    /// the installed one is the latest (SetLatest).
    /// </summary>
    public partial class UpdateForm : Form
    {
        /// <summary>The server's version, shown by SetNewVersion.</summary>
        public string NewVersion { get; set; }

        public UpdateForm()
        {
            InitializeComponent();
            btnInstall.Text = AppProperties.Localization.GetKey("frm.update.btn.install.updates.text", "");
            btnCancel.Text = AppProperties.Localization.GetKey("frm.update.btn.cancel.text", "");
            lblError.Text = AppProperties.Localization.GetKey("frm.update.lbl.update.error.message.text", "");
        }

        public void SetNewVersion() {
            lblMessage.Text = string.Format(AppProperties.Localization.GetKey("frm.update.lbl.newversion.text", ""), NewVersion);
            btnInstall.Visible = true;
            btnCancel.Visible = true;
        }

        public void SetLatest() {
            lblMessage.Text = AppProperties.Localization.GetKey("frm.update.lbl.latest.version.text", "");
            btnInstall.Visible = false;
            btnCancel.Visible = false;
        }

        private void UpdateForm_Load(object sender, EventArgs e)
        {
            try {
                // Bottom right like the other popups rather than centred on the owner, which may
                // be minimized or hidden in the tray when an automatic check finds an update.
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

        private void btnCancel_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// On success InstallUpdates starts the installer and exits the process, so only the
        /// failure path returns here. The download runs on the UI thread, hence the wait cursor.
        /// </summary>
        private void btnInstall_Click(object sender, EventArgs e) {
            lblError.Visible = false;
            Cursor = Cursors.WaitCursor;
            try {
                new UpdateHandler(AppProperties.ApiUpdateDownloadUrl).InstallUpdates();
            } catch (Exception) {
                lblError.Text = AppProperties.Localization.GetKey("frm.update.lbl.update.error.message.text", "");
                lblError.Visible = true;
            } finally {
                Cursor = Cursors.Default;
            }
        }
    }
}
