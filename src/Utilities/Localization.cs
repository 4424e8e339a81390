/*
 * Loads UI text for one language from "langs/res<id>.ini" beside the executable, falling back to a
 * built-in English table. The constructor first scans that folder to fill Locales with (id, name)
 * pairs read from each file's first two lines. It then loads the strings for the requested id;
 * SetLanguageId repeats only that second step. A file is read only when more than one locale was
 * found, and any failure while reading swaps in the English table. GetKey serves lookups from
 * whichever dictionary was loaded last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Galrivik.VPN.UI.Utilities
{
    public class Localization
    {
        /// <summary>
        /// Filled once by SetKnownLocales and never cleared; one id can appear twice if two files
        /// declare it. The list can even stay empty when every file in the folder fails to parse,
        /// which still leads LoadLocalizationStrings to the English table.
        /// </summary>
        public List<KeyValuePair<int, string>> Locales { get; internal set; } = new List<KeyValuePair<int, string>>(); //language list  key(int) = languageId , value(string) = Locale name
        /// <summary>
        /// Replaced wholesale, never merged: keys missing from a loaded file are not taken from the
        /// English table.
        /// </summary>
        private Dictionary<string, string> Translations;
        /// <summary>
        /// The 1033 initializer is overwritten by the constructor before any use.
        /// </summary>
        public int LanguageId { get; internal set; } = 1033;
        /// <summary>
        /// Resolved against AppDomain.CurrentDomain.BaseDirectory, so the process working directory
        /// does not matter.
        /// </summary>
        readonly string LocalizationsFolder = "langs";

        //constructor
        public Localization(int lang)
        {
            // Order matters: LoadLocalizationStrings chooses between file and defaults from
            // Locales.Count, so SetKnownLocales must run first.
            LanguageId = lang;
            SetKnownLocales();
            LoadLocalizationStrings();
        }

        private void LoadLocalizationStrings()
        {
            Translations = new Dictionary<string, string>();

            try
            {
                // With zero or one locale the file is skipped: a folder holding only res1033.ini
                // gives Count 1, and the English table is used even though that file exists.
                if (Locales.Count > 1)
                {
                    // The file name comes from LanguageId, not from the file the locale was listed
                    // from; id 1031 opens langs\res1031.ini. A missing file throws and lands in
                    // the catch below.
                    var sr = new StreamReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LocalizationsFolder, "res" + LanguageId + ".ini"));
                    string line;

                    while ((line = sr.ReadLine()) != null)
                    {
                        // Splits at the first '=' only, so "a = b=c" gives key "a" and value
                        // "b=c"; lines without '=', such as blank lines or section headers, are
                        // skipped.
                        line = line.Trim();
                        int index = line.IndexOf('=');
                        if (index < 0)
                            continue;
                        string key = line.Substring(0, index);
                        key = key.Trim();
                        string val = line.Substring(index + 1);
                        val = val.Trim();
                        // Files write a line break as the two characters backslash and n; each
                        // becomes Environment.NewLine, which is "\r\n" on Windows.
                        val = val.Replace("\\n", Environment.NewLine);
                        // Indexer assignment, so a key repeated later in the file overrides the
                        // earlier value instead of throwing.
                        Translations[key] = val;
                    }
                    sr.Close();
                }
                else
                {
                    LoadDefaultLocalizationStrings();
                }
            }
            catch (Exception)
            {
                // Any read or parse error, including a missing file, discards partial results,
                // because the default loader builds a new dictionary. LanguageId keeps the
                // requested value although the texts are now English.
                LoadDefaultLocalizationStrings();
            }
        }

        /// <summary>
        /// Only the first two lines of each file are read: the value after '=' on line one becomes
        /// the display name, and on line two the numeric id. The key text before '=' is ignored, so
        /// line order matters, not key names.
        /// </summary>
        private void SetKnownLocales()
        {
            try
            {
                // A missing langs folder throws DirectoryNotFoundException and reaches the outer
                // catch, which adds the same single English entry as an empty folder.
                var ResFiles = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LocalizationsFolder), "*.ini");
                if (ResFiles.Length == 0)
                {
                    Locales.Add(new KeyValuePair<int, string>(this.LanguageId, "English"));
                    return;
                }
                foreach (var file in ResFiles)
                {
                    try
                    {
                        using (var sr = new StreamReader(file))
                        {
                            var line = sr.ReadLine();
                            line = line.Trim();
                            var results = GetKeyValue(line);
                            line = sr.ReadLine();
                            line = line.Trim();
                            var results2 = GetKeyValue(line);
                            int locale;
                            // A second-line value that is not an int, e.g. "1033a", skips the file
                            // without any error.
                            if (int.TryParse(results2[1], out locale))
                            {
                                Locales.Add(new KeyValuePair<int, string>(locale, results[1]));
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // A file without a name and an id line is left out; the others stay listed.
                    }
                }
            }
            catch (Exception)
            {
                Locales.Add(new KeyValuePair<int, string>(this.LanguageId, "English"));
            }
            return;
        }

        /// <summary>
        /// Splits at the first '=' and trims both sides. A line without '=' makes IndexOf return -1
        /// and Substring throw, which the per-file catch in SetKnownLocales absorbs.
        /// </summary>
        private List<string> GetKeyValue(string fLine)
        {
            int StringIndex = fLine.IndexOf('=');
            var keys = fLine.Substring(0, StringIndex);
            keys = keys.Trim();
            var vals = fLine.Substring(StringIndex + 1);
            vals = vals.Trim();
            return new List<string> { keys, vals };
        }

        /// <summary>
        /// Reloads texts only; Locales is not rescanned. An id with no file falls back to English
        /// through the catch in LoadLocalizationStrings.
        /// </summary>
        public void SetLanguageId(int languageId)
        {
            LanguageId = languageId;
            LoadLocalizationStrings();
        }

        /// <summary>
        /// Reads the last loaded dictionary. With the default "", an unknown key yields an empty
        /// string rather than the key itself, so callers wanting a visible fallback pass their own
        /// default.
        /// </summary>
        public string GetKey(string key, string defaultValue = "")
        {
            if (Translations.ContainsKey(key))
            {
                return Translations[key];
            }
            return defaultValue;
        }

        /// <summary>
        /// Built in code so the UI has text even with no langs folder; it always starts a fresh
        /// dictionary, dropping anything a failed file read had added.
        /// </summary>
        private void LoadDefaultLocalizationStrings()
        {
            Translations = new Dictionary<string, string>();
            // lang.name and lang.id are ordinary entries here: neither SetKnownLocales nor
            // LanguageId reads them, so changing them renames or re-numbers nothing.
            Translations["lang.name"] = "English";
            Translations["lang.id"] = "1033";
            Translations["frm.chk.dont.show.text"] = "Don't show this again";
            Translations["frm.main.btn.signup.text"] = "Sign up as new user";
            Translations["frm.main.btn.signin.text"] = "Sign in";
            Translations["frm.main.lnk.forgot.password.text"] = "Forgot your password?";
            Translations["frm.main.tab.signin.email"] = "Email";
            Translations["frm.main.tab.signin.password"] = "Password";
            Translations["frm.main.tab.signin.text"] = "Sign in";
            Translations["frm.main.tab.signin.lbl.error.message.login.failed"] = "Login failed!";
            Translations["frm.main.tab.signup.text"] = "Sign up";
            Translations["frm.main.tab.signup.lbl.error.text"] = "Create account failed. Please check your internet connection!";
            Translations["frm.main.tab.signup.lbl.signup.free.text"] = "Sign up for FREE DralaTor";
            Translations["frm.main.tab.signup.lbl.already.account.text"] = "Already have an account?";
            Translations["frm.main.tab.signup.lbl.name.text"] = "Name";
            Translations["frm.main.tab.signup.lnk.signin.text"] = "Sign in";
            Translations["frm.main.tab.signup.lbl.signup.email.text"] = "Email";
            Translations["frm.main.tab.signup.lbl.password.text"] = "Password";
            Translations["frm.main.tab.signup.btn.create.account.text"] = "Create Account";
            Translations["frm.main.tab.activate.text"] = "Activate Now";
            Translations["frm.main.tab.activate.lbl.error.text"] = "Can't open browser!";
            // The same text is stored again under frm.traffic.exceeded.message.details, and the 50
            // MB/day figure under two account-type keys. Each key is separate, so editing one
            // leaves the others unchanged.
            Translations["frm.exceeded.lbl.exceeded.text"] = "You have exceeded the 50 MB/day bandwidth limit of your free version. Upgrade now for unlimited access to all our premium locations.";
            Translations["frm.exceeded.btn.activate.text"] = "Activate Now";
            Translations["frm.exceeded.lbl.bandwidth.exceeded.text"] = "Bandwidth Limit Exceeded";
            Translations["frm.main.tab.settings.settings"] = "Settings";
            Translations["frm.main.tab.settings.run.in.background"] = "Keep running in background";
            Translations["frm.main.tab.settings.need.help"] = "Need Help?";
            Translations["frm.main.tab.settings.terms"] = "Terms";
            Translations["frm.main.tab.settings.prevent.dns.leak"] = "Prevent DNS Leak";
            Translations["frm.main.tab.settings.kill.switch"] = "Kill Switch";
            Translations["frm.main.tab.settings.go.unlimited"] = "Go Unlimited";
            Translations["frm.main.tab.settings.account.type.value.text"] = "Limited to 50 MB/day";
            Translations["frm.main.tab.settings.lbl.account.type.text"] = "Account type";
            Translations["frm.main.tab.settings.lbl.settings.text"] = "Settings";
            Translations["frm.main.tab.settings.privacy.policy"] = "Privacy Policy";
            Translations["frm.main.tab.settings.check.for.updates"] = "Check for updates";
            Translations["frm.main.tab.settings.lbl.version.text"] = "Version X";
            Translations["frm.main.tab.settings.lbl.about.text"] = "About DralaTor";
            Translations["frm.main.tab.signin.btn.logaout.text"] = "Sign in";
            Translations["frm.main.tab.settings.lbl.account.email.text"] = "Account email";
            Translations["frm.main.tab.settings.lbl.account.text"] = "Account Information";
            Translations["frm.main.tab.settings.minimize.when.connected"] = "Minimize when connected";
            Translations["frm.main.tab.settings.launch.at.startup"] = "Launch DralaTor at system startup";
            Translations["frm.main.tab.settings.lbl.general.text"] = "General";
            Translations["frm.main.tab.settings.lnk.download.installer.text"] = "Something is wrong, please reinstall DralaTor!";
            Translations["frm.main.tab.settings.lbl.language.text"] = "Language";
            Translations["frm.main.tab.connect.text"] = "Connect";
            Translations["frm.main.tab.connect.lnk.go.unlimited.text"] = "Go Unlimited - Special Sale Today";
            Translations["frm.main.tab.connect.lbl.connection.error.text"] = "Connection failed!";
            Translations["frm.main.tab.connect.vpn.is.on"] = "VPN is ON";
            Translations["frm.main.tab.connect.vpn.is.off"] = "VPN is OFF";
            Translations["frm.main.tab.connect.lbl.last.location.text"] = "Last location";
            // Both frm.main.tab.* keys and shorter tab.* keys exist for similar labels, e.g. this
            // one and tab.connect.last.location.default; each is looked up on its own.
            Translations["frm.main.tab.connect.lbl.location.text"] = "United States";
            Translations["frm.main.tab.connect.btn.connect.text"] = "CONNECT";
            Translations["frm.main.tab.locations.text"] = "Locations";
            Translations["frm.main.tab.locations.lbl.locations.text"] = "Please select a location";
            Translations["frm.main.tab.locations.lnk.clear.text"] = "Clear";
            Translations["frm.main.tab.wait.text"] = "Please Wait";
            Translations["frm.main.tab.wait.lbl.error.text"] = "Error";
            Translations["frm.offer.period.month"] = "month";
            Translations["frm.offer.lbl.period.text"] = "per month";
            Translations["frm.offer.btn.activate.text"] = "GO UNLIMITED!";
            Translations["frm.offer.lbl.title.text"] = "Hey, don't miss this limited offer!";
            Translations["frm.offer.lbl.offer.details.text"] = "Upgrade to DralaTor Unlimited and you'll get:";
            // In C# source "\n" is a single line-feed character, unlike the two-character sequence
            // file values use. Default texts therefore break lines with a line feed alone, not
            // Environment.NewLine.
            Translations["frm.offer.lbl.offer.text"] = "UPGRADE TO DralaTor UNLIMITED \nFOR A SPECIAL PRICE";
            Translations["frm.offer.label1.text"] = "No data limits";
            Translations["frm.offer.lbl.perks1.text"] = "Unrestricted content";
            Translations["frm.offer.lbl.perks2.text"] = "Fully private. No data stored";
            Translations["frm.traffic.exceeded.btn.activate.text"] = "Activate Now";
            Translations["frm.traffic.exceeded.lbl.bandwidth.exceeded.text"] = "Bandwidth Limit Exceeded";
            Translations["frm.traffic.exceeded.message.details"] = "You have exceeded the 50 MB/day bandwidth limit of your free version. Upgrade now for unlimited access to all our premium locations.";
            Translations["frm.trial.reminder.btn.activate.text"] = "Activate Now";
            Translations["frm.trial.reminder.exceeded.message.trial.expired"] = "Your DralaTor trial has expired. Activate now to continue using your secure connection.";
            Translations["frm.trial.reminder.exceeded.message.paid.expired"] = "Your DralaTor subscription has expired. Activate now to continue using your secure connection.";
            Translations["frm.trial.reminder.exceeded.message.today"] = "Your DralaTor trial will expire today. Activate now to continue using your secure connection beyond your trial period.";
            Translations["frm.trial.reminder.exceeded.message.tomorrow"] = "Your DralaTor trial will expire in 1 day. Activate now to continue using your secure connection beyond your trial period.";
            // GetKey returns texts with {0} unchanged; the number placed in that slot is supplied
            // outside this class.
            Translations["frm.trial.reminder.exceeded.message.will.expire.days"] = "Your DralaTor trial will expire in {0} days. Activate now to continue using your secure connection beyond your trial period.";
            Translations["frm.trial.reminder.lbl.offer.text"] = "Special Discount Available Today";
            // Singular and plural forms are separate keys; choosing between them, one day versus 3
            // days, is left to the caller.
            Translations["frm.trial.reminder.remaining.days"] = "{0} Days Remaining";
            Translations["frm.trial.reminder.remaining.one.day"] = "{0} Day Remaining";
            Translations["frm.trial.reminder.subscription.expired"] = "Subscription expired";
            Translations["frm.trial.reminder.trial.expired"] = "Trial expired";
            Translations["frm.update.btn.cancel.text"] = "Cancel";
            Translations["frm.update.btn.install.updates.text"] = "Download and Install";
            Translations["frm.update.lbl.update.error.message.text"] = "Error downloading new version!";
            Translations["frm.update.lbl.latest.version.text"] = "The latest version of DralaTor is already installed.";
            Translations["frm.update.lbl.newversion.text"] = "A new DralaTor version is available.\nInstall new version {0} ?";
            Translations["frm.wifi.btn.activate.text"] = "SECURE YOUR CONNECTION";
            Translations["frm.wifi.lbl.title.text"] = "Your status: Unprotected";
            Translations["frm.wifi.label1.text"] = "Your online privacy is at risk!";
            Translations["frm.wifi.link.label1.text"] = "An exposed connection to a Wi-Fi network has been detected. Turn on DralaTor to benefit from state of the art encryption and full online privacy.";
            Translations["frm.wifi.link.learn.more"] = "Learn more";
            Translations["tab.connect.lbl.location.current"] = "Current location";
            Translations["tab.connect.lbl.location.last"] = "Last location";
            Translations["tab.connect.last.location.default"] = "United States";
            Translations["tab.connect.btn.connect.text.connect"] = "CONNECT";
            Translations["tab.connect.btn.connect.text.disconnect"] = "DISCONNECT";
            Translations["tab.connect.btn.connect.text.cancel"] = "CANCEL";
            Translations["tab.connect.error.message.connection.auth.failed"] = "Failed to authenticate. Please check your internet connection!";
            Translations["tab.connect.error.message.connection.failed"] = "Failed to connect. Please check your internet connection!";
            Translations["tab.connect.error.message.connection.reason"] = "Connection failed:";
            Translations["tab.connect.error.message.connection.unknown"] = "Unknown error. Please check your internet connection!";
            Translations["tab.connect.error.message.connection.exceeded"] = "Disconnected. You have exceeded the bandwidth limit of your free trial!";
            // Another built-in line feed, splitting this message into two lines.
            Translations["tab.connect.error.message.connection.device.limit"] = "Maximum number of devices reached.\nPlease sign out from other devices.";
            Translations["tab.connect.error.message.locations.cant.load"] = "Can't load locations!";
            Translations["tab.connect.error.message.reconnecting"] = "Trying to reconnect ...";
            // Singular and plural again stored as two keys, with the choice made by whoever looks
            // them up.
            Translations["tab.connect.since.connected.day"] = "day";
            Translations["tab.connect.since.connected.days"] = "days";
            Translations["tab.settings.account.type.limited"] = "Limited to 50 MB/day";
            Translations["tab.settings.account.type.trial"] = "Trial";
            Translations["tab.settings.account.type.unlimited"] = "Unlimited";
            Translations["tab.settings.btn.logout.text.signin"] = "Sign in";
            Translations["tab.settings.btn.logout.text.signout"] = "Sign out";
            Translations["tab.settings.check.box.kill.switch.description"] = "Block all internet traffic when VPN has disconnected unexpectedly";
            Translations["tab.settings.check.box.kill.switch.question.upgrade"] = "Kill Switch is available only for Unlimited plan users. Would you like to upgrade to Unlimited?";
            Translations["tab.signin.error.message.expired"] = "Your session expired! Please sign in again.";
            Translations["tab.signin.error.message.failed"] = "Sign in failed. Please make sure you are connected to the internet!";
            Translations["tab.signin.error.message.cant.open.browser"] = "Can't open browser!";
            Translations["tab.signup.error.message.signup.failed"] = "Sign Up failed. Please make sure you are connected to the internet!";
            Translations["tab.signup.error.message.unknown.error"] = "Unknown error. Please retry later or contact support if the issue persists.";
            Translations["tab.signup.error.message.auth.failed"] = "Authentication failed. Please contact support";
            Translations["tab.wait.text.closing"] = "Closing ...";
            Translations["tab.wait.text.signin"] = "Signing in ...";
            Translations["tab.wait.text.signout"] = "Signing out ...";
            Translations["tab.wait.text.changing.location"] = "Changing Location ...";
            Translations["tab.wait.text.connecting"] = "Connecting ...";
            Translations["tab.wait.text.creating.account"] = "Creating account ...";
            Translations["tab.wait.text.disconnecting"] = "Disconnecting ...";
            Translations["tab.wait.text.initializing"] = "Initializing ...";
            Translations["tab.wait.text.loading.locations"] = "Loading locations ...";
            // Tray texts sit under a notif.icon prefix; like every key here, they resolve to ""
            // through GetKey when a loaded language file omits them.
            Translations["notif.icon.context.menu.open.dralator"] = "Open DralaTor";
            Translations["notif.icon.context.menu.exit"] = "Exit";
            Translations["notif.icon.systray.text.connected"] = "DralaTor - Connected";
            Translations["notif.icon.systray.text.disconnected"] = "DralaTor - Not connected";
            Translations["notif.icon.systray.text.reconnecting"] = "DralaTor - Reconnecting";
            // These values end without an object; GetKey returns them as stored, so any name that
            // follows is added by the code that shows them.
            Translations["notif.icon.systray.baloon.text.connected"] = "Secured connection to";
            Translations["notif.icon.systray.baloon.text.disconnected"] = "You are disconnected from";
            Translations["notif.icon.systray.baloon.text.continues"] = "DralaTor continues to run in the background.";
            // Country names are keyed by two-letter ISO 3166-1 alpha-2 codes, e.g. country.DE
            // gives Germany; a code not listed returns GetKey's default.
            Translations["country.DE"] = "Germany";
            Translations["country.HK"] = "Hong Kong SAR China";
            Translations["country.DK"] = "Denmark";
            Translations["country.LT"] = "Lithuania";
            Translations["country.LU"] = "Luxembourg";
            Translations["country.UA"] = "Ukraine";
            Translations["country.HU"] = "Hungary";
            Translations["country.ID"] = "Indonesia";
            Translations["country.IE"] = "Ireland";
            Translations["country.US"] = "United States";
            Translations["country.EE"] = "Estonia";
            Translations["country.EG"] = "Egypt";
            Translations["country.IL"] = "Israel";
            Translations["country.AE"] = "United Arab Emirates";
            Translations["country.IN"] = "India";
            Translations["country.ZA"] = "South Africa";
            Translations["country.IS"] = "Iceland";
            Translations["country.MX"] = "Mexico";
            Translations["country.IT"] = "Italy";
            Translations["country.ES"] = "Spain";
            Translations["country.AR"] = "Argentina";
            Translations["country.AT"] = "Austria";
            Translations["country.AU"] = "Australia";
            Translations["country.VN"] = "Vietnam";
            Translations["country.RO"] = "Romania";
            Translations["country.NL"] = "Netherlands";
            Translations["country.NO"] = "Norway";
            Translations["country.RU"] = "Russia";
            Translations["country.BE"] = "Belgium";
            Translations["country.BG"] = "Bulgaria";
            Translations["country.JP"] = "Japan";
            Translations["country.FR"] = "France";
            Translations["country.NZ"] = "New Zealand";
            Translations["country.BR"] = "Brazil";
            Translations["country.SE"] = "Sweden";
            Translations["country.SG"] = "Singapore";
            Translations["country.SI"] = "Slovenia";
            Translations["country.GB"] = "United Kingdom";
            Translations["country.KH"] = "Cambodia";
            Translations["country.CA"] = "Canada";
            Translations["country.CH"] = "Switzerland";
            Translations["country.KR"] = "South Korea";
            Translations["country.CL"] = "Chile";
            Translations["country.GR"] = "Greece";
            Translations["country.TH"] = "Thailand";
            Translations["country.CZ"] = "Czech Republic";
            Translations["country.PH"] = "Philippines";
            Translations["country.PL"] = "Poland";
            Translations["country.TR"] = "Turkey";
        }
    }
}
