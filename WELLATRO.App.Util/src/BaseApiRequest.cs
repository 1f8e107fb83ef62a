/*
 * Sends HTTP requests to a JSON API and builds form bodies and query strings from the public
 * properties of parameter objects. POST and relative GET calls resolve their url against the root
 * given to the constructor, while GetFullUrlAsync(string) needs an absolute URL. Each call creates
 * and disposes its own HttpClient with an Accept: application/json header and the caller's
 * User-Agent. It returns the body text on a success status and null otherwise, and the generic
 * overloads deserialize that text with Json.NET. Network, timeout and JSON errors propagate to the
 * caller.
 */
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Linq;
using System.Collections.Specialized;
using System.Web;

namespace WELLATRO.App.Util
{
    public abstract class BaseApiRequest
    {
        protected string RootApiUrl;
        protected BaseApiRequest(string rootApiUrl)
        {
            RootApiUrl = rootApiUrl;
        }

        /// <summary>
        /// Encodes parameters as an application/x-www-form-urlencoded body, posts it, and
        /// deserializes the JSON reply into TResultData; a non-success status yields
        /// default(TResultData), which is null for a class type.
        /// </summary>
        public async Task<TResultData> PostAsync<TResultData, TParameter>(string url, TParameter parameters, string userAgent)
        {
            try
            {
                var content = GetFormUrlEncodedContent(parameters);
                var result = await PostAsync(url, content,userAgent);
                if (result != null)
                {
                    return JsonConvert.DeserializeObject<TResultData>(result);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return default(TResultData);
        }

        public async Task<string> PostAsync(string url, HttpContent content, string userAgent)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    httpClient.BaseAddress = new Uri(RootApiUrl);
                    httpClient.DefaultRequestHeaders.Clear();
                    httpClient.DefaultRequestHeaders
                          .Accept
                          .Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    httpClient.DefaultRequestHeaders.Add("User-Agent", userAgent);

                    // Only this POST path sets a 10 second limit, and an expired request surfaces
                    // as a TaskCanceledException; the GET helpers keep HttpClient's default
                    // timeout of 100 seconds.
                    httpClient.Timeout = TimeSpan.FromSeconds(10);
                    var response = await httpClient.PostAsync(url, content);
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadAsStringAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return null;
        }

        /// <summary>
        /// Posts form-encoded parameters through PostAsync relative to RootApiUrl and deserializes
        /// the reply, the same path the generic PostAsync overload takes.
        /// </summary>
        public async Task<TResultData> GetFullUrlAsync<TResultData, TParameter>(string url, TParameter parameters, string userAgent)
        {
            try
            {
                var content = GetFormUrlEncodedContent(parameters);
                var result = await PostAsync(url, content, userAgent);
                if (result != null)
                {
                    return JsonConvert.DeserializeObject<TResultData>(result);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return default(TResultData);
        }

        /// <summary>
        /// Sets no base address, so url must be absolute.
        /// </summary>
        protected async Task<string> GetFullUrlAsync(string url, string userAgent)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Clear();
                    httpClient.DefaultRequestHeaders
                          .Accept
                          .Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    httpClient.DefaultRequestHeaders.Add("User-Agent", userAgent);

                    var response = await httpClient.GetAsync(url);
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadAsStringAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return null;
        }

        protected async Task<string> GetAsync(string url, string userAgent)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    httpClient.BaseAddress = new Uri(RootApiUrl);
                    httpClient.DefaultRequestHeaders.Clear();
                    httpClient.DefaultRequestHeaders
                          .Accept
                          .Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    httpClient.DefaultRequestHeaders.Add("User-Agent", userAgent);

                    var response = await httpClient.GetAsync(url);
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadAsStringAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return null;
        }        

        /// <summary>
        /// Null parameters return url unchanged; an object with no public properties yields url
        /// followed by a bare "?".
        /// </summary>
        protected static string GetUrlWithParameters<T>(string url, T parameters)
        {
            var result = url;
            if(parameters==null)
            {
                return result;
            }
            var queries = GetQueryString(parameters);
            result = url + "?" + queries;
            return result;
        }        

        /// <summary>
        /// Reads the properties of the compile-time type T, not of the runtime object, so a derived
        /// object passed as its base type emits only the base properties.
        /// </summary>
        protected static string GetQueryString<T>(T parameters)
        {
            var queries = "";
            if (parameters == null)
            {
                return queries;
            }
            // The collection from ParseQueryString URL-encodes its keys and values and joins them
            // with '&' in ToString, which string.Format below relies on.
            NameValueCollection parametersValue = HttpUtility.ParseQueryString(string.Empty);
            foreach (PropertyInfo prop in typeof(T).GetProperties())
            {
                var key = prop.Name;
                var value = typeof(T).GetProperty(key).GetValue(parameters);
                // Only JsonPropertyAttribute renames a key; JsonIgnore does not drop a property,
                // so TrackItemModel.IsActive is still sent as "IsActive".
                var attribute = prop.CustomAttributes.FirstOrDefault(t => t.AttributeType == typeof(JsonPropertyAttribute));
                if (attribute != null)
                {
                    // Takes the name from either form, [JsonProperty("x")] or [JsonProperty(PropertyName = "x")].
                    key = prop.GetCustomAttribute<JsonPropertyAttribute>().PropertyName ?? key;
                }
                parametersValue.Add(key, value?.ToString());
            }
            queries = string.Format("{0}", parametersValue);
            return queries;
        }
        /// <summary>
        /// Applies the same property and JsonProperty naming rules as GetQueryString; null
        /// parameters return null content.
        /// </summary>
        protected static FormUrlEncodedContent GetFormUrlEncodedContent<T>(T parameters)
        {
            if (parameters == null)
            {
                return null;
            }
            var fields = new System.Collections.Generic.Dictionary<string, string>();
            foreach (PropertyInfo prop in typeof(T).GetProperties())
            {
                var key = prop.Name;
                var value = typeof(T).GetProperty(key).GetValue(parameters);
                var attribute = prop.CustomAttributes.FirstOrDefault(t => t.AttributeType == typeof(JsonPropertyAttribute));
                if (attribute != null)
                {
                    key = prop.GetCustomAttribute<JsonPropertyAttribute>().PropertyName ?? key;
                }
                 // Dictionary.Add throws ArgumentException when two properties map to the same
                 // key, for example a property named Name and another marked
                 // [JsonProperty("Name")].
                 fields.Add(key, value?.ToString());
            }
            return new FormUrlEncodedContent(fields);
        }
        /// <summary>
        /// Unlike the form and query builders, Json.NET serialization here honours JsonIgnore; null
        /// parameters give an empty string.
        /// </summary>
        protected static string GetJsonContent<T>(T parameters)
        {
            try
            {
                return parameters == null ? string.Empty : JsonConvert.SerializeObject(parameters);
            }
            catch (Exception ex)
            {
                throw;
            }
        }        
    }
}
