using System;
using System.Windows.Forms;
using Galrivik.VPN.UI.Localization;

namespace Galrivik.VPN.UI.Views
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Holds the English fallback texts. It is filled by InitializeLocalizationDefaults and
        /// then read by LoadLocalization.
        /// </summary>
        private Language defaultLanguage;

        /// <summary>
        /// The order matters. Texts are indexed by TextIds, so the defaults must be written into
        /// the array before any control reads them. Otherwise the labels would get whatever a fresh
        /// Language holds at those slots.
        /// </summary>
        private void InitializeLocalization()
        {
            defaultLanguage = new Language();
            InitializeLocalizationDefaults();
            LoadLocalization();
        }

        /// <summary>
        /// Copies each text into its control. Every lookup reads the Texts slot for one TextIds
        /// value, so each id used here needs an entry in InitializeLocalizationDefaults or in the
        /// loaded language.
        /// </summary>
        private void LoadLocalization()
        {
            lblEmail.Text = defaultLanguage.Texts[(int)Language.TextIds.LOGIN_EMAIL];
            btnSignUp.Text = defaultLanguage.Texts[(int)Language.TextIds.LOGIN_SIGNUP];
            btnSignIn.Text = defaultLanguage.Texts[(int)Language.TextIds.LOGIN_SIGNIN];
            lblPassword.Text = defaultLanguage.Texts[(int)Language.TextIds.LOGIN_PASSWORD];
            lblSettings.Text = defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_TITLE];
            lblGeneral.Text = defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_GENERAL_TITLE];
            btnLogOut.Text = defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_BUTTON_LOGOUT];
            lblEmailAddress.Text = defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_EMAILADDRESS];
            lnkPPTermsHelp.Text = defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_PRIVACYPOLICY_TERMS_HELP];
            lnkUpdate.Text = defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_CHECKFORUPDATE];
            lblAbout.Text = defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_ABOUT];
            lblLocations.Text = defaultLanguage.Texts[(int)Language.TextIds.LOCATION_TITLE];
            lblVPNOFF.Text = defaultLanguage.Texts[(int)Language.TextIds.CONNECT_VPN_OFF];
            btnConnect.Text = defaultLanguage.Texts[(int)Language.TextIds.CONNECT_CONNECT];
            btnLocations.Text = defaultLanguage.Texts[(int)Language.TextIds.CONNECT_LOCATIONS];
            lblWaitError.Text = defaultLanguage.Texts[(int)Language.TextIds.WAIT_ATTEMPT];
            //Minimize On Connect
            string strMinimizeOnConnect = defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_MINIMIZEONONNECTED];
            // Translated texts may carry the two literal characters backslash and n, not a real
            // line break. This turns them into Environment.NewLine so the checkbox caption wraps.
            strMinimizeOnConnect = strMinimizeOnConnect.Replace(@"\n", Environment.NewLine);
            chkMinimize.Text = strMinimizeOnConnect;
            //Run In Background
            string strRunInBackground = defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_RUNINBACKGROUND];
            strRunInBackground = strRunInBackground.Replace(@"\n", Environment.NewLine);
            chkRunInBackground.Text = strRunInBackground;
            //Activate
            lblErrorMessage.Text = defaultLanguage.Texts[(int)Language.TextIds.CONNECT_ERROR];//Error Display Label
            lblConnectionErrorMessage.Text = defaultLanguage.Texts[(int)Language.TextIds.CONNECTION_ERROR];
            lblSinceConnected.Text = defaultLanguage.Texts[(int)Language.TextIds.CONNECT_SINCECONNECTED];
            lblIP.Text = defaultLanguage.Texts[(int)Language.TextIds.CONNECT_WHEREIAM];
            // Reuses the locations title and adds a colon, so both labels change together when the
            // translation changes.
            lblLstLoc.Text = defaultLanguage.Texts[(int)Language.TextIds.LOCATION_TITLE] + ":";
            lblActivateErrorMessage.Text = defaultLanguage.Texts[(int)Language.TextIds.CONNECT_ERROR];
            //Kill Switch
            string tempKill = defaultLanguage.Texts[(int)Language.TextIds.CONNECT_KILLSWITCH] + " \n\n" + defaultLanguage.Texts[(int)Language.TextIds.CONNECT_KILLSWITCH_EXT_DESC];
            // The tooltip joins the short title and the long description with a space and two "\n"
            // characters, so the description shows two lines below the title.
            tltSettingsExplain.SetToolTip(this.chkKillSwitch, tempKill);
            string strKillSwitch = defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_KILLSWITCH];
            strKillSwitch = strKillSwitch.Replace(@"\n", Environment.NewLine);
            chkKillSwitch.Text = strKillSwitch;
            // Draws the connect button in its disconnected look with the localized caption. This
            // keeps the button text matching the state set up at startup.
            SetStateConnectButton(defaultLanguage.Texts[(int)Language.TextIds.CONNECT_CONNECT], MainForm.ConnectTabState.Disconnected);
            lnkClear.Text = defaultLanguage.Texts[(int)Language.TextIds.CONNECT_CLEAR];
            // The search hint is placed as real text in the search box, so the box starts
            // non-empty.
            txtSearch.Text = defaultLanguage.Texts[(int)Language.TextIds.CONNECT_INSERT_SEARCH];
            lblLocation.Text = defaultLanguage.Texts[(int)Language.TextIds.CONNECT_CHOOSE_AVAILABLE_LOCATIONS];
            dtgvLocations.Columns[0].HeaderText = defaultLanguage.Texts[(int)Language.TextIds.LOCATION_TITLE];
            lblBandwidthExceeded.Text = defaultLanguage.Texts[(int)Language.TextIds.CONNECT_BANDWIDTH_REACHED];
            lblExceededDetails.Text = defaultLanguage.Texts[(int)Language.TextIds.CONNECT_EXCEEDED_DETAILS];
            btnActivate.Text = defaultLanguage.Texts[(int)Language.TextIds.CONNECT_ACTIVATE];
            lnkGoUnlimited.Text = defaultLanguage.Texts[(int)Language.TextIds.CONNECT_GO_UNLIMITED];

            lblSignupName.Text = defaultLanguage.Texts[(int)Language.TextIds.SIGNUP_NAME];
            lblSignupEmail.Text = defaultLanguage.Texts[(int)Language.TextIds.SIGNUP_EMAIL];
            lblSignupPassword.Text = defaultLanguage.Texts[(int)Language.TextIds.SIGNUP_PASSWORD];
            // Here the literal backslash-n is removed instead of turned into a line break. The
            // default text for this id ends with that sequence, and this stops it showing up in
            // the label.
            lblSignupForFree.Text = (defaultLanguage.Texts[(int)Language.TextIds.SIGNUP_GET_FREE_MONTH]).Replace("\\n", "");
            lnkSignIn.Text = defaultLanguage.Texts[(int)Language.TextIds.SIGNUP_SIGNIN_LINK];
            lblCreateError.Text = defaultLanguage.Texts[(int)Language.TextIds.SIGNUP_CREATE_ERROR];
            lnkDownloadInstaller.Text = defaultLanguage.Texts[(int)Language.TextIds.SIGNUP_DOWNLOAD_INSTALLER];
            lblAlreadyHaveAccount.Text = defaultLanguage.Texts[(int)Language.TextIds.SIGNUP_ALREADY_HAVE_ACCOUNT];
            btnCreateAccount.Text = defaultLanguage.Texts[(int)Language.TextIds.SIGNUP_CREATE_ACCOUNT];
            lnkForgotPwd.Text = defaultLanguage.Texts[(int)Language.TextIds.SIGNIN_FORGOT_PASSWORD_LINK];
            // The tray tooltip text goes through GetTranslatedText a second time, unlike the other
            // controls, which take Texts directly.
            this.notifyIconSystray.Text = Localization.Language.GetTranslatedText(defaultLanguage.Texts[(int)Language.TextIds.APP_TYPE]);
            lblAccountType.Text = defaultLanguage.Texts[(int)Language.TextIds.MISC_ACCOUNT_TYPE] ;
            lnkSettingsGoUnlimited.Text = defaultLanguage.Texts[(int)Language.TextIds.CONNECT_GO_UNLIMITED];
            lnkMyAccount.Text = defaultLanguage.Texts[(int)Language.TextIds.EXPLANATION_MY_ACCOUNT];
            this.tltSettingsExplain.SetToolTip(this.chkMinimize, defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_EXPLANATION_MINIMIZE]);
            this.tltSettingsExplain.SetToolTip(this.chkRunInBackground, defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_EXPLANATION_BACKGROUND]);
        }

        /// <summary>
        /// Writes the English strings into their TextIds slots. Ids that are read in
        /// LoadLocalization but have no entry here keep whatever Language holds by default.
        /// </summary>
        private void InitializeLocalizationDefaults()
        {
            this.defaultLanguage.Texts[(int)Language.TextIds.LOGIN_EMAIL] = "Email";
            this.defaultLanguage.Texts[(int)Language.TextIds.LOGIN_SIGNUP] = "Create Account";
            this.defaultLanguage.Texts[(int)Language.TextIds.LOGIN_SIGNIN] = "Sign In";
            this.defaultLanguage.Texts[(int)Language.TextIds.LOGIN_PASSWORD] = "Password";

            this.defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_TITLE] = "Settings";
            this.defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_GENERAL_TITLE] = "General";
            this.defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_BUTTON_LOGOUT] = "Log Out";
            this.defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_EMAILADDRESS] = "Email Address";
            this.defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_PRIVACYPOLICY_TERMS_HELP] = "Privacy Policy - Terms - Help";
            this.defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_CHECKFORUPDATE] = "Check for Update";
            this.defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_ABOUT] = "About";
            this.defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_MINIMIZEONONNECTED] = "Minimize window after connecting";

            this.defaultLanguage.Texts[(int)Language.TextIds.CONNECT_VPN_OFF] = "VPN OFF";
            this.defaultLanguage.Texts[(int)Language.TextIds.CONNECT_CONNECT] = "Connect";
            this.defaultLanguage.Texts[(int)Language.TextIds.CONNECT_LOCATIONS] = "Locations";


            this.defaultLanguage.Texts[(int)Language.TextIds.CONNECT_ERROR] = "There seems to be an issue with your internet connection or the service is blocked. Please try a different connection or location.";
            this.defaultLanguage.Texts[(int)Language.TextIds.CONNECT_SINCECONNECTED] = "Since Connected:";
            this.defaultLanguage.Texts[(int)Language.TextIds.CONNECT_WHEREIAM] = "Where i am:";
            this.defaultLanguage.Texts[(int)Language.TextIds.CONNECT_KILLSWITCH] = "Kill Switch";
            this.defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_KILLSWITCH] = "Automatically disconnect your computer from the internet if the VPN connection is lost.(RECOMMENDED)";

            this.defaultLanguage.Texts[(int)Language.TextIds.CONNECT_CLEAR] = "Clear";
            this.defaultLanguage.Texts[(int)Language.TextIds.CONNECT_INSERT_SEARCH] = "insert a search";
            this.defaultLanguage.Texts[(int)Language.TextIds.CONNECT_CHOOSE_AVAILABLE_LOCATIONS] = "Choose from available locations";

            this.defaultLanguage.Texts[(int)Language.TextIds.CONNECT_BANDWIDTH_REACHED] = "Bandwidth Limit Reached";
            this.defaultLanguage.Texts[(int)Language.TextIds.CONNECT_EXCEEDED_DETAILS] = "You have exceeded your monthly bandwidth allotment. Feel free to try again later or upgrade for unlimited vpn protection.";
            this.defaultLanguage.Texts[(int)Language.TextIds.CONNECT_ACTIVATE] = "Activate";

            this.defaultLanguage.Texts[(int)Language.TextIds.SIGNUP_NAME] = "Name";
            this.defaultLanguage.Texts[(int)Language.TextIds.SIGNUP_EMAIL] = "Email";
            this.defaultLanguage.Texts[(int)Language.TextIds.SIGNUP_PASSWORD] = "Password";
            // Ends with an escaped backslash-n. LoadLocalization removes this sequence for the
            // signup label.
            this.defaultLanguage.Texts[(int)Language.TextIds.SIGNUP_GET_FREE_MONTH] = "Create an account below to get a 30 day free trial. Once signed in, you will begin to automatically receive updated offersfor unlimited-usage service - absolutely free.\\n";
            this.defaultLanguage.Texts[(int)Language.TextIds.SIGNUP_SIGNIN_LINK] = "Sign In";
            this.defaultLanguage.Texts[(int)Language.TextIds.SIGNUP_CREATE_ERROR] = "Oops. Seems our server can not be reached at the moment.";
            this.defaultLanguage.Texts[(int)Language.TextIds.SIGNUP_DOWNLOAD_INSTALLER] = "You can download the Installer if you haven't already";
            this.defaultLanguage.Texts[(int)Language.TextIds.SIGNUP_ALREADY_HAVE_ACCOUNT] = "Already have an account? ";
            this.defaultLanguage.Texts[(int)Language.TextIds.SIGNUP_CREATE_ACCOUNT] = "Create Account";

            this.defaultLanguage.Texts[(int)Language.TextIds.SIGNIN_FORGOT_PASSWORD_LINK] = "Forgot password?";

            this.defaultLanguage.Texts[(int)Language.TextIds.APP_TYPE] = @"FenvaRo VPN";

            this.defaultLanguage.Texts[(int)Language.TextIds.MISC_ACCOUNT_TYPE] = @"Account Type:";
            this.defaultLanguage.Texts[(int)Language.TextIds.LOCATION_TITLE] = @"Locations";
            this.defaultLanguage.Texts[(int)Language.TextIds.CONNECT_GO_UNLIMITED] = @"Go Unlimited!";
            
            // This text has real CRLF breaks, not the literal backslash-n used elsewhere, so it is
            // shown as written without any Replace.
            this.defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_EXPLANATION_BACKGROUND] = " If this option is enable then the application will run in\r\n" +
                                              " background automatically after the login. Otherwise it \r\n" +
                                                          "will be closed and the users will need to run it from Desktop.";
            this.defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_EXPLANATION_MINIMIZE] = " If this option is enable then the application will be minimized to " +
                                                          "the system tray every time when the user is connecting the VPN.\r\n"+
                                                          " Users will not see the application if this option is enabled ";
            this.defaultLanguage.Texts[(int)Language.TextIds.SETTINGS_RUNINBACKGROUND] = "Run In Background";

            this.defaultLanguage.Texts[(int)Language.TextIds.EXPLANATION_MY_ACCOUNT] = "For updating credit card details and subscription management";
        }
    }
}
