/*
 * Drives the main window through connecting, disconnecting, picking locations and connection
 * failures, using the TestApp helpers that run each call on the UI thread. Each test signs in with
 * a freshly created account, then clicks controls or calls private handlers by reflection, and
 * polls with WaitUntil until the window reaches the expected state. Connect errors and line drops
 * are switched on through environment variables named on AtomManager, which the TestApp
 * constructor clears before each test. Assertions check the wrapper's flags and AppProperties as
 * well as the labels, so both stored and shown state are verified.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Atom.SDK.Net;
using Galrivik.VPN.UI;
using Galrivik.VPN.UI.SDK;
using Galrivik.VPN.UI.Views;
using Xunit;

namespace DralaTor.Tests
{
    public class ConnectTests : TestApp
    {
        /// <summary>
        /// Start must run first, because SignInAs types into the form that Start created and then
        /// waits for either the Connect page or a sign-in error.
        /// </summary>
        private void StartSignedIn()
        {
            Start();
            SignInAs(CreateAccount("pw"), "pw");
        }

        /// <summary>
        /// Returns only once the VPN-on label shows, so callers can rely on a connected state;
        /// otherwise WaitUntil throws TimeoutException after 20 seconds.
        /// </summary>
        private void ConnectNow()
        {
            Click("btnConnect");
            WaitUntil(() => Visible("lblVPNON"));
        }

        /// <summary>
        /// Reads the name from column 1 of each visible row, so rows hidden by the search filter
        /// are left out; after typing "uni" only the two matching names remain.
        /// </summary>
        private string[] ShownLocations()
        {
            return Ui(() => Get<DataGridView>("dtgvLocations").Rows.Cast<DataGridViewRow>()
                .Where(r => r.Visible).Select(r => r.Cells[1].Value.ToString()).ToArray());
        }

        /// <summary>Clicks a row as Windows delivers it (row selected first) or as Mono does (CellClick first).</summary>
        private void PickLocation(int row, bool selectedFirst = true)
        {
            Click("btnLocations");
            WaitUntil(() => Page == Locations);
            // Clearing first lets the next line decide the selection alone: with selectedFirst
            // false, no row is selected when the handler runs, which is the order Mono uses.
            Ui(() => Get<DataGridView>("dtgvLocations").ClearSelection());
            Ui(() => Get<DataGridView>("dtgvLocations").Rows[row].Selected = selectedFirst);
            // The handler is invoked directly with column 1 and the row index, because no real
            // mouse click goes through the grid.
            Ui(() => Call(Form, "dtgvLocations_CellClick", null, new DataGridViewCellEventArgs(1, row)));
        }

        [Fact]
        public void ConnectCountsTheTimeAndDisconnectTurnsTheVpnOff()
        {
            StartSignedIn();
            ConnectNow();
            Assert.Equal("DISCONNECT", Text("btnConnect"));
            Assert.Equal("DralaTor - Connected", Ui(() => Get<NotifyIcon>("notifyIconSystray").Text));
            // The elapsed-time label only leaves 00:00:00 after the connection timer has ticked,
            // so this waits for at least one tick.
            WaitUntil(() => Text("lblSinceConnected") != "00:00:00");

            Click("btnConnect");
            WaitUntil(() => Visible("lblVPNOFF"));
            Assert.Equal("CONNECT", Text("btnConnect"));
            Assert.Equal("DralaTor - Not connected", Ui(() => Get<NotifyIcon>("notifyIconSystray").Text));
            Assert.False(Wrapper.ShouldBeConnected);
        }

        [Fact]
        public void MinimizeWhenConnectedHidesTheWindowAfterConnecting()
        {
            StartSignedIn();
            AppProperties.MinimizeWhenConnected = "1";
            ConnectNow();
            // Moving the private connectionStart field 11 seconds back spares the test from
            // waiting that long before the window hides.
            Ui(() => Set("connectionStart", DateTime.Now.AddSeconds(-11)));
            WaitUntil(() => !Form.Visible);
        }

        [Fact]
        public void LocationsListSearchClearAndPickWhileDisconnectedAndConnected()
        {
            StartSignedIn();
            Click("btnLocations");
            WaitUntil(() => Page == Locations);
            // Column 1 holds the names in the order the grid shows them; column 0 holds a further
            // value per row, which is checked to be non-null next.
            Assert.Equal(new[] { "Germany", "Netherlands", "United Kingdom", "United States" }, ShownLocations());
            Assert.NotNull(Ui(() => Get<DataGridView>("dtgvLocations").Rows[0].Cells[0].Value));

            Type("txtSearch", "uni");
            // Setting the text raises no KeyUp, so the filter handler is called by hand.
            Ui(() => Call(Form, "txtSearch_KeyUp", null, new KeyEventArgs(Keys.I)));
            Assert.Equal(new[] { "United Kingdom", "United States" }, ShownLocations());
            Click("lnkClear");
            Assert.Equal(4, ShownLocations().Length);

            // Selecting row 0 before the click follows the Windows order. A pick while
            // disconnected returns to Connect and stores the row's ISO code, here "de".
            Ui(() => Get<DataGridView>("dtgvLocations").Rows[0].Selected = true);
            Ui(() => Call(Form, "dtgvLocations_CellClick", null, new DataGridViewCellEventArgs(1, 0)));
            Assert.Equal(Connect, Page);
            Assert.Equal("de", AppProperties.LastLocation);
            Assert.Equal("Germany", Text("lblLocation"));

            ConnectNow();
            // A pick while connected switches servers. The wait holds until ChangingServers is
            // false and the VPN is on again, and afterwards ShouldBeConnected is still true.
            PickLocation(1);
            WaitUntil(() => Page == Connect && Visible("lblVPNON") && !Wrapper.ChangingServers);
            Assert.Equal("nl", AppProperties.LastLocation);
            Assert.True(Wrapper.ShouldBeConnected);
        }

        [Fact]
        public void OneClickOnARowPicksThatRowAsMonoDeliversTheClick()
        {
            StartSignedIn();
            // With selectedFirst false, only CellClick carries the row, so the pick has to come
            // from the clicked row index, here 2 (United Kingdom).
            PickLocation(2, false);
            Assert.Equal(Connect, Page);
            Assert.Equal("United Kingdom", Text("lblLocation"));

            ConnectNow();
            PickLocation(1, false);
            WaitUntil(() => Page == Connect && Visible("lblVPNON") && !Wrapper.ChangingServers);
            Assert.Equal("nl", AppProperties.LastLocation);
        }

        [Theory]
        [InlineData("1005", "tab.connect.error.message.connection.account.expired")]
        [InlineData("ERR_PPTP_CONTROL", "tab.connect.error.message.connection.failed")]
        public void ConnectErrorShowsItsMessage(string error, string key)
        {
            StartSignedIn();
            Environment.SetEnvironmentVariable(AtomManager.ConnectErrorVariable, error);
            Click("btnConnect");
            WaitUntil(() => Visible("lblConnectionErrorMessage") && Page == Connect);
            Assert.Equal(AppProperties.Localization.GetKey(key), Text("lblConnectionErrorMessage"));
            // Guards against both sides being empty, in which case the previous assertion would
            // pass for a missing key.
            Assert.NotEqual("", Text("lblConnectionErrorMessage"));
            Assert.False(Wrapper.ShouldBeConnected);
        }

        [Fact]
        public void ConnectWithoutAnAccountShowsTheNotConnectedError()
        {
            // A stored PID makes Start land on Connect; clearing the in-memory PID afterwards
            // leaves the Connect page with no account to connect with.
            AppProperties.SetAppRegString(AppProperties.RegKeys.PID, "pid-1");
            Start();
            AppProperties.PID = "";
            Click("btnConnect");
            WaitUntil(() => Visible("lblConnectionErrorMessage"));
            Assert.Equal(AppProperties.Localization.GetKey("tab.connect.error.message.connection.unknown"), Text("lblConnectionErrorMessage"));
        }

        [Fact]
        public void DroppedLineShowsReconnectingAndIsRedialedUntilTheVpnIsOnAgain()
        {
            StartSignedIn();
            // With DropAfterVariable set to "1", the line drops after connecting, and the button
            // turns into CANCEL while the wrapper redials.
            Environment.SetEnvironmentVariable(AtomManager.DropAfterVariable, "1");
            ConnectNow();
            WaitUntil(() => Text("btnConnect") == "CANCEL");
            Assert.Equal("Trying to reconnect ...", Text("lblConnectionErrorMessage"));
            // The button's Tag carries the localization key of its current cancel text.
            Assert.Equal("tab.connect.btn.connect.text.cancel", Ui(() => Get<Control>("btnConnect").Tag));

            // The line stays down a second, so the first redial fails and another one follows.
            WaitUntil(() => Visible("lblVPNON"));
            Assert.True(Wrapper.ShouldBeConnected);
        }

        [Fact]
        public void CancelWhileReconnectingTurnsTheVpnOffAndALaterDropReconnectsAgain()
        {
            StartSignedIn();
            Environment.SetEnvironmentVariable(AtomManager.DropAfterVariable, "1");
            ConnectNow();
            WaitUntil(() => Text("btnConnect") == "CANCEL");
            Click("btnConnect");
            WaitUntil(() => Visible("lblVPNOFF") && Page == Connect);
            // Sleeping past the one-second drop gives any pending redial time to turn the VPN on
            // again, which must not happen after Cancel.
            System.Threading.Thread.Sleep(1500);
            Assert.False(Wrapper.ShouldBeConnected);
            Assert.False(Visible("lblVPNON"));

            // A fresh connect must reach the reconnect state again, so cancelling left nothing
            // behind that stops later redials.
            ConnectNow();
            WaitUntil(() => Text("btnConnect") == "CANCEL");
        }

        [Fact]
        public void FailedServerSwitchEndsOnTheConnectPageWithTheVpnOffAndTheError()
        {
            StartSignedIn();
            ConnectNow();
            // The error variable is set only after connecting, so only the reconnect made by the
            // server switch fails.
            Environment.SetEnvironmentVariable(AtomManager.ConnectErrorVariable, "ERR_PPTP_CONTROL");
            PickLocation(0);
            WaitUntil(() => Page == Connect && Visible("lblVPNOFF") && !Wrapper.ChangingServers);
            Assert.Equal(AppProperties.Localization.GetKey("tab.connect.error.message.connection.failed"), Text("lblConnectionErrorMessage"));
            Assert.True(Visible("lblConnectionErrorMessage"));
            Assert.False(Wrapper.ShouldBeConnected);
        }

        [Fact]
        public void UnpaidAccountPastTheDailyLimitIsCutOff()
        {
            StartSignedIn();
            // At exactly the daily limit, a connect attempt sends the unpaid user to Activate and
            // reports the cut-off to the server under the user's UUID.
            AppProperties.TrafficUsed = DralaTorWrapper.DailyTrafficLimit;
            Click("btnConnect");
            WaitUntil(() => Page == Activate);
            Assert.False(Wrapper.ShouldBeConnected);
            WaitUntil(() => Api.Notifications.Contains(AppProperties.UUID));

            // While connected the cut-off comes as the notification window.
            AppProperties.TrafficUsed = DralaTorWrapper.DailyTrafficLimit - 1;
            // Activate is left by setting the tab directly, because connecting needs the Connect
            // page.
            Ui(() => Get<TabControl>("tabControlMain").SelectedIndex = Connect);
            ConnectNow();
            // CreateAccount is used here only to send a request that produces traffic; one byte
            // over the count reaches the limit while connected.
            CreateAccount("moves some bytes");
            WaitUntil(() => OpenForm<NotifyForm>() != null);
            WaitUntil(() => Visible("lblVPNOFF"));
        }

        [Fact]
        public void UnpaidAccountGetsOnlyTheBasicCountries()
        {
            StartSignedIn();
            // Codes are given with a space and mixed case, yet the loaded nodes come back
            // lower-case and in the listed order.
            AppProperties.basicCountries = "us, DE";
            Wrapper.LoadNodes();
            Assert.Equal(new[] { "us", "de" }, Wrapper.Nodes.Select(c => c.ISOCode).ToArray());

            // With the paid flag set, LoadNodes no longer restricts to the basic list and loads 12
            // nodes.
            AppProperties.IsPaidUser = true;
            Wrapper.LoadNodes();
            Assert.Equal(12, Wrapper.Nodes.Count);
        }
    }
}
