/*
 * Tests what happens as MainForm starts: the wait page and the page that follows it, the named
 * pipe a second start talks to, the startup check that stores the device id and offers updates,
 * and the reinstall prompt when a data file is missing. Some tests build MainForm themselves
 * instead of calling Start, because Start only returns once the wait page is gone.
 */
using System.IO;
using System.Windows.Forms;
using Galrivik.VPN.UI;
using Galrivik.VPN.UI.Utilities;
using Galrivik.VPN.UI.Views;
using Xunit;

namespace DralaTor.Tests
{
    public class StartTests : TestApp
    {
        [Fact]
        public void StartShowsWaitPageThenSignInOrConnectForAStoredAccount()
        {
            // The page and wait text are read in the same UI call that shows the form, before the
            // startup work can leave the wait page.
            string shown = Ui(() =>
            {
                Form = new MainForm();
                Form.Show();
                return Get<TabControl>("tabControlMain").SelectedIndex + " " + Text("lblWaitError");
            });
            Assert.Equal(Wait + " Initializing ...", shown);
            WaitUntil(() => Page != Wait);
            Assert.Equal(SignIn, Page);
            Stop();

            // A stored PID alone is enough for the next start to open Connect.
            AppProperties.SetAppRegString(AppProperties.RegKeys.PID, "pid-1");
            Start();
            Assert.Equal(Connect, Page);
        }

        [Fact]
        public void SecondStartShowsTheRunningWindowAndCloseClosesIt()
        {
            Start();
            Ui(() => Call(Form, "MinimizeToSystray"));
            Assert.False(Ui(() => Form.Visible));

            // A second start talks to the running window over the named pipe: /show brings the
            // hidden window back and /close disposes it.
            Assert.True(new PipeClient().Send("/show", "DralaTor_Pipe"));
            WaitUntil(() => Form.Visible);

            Assert.True(new PipeClient().Send("/close", "DralaTor_Pipe"));
            WaitUntil(() => Form.IsDisposed);
        }

        [Fact]
        public void PressingThePageBackgroundLeavesTheWindowOpenAndUsable()
        {
            Start();
            // A mouse-down on the page background goes to the tab page itself, and the window must
            // stay open and usable afterwards.
            Ui(() => Call(Get<Control>("tabSignIn"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
            Assert.True(Ui(() => Form.Visible && !Form.IsDisposed));
            Click("btnSignUp");
            Assert.Equal(Signup, Page);
        }

        [Fact]
        public void StartupCheckStoresTheDeviceIdOnceAndOffersANewerVersion()
        {
            // A version above the running one opens UpdateForm; the check also stores the device
            // id and marks it with DwdIDCons "1".
            Api.LatestVersion = "99.0.0.0";
            Start();
            WaitUntil(() => OpenForm<UpdateForm>() != null);
            Assert.Equal("99.0.0.0", OpenForm<UpdateForm>().NewVersion);

            string dwdid = AppProperties.GetAppRegString(AppProperties.RegKeys.DwdID);
            Assert.False(string.IsNullOrEmpty(dwdid));
            Assert.Equal("1", AppProperties.GetAppRegString(AppProperties.RegKeys.DwdIDCons));
            Assert.Equal("basic", AppProperties.AccountType);
            Assert.Equal(Api.BasicCountries, AppProperties.basicCountries);
            Stop();

            // The stored id is kept and, being checked once already, not checked again.
            Api.LatestVersion = "1.0.0.0";
            Start();
            WaitUntil(() => AppProperties.AccountType != null);
            Assert.Equal(dwdid, AppProperties.GetAppRegString(AppProperties.RegKeys.DwdID));
            Assert.Null(OpenForm<UpdateForm>());
        }

        [Fact]
        public void DeviceIdOfAnAccountSignsTheDeviceInOnTheFirstCheck()
        {
            Start();
            string email = CreateAccount("secret1");
            SignInAs(email, "secret1");
            string dwdid = AppProperties.DwdID;
            Stop();

            // Deleting the user key removes the PID and email and leaves only the device id, which
            // the first check must use to restore the sign-in.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\DralaTor", false);
            AppProperties.SetAppRegString(AppProperties.RegKeys.DwdID, dwdid);
            Start();
            WaitUntil(() => AppProperties.GetAppRegString(AppProperties.RegKeys.DwdIDCons) == "1");
            Assert.Equal(email, AppProperties.UserEmail);
            Assert.False(string.IsNullOrEmpty(AppProperties.GetAppRegString(AppProperties.RegKeys.PID)));
        }

        [Fact]
        public void MissingVpnDependenciesTurnTheWaitPageIntoTheReinstallPrompt()
        {
            string data = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "countries.txt");
            // With countries.txt renamed away, the wait page becomes the reinstall prompt; the
            // finally block puts the file back so later tests start normally.
            File.Move(data, data + ".away");
            try
            {
                Form = Ui(() =>
                {
                    var form = new MainForm();
                    form.Show();
                    return form;
                });
                WaitUntil(() => Visible("lnkDownloadInstaller"));
                Assert.Equal(Wait, Page);
                Assert.False(Visible("btnSettings"));
            }
            finally
            {
                File.Move(data + ".away", data);
            }
        }
    }
}
