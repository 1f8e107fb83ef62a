/*
 * Track entry carried as JSON under the camel-case names set by JsonProperty.
 */
using Newtonsoft.Json;

namespace WELLATRO.App.Util.Models
{
    public class TrackItemModel
    {
        [JsonProperty("trackId")]
        public int? TrackId { get; set; }

        [JsonProperty("trackContentType")]
        public string TrackContentType { get; set; }

        [JsonProperty("type")]        
        public string Type { get; set; }
        
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Left out of JSON, yet BaseApiRequest's query and form builders still send it.
        /// </summary>
        [JsonIgnore]
        public bool IsActive { get; set; }
    }
}
