/*
 * Builds one JSON request body for a web API, then POSTs it and reads the reply into typed
 * objects. The body holds an "app" object describing this install and a "methods" array of named
 * calls. A caller creates an ApiRequest with the endpoint URL and appends objects from the static
 * Method* builders through AddMethod. It may overwrite app fields with SetAppValue, then calls
 * Dispatch or ApiCallDispatch. The reply carries one object per requested method name, which
 * ApiResponse maps to the matching class; methods that were not requested leave their property
 * null.
 */
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Galrivik.VPN.UI.Utilities
{
    public class ApiRequest
    {
        /// <summary>
        /// Set only by Dispatch; it stays null until then and is replaced each time the request is
        /// sent again.
        /// </summary>
        public ApiResponse Response { get; set; }

        private string ApiUrl;
        /// <summary>
        /// Readonly reference, so AddMethod and SetAppValue always edit the same tree that
        /// ApiCallDispatch later serializes.
        /// </summary>
        private readonly JObject request;

        public ApiRequest(string url)
        {
            ApiUrl = url;
            // Each instance gets its own tree from AppInformation, so methods added to one request
            // never appear in another.
            request = AppInformation();
        }

        /// <summary>
        /// Appends to the end of the array, so calls appear in the body in the order added; adding
        /// the same builder twice puts two entries with one name in the array.
        /// </summary>
        public void AddMethod(JObject method)
        {
            ((JArray)request.GetValue("methods")).Add(method);
        }

        public JObject GetRequestContent()
        {
            return request;
        }

        /// <summary>
        /// Creates a new tree on every call, with an empty methods array; lang_id is sent as text,
        /// e.g. LanguageId 1033 becomes "1033".
        /// </summary>
        public static JObject AppInformation()
        {
            var requestJson = new JObject
            { //info about the app
                new JProperty("app", new JObject
                {
                    new JProperty("isn", AppProperties.ISN),
                    new JProperty("uuid", AppProperties.UUID),
                    new JProperty("dwdid", AppProperties.DwdID),
                    new JProperty("ver", AppProperties.GetApplicationVersion()),
                    new JProperty("platform", "windows"),
                    new JProperty("os_ver", AppProperties.OsVer),
                    new JProperty("uc", AppProperties.UserClass),
                    new JProperty("dist_id", AppProperties.DistributionId),
                    new JProperty("os_architecture", AppProperties.OsArchitecture),
                    new JProperty("lang_id", AppProperties.Localization.LanguageId.ToString())
                }),
                new JProperty("methods", new JArray()) //methods array to be populated up to this request
            };
            return requestJson;
        }

        /*
         name  string The name of the method to be executed. 
        params object  (Optional) The parameters of the specified method.
         */
        public static JObject MethodPing()
        {
            return new JObject
            {
                new JProperty("name", "ping"),
                new JProperty("params", new JObject(
                    new JProperty("pong", "pong")
                    ))
            };
        }

        /// <summary>
        /// Builders like this one send only a name, e.g. {"name":"check_for_update"}, with no
        /// params key at all.
        /// </summary>
        public static JObject MethodCheckForUpdate()
        {
            return new JObject(
                    new JProperty("name", "check_for_update")
            );
        }

        public static JObject MethodCheckPaid()
        {
            return new JObject(
                    new JProperty("name", "check_paid")
            );
        }

        public static JObject MethodGetUserOffer()
        {
            return new JObject(
                    new JProperty("name", "get_user_offer")
            );
        }

        public static JObject MethodCheckDwdID()
        {
            return new JObject(
                    new JProperty("name", "check_dwdid")
            );
        }

        public static JObject MethodGetDwdID()
        {
            return new JObject(
                    new JProperty("name", "get_dwdid")
            );
        }

        public static JObject MethodSendNotification()
        {
            return new JObject(
                    new JProperty("name", "send_notification")
            );
        }

        /// <summary>
        /// The email and password go into params exactly as passed, with no trimming or checks
        /// here.
        /// </summary>
        public static JObject MethodLogin(string email, string password)
        {
            return new JObject
            {
                new JProperty("name", "login"),
                new JProperty("params", new JObject(
                    new JProperty("email", email),
                    new JProperty("password", password)
                    ))
            };
        }

        public static JObject MethodSignup(string email, string password)
        {
            return new JObject
            {
                new JProperty("name", "signup"),
                new JProperty("params", new JObject(
                    new JProperty("email", email),
                    new JProperty("password", password)
                    ))
            };
        }

        /// <summary>
        /// Runs synchronously on the calling thread and blocks until the reply is read or the 45
        /// second timeout passes. Network errors, timeouts and non-success HTTP statuses surface as
        /// WebException from GetRequestStream or GetResponse. A reply that is not valid JSON throws
        /// from DeserializeObject. None of these is caught here, so the caller of Dispatch must
        /// handle them.
        /// </summary>
        public ApiResponse ApiCallDispatch()
        {
            string postData = GetRequestContent().ToString();

            var httpWebRequest = (HttpWebRequest)WebRequest.Create(ApiUrl);
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Method = "POST";
            // ContentLength must be the UTF-8 byte count, not the string length: "é" is one char
            // but two bytes, so a length taken from the string would cut the body short.
            byte[] body = Encoding.UTF8.GetBytes(postData);
            httpWebRequest.ContentLength = body.Length;
            httpWebRequest.Timeout = 45 * 1000; // 45 seconds

            using (var streamWriter = httpWebRequest.GetRequestStream())
            {
                streamWriter.Write(body, 0, body.Length);
            }

            string result;
            // Disposing the response frees its connection: only two may be open to one host.
            using (var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
            using (var reader = new StreamReader(httpResponse.GetResponseStream()))
            {
                result = reader.ReadToEnd();
            }
            // Reply keys are matched to ApiResponse properties by their JsonProperty names;
            // unknown keys are ignored and absent ones leave null.
            return JsonConvert.DeserializeObject<ApiResponse>(result);
        }

        public void Dispatch()
        {
            Response = ApiCallDispatch();
        }

        /// <summary>
        /// Replaces or adds one field of the app object; since the tree is serialized only at
        /// dispatch, a change made any time before sending is included.
        /// </summary>
        public void SetAppValue(string key, string value)
        {
            request["app"][key] = value;
        }
    }

    /// <summary>
    /// Each JsonProperty name here equals the name string sent by a Method* builder, so a new API
    /// method needs both a builder and a property with the same string.
    /// </summary>
    public class ApiResponse
    {
        [JsonProperty("ping")]
        public ApiMethodPing Ping { get; set; }

        [JsonProperty("check_for_update")]
        public ApiMethodCheckForUpdate CheckForUpdate { get; set; }

        [JsonProperty("check_paid")]
        public ApiMethodCheckPaid CheckPaid { get; set; }

        [JsonProperty("get_user_offer")]
        public ApiMethodGetUserOffer GetUserOffer { get; set; }

        [JsonProperty("check_dwdid")]
        public ApiMethodCheckDwdID CheckDwdID { get; set; }

        [JsonProperty("get_dwdid")]
        public ApiMethodGetDwdID GetDwdID { get; set; }

        [JsonProperty("send_notification")]
        public ApiMethodSendNotification SendNotification { get; set; }

        [JsonProperty("login")]
        public ApiMethodLogin Login { get; set; }

        [JsonProperty("signup")]
        public ApiMethodSignup Signup { get; set; }
    }

    /// <summary>
    /// Field names below are lowercase to match the reply keys as they stand.
    /// </summary>
    public class ApiMethodPing
    {
        public bool status { get; set; }
        public string pong { get; set; }
    }

    public class ApiMethodCheckForUpdate
    {
        public bool status { get; set; }
        public string version { get; set; }
        public string download_url { get; set; }
        public bool ask_update { get; set; }
    }

    public class ApiMethodCheckPaid
    {
        public bool status { get; set; }
        public bool paid { get; set; }
        public string account_type { get; set; }
        /// <summary>
        /// Dates, day counts and country lists arrive as strings and are not parsed here.
        /// </summary>
        public string expires_at { get; set; }
        public string remaining_days { get; set; }
        public string dwdid { get; set; }
        public string countries { get; set; }
    }

    public class ApiMethodGetUserOffer
    {
        public bool status { get; set; }
        public string price { get; set; }
        public string period { get; set; }
    }

    public class ApiMethodCheckDwdID
    {
        public bool status { get; set; }
        public string token { get; set; }
        public string pid { get; set; }
        public string uuid { get; set; }
        public string email { get; set; }
        public bool paid { get; set; }
        public string account_type { get; set; }
        public string expires_at { get; set; }
        public string remaining_days { get; set; }
        public string error { get; set; }
    }

    public class ApiMethodGetDwdID
    {
        public bool status { get; set; }
        public string dwdid { get; set; }
    }

    public class ApiMethodSendNotification
    {
        public bool status { get; set; }
        public string period { get; set; }
        public bool sent { get; set; }
    }

    public class ApiMethodLogin
    {
        public bool status { get; set; }
        public string token { get; set; }
        public string uuid { get; set; }
        public string pid { get; set; }
        public bool paid { get; set; }
        public string account_type { get; set; }
        public string expires_at { get; set; }
        public string remaining_days { get; set; }
        public string error { get; set; }
        public string dwdid { get; set; }
    }

    public class ApiMethodSignup
    {
        public bool status { get; set; }
        public string token { get; set; }
        public string uuid { get; set; }
        public string pid { get; set; }
        public string error { get; set; }
        public string dwdid { get; set; }
    }
}
