/*
 * Checks what the app writes to the registry and restores on the next start: the encrypted email,
 * the daily and global traffic counters, and the reset of the daily count when the stored
 * connection date is an earlier day. Between Stop and Start the in-memory AppProperties values are
 * cleared, so whatever is read back must come from the registry.
 */
using System;
using Galrivik.VPN.UI;
using Galrivik.VPN.UI.SDK;
using Galrivik.VPN.UI.Utilities;
using Microsoft.Win32;
using Xunit;

namespace DralaTor.Tests
{
    public class SavedStateTests : TestApp
    {
        private const string UninstallKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\DralaTor";

        [Fact]
        public void EncryptedEmailAndTrafficComeBackAndTheDailyCountResetsOnANewDay()
        {
            // The ISN under the machine-wide Uninstall key is the key the test later passes to
            // EncryptDecrypt. TestApp does not remove this key, hence the finally block.
            using (var key = Registry.LocalMachine.CreateSubKey(UninstallKey))
            {
                key.SetValue(AppProperties.RegKeys.ISN, "isn-7");
            }

            try
            {
                Start();
                string email = CreateAccount("pw");
                SignInAs(email, "pw");
                AppProperties.SaveTrafficUsed(1234);
                long global = AppProperties.GlobalTrafficUsed;
                // The stored email must differ from the plain Base64 of the address, so more than
                // Base64 is applied before storing.
                Assert.NotEqual(EncryptionHelper.Base64Encode(email), AppProperties.GetAppRegString(AppProperties.RegKeys.USEREMAIL));
                Stop();

                AppProperties.UserEmail = AppProperties.PID = null;
                AppProperties.TrafficUsed = AppProperties.GlobalTrafficUsed = 0;
                Start();
                Assert.Equal(Connect, Page);
                Assert.Equal(email, AppProperties.UserEmail);
                Assert.Equal(1234, AppProperties.TrafficUsed);
                Assert.Equal(global, AppProperties.GlobalTrafficUsed);
                Stop();

                // Writes yesterday's date in the stored form (EncryptDecrypt with the ISN, then
                // Base64). The next start must zero the daily count, keep the global one and store
                // today.
                string yesterday = DateTime.Today.AddDays(-1).ToString();
                AppProperties.SetAppRegString(AppProperties.RegKeys.LASTCONNECTIONDATE,
                    EncryptionHelper.Base64Encode(EncryptionHelper.EncryptDecrypt(yesterday, "isn-7")));
                Start();
                Assert.Equal(0, AppProperties.TrafficUsed);
                Assert.Equal(global, AppProperties.GlobalTrafficUsed);
                Assert.Equal(DateTime.Today.ToString(), AppProperties.LastConnectionDate);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(UninstallKey, false);
            }
        }

        [Fact]
        public void TheDayCountRestartsWhenTheDayChangesWhileConnected()
        {
            Start();
            SignInAs(CreateAccount("pw"), "pw");
            // One under the daily limit with yesterday's date: connecting must restart the day's
            // count and keep the global count, instead of cutting the user off.
            AppProperties.TrafficUsed = DralaTorWrapper.DailyTrafficLimit - 1;
            AppProperties.GlobalTrafficUsed = DralaTorWrapper.DailyTrafficLimit;
            AppProperties.LastConnectionDate = DateTime.Today.AddDays(-1).ToString();
            Click("btnConnect");
            WaitUntil(() => AppProperties.LastConnectionDate == DateTime.Today.ToString());
            Assert.True(AppProperties.TrafficUsed < DralaTorWrapper.DailyTrafficLimit - 1);
            Assert.True(AppProperties.GlobalTrafficUsed >= DralaTorWrapper.DailyTrafficLimit);
            Assert.True(Visible("lblVPNON"));
        }
    }
}
