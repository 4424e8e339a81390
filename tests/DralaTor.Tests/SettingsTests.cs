/*
 * Covers the settings page and the windows around it: checkboxes stored and read back after a
 * restart, the kill switch being refused for unpaid accounts, switching language, closing to the
 * tray, the offer, trial and wifi reminders, polling for paid status after the buy page, and the
 * message shown when no browser opens. Private timers and handlers of MainForm are called by
 * reflection rather than waiting for their intervals. Each restart is Stop then Start, so only
 * what the app stored in the registry survives.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Galrivik.VPN.UI;
using Galrivik.VPN.UI.Utilities;
using Galrivik.VPN.UI.Views;
using Microsoft.Win32;
using Xunit;

namespace DralaTor.Tests
{
    public class SettingsTests : TestApp
    {
        private bool Checked(string box)
        {
            return Ui(() => Get<CheckBox>(box).Checked);
        }

        [Fact]
        public void EachSettingIsStoredAndReadBackOnTheNextStart()
        {
            Start();
            string email = CreateAccount("pw");
            // Marks the account paid before sign-in so the page shows Unlimited.
            Api.SetAccountStatus(email, true, "paid", "2027-01-01", "200");
            SignInAs(email, "pw");
            Click("btnSettings");
            Assert.Equal(Settings, Page);
            Assert.Equal(email, Text("lblEmailAddress"));
            Assert.Equal("Version " + AppProperties.GetApplicationVersion(), Text("lblVersion"));
            Assert.Equal("Unlimited", Text("lblAccountTypeValue"));
            // Run-in-background starts on and the kill switch off; each of the four clicks below
            // flips one box.
            Assert.True(Checked("chkRunInBackground"));
            Assert.False(Checked("chkKillSwitch"));

            Click("chkStart");
            Click("chkMinimize");
            Click("chkRunInBackground");
            Click("chkKillSwitch");
            Stop();

            Start();
            Click("btnSettings");
            Assert.True(Checked("chkStart"));
            Assert.True(Checked("chkMinimize"));
            Assert.False(Checked("chkRunInBackground"));
            Assert.True(Checked("chkKillSwitch"));
            // Start-with-Windows also writes the start-up entry, which TestApp removes after each
            // test.
            Assert.False(string.IsNullOrEmpty(AppProperties.GetStartup()));
        }

        [Fact]
        public void KillSwitchOfAnUnpaidAccountAsksToUpgradeInstead()
        {
            Start();
            // BeginInvoke queues the click so Ui returns at once, which leaves the test free to
            // wait for the prompt window and close it.
            Ui(() => Form.BeginInvoke(new Action(() => Call(Get<CheckBox>("chkKillSwitch"), "OnClick", EventArgs.Empty))));
            WaitUntil(() => Application.OpenForms.Cast<Form>().Any(f => f != Form && f.Text == "DralaTor"));
            Ui(() => Application.OpenForms.Cast<Form>().First(f => f != Form && f.Text == "DralaTor").Close());
            Assert.False(Checked("chkKillSwitch"));
            // When the upgrade prompt is shown instead, nothing is written to the registry.
            Assert.Null(AppProperties.GetAppRegString(AppProperties.RegKeys.KILLSWITCH));
        }

        [Fact]
        public void PickingTheOtherLanguageRelabelsTheWindowAndIsKept()
        {
            Start();
            Click("btnSettings");
            var languages = Ui(() => Get<ComboBox>("cmbLanguages").Items.Cast<string>().OrderBy(x => x).ToArray());
            Assert.Equal(new[] { "Deutsch", "English" }, languages);

            Ui(() => Get<ComboBox>("cmbLanguages").SelectedItem = "Deutsch");
            // 1031 selects German. The expected text comes from that localization rather than
            // being hard-coded, and it must differ from the English text.
            string german = new Localization(1031).GetKey("frm.main.btn.signin.text");
            Assert.NotEqual("Sign in", german);
            Assert.Equal(german, Text("btnSignIn"));
            Assert.Equal(new[] { "oder", "Mein Konto" }, new[] { Text("lblOr"), Text("lnkMyAccount") });
            // The choice is stored as its language id, which the next Start reads back.
            Assert.Equal("1031", AppProperties.GetAppRegString(AppProperties.RegKeys.LANGUAGEID));
            Stop();

            Start();
            Assert.Equal(german, Text("btnSignIn"));
        }

        [Fact]
        public void CloseHidesToTheTrayOrExitsAndTheTrayMenuOpensAndExits()
        {
            Start();
            // Because run-in-background is on by default, Close hides the window; the tray menu's
            // first item shows it again and its second item exits.
            Click("btnClose");
            Assert.False(Ui(() => Form.Visible));
            var menu = Ui(() => Get<NotifyIcon>("notifyIconSystray").ContextMenu);
            Ui(() => menu.MenuItems[0].PerformClick());
            Assert.True(Ui(() => Form.Visible));

            Click("btnClose");
            // The double-click handler is called with a null sender and null arguments, so it has
            // to work without them.
            Ui(() => Call(Form, "notifyIconSystray_MouseDoubleClick", null, null));
            Assert.True(Ui(() => Form.Visible));

            Ui(() => menu.MenuItems[1].PerformClick());
            WaitUntil(() => Form.IsDisposed);
            Stop();

            // With run-in-background stored as "false", Close exits at once.
            AppProperties.SetAppRegString(AppProperties.RegKeys.RUNINBACKGROUND, "false");
            Start();
            Click("btnClose");
            WaitUntil(() => Form.IsDisposed);
        }

        [Fact]
        public void OfferAndTrialRemindersShowAndDontShowAgainIsKept()
        {
            // With a non-empty offer price, the reminder tick opens the offer; later, with the
            // price emptied and a trial account, the same tick opens the trial reminder.
            Api.OfferPrice = "4.99";
            Start();
            string email = CreateAccount("pw");
            SignInAs(email, "pw");
            Ui(() => Call(Form, "tmrTrialReminder_Tick", null, EventArgs.Empty));
            WaitUntil(() => OpenForm<OfferForm>() != null);

            Api.OfferPrice = "";
            Api.SetAccountStatus(email, false, "trial", "2027-01-01", "3");
            // Setting lastCheckPaid to MinValue lets the next tick fetch the changed trial status.
            Ui(() => Set("lastCheckPaid", DateTime.MinValue));
            Ui(() => Call(Form, "tmrTrialReminder_Tick", null, EventArgs.Empty));
            WaitUntil(() => OpenForm<TrialReminder>() != null);
            var reminder = OpenForm<TrialReminder>();
            Ui(() => Call(reminder.Controls.Find("chkDontShow", true).Single(), "OnClick", EventArgs.Empty));
            Assert.False(AppProperties.ShowTrialReminder);
            Assert.Equal("false", AppProperties.GetAppRegString(AppProperties.RegKeys.SHOWTRIALREMINDER));
        }

        [Fact]
        public void TrialReminderPicksItsMessageByAccountTypeAndDaysLeft()
        {
            // ReminderTexts returns a title and a message for the days left and the account type.
            // Expired types ignore the count, an empty count gives the today message, 1 gives the
            // tomorrow message, and larger counts give a plural title with the number in the
            // message.
            AppProperties.Localization = new Localization(1033);
            Assert.Equal(new[] { "Trial expired", AppProperties.Localization.GetKey("frm.trial.reminder.exceeded.message.trial.expired") },
                TrialReminder.ReminderTexts("0", "trial-expired"));
            Assert.Equal("Subscription expired", TrialReminder.ReminderTexts("5", "paid-expired")[0]);
            Assert.Equal(AppProperties.Localization.GetKey("frm.trial.reminder.exceeded.message.today"), TrialReminder.ReminderTexts("", "trial")[1]);
            Assert.Equal(new[] { "1 Day Remaining", AppProperties.Localization.GetKey("frm.trial.reminder.exceeded.message.tomorrow") },
                TrialReminder.ReminderTexts("1", "trial"));
            Assert.Equal("3 Days Remaining", TrialReminder.ReminderTexts("3", "trial")[0]);
            Assert.Contains(" 3 days", TrialReminder.ReminderTexts("3", "trial")[1]);
        }

        [Fact]
        public void AfterTheBuyPageOpensThePaidStatusIsPolledUntilPaid()
        {
            Start();
            string email = CreateAccount("pw");
            SignInAs(email, "pw");
            // Activation with this flag set starts tmrBP, which polls the account until it is
            // paid.
            Set("userOpenedBP", true);
            Api.SetAccountStatus(email, true, "paid", "2027-01-01", "200");
            Ui(() => Call(Form, "MainForm_Activated", null, EventArgs.Empty));
            Assert.True(Ui(() => Get<Timer>("tmrBP").Enabled));
            WaitUntil(() => AppProperties.AccountType == "paid");
            // A tick after the paid status has arrived stops the timer, clears the flag and hides
            // the upgrade link.
            Ui(() => Call(Form, "tmrBP_Tick", null, EventArgs.Empty));
            Assert.False(Ui(() => Get<Timer>("tmrBP").Enabled));
            Assert.False(Get<bool>("userOpenedBP"));
            Assert.False(Visible("lnkGoUnlimited"));
        }

        [Fact]
        public void WifiWarningOpensTheWindowAndDontShowAgainIsKept()
        {
            Start();
            // Hidden first, so that pressing Open must bring the window back.
            Ui(() => Call(Form, "MinimizeToSystray"));
            var wifi = Ui(() =>
            {
                var form = new WifiForm();
                // The form's private handler is wired by hand so the Open button reaches MainForm.
                form.UserClickedOpen += (s, e) => Call(Form, "WifiForm_UserClickedOpen", s, e);
                form.Show();
                return form;
            });
            Ui(() => Call(wifi.Controls.Find("chkDontShow", true).Single(), "OnClick", EventArgs.Empty));
            Ui(() => Call(wifi.Controls.Find("btnActivate", true).Single(), "OnClick", EventArgs.Empty));
            Assert.True(Ui(() => Form.Visible));
            Assert.Equal("false", AppProperties.GetAppRegString(AppProperties.RegKeys.SHOWWIFIWARNING));
            Stop();

            Start();
            Assert.False(AppProperties.ShowWifiWarning);
        }

        [Fact]
        public void WebLinksSayWhenNoBrowserCanOpenThem()
        {
            // Under Mono here no browser is started for a page, so GoToPage throws.
            Start();
            Click("lnkForgotPwd");
            Assert.True(Visible("lblErrorMessage"));
            Assert.Equal("Can't open browser!", Text("lblErrorMessage"));

            // The sign-up page's link takes its email to the sign-in page first.
            Click("btnSignUp");
            Type("txtSignupEmail", "ann@mail.example");
            Click("lnkActivateForgotPassword");
            Assert.Equal(SignIn, Page);
            Assert.Equal("ann@mail.example", Text("txtEmail"));
            Assert.False(Visible("lblEmail"));
            Assert.Equal("Can't open browser!", Text("lblErrorMessage"));

            Ui(() => Get<TabControl>("tabControlMain").SelectedIndex = Activate);
            Click("btnActivate");
            Assert.Equal("Can't open browser!", Text("lblActivateErrorMessage"));
            // After a failed browser start the flag stays false, so paid-status polling is not
            // armed.
            Assert.False(Get<bool>("userOpenedBP"));
        }
    }
}
