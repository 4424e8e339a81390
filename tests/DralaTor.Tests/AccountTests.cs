/*
 * Drives the app's sign-in, sign-up, sign-out and update-check flows through its named controls
 * with helpers inherited from TestApp, then checks the page reached, the labels shown and the
 * values left in AppProperties and in the settings read by GetAppRegString. Each test calls Start
 * first and makes its own accounts on the server through CreateAccount, so tests share no user.
 * The update test steers the answer by setting Api.LatestVersion between two checks.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Galrivik.VPN.UI;
using Galrivik.VPN.UI.Views;
using Microsoft.Win32;
using Xunit;

namespace DralaTor.Tests
{
    public class AccountTests : TestApp
    {
        [Fact]
        public void SignInReachesConnectOrShowsTheServersErrorOrTheFieldIcons()
        {
            Start();
            string email = CreateAccount("right-pw");

            Type("txtEmail", "");
            Type("txtPassword", "");
            Click("btnSignIn");
            Assert.True(Visible("pctbErrorEmail"));
            Assert.True(Visible("pctbErrorPassword"));

            SignInAs(email, "wrong-pw");
            Assert.Equal(SignIn, Page);
            Assert.Equal("Wrong email or password.", Text("lblErrorMessage"));

            SignInAs(email, "right-pw");
            Assert.Equal(Connect, Page);
            Assert.Equal(email, AppProperties.UserEmail);
            Assert.False(string.IsNullOrEmpty(AppProperties.GetAppRegString(AppProperties.RegKeys.PID)));
        }

        [Fact]
        public void SignUpReachesConnectWithTheSignInBoxesFilledOrShowsWhatIsWrong()
        {
            Start();
            Click("btnSignUp");
            Assert.Equal(Signup, Page);

            // Empty name, malformed email and a two-letter password: only the name and email icons
            // appear, so "pw" passes the app's own password check.
            Type("txtSignupName", "");
            Type("txtSignupEmail", "not-an-email");
            Type("txtSignupPassword", "pw");
            Click("btnCreateAccount");
            Assert.True(Visible("pctbSignupEmailError"));
            Assert.True(Visible("pctbSignupNameError"));
            Assert.False(Visible("pctbSignupPasswordError"));

            string taken = CreateAccount("pw");
            // The password box still holds "pw" from the first attempt, so only name and email are
            // retyped; the duplicate address then fails on the server, not in the form.
            Type("txtSignupName", "Ann");
            Type("txtSignupEmail", taken);
            Click("btnCreateAccount");
            WaitUntil(() => Page == Signup && Get<Control>("lblCreateError").Visible);
            Assert.Equal("This email address is already registered.", Text("lblCreateError"));

            // Enter in the name box creates the account, as the button does; letters outside
            // ASCII reach the server as they were typed.
            string email = "nëw-" + taken;
            Type("txtSignupName", "Ann");
            Type("txtSignupEmail", email);
            Type("txtSignupPassword", "pw");
            Ui(() => Call(Get<Control>("txtSignupName"), "OnKeyUp", new KeyEventArgs(Keys.Enter)));
            WaitUntil(() => Page == Connect);
            Assert.Equal(email, Text("txtEmail"));
            Assert.Equal("pw", Text("txtPassword"));
            Assert.Equal(email, AppProperties.UserEmail);
            // SetAccountStatus returns true only for an email the server knows, so this proves the
            // account was stored under the address with the non-ASCII letter.
            Assert.True(Api.SetAccountStatus(email, false, "basic", "", ""));
        }

        [Fact]
        public void SignOutClearsTheStoredAccountAndReturnsToSignIn()
        {
            Start();
            SignInAs(CreateAccount("pw"), "pw");
            // Ticking this box first leaves a MINIMIZEWHENCONNECTED value for sign-out to remove,
            // which the last registry check relies on.
            Click("chkMinimize");

            Click("btnLogOut");
            WaitUntil(() => Page == SignIn && AppProperties.PID == "");
            Assert.Null(AppProperties.GetAppRegString(AppProperties.RegKeys.PID));
            Assert.Null(AppProperties.GetAppRegString(AppProperties.RegKeys.UUID));
            Assert.Null(AppProperties.GetAppRegString(AppProperties.RegKeys.USEREMAIL));
            Assert.Null(AppProperties.GetAppRegString(AppProperties.RegKeys.MINIMIZEWHENCONNECTED));
            // After sign-out the account type falls back to "basic" rather than keeping the
            // signed-in account's type.
            Assert.Equal("basic", AppProperties.AccountType);
        }

        [Fact]
        public void CheckForUpdatesOffersTheNewerVersionOrSaysItIsTheLatest()
        {
            Start();
            Click("lnkUpdate");
            WaitUntil(() => OpenForm<UpdateForm>() != null);
            Assert.Null(OpenForm<UpdateForm>().NewVersion);
            Ui(() => OpenForm<UpdateForm>().Close());
            WaitUntil(() => OpenForm<UpdateForm>() == null);

            // Raising the server's version above the installed one makes the next check call
            // SetNewVersion with it.
            Api.LatestVersion = "99.0.0.0";
            Click("lnkUpdate");
            WaitUntil(() => OpenForm<UpdateForm>() != null);
            var update = OpenForm<UpdateForm>();
            Assert.Equal("99.0.0.0", update.NewVersion);

            // Here no installer can be started, so the download lands and the form says it failed.
            string installer = Path.Combine(Path.GetTempPath(), "DralaTorsetup.exe");
            // Deleting any earlier copy first means the File.Exists check below can only pass if
            // this click downloaded the installer.
            File.Delete(installer);
            Ui(() => Call(update.Controls.Find("btnInstall", true).Single(), "OnClick", System.EventArgs.Empty));
            WaitUntil(() => update.Controls.Find("lblError", true).Single().Visible);
            Assert.True(File.Exists(installer));
            File.Delete(installer);
        }
    }
}
