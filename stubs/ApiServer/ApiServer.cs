// Stand-in for the Torvovo API server behind ApiUrl, which can't be had here. It answers every
// ApiUrl path with the matching Torvovo.DataModels result, computed from the request, the state it
// keeps in memory and the catalogue in data.json; other paths get 404. OTP and reset codes are
// random and written on the console, as an SMS gateway would send them. Purchases answer unpaid.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;
using Torvovo.DataModels;
using Torvovo.DataModels.Account;
using Torvovo.DataModels.Base;
using Torvovo.DataModels.Home;
using Torvovo.DataModels.LiveTv;
using Torvovo.DataModels.Title;
using Torvovo.DataModels.User;

namespace Torvovo.ApiServer
{
    public partial class ApiServer : IDisposable
    {
        /// <summary>
        /// The key string that EncryptionHelper hashes into its AES key.
        /// </summary>
        private static readonly string EncryptionKey = "YOUR_API_ENCRYPTION_KEY";

        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, Func<Call, BaseApiResultModel>> _routes = new Dictionary<string, Func<Call, BaseApiResultModel>>(StringComparer.OrdinalIgnoreCase);
        private readonly object _lock = new object();
        private readonly Catalog _catalog;
        private readonly List<Account> _accounts = new List<Account>();
        private readonly Dictionary<string, Account> _sessions = new Dictionary<string, Account>();
        private readonly Dictionary<string, string> _lastSms = new Dictionary<string, string>();
        private int _nextUserId = 1001;

        /// <summary>
        /// The billing stand-in: false, so a purchase answers unpaid; only a test's own call sets it.
        /// </summary>
        public bool PurchasesArePaid { get; set; }

        public ApiServer(string prefix)
        {
            _listener.Prefixes.Add(prefix);
            _catalog = Catalog.Load(Path.Combine(AppContext.BaseDirectory, "data.json"));
            AddAccountRoutes();
            AddHomeRoutes();
            AddTitleAndLiveTvRoutes();
            AddUserRoutes();
        }

        public void Start()
        {
            _listener.Start();
            Task.Run(async () =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = await _listener.GetContextAsync();
                    }
                    catch (Exception) when (!_listener.IsListening)
                    {
                        return;
                    }
                    _ = Task.Run(() => Handle(context));
                }
            });
        }

        public void Dispose()
        {
            _listener.Close();
        }

        /// <summary>
        /// The last text sent to a phone number, as its owner would read it.
        /// </summary>
        public string LastSmsTo(string phoneNo)
        {
            lock (_lock)
                return _lastSms.TryGetValue(phoneNo, out var text) ? text : null;
        }

        private void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                var path = context.Request.Url.AbsolutePath.Trim('/');
                if (!_routes.TryGetValue(path, out var route))
                {
                    response.StatusCode = 404;
                    return;
                }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = context.Request.HttpMethod == "POST" ? reader.ReadToEnd() : context.Request.Url.Query.TrimStart('?');
                var form = HttpUtility.ParseQueryString(body);

                BaseApiResultModel result;
                lock (_lock)
                {
                    var call = new Call(form, SessionAccount(form["SessionId"]));
                    result = route(call);
                    result.SessionId = form["SessionId"];
                    result.CurrentLanguage = form["Language"];
                    result.CurrentUserAgent = form["UserAgent"];
                    result.CurrentUserIPAddress = context.Request.RemoteEndPoint?.Address.ToString();
                    if (call.Account != null && !result.IsSessionTimeOut)
                    {
                        result.IsAuthenticated = !call.Account.IsGuest;
                        result.UserFullName = call.Account.FullName;
                        result.UserFirstName = call.Account.FirstName;
                        result.UserPackage = PackageOf(call.Account).Name;
                        result.CurrentPhoneNo = call.Account.PhoneNo;
                    }
                }
                var json = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result));
                response.ContentType = "application/json";
                response.OutputStream.Write(json, 0, json.Length);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"[ApiServer] {context.Request.Url}: {ex.Message}");
                response.StatusCode = 500;
            }
            finally
            {
                response.Close();
            }
        }

        private Account SessionAccount(string sessionId)
        {
            return sessionId != null && _sessions.TryGetValue(sessionId, out var account) ? account : null;
        }

        /// <summary>
        /// Adds a path that answers only for a known session; any other gets IsSessionTimeOut.
        /// </summary>
        private void Route<T>(string path, Func<Call, Account, T> answer) where T : BaseApiResultModel, new()
        {
            _routes[path] = call => call.Account == null
                ? new T { IsSessionTimeOut = true, ErrorMessage = "Your session has timed out. Please sign in again." }
                : answer(call, call.Account);
        }

        private string NewSession(Account account)
        {
            var sessionId = Guid.NewGuid().ToString("N");
            _sessions[sessionId] = account;
            return sessionId;
        }

        private void SendSms(string phoneNo, string text)
        {
            _lastSms[phoneNo] = text;
            Console.WriteLine($"[SMS to {phoneNo}] {text}");
        }

        private static string NewCode()
        {
            return RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6");
        }

        private static string Decrypt(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
                return cipherText;
            var data = Convert.FromBase64String(cipherText);
            using (var aes = Aes.Create())
            {
                aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(EncryptionKey));
                return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16)));
            }
        }

        /// <summary>
        /// One request: its form fields (or query), and the account of its session if known.
        /// </summary>
        private class Call
        {
            private readonly NameValueCollection _form;

            public Call(NameValueCollection form, Account account)
            {
                _form = form;
                Account = account;
            }

            public Account Account { get; }

            public string Plain(string name) => _form[name];

            public string Secret(string name) => Decrypt(_form[name]);

            public int? Number(string name) => int.TryParse(_form[name], out var value) ? value : (int?)null;

            public bool Flag(string name) => bool.TryParse(_form[name], out var value) && value;
        }
    }
}
