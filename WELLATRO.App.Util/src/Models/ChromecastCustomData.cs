/*
 * A data object whose properties Newtonsoft.Json maps to camelCase JSON keys through JsonProperty
 * attributes, so serializing it yields a flat object such as {"id":..., "titleName":...}. It
 * carries identifiers, playback links, timing values and next-episode details, plus one computed
 * flag that is kept out of the JSON.
 */
using Newtonsoft.Json;

namespace WELLATRO.App.Util.Models
{
	public class ChromecastCustomData
	{
		[JsonProperty("encryptUserId")]
		public string EncryptUserId { get; set; }
		[JsonProperty("encryptSessionId")]
		public string EncryptSessionId { get; set; }
		/// <summary>
		/// Nullable, so a missing id stays null instead of becoming 0.
		/// </summary>
		[JsonProperty("id")]
		public int? Id { get; set; }
		[JsonProperty("titleName")]
		public string TitleName { get; set; }
		[JsonProperty("contentHash")]
		public string ContentHash { get; set; }
		[JsonProperty("playbackLink")]
		public string PlaybackLink { get; set; }
		[JsonProperty("duration")]
		public int Duration { get; set; }
		[JsonProperty("durationText")]
		public string DurationText { get; set; }
		[JsonProperty("description")]
		public string Description { get; set; }
		[JsonProperty("lastPosition")]
		public int LastPosition { get; set; }
		[JsonProperty("isLive")]
		public bool IsLive { get; set; }
		[JsonProperty("thumbUrl")]
		public string ThumbUrl { get; set; }
		[JsonProperty("posterUrl")]
		public string PosterUrl { get; set; }
		[JsonProperty("nextEpName")]
		public string NextEpName { get; set; }
		[JsonProperty("nextEpContentHash")]
		public string NextEpContentHash { get; set; }
		[JsonProperty("nextEpThumb")]
		public string NextEpThumb { get; set; }
		/// <summary>
		/// These nullable markers let "not provided" stay distinct from position 0.
		/// </summary>
		[JsonProperty("introStart")]
		public int? IntroStart { get; set; }
		[JsonProperty("introEnd")]
		public int? IntroEnd { get; set; }
		[JsonProperty("recapStart")]
		public int? RecapStart { get; set; }
		[JsonProperty("recapEnd")]
		public int? RecapEnd { get; set; }
		[JsonProperty("creditsStart")]
		public int? CreditsStart { get; set; }

		/// <summary>
		/// Derived from NextEpContentHash; JsonIgnore keeps it out of serialized output. Both null
		/// and "" give false.
		/// </summary>
		[JsonIgnore]
		public bool HasNextEpContentHash
		{
			get
			{
				return !string.IsNullOrEmpty(NextEpContentHash);
			}
		}
	}
}
