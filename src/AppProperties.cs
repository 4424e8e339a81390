/*
 * Holds the program's settings and runtime state as static properties, and reads and writes them
 * as string values in the registry. The getter, setter and delete helpers work on the program's
 * key under either the current user or the machine hive. The email and the traffic counters go
 * through SetAppRegEncrypted, which keys its transform with ISN, so ISN must hold the same value
 * when those values are written and when they are read back. The class also manages the per-user
 * startup entry, and it opens site pages with a source tag appended by GoToPage.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Reflection;
using Galrivik.VPN.UI.Utilities;
using Microsoft.Win32;

namespace Galrivik.VPN.UI
{
    /// <summary>
    /// The program's settings and state. Saved values live under the current user's software key
    /// of the program; the installer leaves its own values in the program's Uninstall key.
    /// </summary>
    public static class AppProperties
    {
        /// <summary>
        /// AppRegRoot opens this path under the chosen hive, and the get, set and delete helpers
        /// all use it.
        /// </summary>
        private const string AppRegPath = @"Software\DralaTor";
        /// <summary>
        /// Only GetUninstallRegString uses this path, and it reads from the machine hive only,
        /// never from the current user's.
        /// </summary>
        private const string UninstallRegPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\DralaTor";
        /// <summary>
        /// SetStartup writes the executing assembly's path to this per-user key, and GetStartup
        /// reads it back.
        /// </summary>
        private const string RunRegPath = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private const string SiteUrl = "https://www.product.example/";

        /// <summary>
        /// These are value names under the program key; SaveEmail and SaveTrafficUsed write
        /// USEREMAIL, TRAFFICUSED, GLOBALTRAFFICUSED and LASTCONNECTIONDATE through the encrypted
        /// path.
        /// </summary>
        public struct RegKeys
        {
            public const string DISTRIBUTION_ID = "DISTRIBUTION_ID";
            public const string USER_CLASS = "USER_CLASS";
            public const string ISN = "ISN";
            public const string LANGUAGEID = "LANGUAGEID";
            public const string MINIMIZEWHENCONNECTED = "MINIMIZEWHENCONNECTED";
            public const string LASTLOCATION = "LASTLOCATION";
            public const string UUID = "UUID";
            public const string PID = "PID";
            public const string DwdID = "DwdID";
            public const string DwdIDCons = "DwdIDCons";
            public const string KILLSWITCH = "KILLSWITCH";
            public const string SHOWOFFER = "SHOWOFFER";
            public const string SHOWTRIALREMINDER = "SHOWTRIALREMINDER";
            public const string SHOWWIFIWARNING = "SHOWWIFIWARNING";
            public const string RUNINBACKGROUND = "RUNINBACKGROUND";
            public const string LASTSENTNOTIF = "LASTSENTNOTIF";
            public const string NOTIFPERIOD = "NOTIFPERIOD";
            public const string LASTCONNECTIONDATE = "LASTCONNECTIONDATE";
            public const string TRAFFICUSED = "TRAFFICUSED";
            public const string GLOBALTRAFFICUSED = "GLOBALTRAFFICUSED";
            public const string USEREMAIL = "USEREMAIL";
        }

        /// <summary>The account API, from the program's config file.</summary>
        public static string ApiUrl { get; set; } = ConfigurationManager.AppSettings["ApiUrl"];

        /// <summary>
        /// Each page is the site root plus a file name; GoToPage adds the source query when a page
        /// is opened.
        /// </summary>
        public static string ForgotPasswordUrl { get; } = SiteUrl + "forgot-password.html";
        public static string PrivacyPolicyUrl { get; } = SiteUrl + "privacy-policy.html";
        public static string TermsUrl { get; } = SiteUrl + "terms.html";
        public static string HelpUrl { get; } = SiteUrl + "help.html";
        public static string BuyPageUrl { get; } = SiteUrl + "buy.html";
        public static string HomePageUrl { get; } = SiteUrl;
        public static string MyAccountUrl { get; } = SiteUrl + "my-account.html";

        public static Localization Localization { get; set; }
        public static string LanguageId { get; set; } = "1033";

        public static string DistributionId { get; set; }
        public static string UserClass { get; set; }
        public static string ISN { get; set; }
        public static string ApplicationVersion { get; set; }
        public static string OsVer { get; set; }
        public static string OsArchitecture { get; set; }

        public static string UUID { get; set; }
        public static string PID { get; set; }
        public static string DwdID { get; set; }
        public static string DwdIDCons { get; set; }
        public static string UserEmail { get; set; }
        public static string AccountType { get; set; }
        public static string ExpiresAt { get; set; }
        public static string RemainingDays { get; set; }
        public static bool IsPaidUser { get; set; }
        public static string basicCountries { get; set; }

        public static string MinimizeWhenConnected { get; set; }
        public static string LastLocation { get; set; }
        public static bool KillSwitch { get; set; }
        public static bool ShowOffer { get; set; }
        public static bool ShowTrialReminder { get; set; }
        public static bool ShowWifiWarning { get; set; }
        public static bool RunInBackground { get; set; }
        public static string LastSentNotification { get; set; }
        public static string NotificationPeriod { get; set; }
        public static string LastConnectionDate { get; set; }
        /// <summary>
        /// Holds bytes for the day in LastConnectionDate; DralaTorWrapper compares it with
        /// DailyTrafficLimit for unpaid accounts.
        /// </summary>
        public static long TrafficUsed { get; set; }
        public static long GlobalTrafficUsed { get; set; }
        public static bool NewUpNetwork { get; set; }

        public static string PriceOffer { get; set; }
        public static string PricePeriodOffer { get; set; }

        public static bool ApiUpdateStatus { get; set; }
        public static string ApiUpdateVersion { get; set; }
        public static string ApiUpdateDownloadUrl { get; set; }
        public static bool ApiUpdateAskUpdate { get; set; }

        /// <summary>currentUser picks the current user's key of the program, else the machine's.</summary>
        private static RegistryKey AppRegRoot(bool currentUser)
        {
            return currentUser ? Registry.CurrentUser : Registry.LocalMachine;
        }

        /// <summary>
        /// Returns null when the key is absent, the value is missing, or the value is not a string,
        /// because of the as-cast.
        /// </summary>
        public static string GetAppRegString(string key, bool currentUser = true)
        {
            using (var regKey = AppRegRoot(currentUser).OpenSubKey(AppRegPath))
            {
                return regKey?.GetValue(key) as string;
            }
        }

        /// <summary>
        /// CreateSubKey opens the key or creates it, and a null value is stored as an empty string,
        /// so a later read returns "" rather than null.
        /// </summary>
        public static void SetAppRegString(string key, string value, bool currentUser = true)
        {
            using (var regKey = AppRegRoot(currentUser).CreateSubKey(AppRegPath))
            {
                regKey.SetValue(key, value ?? string.Empty);
            }
        }

        /// <summary>
        /// The key is opened writable; a missing key or a missing value is skipped without an
        /// error.
        /// </summary>
        public static void DeleteAppRegString(string key, bool currentUser = true)
        {
            using (var regKey = AppRegRoot(currentUser).OpenSubKey(AppRegPath, true))
            {
                regKey?.DeleteValue(key, false);
            }
        }

        public static string GetUninstallRegString(string key)
        {
            using (var regKey = Registry.LocalMachine.OpenSubKey(UninstallRegPath))
            {
                return regKey?.GetValue(key) as string;
            }
        }

        /// <summary>Stores a value the way LoadAppProperties reads it back: EncryptDecrypt with ISN, then Base64.</summary>
        private static void SetAppRegEncrypted(string key, string value)
        {
            SetAppRegString(key, EncryptionHelper.Base64Encode(EncryptionHelper.EncryptDecrypt(value, ISN ?? string.Empty)));
        }

        /// <summary>
        /// Updates the in-memory copy first, then stores the value in encrypted form.
        /// </summary>
        public static void SaveEmail(string email)
        {
            UserEmail = email;
            SetAppRegEncrypted(RegKeys.USEREMAIL, email);
        }

        /// <summary>
        /// Keeps today's traffic and its date; what the day's count grows by, the global total
        /// grows by too. When the day has changed since the last count, the day's count starts
        /// again from what came since.
        /// </summary>
        public static void SaveTrafficUsed(long trafficUsed)
        {
            // The dates are compared as DateTime.Today.ToString() strings. Example: yesterday's
            // count was 40 MB and the wrapper passes 45 MB, so trafficUsed becomes 5 MB and
            // TrafficUsed becomes 0. The global total then grows by 5 MB and today's count is 5
            // MB.
            if (LastConnectionDate != DateTime.Today.ToString())
            {
                // Math.Max keeps the rebased count from going negative when the caller passes less
                // than the old count.
                trafficUsed = Math.Max(0, trafficUsed - TrafficUsed);
                TrafficUsed = 0;
            }

            // Only growth is added to the global total. Example: TrafficUsed is 10 and the new
            // value is 12, so the global total grows by 2. A smaller value lowers the day's count
            // but leaves the global total unchanged.
            if (trafficUsed > TrafficUsed)
            {
                GlobalTrafficUsed += trafficUsed - TrafficUsed;
                SetAppRegEncrypted(RegKeys.GLOBALTRAFFICUSED, GlobalTrafficUsed.ToString());
            }

            // The day's count and the date are written on every call, even when nothing was added
            // to the global total.
            TrafficUsed = trafficUsed;
            LastConnectionDate = DateTime.Today.ToString();
            SetAppRegEncrypted(RegKeys.TRAFFICUSED, trafficUsed.ToString());
            SetAppRegEncrypted(RegKeys.LASTCONNECTIONDATE, LastConnectionDate);
        }

        public static string Base64Encode(string plainText)
        {
            return EncryptionHelper.Base64Encode(plainText);
        }

        public static string GetApplicationVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        public static string GetOSVersion()
        {
            return Environment.OSVersion.Version.ToString();
        }

        public static bool Is64Bit()
        {
            // Reports the bitness of the operating system, not of the running process.
            return Environment.Is64BitOperatingSystem;
        }

        public static string GetStartup()
        {
            // Returns the stored path, or null when the Run key or the value is absent.
            using (var regKey = Registry.CurrentUser.OpenSubKey(RunRegPath))
            {
                return regKey?.GetValue("DralaTor") as string;
            }
        }

        public static void SetStartup(bool enable)
        {
            // CreateSubKey lets enabling work even when the Run key is missing; disabling ignores
            // a value that is already gone.
            using (var regKey = Registry.CurrentUser.CreateSubKey(RunRegPath))
            {
                if (enable)
                {
                    regKey.SetValue("DralaTor", Assembly.GetExecutingAssembly().Location);
                }
                else
                {
                    regKey.DeleteValue("DralaTor", false);
                }
            }
        }

        /// <summary>Pings the account API and answers whether a pong came back.</summary>
        public static bool CheckForInternetConnection()
        {
            try
            {
                // A new request is built on each call, and any exception on the way, including a
                // null or bad ApiUrl, ends up as false.
                var api = new ApiRequest(ApiUrl);
                api.AddMethod(ApiRequest.MethodPing());
                var response = api.ApiCallDispatch();
                // A response without a Ping part counts as no connection.
                return response.Ping != null && response.Ping.status;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Opens the page with the source tag; throws when no browser can be started.</summary>
        public static void GoToPage(string url, string source)
        {
            // Uses "&" when the url already has a query and "?" otherwise, and escapes the source.
            // Example: "a.html?x=1" with "menu settings" becomes
            // "a.html?x=1&source=menu%20settings". A failed start throws out of this method, and
            // NotifyForm catches that to show its error label.
            Process.Start(url + (url.Contains("?") ? "&" : "?") + "source=" + Uri.EscapeDataString(source));
        }
    }
}
