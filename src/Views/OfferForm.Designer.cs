using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Galrivik.VPN.UI.Views
{
    partial class OfferForm
    {
        private IContainer components = null;
        private Button btnClose;
        private PictureBox pctbLogo;
        private Label lblTitle;
        private Label lblOffer;
        private Label lblPrice;
        private Label lblPeriod;
        private Label lblOfferDetails;
        private Label lblPerks;
        private Button btnActivate;
        private Label lblActivateErrorMessage;
        private CheckBox chkDontShow;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnClose = new Button();
            this.pctbLogo = new PictureBox();
            this.lblTitle = new Label();
            this.lblOffer = new Label();
            this.lblPrice = new Label();
            this.lblPeriod = new Label();
            this.lblOfferDetails = new Label();
            this.lblPerks = new Label();
            this.btnActivate = new Button();
            this.lblActivateErrorMessage = new Label();
            this.chkDontShow = new CheckBox();
            ((ISupportInitialize)(this.pctbLogo)).BeginInit();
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
            this.btnClose.TabIndex = 3;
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
            this.pctbLogo.TabIndex = 4;
            this.pctbLogo.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.FromArgb(241, 191, 37);
            this.lblTitle.Font = new Font("Microsoft Sans Serif", 12.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = Color.FromArgb(0, 13, 39);
            this.lblTitle.Location = new Point(0, 48);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(400, 33);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = "Hey, don't miss this limited offer!";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblOffer
            // 
            this.lblOffer.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblOffer.Location = new Point(0, 90);
            this.lblOffer.Name = "lblOffer";
            this.lblOffer.Size = new Size(400, 50);
            this.lblOffer.TabIndex = 6;
            this.lblOffer.Text = "UPGRADE TO DralaTor UNLIMITED FOR A SPECIAL PRICE";
            this.lblOffer.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblPrice
            // 
            this.lblPrice.Font = new Font("Microsoft Sans Serif", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblPrice.ForeColor = Color.FromArgb(241, 191, 37);
            this.lblPrice.Location = new Point(0, 142);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new Size(400, 60);
            this.lblPrice.TabIndex = 7;
            this.lblPrice.Text = "$0.00";
            this.lblPrice.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblPeriod
            // 
            this.lblPeriod.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblPeriod.Location = new Point(0, 202);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new Size(400, 22);
            this.lblPeriod.TabIndex = 8;
            this.lblPeriod.Text = "per month";
            this.lblPeriod.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblOfferDetails
            // 
            this.lblOfferDetails.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblOfferDetails.Location = new Point(0, 238);
            this.lblOfferDetails.Name = "lblOfferDetails";
            this.lblOfferDetails.Size = new Size(400, 24);
            this.lblOfferDetails.TabIndex = 9;
            this.lblOfferDetails.Text = "Upgrade to DralaTor Unlimited and you'll get:";
            this.lblOfferDetails.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblPerks
            // 
            this.lblPerks.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblPerks.ForeColor = Color.FromArgb(34, 123, 214);
            this.lblPerks.Location = new Point(0, 266);
            this.lblPerks.Name = "lblPerks";
            this.lblPerks.Size = new Size(400, 72);
            this.lblPerks.TabIndex = 10;
            this.lblPerks.Text = "No data limits\r\nUnrestricted content\r\nFully private. No data stored";
            this.lblPerks.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnActivate
            // 
            this.btnActivate.BackColor = Color.FromArgb(11, 78, 207);
            this.btnActivate.Cursor = Cursors.Hand;
            this.btnActivate.FlatStyle = FlatStyle.Flat;
            this.btnActivate.Font = new Font("Microsoft Sans Serif", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnActivate.ForeColor = Color.White;
            this.btnActivate.Location = new Point(25, 352);
            this.btnActivate.Margin = new Padding(0);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new Size(350, 60);
            this.btnActivate.TabIndex = 0;
            this.btnActivate.Text = "GO UNLIMITED!";
            this.btnActivate.UseVisualStyleBackColor = false;
            this.btnActivate.Click += new EventHandler(this.btnActivate_Click);
            // 
            // lblActivateErrorMessage
            // 
            this.lblActivateErrorMessage.BackColor = Color.Transparent;
            this.lblActivateErrorMessage.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblActivateErrorMessage.ForeColor = Color.FromArgb(247, 70, 70);
            this.lblActivateErrorMessage.Location = new Point(0, 416);
            this.lblActivateErrorMessage.Name = "lblActivateErrorMessage";
            this.lblActivateErrorMessage.Size = new Size(400, 20);
            this.lblActivateErrorMessage.TabIndex = 11;
            this.lblActivateErrorMessage.Text = "Can't open browser!";
            this.lblActivateErrorMessage.TextAlign = ContentAlignment.MiddleCenter;
            this.lblActivateErrorMessage.Visible = false;
            // 
            // chkDontShow
            // 
            this.chkDontShow.AutoSize = true;
            this.chkDontShow.ForeColor = Color.FromArgb(34, 123, 214);
            this.chkDontShow.Location = new Point(25, 442);
            this.chkDontShow.Name = "chkDontShow";
            this.chkDontShow.Size = new Size(127, 17);
            this.chkDontShow.TabIndex = 1;
            this.chkDontShow.Text = "Don't show this again";
            this.chkDontShow.UseVisualStyleBackColor = true;
            this.chkDontShow.Click += new EventHandler(this.chkDontShow_Click);
            // 
            // OfferForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0, 13, 39);
            this.ClientSize = new Size(400, 470);
            this.ControlBox = false;
            this.Controls.Add(this.chkDontShow);
            this.Controls.Add(this.lblActivateErrorMessage);
            this.Controls.Add(this.btnActivate);
            this.Controls.Add(this.lblPerks);
            this.Controls.Add(this.lblOfferDetails);
            this.Controls.Add(this.lblPeriod);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.lblOffer);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pctbLogo);
            this.Controls.Add(this.btnClose);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "OfferForm";
            this.Text = "DralaTor";
            this.Load += new EventHandler(this.OfferForm_Load);
            ((ISupportInitialize)(this.pctbLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
