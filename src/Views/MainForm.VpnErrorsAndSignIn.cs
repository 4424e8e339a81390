/*
 * Turns VPN wrapper events and button clicks into what the main window shows. Connection failures
 * become a localized message on the connect tab, a traffic limit either opens a notification
 * window or moves to the activate tab, missing dependencies park the window on the wait tab, and
 * the first SDK-ready event starts automatic sign-in. Sign-in sends the email and encoded password
 * to the API on a pool thread, stores the returned identifiers in the registry and in
 * AppProperties, and switches tabs through BeginInvoke. Handlers share form state such as the
 * wrapper's ShouldBeConnected, userThinksConnected, frmNotify, isSignedIn and blInstallsOK, and
 * later handlers read these to pick their branch.
 */
using Atom.SDK.Core.Enumerations;
using Galrivik.VPN.UI.SDK;
using Galrivik.VPN.UI.Utilities;
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Net.Mail;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Galrivik.VPN.UI.Views
{
    public partial class MainForm : Form
    {
		/// <summary>
		/// ConnectException event handler
		/// </summary>
		private void VPNWrapper_ConnectException(object sender, EventArgs e)
        {
			// Wrapper events can arrive off the UI thread. In that case the handler re-posts
			// itself to the UI thread with the same arguments and returns, and on that second pass
			// InvokeRequired is false, so the body runs where controls may be touched. BeginInvoke
			// does not wait, so the raising thread carries on before the labels change.
			if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(()=> VPNWrapper_ConnectException(sender, e)));
                return;
            }

            // A failed dial of a server switch: the old tunnel is down, which the wrapper did not
            // report, so the page turns off before the error shows.
            if (VPNWrapper.ChangingServers && ConnectTabCurrentState == ConnectTabState.Connected)
            {
                VpnWrapper_Disconnected(this, EventArgs.Empty);
            }

            // The event args are cast to VPNExceptionEventArgs throughout, and any other EventArgs
            // type would throw InvalidCastException. Only one of three paths runs: an SDK
            // exception while the wrapper still wants a connection, otherwise a dial service
            // error, otherwise a generic unknown message. Once ShouldBeConnected is false, a
            // repeated exception skips this first path and shows nothing new, but the method still
            // ends on the connect tab.
            if(((VPNExceptionEventArgs)e).VPNException != null && VPNWrapper.ShouldBeConnected)
            {
				// The inner exception message is searched with Contains for a code followed by "
				// -", and the first matching branch in this chain wins. For a message containing
				// "1008 -", the checks for 1005, 1001, 1002, 1003, 1004, 1006 and 1007 fail first,
				// and then the 1008 branch picks its key. Every branch clears ShouldBeConnected. A
				// null inner exception fails every test and lands in the final else.
				if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("1005 -"))
                {
					VPNWrapper.ShouldBeConnected = false;

                    lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.account.expired");
					// The Tag holds the same key that produced the text, as on every message label
					// in this file, so the key can be read back from the label.
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.account.expired";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("1001 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.request.timeout");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.request.timeout";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("1002 -")))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.invalid.accesstoken");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.invalid.accesstoken";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("1003 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.country.notallowed");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.country.notallowed";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("1004 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.city.notallowed");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.city.notallowed";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("1006 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.account.disabled");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.account.disabled";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("1007 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.invalid.request");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.invalid.request";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("1008 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.multilimit.exceeded");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.multilimit.exceeded";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("1009 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.sessionlimit.exceeded");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.sessionlimit.exceeded";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("1010 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.generate.psk");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.generate.psk";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("1011 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.insert.data");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.insert.data";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("1012 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.invalid.resellerid");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.invalid.resellerid";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("1013 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.invalid.countryid");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.invalid.countryid";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("1014 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.invalid.protocol");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.invalid.protocol";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("1015 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.invalid.ip");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.invalid.ip";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("1016 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.invalid.username");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.invalid.username";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("1017 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.invalid.channel");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.invalid.channel";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("1032 -"))
				{
					// The 1032 check sits before 1031. Because matching uses Contains, their
					// relative order only matters for a message that contains both codes.
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.busy.servers");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.busy.servers";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("1031 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.notfound.servers");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.notfound.servers";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("1050 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.invalid.params");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.invalid.params";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("1051 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.notfound.username");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.notfound.username";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("5002 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.invalid.servicekeys");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.invalid.servicekeys";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("5004 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.user.notfound");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.user.notfound";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("5006 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.country.inventory");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.country.inventory";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("5007 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.protocol.inventory");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.protocol.inventory";

					lblConnectionErrorMessage.Visible = true;
				}
				else if (((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException != null && ((VPNExceptionEventArgs)e).VPNException.VPNExceptionBody.Exception.InnerException.Message.Contains("5008 -"))
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.invalid.protnumber");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.invalid.protnumber";

					lblConnectionErrorMessage.Visible = true;
				}
				else
				{
					// Reached for a null inner exception or for a message with none of the listed
					// codes; the flag is still cleared and the generic unknown key is shown.
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.unknown");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.unknown";

					lblConnectionErrorMessage.Visible = true;
				}
			}
            else if(((VPNExceptionEventArgs)e).ServiceError != null)
            {
                // A service error while the tab already shows Connected is ignored entirely, and
                // the return also skips the final tab switch.
                if (ConnectTabCurrentState == ConnectTabState.Connected) return;

                else if (ConnectTabCurrentState == ConnectTabState.Reconnecting)
                {
                    // While reconnecting, the error is handed to the reconnecting handler again
                    // and no message is shown.
                    VpnWrapper_Reconnecting(this, EventArgs.Empty);
                    return;
                }

                // Every branch below also requires ShouldBeConnected. If the wrapper no longer
                // wants a connection, none of them fires and control falls through to the tab
                // switch.
                if (((VPNExceptionEventArgs)e).ServiceError == DialErrorType.ERR_PPTP_CONTROL && VPNWrapper.ShouldBeConnected)
                {
					VPNWrapper.ShouldBeConnected = false;

                    lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.failed");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.failed";

					lblConnectionErrorMessage.Visible = true;
                }

				else if (((VPNExceptionEventArgs)e).ServiceError == DialErrorType.ERR_INTERNAL && VPNWrapper.ShouldBeConnected)
				{
					VPNWrapper.ShouldBeConnected = false;

					lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.unknown");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.unknown";

					lblConnectionErrorMessage.Visible = true;
				}
                else if(((VPNExceptionEventArgs)e).ServiceError == DialErrorType.ERR_CONNECT_FALSE && VPNWrapper.ShouldBeConnected)
                {
                    VPNWrapper.ShouldBeConnected = false;
					// This dial error signs the user out through the logout button's handler
					// before the message is written. The message goes to the sign-in tab's label
					// rather than the connect tab's, and the method's last line then selects the
					// connect tab.
					btnLogOut_Click(this, EventArgs.Empty);

					lblErrorMessage.Text = AppProperties.Localization.GetKey("tab.signin.error.message.expired");
					lblErrorMessage.Tag = "tab.signin.error.message.expired";

					lblErrorMessage.Visible = true;
				}
                else if (VPNWrapper.ShouldBeConnected)
                {
					// Any other service error is shown with the generic unknown key.
					VPNWrapper.ShouldBeConnected = false;

                    lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.unknown");
					lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.unknown";

					lblConnectionErrorMessage.Visible = true;
				}
            }
            else if (VPNWrapper.ShouldBeConnected)
            {
				// Neither an SDK exception nor a service error was supplied; if a connection was
				// wanted, the generic message appears.
				VPNWrapper.ShouldBeConnected = false;

                lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.unknown");
				lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.unknown";

				lblConnectionErrorMessage.Visible = true;
			}

            // Every path that did not return early ends on the connect tab, including repeated
            // events that changed no label.
            tabControlMain.SelectedIndex = TABS.CONNECT;
        }

        /// <summary>
        /// RemainingTrafficExceeded event handler
        /// </summary>
        private void VpnWrapper_VPNRemainingTrafficExceeded(object sender, EventArgs e)
        {
            // There is no InvokeRequired check here. The UI work is posted to the message loop and
            // runs later, even when the event already arrives on the UI thread.
            this.BeginInvoke(new Action(()=> 
            {
				// There are two cases. If the window is minimized or the user is believed
				// connected, a notification window is the only possible reaction; otherwise the
				// activate tab is shown inside the main window. A minimized window with
				// userThinksConnected already false does nothing.
				if (WindowState == FormWindowState.Minimized || userThinksConnected)
                {
                    // frmNotify acts as a single-instance guard. It stays non-null until
                    // FrmNotify_FormClosing clears it, so a second event while the window is open
                    // opens no second one.
                    if(frmNotify == null && userThinksConnected)
                    {
                        // Clearing userThinksConnected first means a repeated traffic event no
                        // longer opens a notification window from this branch.
                        userThinksConnected = false;
						// The closing handler is attached before Show, so closing the window
						// resets frmNotify.
						frmNotify = new NotifyForm();
						frmNotify.FormClosing += FrmNotify_FormClosing;
						frmNotify.UserOpenedBP += EventHandler_UserOpenedBP;

						frmNotify.Show();
					}
                }
                else
                {
					// This is skipped when the activate tab is already showing or a notification
					// window is open. The activate error label is hidden so that only the
					// bandwidth label is visible on that tab.
					if (tabControlMain.SelectedIndex != TABS.ACTIVATE && frmNotify == null)
					{
						lblActivateErrorMessage.Visible = false;
						lblBandwidthExceeded.Visible = true;

                        userThinksConnected = false;

						tabControlMain.SelectedIndex = TABS.ACTIVATE;
					}
				}
			}));

            // The API notification runs on a pool thread alongside the posted UI work, with no
            // ordering between the two, and only for users not marked as paid.
            Task.Run(() => 
            {
                if(!AppProperties.IsPaidUser)
                {
					CallApiNotification();
				}
                
            });
		}

		/// <summary>
		/// AtomDependenciesMissing event handler
		/// </summary>
		private void VpnWrapper_AtomDependenciesMissing(object sender, EventArgs e)
        {
            
            // The flag is set on the raising thread before the UI work is posted. btnClose_Click
            // reads it, and while it is false it closes the pipe server and the form instead of
            // minimizing or calling ExitDralaTor.
            blInstallsOK = false;

			this.BeginInvoke(new Action(() =>
			{
				// The wait tab becomes a fixed page: the wait text and animation are hidden, the
				// download link appears, and the settings and minimize buttons are hidden so
				// neither is offered there.
				lblWaitError.Visible = false;
				lnkDownloadInstaller.Visible = true;
                pnlUpperRight.Visible = true;
				btnSettings.Visible = false;
				btnMinimize.Visible = false;
				pctbWaitAnimation.Visible = false;

				tabControlMain.SelectedIndex = TABS.WAIT;
			}));


		}

		/// <summary>
		/// AtomSDKInitialized event handler
		/// </summary>
		private void VpnWrapper_AtomSDKInitialized(object sender, EventArgs e)
        {
			// The flag lets AutoSignInUser run only on the first initialization event; later
			// events are ignored. This handler does not marshal to the UI thread itself, so it
			// runs on whatever thread raises the event.
			if (!blSDKInitializingFinished)
			{
				blSDKInitializingFinished = true;
			    AutoSignInUser();	
			}

		}

		/// <summary>
		/// formclosing event
		/// </summary>
		private void FrmNotify_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the reference lets the next traffic event open a new notification window.
            frmNotify = null;

		}

        #region UI Events

		/// <summary>
		/// Btn close event handler
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
        {
            // Close means three different things. On the activate tab it returns to the connect
            // tab. With dependencies installed it hides to the tray or exits, depending on
            // RunInBackground. Otherwise it closes the pipe server first and then the form.
            if(tabControlMain.SelectedIndex == TABS.ACTIVATE)
            {
                tabControlMain.SelectedIndex = TABS.CONNECT;
            } else if (blInstallsOK)
            {
                if (AppProperties.RunInBackground)
                {
                    MinimizeToSystray();
                } else
                {
                    ExitDralaTor(this, EventArgs.Empty);
                }
            } else
            {
				ClosePipeServer();
				Close();
			}
        }

		/// <summary>
		/// Btn minimize event handler
		/// </summary>
		private void btnMinimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
		}

		/// <summary>
		/// Email address format validation
		/// </summary>
		private bool IsValidEmail(string email)
        {
           
            try
            {
                // MailAddress throws on null, empty or malformed input, and the catch turns any
                // exception into false. Comparing Address with the input also rejects text that
                // parses but gets normalized, such as a display name followed by an address in
                // angle brackets, because Address is only the bare address part.
                var addr = new MailAddress(email);
                return addr.Address == email;
            }
            catch
            {
                return false;
            }
        }

		/// <summary>
		/// Sign-in button event handler
		/// </summary>
		private async void btnSignIn_Click(object sender, EventArgs e)
        {

            // Sign-in starts only when the trimmed email and the untrimmed password are both
            // non-empty. The email format is not checked on this path, so any non-empty email is
            // sent and a password made only of spaces is accepted.
            if (!string.IsNullOrEmpty(txtEmail.Text.Trim()) && !string.IsNullOrEmpty(txtPassword.Text))
            {
                lblWaitError.Text = AppProperties.Localization.GetKey("tab.wait.text.signin");
                lblWaitError.Tag = "tab.wait.text.signin";

                lblWaitError.Visible = true;
                // The wait tab is shown before any network work starts. The credentials are copied
                // into fields because the pool-thread lambda reads userEmail and userPassword
                // after this handler yields.
                tabControlMain.SelectedIndex = TABS.WAIT;
                lblErrorMessage.Visible = false;
                userEmail = txtEmail.Text.Trim();
                userPassword = txtPassword.Text;

                pctbErrorEmail.Visible = false;
                pctbErrorPassword.Visible = false;

                // This is an async void handler. Awaiting keeps the UI thread free while the
                // request runs on a pool thread, and inside that thread controls are touched only
                // through BeginInvoke, while isSignedIn is written directly from the pool thread.
                await Task.Run(async () =>
                {
                    try
                    {
                        ApiRequest api = new ApiRequest(AppProperties.ApiUrl);

                        // The password goes through AppProperties.Base64Encode before it is added
                        // to the login request, and ApiCallDispatch then runs the request
                        // synchronously on this pool thread.
                        api.AddMethod(ApiRequest.MethodLogin(userEmail, AppProperties.Base64Encode(userPassword)));

                        ApiResponse response = api.ApiCallDispatch();

                        // When status is false, nothing is stored and the code falls to the PID
                        // test below, so the outcome depends on whatever AppProperties.PID already
                        // held. When status is true but an error string is present, that server
                        // text is shown as is, without a localization key, and the lambda returns.
                        if (response.Login.status)
                        {
                            if (string.IsNullOrEmpty(response.Login.error))
                            {
                                // UUID and PID are written both to the registry and to
                                // AppProperties, so the in-memory values match what was persisted.
                                AppProperties.SetAppRegString(AppProperties.RegKeys.UUID, response.Login.uuid, true);
                                AppProperties.UUID = response.Login.uuid;
                                AppProperties.PID = response.Login.pid;
                                AppProperties.SetAppRegString(AppProperties.RegKeys.PID, response.Login.pid, true);

                                AppProperties.SaveEmail(userEmail);

                                // An empty account_type becomes basic, which LoadTabSettings
                                // treats as neither trial nor paid, so the limited UI is shown.
                                AppProperties.AccountType = string.IsNullOrEmpty(response.Login.account_type) ? "basic" : response.Login.account_type;
								AppProperties.ExpiresAt = response.Login.expires_at;
                                AppProperties.RemainingDays = response.Login.remaining_days;

                                AppProperties.IsPaidUser = response.Login.paid;

                                // The download identifier is rewritten only when it differs from
                                // the stored one, and that same step writes DwdIDCons as 1.
                                if(AppProperties.DwdID != response.Login.dwdid)
                                {
                                    AppProperties.SetAppRegString(AppProperties.RegKeys.DwdID, response.Login.dwdid, true);
                                    AppProperties.SetAppRegString(AppProperties.RegKeys.DwdIDCons, "1", true);
                                    AppProperties.DwdID = response.Login.dwdid;
                                }

                                // CheckPaid runs on the pool thread after IsPaidUser has been
                                // updated from the response.
                                CheckPaid();
                            }
                            else
                            {
                                isSignedIn = false;
                                this.BeginInvoke(new Action(() =>
                                {
                                    lblErrorMessage.Text = response.Login.error;
                                    lblErrorMessage.Visible = true;

                                    btnLogOut.Text = AppProperties.Localization.GetKey("tab.settings.btn.logout.text.signout");
                                    btnLogOut.Tag = "tab.settings.btn.logout.text.signout";
                                    tabControlMain.SelectedIndex = TABS.SIGNIN;
                                }));
                                return;
                            }
                        }

                        // A non-empty PID counts as signed in. The connect tab is reset to
                        // Disconnected with no connection error showing, and the go-unlimited link
                        // appears only for non-paid users.
                        if (!string.IsNullOrEmpty(AppProperties.PID))
                        {
                            isSignedIn = true;
                            this.BeginInvoke(new Action(() =>
                            {
                                lblErrorMessage.Visible = false;
                                // The sign-up fields are emptied once the account is signed in.
                                txtSignupName.Text = string.Empty;
                                txtSignupEmail.Text = string.Empty;

                                btnLogOut.Text = AppProperties.Localization.GetKey("tab.settings.btn.logout.text.signout");
                                btnLogOut.Tag = "tab.settings.btn.logout.text.signout";

                                lnkGoUnlimited.Visible = !AppProperties.IsPaidUser;
                                lblConnectionErrorMessage.Visible = false;
                                ConnectTabCurrentState = ConnectTabState.Disconnected;
                                tabControlMain.SelectedIndex = TABS.CONNECT;
                            }));
                        }
                        else
                        {
                            // An empty PID after the call is reported with the generic failed key.
                            isSignedIn = false;
                            this.BeginInvoke(new Action(() =>
                            {
                                lblErrorMessage.Text = AppProperties.Localization.GetKey("tab.signin.error.message.failed");
                                lblErrorMessage.Tag = "tab.signin.error.message.failed";
                                lblErrorMessage.Visible = true;

                                btnLogOut.Text = AppProperties.Localization.GetKey("tab.settings.btn.logout.text.signout");
                                btnLogOut.Tag = "tab.settings.btn.logout.text.signout";
                                tabControlMain.SelectedIndex = TABS.SIGNIN;
                            }));
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception from the request or from reading the response lands here,
                        // including a NullReferenceException from a missing Login part. The user
                        // is returned to the sign-in tab, and the logout button is labelled for
                        // signing in.
                        isSignedIn = false;

                        this.BeginInvoke(new Action(() =>
                        {
                            lblErrorMessage.Text = AppProperties.Localization.GetKey("tab.signin.error.message.failed");
                            lblErrorMessage.Visible = true;

                            btnLogOut.Text = AppProperties.Localization.GetKey("tab.settings.btn.logout.text.signin");
                            btnLogOut.Tag = "tab.settings.btn.logout.text.signin";
                            tabControlMain.SelectedIndex = TABS.SIGNIN;
                        }));
                    }
				});

			}
			else
            {
                // This branch is reached only when a field is empty. The email icon uses the
                // format check, so an email of abc with an empty password shows both icons, while
                // a valid email with an empty password shows only the password icon. BringToFront
                // puts each icon above any control that overlaps it.
                if (!IsValidEmail(txtEmail.Text.Trim()))
                {
                    pctbErrorEmail.Visible = true;
                    pctbErrorEmail.BringToFront();
                }

                if (string.IsNullOrEmpty(txtPassword.Text))
                {
                    pctbErrorPassword.Visible = true;
                    pctbErrorPassword.BringToFront();
                }
            }

        }

		/// <summary>
		/// Btn settings click event handler
		/// </summary>
		private void btnSettings_Click(object sender, EventArgs e)
        {
            // Settings are reloaded on every click, before the tab is selected, so the tab shows
            // current values.
            LoadTabSettings();
            tabControlMain.SelectedIndex = TABS.SETTINGS;
		}

		private void LoadTabSettings()
        {
			LoadLocaleLanguages();

			// Both of these checkboxes treat any non-empty string as on. The kill switch shows as
			// on only for paid users who have the setting enabled.
			chkStart.Checked = !string.IsNullOrEmpty(AppProperties.GetStartup());
			chkMinimize.Checked = !string.IsNullOrEmpty(AppProperties.MinimizeWhenConnected);
            chkKillSwitch.Checked = AppProperties.IsPaidUser && AppProperties.KillSwitch;
            chkRunInBackground.Checked = AppProperties.RunInBackground;
            
			// When not signed in, the email shows as N/A.
			lblEmailAddress.Text = isSignedIn ? AppProperties.UserEmail : "N/A";

			// Replace only acts while the label still contains " X". For example, "Version X"
			// becomes "Version " followed by the version string, and later calls find nothing to
			// replace.
			lblVersion.Text = lblVersion.Text.Replace(" X", " " + AppProperties.GetApplicationVersion());

			// Text and Tag both follow isSignedIn, so the button offers sign-out or sign-in with a
			// matching key.
			btnLogOut.Text = isSignedIn ? AppProperties.Localization.GetKey("tab.settings.btn.logout.text.signout") : AppProperties.Localization.GetKey("tab.settings.btn.logout.text.signin");
			btnLogOut.Tag = isSignedIn ? "tab.settings.btn.logout.text.signout" : "tab.settings.btn.logout.text.signin";

            // These comparisons are exact and case-sensitive. Trial calls SetProUI with true and
            // paid calls it with false; any other value, including the basic default set at
            // sign-in, gets the limited UI.
            if(AppProperties.AccountType == "trial")
            {
                SetProUI(true);
            } else if(AppProperties.AccountType == "paid")
            {
                SetProUI(false);
            } else
            {
                SetLimitedUI();
            }
		}
		#endregion
	}
}
