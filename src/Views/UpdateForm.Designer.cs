using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Galrivik.VPN.UI.Views
{
    partial class UpdateForm
    {
        private IContainer components = null;
        private Button btnClose;
        private PictureBox pctbLogo;
        private Label lblMessage;
        private Button btnInstall;
        private Button btnCancel;
        private Label lblError;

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
            this.lblMessage = new Label();
            this.btnInstall = new Button();
            this.btnCancel = new Button();
            this.lblError = new Label();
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
            this.btnClose.TabIndex = 2;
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
            this.pctbLogo.TabIndex = 3;
            this.pctbLogo.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new Point(25, 55);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(350, 70);
            this.lblMessage.TabIndex = 4;
            this.lblMessage.Text = "The latest version of DralaTor is already installed.";
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnInstall
            // 
            this.btnInstall.BackColor = Color.FromArgb(11, 78, 207);
            this.btnInstall.Cursor = Cursors.Hand;
            this.btnInstall.FlatStyle = FlatStyle.Flat;
            this.btnInstall.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnInstall.ForeColor = Color.White;
            this.btnInstall.Location = new Point(25, 135);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new Size(225, 45);
            this.btnInstall.TabIndex = 0;
            this.btnInstall.Text = "Download and Install";
            this.btnInstall.UseVisualStyleBackColor = false;
            this.btnInstall.Visible = false;
            this.btnInstall.Click += new EventHandler(this.btnInstall_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderColor = Color.FromArgb(34, 123, 214);
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(260, 135);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(115, 45);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lblError
            // 
            this.lblError.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblError.ForeColor = Color.FromArgb(247, 70, 70);
            this.lblError.Location = new Point(0, 186);
            this.lblError.Name = "lblError";
            this.lblError.Size = new Size(400, 20);
            this.lblError.TabIndex = 5;
            this.lblError.Text = "Error downloading new version!";
            this.lblError.TextAlign = ContentAlignment.MiddleCenter;
            this.lblError.Visible = false;
            // 
            // UpdateForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0, 13, 39);
            this.ClientSize = new Size(400, 212);
            this.ControlBox = false;
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pctbLogo);
            this.Controls.Add(this.btnClose);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "UpdateForm";
            this.Text = "DralaTor";
            this.Load += new EventHandler(this.UpdateForm_Load);
            ((ISupportInitialize)(this.pctbLogo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
