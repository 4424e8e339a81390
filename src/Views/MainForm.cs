/*
 * Main window of the VPN client. The constructor first loads saved settings from the registry into
 * AppProperties, then sets up localization, the VPN SDK wrapper and its event handlers, the tray
 * menu, a pipe server and connection watching, in that order. LoadAppProperties decodes several
 * stored values using AppProperties.ISN as the key, and clears the daily traffic count when the
 * saved connection date is not today. The rest of the file draws btnConnect as a round button: the
 * mouse handlers set the light angle and a press offset, and btnConnect_Paint reads them along
 * with the connection state.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System;
using System.Drawing;
using Galrivik.VPN.UI.SDK;
using Galrivik.VPN.UI.Utilities;

using System.Net.NetworkInformation;
using Newtonsoft.Json;
using System.Threading;
using System.Drawing.Drawing2D;

namespace Galrivik.VPN.UI.Views
{
    public partial class MainForm : Form
    {
        private PipeServer _pipeServer;
        public List<NetworkInterface> wirelessAdapters;
        public List<NetworkInterface> allUpAdapters;

        /// <summary>
        /// InitializeComponent runs first so the controls exist before anything touches them.
        /// LoadAppProperties runs before the other steps, so values such as LanguageId are already
        /// in AppProperties when localization and SDK setup run.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            LoadAppProperties();
            InitializeLocalization();
            InitializeSDK();
            InitializeContextMenu();
            createPipeServerObject();
            InitializeConnectionWatch();
        }

        /// <summary>
        /// Creates a new wrapper and attaches every handler before InitializeAtomSDK is called, so
        /// events raised during or right after initialization, such as AtomSDKInitialized, reach a
        /// handler.
        /// </summary>
        public void InitializeSDK()
        {
            VPNWrapper = new DralaTorWrapper();
            VPNWrapper.Disconnected += VpnWrapper_Disconnected;
            VPNWrapper.Connected += VPNWrapper_Connected;
            VPNWrapper.Reconnecting += VpnWrapper_Reconnecting;
            VPNWrapper.ConnectException += VPNWrapper_ConnectException;
            VPNWrapper.VPNRemainingTrafficExceeded += VpnWrapper_VPNRemainingTrafficExceeded;
            VPNWrapper.AtomDependenciesMissing += VpnWrapper_AtomDependenciesMissing;
            VPNWrapper.AtomSDKInitialized += VpnWrapper_AtomSDKInitialized;

            VPNWrapper.InitializeAtomSDK();
        }

        // ************************************
        // Load the Application initial params
        // ************************************
        private void LoadAppProperties()
        {
            // The first three values come from the uninstall registry key and the later ones from
            // the app key. ISN must be read before any EncryptDecrypt call below, because it is
            // passed as the key for all of them.
            AppProperties.DistributionId = AppProperties.GetUninstallRegString(AppProperties.RegKeys.DISTRIBUTION_ID);
            AppProperties.UserClass = AppProperties.GetUninstallRegString(AppProperties.RegKeys.USER_CLASS);
            AppProperties.ISN = AppProperties.GetUninstallRegString(AppProperties.RegKeys.ISN) ?? string.Empty;
            AppProperties.ApplicationVersion = AppProperties.GetApplicationVersion();
            AppProperties.OsVer = AppProperties.GetOSVersion();
            AppProperties.OsArchitecture = AppProperties.Is64Bit() ? "x64" : "x86";

            // The value is read twice. LanguageId is only overwritten when a non-empty value is
            // stored; otherwise it keeps whatever it already held.
            if (!string.IsNullOrEmpty(AppProperties.GetAppRegString(AppProperties.RegKeys.LANGUAGEID, true)))
            {
                AppProperties.LanguageId = AppProperties.GetAppRegString(AppProperties.RegKeys.LANGUAGEID, true);
            }

            // saved parmas from registry
            AppProperties.MinimizeWhenConnected =
                AppProperties.GetAppRegString(AppProperties.RegKeys.MINIMIZEWHENCONNECTED, true) ?? string.Empty;

            // defaultLastLocation is a property initializer, so it is already "us" when the
            // constructor body calls this method.
            AppProperties.LastLocation = AppProperties.GetAppRegString(AppProperties.RegKeys.LASTLOCATION, true) ?? defaultLastLocation;

            AppProperties.UUID = AppProperties.GetAppRegString(AppProperties.RegKeys.UUID, true) ?? string.Empty;

            AppProperties.PID = AppProperties.GetAppRegString(AppProperties.RegKeys.PID, true) ?? string.Empty;

            AppProperties.DwdID = AppProperties.GetAppRegString(AppProperties.RegKeys.DwdID, true) ?? string.Empty;
            AppProperties.DwdIDCons = AppProperties.GetAppRegString(AppProperties.RegKeys.DwdIDCons, true) ?? string.Empty;

            // Every stored text other than exactly "false" or "0" counts as true, and the match is
            // case-sensitive: "False" or "no" give true. When nothing is stored, KillSwitch
            // defaults to false and the other four flags default to true.
            var falseEquivalents = new List<string> { "false", "0" };
            AppProperties.KillSwitch = !falseEquivalents.Contains(AppProperties.GetAppRegString(AppProperties.RegKeys.KILLSWITCH, true) ?? "false");
            AppProperties.ShowOffer = !falseEquivalents.Contains(AppProperties.GetAppRegString(AppProperties.RegKeys.SHOWOFFER, true) ?? "true");
            AppProperties.ShowTrialReminder = !falseEquivalents.Contains(AppProperties.GetAppRegString(AppProperties.RegKeys.SHOWTRIALREMINDER, true) ?? "true");
            AppProperties.ShowWifiWarning = !falseEquivalents.Contains(AppProperties.GetAppRegString(AppProperties.RegKeys.SHOWWIFIWARNING, true) ?? "true");
            AppProperties.RunInBackground = !falseEquivalents.Contains(AppProperties.GetAppRegString(AppProperties.RegKeys.RUNINBACKGROUND, true) ?? "true");

            AppProperties.LastSentNotification =
                AppProperties.GetAppRegString(AppProperties.RegKeys.LASTSENTNOTIF, true) ?? string.Empty;

            //default value 1 day
            AppProperties.NotificationPeriod =
                AppProperties.GetAppRegString(AppProperties.RegKeys.NOTIFPERIOD, true) ?? 86400.ToString();

            // Stored values are Base64 text that is decoded and then passed through EncryptDecrypt
            // with ISN. A missing entry goes in as an empty string, and an empty result is stored
            // as "".
            var lastConnectionDateEncrypted = AppProperties.GetAppRegString(AppProperties.RegKeys.LASTCONNECTIONDATE, true) ?? string.Empty;
            var lastConnectionDate = EncryptionHelper.EncryptDecrypt(EncryptionHelper.Base64Decode(lastConnectionDateEncrypted),
                AppProperties.ISN);
            if (!string.IsNullOrEmpty(lastConnectionDate))
            {
                AppProperties.LastConnectionDate = lastConnectionDate;
            }
            else
            {
                AppProperties.LastConnectionDate = "";
            }

            // This compares against DateTime.Today.ToString(), which is culture-formatted and
            // includes midnight as the time. An empty date, or yesterday's date, never matches, so
            // the daily traffic is reset to zero through SaveTrafficUsed. Only a date saved
            // earlier the same day loads the stored count.
            if (AppProperties.LastConnectionDate != DateTime.Today.ToString())
            {
                AppProperties.SaveTrafficUsed(0);
            }
            else
            {
                var trafficUsedEncrypted = AppProperties.GetAppRegString(AppProperties.RegKeys.TRAFFICUSED, true) ?? string.Empty;
                var trafficUsed = EncryptionHelper.EncryptDecrypt(EncryptionHelper.Base64Decode(trafficUsedEncrypted),
                    AppProperties.ISN);
                if (!string.IsNullOrEmpty(trafficUsed))
                {
                    // long.Parse throws FormatException if the decoded text is not a whole number.
                    AppProperties.TrafficUsed = long.Parse(trafficUsed);
                }
                else
                {
                    AppProperties.TrafficUsed = 0;
                }
            }

            // Unlike the daily count, the global traffic total is never reset here; it is loaded
            // whatever the saved date is.
            var globalTrafficUsedEncrypted = AppProperties.GetAppRegString(AppProperties.RegKeys.GLOBALTRAFFICUSED, true) ?? string.Empty;
            var globalTrafficUsed = EncryptionHelper.EncryptDecrypt(EncryptionHelper.Base64Decode(globalTrafficUsedEncrypted),
                AppProperties.ISN);
            if (!string.IsNullOrEmpty(globalTrafficUsed))
            {
                AppProperties.GlobalTrafficUsed = long.Parse(globalTrafficUsed);
            }
            else
            {
                AppProperties.GlobalTrafficUsed = 0;
            }

            var userEmailEncrypted = AppProperties.GetAppRegString(AppProperties.RegKeys.USEREMAIL, true) ?? string.Empty;
            var decUserEmail = EncryptionHelper.EncryptDecrypt(EncryptionHelper.Base64Decode(userEmailEncrypted),
                AppProperties.ISN);
            // The field and AppProperties.UserEmail are kept equal. When the decoded email is
            // empty, the registry entry is deleted as well, so an unreadable value is not read
            // again on the next start.
            if (!string.IsNullOrEmpty(decUserEmail))
            {
                userEmail = decUserEmail;
                AppProperties.UserEmail = userEmail;
            }
            else
            {
                userEmail = "";
                AppProperties.UserEmail = "";
                AppProperties.DeleteAppRegString(AppProperties.RegKeys.USEREMAIL, true);
            }
        }

        #region VISUAL COMPONENTS OPERATIONS

        private DralaTorWrapper VPNWrapper { get; set; }
        private string userName { get; set; }
        private string userEmail { get; set; }
        private string userPassword { get; set; }
        /// <summary>
        /// btnConnect_Paint reads this state, and uses the DISCONNECT text color while it is
        /// Connected or Reconnecting.
        /// </summary>
        private ConnectTabState ConnectTabCurrentState { get; set; } = ConnectTabState.Disconnected;
        private bool isSignedIn { get; set; } = false;
        private bool signingOut { get; set; } = false;
        private string defaultLastLocation { get; set; } = "us";

        /// <summary>
        /// DateTime.MinValue marks that no paid check has been done yet.
        /// </summary>
        private DateTime lastCheckPaid { get; set; } = DateTime.MinValue;
        private bool blInstallsOK { get; set; } = false;

        // Initialisation Values needed for further checks.
        private bool blSDKInitializingFinished { get; set; } = false;
        private bool userPressedConnect { get; set; } = false;
        private bool userThinksConnected { get; set; } = false;

        //The system tray notification dialog and a flag because it is not visible at all
        private NotifyForm frmNotify = null;
        private bool userOpenedBP = false;

        private DateTime connectionStart { get; set; }
        private int checkPaidCount = 0;

        private System.ComponentModel.IContainer components = null;

        private ContextMenu contextMenuTray { get; set; }

        #endregion


        // Imports and constants for moving the form by its background image when is not bordered
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        /// <summary>
        /// Win32 SendMessage and ReleaseCapture from user32.dll, used together for the drag
        /// described above.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();


        //+++++++++++++++++Light Effects on Form+++++++++++++++++++           
        protected float GetLightAngle(float angle, int width, int height)
        {
            // Float division, so the ratio shows how far the button is from square. For a 100x100
            // button the ratio is 0 and the angle is returned unchanged. For 80 wide and 100 high
            // the ratio is 0.2, giving angle - 3. A button wider than it is tall makes the ratio
            // negative and raises the angle. A height of 0 yields infinity or NaN, not an
            // exception.
            float ratio = 1 - ((float)width / height);
            float offset = angle - (15.0F * ratio);
            return offset;
        }

        //+++++++++++++++++Main Button Digital Prints+++++++++++++++++++      
        // Constants
        private GraphicsPath gpath;
        /// <summary>
        /// 0 when released and 1 while pressed. The paint code shifts the outer ring down and right
        /// by this many pixels.
        /// </summary>
        private int buttonPressOffset = 0;
        private float lightAngle = Angle.Up;
        bool blMouseHover = false;


        /// <summary>
        /// Pressing and releasing only change the light angle and offset and request a repaint;
        /// btnConnect_Paint picks up the new values.
        /// </summary>
        private void btnConnect_mouseDown(object sender, MouseEventArgs e)
        {
            buttonDown();
        }

        private void btnConnect_mouseUp(object sender, MouseEventArgs e)
        {
            buttonUp();
        }

        protected void btnConnect_MouseHover(object sender, System.EventArgs e)
        {
            // The hover flag switches the inner face color between BUTTON_HOVER and BUTTON_COLOR.
            // Only the button is invalidated.
            blMouseHover = true;
            btnConnect.Invalidate();
        }

        protected void btnConnect_MouseLeave(object sender, System.EventArgs e)
        {
            blMouseHover = false;
            btnConnect.Invalidate();

        }


        private void buttonDown()
        {
            lightAngle = Angle.Down;
            buttonPressOffset = 1;
            this.Invalidate();
        }

        protected void buttonUp()
        {
            lightAngle = Angle.Up;
            buttonPressOffset = 0;
            this.Invalidate();
        }

        /// <summary>
        /// The ellipse region clips btnConnect to a circle, so clicks in the corners outside it do
        /// not reach the button. It is built from the size of the first paint, and because gpath is
        /// kept, later size changes do not rebuild it.
        /// </summary>
        protected virtual void SetClickableRegion()
        {
            // The button keeps its size, so its path and region are made once, not on every paint.
            if (gpath != null)
                return;
            gpath = new GraphicsPath();
            gpath.AddEllipse(btnConnect.ClientRectangle);
            btnConnect.Region = new Region(gpath);
        }

        /// <summary>
        /// Paints in layers: it clears a rectangle one pixel larger than the button with the form's
        /// BackColor, then draws the outer ring, then the inner gradient face, then the text. The
        /// region is set last. With a 100x100 button, the cleared area is (-1,-1,102,102), the ring
        /// is (4,4,92,92), or (5,5,92,92) when pressed, and the face is (9,9,84,84) with its
        /// gradient on (8,8,86,86).
        /// </summary>
        private void btnConnect_Paint(object sender, PaintEventArgs e)
        {

            // Create local variables
            Color btnColor;
            if (blMouseHover)
            {
                btnColor = ButtonColors.BUTTON_HOVER;
            }
            else
            {
                btnColor = ButtonColors.BUTTON_COLOR;
            }
            Color shadowColor = btnColor;
            Color highlightColor1 = ButtonColors.BUTTON_EDGE;
            Color buttonMarginColor = ButtonColors.BUTTON_MARGIN;
            Color highlightColor2 = ControlPaint.Dark(ButtonColors.BUTTON_EDGE_DARK);

            // Get the graphics object
            Graphics g = e.Graphics;

            // Set the smoothing mode
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // Calculate the shading and highlight rectangles
            Rectangle backRect = btnConnect.ClientRectangle;
            backRect.Inflate(1, 1);

            // The brush starts with the Control color but is changed to BackColor before use. Each
            // GDI brush in this method is disposed at the end of the paint.
            SolidBrush bkgBrush = new SolidBrush(Color.FromKnownColor(KnownColor.Control));
            bkgBrush.Color = BackColor;
            g.FillRectangle(bkgBrush, backRect);
            bkgBrush.Dispose();


            Rectangle shadeRect = backRect;

            // The outer ring is inset 5 pixels and moved by buttonPressOffset. The inner face is
            // inset 4 more pixels, and its gradient rectangle is 1 pixel larger than the ellipse.
            shadeRect.Inflate(-5, -5);
            shadeRect.Offset(buttonPressOffset, buttonPressOffset);
            RectangleF shadeRectF = new RectangleF(shadeRect.X, shadeRect.Y, shadeRect.Width, shadeRect.Height);
            // Both gradient ends are buttonMarginColor. The gradient runs along the angle from
            // GetLightAngle, so pressing turns the direction from Angle.Up to Angle.Down.
            var shadeBrush = new LinearGradientBrush(
                shadeRectF,
                buttonMarginColor,
                buttonMarginColor,
                GetLightAngle(lightAngle, btnConnect.Width, btnConnect.Height));

            Blend blend = new Blend();
            // Each factor is how far the color has moved toward the end color: the first 20% of
            // the gradient is pure start color, it reaches 0.2 at 40% and 0.4 at 60%, and is full
            // end color from 80% on.
            blend.Positions = new float[] { 0, 0.2f, 0.4f, 0.6f, 0.8f, 1 };
            blend.Factors = new float[] { 0, 0, 0.2f, 0.4f, 1, 1 };
            shadeBrush.Blend = blend;
            g.FillEllipse(shadeBrush, shadeRectF);
            shadeRect.Inflate(-4, -4);

            Rectangle highlightRect = shadeRect;
            highlightRect.Inflate(1, 1);
            // The face goes from the current button color (hover or normal) to BUTTON_EDGE along
            // the same light angle. Its gradient rectangle is the ellipse rectangle grown by one
            // pixel on each side.
            var highlightBrush = new LinearGradientBrush(
                highlightRect,
                shadowColor,
                highlightColor1,
                GetLightAngle(lightAngle, btnConnect.Width, btnConnect.Height)
            );
            Blend blend2 = new Blend();
            blend2.Positions = new float[] { 0, 0.2f, 0.4f, 0.6f, 0.8f, 1 };
            blend2.Factors = new float[] { 0, 0, 0.2f, 0.4f, 1, 1 };
            highlightBrush.Blend = blend2;
            g.FillEllipse(highlightBrush, shadeRect);

            // Center the text
            StringFormat fmt = new StringFormat();

            var brush = new SolidBrush(btnConnect.ForeColor);
            Font font = btnConnect.Font;
            Size strSize = TextRenderer.MeasureText(btnConnect.Text, btnConnect.Font);
            if (ConnectTabCurrentState == ConnectTabState.Connected ||
                ConnectTabCurrentState == ConnectTabState.Reconnecting)
            {
                brush.Color = ButtonColors.DISCONNECT;
            }

            // Integer division centers the text. For a 100x100 button with text measuring 40x16,
            // the point is ((100-40+2)/2, (100-16)/2) = (31, 42).
            g.DrawString(
                btnConnect.Text,
                font,
                brush,
                new Point((btnConnect.Width - strSize.Width + 2) / 2, (btnConnect.Height - strSize.Height) / 2),
                fmt
            );
            // Disposed by hand because they are GDI objects created on every paint.
            shadeBrush.Dispose();
            highlightBrush.Dispose();
            brush.Dispose();
            fmt.Dispose();

            // Set the clickable region to be elliptical
            SetClickableRegion();
        }

        private Button btnSignUp;
        private Label lblOr;
        private TextBox txtEmail;
        private TextBox txtPassword;
        private Button btnSignIn;
        private PictureBox pctbLogo;
        private LinkLabel lnkForgotPwd;
        private Panel pnlEmail;
        private Label lblEmail;
        private Panel pnlPassword;
        private Label lblPassword;
        private TabControl tabControlMain;
        private TabPage tabSignIn;
        private TabPage tabSettings;
        private Panel pnlSettings;
        private CheckBox chkStart;
        private Label lblGeneral;
        private CheckBox chkMinimize;
        private Panel pnlFirstSep;
        private Label lblEmailAddress;
        private Label lblAccEmail;
        private Button btnLogOut;
        private LinkLabel lnkPPTermsHelp;
        private LinkLabel lnkUpdate;
        private Label lblVersion;
        private Label lblAbout;
        private Panel pnlSecondSep;
        private Button btnSettings;
        private Panel pnlMain;
        private Label lblSettings;
        private Button btnMinimize;
        private Button btnClose;
        private TabPage tabLocations;
        private TabPage tabConnect;
        /// <summary>
        /// The control drawn by btnConnect_Paint. Its Text, Font, ForeColor and ClientRectangle set
        /// the text, the ring sizes and the clickable ellipse.
        /// </summary>
        private Button btnConnect;
        private Label lblVPNOFF;
        private Panel pnlConnect;
        private PictureBox pctbLocationFlag;
        private Label lblLocation;
        private Button btnLocations;
        private TabPage tabWait;
        private PictureBox pctbWaitAnimation;
        private NotifyIcon notifyIconSystray;
        private Panel pnlLocations;
        private Label lblLocations;
        private DataGridView dtgvLocations;
        private Panel pnlSearch;
        private PictureBox pctbSearch;
        private TextBox txtSearch;
        /// <summary>
        /// Form timers, whose Tick events run on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer tmrSinceConnected;
        private Label lblErrorMessage;
        private DataGridViewImageColumn Flag;
        private DataGridViewTextBoxColumn LocName;
        private DataGridViewTextBoxColumn CountryCode;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn SortCol;
        private Label lblIP;
        private PictureBox pctbErrorEmail;
        private PictureBox pctbErrorPassword;
        private TabPage tabSignup;
        private Panel pnlSignupName;
        private PictureBox pctbSignupNameError;
        private Label lblSignupName;
        private LinkLabel lnkSignIn;
        private Panel pnlSignupEmail;
        private PictureBox pctbSignupEmailError;
        private Label lblSignupEmail;
        private Panel pnlSignupPassword;
        private PictureBox pctbSignupPasswordError;
        private Label lblSignupPassword;
        private TextBox txtSignupEmail;
        private TextBox txtSignupPassword;
        private Button btnCreateAccount;
        private Label lblAlreadyHaveAccount;
        private Label lblSignupForFree;
        private TextBox txtSignupName;
        private Panel pnlSearchSquare;
        private Button btnLocationClose;
        private Button btnSettingsClose;
        private Label lblVPNON;
        private Label lblConnectionErrorMessage;
        private Label lblLstLoc;
        private Label lblSinceConnected;
        private TabPage tabActivate;
        private Label lblBandwidthExceeded;
        private Label lblExceededDetails;
        private Button btnActivate;
        private Label lblActivateErrorMessage;
        private Panel pnlUpperRight;
        private LinkLabel lnkClear;
        private PictureBox pctbFindUpdate;
        private Label lblWaitError;
        private Label lblCreateError;
        private LinkLabel lnkDownloadInstaller;
        private LinkLabel lnkGoUnlimited;
        private PictureBox pctbReconnectAnimation;
        private Label lblAccountTypeValue;
        private Label lblAccountType;
        private LinkLabel lnkSettingsGoUnlimited;
        private PictureBox pctbLimit;
        private System.Windows.Forms.Timer tmrTrialReminder;
        private System.Windows.Forms.Timer tmrBP;
        private CheckBox chkKillSwitch;
        private ToolTip tltSettingsExplain;
        private CheckBox chkRunInBackground;
        private ComboBox cmbLanguages;
        private Label lblLanguage;
        private LinkLabel lnkMyAccount;
        private LinkLabel lnkActivateForgotPassword;
        private LinkLabel lnkGoUnlimitedKS;

    }
}
