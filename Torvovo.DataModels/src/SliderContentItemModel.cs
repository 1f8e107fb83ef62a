/*
 * Describes one content item used in sliders and category rows, with media strings, flags and
 * resume details; LiveTvSliderContentItemModel extends it.
 */
namespace Torvovo.DataModels
{
    public class SliderContentItemModel
    {
        // Slider Content
        public int SliderId { get; set; }
        public string SliderImage { get; set; }
        public string SliderThumbImage { get; set; }
        public string SliderContentHash { get; set; }
        public string SliderPosterImage { get; set; }
        public string SliderLogo { get; set; }
        public string SliderVideo { get; set; }
        public string SliderTitle { get; set; }
        public string SliderSubTitle { get; set; }
        public string SliderDesc { get; set; }
        public string SliderDuration { get; set; }
        /// <summary>
        /// The type does not clamp this value, so any int can be stored, including values below 0
        /// or above 100.
        /// </summary>
        public int SliderPositionPercentage { get; set; }
        public string ExclusiveTag { get; set; }

        public bool IsRecommended { get; set; }
        public bool IsNewReleases { get; set; }
        public bool IsFavorite { get; set; }
        public bool IsContentTrailer { get; set; }
        public bool IsWatched { get; set; }
        public string CategoryType { get; set; }

        /// <summary>
        /// Season and episode numbers are nullable, each paired with a text name, so an item with
        /// nothing to resume can leave both null.
        /// </summary>
        public int? ResumeSeason { get; set; }
        public string ResumeSeasonName { get; set; }
        public int? ResumeEpisode { get; set; }
        public string ResumeEpisodeName { get; set; }
    }
}
