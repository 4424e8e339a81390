/*
 * Sets the localized text of the main form's controls and stores each text's key in the control's
 * Tag. It also handles "/close" and "/show" commands that another process sends over a named pipe,
 * and moves the form between the system tray and the screen. The VPN wrapper's connected,
 * disconnected and reconnecting events update the labels, the Connect button, the tray icon and
 * the selected tab. Handlers that can be called off the GUI thread pass their work to it through
 * BeginInvoke. The handlers share several fields: connectionStart, tmrSinceConnected,
 * ConnectTabCurrentState and _pipeServer.
 */
using Atom.SDK.Net;
using Galrivik.VPN.UI.SDK;
using Galrivik.VPN.UI.Utilities;
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows.Forms;
using Galrivik.VPN.UI.Properties;
using Microsoft.Win32;

namespace Galrivik.VPN.UI.Views
{
    public partial class MainForm : Form
    {
        #region Localization
        /// <summary>
        /// Method for initializing the form with appropriate localization key on all components
        /// </summary>
        private void InitializeLocalization()
        {
            // This must come first, because every later line reads AppProperties.Localization.
            // Int32.Parse throws a FormatException if LanguageId is not a plain integer, so
            // nothing below runs in that case.
            AppProperties.Localization = new Utilities.Localization(Int32.Parse(AppProperties.LanguageId));

            //
            // ((tab sign in))
            //
            this.btnSignUp.Text = AppProperties.Localization.GetKey("frm.main.btn.signup.text");
            this.btnSignIn.Text = AppProperties.Localization.GetKey("frm.main.btn.signin.text");
            this.lnkForgotPwd.Text = AppProperties.Localization.GetKey("frm.main.lnk.forgot.password.text");
            this.lblEmail.Text = AppProperties.Localization.GetKey("frm.main.tab.signin.email");
            this.lblPassword.Text = AppProperties.Localization.GetKey("frm.main.tab.signin.password");
            this.tabSignIn.Text = AppProperties.Localization.GetKey("frm.main.tab.signin.text");
            this.lblErrorMessage.Text = AppProperties.Localization.GetKey("frm.main.tab.signin.lbl.error.message.login.failed");
            this.lblOr.Text = AppProperties.Localization.GetKey("frm.main.tab.signin.lbl.or.text");

            //
            // ((tab settings))
            //
            this.tabSettings.Text = AppProperties.Localization.GetKey("frm.main.tab.settings.settings");
            this.chkRunInBackground.Text = AppProperties.Localization.GetKey("frm.main.tab.settings.run.in.background");
            // The three texts are joined with " | ", which is three characters long. The link
            // ranges built further down depend on this exact order and separator, so any change
            // here must also be made there.
            this.lnkPPTermsHelp.Text = AppProperties.Localization.GetKey("frm.main.tab.settings.privacy.policy") + " | "
                + AppProperties.Localization.GetKey("frm.main.tab.settings.terms") + " | "
                + AppProperties.Localization.GetKey("frm.main.tab.settings.need.help");
            this.chkKillSwitch.Text = AppProperties.Localization.GetKey("frm.main.tab.settings.kill.switch");
            this.lnkSettingsGoUnlimited.Text = AppProperties.Localization.GetKey("frm.main.tab.settings.go.unlimited");
            this.lnkGoUnlimitedKS.Text = AppProperties.Localization.GetKey("frm.main.tab.settings.go.unlimited");
            this.lnkMyAccount.Text = AppProperties.Localization.GetKey("frm.main.tab.settings.lnk.my.account.text");
            this.lblAccountTypeValue.Text = AppProperties.Localization.GetKey("frm.main.tab.settings.account.type.value.text");
            this.lblAccountType.Text = AppProperties.Localization.GetKey("frm.main.tab.settings.lbl.account.type.text");
            this.lblSettings.Text = AppProperties.Localization.GetKey("frm.main.tab.settings.lbl.settings.text");
            this.lnkUpdate.Text = AppProperties.Localization.GetKey("frm.main.tab.settings.check.for.updates");
            this.lblVersion.Text = AppProperties.Localization.GetKey("frm.main.tab.settings.lbl.version.text");
            this.lblAbout.Text = AppProperties.Localization.GetKey("frm.main.tab.settings.lbl.about.text");
            this.btnLogOut.Text = AppProperties.Localization.GetKey("frm.main.tab.signin.btn.logaout.text");
            this.lblAccEmail.Text = AppProperties.Localization.GetKey("frm.main.tab.settings.lbl.account.email.text");
            this.chkMinimize.Text = AppProperties.Localization.GetKey("frm.main.tab.settings.minimize.when.connected");
            this.chkStart.Text = AppProperties.Localization.GetKey("frm.main.tab.settings.launch.at.startup");
            this.lblGeneral.Text = AppProperties.Localization.GetKey("frm.main.tab.settings.lbl.general.text");

            //
            // ((tab connect))
            //
            this.tabConnect.Text = AppProperties.Localization.GetKey("frm.main.tab.connect.text");
            this.lnkGoUnlimited.Text = AppProperties.Localization.GetKey("frm.main.tab.connect.lnk.go.unlimited.text");
            this.lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("frm.main.tab.connect.lbl.connection.error.text");
            this.lblVPNON.Text = AppProperties.Localization.GetKey("frm.main.tab.connect.vpn.is.on");
            this.lblLstLoc.Text = AppProperties.Localization.GetKey("frm.main.tab.connect.lbl.last.location.text");
            this.lblLocation.Text = AppProperties.Localization.GetKey("frm.main.tab.connect.lbl.location.text");
            this.btnConnect.Text = AppProperties.Localization.GetKey("frm.main.tab.connect.btn.connect.text");
            this.lblVPNOFF.Text = AppProperties.Localization.GetKey("frm.main.tab.connect.vpn.is.off");

            //
            // ((tab locations))
            //
            this.tabLocations.Text = AppProperties.Localization.GetKey("frm.main.tab.locations.text");
            this.lblLocations.Text = AppProperties.Localization.GetKey("frm.main.tab.locations.lbl.locations.text");
            this.lnkClear.Text = AppProperties.Localization.GetKey("frm.main.tab.locations.lnk.clear.text");

            //
            // ((tab wait))
            //
            this.tabWait.Text = AppProperties.Localization.GetKey("frm.main.tab.wait.text");
            this.lnkDownloadInstaller.Text = AppProperties.Localization.GetKey("frm.main.tab.settings.lnk.download.installer.text");
            this.lblWaitError.Text = AppProperties.Localization.GetKey("frm.main.tab.wait.lbl.error.text");

            //
            // ((tab signup))
            //
            this.tabSignup.Text = AppProperties.Localization.GetKey("frm.main.tab.signup.text");
            this.lblCreateError.Text = AppProperties.Localization.GetKey("frm.main.tab.signup.lbl.error.text");
            this.lblSignupForFree.Text = AppProperties.Localization.GetKey("frm.main.tab.signup.lbl.signup.free.text");
            this.lblAlreadyHaveAccount.Text = AppProperties.Localization.GetKey("frm.main.tab.signup.lbl.already.account.text");
            this.lblSignupName.Text = AppProperties.Localization.GetKey("frm.main.tab.signup.lbl.name.text");
            this.lnkSignIn.Text = AppProperties.Localization.GetKey("frm.main.tab.signup.lnk.signin.text");
            this.lblSignupEmail.Text = AppProperties.Localization.GetKey("frm.main.tab.signup.lbl.signup.email.text");
            this.lblSignupPassword.Text = AppProperties.Localization.GetKey("frm.main.tab.signup.lbl.password.text");
            this.btnCreateAccount.Text = AppProperties.Localization.GetKey("frm.main.tab.signup.btn.create.account.text");
            this.lnkActivateForgotPassword.Text = AppProperties.Localization.GetKey("frm.main.lnk.forgot.password.text");

            //
            // ((tab activate))
            //
            this.tabActivate.Text = AppProperties.Localization.GetKey("frm.main.tab.activate.text");
            this.lblActivateErrorMessage.Text = AppProperties.Localization.GetKey("frm.main.tab.activate.lbl.error.text");
            this.lblExceededDetails.Text = AppProperties.Localization.GetKey("frm.exceeded.lbl.exceeded.text");
            this.btnActivate.Text = AppProperties.Localization.GetKey("frm.exceeded.btn.activate.text");
            this.lblBandwidthExceeded.Text = AppProperties.Localization.GetKey("frm.exceeded.lbl.bandwidth.exceeded.text");

            // The tray tooltip starts with the disconnected text. The connection handlers below
            // replace it as the VPN state changes.
            this.notifyIconSystray.Text = AppProperties.Localization.GetKey("notif.icon.systray.text.disconnected");

            // ((Language))
            this.lblLanguage.Text = AppProperties.Localization.GetKey("frm.main.tab.settings.lbl.language.text");

            // Set tags
            //
            // //
            // ((tab sign in))
            // //
            this.btnSignUp.Tag = "frm.main.btn.signup.text";
            // Each Tag gets the same key that produced the control's Text above, so the key is
            // kept next to the text on the control. The connection handlers also update Text and
            // Tag together whenever they change a key.
            this.btnSignIn.Tag = "frm.main.btn.signin.text";
            this.lnkForgotPwd.Tag = "frm.main.lnk.forgot.password.text";
            this.lblEmail.Tag = "frm.main.tab.signin.email";
            this.lblPassword.Tag = "frm.main.tab.signin.password";
            this.tabSignIn.Tag = "frm.main.tab.signin.text";
            this.lblErrorMessage.Tag = "frm.main.tab.signin.lbl.error.message.login.failed";
            this.lblOr.Tag = "frm.main.tab.signin.lbl.or.text";

            // //
            // ((tab settings))
            // //
            this.tabSettings.Tag = "frm.main.tab.settings.settings";
            this.chkRunInBackground.Tag = "frm.main.tab.settings.run.in.background";
            this.chkKillSwitch.Tag = "frm.main.tab.settings.kill.switch";
            this.lnkSettingsGoUnlimited.Tag = "frm.main.tab.settings.go.unlimited";
            this.lnkGoUnlimitedKS.Tag = "frm.main.tab.settings.go.unlimited";
            this.lnkMyAccount.Tag = "frm.main.tab.settings.lnk.my.account.text";
            this.lblAccountTypeValue.Tag = "frm.main.tab.settings.account.type.value.text";
            this.lblAccountType.Tag = "frm.main.tab.settings.lbl.account.type.text";
            this.lblSettings.Tag = "frm.main.tab.settings.lbl.settings.text";
            // Clearing first removes the default link, which covers the whole label text. After
            // this, only the three ranges added below can be clicked.
            this.lnkPPTermsHelp.Links.Clear();
            int start = 0;
            int length = AppProperties.Localization.GetKey("frm.main.tab.settings.privacy.policy").Length;
            // The link data and the Tag both hold the key. Links are added in the order 0, 1, 2,
            // and the later start values read Links[0] and Links[1], so the order must stay the
            // same.
            this.lnkPPTermsHelp.Links.Add(start, length, "frm.main.tab.settings.privacy.policy");
            this.lnkPPTermsHelp.Links[0].Tag = "frm.main.tab.settings.privacy.policy";
            // The start of the second link skips the first text plus " | ". For example, if the
            // privacy text is 14 characters long, the terms link starts at 14 + 3 = 17.
            start = AppProperties.Localization.GetKey(this.lnkPPTermsHelp.Links[0].Tag.ToString()).Length + 3;
            length = AppProperties.Localization.GetKey("frm.main.tab.settings.terms").Length;
            this.lnkPPTermsHelp.Links.Add(start, length, "frm.main.tab.settings.terms");
            this.lnkPPTermsHelp.Links[1].Tag = "frm.main.tab.settings.terms";
            // The third link skips the first two texts and both separators. With texts of 14 and 5
            // characters, it starts at 14 + 3 + 5 + 3 = 25.
            start = AppProperties.Localization.GetKey(this.lnkPPTermsHelp.Links[0].Tag.ToString()).Length + 3 + AppProperties.Localization.GetKey(this.lnkPPTermsHelp.Links[1].Tag.ToString()).Length + 3;
            length = AppProperties.Localization.GetKey("frm.main.tab.settings.need.help").Length;
            this.lnkPPTermsHelp.Links.Add(start, length, "frm.main.tab.settings.need.help");
            this.lnkPPTermsHelp.Links[2].Tag = "frm.main.tab.settings.need.help";
            this.lnkUpdate.Tag = "frm.main.tab.settings.check.for.updates";
            this.lblVersion.Tag = "frm.main.tab.settings.lbl.version.text";
            this.lblAbout.Tag = "frm.main.tab.settings.lbl.about.text";
            this.btnLogOut.Tag = "frm.main.tab.signin.btn.logaout.text";
            this.lblAccEmail.Tag = "frm.main.tab.settings.lbl.account.email.text";
            this.chkMinimize.Tag = "frm.main.tab.settings.minimize.when.connected";
            this.chkStart.Tag = "frm.main.tab.settings.launch.at.startup";
            this.lblGeneral.Tag = "frm.main.tab.settings.lbl.general.text";

            // //
            // ((tab connect))
            // //
            this.tabConnect.Tag = "frm.main.tab.connect.text";
            this.lnkGoUnlimited.Tag = "frm.main.tab.connect.lnk.go.unlimited.text";
            this.lblConnectionErrorMessage.Tag = "frm.main.tab.connect.lbl.connection.error.text";
            this.lblVPNON.Tag = "frm.main.tab.connect.vpn.is.on";
            this.lblLstLoc.Tag = "frm.main.tab.connect.lbl.last.location.text";
            this.lblLocation.Tag = "frm.main.tab.connect.lbl.location.text";
            this.btnConnect.Tag = "frm.main.tab.connect.btn.connect.text";
            this.lblVPNOFF.Tag = "frm.main.tab.connect.vpn.is.off";

            // //
            // ((tab locations))
            // //
            this.tabLocations.Tag = "frm.main.tab.locations.text";
            this.lblLocations.Tag = "frm.main.tab.locations.lbl.locations.text";
            this.lnkClear.Tag = "frm.main.tab.locations.lnk.clear.text";

            // //
            // ((tab wait))
            // //
            this.tabWait.Tag = "frm.main.tab.wait.text";
            this.lnkDownloadInstaller.Tag = "frm.main.tab.settings.lnk.download.installer.text";
            this.lblWaitError.Tag = "frm.main.tab.wait.lbl.error.text";

            // //
            // ((tab signup))
            // //
            this.tabSignup.Tag = "frm.main.tab.signup.text";
            this.lblCreateError.Tag = "frm.main.tab.signup.lbl.error.text";
            this.lblSignupForFree.Tag = "frm.main.tab.signup.lbl.signup.free.text";
            this.lblAlreadyHaveAccount.Tag = "frm.main.tab.signup.lbl.already.account.text";
            this.lblSignupName.Tag = "frm.main.tab.signup.lbl.name.text";
            this.lnkSignIn.Tag = "frm.main.tab.signup.lnk.signin.text";
            this.lblSignupEmail.Tag = "frm.main.tab.signup.lbl.signup.email.text";
            this.lblSignupPassword.Tag = "frm.main.tab.signup.lbl.password.text";
            this.btnCreateAccount.Tag = "frm.main.tab.signup.btn.create.account.text";
            this.lnkActivateForgotPassword.Tag = "frm.main.lnk.forgot.password.text";

            // //
            // ((tab activate))
            // //
            this.tabActivate.Tag = "frm.main.tab.activate.text"; // tab name
            this.lblActivateErrorMessage.Tag = "frm.main.tab.activate.lbl.error.text";
            this.lblExceededDetails.Tag = "frm.exceeded.lbl.exceeded.text";
            this.btnActivate.Tag = "frm.exceeded.btn.activate.text";
            this.lblBandwidthExceeded.Tag = "frm.exceeded.lbl.bandwidth.exceeded.text";

            // The tray icon's Tag holds the disconnected key, matching the text set earlier.
            this.notifyIconSystray.Tag = "notif.icon.systray.text.disconnected";

            //
            // ((Language))
            //
            this.lblLanguage.Tag = "frm.main.tab.settings.lbl.language.text";
        }
        #endregion // Localization

        #region Pipes
        /// <summary>
        /// The pipe server raises its PipeMessage event with this handler. That call may come from
        /// a thread other than the GUI thread.
        /// </summary>
        private void PipesMessageHandler(string message)
        {
            try
            {
                // Off the GUI thread, the same message is posted to the GUI thread and this call
                // returns. The rest of the handler then runs only on the GUI thread.
                if (this.InvokeRequired)
                {
                    // call ourselves again in the GUI thread
                    this.BeginInvoke(new PipeMessageDelegate(this.PipesMessageHandler), message);
                    return;
                }

                // NUL characters are removed before matching, so a message such as "/show\0\0"
                // still matches. Matching is by prefix: any message that begins with "/close" or
                // "/show" is handled, and any other message is ignored.
                message = message.Replace("\0", string.Empty);

                if (message.StartsWith("/close"))
                {
                    // This already runs on the GUI thread, but BeginInvoke only queues Close. The
                    // handler therefore continues and reaches createPipeServerObject before the
                    // form starts to close.
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        this.Close();
                    });
                }
                else if (message.StartsWith("/show"))
                {
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        this.MaximizeFromSystray();
                    });
                }

                // A new server is created after every message, recognized or not. If anything
                // above throws, the empty catch swallows the exception and this line is skipped.
                createPipeServerObject();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Creates new Pipe Server object, attaches event handlers and starts listening for messages. It should be called in the 'start' and after each ReadMessage.
        /// </summary>
        private void createPipeServerObject()
        {
            // close all instances
            this.ClosePipeServer();

            // Creates new Pipe object that is used both for Write and Read. We read from 2nd client through this object.
            this._pipeServer = new PipeServer();

            // Associates the method PipesMessageHandler called when 2nd client writes to stream.
            this._pipeServer.PipeMessage += new DelegateMessage(this.PipesMessageHandler);

            // Starts listening from another(second/client) process.
            try
            {
                // An exception from Listen is swallowed. In that case _pipeServer still holds the
                // new object, with the handler attached.
                this._pipeServer.Listen("DralaTor_Pipe"); // Starts listening for any messages. 
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The handler is removed with a new delegate for the same method and target. Delegate
        /// equality makes this match the one added in createPipeServerObject. After that, the field
        /// is cleared.
        /// </summary>
        private void ClosePipeServer()
        {
            if (this._pipeServer != null)
            {
                // remove handler
                this._pipeServer.PipeMessage -= new DelegateMessage(this.PipesMessageHandler);

                // destroy object
                this._pipeServer = null;
            }
        }
        #endregion // Pipes

        #region Class specific
        /// <summary>
        /// Shows hidden(in systray) Main form
        /// </summary>
        private void MaximizeFromSystray()
        {
            // The form is made visible before its state is restored from Minimized, which reverses
            // the order MinimizeToSystray uses.
            this.Visible = true;
            this.WindowState = FormWindowState.Normal;

            // Activation and the timer restart both depend on VPNWrapper being set.
            if (this.VPNWrapper != null)
            {
                this.Activate();
                
                // MinimizeToSystray stops the elapsed-time timer while the form is hidden. It is
                // restarted here only when the wrapper reports ShouldBeConnected.
                if (this.VPNWrapper.ShouldBeConnected)
                {
                    this.tmrSinceConnected.Enabled = true;
                    this.tmrSinceConnected.Start();
                }
            }

        }

        /// <summary>
        /// Hides visible main form to systray
        /// </summary>
        private void MinimizeToSystray()
        {
            // Hiding the form takes it off the screen, and the tray icon remains.
            this.Visible = false;
            this.WindowState = FormWindowState.Minimized;

            // The elapsed-time timer is stopped only when ShouldBeConnected is true, mirroring the
            // restart in MaximizeFromSystray.
            if (this.VPNWrapper.ShouldBeConnected)
            {
                this.tmrSinceConnected.Enabled = false;
                this.tmrSinceConnected.Stop();
            }

            if (this.notifyIconSystray != null)
            {
                this.notifyIconSystray.BalloonTipText = AppProperties.Localization.GetKey("notif.icon.systray.baloon.text.continues");
                // The balloon timeout is given in milliseconds, so 30000 means 30 seconds.
                this.notifyIconSystray.ShowBalloonTip(30000);
            }
        }

        /// <summary>
        /// This handles the VPN wrapper's Connected event. A call from another thread posts the
        /// same call to the GUI thread, and only that second call runs the else branch.
        /// </summary>
        private void VPNWrapper_Connected(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // call ourselves again in the GUI thread
                this.BeginInvoke((MethodInvoker)delegate()
                {
                    this.VPNWrapper_Connected(sender, e);
                });
            }
            else
            {
                // Of the three status indicators, only "VPN is on" stays visible.
                this.pctbReconnectAnimation.Visible = false;
                this.lblVPNOFF.Visible = false;
                this.lblVPNON.Visible = true;

                
                // The connection time starts now, and the elapsed label is reset to "00:00:00"
                // before the timer runs.
                this.connectionStart = DateTime.Now;
                this.lblSinceConnected.Text = "00:00:00";
                this.lblSinceConnected.Visible = true;
                this.tmrSinceConnected.Enabled = true;
                this.tmrSinceConnected.Start();

                // The Connect button now shows the disconnect text. Its Tag gets the same key, so
                // Text and Tag stay matched.
                this.btnConnect.Text = AppProperties.Localization.GetKey("tab.connect.btn.connect.text.disconnect");
                this.btnConnect.Tag = "tab.connect.btn.connect.text.disconnect";

                this.lblLstLoc.Text = AppProperties.Localization.GetKey("tab.connect.lbl.location.current");
                this.lblLstLoc.Tag = "tab.connect.lbl.location.current";

                this.notifyIconSystray.Icon = Properties.Resources.syst_on;
                this.notifyIconSystray.Text = AppProperties.Localization.GetKey("notif.icon.systray.text.connected");
                this.notifyIconSystray.Tag = "notif.icon.systray.text.connected";
                // The balloon shows the localized connected text followed by the location label's
                // current text.
                this.notifyIconSystray.BalloonTipText = AppProperties.Localization.GetKey("notif.icon.systray.baloon.text.connected") + " " + this.lblLocation.Text;
                this.notifyIconSystray.ShowBalloonTip(30000);

                this.lblConnectionErrorMessage.Visible = false;

                // This records that the user now sees the VPN as connected.
                this.userThinksConnected = true;

                // move to connected tab
                ConnectTabCurrentState = MainForm.ConnectTabState.Connected;
                // The connect-tab state is set to Connected before the Connect tab is selected.
                this.tabControlMain.SelectedIndex = TABS.CONNECT;
            }
        }

        /// <summary>
        /// This handles the VPN wrapper's Disconnected event. Like the connected handler, it posts
        /// itself to the GUI thread when called from another thread.
        /// </summary>
        private void VpnWrapper_Disconnected(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // call ourselves again in the GUI thread
                this.BeginInvoke((MethodInvoker)delegate()
                {
                    this.VpnWrapper_Disconnected(sender, e);
                });
            }
            else
            {
                this.pctbReconnectAnimation.Visible = false;
                this.lblVPNON.Visible = false;
                this.lblVPNOFF.Visible = true;

                
                // DateTime.MinValue marks that no connection is running. The elapsed label stays
                // visible and shows zero.
                this.connectionStart = DateTime.MinValue;
                this.lblSinceConnected.Text = "00:00:00";
                this.lblSinceConnected.Visible = true;
                this.tmrSinceConnected.Enabled = false;
                this.tmrSinceConnected.Stop();

                this.btnConnect.Text = AppProperties.Localization.GetKey("tab.connect.btn.connect.text.connect");
                this.btnConnect.Tag = "tab.connect.btn.connect.text.connect";

                this.notifyIconSystray.Icon = Properties.Resources.syst_off;
                this.notifyIconSystray.Text = AppProperties.Localization.GetKey("notif.icon.systray.text.disconnected");
                this.notifyIconSystray.Tag = "notif.icon.systray.text.disconnected";

                // The balloon is shown only when the event data's exact type is
                // StateChangedEventArgs. A null argument, plain EventArgs or a subclass changes
                // the icon and tooltip with no balloon.
                if (e != null && e.GetType() == typeof(StateChangedEventArgs))
                {
                    this.notifyIconSystray.BalloonTipText = AppProperties.Localization.GetKey("notif.icon.systray.baloon.text.disconnected") + " " + this.lblLocation.Text;
                    this.notifyIconSystray.ShowBalloonTip(30000);
                }

                this.lblLstLoc.Text = AppProperties.Localization.GetKey("tab.connect.lbl.location.last");
                this.lblLstLoc.Tag = "tab.connect.lbl.location.last";

                this.lblConnectionErrorMessage.Visible = false;
                this.lblIP.Visible = false;
                // The IP label is hidden and given the placeholder text "IP: X".
                this.lblIP.Text = "IP: X";

                // When the form is closing, the Wait tab shows the localized closing text followed
                // by a space. ConnectTabCurrentState is left as Closing.
                if (ConnectTabCurrentState == MainForm.ConnectTabState.Closing)
                {
                    // move to wait tab
                    this.lblWaitError.Text = AppProperties.Localization.GetKey("tab.wait.text.closing") + " ";
                    this.lblWaitError.Tag = "tab.wait.text.closing";
                    this.lblWaitError.Visible = true;

                    this.tabControlMain.SelectedIndex = TABS.WAIT;

                }
                else
                {
                    // In every other case the state becomes Disconnected, and the tab chosen next
                    // depends on the tab now selected.
                    ConnectTabCurrentState = MainForm.ConnectTabState.Disconnected;

                    // move to connect tab
                    if ((this.tabControlMain.SelectedIndex == TABS.SETTINGS) || (this.tabControlMain.SelectedIndex == TABS.SIGNIN))
                    {
                        // Both the Settings tab and the Sign In tab lead to Sign In. For example,
                        // a disconnect while Settings is open shows the Sign In tab.
                        this.tabControlMain.SelectedIndex = TABS.SIGNIN;
                    }
                    else if (this.tabControlMain.SelectedIndex == TABS.ACTIVATE)
                    {
                        // wait for tab
                    }
                    else if (!this.signingOut)
                    {
                        // The Connect tab is selected only from the other tabs, and only when
                        // signingOut is false. When Activate is selected, the tab is left
                        // unchanged.
                        this.tabControlMain.SelectedIndex = TABS.CONNECT;
                    }
                }
            }
            
        }

        /// <summary>
        /// This handles the Reconnecting event. It is async void, so its caller does not wait for
        /// it, and any exception it throws is not returned to that caller.
        /// </summary>
        private async void VpnWrapper_Reconnecting(object sender, EventArgs e)
        {
            // reconnecting
            await Task.Run(async () => //reconnect
            {
                // The UI changes are queued to the GUI thread from a thread-pool thread.
                // BeginInvoke does not wait for them.
                this.BeginInvoke((Action)(() =>
                {
                    // The state becomes Reconnecting. The button shows the cancel text, the status
                    // labels give way to the reconnect animation, and the timer is reset as on a
                    // disconnect.
                    this.ConnectTabCurrentState = MainForm.ConnectTabState.Reconnecting;

                    this.notifyIconSystray.Icon = Properties.Resources.syst_off;
                    this.notifyIconSystray.Text = AppProperties.Localization.GetKey("notif.icon.systray.text.reconnecting");
                    this.notifyIconSystray.Tag = "notif.icon.systray.text.reconnecting";

                    this.lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.reconnecting");
                    this.lblConnectionErrorMessage.Tag = "tab.connect.error.message.reconnecting";
                    this.lblConnectionErrorMessage.Visible = true;
                    this.btnConnect.Text = AppProperties.Localization.GetKey("tab.connect.btn.connect.text.cancel");
                    this.btnConnect.Tag = "tab.connect.btn.connect.text.cancel";

                    this.lblVPNOFF.Visible = false;
                    this.lblVPNON.Visible = false;
                    this.pctbReconnectAnimation.Visible = true;

                    
                    this.connectionStart = DateTime.MinValue;
                    this.lblSinceConnected.Text = "00:00:00";
                    this.lblSinceConnected.Visible = true;
                    this.tmrSinceConnected.Enabled = false;
                    this.tmrSinceConnected.Stop();

                    this.lblLstLoc.Text = AppProperties.Localization.GetKey("tab.connect.lbl.location.last");
                    this.lblLstLoc.Tag = "tab.connect.lbl.location.last";
                    this.lblIP.Visible = false;
                    this.lblIP.Text = "IP: X";
                }));
                // This runs on the thread-pool thread right after the UI work is queued. It may
                // therefore run before that work. ConfigureAwait(false) has no effect on later
                // code, because nothing follows the await.
                this.VPNWrapper.ShouldBeConnected = true;
            }).ConfigureAwait(false);

        }
        #endregion //Class specific

    }
}
