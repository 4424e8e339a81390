/*
 * Keeps the main window's account, network and language state in step with the server and the
 * machine. A daily reminder timer and a polling timer both run CheckPaid on a worker thread.
 * CheckPaid stores the account type, offer and paid flag in AppProperties and queues SetProUI or
 * SetLimitedUI back onto the UI thread with BeginInvoke. InitializeConnectionWatch records the
 * network adapters in two lists, which AddressChangedCallback compares against fresh readings to
 * raise a Wi-Fi prompt or the NewUpNetwork flag. Settings handlers persist choices through
 * AppProperties.SetAppRegString, and a language change rebuilds Localization and re-reads each
 * control's text from its Tag key.
 */
using Galrivik.VPN.UI.Properties;
using Galrivik.VPN.UI.SDK;
using Galrivik.VPN.UI.Utilities;

using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace Galrivik.VPN.UI.Views
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Shows the paid layout: hides the upgrade links and sets the account type to trial or
        /// unlimited. When signed out, the label shows the literal "N/A", which is not localized.
        /// </summary>
        private void SetProUI(bool trial = false)
        {
            // All three upgrade links are hidden for both trial and unlimited accounts; trial only
            // changes the label text below.
            lnkGoUnlimited.Visible = false;
            lnkSettingsGoUnlimited.Visible = false;
            lnkGoUnlimitedKS.Visible = false;
            // The kill switch tooltip is set again on every layout change so it uses the current
            // Localization instance.
            this.tltSettingsExplain.SetToolTip(this.chkKillSwitch, AppProperties.Localization.GetKey("tab.settings.check.box.kill.switch.description"));
            if (trial)
            {
                lblAccountTypeValue.Text = isSignedIn ? AppProperties.Localization.GetKey("tab.settings.account.type.trial"): "N/A";
            }
            else
            {
                lblAccountTypeValue.Text = isSignedIn ? AppProperties.Localization.GetKey("tab.settings.account.type.unlimited"): "N/A";
            }
        }
        /// <summary>
        /// Shows the limited layout. The settings upgrade links appear only when signed in, but the
        /// main upgrade link always appears.
        /// </summary>
        private void SetLimitedUI()
        {
            lnkGoUnlimited.Visible = true;
            // The two settings links follow isSignedIn, so a signed-out user sees only
            // lnkGoUnlimited.
            lnkSettingsGoUnlimited.Visible = isSignedIn;
            lnkGoUnlimitedKS.Visible = isSignedIn;
            lblAccountTypeValue.Text = isSignedIn ? AppProperties.Localization.GetKey("tab.settings.account.type.limited"): "N/A";
            this.tltSettingsExplain.SetToolTip(this.chkKillSwitch, AppProperties.Localization.GetKey("tab.settings.check.box.kill.switch.description"));
        }


        /// <summary>
        /// A click on a tray balloon restores the window, the same as the Wi-Fi form's open action.
        /// </summary>
        private void notifyIconSystray_BalloonTipClicked(object sender, EventArgs e)
        {
            MaximizeFromSystray();
        }

        /// <summary>
        /// The first tick comes after whatever interval the timer already has; the tick handler
        /// later switches it to one day.
        /// </summary>
        private void StartTrialReminder()
        {
            tmrTrialReminder.Enabled = true;
            tmrTrialReminder.Start();
        }

        /// <summary>
        /// When signed out the tick returns without touching the interval, so the timer keeps
        /// firing at its current rate until a signed-in tick sets the daily interval.
        /// </summary>
        private void tmrTrialReminder_Tick(object sender, EventArgs e)
        {
            if (isSignedIn)
            {
                
                // The work runs on the thread pool so the network call in CheckPaid does not block
                // the UI; forms are created back on the UI thread through BeginInvoke.
                System.Threading.Tasks.Task.Run(() =>
                {
                    // Skips the server call if the last successful check is under 60 seconds old.
                    // For example, a check at 10:00:00 and a tick at 10:00:45 give 45 seconds, so
                    // no call. lastCheckPaid only moves on a successful status, so after a failure
                    // every tick calls again.
                    if ((DateTime.Now - lastCheckPaid).TotalSeconds > 60)
                    {
                        CheckPaid();
                    }

                    // A non-empty offer takes priority: the trial branch is not reached, even for
                    // a trial account, and whether anything is shown then depends only on
                    // ShowOffer.
                    if (!string.IsNullOrEmpty(AppProperties.PriceOffer))
                    {
                        if (AppProperties.ShowOffer)
                        {
                            this.BeginInvoke(new Action(() => {
                                var offerForm = new OfferForm(AppProperties.PriceOffer, AppProperties.Localization.GetKey("frm.offer.lbl.period.text"));
                                offerForm.UserOpenedBP += EventHandler_UserOpenedBP;
                                offerForm.Show();
                            }));
                        }
                    }
                    else if (AppProperties.AccountType == "trial" || AppProperties.AccountType == "trial-expired" || AppProperties.AccountType == "paid-expired")
                    {
                        // Only trial, trial-expired and paid-expired accounts reach this point;
                        // any other type with no offer shows nothing.
                        if (AppProperties.ShowTrialReminder)
                        {
                            this.BeginInvoke(new Action(() =>
                            {
                                // The reminder gets the remaining days and account type as
                                // CheckPaid above left them.
                                var trialReminder = new TrialReminder(AppProperties.RemainingDays, AppProperties.AccountType);
                                trialReminder.UserOpenedBP += EventHandler_UserOpenedBP;
                                trialReminder.Show();
                            }));
                        }
                    }
                    // 86,400,000 ms is 24 hours, so after the first signed-in tick the reminder
                    // check runs daily.
                    tmrTrialReminder.Interval = 86400000;
                });
            }            
        }

        /// <summary>
        /// Shared by offer forms, trial reminders and the kill switch upgrade paths; tmrBP_Tick
        /// clears the flag again when it stops polling.
        /// </summary>
        private void EventHandler_UserOpenedBP(object sender, EventArgs e)
        {
            userOpenedBP = true;
        }

        /// <summary>
        /// Sends the check-paid and user-offer methods in one dispatched request, then reads each
        /// part of the result. It runs on the thread pool from both timers, so UI changes go
        /// through BeginInvoke. Any exception ends the method silently: values already written
        /// stay, and the rest keep their previous state.
        /// </summary>
        private void CheckPaid()
        {
            try
            {

                var api = new ApiRequest(AppProperties.ApiUrl);
                api.AddMethod(ApiRequest.MethodCheckPaid());
                api.AddMethod(ApiRequest.MethodGetUserOffer());
                var result = api.ApiCallDispatch();
                // Account fields change only when the server reports status true.
                if (result.CheckPaid.status)
                {
                    lastCheckPaid = DateTime.Now;
                    // A null or empty account type from the server is stored as "basic".
                    AppProperties.AccountType = string.IsNullOrEmpty(result.CheckPaid.account_type) ? "basic" : result.CheckPaid.account_type;
                    AppProperties.basicCountries = result.CheckPaid.countries;
                    AppProperties.ExpiresAt = result.CheckPaid.expires_at;
                    AppProperties.RemainingDays = result.CheckPaid.remaining_days;
                    AppProperties.IsPaidUser = result.CheckPaid.paid;
                    // Only when the server's value differs is it written to the registry, together
                    // with DwdIDCons set to "1", and then cached in AppProperties.
                    if (AppProperties.DwdID != result.CheckPaid.dwdid)
                    {
                        AppProperties.SetAppRegString(AppProperties.RegKeys.DwdID, result.CheckPaid.dwdid);
                        AppProperties.SetAppRegString(AppProperties.RegKeys.DwdIDCons, "1");
                        AppProperties.DwdID = result.CheckPaid.dwdid;
                    }
                    // The layout follows the paid flag, not AccountType. SetProUI runs with its
                    // default trial of false, so this path always shows the unlimited label.
                    if (AppProperties.IsPaidUser)
                    {
                        this.BeginInvoke(new Action(() =>
                        {
                            SetProUI();
                        }));
                    }
                    else
                    {
                        this.BeginInvoke(new Action(() =>
                        {
                            SetLimitedUI();
                        }));
                    }
                }
                // The offer part is read even when check-paid failed. A failed offer clears price
                // and period to empty, which makes the reminder tick fall through to the trial
                // branch.
                if (result.GetUserOffer.status)
                {
                    AppProperties.PriceOffer = result.GetUserOffer.price;
                    AppProperties.PricePeriodOffer = result.GetUserOffer.period;
                }
                else
                {
                    AppProperties.PriceOffer = string.Empty;
                    AppProperties.PricePeriodOffer = string.Empty;
                }
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Polls CheckPaid on each tick for at most ten ticks, stopping early once the account type
        /// becomes "paid".
        /// </summary>
        private void tmrBP_Tick(object sender, EventArgs e)
        {
            try
            {
                // The type must be exactly "paid". For example, the tenth tick raises the count
                // from 9 to 10 and starts a check, and the eleventh sees 10 and stops. Resetting
                // the count and userOpenedBP lets a later start run a fresh set of ten.
                if (AppProperties.AccountType == "paid" || checkPaidCount >= 10)
                {
                    tmrBP.Enabled = false;
                    tmrBP.Stop();
                    checkPaidCount = 0;
                    userOpenedBP = false;
                }
                else if (checkPaidCount < 10)
                {
                    checkPaidCount++;
                    // The check is not awaited and the count rises at once, so the limit counts
                    // checks started, not finished; a tick sees the new AccountType only after a
                    // worker has written it.
                    System.Threading.Tasks.Task.Run(() =>
                    {
                        CheckPaid();
                    });
                }
            }
            catch (Exception ex)
            {
                // Any exception stops polling with the same reset as the normal stop.
                tmrBP.Enabled = false;
                tmrBP.Stop();
                checkPaidCount = 0;
                userOpenedBP = false;
            }
        }

        /// <summary>
        /// The lists keep the NetworkInterface objects read now. AddressChangedCallback later
        /// compares their OperationalStatus with freshly read objects that have the same Id.
        /// </summary>
        private void InitializeConnectionWatch()
        {
           
            try
            {

                wirelessAdapters = new List<NetworkInterface>();
                allUpAdapters = new List<NetworkInterface>();
                NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface adapter in adapters)
                {
                    // A wireless adapter also passes the check below, so it lands in both lists.
                    if(adapter.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                    {
                        wirelessAdapters.Add(adapter);
                    }
                    // Every adapter other than loopback and tunnel is kept here, whatever its
                    // current status.
                    if(adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback && 
                        adapter.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                    {
                        allUpAdapters.Add(adapter);
                    }
                }
                // The handler is attached only after both lists are built; if reading the adapters
                // throws, no handler is attached. Each call to this method attaches it again.
                NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(AddressChangedCallback);
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Two separate try blocks let the general adapter pass run even when the Wi-Fi pass
        /// throws.
        /// </summary>
        private void AddressChangedCallback(object sender, EventArgs e)
        {
            try
            {
                // With no Wi-Fi adapter at startup the pass is skipped. Adapters whose Id is not
                // in the list are not matched by this callback.
                if (wirelessAdapters.Count > 0)
                {
                    var adapters = NetworkInterface.GetAllNetworkInterfaces();
                    foreach (NetworkInterface adapter in adapters)
                    {
                        
                        if (adapter.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                        {
                            var adapterBefore = wirelessAdapters.Find(x => x.Id == adapter.Id);
                            if (adapterBefore != null)
                            {
                                // Only a change from any non-Up status to Up triggers the prompt:
                                // Down to Up does, Up to Up does not.
                                if (adapterBefore.OperationalStatus != OperationalStatus.Up && adapter.OperationalStatus == OperationalStatus.Up)
                                {
                                    if (AppProperties.ShowWifiWarning)
                                    {
                                        System.Threading.Tasks.Task.Run(() =>
                                        {
                                            // The prompt appears only while
                                            // VPNWrapper.ShouldBeConnected is false, and the form
                                            // is created on the UI thread.
                                            if (!VPNWrapper.ShouldBeConnected)
                                            {
                                                this.BeginInvoke(new Action(() =>
                                                {
                                                    var wifiForm = new WifiForm();
                                                    wifiForm.UserClickedOpen += WifiForm_UserClickedOpen;
                                                    wifiForm.Show();
                                                }));
                                            }
                                        });
                                    }
                                }
                                // Every known adapter has its old entry replaced with the fresh
                                // object, changed or not, so the next event compares against this
                                // reading.
                                wirelessAdapters.Remove(adapterBefore);
                                wirelessAdapters.Add(adapter);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            { }

            try
            {

                // Same comparison for all non-loopback, non-tunnel adapters, feeding
                // AppProperties.NewUpNetwork instead of a prompt.
                if (allUpAdapters.Count > 0)
                {
                    var adapters = NetworkInterface.GetAllNetworkInterfaces();
                    foreach (NetworkInterface adapter in adapters)
                    {
                        if (adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                            adapter.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                        {
                            var adapterBefore = allUpAdapters.Find(x => x.Id == adapter.Id);
                            if (adapterBefore != null)
                            {
                                if (adapterBefore.OperationalStatus != OperationalStatus.Up && adapter.OperationalStatus == OperationalStatus.Up)
                                {
                                    // This method only ever sets the flag to true and never clears
                                    // it.
                                    AppProperties.NewUpNetwork = true;
                                }
                                allUpAdapters.Remove(adapterBefore);
                                allUpAdapters.Add(adapter);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// The Wi-Fi form's open action restores the main window.
        /// </summary>
        private void WifiForm_UserClickedOpen(object sender, EventArgs e)
        {
            MaximizeFromSystray();
        }

        /// <summary>
        /// For paid users the handler toggles Checked itself and persists it: on writes "true" to
        /// the registry, off deletes the key. Other users get an upgrade question instead.
        /// </summary>
        private void chkKillSwitch_Click(object sender, EventArgs e)
        {
            if (AppProperties.IsPaidUser)
            {
                chkKillSwitch.Checked = !chkKillSwitch.Checked;
                if (chkKillSwitch.Checked)
                {
                    AppProperties.SetAppRegString(AppProperties.RegKeys.KILLSWITCH, "true");
                    AppProperties.KillSwitch = true;
                }
                else
                {
                    AppProperties.DeleteAppRegString(AppProperties.RegKeys.KILLSWITCH);
                    AppProperties.KillSwitch = false;
                }
            }
            else
            {
                
                // For non-paid users Checked is not changed here, so the box keeps its state
                // whatever they answer.
                var dialogRes = MessageBox.Show(AppProperties.Localization.GetKey("tab.settings.check.box.kill.switch.question.upgrade"), "DralaTor", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dialogRes == DialogResult.Yes)
                {
                    try
                    {
                        AppProperties.GoToPage(AppProperties.BuyPageUrl, "killswitch");
                        // userOpenedBP is set only if GoToPage did not throw.
                        EventHandler_UserOpenedBP(null, EventArgs.Empty);
                    }
                    catch (Exception ex)
                    { }
                }
            }
            
        }
        /// <summary>
        /// Same path as answering Yes to the kill switch question: opens BuyPageUrl with
        /// "killswitch" and sets userOpenedBP.
        /// </summary>
        private void lnkGoUnlimitedKS_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                AppProperties.GoToPage(AppProperties.BuyPageUrl, "killswitch");
                EventHandler_UserOpenedBP(null, EventArgs.Empty);
            }
            catch (Exception ex)
            { }
        }
        /// <summary>
        /// Reads Checked as the click left it. Unlike the kill switch, off is written as "false"
        /// rather than deleting the key.
        /// </summary>
        private void chkRunInBackground_Click(object sender, EventArgs e)
        {
            if (chkRunInBackground.Checked)
            {
                AppProperties.SetAppRegString(AppProperties.RegKeys.RUNINBACKGROUND,"true");
                AppProperties.RunInBackground = true;
            }
            else
            {
                AppProperties.SetAppRegString(AppProperties.RegKeys.RUNINBACKGROUND, "false");
                AppProperties.RunInBackground = false;
            }
        }

        /// <summary>
        /// Maps the selected display name back to a language id through Locales, matching on Value.
        /// </summary>
        private void cmbLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
     
            var languageId = AppProperties.Localization.Locales.Find(item => item.Value == cmbLanguages.SelectedItem.ToString()).Key;
            // Picking the language already in use does nothing.
            if (AppProperties.Localization.LanguageId != languageId)
            {
                // LanguageId must be set before TranslateTags, which parses it with int.Parse to
                // build the new Localization; the registry write keeps the choice for later runs.
                AppProperties.LanguageId = languageId.ToString();
                AppProperties.SetAppRegString(AppProperties.RegKeys.LANGUAGEID, languageId.ToString());
                TranslateTags();
                // Runs after TranslateTags, so whatever the settings handler shows uses the new
                // texts.
                btnSettings_Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Replaces AppProperties.Localization, then sets each control's Text from the key held in
        /// its Tag. Every control listed needs a non-null Tag, or ToString throws.
        /// </summary>
        private void TranslateTags()
        {
            AppProperties.Localization = new Localization(int.Parse(AppProperties.LanguageId));
            btnSignUp.Text = AppProperties.Localization.GetKey(btnSignUp.Tag.ToString());
            btnSignIn.Text = AppProperties.Localization.GetKey(btnSignIn.Tag.ToString());
            btnConnect.Text = AppProperties.Localization.GetKey(btnConnect.Tag.ToString());
            lnkForgotPwd.Text = AppProperties.Localization.GetKey(lnkForgotPwd.Tag.ToString());
            lblEmail.Text = AppProperties.Localization.GetKey(lblEmail.Tag.ToString());
            lblPassword.Text = AppProperties.Localization.GetKey(lblPassword.Tag.ToString());
            tabSignIn.Text = AppProperties.Localization.GetKey(tabSignIn.Tag.ToString());
            lblErrorMessage.Text = AppProperties.Localization.GetKey(lblErrorMessage.Tag.ToString());
            lblOr.Text = AppProperties.Localization.GetKey(lblOr.Tag.ToString());
            tabSettings.Text = AppProperties.Localization.GetKey(tabSettings.Tag.ToString());
            chkRunInBackground.Text = AppProperties.Localization.GetKey(chkRunInBackground.Tag.ToString());
            chkKillSwitch.Text = AppProperties.Localization.GetKey(chkKillSwitch.Tag.ToString());
            lnkSettingsGoUnlimited.Text = AppProperties.Localization.GetKey(lnkSettingsGoUnlimited.Tag.ToString());
            lnkGoUnlimitedKS.Text = AppProperties.Localization.GetKey(lnkGoUnlimitedKS.Tag.ToString());
            lnkMyAccount.Text = AppProperties.Localization.GetKey(lnkMyAccount.Tag.ToString());
            // The account type label is set from its Tag key, replacing what SetProUI or
            // SetLimitedUI wrote until one of them runs again.
            lblAccountTypeValue.Text = AppProperties.Localization.GetKey(lblAccountTypeValue.Tag.ToString());
            lblAccountType.Text = AppProperties.Localization.GetKey(lblAccountType.Tag.ToString());
            lblSettings.Text = AppProperties.Localization.GetKey(lblSettings.Tag.ToString());
            // The three texts are joined with " | ", a three-character separator that the link
            // offsets below add in.
            lnkPPTermsHelp.Text = AppProperties.Localization.GetKey("frm.main.tab.settings.privacy.policy") + " | " 
                + AppProperties.Localization.GetKey("frm.main.tab.settings.terms") + " | "
                + AppProperties.Localization.GetKey("frm.main.tab.settings.need.help");
            lnkPPTermsHelp.Links.Clear();
            // Link ranges follow the joined text. If the privacy text is 14 characters and terms
            // is 5, terms starts at 14 + 3 = 17 and help at 17 + 5 + 3 = 25.
            int start = 0;
            int length = AppProperties.Localization.GetKey("frm.main.tab.settings.privacy.policy").Length;
            lnkPPTermsHelp.Links.Add(start, length, "frm.main.tab.settings.privacy.policy");
            // Each link carries its key both as link data and as Tag; the next start is measured
            // from the text looked up through this Tag.
            lnkPPTermsHelp.Links[0].Tag = "frm.main.tab.settings.privacy.policy";
            start = AppProperties.Localization.GetKey(lnkPPTermsHelp.Links[0].Tag.ToString()).Length + 3;
            length = AppProperties.Localization.GetKey("frm.main.tab.settings.terms").Length;
            lnkPPTermsHelp.Links.Add(start, length, "frm.main.tab.settings.terms");
            lnkPPTermsHelp.Links[1].Tag = "frm.main.tab.settings.terms";
            start = AppProperties.Localization.GetKey(lnkPPTermsHelp.Links[0].Tag.ToString()).Length + 3 + AppProperties.Localization.GetKey(lnkPPTermsHelp.Links[1].Tag.ToString()).Length + 3;
            length = AppProperties.Localization.GetKey("frm.main.tab.settings.need.help").Length;
            lnkPPTermsHelp.Links.Add(start, length, "frm.main.tab.settings.need.help");
            lnkPPTermsHelp.Links[2].Tag = "frm.main.tab.settings.need.help";
            lnkUpdate.Text = AppProperties.Localization.GetKey(lnkUpdate.Tag.ToString());
            lblVersion.Text = AppProperties.Localization.GetKey(lblVersion.Tag.ToString());
            lblAbout.Text = AppProperties.Localization.GetKey(lblAbout.Tag.ToString());
            btnLogOut.Text = AppProperties.Localization.GetKey(btnLogOut.Tag.ToString());
            lblAccEmail.Text = AppProperties.Localization.GetKey(lblAccEmail.Tag.ToString());
            chkMinimize.Text = AppProperties.Localization.GetKey(chkMinimize.Tag.ToString());
            chkStart.Text = AppProperties.Localization.GetKey(chkStart.Tag.ToString());
            lblGeneral.Text = AppProperties.Localization.GetKey(lblGeneral.Tag.ToString());
            tabConnect.Text = AppProperties.Localization.GetKey(tabConnect.Tag.ToString());
            lnkGoUnlimited.Text = AppProperties.Localization.GetKey(lnkGoUnlimited.Tag.ToString());
            lblConnectionErrorMessage.Text =AppProperties.Localization.GetKey(lblConnectionErrorMessage.Tag.ToString());
            lblVPNON.Text = AppProperties.Localization.GetKey(lblVPNON.Tag.ToString());
            lblLstLoc.Text = AppProperties.Localization.GetKey(lblLstLoc.Tag.ToString());
            // Built from "country." plus the upper-cased LastLocation, so "de" looks up
            // "country.DE"; a null LastLocation throws.
            lblLocation.Text = AppProperties.Localization.GetKey("country."+AppProperties.LastLocation.ToUpper());
            lblVPNOFF.Text = AppProperties.Localization.GetKey(lblVPNOFF.Tag.ToString());
            tabLocations.Text = AppProperties.Localization.GetKey(tabLocations.Tag.ToString());
            lblLocations.Text = AppProperties.Localization.GetKey(lblLocations.Tag.ToString());
            lnkClear.Text = AppProperties.Localization.GetKey(lnkClear.Tag.ToString());
            tabWait.Text = AppProperties.Localization.GetKey(tabWait.Tag.ToString());
            lnkDownloadInstaller.Text = AppProperties.Localization.GetKey(lnkDownloadInstaller.Tag.ToString());
            lblWaitError.Text = AppProperties.Localization.GetKey(lblWaitError.Tag.ToString());
            tabSignup.Text = AppProperties.Localization.GetKey(tabSignup.Tag.ToString());
            lblCreateError.Text = AppProperties.Localization.GetKey(lblCreateError.Tag.ToString());
            lblSignupForFree.Text = AppProperties.Localization.GetKey(lblSignupForFree.Tag.ToString());
            lblAlreadyHaveAccount.Text = AppProperties.Localization.GetKey(lblAlreadyHaveAccount.Tag.ToString());
            lblSignupName.Text = AppProperties.Localization.GetKey(lblSignupName.Tag.ToString());
            lnkSignIn.Text = AppProperties.Localization.GetKey(lnkSignIn.Tag.ToString());
            lblSignupEmail.Text = AppProperties.Localization.GetKey(lblSignupEmail.Tag.ToString());
            lblSignupPassword.Text = AppProperties.Localization.GetKey(lblSignupPassword.Tag.ToString());
            btnCreateAccount.Text = AppProperties.Localization.GetKey(btnCreateAccount.Tag.ToString());
            lnkActivateForgotPassword.Text = AppProperties.Localization.GetKey(lnkActivateForgotPassword.Tag.ToString());
            tabActivate.Text = AppProperties.Localization.GetKey(tabActivate.Tag.ToString());
            lblActivateErrorMessage.Text = AppProperties.Localization.GetKey(lblActivateErrorMessage.Tag.ToString());
            lblExceededDetails.Text = AppProperties.Localization.GetKey(lblExceededDetails.Tag.ToString());
            btnActivate.Text = AppProperties.Localization.GetKey(btnActivate.Tag.ToString());
            lblBandwidthExceeded.Text = AppProperties.Localization.GetKey(lblBandwidthExceeded.Tag.ToString());
            notifyIconSystray.Text = AppProperties.Localization.GetKey(notifyIconSystray.Tag.ToString());
            lblLanguage.Text = AppProperties.Localization.GetKey(lblLanguage.Tag.ToString());
            // The tooltip is set again so it uses the new Localization.
            this.tltSettingsExplain.SetToolTip(this.chkKillSwitch, AppProperties.Localization.GetKey("tab.settings.check.box.kill.switch.description"));
        }

        /// <summary>
        /// Opens MyAccountUrl with "my_account"; any exception is swallowed.
        /// </summary>
        private void lnkMyAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                AppProperties.GoToPage(AppProperties.MyAccountUrl, "my_account");
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Disposes the designer components container, when there is one, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
