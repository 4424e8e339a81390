/*
 * Handles the connect tab, the location picker and the startup sequence of the main window. The
 * connect button, a location pick and the locations button each move to the wait tab at once. They
 * then run their VPN or network work on a pool thread through Task.Run, and post control updates
 * back with BeginInvoke. Connect and Disconnect send every failure to VPNWrapper_ConnectException,
 * so error display stays in one place. The location grid holds, per row, a flag image, a display
 * name, an ISO code and a data-center count. SelectLocation, ConnectSelectedLocation and the
 * search filter read those cells by index. At startup, Load shows the wait tab and the saved
 * location, and Shown starts CallApi, which stores account, offer and update data in
 * AppProperties.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Atom.SDK.Core.Models;
using Atom.SDK.Core.Enumerations;
using System.Diagnostics;
using System.Resources;
using Atom.SDK.Net;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Galrivik.VPN.UI.Utilities;
using Galrivik.VPN.UI.SDK;

namespace Galrivik.VPN.UI.Views
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The combo is filled only while it is empty, so repeated calls do not add duplicates. Its
        /// items are the locale display values in list order, so the selection is found by the
        /// display value that belongs to the current LanguageId.
        /// </summary>
        private void LoadLocaleLanguages()
        {
            if (cmbLanguages.Items.Count < 1)
            {
                for (int i = 0; i < AppProperties.Localization.Locales.Count; i++)
                {
                    cmbLanguages.Items.Add(AppProperties.Localization.Locales[i].Value);
                }
            }
            string curLang = AppProperties.Localization.Locales.Find(x => x.Key == AppProperties.Localization.LanguageId).Value;
            int curLangIndex = cmbLanguages.Items.IndexOf(curLang);
            cmbLanguages.SelectedIndex = curLangIndex;
        }

        /// <summary>
        /// Has three outcomes. While reconnecting it cancels and disconnects. While the link should
        /// be up it disconnects. Otherwise it connects. The wait tab is shown before any work
        /// starts. Because the awaits use ConfigureAwait(false), the work runs off the form's
        /// thread, which is why every control change inside goes through BeginInvoke.
        /// </summary>
        private async void btnConnect_Click(object sender, EventArgs e)
        {
            tabControlMain.SelectedIndex = TABS.WAIT;
            lblConnectionErrorMessage.Visible = false;
            userThinksConnected = false;

            await Task.Run(async () =>
            {
                // The reconnect is cancelled by clearing ShouldBeConnected and setting Retrying,
                // then calling the disconnected handler directly so the form reacts as if the link
                // had dropped. Only then is the teardown awaited, with the kill-switch flag false.
                if (ConnectTabCurrentState == ConnectTabState.Reconnecting)
                {
                    VPNWrapper.ShouldBeConnected = false;
                    VPNWrapper.Retrying = true;
                    VpnWrapper_Disconnected(this, EventArgs.Empty);

                    userPressedConnect = false;
                    await Disconnect(false).ConfigureAwait(false);
                }
                else if (VPNWrapper.ShouldBeConnected)
                {
                    // This runs inside Task.Run, so the label change is posted to the form's
                    // thread, not made directly.
                    this.BeginInvoke(new Action(() => {
                        lblWaitError.Text = AppProperties.Localization.GetKey("tab.wait.text.disconnecting", "") + " ";
                        lblWaitError.Tag = "tab.wait.text.disconnecting";
                        lblWaitError.Visible = true;
                    }));
                    // The wrapper flags are set before Disconnect is awaited, so they already hold
                    // while the disconnect runs.
                    VPNWrapper.ShouldBeConnected = false;
                    VPNWrapper.Retrying = true;

                    userPressedConnect = false;
                    await Disconnect(false).ConfigureAwait(false);
                }
                else
                {
                    // userPressedConnect marks this connect as user-started.
                    // tmrSinceConnected_Tick reads it to decide once whether to minimize to the
                    // tray.
                    VPNWrapper.ShouldBeConnected = true;
                    this.BeginInvoke(new Action(() => {
                        lblWaitError.Text = AppProperties.Localization.GetKey("tab.wait.text.connecting", "") + " ";
                        lblWaitError.Tag = "tab.wait.text.connecting";
                        lblWaitError.Visible = true;
                    }));
                    userPressedConnect = true;
                    await Connect().ConfigureAwait(false);
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Without a PID it reports an account-not-connected error and never dials. Nodes are
        /// loaded only when not yet present. The saved ISO code, or defaultLastLocation when it is
        /// empty, is matched against the node list with both sides lowercased. If no node matches,
        /// reading location.ISOCode throws, and the catch below reports that as an uncaught error.
        /// </summary>
        private async Task Connect()
        {
            try
            {
                if (!VPNWrapper.HasPID())
                {
                    VPNWrapper_ConnectException(this, new VPNExceptionEventArgs() { ServiceError = DialErrorType.ERROR_ACCOUNT_NOT_CONNECTED });
                }
                else
                {
                    if (VPNWrapper.Nodes == null)
                        VPNWrapper.LoadNodes();

                    Country location = VPNWrapper.Nodes.FirstOrDefault(x => x.ISOCode.ToLower() == (string.IsNullOrEmpty(AppProperties.LastLocation) ? defaultLastLocation.ToLower() : AppProperties.LastLocation.ToLower()));

                    // The chosen code goes to the registry and to memory before dialing, so it is
                    // kept even if the dial fails.
                    AppProperties.SetAppRegString(AppProperties.RegKeys.LASTLOCATION, location.ISOCode, true);
                    AppProperties.LastLocation = location.ISOCode;

                    await VPNWrapper.Connect(location).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                // An exception is passed on as a VPNException only when its inner exception is
                // exactly that type, compared with GetType, not is. Everything else, including an
                // exception with no inner one, becomes UNCAUGHT_EXCEPTION.
                if (ex.InnerException == null)
                {
                    VPNWrapper_ConnectException(this, new VPNExceptionEventArgs() { ServiceError = DialErrorType.UNCAUGHT_EXCEPTION });
                }
                else if (ex.InnerException.GetType() == typeof(VPNException))
                {
                    VPNWrapper_ConnectException(this, new VPNExceptionEventArgs() { VPNException = (VPNException)ex.InnerException });
                }
                else
                {
                    VPNWrapper_ConnectException(this, new VPNExceptionEventArgs() { ServiceError = DialErrorType.UNCAUGHT_EXCEPTION });
                }
            }
        }

        /// <summary>
        /// The flag goes straight to VPNWrapper.Disconnect. The server-switch path in
        /// ConnectSelectedLocation passes true, and the connect button passes false. Any failure is
        /// reported as UNCAUGHT_EXCEPTION and not rethrown, so callers can carry on after awaiting
        /// it.
        /// </summary>
        private async Task Disconnect(bool enableKillSwitchWhileReconnecting = false)
        {
            try
            {
                await VPNWrapper.Disconnect(enableKillSwitchWhileReconnecting).ConfigureAwait(false);
            }
            catch
            {
                VPNWrapper_ConnectException(this, new VPNExceptionEventArgs() { ServiceError = DialErrorType.UNCAUGHT_EXCEPTION });
            }
        }

        /// <summary>
        /// Reads the selected row by its PopulateLocations layout: cell 0 is the flag, 1 the
        /// display name and 2 the ISO code. It changes LastLocation only in memory; Connect writes
        /// it to the registry later. The search reset and the return to the connect tab happen
        /// whenever a row is selected, even if its index is negative.
        /// </summary>
        private void SelectLocation()
        {
            if (dtgvLocations.SelectedRows.Count > 0)
            {
                int index = dtgvLocations.SelectedRows[0].Index;
                if (index >= 0)
                {
                    AppProperties.LastLocation = dtgvLocations.Rows[index].Cells[2].Value.ToString();
                    pctbLocationFlag.Image = (Image)dtgvLocations.Rows[index].Cells[0].Value;
                    lblLocation.Text = dtgvLocations.Rows[index].Cells[1].Value.ToString();
                    lblLstLoc.Text = AppProperties.Localization.GetKey("tab.connect.lbl.location.current", "");
                    lblLstLoc.Tag = "tab.connect.lbl.location.current";
                }

                txtSearch.Text = "";
                tabControlMain.SelectedIndex = TABS.CONNECT;
            }
        }

        /// <summary>
        /// Runs on a pool thread. It acts only when the picked ISO code differs from LastLocation,
        /// ignoring case. Picking the current location just returns to the connect tab. The row
        /// index is captured by the posted actions, so they read the same row after the thread
        /// switch.
        /// </summary>
        private async void ConnectSelectedLocation()
        {
            await Task.Run(async () =>
            {
                try
                {
                    if (dtgvLocations.SelectedRows.Count > 0)
                    {
                        int index = dtgvLocations.SelectedRows[0].Index;
                        if (index >= 0 && AppProperties.LastLocation.ToLower() != dtgvLocations.Rows[index].Cells[2].Value.ToString().ToLower())
                        {
                            AppProperties.LastLocation = dtgvLocations.Rows[index].Cells[2].Value.ToString();
                            this.BeginInvoke(new Action(() =>
                            {
                                pctbLocationFlag.Image = (Image)dtgvLocations.Rows[index].Cells[0].Value;
                                lblLocation.Text = dtgvLocations.Rows[index].Cells[1].Value.ToString();
                                lblLstLoc.Text = AppProperties.Localization.GetKey("tab.connect.lbl.location.current", "");
                                lblLstLoc.Tag = "tab.connect.lbl.location.current";
                            }));
                            this.BeginInvoke(new Action(() =>
                            {
                                lblWaitError.Text = AppProperties.Localization.GetKey("tab.wait.text.changing.location", "");
                                lblWaitError.Tag = "tab.wait.text.changing.location";
                                lblWaitError.Visible = true;
                                tabControlMain.SelectedIndex = TABS.WAIT;
                            }));
                            // ChangingServers stays true across the disconnect-and-connect pair so
                            // handlers can tell a server switch from a user disconnect. The finally
                            // below clears it on the form's thread, after any error of the new dial.
                            VPNWrapper.ChangingServers = true;

                            // A live or wanted link is torn down first with the kill-switch flag
                            // true. ShouldBeConnected is then set to true and Connect dials the
                            // new LastLocation, which Connect also saves to the registry.
                            if (VPNWrapper.ShouldBeConnected)
                            {
                                VPNWrapper.ShouldBeConnected = false;
                                VPNWrapper.Retrying = true;

                                await Disconnect(true).ConfigureAwait(false);
                            }

                            VPNWrapper.ShouldBeConnected = true;
                            await Connect().ConfigureAwait(false);
                        }
                        else
                        {
                            this.BeginInvoke(new Action(() =>
                            {
                                tabControlMain.SelectedIndex = TABS.CONNECT;
                            }));
                        }
                    }
                }
                catch (Exception)
                {
                    // Connect and Disconnect catch their own errors, so this catch mostly covers
                    // reading the grid cells. It only returns the form to the connect tab.
                    this.BeginInvoke(new Action(() =>
                    {
                        tabControlMain.SelectedIndex = TABS.CONNECT;
                    }));
                }
                finally
                {
                    this.BeginInvoke(new Action(() => VPNWrapper.ChangingServers = false));
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Does nothing while reconnecting. Otherwise the wait tab is shown first and the PID check
        /// and node load run on a pool thread. Filling the grid is posted back because it touches
        /// controls.
        /// </summary>
        private async void btnLocations_Click(object sender, EventArgs e)
        {
            if (ConnectTabCurrentState != ConnectTabState.Reconnecting)
            {
                lblWaitError.Text = AppProperties.Localization.GetKey("tab.wait.text.loading.locations", "") + " ";
                lblWaitError.Tag = "tab.wait.text.loading.locations";
                lblWaitError.Visible = true;
                tabControlMain.SelectedIndex = TABS.WAIT;
                lblConnectionErrorMessage.Visible = false;
                
                await Task.Run(async () =>
                {
                    try
                    {
                        if (!VPNWrapper.HasPID())
                        {
                            VPNWrapper_ConnectException(this, new VPNExceptionEventArgs() { ServiceError = DialErrorType.ERROR_ACCOUNT_NOT_CONNECTED });
                            return;
                        }
                        if (VPNWrapper.Nodes == null)
                            VPNWrapper.LoadNodes();

                        // The posted action runs later on the form's thread, outside the
                        // surrounding try. Exceptions from PopulateLocations therefore need this
                        // inner catch, which shows the cannot-load message on the connect tab.
                        this.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                PopulateLocations();
                                if (dtgvLocations.Rows.Count > 0)
                                {
                                    dtgvLocations.ClearSelection();
                                }
                                // Clears the search text and puts the caret at the start, then
                                // gives the search box focus, so typing filters the grid at once.
                                txtSearch.SelectedText = "";
                                txtSearch.Select(0, 0);
                                tabControlMain.SelectedIndex = TABS.LOCATIONS;
                                this.ActiveControl = txtSearch;
                            }
                            catch (Exception)
                            {
                                lnkGoUnlimited.Visible = false;
                                lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.locations.cant.load", "");
                                lblConnectionErrorMessage.Tag = "tab.connect.error.message.locations.cant.load";
                                lblConnectionErrorMessage.Visible = true;
                                tabControlMain.SelectedIndex = TABS.CONNECT;
                            }
                        }));
                    }
                    catch (Exception ex)
                    {
                        // Every branch hides lnkGoUnlimited and returns to the connect tab with an
                        // error. Only an inner exception whose type string equals
                        // "FirebaseAuthException" gets the auth-failed message. A VPNException and
                        // any other error both get the cannot-load message.
                        if (ex.InnerException != null && ex.InnerException.GetType() == typeof(VPNException))
                        {
                            this.BeginInvoke(new Action(() =>
                            {
                                lnkGoUnlimited.Visible = false;
                                lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.locations.cant.load", "");
                                lblConnectionErrorMessage.Tag = "tab.connect.error.message.locations.cant.load";
                                lblConnectionErrorMessage.Visible = true;
                                tabControlMain.SelectedIndex = TABS.CONNECT;
                            }));
                        }
                        else if (ex.InnerException != null && ex.InnerException.GetType().ToString() == "FirebaseAuthException")
                        {
                            this.BeginInvoke(new Action(() =>
                            {
                                lnkGoUnlimited.Visible = false;
                                lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.connection.auth.failed", "");
                                lblConnectionErrorMessage.Tag = "tab.connect.error.message.connection.auth.failed";
                                lblConnectionErrorMessage.Visible = true;
                                tabControlMain.SelectedIndex = TABS.CONNECT;
                            }));
                        }
                        else
                        {
                            this.BeginInvoke(new Action(() =>
                            {
                                lnkGoUnlimited.Visible = false;
                                lblConnectionErrorMessage.Text = AppProperties.Localization.GetKey("tab.connect.error.message.locations.cant.load", "");
                                lblConnectionErrorMessage.Tag = "tab.connect.error.message.locations.cant.load";
                                lblConnectionErrorMessage.Visible = true;
                                tabControlMain.SelectedIndex = TABS.CONNECT;
                            }));
                        }
                    }
                }).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch. Unlike the other callers, it reloads the nodes every
        /// time. Each Country gives one row: flag image, display name, ISO code and data-center
        /// count, in cells 0 to 3. RegionInfo is built outside the try, so an ISO code it does not
        /// know throws out of the loop, and the caller's catch shows the cannot-load message.
        /// </summary>
        private void PopulateLocations()
        {
            dtgvLocations.Rows.Clear();
            VPNWrapper.LoadNodes();
            foreach (Country c in VPNWrapper.Nodes)
            {
                RegionInfo region = new RegionInfo(c.ISOCode.ToUpper());
                Bitmap bmp;
                
                try
                {
                    // The codes IN, DO, IS and AS are C# keywords, so their resource properties
                    // carry a leading underscore. Every other flag is looked up by its lowercase
                    // code through the ResourceManager. If the lookup throws, the app icon is used
                    // instead.
                    switch (c.ISOCode.ToUpper())
                    {
                        case "IN":
                            bmp = Properties.Resources._in;
                            break;
                        case "DO":
                            bmp = Properties.Resources._do;
                            break;
                        case "IS":
                            bmp = Properties.Resources._is;
                            break;
                        case "AS":
                            bmp = Properties.Resources._as;
                            break;
                        default:
                            bmp = (Bitmap)Properties.Resources.ResourceManager.GetObject(c.ISOCode.ToLower());
                            break;
                    }
                }
                catch
                {
                    bmp = Properties.Resources.icon;
                }

                // Each row is added empty and then filled through the last row's index, Rows.Count
                // - 1.
                dtgvLocations.Rows.Add();
                
                dtgvLocations.Rows[dtgvLocations.Rows.Count - 1].Cells[0].Value = bmp;

                
                // The name comes from the localized key "country." plus the uppercase two-letter
                // region, for example "country.DE". When that key gives an empty string,
                // RegionInfo.EnglishName is used, such as "Germany".
                dtgvLocations.Rows[dtgvLocations.Rows.Count - 1].Cells[1].Value = string.IsNullOrEmpty(AppProperties.Localization.GetKey("country." + region.TwoLetterISORegionName, "")) ? region.EnglishName : AppProperties.Localization.GetKey("country." + region.TwoLetterISORegionName, "");

                dtgvLocations.Rows[dtgvLocations.Rows.Count - 1].Cells[2].Value = c.ISOCode;

                dtgvLocations.Rows[dtgvLocations.Rows.Count - 1].Cells[3].Value = c.DataCenters.ToString();
            }
            // Once all rows are added, the selection is cleared so no location looks picked, and
            // the grid is sorted by display name.
            if (dtgvLocations.Rows.Count > 0)
            {
                dtgvLocations.ClearSelection();
                dtgvLocations.Sort(dtgvLocations.Columns[1], ListSortDirection.Ascending);
            }
        }

        /// <summary>
        /// For each row, cell 4 holds where the trimmed search text occurs in the display name,
        /// ignoring case. Example: "an" in "France" gives 2. With no match it gives -1, which is
        /// replaced by 1000000 and hides the row. An empty search matches at 0, so every row is
        /// shown. All rows are deselected, and the grid is then re-sorted by name, column 1.
        /// </summary>
        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            string search = txtSearch.Text.Trim();
            for (int i = 0; i < dtgvLocations.Rows.Count; i++)
            {
                dtgvLocations.Rows[i].Selected = false;
                dtgvLocations.Rows[i].Cells[4].Value = dtgvLocations.Rows[i].Cells[1].Value.ToString().ToUpper().IndexOf(search.ToUpper());
                
                // The position is read back by parsing the cell's text, not the cell value.
                if (int.Parse(dtgvLocations.Rows[i].Cells[4].Value.ToString()) < 0)
                {
                    dtgvLocations.Rows[i].Cells[4].Value = 1000000;
                    dtgvLocations.Rows[i].Visible = false;
                }
                else
                {
                    dtgvLocations.Rows[i].Visible = true;
                }
            }
            dtgvLocations.Sort(dtgvLocations.Columns[1], ListSortDirection.Ascending);
            dtgvLocations.ClearSelection();
        }

        /// <summary>
        /// Does nothing while the form is minimized or while connectionStart is still
        /// DateTime.MinValue. The label shows days only when there is at least one. Example: 1 day
        /// 3:04:05 shows as "1 " plus the singular day key plus " 03:04:05". Two or more days use
        /// the plural key.
        /// </summary>
        private void tmrSinceConnected_Tick(object sender, EventArgs e)
        {
            this.BeginInvoke(new Action(() =>
            {
                if (WindowState != FormWindowState.Minimized)
                {
                    if (connectionStart > DateTime.MinValue)
                    {
                        TimeSpan runningTime = DateTime.Now - connectionStart;

                        // The running time with days removed. For 1 day, 3 h, 4 min and 5 s it gives
                        // 03:04:05, and the day part is added separately below.
                        TimeSpan since = new TimeSpan(runningTime.Hours, runningTime.Minutes, runningTime.Seconds);

                        string days = "";
                        if (runningTime.Days >= 2)
                        {
                            days = runningTime.Days.ToString() + " " + AppProperties.Localization.GetKey("tab.connect.since.connected.days", "") + " ";
                        } else if (runningTime.Days == 1)
                        {
                            days = runningTime.Days.ToString() + " " + AppProperties.Localization.GetKey("tab.connect.since.connected.day", "") + " ";
                        }
                        lblSinceConnected.Text = days + since.ToString(@"hh\:mm\:ss");

                        // This fires once per connect press, because userPressedConnect is cleared
                        // here. It uses since.Seconds, the seconds part 0 to 59, not the total. At
                        // 0:00:10 it fires, but if the first tick comes at 0:01:05 it waits until
                        // the seconds part reaches 10. Minimizing happens only when the setting is
                        // "1".
                        if (userPressedConnect && WindowState != FormWindowState.Minimized && since.Seconds >= 10)
                        {
                            userPressedConnect = false;
                            if (AppProperties.MinimizeWhenConnected == "1")
                            {
                                MinimizeToSystray();
                            }
                        }
                    }
                }
            }));
        }

        /// <summary>
        /// CallApi runs as a fire-and-forget pool task, so the window is shown without waiting for
        /// the network calls.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            Task.Run(new Action(() => {
                CallApi();
            }));
        }

        /// <summary>
        /// Sets blInstallsOK. The catch path hides the wait text, the animation, the settings
        /// button and the minimize button, and shows the installer download link and the
        /// upper-right panel on the wait tab.
        /// </summary>
        private void CheckInstalls()
        {
            try
            {

                blInstallsOK = true;

            }
            catch (Exception)
            {
                blInstallsOK = false;
                this.BeginInvoke(new Action(() =>
                {
                    lblWaitError.Visible = false;
                    lnkDownloadInstaller.Visible = true;
                    pnlUpperRight.Visible = true;
                    btnSettings.Visible = false;
                    btnMinimize.Visible = false;
                    pctbWaitAnimation.Visible = false;
                    tabControlMain.SelectedIndex = TABS.WAIT;
                }));
            }
        }

        /// <summary>
        /// Sends one batched request: check-paid, check-for-update and user-offer always, plus at
        /// most one DwdID method. callGetDwdID needs DwdID to be empty, and callDwdIdCheck needs it
        /// to be set with DwdIDCons empty, so the two are never both true. When DwdID and DwdIDCons
        /// are both set, neither is added.
        /// </summary>
        private void CallApi()
		{
			try
			{
				ApiRequest apiRequest = new ApiRequest(AppProperties.ApiUrl);

				bool callDwdIdCheck = !string.IsNullOrEmpty(AppProperties.DwdID) && string.IsNullOrEmpty(AppProperties.DwdIDCons);

				bool callGetDwdID = string.IsNullOrEmpty(AppProperties.DwdID);

				apiRequest.AddMethod(ApiRequest.MethodCheckPaid());
				apiRequest.AddMethod(ApiRequest.MethodCheckForUpdate());
				apiRequest.AddMethod(ApiRequest.MethodGetUserOffer());

				if (callDwdIdCheck)
					apiRequest.AddMethod(ApiRequest.MethodCheckDwdID());

				if (callGetDwdID)
					apiRequest.AddMethod(ApiRequest.MethodGetDwdID());

				ApiResponse apiResponse = apiRequest.ApiCallDispatch();

				// A newly issued id is saved to the registry and to memory. DwdIDCons is set to
				// "1" as well, which keeps callDwdIdCheck false on later runs.
				if (callGetDwdID && apiResponse.GetDwdID.status)
				{
					AppProperties.SetAppRegString(AppProperties.RegKeys.DwdID, apiResponse.GetDwdID.dwdid, true);
					AppProperties.SetAppRegString(AppProperties.RegKeys.DwdIDCons, "1", true);
					AppProperties.DwdID = apiResponse.GetDwdID.dwdid;
				}

				// A check that succeeds with no error fills PID, email, UUID and the account
				// fields from the check result and sets DwdIDCons. A check that succeeds but
				// carries an error only sets DwdIDCons, so it is not tried again.
				if (callDwdIdCheck && apiResponse.CheckDwdID.status && string.IsNullOrEmpty(apiResponse.CheckDwdID.error))
				{
					AppProperties.PID = apiResponse.CheckDwdID.pid;
					AppProperties.SetAppRegString(AppProperties.RegKeys.PID, apiResponse.CheckDwdID.pid, true);

					AppProperties.SaveEmail(apiResponse.CheckDwdID.email);

					AppProperties.SetAppRegString(AppProperties.RegKeys.UUID, apiResponse.CheckDwdID.uuid, true);
					AppProperties.SetAppRegString(AppProperties.RegKeys.DwdIDCons, "1", true);

					AppProperties.UUID = apiResponse.CheckDwdID.uuid;
					lastCheckPaid = DateTime.Now;
					AppProperties.AccountType = apiResponse.CheckDwdID.account_type;
					AppProperties.ExpiresAt = apiResponse.CheckDwdID.expires_at;
					AppProperties.RemainingDays = apiResponse.CheckDwdID.remaining_days;
					AppProperties.IsPaidUser = apiResponse.CheckDwdID.paid;
				}
				else if (callDwdIdCheck && apiResponse.CheckDwdID.status && !string.IsNullOrEmpty(apiResponse.CheckDwdID.error))
				{
					AppProperties.SetAppRegString(AppProperties.RegKeys.DwdIDCons, "1", true);
				}

				// This condition equals not (check made, status true and error empty). After a
				// clean DwdID check, the check-paid, offer and update results in the same response
				// are all ignored.
				if (!callDwdIdCheck || (callDwdIdCheck && (!apiResponse.CheckDwdID.status || !string.IsNullOrEmpty(apiResponse.CheckDwdID.error))))
				{
					if (apiResponse.CheckPaid.status)
					{
						lastCheckPaid = DateTime.Now;
						// An empty account type is stored as "basic". If the server returns a
						// different DwdID, that id replaces the stored one in the registry and in
						// memory.
						AppProperties.AccountType = string.IsNullOrEmpty(apiResponse.CheckPaid.account_type) ? "basic" : apiResponse.CheckPaid.account_type;
						AppProperties.basicCountries = apiResponse.CheckPaid.countries;
						AppProperties.ExpiresAt = apiResponse.CheckPaid.expires_at;
						AppProperties.RemainingDays = apiResponse.CheckPaid.remaining_days;
						AppProperties.IsPaidUser = apiResponse.CheckPaid.paid;

						if (AppProperties.DwdID != apiResponse.CheckPaid.dwdid)
						{
							AppProperties.SetAppRegString(AppProperties.RegKeys.DwdID, apiResponse.CheckPaid.dwdid, true);
							AppProperties.SetAppRegString(AppProperties.RegKeys.DwdIDCons, "1", true);
							AppProperties.DwdID = apiResponse.CheckPaid.dwdid;
						}
					}

					// A failed offer call clears both offer fields to empty strings, so no stale
					// price is kept.
					if (apiResponse.GetUserOffer.status)
					{
						AppProperties.PriceOffer = apiResponse.GetUserOffer.price;
						AppProperties.PricePeriodOffer = apiResponse.GetUserOffer.period;
					}
					else
					{
						AppProperties.PriceOffer = string.Empty;
						AppProperties.PricePeriodOffer = string.Empty;
					}


					if (apiResponse.CheckForUpdate.status)
					{
						AppProperties.ApiUpdateStatus = apiResponse.CheckForUpdate.status;
						AppProperties.ApiUpdateVersion = apiResponse.CheckForUpdate.version;
						AppProperties.ApiUpdateDownloadUrl = apiResponse.CheckForUpdate.download_url;
						AppProperties.ApiUpdateAskUpdate = apiResponse.CheckForUpdate.ask_update;

						// The update dialog opens modally on the form's thread, owned by this
						// form, only when the server version is newer than the running one.
						if (Utils.IsNewerVersion(AppProperties.GetApplicationVersion(), apiResponse.CheckForUpdate.version))
						{
							this.BeginInvoke(new Action(() =>
							{
								UpdateForm updateForm = new UpdateForm();
								updateForm.NewVersion = AppProperties.ApiUpdateVersion;
								updateForm.SetNewVersion();
								updateForm.Owner = this;
								updateForm.ShowDialog();
							}));
						}

					}
				}


			}
			catch (Exception)
			{

			}
		}

        /// <summary>
        /// On first use there is no stored timestamp, so the current time is saved before the
        /// request and a notification is sent. Later, one is sent once the elapsed seconds reach
        /// NotificationPeriod. Example: with a period of "86400" and a last send 25 hours ago,
        /// 90000 &gt;= 86400, so it sends. While NotificationPeriod is empty, no send happens after
        /// the first.
        /// </summary>
        private void CallApiNotification()
        {
            try
            {
                bool sendNotif = false;
                DateTime currDateTime = DateTime.Now;
                if (string.IsNullOrEmpty(AppProperties.LastSentNotification))
                {
                    sendNotif = true;

                    AppProperties.LastSentNotification = currDateTime.ToString();
                    AppProperties.SetAppRegString(AppProperties.RegKeys.LASTSENTNOTIF, AppProperties.LastSentNotification, true);
                }
                else
                {
                    // The timestamp is written with DateTime.ToString and read with
                    // DateTime.Parse, both using the current culture. A value that fails to parse
                    // drops into the silent catch.
                    TimeSpan timeDiff = DateTime.Now - DateTime.Parse(AppProperties.LastSentNotification);
                    if (!string.IsNullOrEmpty(AppProperties.NotificationPeriod) && timeDiff.TotalSeconds >= int.Parse(AppProperties.NotificationPeriod))
                    {
                        sendNotif = true;
                    }
                }

                if (sendNotif)
				{
					ApiRequest apiRequest = new ApiRequest(AppProperties.ApiUrl);
					apiRequest.AddMethod(ApiRequest.MethodSendNotification());
					ApiResponse apiResponse = apiRequest.ApiCallDispatch();

					// The timestamp moves forward only when the server reports the notification as
					// sent. A non-empty period from the server replaces the stored one in memory
					// and in the registry.
					if (apiResponse.SendNotification.status)
					{
						if (apiResponse.SendNotification.sent)
						{
							AppProperties.LastSentNotification = currDateTime.ToString();
							AppProperties.SetAppRegString(AppProperties.RegKeys.LASTSENTNOTIF, AppProperties.LastSentNotification, true);
						}
						if (!string.IsNullOrEmpty(apiResponse.SendNotification.period))
						{
							AppProperties.NotificationPeriod = apiResponse.SendNotification.period;
							AppProperties.SetAppRegString(AppProperties.RegKeys.NOTIFPERIOD, AppProperties.NotificationPeriod, true);
						}
					}
				}
                
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// A saved PID alone counts as signed in; nothing is checked with the server here. The form
        /// clears the sign-up fields, shows the sign-out caption, shows lnkGoUnlimited only for
        /// non-paid users and opens the connect tab. Without a PID it goes to the sign-in tab.
        /// </summary>
        private async void AutoSignInUser()
        {
            if (!string.IsNullOrEmpty(AppProperties.PID))
            {
                try
                {
                    this.userEmail = AppProperties.UserEmail;
                    isSignedIn = true;

                    this.BeginInvoke(new Action(()=>
                    {
                        lblErrorMessage.Visible = false;
                        txtSignupName.Text = string.Empty;
                        txtSignupEmail.Text = string.Empty;
                        btnLogOut.Text = AppProperties.Localization.GetKey("tab.settings.btn.logout.text.signout", "");
                        btnLogOut.Tag = "tab.settings.btn.logout.text.signout";
                        lnkGoUnlimited.Visible = !(AppProperties.IsPaidUser);
                        lblConnectionErrorMessage.Visible = false;
                        ConnectTabCurrentState = ConnectTabState.Disconnected;

                        tabControlMain.SelectedIndex = TABS.CONNECT;
                    }));
                }
                catch (Exception ex)
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        tabControlMain.SelectedIndex = TABS.SIGNIN;
                    }));
                }
            }
            else
            {
                this.BeginInvoke(new Action(() =>
                {
                    tabControlMain.SelectedIndex = TABS.SIGNIN;
                }));
            }
        }

        /// <summary>
        /// Shows the initializing text on the wait tab, then runs StartTrialReminder and
        /// CheckInstalls on the form's thread. LoadLastLocation is posted back from a pool task.
        /// The fallback sets the us flag and the default location text.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            lblWaitError.Text = AppProperties.Localization.GetKey("tab.wait.text.initializing", "");
            lblWaitError.Tag = "tab.wait.text.initializing";
            lblWaitError.Visible = true;
            tabControlMain.SelectedIndex = TABS.WAIT;
            StartTrialReminder();
            CheckInstalls();
            Task.Run(new Action(()=>
            {
                try
                {
                    this.BeginInvoke(new Action(()=>
                    {
                        LoadLastLocation();
                    }));
                }
                catch (Exception)
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        pctbLocationFlag.Image = Properties.Resources.us;
                        lblLocation.Text = AppProperties.Localization.GetKey("tab.connect.last.location.default", "");
                        lblLocation.Tag = "tab.connect.last.location.default";
                    }));
                }
            }));
        }

        /// <summary>
        /// Uses the same flag lookup as PopulateLocations, with defaultLastLocation for an empty
        /// LastLocation. An empty string reaches the switch's default case and loads the default
        /// code's resource. The label shows only the localized country key, with no EnglishName
        /// fallback.
        /// </summary>
        private void LoadLastLocation()
        {
            RegionInfo region = new RegionInfo(string.IsNullOrEmpty(AppProperties.LastLocation) ? defaultLastLocation.ToUpper() : AppProperties.LastLocation.ToUpper());
            Bitmap bmp;
            try
            {
                switch (AppProperties.LastLocation.ToUpper())
                {
                    case "IN":
                        bmp = Properties.Resources._in;
                        break;
                    case "DO":
                        bmp = Properties.Resources._do;
                        break;
                    case "IS":
                        bmp = Properties.Resources._is;
                        break;
                    case "AS":
                        bmp = Properties.Resources._as;
                        break;
                    default:
                        bmp = (Bitmap)Properties.Resources.ResourceManager.GetObject(string.IsNullOrEmpty(AppProperties.LastLocation) ? defaultLastLocation.ToLower() : AppProperties.LastLocation.ToLower());
                        break;
                }
            }
            catch
            {
                bmp = Properties.Resources.icon;
            }

            pctbLocationFlag.Image = bmp;
            lblLocation.Text = AppProperties.Localization.GetKey("country." + region.TwoLetterISORegionName, "");
        }

        /// <summary>
        /// Resets the signing and sign-up state before showing the sign-up tab, so earlier input
        /// does not carry over.
        /// </summary>
        private void btnSignUp_Click(object sender, EventArgs e)
        {
            this.InitializeSigning();
            this.InitializeSignup();
            tabControlMain.SelectedIndex = TABS.SIGNUP;
        }

        private void notifyIconSystray_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            MaximizeFromSystray();
        }

        /// <summary>
        /// Opens ForgotPasswordUrl with Process.Start. If that throws, a localized
        /// cannot-open-browser message is shown on the sign-in tab.
        /// </summary>
        private void lnkForgotPwd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                lblErrorMessage.Visible = false;
                Process.Start(AppProperties.ForgotPasswordUrl);
            }
            catch (Exception ex)
            {
                lblErrorMessage.Text = AppProperties.Localization.GetKey("tab.signin.error.message.cant.open.browser", "");
                lblErrorMessage.Tag = "tab.signin.error.message.cant.open.browser";
                lblErrorMessage.Visible = true;
            }
        }
    }
}
