using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Atom.SDK.Net;
using DralaTor.Stubs.AccountApi;
using Galrivik.VPN.UI;
using Galrivik.VPN.UI.SDK;
using Galrivik.VPN.UI.Utilities;
using Galrivik.VPN.UI.Views;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DralaTor.Tests
{
    /// <summary>
    /// Runs MainForm as the program does, on one UI thread for the whole run, against the account
    /// API stand-in on loopback and the VPN SDK stand-in. Each test starts from an empty registry
    /// and leaves it empty.
    /// </summary>
    public abstract class TestApp : IDisposable
    {
        protected const int SignIn = 0, Settings = 1, Connect = 2, Locations = 3, Wait = 4, Signup = 5, Activate = 6;
        protected static readonly AccountApiServer Api = new AccountApiServer();
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private static Control marshal;

        protected MainForm Form;

        static TestApp()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Api.Start(port);
            AppProperties.ApiUrl = "http://127.0.0.1:" + port + "/";

            // The UI thread must not touch this class's statics while this constructor runs.
            var ready = new ManualResetEvent(false);
            Control control = null;
            var thread = new Thread(() =>
            {
                control = new Control();
                control.CreateControl();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            marshal = control;
        }

        protected TestApp()
        {
            ClearUserSettings();
            AppProperties.LanguageId = "1033";
            AppProperties.IsPaidUser = false;
            AppProperties.AccountType = null;
            AppProperties.basicCountries = null;
            AppProperties.PriceOffer = null;
            Environment.SetEnvironmentVariable(AtomManager.ConnectErrorVariable, null);
            Environment.SetEnvironmentVariable(AtomManager.DropAfterVariable, null);
            Api.LatestVersion = "1.0.0.0";
            Api.OfferPrice = "";
        }

        /// <summary>Opens MainForm as Program does and waits until it leaves the wait page.</summary>
        protected void Start()
        {
            Form = Ui(() =>
            {
                var form = new MainForm();
                form.Show();
                return form;
            });
            WaitUntil(() => Page != Wait);
        }

        protected int Page => Ui(() => Get<TabControl>("tabControlMain").SelectedIndex);

        protected DralaTorWrapper Wrapper => Get<DralaTorWrapper>("VPNWrapper");

        protected static T Ui<T>(Func<T> func)
        {
            return (T)marshal.Invoke(func);
        }

        protected static void Ui(Action action)
        {
            marshal.Invoke(action);
        }

        protected static void WaitUntil(Func<bool> condition, int seconds = 20)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!Ui(condition))
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("The condition was not met in time.");
                }

                Thread.Sleep(50);
            }
        }

        /// <summary>A member of the form, by name (controls, state and the wrapper are private).</summary>
        protected T Get<T>(string name)
        {
            return (T)Member(Form, name);
        }

        protected void Set(string name, object value)
        {
            var field = Form.GetType().GetField(name, Flags);
            if (field != null)
            {
                field.SetValue(Form, value);
            }
            else
            {
                Form.GetType().GetProperty(name, Flags).SetValue(Form, value);
            }
        }

        protected static object Member(object target, string name)
        {
            var field = target.GetType().GetField(name, Flags);
            return field != null ? field.GetValue(target) : target.GetType().GetProperty(name, Flags).GetValue(target);
        }

        protected static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, Flags).Invoke(target, args);
        }

        /// <summary>Clicks a control of the form as a user would, through the handlers wired to it.</summary>
        protected void Click(string control)
        {
            Ui(() =>
            {
                var c = Get<Control>(control);
                if (c is LinkLabel link)
                {
                    Call(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links.Count > 0 ? link.Links[0] : null));
                }
                else
                {
                    Call(c, "OnClick", EventArgs.Empty);
                }
            });
        }

        protected string Text(string control)
        {
            return Ui(() => Get<Control>(control).Text);
        }

        protected bool Visible(string control)
        {
            return Ui(() => Get<Control>(control).Visible);
        }

        protected void Type(string control, string text)
        {
            Ui(() => Get<Control>(control).Text = text);
        }

        protected static T OpenForm<T>() where T : Form
        {
            return Ui(() => Application.OpenForms.OfType<T>().FirstOrDefault());
        }

        /// <summary>Creates an account on the stand-in as the sign-up page does.</summary>
        protected static string CreateAccount(string password)
        {
            string email = Guid.NewGuid().ToString("N") + "@mail.example";
            var api = new ApiRequest(AppProperties.ApiUrl);
            api.AddMethod(ApiRequest.MethodSignup(email, AppProperties.Base64Encode(password)));
            api.ApiCallDispatch();
            return email;
        }

        protected void SignInAs(string email, string password)
        {
            Type("txtEmail", email);
            Type("txtPassword", password);
            Click("btnSignIn");
            WaitUntil(() => Page == Connect || Page == SignIn && Visible("lblErrorMessage"));
        }

        /// <summary>Leaves the user's registry as the test found it: no DralaTor key, no start-up entry.</summary>
        private static void ClearUserSettings()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\DralaTor", false);
            AppProperties.SetStartup(false);
        }

        public void Dispose()
        {
            Stop();
            ClearUserSettings();
        }

        /// <summary>Closes the form and its pop-ups and ends the tunnel; the stored settings stay.</summary>
        protected void Stop()
        {
            if (Form != null && Wrapper.ShouldBeConnected)
            {
                Wrapper.ShouldBeConnected = false;
                Wrapper.Retrying = true;
                Wrapper.Disconnect(false).Wait();
            }

            Ui(() =>
            {
                if (Form != null)
                {
                    Call(Form, "ClosePipeServer");
                }

                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    form.Dispose();
                }
            });

            // Takes the pipe listener that the closed form left, so the next form's is the only one.
            if (Form != null)
            {
                new PipeClient().Send("", "DralaTor_Pipe");
            }
        }
    }
}
