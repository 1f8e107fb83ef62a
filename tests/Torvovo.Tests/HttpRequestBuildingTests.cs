/*
 * Tests the BaseApiRequest helpers that turn a parameter object into a query string, a form body
 * or JSON, calling them through ProbeRequest, whose only job is to make those protected helpers
 * reachable.
 */
using System.Net.Http;
using Newtonsoft.Json;
using WELLATRO.App.Util;
using Xunit;

namespace Torvovo.Tests
{
    public class HttpRequestBuildingTests
    {
        /// <summary>
        /// UserName and PageNo use the two forms of JsonProperty and take its names as keys, while
        /// Keyword and Missing have no attribute and keep their property names.
        /// </summary>
        public class SearchParameters
        {
            [JsonProperty("user_name")]
            public string UserName { get; set; }

            [JsonProperty(PropertyName = "page_no")]
            public int PageNo { get; set; }

            public string Keyword { get; set; }

            public string Missing { get; set; }
        }

        public class ProbeRequest : BaseApiRequest
        {
            public ProbeRequest(string rootApiUrl) : base(rootApiUrl) { }

            public static string Url<T>(string url, T parameters) => GetUrlWithParameters(url, parameters);
            public static FormUrlEncodedContent Form<T>(T parameters) => GetFormUrlEncodedContent(parameters);
            public static string Json<T>(T parameters) => GetJsonContent(parameters);
        }

        private static readonly SearchParameters Sample = new SearchParameters { UserName = "ann", PageNo = 2, Keyword = "tom & jerry" };

        [Fact]
        public void Parameters_become_query_string_form_body_and_json_under_their_json_property_names()
        {
            // Keys follow declaration order, spaces become "+", and "&" becomes %26. The null
            // Missing is left out of the query string but is sent empty in the form and as null in
            // the JSON.
            Assert.Equal("api/search?user_name=ann&page_no=2&Keyword=tom+%26+jerry", ProbeRequest.Url("api/search", Sample));
            Assert.Equal("user_name=ann&page_no=2&Keyword=tom+%26+jerry&Missing=", ProbeRequest.Form(Sample).ReadAsStringAsync().Result);
            Assert.Equal("{\"user_name\":\"ann\",\"page_no\":2,\"Keyword\":\"tom & jerry\",\"Missing\":null}", ProbeRequest.Json(Sample));
        }

        [Fact]
        public void Null_parameters_leave_the_url_alone_and_give_no_body()
        {
            // Null parameters give the bare URL, no form content, and an empty JSON string.
            Assert.Equal("api/search", ProbeRequest.Url<SearchParameters>("api/search", null));
            Assert.Null(ProbeRequest.Form<SearchParameters>(null));
            Assert.Equal(string.Empty, ProbeRequest.Json<SearchParameters>(null));
        }
    }
}
