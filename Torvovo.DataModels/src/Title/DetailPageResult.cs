/*
 * Describes one title in detail: its identity, texts and images, four person groups, categories,
 * related items and seasons. Each group comes as a sequence plus a matching text field. The
 * sequence and the text are set separately, so nothing keeps the text in line with the sequence.
 * Seasons nest as DetailPageResult, then SeriesSeasonItemModel, then slider items.
 */
using System.Collections.Generic;
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.Title
{
    public class DetailPageResult : BaseApiResultModel
    {
        public int TitleId { get; set; }
        public string TitleName { get; set; }

        public string CategoryType { get; set; }
        public string CategoryTypeText { get; set; }

        /// <summary>
        /// Year is kept as a string, not a number.
        /// </summary>
        public string Year { get; set; }
        public string DurationText { get; set; }
        public string Description { get; set; }

        public string PosterImageUrl { get; set; }
        public string BackgroundImageUrl { get; set; }

        public string ExclusiveTagUrl { get; set; }
        public string ContentHash { get; set; }

        public bool IsFavorite { get; set; }

        public IEnumerable<PersonInfoItemModel> Actors { get; set; }
        public string ActorsText { get; set; }

        public IEnumerable<PersonInfoItemModel> Directors { get; set; }
        public string DirectorsText { get; set; }

        public IEnumerable<PersonInfoItemModel> Writers { get; set; }
        public string WritersText { get; set; }

        public IEnumerable<PersonInfoItemModel> Creators { get; set; }
        public string CreatorsText { get; set; }

        public IEnumerable<CategoryItemModel> Categories { get; set; }
        public string CategoriesText { get; set; }

        public IEnumerable<SliderContentItemModel> RelatedTitles { get; set; }

        public List<SeriesSeasonItemModel> Seasons { get; set; }
    }

    /// <summary>
    /// ItemCount and ItemCountText are stored apart from Episodes, so neither is computed from the
    /// sequence, and either can disagree with its length.
    /// </summary>
    public class SeriesSeasonItemModel
    {
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string ItemCountText { get; set; }
        public int ItemCount { get; set; }
        public IEnumerable<SliderContentItemModel> Episodes { get; set; }
    }
}
