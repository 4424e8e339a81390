namespace Galrivik.VPN.UI.Views
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        struct TABS
        {
            internal const int SIGNIN = 0;
            internal const int SETTINGS = 1;
            internal const int CONNECT = 2;
            internal const int LOCATIONS = 3;
            internal const int WAIT = 4;
            internal const int SIGNUP = 5;
            internal const int ACTIVATE = 6;                
        }

        /// <summary>
        /// The pages of tabControlMain, by the TABS indexes above.
        /// </summary>
        enum TabControlMainPages
        {
            PageSignIn = TABS.SIGNIN,
            PageConnect = TABS.CONNECT,
            PageWaitDialog = TABS.WAIT,
            PageSignup = TABS.SIGNUP,
            PageActivateDialog = TABS.ACTIVATE,
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabSignIn = new System.Windows.Forms.TabPage();
            this.pctbLogo = new System.Windows.Forms.PictureBox();
            this.pnlEmail = new System.Windows.Forms.Panel();
            this.pctbErrorEmail = new System.Windows.Forms.PictureBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.pnlPassword = new System.Windows.Forms.Panel();
            this.pctbErrorPassword = new System.Windows.Forms.PictureBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnSignIn = new System.Windows.Forms.Button();
            this.lblErrorMessage = new System.Windows.Forms.Label();
            this.lblOr = new System.Windows.Forms.Label();
            this.btnSignUp = new System.Windows.Forms.Button();
            this.lnkForgotPwd = new System.Windows.Forms.LinkLabel();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.lblSettings = new System.Windows.Forms.Label();
            this.btnSettingsClose = new System.Windows.Forms.Button();
            this.lblGeneral = new System.Windows.Forms.Label();
            this.chkStart = new System.Windows.Forms.CheckBox();
            this.chkMinimize = new System.Windows.Forms.CheckBox();
            this.chkRunInBackground = new System.Windows.Forms.CheckBox();
            this.chkKillSwitch = new System.Windows.Forms.CheckBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cmbLanguages = new System.Windows.Forms.ComboBox();
            this.pnlFirstSep = new System.Windows.Forms.Panel();
            this.lblAccEmail = new System.Windows.Forms.Label();
            this.lblEmailAddress = new System.Windows.Forms.Label();
            this.lblAccountType = new System.Windows.Forms.Label();
            this.lblAccountTypeValue = new System.Windows.Forms.Label();
            this.lnkSettingsGoUnlimited = new System.Windows.Forms.LinkLabel();
            this.lnkMyAccount = new System.Windows.Forms.LinkLabel();
            this.lnkGoUnlimitedKS = new System.Windows.Forms.LinkLabel();
            this.btnLogOut = new System.Windows.Forms.Button();
            this.pnlSecondSep = new System.Windows.Forms.Panel();
            this.lblAbout = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lnkUpdate = new System.Windows.Forms.LinkLabel();
            this.pctbFindUpdate = new System.Windows.Forms.PictureBox();
            this.lnkPPTermsHelp = new System.Windows.Forms.LinkLabel();
            this.tabConnect = new System.Windows.Forms.TabPage();
            this.pnlConnect = new System.Windows.Forms.Panel();
            this.lblVPNOFF = new System.Windows.Forms.Label();
            this.lblVPNON = new System.Windows.Forms.Label();
            this.pctbReconnectAnimation = new System.Windows.Forms.PictureBox();
            this.lblSinceConnected = new System.Windows.Forms.Label();
            this.btnConnect = new System.Windows.Forms.Button();
            this.lblIP = new System.Windows.Forms.Label();
            this.lblConnectionErrorMessage = new System.Windows.Forms.Label();
            this.lblLstLoc = new System.Windows.Forms.Label();
            this.pctbLocationFlag = new System.Windows.Forms.PictureBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.btnLocations = new System.Windows.Forms.Button();
            this.lnkGoUnlimited = new System.Windows.Forms.LinkLabel();
            this.tabLocations = new System.Windows.Forms.TabPage();
            this.pnlLocations = new System.Windows.Forms.Panel();
            this.lblLocations = new System.Windows.Forms.Label();
            this.btnLocationClose = new System.Windows.Forms.Button();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.pnlSearchSquare = new System.Windows.Forms.Panel();
            this.pctbSearch = new System.Windows.Forms.PictureBox();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.lnkClear = new System.Windows.Forms.LinkLabel();
            this.dtgvLocations = new System.Windows.Forms.DataGridView();
            this.Flag = new System.Windows.Forms.DataGridViewImageColumn();
            this.LocName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CountryCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SortCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabWait = new System.Windows.Forms.TabPage();
            this.pctbWaitAnimation = new System.Windows.Forms.PictureBox();
            this.lblWaitError = new System.Windows.Forms.Label();
            this.lnkDownloadInstaller = new System.Windows.Forms.LinkLabel();
            this.tabSignup = new System.Windows.Forms.TabPage();
            this.lblSignupForFree = new System.Windows.Forms.Label();
            this.pnlSignupName = new System.Windows.Forms.Panel();
            this.pctbSignupNameError = new System.Windows.Forms.PictureBox();
            this.lblSignupName = new System.Windows.Forms.Label();
            this.txtSignupName = new System.Windows.Forms.TextBox();
            this.pnlSignupEmail = new System.Windows.Forms.Panel();
            this.pctbSignupEmailError = new System.Windows.Forms.PictureBox();
            this.lblSignupEmail = new System.Windows.Forms.Label();
            this.txtSignupEmail = new System.Windows.Forms.TextBox();
            this.pnlSignupPassword = new System.Windows.Forms.Panel();
            this.pctbSignupPasswordError = new System.Windows.Forms.PictureBox();
            this.lblSignupPassword = new System.Windows.Forms.Label();
            this.txtSignupPassword = new System.Windows.Forms.TextBox();
            this.btnCreateAccount = new System.Windows.Forms.Button();
            this.lblCreateError = new System.Windows.Forms.Label();
            this.lblAlreadyHaveAccount = new System.Windows.Forms.Label();
            this.lnkSignIn = new System.Windows.Forms.LinkLabel();
            this.lnkActivateForgotPassword = new System.Windows.Forms.LinkLabel();
            this.tabActivate = new System.Windows.Forms.TabPage();
            this.pctbLimit = new System.Windows.Forms.PictureBox();
            this.lblBandwidthExceeded = new System.Windows.Forms.Label();
            this.lblExceededDetails = new System.Windows.Forms.Label();
            this.btnActivate = new System.Windows.Forms.Button();
            this.lblActivateErrorMessage = new System.Windows.Forms.Label();
            this.pnlUpperRight = new System.Windows.Forms.Panel();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnMinimize = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.notifyIconSystray = new System.Windows.Forms.NotifyIcon(this.components);
            this.tmrSinceConnected = new System.Windows.Forms.Timer(this.components);
            this.tmrTrialReminder = new System.Windows.Forms.Timer(this.components);
            this.tmrBP = new System.Windows.Forms.Timer(this.components);
            this.tltSettingsExplain = new System.Windows.Forms.ToolTip(this.components);
            this.tabControlMain.SuspendLayout();
            this.tabSignIn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbLogo)).BeginInit();
            this.pnlEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbErrorEmail)).BeginInit();
            this.pnlPassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbErrorPassword)).BeginInit();
            this.tabSettings.SuspendLayout();
            this.pnlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbFindUpdate)).BeginInit();
            this.tabConnect.SuspendLayout();
            this.pnlConnect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbReconnectAnimation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctbLocationFlag)).BeginInit();
            this.tabLocations.SuspendLayout();
            this.pnlLocations.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.pnlSearchSquare.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtgvLocations)).BeginInit();
            this.tabWait.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbWaitAnimation)).BeginInit();
            this.tabSignup.SuspendLayout();
            this.pnlSignupName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbSignupNameError)).BeginInit();
            this.pnlSignupEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbSignupEmailError)).BeginInit();
            this.pnlSignupPassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbSignupPasswordError)).BeginInit();
            this.tabActivate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbLimit)).BeginInit();
            this.pnlUpperRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControlMain.Controls.Add(this.tabSignIn);
            this.tabControlMain.Controls.Add(this.tabSettings);
            this.tabControlMain.Controls.Add(this.tabConnect);
            this.tabControlMain.Controls.Add(this.tabLocations);
            this.tabControlMain.Controls.Add(this.tabWait);
            this.tabControlMain.Controls.Add(this.tabSignup);
            this.tabControlMain.Controls.Add(this.tabActivate);
            this.tabControlMain.ItemSize = new System.Drawing.Size(0, 1);
            this.tabControlMain.Location = new System.Drawing.Point(-4, -5);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(407, 609);
            this.tabControlMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlMain.TabStop = false;
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);
            // 
            // tabSignIn
            // 
            this.tabSignIn.BackColor = System.Drawing.Color.FromArgb(0, 13, 39);
            this.tabSignIn.Controls.Add(this.pctbLogo);
            this.tabSignIn.Controls.Add(this.pnlEmail);
            this.tabSignIn.Controls.Add(this.pnlPassword);
            this.tabSignIn.Controls.Add(this.btnSignIn);
            this.tabSignIn.Controls.Add(this.lblErrorMessage);
            this.tabSignIn.Controls.Add(this.lblOr);
            this.tabSignIn.Controls.Add(this.btnSignUp);
            this.tabSignIn.Controls.Add(this.lnkForgotPwd);
            this.tabSignIn.Location = new System.Drawing.Point(4, 5);
            this.tabSignIn.Name = "tabSignIn";
            this.tabSignIn.Size = new System.Drawing.Size(400, 600);
            this.tabSignIn.Text = "Sign in";
            this.tabSignIn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabSignIn_MouseDown);
            // 
            // pctbLogo
            // 
            this.pctbLogo.Image = global::Galrivik.VPN.UI.Properties.Resources.dralator;
            this.pctbLogo.Location = new System.Drawing.Point(100, 70);
            this.pctbLogo.Name = "pctbLogo";
            this.pctbLogo.Size = new System.Drawing.Size(200, 70);
            this.pctbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pctbLogo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pctbLogo_MouseDown);
            // 
            // pnlEmail
            // 
            this.pnlEmail.BackColor = System.Drawing.Color.FromArgb(19, 34, 66);
            this.pnlEmail.Controls.Add(this.pctbErrorEmail);
            this.pnlEmail.Controls.Add(this.lblEmail);
            this.pnlEmail.Controls.Add(this.txtEmail);
            this.pnlEmail.Location = new System.Drawing.Point(50, 175);
            this.pnlEmail.Name = "pnlEmail";
            this.pnlEmail.Size = new System.Drawing.Size(300, 40);
            this.pnlEmail.TabIndex = 0;
            this.pnlEmail.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlEmail_MouseClick);
            // 
            // pctbErrorEmail
            // 
            this.pctbErrorEmail.Image = global::Galrivik.VPN.UI.Properties.Resources.icon;
            this.pctbErrorEmail.Location = new System.Drawing.Point(274, 12);
            this.pctbErrorEmail.Name = "pctbErrorEmail";
            this.pctbErrorEmail.Size = new System.Drawing.Size(16, 16);
            this.pctbErrorEmail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pctbErrorEmail.Visible = false;
            // 
            // lblEmail
            // 
            this.lblEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lblEmail.ForeColor = System.Drawing.Color.FromArgb(140, 150, 170);
            this.lblEmail.Location = new System.Drawing.Point(10, 10);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(256, 20);
            this.lblEmail.Text = "Email";
            this.lblEmail.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblEmail_MouseClick);
            // 
            // txtEmail
            // 
            this.txtEmail.BackColor = System.Drawing.Color.FromArgb(19, 34, 66);
            this.txtEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.txtEmail.ForeColor = System.Drawing.Color.White;
            this.txtEmail.Location = new System.Drawing.Point(10, 10);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(256, 20);
            this.txtEmail.TabIndex = 0;
            this.txtEmail.Enter += new System.EventHandler(this.txtEmail_Enter);
            this.txtEmail.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtEmail_KeyUp);
            this.txtEmail.Leave += new System.EventHandler(this.txtEmail_Leave);
            // 
            // pnlPassword
            // 
            this.pnlPassword.BackColor = System.Drawing.Color.FromArgb(19, 34, 66);
            this.pnlPassword.Controls.Add(this.pctbErrorPassword);
            this.pnlPassword.Controls.Add(this.lblPassword);
            this.pnlPassword.Controls.Add(this.txtPassword);
            this.pnlPassword.Location = new System.Drawing.Point(50, 230);
            this.pnlPassword.Name = "pnlPassword";
            this.pnlPassword.Size = new System.Drawing.Size(300, 40);
            this.pnlPassword.TabIndex = 1;
            this.pnlPassword.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlPassword_MouseClick);
            // 
            // pctbErrorPassword
            // 
            this.pctbErrorPassword.Image = global::Galrivik.VPN.UI.Properties.Resources.icon;
            this.pctbErrorPassword.Location = new System.Drawing.Point(274, 12);
            this.pctbErrorPassword.Name = "pctbErrorPassword";
            this.pctbErrorPassword.Size = new System.Drawing.Size(16, 16);
            this.pctbErrorPassword.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pctbErrorPassword.Visible = false;
            // 
            // lblPassword
            // 
            this.lblPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lblPassword.ForeColor = System.Drawing.Color.FromArgb(140, 150, 170);
            this.lblPassword.Location = new System.Drawing.Point(10, 10);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(256, 20);
            this.lblPassword.Text = "Password";
            this.lblPassword.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblPassword_MouseClick);
            // 
            // txtPassword
            // 
            this.txtPassword.BackColor = System.Drawing.Color.FromArgb(19, 34, 66);
            this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.txtPassword.ForeColor = System.Drawing.Color.White;
            this.txtPassword.Location = new System.Drawing.Point(10, 10);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(256, 20);
            this.txtPassword.TabIndex = 0;
            this.txtPassword.Enter += new System.EventHandler(this.txtPassword_Enter);
            this.txtPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyUp);
            this.txtPassword.Leave += new System.EventHandler(this.txtPassword_Leave);
            // 
            // btnSignIn
            // 
            this.btnSignIn.BackColor = System.Drawing.Color.FromArgb(11, 78, 207);
            this.btnSignIn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSignIn.FlatAppearance.BorderSize = 0;
            this.btnSignIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSignIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnSignIn.ForeColor = System.Drawing.Color.White;
            this.btnSignIn.Location = new System.Drawing.Point(50, 295);
            this.btnSignIn.Name = "btnSignIn";
            this.btnSignIn.Size = new System.Drawing.Size(300, 50);
            this.btnSignIn.TabIndex = 2;
            this.btnSignIn.Text = "Sign in";
            this.btnSignIn.Click += new System.EventHandler(this.btnSignIn_Click);
            // 
            // lblErrorMessage
            // 
            this.lblErrorMessage.ForeColor = System.Drawing.Color.FromArgb(247, 70, 70);
            this.lblErrorMessage.Location = new System.Drawing.Point(20, 351);
            this.lblErrorMessage.Name = "lblErrorMessage";
            this.lblErrorMessage.Size = new System.Drawing.Size(360, 40);
            this.lblErrorMessage.Text = "Login failed!";
            this.lblErrorMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblErrorMessage.Visible = false;
            // 
            // lblOr
            // 
            this.lblOr.ForeColor = System.Drawing.Color.FromArgb(160, 170, 190);
            this.lblOr.Location = new System.Drawing.Point(50, 395);
            this.lblOr.Name = "lblOr";
            this.lblOr.Size = new System.Drawing.Size(300, 24);
            this.lblOr.Text = "or";
            this.lblOr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSignUp
            // 
            this.btnSignUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSignUp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(11, 78, 207);
            this.btnSignUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(19, 34, 66);
            this.btnSignUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSignUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnSignUp.ForeColor = System.Drawing.Color.White;
            this.btnSignUp.Location = new System.Drawing.Point(50, 425);
            this.btnSignUp.Name = "btnSignUp";
            this.btnSignUp.Size = new System.Drawing.Size(300, 50);
            this.btnSignUp.TabIndex = 3;
            this.btnSignUp.Text = "Sign up as new user";
            this.btnSignUp.Click += new System.EventHandler(this.btnSignUp_Click);
            // 
            // lnkForgotPwd
            // 
            this.lnkForgotPwd.AutoSize = true;
            this.lnkForgotPwd.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkForgotPwd.LinkColor = System.Drawing.Color.FromArgb(62, 103, 183);
            this.lnkForgotPwd.Location = new System.Drawing.Point(125, 497);
            this.lnkForgotPwd.Name = "lnkForgotPwd";
            this.lnkForgotPwd.Size = new System.Drawing.Size(150, 20);
            this.lnkForgotPwd.TabIndex = 4;
            this.lnkForgotPwd.TabStop = true;
            this.lnkForgotPwd.Text = "Forgot your password?";
            this.lnkForgotPwd.UseCompatibleTextRendering = true;
            this.lnkForgotPwd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkForgotPwd_LinkClicked);
            // 
            // tabSettings
            // 
            this.tabSettings.BackColor = System.Drawing.Color.FromArgb(0, 13, 39);
            this.tabSettings.Controls.Add(this.pnlSettings);
            this.tabSettings.Location = new System.Drawing.Point(4, 5);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Size = new System.Drawing.Size(400, 600);
            this.tabSettings.Text = "Settings";
            this.tabSettings.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabSettings_MouseDown);
            // 
            // pnlSettings
            // 
            this.pnlSettings.Controls.Add(this.lblSettings);
            this.pnlSettings.Controls.Add(this.btnSettingsClose);
            this.pnlSettings.Controls.Add(this.lblGeneral);
            this.pnlSettings.Controls.Add(this.chkStart);
            this.pnlSettings.Controls.Add(this.chkMinimize);
            this.pnlSettings.Controls.Add(this.chkRunInBackground);
            this.pnlSettings.Controls.Add(this.chkKillSwitch);
            this.pnlSettings.Controls.Add(this.lnkGoUnlimitedKS);
            this.pnlSettings.Controls.Add(this.lblLanguage);
            this.pnlSettings.Controls.Add(this.cmbLanguages);
            this.pnlSettings.Controls.Add(this.pnlFirstSep);
            this.pnlSettings.Controls.Add(this.lblAccEmail);
            this.pnlSettings.Controls.Add(this.lblEmailAddress);
            this.pnlSettings.Controls.Add(this.lblAccountType);
            this.pnlSettings.Controls.Add(this.lblAccountTypeValue);
            this.pnlSettings.Controls.Add(this.lnkSettingsGoUnlimited);
            this.pnlSettings.Controls.Add(this.lnkMyAccount);
            this.pnlSettings.Controls.Add(this.btnLogOut);
            this.pnlSettings.Controls.Add(this.pnlSecondSep);
            this.pnlSettings.Controls.Add(this.lblAbout);
            this.pnlSettings.Controls.Add(this.lblVersion);
            this.pnlSettings.Controls.Add(this.pctbFindUpdate);
            this.pnlSettings.Controls.Add(this.lnkUpdate);
            this.pnlSettings.Controls.Add(this.lnkPPTermsHelp);
            this.pnlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSettings.Location = new System.Drawing.Point(0, 0);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(400, 600);
            this.pnlSettings.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabSettings_MouseDown);
            // 
            // lblSettings
            // 
            this.lblSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.lblSettings.Location = new System.Drawing.Point(20, 12);
            this.lblSettings.Name = "lblSettings";
            this.lblSettings.Size = new System.Drawing.Size(320, 30);
            this.lblSettings.Text = "Settings";
            // 
            // btnSettingsClose
            // 
            this.btnSettingsClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSettingsClose.FlatAppearance.BorderSize = 0;
            this.btnSettingsClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSettingsClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSettingsClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSettingsClose.Image = global::Galrivik.VPN.UI.Properties.Resources.close;
            this.btnSettingsClose.Location = new System.Drawing.Point(360, 15);
            this.btnSettingsClose.Name = "btnSettingsClose";
            this.btnSettingsClose.Size = new System.Drawing.Size(24, 24);
            this.btnSettingsClose.TabIndex = 0;
            this.btnSettingsClose.Click += new System.EventHandler(this.btnSettingsClose_Click);
            // 
            // lblGeneral
            // 
            this.lblGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblGeneral.ForeColor = System.Drawing.Color.FromArgb(34, 123, 214);
            this.lblGeneral.Location = new System.Drawing.Point(20, 62);
            this.lblGeneral.Name = "lblGeneral";
            this.lblGeneral.Size = new System.Drawing.Size(360, 20);
            this.lblGeneral.Text = "General";
            // 
            // chkStart
            // 
            this.chkStart.Location = new System.Drawing.Point(24, 88);
            this.chkStart.Name = "chkStart";
            this.chkStart.Size = new System.Drawing.Size(356, 24);
            this.chkStart.TabIndex = 1;
            this.chkStart.Text = "Launch DralaTor at system startup";
            this.chkStart.Click += new System.EventHandler(this.chkStart_Click);
            // 
            // chkMinimize
            // 
            this.chkMinimize.Location = new System.Drawing.Point(24, 116);
            this.chkMinimize.Name = "chkMinimize";
            this.chkMinimize.Size = new System.Drawing.Size(356, 24);
            this.chkMinimize.TabIndex = 2;
            this.chkMinimize.Text = "Minimize when connected";
            this.chkMinimize.Click += new System.EventHandler(this.chkMinimize_Click);
            // 
            // chkRunInBackground
            // 
            this.chkRunInBackground.Location = new System.Drawing.Point(24, 144);
            this.chkRunInBackground.Name = "chkRunInBackground";
            this.chkRunInBackground.Size = new System.Drawing.Size(356, 24);
            this.chkRunInBackground.TabIndex = 3;
            this.chkRunInBackground.Text = "Keep running in background";
            this.chkRunInBackground.Click += new System.EventHandler(this.chkRunInBackground_Click);
            // 
            // chkKillSwitch
            // 
            this.chkKillSwitch.AutoCheck = false;
            this.chkKillSwitch.Location = new System.Drawing.Point(24, 172);
            this.chkKillSwitch.Name = "chkKillSwitch";
            this.chkKillSwitch.Size = new System.Drawing.Size(140, 24);
            this.chkKillSwitch.TabIndex = 4;
            this.chkKillSwitch.Text = "Kill Switch";
            this.tltSettingsExplain.SetToolTip(this.chkKillSwitch, "Block all internet traffic when VPN has disconnected unexpectedly");
            this.chkKillSwitch.Click += new System.EventHandler(this.chkKillSwitch_Click);
            // 
            // lnkGoUnlimitedKS
            // 
            this.lnkGoUnlimitedKS.AutoSize = true;
            this.lnkGoUnlimitedKS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lnkGoUnlimitedKS.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkGoUnlimitedKS.LinkColor = System.Drawing.Color.FromArgb(241, 191, 37);
            this.lnkGoUnlimitedKS.Location = new System.Drawing.Point(170, 174);
            this.lnkGoUnlimitedKS.Name = "lnkGoUnlimitedKS";
            this.lnkGoUnlimitedKS.Size = new System.Drawing.Size(98, 20);
            this.lnkGoUnlimitedKS.TabIndex = 5;
            this.lnkGoUnlimitedKS.TabStop = true;
            this.lnkGoUnlimitedKS.Text = "Go Unlimited";
            this.lnkGoUnlimitedKS.UseCompatibleTextRendering = true;
            this.lnkGoUnlimitedKS.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGoUnlimitedKS_LinkClicked);
            // 
            // lblLanguage
            // 
            this.lblLanguage.Location = new System.Drawing.Point(24, 208);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(140, 24);
            this.lblLanguage.Text = "Language";
            this.lblLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbLanguages
            // 
            this.cmbLanguages.BackColor = System.Drawing.Color.FromArgb(19, 34, 66);
            this.cmbLanguages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguages.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbLanguages.ForeColor = System.Drawing.Color.White;
            this.cmbLanguages.Location = new System.Drawing.Point(170, 208);
            this.cmbLanguages.Name = "cmbLanguages";
            this.cmbLanguages.Size = new System.Drawing.Size(210, 24);
            this.cmbLanguages.TabIndex = 5;
            this.cmbLanguages.SelectedIndexChanged += new System.EventHandler(this.cmbLanguages_SelectedIndexChanged);
            // 
            // pnlFirstSep
            // 
            this.pnlFirstSep.BackColor = System.Drawing.Color.FromArgb(30, 50, 90);
            this.pnlFirstSep.Location = new System.Drawing.Point(20, 250);
            this.pnlFirstSep.Name = "pnlFirstSep";
            this.pnlFirstSep.Size = new System.Drawing.Size(360, 1);
            // 
            // lblAccEmail
            // 
            this.lblAccEmail.ForeColor = System.Drawing.Color.FromArgb(160, 170, 190);
            this.lblAccEmail.Location = new System.Drawing.Point(20, 266);
            this.lblAccEmail.Name = "lblAccEmail";
            this.lblAccEmail.Size = new System.Drawing.Size(144, 22);
            this.lblAccEmail.Text = "Account email";
            // 
            // lblEmailAddress
            // 
            this.lblEmailAddress.AutoEllipsis = true;
            this.lblEmailAddress.Location = new System.Drawing.Point(170, 266);
            this.lblEmailAddress.Name = "lblEmailAddress";
            this.lblEmailAddress.Size = new System.Drawing.Size(210, 22);
            this.lblEmailAddress.Text = "N/A";
            // 
            // lblAccountType
            // 
            this.lblAccountType.ForeColor = System.Drawing.Color.FromArgb(160, 170, 190);
            this.lblAccountType.Location = new System.Drawing.Point(20, 292);
            this.lblAccountType.Name = "lblAccountType";
            this.lblAccountType.Size = new System.Drawing.Size(144, 22);
            this.lblAccountType.Text = "Account type";
            // 
            // lblAccountTypeValue
            // 
            this.lblAccountTypeValue.Location = new System.Drawing.Point(170, 292);
            this.lblAccountTypeValue.Name = "lblAccountTypeValue";
            this.lblAccountTypeValue.Size = new System.Drawing.Size(210, 22);
            this.lblAccountTypeValue.Text = "Limited to 50 MB/day";
            // 
            // lnkSettingsGoUnlimited
            // 
            this.lnkSettingsGoUnlimited.AutoSize = true;
            this.lnkSettingsGoUnlimited.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lnkSettingsGoUnlimited.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkSettingsGoUnlimited.LinkColor = System.Drawing.Color.FromArgb(241, 191, 37);
            this.lnkSettingsGoUnlimited.Location = new System.Drawing.Point(170, 318);
            this.lnkSettingsGoUnlimited.Name = "lnkSettingsGoUnlimited";
            this.lnkSettingsGoUnlimited.Size = new System.Drawing.Size(98, 20);
            this.lnkSettingsGoUnlimited.TabIndex = 6;
            this.lnkSettingsGoUnlimited.TabStop = true;
            this.lnkSettingsGoUnlimited.Text = "Go Unlimited";
            this.lnkSettingsGoUnlimited.UseCompatibleTextRendering = true;
            this.lnkSettingsGoUnlimited.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSettingsGoUnlimited_LinkClicked);
            // 
            // lnkMyAccount
            // 
            this.lnkMyAccount.AutoSize = true;
            this.lnkMyAccount.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkMyAccount.LinkColor = System.Drawing.Color.FromArgb(62, 103, 183);
            this.lnkMyAccount.Location = new System.Drawing.Point(20, 360);
            this.lnkMyAccount.Name = "lnkMyAccount";
            this.lnkMyAccount.Size = new System.Drawing.Size(78, 20);
            this.lnkMyAccount.TabIndex = 7;
            this.lnkMyAccount.TabStop = true;
            this.lnkMyAccount.Text = "My Account";
            this.lnkMyAccount.UseCompatibleTextRendering = true;
            this.lnkMyAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMyAccount_LinkClicked);
            // 
            // btnLogOut
            // 
            this.btnLogOut.BackColor = System.Drawing.Color.FromArgb(11, 78, 207);
            this.btnLogOut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLogOut.FlatAppearance.BorderSize = 0;
            this.btnLogOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnLogOut.Location = new System.Drawing.Point(240, 352);
            this.btnLogOut.Name = "btnLogOut";
            this.btnLogOut.Size = new System.Drawing.Size(140, 34);
            this.btnLogOut.TabIndex = 8;
            this.btnLogOut.Text = "Sign in";
            this.btnLogOut.Click += new System.EventHandler(this.btnLogOut_Click);
            // 
            // pnlSecondSep
            // 
            this.pnlSecondSep.BackColor = System.Drawing.Color.FromArgb(30, 50, 90);
            this.pnlSecondSep.Location = new System.Drawing.Point(20, 404);
            this.pnlSecondSep.Name = "pnlSecondSep";
            this.pnlSecondSep.Size = new System.Drawing.Size(360, 1);
            // 
            // lblAbout
            // 
            this.lblAbout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblAbout.ForeColor = System.Drawing.Color.FromArgb(34, 123, 214);
            this.lblAbout.Location = new System.Drawing.Point(20, 420);
            this.lblAbout.Name = "lblAbout";
            this.lblAbout.Size = new System.Drawing.Size(360, 20);
            this.lblAbout.Text = "About DralaTor";
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(24, 446);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(356, 22);
            this.lblVersion.Text = "Version X";
            // 
            // pctbFindUpdate
            // 
            this.pctbFindUpdate.Image = global::Galrivik.VPN.UI.Properties.Resources.icon;
            this.pctbFindUpdate.Location = new System.Drawing.Point(152, 473);
            this.pctbFindUpdate.Name = "pctbFindUpdate";
            this.pctbFindUpdate.Size = new System.Drawing.Size(18, 18);
            this.pctbFindUpdate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pctbFindUpdate.Visible = false;
            // 
            // lnkUpdate
            // 
            this.lnkUpdate.AutoSize = true;
            this.lnkUpdate.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkUpdate.LinkColor = System.Drawing.Color.FromArgb(62, 103, 183);
            this.lnkUpdate.Location = new System.Drawing.Point(24, 472);
            this.lnkUpdate.Name = "lnkUpdate";
            this.lnkUpdate.Size = new System.Drawing.Size(121, 20);
            this.lnkUpdate.TabIndex = 9;
            this.lnkUpdate.TabStop = true;
            this.lnkUpdate.Text = "Check for updates";
            this.lnkUpdate.UseCompatibleTextRendering = true;
            this.lnkUpdate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUpdate_LinkClicked);
            // 
            // lnkPPTermsHelp
            // 
            this.lnkPPTermsHelp.AutoSize = true;
            this.lnkPPTermsHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lnkPPTermsHelp.ForeColor = System.Drawing.Color.FromArgb(160, 170, 190);
            this.lnkPPTermsHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkPPTermsHelp.LinkColor = System.Drawing.Color.FromArgb(62, 103, 183);
            this.lnkPPTermsHelp.Location = new System.Drawing.Point(95, 560);
            this.lnkPPTermsHelp.Name = "lnkPPTermsHelp";
            this.lnkPPTermsHelp.Size = new System.Drawing.Size(211, 18);
            this.lnkPPTermsHelp.TabIndex = 10;
            this.lnkPPTermsHelp.TabStop = true;
            this.lnkPPTermsHelp.Text = "Privacy Policy | Terms | Need Help?";
            this.lnkPPTermsHelp.UseCompatibleTextRendering = true;
            this.lnkPPTermsHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPPTermsHelp_LinkClicked);
            // 
            // tabConnect
            // 
            this.tabConnect.BackColor = System.Drawing.Color.FromArgb(0, 13, 39);
            this.tabConnect.Controls.Add(this.pnlConnect);
            this.tabConnect.Location = new System.Drawing.Point(4, 5);
            this.tabConnect.Name = "tabConnect";
            this.tabConnect.Size = new System.Drawing.Size(400, 600);
            this.tabConnect.Text = "Connect";
            this.tabConnect.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabConnect_MouseDown);
            // 
            // pnlConnect
            // 
            this.pnlConnect.Controls.Add(this.lblVPNOFF);
            this.pnlConnect.Controls.Add(this.lblVPNON);
            this.pnlConnect.Controls.Add(this.pctbReconnectAnimation);
            this.pnlConnect.Controls.Add(this.lblSinceConnected);
            this.pnlConnect.Controls.Add(this.btnConnect);
            this.pnlConnect.Controls.Add(this.lblIP);
            this.pnlConnect.Controls.Add(this.lblConnectionErrorMessage);
            this.pnlConnect.Controls.Add(this.lblLstLoc);
            this.pnlConnect.Controls.Add(this.pctbLocationFlag);
            this.pnlConnect.Controls.Add(this.lblLocation);
            this.pnlConnect.Controls.Add(this.btnLocations);
            this.pnlConnect.Controls.Add(this.lnkGoUnlimited);
            this.pnlConnect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConnect.Location = new System.Drawing.Point(0, 0);
            this.pnlConnect.Name = "pnlConnect";
            this.pnlConnect.Size = new System.Drawing.Size(400, 600);
            this.pnlConnect.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabConnect_MouseDown);
            // 
            // lblVPNOFF
            // 
            this.lblVPNOFF.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.lblVPNOFF.ForeColor = System.Drawing.Color.FromArgb(247, 70, 70);
            this.lblVPNOFF.Location = new System.Drawing.Point(50, 70);
            this.lblVPNOFF.Name = "lblVPNOFF";
            this.lblVPNOFF.Size = new System.Drawing.Size(300, 32);
            this.lblVPNOFF.Text = "VPN is OFF";
            this.lblVPNOFF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVPNON
            // 
            this.lblVPNON.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.lblVPNON.ForeColor = System.Drawing.Color.FromArgb(134, 255, 68);
            this.lblVPNON.Location = new System.Drawing.Point(50, 70);
            this.lblVPNON.Name = "lblVPNON";
            this.lblVPNON.Size = new System.Drawing.Size(300, 32);
            this.lblVPNON.Text = "VPN is ON";
            this.lblVPNON.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVPNON.Visible = false;
            // 
            // pctbReconnectAnimation
            // 
            this.pctbReconnectAnimation.Image = global::Galrivik.VPN.UI.Properties.Resources.icon;
            this.pctbReconnectAnimation.Location = new System.Drawing.Point(184, 70);
            this.pctbReconnectAnimation.Name = "pctbReconnectAnimation";
            this.pctbReconnectAnimation.Size = new System.Drawing.Size(32, 32);
            this.pctbReconnectAnimation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pctbReconnectAnimation.Visible = false;
            // 
            // lblSinceConnected
            // 
            this.lblSinceConnected.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lblSinceConnected.ForeColor = System.Drawing.Color.FromArgb(160, 170, 190);
            this.lblSinceConnected.Location = new System.Drawing.Point(50, 106);
            this.lblSinceConnected.Name = "lblSinceConnected";
            this.lblSinceConnected.Size = new System.Drawing.Size(300, 22);
            this.lblSinceConnected.Text = "00:00:00";
            this.lblSinceConnected.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnConnect
            // 
            this.btnConnect.BackColor = System.Drawing.Color.FromArgb(0, 13, 39);
            this.btnConnect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConnect.FlatAppearance.BorderSize = 0;
            this.btnConnect.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 13, 39);
            this.btnConnect.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 13, 39);
            this.btnConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.btnConnect.ForeColor = System.Drawing.Color.White;
            this.btnConnect.Location = new System.Drawing.Point(90, 144);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(220, 220);
            this.btnConnect.TabIndex = 0;
            this.btnConnect.Text = "CONNECT";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            this.btnConnect.Paint += new System.Windows.Forms.PaintEventHandler(this.btnConnect_Paint);
            this.btnConnect.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnConnect_mouseDown);
            this.btnConnect.MouseLeave += new System.EventHandler(this.btnConnect_MouseLeave);
            this.btnConnect.MouseHover += new System.EventHandler(this.btnConnect_MouseHover);
            this.btnConnect.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnConnect_mouseUp);
            // 
            // lblIP
            // 
            this.lblIP.ForeColor = System.Drawing.Color.FromArgb(160, 170, 190);
            this.lblIP.Location = new System.Drawing.Point(50, 374);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(300, 20);
            this.lblIP.Text = "IP: X";
            this.lblIP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblIP.Visible = false;
            // 
            // lblConnectionErrorMessage
            // 
            this.lblConnectionErrorMessage.ForeColor = System.Drawing.Color.FromArgb(247, 70, 70);
            this.lblConnectionErrorMessage.Location = new System.Drawing.Point(20, 396);
            this.lblConnectionErrorMessage.Name = "lblConnectionErrorMessage";
            this.lblConnectionErrorMessage.Size = new System.Drawing.Size(360, 40);
            this.lblConnectionErrorMessage.Text = "Connection failed!";
            this.lblConnectionErrorMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblConnectionErrorMessage.Visible = false;
            // 
            // lblLstLoc
            // 
            this.lblLstLoc.ForeColor = System.Drawing.Color.FromArgb(160, 170, 190);
            this.lblLstLoc.Location = new System.Drawing.Point(40, 450);
            this.lblLstLoc.Name = "lblLstLoc";
            this.lblLstLoc.Size = new System.Drawing.Size(320, 20);
            this.lblLstLoc.Text = "Last location";
            // 
            // pctbLocationFlag
            // 
            this.pctbLocationFlag.Image = global::Galrivik.VPN.UI.Properties.Resources.us;
            this.pctbLocationFlag.Location = new System.Drawing.Point(40, 476);
            this.pctbLocationFlag.Name = "pctbLocationFlag";
            this.pctbLocationFlag.Size = new System.Drawing.Size(32, 24);
            this.pctbLocationFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // lblLocation
            // 
            this.lblLocation.AutoEllipsis = true;
            this.lblLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblLocation.Location = new System.Drawing.Point(80, 476);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(236, 24);
            this.lblLocation.Text = "United States";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnLocations
            // 
            this.btnLocations.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLocations.FlatAppearance.BorderSize = 0;
            this.btnLocations.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLocations.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLocations.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLocations.Image = global::Galrivik.VPN.UI.Properties.Resources.locations_open;
            this.btnLocations.Location = new System.Drawing.Point(324, 472);
            this.btnLocations.Name = "btnLocations";
            this.btnLocations.Size = new System.Drawing.Size(36, 32);
            this.btnLocations.TabIndex = 1;
            this.btnLocations.Click += new System.EventHandler(this.btnLocations_Click);
            this.btnLocations.MouseEnter += new System.EventHandler(this.btnLocations_MouseEnter);
            this.btnLocations.MouseLeave += new System.EventHandler(this.btnLocations_MouseLeave);
            // 
            // lnkGoUnlimited
            // 
            this.lnkGoUnlimited.AutoSize = true;
            this.lnkGoUnlimited.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lnkGoUnlimited.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkGoUnlimited.LinkColor = System.Drawing.Color.FromArgb(241, 191, 37);
            this.lnkGoUnlimited.Location = new System.Drawing.Point(58, 545);
            this.lnkGoUnlimited.Name = "lnkGoUnlimited";
            this.lnkGoUnlimited.Size = new System.Drawing.Size(284, 21);
            this.lnkGoUnlimited.TabIndex = 2;
            this.lnkGoUnlimited.TabStop = true;
            this.lnkGoUnlimited.Text = "Go Unlimited - Special Sale Today";
            this.lnkGoUnlimited.UseCompatibleTextRendering = true;
            this.lnkGoUnlimited.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGoUnlimited_LinkClicked);
            // 
            // tabLocations
            // 
            this.tabLocations.BackColor = System.Drawing.Color.FromArgb(0, 13, 39);
            this.tabLocations.Controls.Add(this.pnlLocations);
            this.tabLocations.Location = new System.Drawing.Point(4, 5);
            this.tabLocations.Name = "tabLocations";
            this.tabLocations.Size = new System.Drawing.Size(400, 600);
            this.tabLocations.Text = "Locations";
            this.tabLocations.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabLocations_MouseDown);
            // 
            // pnlLocations
            // 
            this.pnlLocations.Controls.Add(this.lblLocations);
            this.pnlLocations.Controls.Add(this.btnLocationClose);
            this.pnlLocations.Controls.Add(this.pnlSearch);
            this.pnlLocations.Controls.Add(this.dtgvLocations);
            this.pnlLocations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLocations.Location = new System.Drawing.Point(0, 0);
            this.pnlLocations.Name = "pnlLocations";
            this.pnlLocations.Size = new System.Drawing.Size(400, 600);
            this.pnlLocations.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabLocations_MouseDown);
            // 
            // lblLocations
            // 
            this.lblLocations.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.lblLocations.Location = new System.Drawing.Point(20, 12);
            this.lblLocations.Name = "lblLocations";
            this.lblLocations.Size = new System.Drawing.Size(330, 30);
            this.lblLocations.Text = "Please select a location";
            // 
            // btnLocationClose
            // 
            this.btnLocationClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLocationClose.FlatAppearance.BorderSize = 0;
            this.btnLocationClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLocationClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLocationClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLocationClose.Image = global::Galrivik.VPN.UI.Properties.Resources.close;
            this.btnLocationClose.Location = new System.Drawing.Point(360, 15);
            this.btnLocationClose.Name = "btnLocationClose";
            this.btnLocationClose.Size = new System.Drawing.Size(24, 24);
            this.btnLocationClose.TabIndex = 2;
            this.btnLocationClose.Click += new System.EventHandler(this.btnLocationClose_Click);
            // 
            // pnlSearch
            // 
            this.pnlSearch.BackColor = System.Drawing.Color.FromArgb(30, 50, 90);
            this.pnlSearch.Controls.Add(this.pnlSearchSquare);
            this.pnlSearch.Location = new System.Drawing.Point(20, 54);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Padding = new System.Windows.Forms.Padding(1);
            this.pnlSearch.Size = new System.Drawing.Size(360, 38);
            // 
            // pnlSearchSquare
            // 
            this.pnlSearchSquare.BackColor = System.Drawing.Color.FromArgb(19, 34, 66);
            this.pnlSearchSquare.Controls.Add(this.pctbSearch);
            this.pnlSearchSquare.Controls.Add(this.txtSearch);
            this.pnlSearchSquare.Controls.Add(this.lnkClear);
            this.pnlSearchSquare.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSearchSquare.Location = new System.Drawing.Point(1, 1);
            this.pnlSearchSquare.Name = "pnlSearchSquare";
            this.pnlSearchSquare.Size = new System.Drawing.Size(358, 36);
            // 
            // pctbSearch
            // 
            this.pctbSearch.Image = global::Galrivik.VPN.UI.Properties.Resources.icon;
            this.pctbSearch.Location = new System.Drawing.Point(10, 10);
            this.pctbSearch.Name = "pctbSearch";
            this.pctbSearch.Size = new System.Drawing.Size(16, 16);
            this.pctbSearch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // txtSearch
            // 
            this.txtSearch.BackColor = System.Drawing.Color.FromArgb(19, 34, 66);
            this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.txtSearch.ForeColor = System.Drawing.Color.White;
            this.txtSearch.Location = new System.Drawing.Point(34, 8);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(254, 20);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyUp);
            // 
            // lnkClear
            // 
            this.lnkClear.AutoSize = true;
            this.lnkClear.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkClear.LinkColor = System.Drawing.Color.FromArgb(62, 103, 183);
            this.lnkClear.Location = new System.Drawing.Point(312, 8);
            this.lnkClear.Name = "lnkClear";
            this.lnkClear.Size = new System.Drawing.Size(38, 20);
            this.lnkClear.TabIndex = 1;
            this.lnkClear.TabStop = true;
            this.lnkClear.Text = "Clear";
            this.lnkClear.UseCompatibleTextRendering = true;
            this.lnkClear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkClear_LinkClicked);
            // 
            // dtgvLocations
            // 
            this.dtgvLocations.AllowUserToAddRows = false;
            this.dtgvLocations.AllowUserToDeleteRows = false;
            this.dtgvLocations.AllowUserToResizeColumns = false;
            this.dtgvLocations.AllowUserToResizeRows = false;
            this.dtgvLocations.BackgroundColor = System.Drawing.Color.FromArgb(0, 13, 39);
            this.dtgvLocations.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dtgvLocations.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dtgvLocations.ColumnHeadersVisible = false;
            this.dtgvLocations.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Flag,
            this.LocName,
            this.CountryCode,
            this.ID,
            this.SortCol});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(0, 13, 39);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(11, 78, 207);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dtgvLocations.DefaultCellStyle = dataGridViewCellStyle2;
            this.dtgvLocations.GridColor = System.Drawing.Color.FromArgb(0, 13, 39);
            this.dtgvLocations.Location = new System.Drawing.Point(20, 104);
            this.dtgvLocations.MultiSelect = false;
            this.dtgvLocations.Name = "dtgvLocations";
            this.dtgvLocations.ReadOnly = true;
            this.dtgvLocations.RowHeadersVisible = false;
            this.dtgvLocations.RowTemplate.Height = 36;
            this.dtgvLocations.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtgvLocations.Size = new System.Drawing.Size(360, 480);
            this.dtgvLocations.TabIndex = 1;
            this.dtgvLocations.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtgvLocations_CellClick);
            this.dtgvLocations.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dtgvLocations_KeyUp);
            // 
            // Flag
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = null;
            this.Flag.DefaultCellStyle = dataGridViewCellStyle1;
            this.Flag.HeaderText = "Flag";
            this.Flag.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.Flag.Name = "Flag";
            this.Flag.Width = 48;
            // 
            // LocName
            // 
            this.LocName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.LocName.HeaderText = "Location";
            this.LocName.Name = "LocName";
            // 
            // CountryCode
            // 
            this.CountryCode.HeaderText = "CountryCode";
            this.CountryCode.Name = "CountryCode";
            this.CountryCode.Visible = false;
            // 
            // ID
            // 
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.Visible = false;
            // 
            // SortCol
            // 
            this.SortCol.HeaderText = "SortCol";
            this.SortCol.Name = "SortCol";
            this.SortCol.Visible = false;
            // 
            // tabWait
            // 
            this.tabWait.BackColor = System.Drawing.Color.FromArgb(0, 13, 39);
            this.tabWait.Controls.Add(this.pctbWaitAnimation);
            this.tabWait.Controls.Add(this.lblWaitError);
            this.tabWait.Controls.Add(this.lnkDownloadInstaller);
            this.tabWait.Location = new System.Drawing.Point(4, 5);
            this.tabWait.Name = "tabWait";
            this.tabWait.Size = new System.Drawing.Size(400, 600);
            this.tabWait.Text = "Please Wait";
            this.tabWait.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabWait_MouseDown);
            // 
            // pctbWaitAnimation
            // 
            this.pctbWaitAnimation.Image = global::Galrivik.VPN.UI.Properties.Resources.icon;
            this.pctbWaitAnimation.Location = new System.Drawing.Point(168, 210);
            this.pctbWaitAnimation.Name = "pctbWaitAnimation";
            this.pctbWaitAnimation.Size = new System.Drawing.Size(64, 64);
            this.pctbWaitAnimation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // lblWaitError
            // 
            this.lblWaitError.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblWaitError.Location = new System.Drawing.Point(20, 290);
            this.lblWaitError.Name = "lblWaitError";
            this.lblWaitError.Size = new System.Drawing.Size(360, 50);
            this.lblWaitError.Text = "Error";
            this.lblWaitError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lnkDownloadInstaller
            // 
            this.lnkDownloadInstaller.AutoSize = true;
            this.lnkDownloadInstaller.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lnkDownloadInstaller.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkDownloadInstaller.LinkColor = System.Drawing.Color.FromArgb(62, 103, 183);
            this.lnkDownloadInstaller.Location = new System.Drawing.Point(28, 355);
            this.lnkDownloadInstaller.Name = "lnkDownloadInstaller";
            this.lnkDownloadInstaller.Size = new System.Drawing.Size(344, 21);
            this.lnkDownloadInstaller.TabIndex = 0;
            this.lnkDownloadInstaller.TabStop = true;
            this.lnkDownloadInstaller.Text = "Something is wrong, please reinstall DralaTor!";
            this.lnkDownloadInstaller.UseCompatibleTextRendering = true;
            this.lnkDownloadInstaller.Visible = false;
            this.lnkDownloadInstaller.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDownloadInstaller_LinkClicked);
            // 
            // tabSignup
            // 
            this.tabSignup.BackColor = System.Drawing.Color.FromArgb(0, 13, 39);
            this.tabSignup.Controls.Add(this.lblSignupForFree);
            this.tabSignup.Controls.Add(this.pnlSignupName);
            this.tabSignup.Controls.Add(this.pnlSignupEmail);
            this.tabSignup.Controls.Add(this.pnlSignupPassword);
            this.tabSignup.Controls.Add(this.btnCreateAccount);
            this.tabSignup.Controls.Add(this.lblCreateError);
            this.tabSignup.Controls.Add(this.lblAlreadyHaveAccount);
            this.tabSignup.Controls.Add(this.lnkSignIn);
            this.tabSignup.Controls.Add(this.lnkActivateForgotPassword);
            this.tabSignup.Location = new System.Drawing.Point(4, 5);
            this.tabSignup.Name = "tabSignup";
            this.tabSignup.Size = new System.Drawing.Size(400, 600);
            this.tabSignup.Text = "Sign up";
            this.tabSignup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabSignup_MouseDown);
            // 
            // lblSignupForFree
            // 
            this.lblSignupForFree.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.lblSignupForFree.Location = new System.Drawing.Point(10, 90);
            this.lblSignupForFree.Name = "lblSignupForFree";
            this.lblSignupForFree.Size = new System.Drawing.Size(380, 40);
            this.lblSignupForFree.Text = "Sign up for FREE DralaTor";
            this.lblSignupForFree.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlSignupName
            // 
            this.pnlSignupName.BackColor = System.Drawing.Color.FromArgb(19, 34, 66);
            this.pnlSignupName.Controls.Add(this.pctbSignupNameError);
            this.pnlSignupName.Controls.Add(this.lblSignupName);
            this.pnlSignupName.Controls.Add(this.txtSignupName);
            this.pnlSignupName.Location = new System.Drawing.Point(50, 160);
            this.pnlSignupName.Name = "pnlSignupName";
            this.pnlSignupName.Size = new System.Drawing.Size(300, 40);
            this.pnlSignupName.TabIndex = 0;
            this.pnlSignupName.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlSignupName_MouseClick);
            // 
            // pctbSignupNameError
            // 
            this.pctbSignupNameError.Image = global::Galrivik.VPN.UI.Properties.Resources.icon;
            this.pctbSignupNameError.Location = new System.Drawing.Point(274, 12);
            this.pctbSignupNameError.Name = "pctbSignupNameError";
            this.pctbSignupNameError.Size = new System.Drawing.Size(16, 16);
            this.pctbSignupNameError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pctbSignupNameError.Visible = false;
            // 
            // lblSignupName
            // 
            this.lblSignupName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lblSignupName.ForeColor = System.Drawing.Color.FromArgb(140, 150, 170);
            this.lblSignupName.Location = new System.Drawing.Point(10, 10);
            this.lblSignupName.Name = "lblSignupName";
            this.lblSignupName.Size = new System.Drawing.Size(256, 20);
            this.lblSignupName.Text = "Name";
            this.lblSignupName.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblSignupName_MouseClick);
            // 
            // txtSignupName
            // 
            this.txtSignupName.BackColor = System.Drawing.Color.FromArgb(19, 34, 66);
            this.txtSignupName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSignupName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.txtSignupName.ForeColor = System.Drawing.Color.White;
            this.txtSignupName.Location = new System.Drawing.Point(10, 10);
            this.txtSignupName.Name = "txtSignupName";
            this.txtSignupName.Size = new System.Drawing.Size(256, 20);
            this.txtSignupName.TabIndex = 0;
            this.txtSignupName.Enter += new System.EventHandler(this.txtSignupName_Enter);
            this.txtSignupName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSignupName_KeyUp);
            this.txtSignupName.Leave += new System.EventHandler(this.txtSignupName_Leave);
            // 
            // pnlSignupEmail
            // 
            this.pnlSignupEmail.BackColor = System.Drawing.Color.FromArgb(19, 34, 66);
            this.pnlSignupEmail.Controls.Add(this.pctbSignupEmailError);
            this.pnlSignupEmail.Controls.Add(this.lblSignupEmail);
            this.pnlSignupEmail.Controls.Add(this.txtSignupEmail);
            this.pnlSignupEmail.Location = new System.Drawing.Point(50, 215);
            this.pnlSignupEmail.Name = "pnlSignupEmail";
            this.pnlSignupEmail.Size = new System.Drawing.Size(300, 40);
            this.pnlSignupEmail.TabIndex = 1;
            this.pnlSignupEmail.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlSignupEmail_MouseClick);
            // 
            // pctbSignupEmailError
            // 
            this.pctbSignupEmailError.Image = global::Galrivik.VPN.UI.Properties.Resources.icon;
            this.pctbSignupEmailError.Location = new System.Drawing.Point(274, 12);
            this.pctbSignupEmailError.Name = "pctbSignupEmailError";
            this.pctbSignupEmailError.Size = new System.Drawing.Size(16, 16);
            this.pctbSignupEmailError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pctbSignupEmailError.Visible = false;
            // 
            // lblSignupEmail
            // 
            this.lblSignupEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lblSignupEmail.ForeColor = System.Drawing.Color.FromArgb(140, 150, 170);
            this.lblSignupEmail.Location = new System.Drawing.Point(10, 10);
            this.lblSignupEmail.Name = "lblSignupEmail";
            this.lblSignupEmail.Size = new System.Drawing.Size(256, 20);
            this.lblSignupEmail.Text = "Email";
            this.lblSignupEmail.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblSignupEmail_MouseClick);
            // 
            // txtSignupEmail
            // 
            this.txtSignupEmail.BackColor = System.Drawing.Color.FromArgb(19, 34, 66);
            this.txtSignupEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSignupEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.txtSignupEmail.ForeColor = System.Drawing.Color.White;
            this.txtSignupEmail.Location = new System.Drawing.Point(10, 10);
            this.txtSignupEmail.Name = "txtSignupEmail";
            this.txtSignupEmail.Size = new System.Drawing.Size(256, 20);
            this.txtSignupEmail.TabIndex = 0;
            this.txtSignupEmail.Enter += new System.EventHandler(this.txtSignupEmail_Enter);
            this.txtSignupEmail.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSignupEmail_KeyUp);
            this.txtSignupEmail.Leave += new System.EventHandler(this.txtSignupEmail_Leave);
            // 
            // pnlSignupPassword
            // 
            this.pnlSignupPassword.BackColor = System.Drawing.Color.FromArgb(19, 34, 66);
            this.pnlSignupPassword.Controls.Add(this.pctbSignupPasswordError);
            this.pnlSignupPassword.Controls.Add(this.lblSignupPassword);
            this.pnlSignupPassword.Controls.Add(this.txtSignupPassword);
            this.pnlSignupPassword.Location = new System.Drawing.Point(50, 270);
            this.pnlSignupPassword.Name = "pnlSignupPassword";
            this.pnlSignupPassword.Size = new System.Drawing.Size(300, 40);
            this.pnlSignupPassword.TabIndex = 2;
            this.pnlSignupPassword.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlSignupPassword_MouseClick);
            // 
            // pctbSignupPasswordError
            // 
            this.pctbSignupPasswordError.Image = global::Galrivik.VPN.UI.Properties.Resources.icon;
            this.pctbSignupPasswordError.Location = new System.Drawing.Point(274, 12);
            this.pctbSignupPasswordError.Name = "pctbSignupPasswordError";
            this.pctbSignupPasswordError.Size = new System.Drawing.Size(16, 16);
            this.pctbSignupPasswordError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pctbSignupPasswordError.Visible = false;
            // 
            // lblSignupPassword
            // 
            this.lblSignupPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lblSignupPassword.ForeColor = System.Drawing.Color.FromArgb(140, 150, 170);
            this.lblSignupPassword.Location = new System.Drawing.Point(10, 10);
            this.lblSignupPassword.Name = "lblSignupPassword";
            this.lblSignupPassword.Size = new System.Drawing.Size(256, 20);
            this.lblSignupPassword.Text = "Password";
            this.lblSignupPassword.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblSignupPassword_MouseClick);
            // 
            // txtSignupPassword
            // 
            this.txtSignupPassword.BackColor = System.Drawing.Color.FromArgb(19, 34, 66);
            this.txtSignupPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSignupPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.txtSignupPassword.ForeColor = System.Drawing.Color.White;
            this.txtSignupPassword.Location = new System.Drawing.Point(10, 10);
            this.txtSignupPassword.Name = "txtSignupPassword";
            this.txtSignupPassword.PasswordChar = '*';
            this.txtSignupPassword.Size = new System.Drawing.Size(256, 20);
            this.txtSignupPassword.TabIndex = 0;
            this.txtSignupPassword.Enter += new System.EventHandler(this.txtSignupPassword_Enter);
            this.txtSignupPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSignupPassword_KeyUp);
            this.txtSignupPassword.Leave += new System.EventHandler(this.txtSignupPassword_Leave);
            // 
            // btnCreateAccount
            // 
            this.btnCreateAccount.BackColor = System.Drawing.Color.FromArgb(11, 78, 207);
            this.btnCreateAccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCreateAccount.FlatAppearance.BorderSize = 0;
            this.btnCreateAccount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreateAccount.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnCreateAccount.ForeColor = System.Drawing.Color.White;
            this.btnCreateAccount.Location = new System.Drawing.Point(50, 335);
            this.btnCreateAccount.Name = "btnCreateAccount";
            this.btnCreateAccount.Size = new System.Drawing.Size(300, 50);
            this.btnCreateAccount.TabIndex = 3;
            this.btnCreateAccount.Text = "Create Account";
            this.btnCreateAccount.Click += new System.EventHandler(this.btnCreateAccount_Click);
            // 
            // lblCreateError
            // 
            this.lblCreateError.ForeColor = System.Drawing.Color.FromArgb(247, 70, 70);
            this.lblCreateError.Location = new System.Drawing.Point(20, 392);
            this.lblCreateError.Name = "lblCreateError";
            this.lblCreateError.Size = new System.Drawing.Size(360, 44);
            this.lblCreateError.Text = "Create account failed. Please check your internet connection!";
            this.lblCreateError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCreateError.Visible = false;
            // 
            // lblAlreadyHaveAccount
            // 
            this.lblAlreadyHaveAccount.ForeColor = System.Drawing.Color.FromArgb(160, 170, 190);
            this.lblAlreadyHaveAccount.Location = new System.Drawing.Point(50, 460);
            this.lblAlreadyHaveAccount.Name = "lblAlreadyHaveAccount";
            this.lblAlreadyHaveAccount.Size = new System.Drawing.Size(300, 22);
            this.lblAlreadyHaveAccount.Text = "Already have an account?";
            this.lblAlreadyHaveAccount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lnkSignIn
            // 
            this.lnkSignIn.AutoSize = true;
            this.lnkSignIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lnkSignIn.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkSignIn.LinkColor = System.Drawing.Color.FromArgb(62, 103, 183);
            this.lnkSignIn.Location = new System.Drawing.Point(169, 484);
            this.lnkSignIn.Name = "lnkSignIn";
            this.lnkSignIn.Size = new System.Drawing.Size(62, 21);
            this.lnkSignIn.TabIndex = 4;
            this.lnkSignIn.TabStop = true;
            this.lnkSignIn.Text = "Sign in";
            this.lnkSignIn.UseCompatibleTextRendering = true;
            this.lnkSignIn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSignIn_LinkClicked);
            // 
            // lnkActivateForgotPassword
            // 
            this.lnkActivateForgotPassword.AutoSize = true;
            this.lnkActivateForgotPassword.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkActivateForgotPassword.LinkColor = System.Drawing.Color.FromArgb(62, 103, 183);
            this.lnkActivateForgotPassword.Location = new System.Drawing.Point(125, 525);
            this.lnkActivateForgotPassword.Name = "lnkActivateForgotPassword";
            this.lnkActivateForgotPassword.Size = new System.Drawing.Size(150, 20);
            this.lnkActivateForgotPassword.TabIndex = 5;
            this.lnkActivateForgotPassword.TabStop = true;
            this.lnkActivateForgotPassword.Text = "Forgot your password?";
            this.lnkActivateForgotPassword.UseCompatibleTextRendering = true;
            this.lnkActivateForgotPassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkActivateForgotPassword_LinkClicked);
            // 
            // tabActivate
            // 
            this.tabActivate.BackColor = System.Drawing.Color.FromArgb(0, 13, 39);
            this.tabActivate.Controls.Add(this.pctbLimit);
            this.tabActivate.Controls.Add(this.lblBandwidthExceeded);
            this.tabActivate.Controls.Add(this.lblExceededDetails);
            this.tabActivate.Controls.Add(this.btnActivate);
            this.tabActivate.Controls.Add(this.lblActivateErrorMessage);
            this.tabActivate.Location = new System.Drawing.Point(4, 5);
            this.tabActivate.Name = "tabActivate";
            this.tabActivate.Size = new System.Drawing.Size(400, 600);
            this.tabActivate.Text = "Activate Now";
            this.tabActivate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabActivate_MouseDown);
            // 
            // pctbLimit
            // 
            this.pctbLimit.Image = global::Galrivik.VPN.UI.Properties.Resources.icon;
            this.pctbLimit.Location = new System.Drawing.Point(150, 90);
            this.pctbLimit.Name = "pctbLimit";
            this.pctbLimit.Size = new System.Drawing.Size(100, 100);
            this.pctbLimit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // lblBandwidthExceeded
            // 
            this.lblBandwidthExceeded.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.lblBandwidthExceeded.ForeColor = System.Drawing.Color.FromArgb(241, 191, 37);
            this.lblBandwidthExceeded.Location = new System.Drawing.Point(10, 210);
            this.lblBandwidthExceeded.Name = "lblBandwidthExceeded";
            this.lblBandwidthExceeded.Size = new System.Drawing.Size(380, 36);
            this.lblBandwidthExceeded.Text = "Bandwidth Limit Exceeded";
            this.lblBandwidthExceeded.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExceededDetails
            // 
            this.lblExceededDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lblExceededDetails.Location = new System.Drawing.Point(30, 256);
            this.lblExceededDetails.Name = "lblExceededDetails";
            this.lblExceededDetails.Size = new System.Drawing.Size(340, 110);
            this.lblExceededDetails.Text = "You have exceeded the 50 MB/day bandwidth limit of your free version. Upgrade now for unlimited access to all our premium locations.";
            this.lblExceededDetails.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnActivate
            // 
            this.btnActivate.BackColor = System.Drawing.Color.FromArgb(11, 78, 207);
            this.btnActivate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnActivate.FlatAppearance.BorderSize = 0;
            this.btnActivate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnActivate.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.btnActivate.ForeColor = System.Drawing.Color.White;
            this.btnActivate.Location = new System.Drawing.Point(25, 390);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new System.Drawing.Size(350, 60);
            this.btnActivate.TabIndex = 0;
            this.btnActivate.Text = "Activate Now";
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // lblActivateErrorMessage
            // 
            this.lblActivateErrorMessage.ForeColor = System.Drawing.Color.FromArgb(247, 70, 70);
            this.lblActivateErrorMessage.Location = new System.Drawing.Point(20, 460);
            this.lblActivateErrorMessage.Name = "lblActivateErrorMessage";
            this.lblActivateErrorMessage.Size = new System.Drawing.Size(360, 24);
            this.lblActivateErrorMessage.Text = "Can't open browser!";
            this.lblActivateErrorMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblActivateErrorMessage.Visible = false;
            // 
            // pnlUpperRight
            // 
            this.pnlUpperRight.Controls.Add(this.btnSettings);
            this.pnlUpperRight.Controls.Add(this.btnMinimize);
            this.pnlUpperRight.Controls.Add(this.btnClose);
            this.pnlUpperRight.Location = new System.Drawing.Point(296, 0);
            this.pnlUpperRight.Name = "pnlUpperRight";
            this.pnlUpperRight.Size = new System.Drawing.Size(104, 40);
            this.pnlUpperRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlUpperRight_MouseDown);
            // 
            // btnSettings
            // 
            this.btnSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSettings.FlatAppearance.BorderSize = 0;
            this.btnSettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSettings.Image = global::Galrivik.VPN.UI.Properties.Resources.settings;
            this.btnSettings.Location = new System.Drawing.Point(8, 8);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(24, 24);
            this.btnSettings.TabIndex = 0;
            this.btnSettings.TabStop = false;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            this.btnSettings.MouseEnter += new System.EventHandler(this.btnSettings_MouseEnter);
            this.btnSettings.MouseLeave += new System.EventHandler(this.btnSettings_MouseLeave);
            // 
            // btnMinimize
            // 
            this.btnMinimize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMinimize.FlatAppearance.BorderSize = 0;
            this.btnMinimize.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnMinimize.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnMinimize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMinimize.Image = global::Galrivik.VPN.UI.Properties.Resources.minimize;
            this.btnMinimize.Location = new System.Drawing.Point(40, 8);
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.Size = new System.Drawing.Size(24, 24);
            this.btnMinimize.TabIndex = 1;
            this.btnMinimize.TabStop = false;
            this.btnMinimize.Click += new System.EventHandler(this.btnMinimize_Click);
            this.btnMinimize.MouseEnter += new System.EventHandler(this.btnMinimize_MouseEnter);
            this.btnMinimize.MouseLeave += new System.EventHandler(this.btnMinimize_MouseLeave);
            // 
            // btnClose
            // 
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Image = global::Galrivik.VPN.UI.Properties.Resources.close;
            this.btnClose.Location = new System.Drawing.Point(72, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(24, 24);
            this.btnClose.TabIndex = 2;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseEnter += new System.EventHandler(this.btnClose_MouseEnter);
            this.btnClose.MouseLeave += new System.EventHandler(this.btnClose_MouseLeave);
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(400, 600);
            this.pnlMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlMain_MouseDown);
            // 
            // notifyIconSystray
            // 
            this.notifyIconSystray.Icon = global::Galrivik.VPN.UI.Properties.Resources.syst_off;
            this.notifyIconSystray.Text = "DralaTor - Not connected";
            this.notifyIconSystray.Visible = true;
            this.notifyIconSystray.BalloonTipClicked += new System.EventHandler(this.notifyIconSystray_BalloonTipClicked);
            this.notifyIconSystray.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIconSystray_MouseDoubleClick);
            // 
            // tmrSinceConnected
            // 
            this.tmrSinceConnected.Interval = 1000;
            this.tmrSinceConnected.Tick += new System.EventHandler(this.tmrSinceConnected_Tick);
            // 
            // tmrTrialReminder
            // 
            this.tmrTrialReminder.Interval = 10000;
            this.tmrTrialReminder.Tick += new System.EventHandler(this.tmrTrialReminder_Tick);
            // 
            // tmrBP
            // 
            this.tmrBP.Interval = 30000;
            this.tmrBP.Tick += new System.EventHandler(this.tmrBP_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(0, 13, 39);
            this.ClientSize = new System.Drawing.Size(400, 600);
            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.pnlUpperRight);
            this.Controls.Add(this.pnlMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = global::Galrivik.VPN.UI.Properties.Resources.syst_off;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DralaTor";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.tabControlMain.ResumeLayout(false);
            this.tabSignIn.ResumeLayout(false);
            this.tabSignIn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbLogo)).EndInit();
            this.pnlEmail.ResumeLayout(false);
            this.pnlEmail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbErrorEmail)).EndInit();
            this.pnlPassword.ResumeLayout(false);
            this.pnlPassword.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbErrorPassword)).EndInit();
            this.tabSettings.ResumeLayout(false);
            this.pnlSettings.ResumeLayout(false);
            this.pnlSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbFindUpdate)).EndInit();
            this.tabConnect.ResumeLayout(false);
            this.pnlConnect.ResumeLayout(false);
            this.pnlConnect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbReconnectAnimation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctbLocationFlag)).EndInit();
            this.tabLocations.ResumeLayout(false);
            this.pnlLocations.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearchSquare.ResumeLayout(false);
            this.pnlSearchSquare.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtgvLocations)).EndInit();
            this.tabWait.ResumeLayout(false);
            this.tabWait.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbWaitAnimation)).EndInit();
            this.tabSignup.ResumeLayout(false);
            this.tabSignup.PerformLayout();
            this.pnlSignupName.ResumeLayout(false);
            this.pnlSignupName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbSignupNameError)).EndInit();
            this.pnlSignupEmail.ResumeLayout(false);
            this.pnlSignupEmail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbSignupEmailError)).EndInit();
            this.pnlSignupPassword.ResumeLayout(false);
            this.pnlSignupPassword.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbSignupPasswordError)).EndInit();
            this.tabActivate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctbLimit)).EndInit();
            this.pnlUpperRight.ResumeLayout(false);
            this.pnlUpperRight.BringToFront();
            this.ResumeLayout(false);
        }
    
        public delegate void PipeMessageDelegate(string NewMessage);

        /// <summary>
        /// Represents the connection state of the form.
        /// </summary>
        enum ConnectTabState
        {
            ConnectRequest,
            Connected,
            Connecting,
            Disconnected,
            DisconectRequest,
            Disconnecting,
            Reconnecting,
            Closing,
        }

        struct Angle
        {
            internal const float Up = 20, Down = 200;
        }
     
        public struct ButtonColors
        {
            public static System.Drawing.Color BUTTON_COLOR
                = System.Drawing.Color.FromArgb(0, 13, 39);
            public static System.Drawing.Color BUTTON_HOVER
                = System.Windows.Forms.ControlPaint.Dark(System.Drawing.Color.FromArgb(0, 13, 39));
            public static System.Drawing.Color BUTTON_EDGE
                = System.Drawing.Color.FromArgb(0, 20, 50);
            public static System.Drawing.Color BUTTON_EDGE_DARK
                = System.Drawing.Color.FromArgb(0, 30, 50);
           public static System.Drawing.Color DISCONNECT
                = System.Drawing.Color.FromArgb(247, 70, 70);
            public static System.Drawing.Color BUTTON_MARGIN
                = System.Drawing.Color.FromArgb(134, 255, 68);
        }

    }
}
