// Stand-in for the product's account API, used for local runs and tests.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DralaTor.Stubs.AccountApi
{
    /// <summary>
    /// Answers the client's POSTed method calls and serves a small setup download. Every
    /// account is basic and unpaid; only SetAccountStatus, called in-process, changes that.
    /// </summary>
    public class AccountApiServer
    {
        public const string DownloadPath = "/download/DralaTorsetup.exe";
        private const string SetupFile = "#!/bin/sh\necho \"DralaTor setup stand-in: nothing to install.\"\n";

        private class Account
        {
            public string Email;
            public string Password;
            public string Pid;
            public string Uuid;
            public string Token;
            public string Dwdid;
            public bool Paid;
            public string AccountType = "basic";
            public string ExpiresAt = "";
            public string RemainingDays = "";
        }

        // What one request says about its sender, and the device id it uses.
        private class Caller
        {
            public string Uuid;
            public string Dwdid;
            public string Issued;
            public Account Account;
        }

        private readonly object sync = new object();
        private readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Account> devices = new Dictionary<string, Account>();
        private readonly List<string> notifications = new List<string>();
        private HttpListener listener;
        private int port;

        public string BasicCountries { get; set; }
        public string LatestVersion { get; set; }
        public string OfferPrice { get; set; }
        public string OfferPeriod { get; set; }
        public string NotificationPeriod { get; set; }

        public AccountApiServer()
        {
            KeyValueConfigurationCollection settings = LoadSettings();
            BasicCountries = Setting(settings, "BasicCountries", "us,de,nl,gb");
            LatestVersion = Setting(settings, "LatestVersion", "1.0.0.0");
            OfferPrice = Setting(settings, "OfferPrice", "");
            OfferPeriod = Setting(settings, "OfferPeriod", "");
            NotificationPeriod = Setting(settings, "NotificationPeriod", "86400");
        }

        /// <summary>The app uuid of each send_notification call, oldest first (a copy).</summary>
        public IList<string> Notifications
        {
            get
            {
                lock (sync)
                {
                    return new List<string>(notifications);
                }
            }
        }

        public void Start(int port)
        {
            this.port = port;
            HttpListener current = new HttpListener();
            current.Prefixes.Add("http://127.0.0.1:" + port + "/");
            current.Start();
            listener = current;
            new Thread(() => Listen(current)) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            if (listener != null)
            {
                listener.Close();
                listener = null;
            }
        }

        /// <summary>Test hook: sets an account's paid state. False when the email is unknown.</summary>
        public bool SetAccountStatus(string email, bool paid, string accountType, string expiresAt, string remainingDays)
        {
            lock (sync)
            {
                Account account;
                if (email == null || !accounts.TryGetValue(email, out account))
                {
                    return false;
                }
                account.Paid = paid;
                account.AccountType = accountType;
                account.ExpiresAt = expiresAt;
                account.RemainingDays = remainingDays;
                return true;
            }
        }

        // Reads the settings of AccountApi.exe.config, even when a test hosts this class.
        private static KeyValueConfigurationCollection LoadSettings()
        {
            try
            {
                return ConfigurationManager.OpenExeConfiguration(typeof(AccountApiServer).Assembly.Location).AppSettings.Settings;
            }
            catch (ConfigurationException)
            {
                return new KeyValueConfigurationCollection();
            }
        }

        private static string Setting(KeyValueConfigurationCollection settings, string key, string fallback)
        {
            return settings[key] != null ? settings[key].Value : fallback;
        }

        private void Listen(HttpListener current)
        {
            while (current.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = current.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                HttpListenerRequest request = context.Request;
                if (request.HttpMethod == "GET" && request.Url.AbsolutePath == DownloadPath)
                {
                    Reply(context, 200, "application/octet-stream", Encoding.ASCII.GetBytes(SetupFile));
                    return;
                }
                if (request.HttpMethod != "POST")
                {
                    Reply(context, 404, "text/plain", Encoding.ASCII.GetBytes("Not found"));
                    return;
                }
                string body;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                JObject answer = Answer(body);
                if (answer == null)
                {
                    Reply(context, 400, "text/plain", Encoding.ASCII.GetBytes("Bad request"));
                    return;
                }
                Reply(context, 200, "application/json", Encoding.UTF8.GetBytes(answer.ToString(Formatting.None)));
            }
            catch (Exception)
            {
                context.Response.Abort();
            }
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, byte[] bytes)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        // The answer to one request body, or null when the body is not a valid request.
        private JObject Answer(string body)
        {
            JObject request;
            try
            {
                request = JObject.Parse(body);
            }
            catch (JsonException)
            {
                return null;
            }
            var methods = request["methods"] as JArray;
            if (methods == null)
            {
                return null;
            }
            var app = request["app"] as JObject;
            var caller = new Caller { Uuid = Text(app, "uuid"), Dwdid = Text(app, "dwdid") };
            var response = new JObject();
            lock (sync)
            {
                caller.Account = FindAccount(caller);
                foreach (JToken token in methods)
                {
                    var method = token as JObject;
                    string name = Text(method, "name");
                    JObject result = name == null ? null : Call(name, method["params"] as JObject, caller);
                    if (result != null)
                    {
                        response[name] = result;
                    }
                }
            }
            return response;
        }

        private JObject Call(string name, JObject args, Caller caller)
        {
            Account account = caller.Account;
            switch (name)
            {
                case "ping":
                    return Obj("status", true, "pong", Text(args, "pong"));
                case "signup":
                    return Signup(Text(args, "email"), Text(args, "password"), caller);
                case "login":
                    return Login(Text(args, "email"), Text(args, "password"), caller);
                case "check_paid":
                    bool paid = account != null && account.Paid;
                    string dwdid = caller.Dwdid ?? (account != null ? account.Dwdid : null) ?? DeviceId(caller);
                    return Obj("status", true, "paid", paid, "account_type", account != null ? account.AccountType : "basic",
                        "expires_at", account != null ? account.ExpiresAt : "", "remaining_days", account != null ? account.RemainingDays : "",
                        "dwdid", dwdid, "countries", paid ? "" : BasicCountries);
                case "get_dwdid":
                    return Obj("status", true, "dwdid", caller.Issued ?? Issue(caller));
                case "check_dwdid":
                    Account owner;
                    if (caller.Dwdid == null || !devices.TryGetValue(caller.Dwdid, out owner) || owner == null)
                    {
                        return Obj("status", true, "token", null, "pid", null, "uuid", null, "email", null, "paid", false,
                            "account_type", null, "expires_at", null, "remaining_days", null, "error", "Unknown device id.");
                    }
                    return Obj("status", true, "token", owner.Token, "pid", owner.Pid, "uuid", owner.Uuid, "email", owner.Email,
                        "paid", owner.Paid, "account_type", owner.AccountType, "expires_at", owner.ExpiresAt,
                        "remaining_days", owner.RemainingDays, "error", null);
                case "check_for_update":
                    return Obj("status", true, "version", LatestVersion,
                        "download_url", "http://127.0.0.1:" + port + DownloadPath, "ask_update", true);
                case "get_user_offer":
                    bool offered = !string.IsNullOrEmpty(OfferPrice);
                    return Obj("status", offered, "price", offered ? OfferPrice : null, "period", offered ? OfferPeriod : null);
                case "send_notification":
                    notifications.Add(caller.Uuid ?? "");
                    return Obj("status", true, "period", NotificationPeriod, "sent", true);
                default:
                    return null;
            }
        }

        private JObject Signup(string email, string password, Caller caller)
        {
            string error = null;
            if (email == null || password == null)
            {
                error = "Email and password are required.";
            }
            else if (accounts.ContainsKey(email))
            {
                error = "This email address is already registered.";
            }
            if (error != null)
            {
                return Obj("status", true, "token", null, "uuid", null, "pid", null, "error", error, "dwdid", null);
            }
            var account = new Account { Email = email, Password = password, Pid = NewId(), Uuid = NewId(), Token = NewId() };
            accounts[email] = account;
            Bind(account, caller);
            return Obj("status", true, "token", account.Token, "uuid", account.Uuid, "pid", account.Pid, "error", null,
                "dwdid", account.Dwdid);
        }

        private JObject Login(string email, string password, Caller caller)
        {
            Account account;
            if (email == null || !accounts.TryGetValue(email, out account) || account.Password != password)
            {
                return Obj("status", true, "token", null, "uuid", null, "pid", null, "paid", false, "account_type", null,
                    "expires_at", null, "remaining_days", null, "error", "Wrong email or password.", "dwdid", null);
            }
            Bind(account, caller);
            return Obj("status", true, "token", account.Token, "uuid", account.Uuid, "pid", account.Pid, "paid", account.Paid,
                "account_type", account.AccountType, "expires_at", account.ExpiresAt, "remaining_days", account.RemainingDays,
                "error", null, "dwdid", account.Dwdid);
        }

        private Account FindAccount(Caller caller)
        {
            Account bound = caller.Uuid == null ? null : accounts.Values.FirstOrDefault(a => a.Uuid == caller.Uuid);
            if (bound == null && caller.Dwdid != null)
            {
                devices.TryGetValue(caller.Dwdid, out bound);
            }
            return bound;
        }

        private void Bind(Account account, Caller caller)
        {
            string dwdid = DeviceId(caller);
            devices[dwdid] = account;
            account.Dwdid = dwdid;
            caller.Account = account;
        }

        // The request's device id: the app's own, else one handed out once for this request.
        private string DeviceId(Caller caller)
        {
            return caller.Dwdid ?? Issue(caller);
        }

        private string Issue(Caller caller)
        {
            caller.Issued = NewId();
            caller.Dwdid = caller.Issued;
            devices[caller.Issued] = null;
            return caller.Issued;
        }

        private static string NewId()
        {
            return Guid.NewGuid().ToString();
        }

        private static string Text(JObject source, string key)
        {
            string value = source == null ? null : (string)(source[key] as JValue);
            return string.IsNullOrEmpty(value) ? null : value;
        }

        private static JObject Obj(params object[] pairs)
        {
            var result = new JObject();
            for (int i = 0; i < pairs.Length; i += 2)
            {
                result[(string)pairs[i]] = new JValue(pairs[i + 1]);
            }
            return result;
        }
    }
}
