/*
 * Bundles the title and stream fields, four problem flags, an extended movie item, a season menu,
 * cue points, an optional aspect ratio and an audio list. The menu nests as PlayerPageResult, then
 * MenuSeasonItemModel, then MenuEpisodeItemModel. LastPosition appears on the result, on the movie
 * item and on each episode as separate ints. Nothing here keeps those values in step.
 */
using System.Collections.Generic;
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.Home
{
    public class PlayerPageResult : BaseApiResultModel
    {
        public int Id { get; set; }
        public string TitleName { get; set; }
        public string VideoUrl { get; set; }
        public string ContentHash { get; set; }
        /// <summary>
        /// Four independent flags, all false by default; any combination can be set.
        /// </summary>
        public bool VideoProblem { get; set; }
        public bool SoundProblem { get; set; }
        public bool SubtitlesProblem { get; set; }
        public bool ConnectionProblem { get; set; }
        public string ReturnUrl { get; set; }

        public MovieAndSeriesExtendItemModel MovieItem { get; set; }
        public List<MenuSeasonItemModel> Seasons { get; set; }

        public CuepointItemModel Cuepoint { get; set; }
        /// <summary>
        /// Nullable, so a ratio that is never set stays null rather than reading as 0.
        /// </summary>
        public double? AspectRatio { get; set; }

        public List<string> AudioList { get; set; }

        public int LastPosition { get; set; }
    }

    public class MovieAndSeriesExtendItemModel
    {
        public string ThumbUrl { get; set; }
        public string PosterUrl { get; set; }
        public int LastPosition { get; set; }

        public int? Duration { get; set; }
        public string DurationText { get; set; }
        public string Description { get; set; }

        public string NextEpName { get; set; }
        public string NextEpHash { get; set; }
        public string NextEpThumb { get; set; }
    }

    public class MenuSeasonItemModel
    {
        public string Title { get; set; }
        public string SubTitle { get; set; }
        /// <summary>
        /// EpisodesNumber is a string, unlike SeasonNumber, so comparing it numerically needs
        /// parsing first.
        /// </summary>
        public string EpisodesNumber { get; set; }
        public int SeasonNumber { get; set; }
        /// <summary>
        /// IsCurrent is a plain flag on each season and each episode; these types don't limit how
        /// many items are marked current.
        /// </summary>
        public bool IsCurrent { get; set; }
        public List<MenuEpisodeItemModel> Episodes { get; set; }
    }

    public class MenuEpisodeItemModel
    {
        public string Title { get; set; }
        public string EpisodeNumber { get; set; }
        public bool IsWatched { get; set; }
        public bool IsCurrent { get; set; }
        public int LastPosition { get; set; }
        public string EpisodeContentHash { get; set; }
    }


    /// <summary>
    /// Each cue point is a plain int that defaults to 0, so a value never set can't be told apart
    /// from a real 0.
    /// </summary>
    public class CuepointItemModel
    {
        public int IntroStart { get; set; }
        public int IntroEnd { get; set; }

        public int RecapStart { get; set; }
        public int RecapEnd { get; set; }

        public int CreditsStart { get; set; }
    }
}
