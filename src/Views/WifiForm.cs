/*
 * A borderless, topmost popup that warns about an exposed Wi-Fi connection and offers to turn
 * protection on. The constructor builds the controls and then replaces their designer text with
 * localized strings. Load pins the form to the bottom-right corner of the primary screen's working
 * area. Activate raises UserClickedOpen and then closes the form. The learn-more link opens a page
 * and shows the error label if that throws. The checkbox writes the warning preference both to the
 * registry and to AppProperties.ShowWifiWarning.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Galrivik.VPN.UI.Views
{
    public class WifiForm : Form
    {
        private Button btnClose;
        private PictureBox pctbLogo;
        private Label lblActivateErrorMessage;
        private Button btnActivate;
        private Label lblTitle;
        private PictureBox pctbTrayIcon;
        private Label lblMessage;
        private LinkLabel lnkLearnMore;
        private CheckBox chkDontShow;
        private IContainer components = null;

        public event EventHandler UserClickedOpen;

        public WifiForm()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the labels and buttons it sets are
            // created there.
            InitializeLocalization();
        }

        private void InitializeLocalization() {
            lblActivateErrorMessage.Text = AppProperties.Localization.GetKey("tab.signin.error.message.cant.open.browser", "");
            btnActivate.Text = AppProperties.Localization.GetKey("frm.wifi.btn.activate.text", "");
            lblTitle.Text = AppProperties.Localization.GetKey("frm.wifi.lbl.title.text", "");
            lblMessage.Text = AppProperties.Localization.GetKey("frm.wifi.label1.text", "");
            lnkLearnMore.Text = AppProperties.Localization.GetKey("frm.wifi.link.label1.text", "") + " " + AppProperties.Localization.GetKey("frm.wifi.link.learn.more", "");
            // The link starts one past the intro text, skipping the joining space, so only the
            // learn-more words are clickable. For example, a 10-character intro with "Learn more"
            // gives LinkArea(11, 10).
            lnkLearnMore.LinkArea = new LinkArea(AppProperties.Localization.GetKey("frm.wifi.link.label1.text", "").Length + 1, AppProperties.Localization.GetKey("frm.wifi.link.learn.more", "").Length);
            chkDontShow.Text = AppProperties.Localization.GetKey("frm.chk.dont.show.text", "");
        }

        private void WifiForm_Load(object sender, EventArgs e)
        {
            try {
                //position window
                Screen currentScreen = Screen.PrimaryScreen;
                // For example, with a working area bottom of 1040 and a 500-pixel client height, y
                // is 1040 - 500 - 5 = 535.
                int x = currentScreen.WorkingArea.Right - (this.Width) - 2;
                int y = currentScreen.WorkingArea.Bottom - this.ClientRectangle.Height - 5;

                this.Location = new Point(x, y);
                // Positioning failures are swallowed, so the form still shows at its default
                // location.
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

        private void btnActivate_Click(object sender, EventArgs e) {
            // The event is raised before Close, so handlers run while the form is still open.
            OnUserClickedOpen(EventArgs.Empty);
            Close();
        }

        protected virtual void OnUserClickedOpen(EventArgs e) {
            // Copying the event to a local keeps a concurrent unsubscribe from nulling it between
            // the check and the call.
            EventHandler handler = UserClickedOpen;
            if (handler != null) {
                handler(this, e);
            }
        }

        private void lnkLearnMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Hides any earlier error so that a successful retry leaves no stale message.
            lblActivateErrorMessage.Visible = false;
            try {
                AppProperties.GoToPage("https://www.product.example/faq.html", "wifi_form");
            } catch (Exception) {
                lblActivateErrorMessage.Text = AppProperties.Localization.GetKey("tab.signin.error.message.cant.open.browser", "");
                lblActivateErrorMessage.Visible = true;
            }
        }

        private void chkDontShow_Click(object sender, EventArgs e) {
            if (chkDontShow.Checked) {
                // Updates both the persisted registry value and the in-memory flag, keeping them
                // in step for the current session.
                AppProperties.SetAppRegString(AppProperties.RegKeys.SHOWWIFIWARNING, "false", true);
                AppProperties.ShowWifiWarning = false;
            } else {
                AppProperties.SetAppRegString(AppProperties.RegKeys.SHOWWIFIWARNING, "true", true);
                AppProperties.ShowWifiWarning = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. All visible texts and the link range set here are overwritten by
        /// InitializeLocalization.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WifiForm));
            this.btnClose = new Button();
            this.pctbLogo = new PictureBox();
            this.lblActivateErrorMessage = new Label();
            this.btnActivate = new Button();
            this.lblTitle = new Label();
            this.pctbTrayIcon = new PictureBox();
            this.lblMessage = new Label();
            this.lnkLearnMore = new LinkLabel();
            this.chkDontShow = new CheckBox();
            ((ISupportInitialize)(this.pctbLogo)).BeginInit();
            ((ISupportInitialize)(this.pctbTrayIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnClose.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Image = Properties.Resources.close;
            this.btnClose.Location = new Point(369, 17);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(12, 12);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "button1";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.btnClose.MouseEnter += new EventHandler(this.btnClose_MouseEnter);
            this.btnClose.MouseLeave += new EventHandler(this.btnClose_MouseLeave);
            // 
            // pctbLogo
            // 
            this.pctbLogo.Image = Properties.Resources.dralator;
            this.pctbLogo.Location = new Point(9, 6);
            this.pctbLogo.Margin = new Padding(0);
            this.pctbLogo.Name = "pctbLogo";
            this.pctbLogo.Size = new Size(127, 35);
            this.pctbLogo.TabIndex = 27;
            this.pctbLogo.TabStop = false;
            // 
            // lblActivateErrorMessage
            // 
            this.lblActivateErrorMessage.BackColor = Color.Transparent;
            this.lblActivateErrorMessage.Font = new Font("Open Sans Light", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblActivateErrorMessage.ForeColor = Color.FromArgb(247, 70, 70);
            this.lblActivateErrorMessage.Location = new Point(0, 477);
            this.lblActivateErrorMessage.Name = "lblActivateErrorMessage";
            this.lblActivateErrorMessage.Size = new Size(400, 20);
            this.lblActivateErrorMessage.TabIndex = 31;
            this.lblActivateErrorMessage.Text = "Can't open browser!";
            this.lblActivateErrorMessage.TextAlign = ContentAlignment.MiddleCenter;
            this.lblActivateErrorMessage.Visible = false;
            // 
            // btnActivate
            // 
            this.btnActivate.BackColor = Color.FromArgb(11, 78, 207);
            this.btnActivate.Cursor = Cursors.Hand;
            this.btnActivate.FlatStyle = FlatStyle.Flat;
            this.btnActivate.Font = new Font("Microsoft Sans Serif", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnActivate.ForeColor = Color.White;
            this.btnActivate.Location = new Point(25, 415);
            this.btnActivate.Margin = new Padding(0);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new Size(350, 60);
            this.btnActivate.TabIndex = 32;
            this.btnActivate.Text = "SECURE YOUR CONNECTION";
            this.btnActivate.UseVisualStyleBackColor = false;
            this.btnActivate.Click += new EventHandler(this.btnActivate_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.FromArgb(241, 191, 37);
            this.lblTitle.Font = new Font("Microsoft Sans Serif", 12.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = Color.FromArgb(0, 13, 39);
            this.lblTitle.Location = new Point(0, 48);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(400, 33);
            this.lblTitle.TabIndex = 33;
            this.lblTitle.Text = "Your status: Unprotected";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pctbTrayIcon
            // 
            this.pctbTrayIcon.Image = Properties.Resources.tray_icon;
            this.pctbTrayIcon.Location = new Point(0, 157);
            this.pctbTrayIcon.Name = "pctbTrayIcon";
            this.pctbTrayIcon.Size = new Size(400, 126);
            this.pctbTrayIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pctbTrayIcon.TabIndex = 35;
            this.pctbTrayIcon.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = Color.White;
            this.lblMessage.Location = new Point(0, 91);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(400, 63);
            this.lblMessage.TabIndex = 36;
            this.lblMessage.Text = "Your online privacy is at risk!";
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lnkLearnMore
            // 
            this.lnkLearnMore.DisabledLinkColor = Color.FromArgb(62, 103, 183);
            this.lnkLearnMore.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.lnkLearnMore.ForeColor = Color.White;
            this.lnkLearnMore.LinkArea = new LinkArea(145, 155);
            this.lnkLearnMore.LinkColor = Color.FromArgb(62, 103, 183);
            this.lnkLearnMore.Location = new Point(28, 296);
            this.lnkLearnMore.Name = "lnkLearnMore";
            this.lnkLearnMore.Size = new Size(344, 98);
            this.lnkLearnMore.TabIndex = 37;
            this.lnkLearnMore.TabStop = true;
            this.lnkLearnMore.Text = "An exposed connection to a Wi-Fi network has been detected. Turn on DralaTor to benefit from state of the art encryption and full online privacy. Learn more";
            this.lnkLearnMore.TextAlign = ContentAlignment.MiddleCenter;
            this.lnkLearnMore.UseCompatibleTextRendering = true;
            this.lnkLearnMore.VisitedLinkColor = Color.FromArgb(62, 103, 183);
            this.lnkLearnMore.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkLearnMore_LinkClicked);
            // 
            // chkDontShow
            // 
            this.chkDontShow.AutoSize = true;
            this.chkDontShow.ForeColor = Color.FromArgb(34, 123, 214);
            this.chkDontShow.Location = new Point(25, 478);
            this.chkDontShow.Name = "chkDontShow";
            this.chkDontShow.Size = new Size(127, 17);
            this.chkDontShow.TabIndex = 45;
            this.chkDontShow.Text = "Don't show this again";
            this.chkDontShow.UseVisualStyleBackColor = true;
            this.chkDontShow.Click += new EventHandler(this.chkDontShow_Click);
            // 
            // WifiForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0, 13, 39);
            this.ClientSize = new Size(400, 500);
            this.ControlBox = false;
            this.Controls.Add(this.chkDontShow);
            this.Controls.Add(this.lnkLearnMore);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pctbTrayIcon);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblActivateErrorMessage);
            this.Controls.Add(this.btnActivate);
            this.Controls.Add(this.pctbLogo);
            this.Controls.Add(this.btnClose);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WifiForm";
            this.Text = "DralaTor";
            this.Load += new EventHandler(this.WifiForm_Load);
            ((ISupportInitialize)(this.pctbLogo)).EndInit();
            ((ISupportInitialize)(this.pctbTrayIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
