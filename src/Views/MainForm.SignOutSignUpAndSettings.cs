/*
 * Handles the main form's sign-out, account creation, tray menu, settings toggles, location-grid
 * clicks, update check, window dragging and the hint labels that sit over the text boxes. Network
 * and VPN work (logout, signup request, update check, disconnect) runs off the UI thread through
 * Task.Run, often awaited with ConfigureAwait(false), so every control change made after that
 * point goes back through BeginInvoke. The handlers share form state such as isSignedIn,
 * signingOut and the userEmail, userPassword and userName fields, plus AppProperties values that
 * are mirrored in the registry. Navigation is done by setting tabControlMain.SelectedIndex, which
 * raises tabControlMain_SelectedIndexChanged to adjust the upper-right buttons, focus and the wait
 * message.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;

using Galrivik.VPN.UI.Properties;
using Galrivik.VPN.UI.SDK;
using Galrivik.VPN.UI.Utilities;

namespace Galrivik.VPN.UI.Views
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Signs the user out. It disconnects first if a connection is wanted, then sends the
        /// logout request and wipes the cached account state from memory and the registry. It
        /// finishes on the sign-in page whether or not a session existed.
        /// </summary>
        private async void btnLogOut_Click(object sender, EventArgs e)
        {
            try
            {
                // signingOut is reset both at the end and in the catch block, so a failure cannot
                // leave it set.
                signingOut = true;

                // When no one is signed in, the whole clearing block is skipped and only the
                // switch to the sign-in page below runs.
                if (isSignedIn)
                {
                    if (VPNWrapper.ShouldBeConnected)
                    {
                        // BeginInvoke queues the wait page on the form's thread without waiting,
                        // so the disconnect below starts at once.
                        this.BeginInvoke(new Action(delegate
                        {
                            lblWaitError.Text = AppProperties.Localization.GetKey("tab.wait.text.signout", "");
                            lblWaitError.Tag = "tab.wait.text.signout";
                            lblWaitError.Visible = true;
                            tabControlMain.SelectedIndex = (int)TabControlMainPages.PageWaitDialog;
                        }));

                        // The flag is cleared before Disconnect(false) is awaited, so any code
                        // that checks it during the disconnect sees that no connection is wanted.
                        VPNWrapper.ShouldBeConnected = false;
                        // Because of ConfigureAwait(false), the rest of this method may continue
                        // on a thread-pool thread. That is why every later control change is
                        // wrapped in BeginInvoke.
                        await Disconnect(false).ConfigureAwait(false);
                    }

                    // The logout request runs on the thread pool. Whether it succeeds or throws,
                    // the PID is emptied in memory and removed from the registry, so the local
                    // sign-out goes ahead even when the server call fails.
                    await Task.Run(async () =>
                    {
                        try
                        {
                            await VPNWrapper.Logout().ConfigureAwait(false);
                            AppProperties.PID = "";
                            AppProperties.DeleteAppRegString(AppProperties.RegKeys.PID, true);
                        }
                        catch (Exception)
                        {
                            AppProperties.PID = "";
                            AppProperties.DeleteAppRegString(AppProperties.RegKeys.PID, true);
                        }
                    }).ConfigureAwait(false);

                    // Each cached account value is reset in memory and its registry copy is
                    // deleted, so the next start does not bring back the old session.
                    isSignedIn = false;

                    AppProperties.UserEmail = "";
                    AppProperties.UUID = "";
                    AppProperties.DwdID = "";
                    AppProperties.DwdIDCons = "";
                    AppProperties.LastLocation = "";
                    AppProperties.KillSwitch = false;
                    AppProperties.TrafficUsed = 0;
                    AppProperties.GlobalTrafficUsed = 0;
                    AppProperties.LastConnectionDate = "";

                    AppProperties.DeleteAppRegString(AppProperties.RegKeys.USEREMAIL, true);
                    AppProperties.DeleteAppRegString(AppProperties.RegKeys.UUID, true);
                    AppProperties.DeleteAppRegString(AppProperties.RegKeys.DwdID, true);
                    AppProperties.DeleteAppRegString(AppProperties.RegKeys.DwdIDCons, true);
                    AppProperties.DeleteAppRegString(AppProperties.RegKeys.LASTLOCATION, true);
                    AppProperties.DeleteAppRegString(AppProperties.RegKeys.KILLSWITCH, true);
                    AppProperties.DeleteAppRegString(AppProperties.RegKeys.TRAFFICUSED, true);
                    AppProperties.DeleteAppRegString(AppProperties.RegKeys.GLOBALTRAFFICUSED, true);
                    AppProperties.DeleteAppRegString(AppProperties.RegKeys.LASTCONNECTIONDATE, true);

                    // Launch at startup and minimize-when-connected are also turned off, and the
                    // registry value for the latter is removed.
                    AppProperties.SetStartup(false);
                    AppProperties.MinimizeWhenConnected = "";
                    AppProperties.DeleteAppRegString(AppProperties.RegKeys.MINIMIZEWHENCONNECTED, true);

                    // The in-memory plan falls back to a free "basic" account with no expiry date
                    // and no remaining days.
                    AppProperties.IsPaidUser = false;
                    AppProperties.RemainingDays = "";
                    AppProperties.AccountType = "basic";
                    AppProperties.ExpiresAt = "";
                    AppProperties.KillSwitch = false;

                    // Empties the sign-in boxes, shows their hint labels again and calls
                    // LoadLastLocation after LastLocation was cleared above.
                    this.BeginInvoke(new Action(delegate
                    {
                        txtEmail.Text = "";
                        txtPassword.Text = "";
                        lblEmail.Visible = true;
                        lblPassword.Visible = true;
                        LoadLastLocation();
                    }));

                    // Called directly, with this form as the sender, to run the form's usual
                    // disconnected handling. It is not wrapped in BeginInvoke, so it may run on a
                    // thread-pool thread.
                    VpnWrapper_Disconnected(this, EventArgs.Empty);
                }

                // Reached both when a session was cleared and when none existed, so the sign-in
                // page is always the end state.
                this.BeginInvoke(new Action(delegate
                {
                    tabControlMain.SelectedIndex = (int)TabControlMainPages.PageSignIn;
                }));

                signingOut = false;
            }
            catch (Exception)
            {
                // On any exception the flag is cleared and the sign-in page is shown. Account
                // values not yet reached by the clearing steps keep their old contents.
                signingOut = false;
                this.BeginInvoke(new Action(delegate
                {
                    tabControlMain.SelectedIndex = (int)TabControlMainPages.PageSignIn;
                }));
            }
        }

        /// <summary>
        /// lblEmail is a hint drawn over txtEmail. A panel click first shows the hint only if the
        /// box is empty, then focusing the box raises txtEmail_Enter, which hides it. If the box
        /// already had focus, Enter does not fire and the label keeps the state set here.
        /// </summary>
        private void pnlEmail_MouseClick(object sender, MouseEventArgs e)
        {
            lblEmail.Visible = string.IsNullOrEmpty(txtEmail.Text);
            txtEmail.Focus();
        }

        /// <summary>
        /// Clicking the hint itself hides it at once and moves focus to the box beneath.
        /// </summary>
        private void lblEmail_MouseClick(object sender, MouseEventArgs e)
        {
            lblEmail.Visible = false;
            txtEmail.Focus();
        }

        /// <summary>
        /// Same as lblEmail_MouseClick, for the password hint.
        /// </summary>
        private void lblPassword_MouseClick(object sender, MouseEventArgs e)
        {
            lblPassword.Visible = false;
            txtPassword.Focus();
        }

        /// <summary>
        /// Same as pnlEmail_MouseClick: the hint is decided by the text, then txtPassword_Enter
        /// hides it if focus actually moves.
        /// </summary>
        private void pnlPassword_MouseClick(object sender, MouseEventArgs e)
        {
            lblPassword.Visible = string.IsNullOrEmpty(txtPassword.Text);
            txtPassword.Focus();
        }

        /// <summary>
        /// On leaving, the hint comes back only for an empty box. For example, text "a" keeps it
        /// hidden and "" shows it.
        /// </summary>
        private void txtEmail_Leave(object sender, EventArgs e)
        {
            lblEmail.Visible = string.IsNullOrEmpty(txtEmail.Text);
        }

        private void txtPassword_Leave(object sender, EventArgs e)
        {
            lblPassword.Visible = string.IsNullOrEmpty(txtPassword.Text);
        }

        /// <summary>
        /// Builds the tray icon's right-click menu with an open item and an exit item, each with
        /// text looked up from the localization table.
        /// </summary>
        private void InitializeContextMenu()
        {
            // Tag keeps the localization key next to the text looked up from it, the same pairing
            // this form uses on lblWaitError and the error labels.
            var dralaTor = new MenuItem(AppProperties.Localization.GetKey("notif.icon.context.menu.open.dralator", ""), OpenDralaTor)
            {
                Tag = "notif.icon.context.menu.open.dralator"
            };

            var exit = new MenuItem(AppProperties.Localization.GetKey("notif.icon.context.menu.exit", ""), ExitDralaTor)
            {
                Tag = "notif.icon.context.menu.exit"
            };

            var menu = new[] { dralaTor, exit };

            // A new ContextMenu is created and attached to notifyIconSystray, replacing any menu
            // set before.
            contextMenuTray = new ContextMenu(menu);
            notifyIconSystray.ContextMenu = contextMenuTray;
        }

        private void OpenDralaTor(object sender, EventArgs e)
        {
            MaximizeFromSystray();
        }

        /// <summary>
        /// Tray exit handler. It marks the connect tab as Closing, disconnects if a connection is
        /// wanted, stops the pipe server and then closes the form, in that order.
        /// </summary>
        private async void ExitDralaTor(object sender, EventArgs e)
        {
            ConnectTabCurrentState = ConnectTabState.Closing;

            if (VPNWrapper.ShouldBeConnected)
            {
                // The disconnect is awaited inside Task.Run, so ClosePipeServer and Close wait for
                // it to finish while the queued wait page is on screen.
                await Task.Run(async () =>
                {
                    this.BeginInvoke(new Action(delegate
                    {
                        tabControlMain.SelectedIndex = (int)TabControlMainPages.PageWaitDialog;
                        // A trailing space is appended to the looked-up text.
                        lblWaitError.Text = AppProperties.Localization.GetKey("tab.wait.text.disconnecting", "") + " ";
                        lblWaitError.Tag = "tab.wait.text.disconnecting";
                        lblWaitError.Visible = true;
                    }));

                    VPNWrapper.ShouldBeConnected = false;
                    await Disconnect(false).ConfigureAwait(false);
                }).ConfigureAwait(false);
            }

            // Runs only after any disconnect has completed. With no connection wanted there was no
            // await, so this still runs on the UI thread.
            ClosePipeServer();

            // Close is queued to the form's thread because, after the awaited Task.Run, this
            // method may be continuing on a thread-pool thread.
            this.BeginInvoke(new Action(delegate
            {
                Close();
            }));
        }

        /// <summary>
        /// Returns from the signup page to sign-in, first clearing both forms so neither keeps
        /// earlier input or error marks.
        /// </summary>
        private void lnkSignIn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            InitializeSigning();
            InitializeSignup();
            tabControlMain.SelectedIndex = (int)TabControlMainPages.PageSignIn;
        }

        /// <summary>
        /// Resets the sign-in page by emptying both boxes and hiding its error label. The hint
        /// labels are not changed here.
        /// </summary>
        private void InitializeSigning()
        {
            txtEmail.Text = string.Empty;
            txtPassword.Text = string.Empty;
            lblErrorMessage.Visible = false;
        }

        /// <summary>
        /// Resets the signup page to blank: three empty boxes, no error icons and every hint label
        /// shown.
        /// </summary>
        private void InitializeSignup()
        {
            txtSignupName.Text = string.Empty;
            txtSignupEmail.Text = string.Empty;
            txtSignupPassword.Text = string.Empty;
            pctbSignupNameError.Visible = false;
            pctbSignupEmailError.Visible = false;
            pctbSignupPasswordError.Visible = false;
            lblSignupName.Visible = true;
            lblSignupEmail.Visible = true;
            lblSignupPassword.Visible = true;
            lblSignupForFree.Visible = true;
        }

        /// <summary>
        /// Unlike pnlEmail_MouseClick, the signup panels hide their hint unconditionally before
        /// focusing the box.
        /// </summary>
        private void pnlSignupName_MouseClick(object sender, MouseEventArgs e)
        {
            lblSignupName.Visible = false;
            txtSignupName.Focus();
        }

        private void lblSignupName_MouseClick(object sender, MouseEventArgs e)
        {
            lblSignupName.Visible = false;
            txtSignupName.Focus();
        }

        /// <summary>
        /// The name hint comes back only if the box was left empty.
        /// </summary>
        private void txtSignupName_Leave(object sender, EventArgs e)
        {
            lblSignupName.Visible = string.IsNullOrEmpty(txtSignupName.Text);
        }

        private void pnlSignupEmail_MouseClick(object sender, MouseEventArgs e)
        {
            lblSignupEmail.Visible = false;
            txtSignupEmail.Focus();
        }

        private void lblSignupEmail_MouseClick(object sender, MouseEventArgs e)
        {
            lblSignupEmail.Visible = false;
            txtSignupEmail.Focus();
        }

        /// <summary>
        /// The email hint comes back only if the box was left empty.
        /// </summary>
        private void txtSignupEmail_Leave(object sender, EventArgs e)
        {
            lblSignupEmail.Visible = string.IsNullOrEmpty(txtSignupEmail.Text);
        }

        private void pnlSignupPassword_MouseClick(object sender, MouseEventArgs e)
        {
            lblSignupPassword.Visible = false;
            txtSignupPassword.Focus();
        }

        private void lblSignupPassword_MouseClick(object sender, MouseEventArgs e)
        {
            lblSignupPassword.Visible = false;
            txtSignupPassword.Focus();
        }

        private void txtSignupPassword_Leave(object sender, EventArgs e)
        {
            // The password hint comes back only if the box was left empty.
            lblSignupPassword.Visible = string.IsNullOrEmpty(txtSignupPassword.Text);
        }

        /// <summary>
        /// Creates an account. Input is valid when the trimmed email passes IsValidEmail and the
        /// password and name are non-empty; whitespace alone counts as non-empty, since only
        /// IsNullOrEmpty is checked. Valid input goes to the wait page and an API call. Invalid
        /// input only marks the failing fields.
        /// </summary>
        private async void btnCreateAccount_Click(object sender, EventArgs e)
        {
            if (IsValidEmail(txtSignupEmail.Text.Trim()) && !string.IsNullOrEmpty(txtSignupPassword.Text) && !string.IsNullOrEmpty(txtSignupName.Text))
            {
                // The wait text is set before the page switch. tabControlMain_SelectedIndexChanged
                // clears lblWaitError only when a page other than the wait page is selected, so
                // the text survives this switch.
                lblWaitError.Text = AppProperties.Localization.GetKey("tab.wait.text.creating.account", "");
                lblWaitError.Tag = "tab.wait.text.creating.account";
                lblWaitError.Visible = true;
                tabControlMain.SelectedIndex = (int)TabControlMainPages.PageWaitDialog;
                lblCreateError.Visible = false;
                lblSignupForFree.Visible = true;

                // The inputs are copied into fields on the UI thread before Task.Run, so the
                // background code reads these fields and not the controls. The email is trimmed;
                // the password and name are kept exactly as typed.
                userEmail = txtSignupEmail.Text.Trim();
                userPassword = txtSignupPassword.Text;
                userName = txtSignupName.Text;
                pctbSignupEmailError.Visible = false;
                pctbSignupPasswordError.Visible = false;
                pctbSignupNameError.Visible = false;
                // Empties the sign-in boxes. On success they are refilled below with the new
                // credentials.
                InitializeSigning();

                await Task.Run(async () =>
                {
                    try
                    {
                        var api = new ApiRequest(AppProperties.ApiUrl);
                        // The request carries the email and the Base64-encoded password; the name
                        // is not part of it.
                        api.AddMethod(ApiRequest.MethodSignup(userEmail, AppProperties.Base64Encode(userPassword)));

                        // ApiCallDispatch is a blocking call; running it inside Task.Run keeps the
                        // form responsive while it waits.
                        var response = api.ApiCallDispatch();

                        // There are four outcomes. Status true with no error and a PID signs in.
                        // Status true with no error but an empty PID returns to signup. Status
                        // true with an error shows the server's text. Status false shows the
                        // localized signup-failed message.
                        if (response.Signup.status)
                        {
                            if (string.IsNullOrEmpty(response.Signup.error))
                            {
                                // A non-empty PID is the only test of success: isSignedIn is true
                                // exactly when pid has at least one character.
                                isSignedIn = !string.IsNullOrEmpty(response.Signup.pid);

                                if (isSignedIn)
                                {
                                    // UUID and PID are written to both the registry and memory, so
                                    // they persist across restarts.
                                    AppProperties.SetAppRegString(AppProperties.RegKeys.UUID, response.Signup.uuid, true);
                                    AppProperties.UUID = response.Signup.uuid;

                                    AppProperties.PID = response.Signup.pid;
                                    AppProperties.SetAppRegString(AppProperties.RegKeys.PID, response.Signup.pid, true);

                                    AppProperties.SaveEmail(userEmail);

                                    AppProperties.AccountType = "basic";
                                    AppProperties.ExpiresAt = "";
                                    AppProperties.RemainingDays = "";
                                    AppProperties.IsPaidUser = false;

                                    // DwdID is stored only when it differs from the current value,
                                    // and in that case DwdIDCons is written as "1" to the
                                    // registry. An equal value leaves both registry entries
                                    // untouched.
                                    if (AppProperties.DwdID != response.Signup.dwdid)
                                    {
                                        AppProperties.SetAppRegString(AppProperties.RegKeys.DwdID, response.Signup.dwdid, true);
                                        AppProperties.SetAppRegString(AppProperties.RegKeys.DwdIDCons, "1", true);
                                        AppProperties.DwdID = response.Signup.dwdid;
                                    }

                                    // Puts the new email and password into the sign-in boxes,
                                    // hides their hints and opens the connect page.
                                    this.BeginInvoke(new Action(delegate
                                    {
                                        lblCreateError.Visible = false;
                                        txtSignupName.Text = string.Empty;
                                        txtSignupEmail.Text = string.Empty;
                                        txtSignupPassword.Text = string.Empty;
                                        lblEmail.Visible = false;
                                        lblPassword.Visible = false;
                                        txtEmail.Text = userEmail;
                                        txtPassword.Text = userPassword;
                                        tabControlMain.SelectedIndex = (int)TabControlMainPages.PageConnect;
                                    }));
                                }
                                else
                                {
                                    // The connection check runs on the background thread. Only its
                                    // boolean result is carried into the UI callback.
                                    bool isInternetAvailable = AppProperties.CheckForInternetConnection();

                                    this.BeginInvoke(new Action(delegate
                                    {
                                        // lblCreateError's text is not set in this branch, so when
                                        // offline it shows whatever it last held. When online the
                                        // label is hidden and the user simply lands back on
                                        // signup.
                                        if (isInternetAvailable)
                                            lblCreateError.Visible = false;
                                        else
                                            lblCreateError.Visible = true;

                                        tabControlMain.SelectedIndex = (int)TabControlMainPages.PageSignup;
                                    }));
                                }
                            }
                            else
                            {
                                this.BeginInvoke(new Action(delegate
                                {
                                    // The server's error string is shown as received, not looked
                                    // up in the localization table.
                                    lblCreateError.Text = response.Signup.error;
                                    lblCreateError.Visible = true;
                                    tabControlMain.SelectedIndex = (int)TabControlMainPages.PageSignup;
                                }));
                            }
                        }
                        else
                        {
                            this.BeginInvoke(new Action(delegate
                            {
                                lblCreateError.Text = AppProperties.Localization.GetKey("tab.signup.error.message.signup.failed", "");
                                lblCreateError.Tag = "tab.signup.error.message.signup.failed";
                                lblCreateError.Visible = true;
                                tabControlMain.SelectedIndex = (int)TabControlMainPages.PageSignup;
                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Starts as the unknown-error message. It changes only when the inner
                        // exception's exact type is VPNException; GetType equality means
                        // subclasses fall through. For example, an inner VPNException with
                        // enmAuthFailed gives the auth.failed key, while any other reason or no
                        // inner exception keeps unknown.error.
                        string ErrorMessage = AppProperties.Localization.GetKey("tab.signup.error.message.unknown.error", "");
                        string ErrorMessageTag = "tab.signup.error.message.unknown.error";

                        if (ex.InnerException != null)
                        {
                            if (ex.InnerException.GetType() == typeof(VPNException))
                            {
                                var ve = (VPNException)ex.InnerException;
                                switch (ve.VPNExceptionReason)
                                {
                                    case VPNException.VPNExceptionCode.enmAuthFailed:
                                        ErrorMessage = AppProperties.Localization.GetKey("tab.signup.error.message.auth.failed", "");
                                        ErrorMessageTag = "tab.signup.error.message.auth.failed";
                                        break;
                                    default:
                                        ErrorMessage = AppProperties.Localization.GetKey("tab.signup.error.message.unknown.error", "");
                                        ErrorMessageTag = "tab.signup.error.message.unknown.error";
                                        break;
                                }
                            }
                        }

                        // The message and key chosen on the background thread are applied to the
                        // label on the UI thread.
                        this.BeginInvoke(new Action(delegate
                        {
                            lblCreateError.Visible = true;
                            tabControlMain.SelectedIndex = (int)TabControlMainPages.PageSignup;
                            lblCreateError.Text = ErrorMessage;
                            lblCreateError.Tag = ErrorMessageTag;
                        }));
                    }
                }).ConfigureAwait(false);
            }
            else
            {
                // Each field is checked on its own, so two or three icons can show at once, and a
                // field that passes has its icon hidden.
                if (!IsValidEmail(txtSignupEmail.Text.Trim()))
                {
                    pctbSignupEmailError.Visible = true;
                }
                else
                {
                    pctbSignupEmailError.Visible = false;
                }

                if (string.IsNullOrEmpty(txtSignupPassword.Text))
                {
                    pctbSignupPasswordError.Visible = true;
                }
                else
                {
                    pctbSignupPasswordError.Visible = false;
                }

                if (string.IsNullOrEmpty(txtSignupName.Text))
                {
                    pctbSignupNameError.Visible = true;
                }
                else
                {
                    pctbSignupNameError.Visible = false;
                }
            }
        }

        /// <summary>
        /// LinkData is compared with three localization keys, and unmatched data does nothing. The
        /// cast and Process.Start sit inside the try, so any failure, including a non-string
        /// LinkData, is dropped with no message.
        /// </summary>
        private void lnkPPTermsHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if ((string)e.Link.LinkData == "frm.main.tab.settings.privacy.policy")
                {
                    Process.Start(AppProperties.PrivacyPolicyUrl);
                }
                else if ((string)e.Link.LinkData == "frm.main.tab.settings.terms")
                {
                    Process.Start(AppProperties.TermsUrl);
                }
                else if ((string)e.Link.LinkData == "frm.main.tab.settings.need.help")
                {
                    Process.Start(AppProperties.HelpUrl);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// When the click toggles the box, Checked already holds the new state and is passed
        /// straight to SetStartup.
        /// </summary>
        private void chkStart_Click(object sender, EventArgs e)
        {
            AppProperties.SetStartup(chkStart.Checked);
        }

        /// <summary>
        /// Checked is stored as "1" in the registry and in memory. Unchecked removes the registry
        /// value and uses an empty string, the same state sign-out leaves behind.
        /// </summary>
        private void chkMinimize_Click(object sender, EventArgs e)
        {
            if (chkMinimize.Checked)
            {
                AppProperties.SetAppRegString(AppProperties.RegKeys.MINIMIZEWHENCONNECTED, "1", true);
                AppProperties.MinimizeWhenConnected = "1";
            }
            else
            {
                AppProperties.DeleteAppRegString(AppProperties.RegKeys.MINIMIZEWHENCONNECTED, true);
                AppProperties.MinimizeWhenConnected = "";
            }
        }

        private void dtgvLocations_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Mono raises CellClick before it selects the clicked row.
            if (e.RowIndex >= 0)
            {
                // A header click reports RowIndex -1 and selects nothing.
                dtgvLocations.Rows[e.RowIndex].Selected = true;
            }

            // While a connection is wanted, a click switches to the selected row, but only if one
            // is selected. Otherwise SelectLocation runs whether or not a row is selected.
            if (VPNWrapper.ShouldBeConnected)
            {
                if (dtgvLocations.SelectedRows.Count > 0)
                {
                    ConnectSelectedLocation();
                }
            }
            else
            {
                SelectLocation();
            }
        }

        private void btnLocationClose_Click(object sender, EventArgs e)
        {
            // Clears the search box before returning to the connect page.
            txtSearch.Text = "";
            tabControlMain.SelectedIndex = (int)TabControlMainPages.PageConnect;
        }

        private void btnSettingsClose_Click(object sender, EventArgs e)
        {
            // Settings closes to the connect page for a signed-in user and to sign-in otherwise.
            if (isSignedIn)
            {
                tabControlMain.SelectedIndex = (int)TabControlMainPages.PageConnect;
            }
            else
            {
                tabControlMain.SelectedIndex = (int)TabControlMainPages.PageSignIn;
            }
        }

        private void txtEmail_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only a plain Enter matches; Shift+Enter does not.
            // Null sender and arguments are passed to the sign-in handler.
            if (e.KeyData == Keys.Enter)
            {
                btnSignIn_Click(null, null);
            }
        }

        private void txtPassword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                btnSignIn_Click(null, null);
            }
        }

        private void txtSignupName_KeyUp(object sender, KeyEventArgs e)
        {
            // btnCreateAccount_Click is async void, so this call returns at the handler's first
            // await and the key handler does not block during the request.
            if (e.KeyData == Keys.Enter)
            {
                btnCreateAccount_Click(null, null);
            }
        }

        private void txtSignupEmail_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                btnCreateAccount_Click(null, null);
            }
        }

        private void txtSignupPassword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Enter in any of the three signup boxes creates the account.
                btnCreateAccount_Click(null, null);
            }
        }

        /// <summary>
        /// Opens the buy page with the source "excedeed_popup". EventHandler_UserOpenedBP runs only
        /// if GoToPage returned without throwing.
        /// </summary>
        private void btnActivate_Click(object sender, EventArgs e)
        {
            lblActivateErrorMessage.Visible = false;

            try
            {
                AppProperties.GoToPage(AppProperties.BuyPageUrl, "excedeed_popup");
                EventHandler_UserOpenedBP(null, EventArgs.Empty);
            }
            catch (Exception)
            {
                // The browser failure is reported on lblActivateErrorMessage with its localization
                // key in Tag.
                lblActivateErrorMessage.Text = AppProperties.Localization.GetKey("tab.signin.error.message.cant.open.browser", "");
                lblActivateErrorMessage.Tag = "tab.signin.error.message.cant.open.browser";
                lblActivateErrorMessage.Visible = true;
            }

            // The dialog is left afterwards in every case: to connect when signed in, to sign-in
            // otherwise.
            if (isSignedIn)
            {
                tabControlMain.SelectedIndex = (int)TabControlMainPages.PageConnect;
            }
            else
            {
                tabControlMain.SelectedIndex = (int)TabControlMainPages.PageSignIn;
            }
        }

        #region Moving form.

        private void pctbLogo_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Releasing the mouse capture and then sending WM_NCLBUTTONDOWN with HT_CAPTION
                // makes Windows treat the press as a title-bar drag. This is how the borderless
                // window is moved.
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// Same drag as pctbLogo_MouseDown. Only the left button starts a drag; other buttons are
        /// ignored.
        /// </summary>
        private void pnlUpperRight_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// Mouse presses go to the control under the cursor, so each surface that should drag the
        /// window has its own copy of this handler.
        /// </summary>
        private void MainForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void pnlMain_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void tabSignIn_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void tabSignup_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void tabActivate_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void tabConnect_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void tabLocations_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void tabSettings_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void tabWait_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        #endregion Moving form.

        /// <summary>
        /// Runs on every page change. It sets which upper-right buttons show, moves focus on the
        /// sign-in and signup pages, and clears the wait message once the wait page is left.
        /// </summary>
        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Show/hide upper-right panel.
            if (tabControlMain.SelectedIndex == (int)TabControlMainPages.PageSignIn ||
                tabControlMain.SelectedIndex == (int)TabControlMainPages.PageSignup ||
                tabControlMain.SelectedIndex == (int)TabControlMainPages.PageConnect)
            {
                pnlUpperRight.Visible = true;
                btnSettings.Visible = true;
                btnMinimize.Visible = true;
            }
            else if (tabControlMain.SelectedIndex == (int)TabControlMainPages.PageActivateDialog)
            {
                // The activate dialog keeps the panel but hides the settings and minimize buttons.
                pnlUpperRight.Visible = true;
                btnSettings.Visible = false;
                btnMinimize.Visible = false;
            }
            else
            {
                // All other pages, such as wait, settings and locations, hide the whole panel.
                pnlUpperRight.Visible = false;
            }

            //Set focus on tab sign in.
            if (tabControlMain.SelectedIndex == (int)TabControlMainPages.PageSignIn)
            {
                // Focus goes to btnSignUp instead of txtEmail, so txtEmail_Enter does not run and
                // the email hint stays visible.
                this.ActiveControl = btnSignUp;
                btnSignUp.Focus();
            }

            //Set focus on name on tab sign up.
            if (tabControlMain.SelectedIndex == (int)TabControlMainPages.PageSignup)
            {
                // Focusing the panel rather than txtSignupName means txtSignupName_Enter does not
                // run, so the name hint stays visible.
                this.ActiveControl = pnlSignupName;
                pnlSignupName.Focus();
            }

            // Wait-page text is kept only while the wait page is selected; any move away empties
            // and hides it.
            if (tabControlMain.SelectedIndex != (int)TabControlMainPages.PageWaitDialog)
            {
                lblWaitError.Visible = false;
                lblWaitError.Text = "";
            }
        }

        /// <summary>
        /// Clears the location search: empties the box, un-hides every row, drops the selection,
        /// sorts ascending by the second column and puts focus back in the search box.
        /// </summary>
        private void lnkClear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            txtSearch.Text = "";
            txtSearch.SelectedText = "";
            // Leaves the caret at the start with nothing selected.
            txtSearch.Select(0, 0);

            if (dtgvLocations.Rows.Count > 0)
            {
                for (int x = 0; x < dtgvLocations.Rows.Count; x++)
                {
                    dtgvLocations.Rows[x].Visible = true;
                }
            }

            dtgvLocations.ClearSelection();
            dtgvLocations.Sort(dtgvLocations.Columns[1], ListSortDirection.Ascending);

            this.ActiveControl = txtSearch;
        }

        private void lnkUpdate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The spinner stays visible until a result is handed back to the UI thread. The
            // Task.Run is not awaited, so the click returns at once.
            pctbFindUpdate.Visible = true;

            Task.Run(() =>
            {
                try
                {
                    var api = new ApiRequest(AppProperties.ApiUrl);
                    api.AddMethod(ApiRequest.MethodCheckForUpdate());

                    var response = api.ApiCallDispatch();

                    // A missing result or a false status shows no dialog; the spinner is hidden.
                    if (response.CheckForUpdate != null && response.CheckForUpdate.status)
                    {
                        // The server's update data is stored in AppProperties before the version
                        // comparison, whether or not it turns out to be newer.
                        AppProperties.ApiUpdateStatus = response.CheckForUpdate.status;
                        AppProperties.ApiUpdateVersion = response.CheckForUpdate.version;
                        AppProperties.ApiUpdateDownloadUrl = response.CheckForUpdate.download_url;
                        AppProperties.ApiUpdateAskUpdate = response.CheckForUpdate.ask_update;

                        // Called with the running version first and the server version second.
                        // True opens the dialog with the new version; false opens it in the
                        // up-to-date state.
                        if (Utilities.Utils.IsNewerVersion(AppProperties.GetApplicationVersion(), response.CheckForUpdate.version))
                        {
                            this.BeginInvoke(new Action(delegate
                            {
                                pctbFindUpdate.Visible = false;
                                UpdateForm frmUpdate = new UpdateForm();
                                frmUpdate.NewVersion = AppProperties.ApiUpdateVersion;
                                frmUpdate.SetNewVersion();
                                frmUpdate.Owner = this;
                                // ShowDialog runs inside the BeginInvoke callback, so the dialog
                                // is modal on the UI thread and owned by this form.
                                frmUpdate.ShowDialog();
                                pctbFindUpdate.Visible = false;
                            }));
                        }
                        else
                        {
                            this.BeginInvoke(new Action(delegate
                            {
                                pctbFindUpdate.Visible = false;
                                UpdateForm frmUpdate = new UpdateForm();
                                frmUpdate.SetLatest();
                                frmUpdate.Owner = this;
                                frmUpdate.ShowDialog();
                                pctbFindUpdate.Visible = false;
                            }));
                        }
                    }
                    else
                    {
                        this.BeginInvoke(new Action(delegate
                        {
                            pctbFindUpdate.Visible = false;
                        }));
                    }
                }
                catch (Exception)
                {
                    // A failed check shows the same up-to-date dialog as a current version, not an
                    // error.
                    this.BeginInvoke(new Action(delegate
                    {
                        pctbFindUpdate.Visible = false;
                        UpdateForm frmUpdate = new UpdateForm();
                        frmUpdate.SetLatest();
                        frmUpdate.Owner = this;
                        frmUpdate.ShowDialog();
                        pctbFindUpdate.Visible = false;
                    }));
                }
            });
        }

        private void lnkActivateForgotPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The email is read before InitializeSignup empties txtSignupEmail, then moved into
            // the sign-in box. Its hint is hidden when the email is non-empty.
            string email = txtSignupEmail.Text;
            InitializeSigning();
            InitializeSignup();
            txtEmail.Text = email;
            lblEmail.Visible = string.IsNullOrEmpty(email);
            txtPassword.Text = "";
            tabControlMain.SelectedIndex = (int)TabControlMainPages.PageSignIn;

            try
            {
                // The browser opens only after the switch to sign-in, so a failure is shown on
                // that page's lblErrorMessage.
                Process.Start(AppProperties.ForgotPasswordUrl);
            }
            catch (Exception)
            {
                lblErrorMessage.Text = AppProperties.Localization.GetKey("tab.signin.error.message.cant.open.browser", "");
                lblErrorMessage.Tag = "tab.signin.error.message.cant.open.browser";
                lblErrorMessage.Visible = true;
            }
        }

        private void txtEmail_Enter(object sender, EventArgs e)
        {
            // Focus entering a box hides its hint whatever the text; the Leave handlers decide
            // whether it comes back.
            lblEmail.Visible = false;
        }

        private void txtPassword_Enter(object sender, EventArgs e)
        {
            lblPassword.Visible = false;
        }

        private void txtSignupName_Enter(object sender, EventArgs e)
        {
            lblSignupName.Visible = false;
        }

        private void txtSignupEmail_Enter(object sender, EventArgs e)
        {
            lblSignupEmail.Visible = false;
        }

        private void txtSignupPassword_Enter(object sender, EventArgs e)
        {
            lblSignupPassword.Visible = false;
        }

        private void dtgvLocations_KeyUp(object sender, KeyEventArgs e)
        {
            // Space acts like a cell click, but here both cases need a selected row. CellClick, by
            // contrast, calls SelectLocation even with none.
            if (e.KeyData == Keys.Space)
            {
                if (dtgvLocations.SelectedRows.Count > 0)
                {
                    if (VPNWrapper.ShouldBeConnected)
                    {
                        ConnectSelectedLocation();
                    }
                    else
                    {
                        SelectLocation();
                    }
                }
            }
        }

        private void btnMinimize_MouseEnter(object sender, EventArgs e)
        {
            // Hover swaps in the "_on" image, and leaving restores the normal one.
            btnMinimize.Image = Resources.minimize_on;
        }

        private void btnMinimize_MouseLeave(object sender, EventArgs e)
        {
            btnMinimize.Image = Resources.minimize;
        }

        private void btnClose_MouseEnter(object sender, EventArgs e)
        {
            btnClose.Image = Resources.close_on;
        }

        private void btnClose_MouseLeave(object sender, EventArgs e)
        {
            btnClose.Image = Resources.close;
        }

        private void btnSettings_MouseEnter(object sender, EventArgs e)
        {
            btnSettings.Image = Resources.settings_on;
        }

        private void btnSettings_MouseLeave(object sender, EventArgs e)
        {
            btnSettings.Image = Resources.settings;
        }

        private void lnkDownloadInstaller_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // On failure the exception's raw message goes to the wait label, without
                // localization or a Tag.
                Process.Start(AppProperties.HomePageUrl);
            }
            catch (Exception ex)
            {
                lblWaitError.Text = ex.Message;
                lblWaitError.Visible = true;
            }
        }

        private void btnLocations_MouseEnter(object sender, EventArgs e)
        {
            btnLocations.Image = Resources.open_on;
        }

        private void btnLocations_MouseLeave(object sender, EventArgs e)
        {
            // Leaving restores the locations_open image.
            btnLocations.Image = Resources.locations_open;
        }

        //Go unlimited.

        private void lnkGoUnlimited_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Go-unlimited link on the connect page. It hides the connection error and opens the
            // buy page with the source "main_go", ignoring any failure to open it, then goes to
            // connect or sign-in depending on isSignedIn.
            lblConnectionErrorMessage.Visible = false;

            try
            {
                AppProperties.GoToPage(AppProperties.BuyPageUrl, "main_go");
                EventHandler_UserOpenedBP(null, EventArgs.Empty);
            }
            catch (Exception)
            {
            }

            if (isSignedIn)
            {
                tabControlMain.SelectedIndex = (int)TabControlMainPages.PageConnect;
            }
            else
            {
                tabControlMain.SelectedIndex = (int)TabControlMainPages.PageSignIn;
            }
        }

        /// <summary>
        /// When the form regains focus, the user opened the buy page, the account is not "paid" and
        /// tmrBP is stopped, one tick runs immediately and then the timer is started. The Enabled
        /// check stops this from restarting a running timer.
        /// </summary>
        private void MainForm_Activated(object sender, EventArgs e)
        {
            if (AppProperties.AccountType != "paid" && userOpenedBP && tmrBP.Enabled == false)
            {
                tmrBP_Tick(null, EventArgs.Empty);
                tmrBP.Enabled = true;
                tmrBP.Start();
            }
        }

        /// <summary>
        /// Settings-page variant with the source "settings_go". It neither changes page nor reports
        /// a failure to open the browser.
        /// </summary>
        private void lnkSettingsGoUnlimited_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                AppProperties.GoToPage(AppProperties.BuyPageUrl, "settings_go");
                EventHandler_UserOpenedBP(null, EventArgs.Empty);
            }
            catch (Exception)
            {
            }
        }

    }
}
