/*
 * Checks how the home and title services stamp each request with the session, language, install
 * id, device id and user agent, and how a call's outcome reaches the caller: each result goes to
 * the registered callback and is returned, and a failed call is logged under "[Crashes]" and
 * returns null. Tests that need protected members reach them through small subclasses of
 * HomeService and BaseApiRequest. One test briefly repoints TORVOVO_API_URL at an unreachable
 * address and then restores it. Another drives BaseApiRequest's JSON post and get helpers against
 * the test server, including a missing page and a refused connection.
 */
using System;
using System.Collections.Generic;
using Plugin.DeviceInfo;
using Torvovo.DataModels.Base;
using Torvovo.DataModels.Home;
using Torvovo.Services.Home;
using Torvovo.Services.Title;
using WELLATRO.App.Util;
using Xunit;

namespace Torvovo.Tests
{
    public class ServiceSessionTests
    {
        /// <summary>
        /// Exposes the protected CreateParameter so the test can see exactly which fields the
        /// service stamps onto a request before anything is sent.
        /// </summary>
        private class StampedHomeService : HomeService
        {
            public BasicApiParameters Stamp() => CreateParameter<BasicApiParameters>();
        }

        [Fact]
        public void Requests_carry_the_session_and_each_result_reaches_the_callback()
        {
            var guest = Clients.Guest();
            var results = new List<BaseApiResultModel>();
            var service = new StampedHomeService().With(guest, results);

            var stamp = service.Stamp();
            Assert.Equal(guest.SessionId, stamp.SessionId);
            Assert.Equal("en", stamp.Language);
            Assert.Equal("install-1", stamp.AppCenterInstallId);
            Assert.Equal(CrossDeviceInfo.Current.Id, stamp.DeviceId);
            // The user agent must be two space-free words, " - ", text with a bracketed part, " -
            // ", then the app tag; "X 1 - Model (Maker) - torvovo_v1.2_b34" would match.
            Assert.Matches(@"^\S+ \S+ - .+ \(.+\) - torvovo_v\d+\.\d+_b\d+$", stamp.UserAgent);

            var page = service.GetHomePage().Result;
            var count = service.GetUserNotificationsCount().Result;

            // Exactly two entries in call order shows the callback ran once per call and received
            // the same object the call returned.
            Assert.Equal(new BaseApiResultModel[] { page, count }, results);
            Assert.Equal(guest.SessionId, page.SessionId);
            Assert.Equal("en", page.CurrentLanguage);
            Assert.Equal(stamp.UserAgent, page.CurrentUserAgent);
            Assert.Equal(guest.SessionId, service.CurrentClientSessionId());
            Assert.Equal("en", service.CurrentUserLanguage());
        }

        [Fact]
        public void Unknown_session_times_out_and_a_failed_call_returns_null_and_is_logged()
        {
            var titles = new TitleService();
            // A null callback is accepted; an id the server does not know comes back flagged as a
            // session timeout rather than as null.
            titles.SetDefaultValue("no-such-session", "th", "install-1", null);
            Assert.True(titles.GetMyListPage().Result.IsSessionTimeOut);

            var guest = Clients.Guest();
            // The URL is read when the service is built, so it is changed only around the
            // construction and restored in finally, keeping every later service on the real test
            // server.
            Environment.SetEnvironmentVariable("TORVOVO_API_URL", "http://127.0.0.1:9/");
            HomeService unreachable;
            try
            {
                unreachable = new HomeService().With(guest);
            }
            finally
            {
                Environment.SetEnvironmentVariable("TORVOVO_API_URL", TestEnvironment.ServerUrl);
            }
            // The call must go to an address that refuses the connection; the resulting
            // HttpRequestException is caught, written to the console and turned into a null
            // result.
            HomePageResult page = null;
            var output = TestEnvironment.CaptureConsole(() => page = unreachable.GetHomePage().Result);

            Assert.Null(page);
            Assert.Contains("[Crashes] HttpRequestException", output);
        }

        [Fact]
        public void Callback_that_throws_is_logged_and_the_call_returns_null()
        {
            var service = new HomeService();
            service.SetDefaultValue(Clients.Guest().SessionId, "en", "install-1", result => throw new InvalidOperationException("callback failed"));

            // Starting from a non-null page proves the call really returned null instead of
            // leaving the variable untouched.
            HomePageResult page = new HomePageResult();
            var output = TestEnvironment.CaptureConsole(() => page = service.GetHomePage().Result);

            Assert.Null(page);
            Assert.Contains("[Crashes] InvalidOperationException: callback failed", output);
        }

        /// <summary>
        /// The `new` methods re-expose the protected raw-string getters so the test can call them
        /// directly.
        /// </summary>
        private class JsonClient : BaseApiRequest
        {
            public JsonClient() : base(TestEnvironment.ServerUrl) { }

            public new System.Threading.Tasks.Task<string> GetAsync(string url, string userAgent) => base.GetAsync(url, userAgent);

            public new System.Threading.Tasks.Task<string> GetFullUrlAsync(string url, string userAgent) => base.GetFullUrlAsync(url, userAgent);
        }

        public class SessionParameters
        {
            public string SessionId { get; set; }
            public string Language { get; set; }
        }

        /// <summary>
        /// The relative GetAsync is joined to the server URL passed to the base constructor, while
        /// GetFullUrlAsync takes the complete address.
        /// </summary>
        [Fact]
        public void Subclass_posts_and_gets_json_and_a_non_success_status_gives_null()
        {
            var session = new SessionParameters { SessionId = Clients.Guest().SessionId, Language = "th" };
            var client = new JsonClient();

            var posted = client.PostAsync<GetMainSlidersResult, SessionParameters>("api/Home/GetMainSliders/", session, "probe").Result;
            Assert.Equal("th", posted.CurrentLanguage);
            Assert.NotEmpty(posted.MainSliders);
            // The result echoes the posted SessionId, which shows the generic GetFullUrlAsync
            // passes the parameters object through as well.
            Assert.Equal(session.SessionId, client.GetFullUrlAsync<GetMainSlidersResult, SessionParameters>("api/Home/GetMainSliders/", session, "probe").Result.SessionId);

            Assert.Contains("\"CurrentLanguage\":\"th\"", client.GetAsync($"api/Home/GetMainSliders/?SessionId={session.SessionId}&Language=th", "probe").Result);
            Assert.Contains("\"MainSliders\":[{", client.GetFullUrlAsync($"{TestEnvironment.ServerUrl}api/Home/GetMainSliders/?SessionId={session.SessionId}", "probe").Result);

            // A non-success status makes both PostAsync and the raw GetAsync return null, but a
            // refused connection is not caught by GetFullUrlAsync, so .Result throws it wrapped in
            // an AggregateException.
            Assert.Null(client.PostAsync<GetMainSlidersResult, SessionParameters>("api/Home/NoSuchPage/", session, "probe").Result);
            Assert.Null(client.GetAsync("api/Home/NoSuchPage/", "probe").Result);
            Assert.Throws<AggregateException>(() => new JsonClient().GetFullUrlAsync("http://127.0.0.1:9/", "probe").Result);
        }
    }
}
