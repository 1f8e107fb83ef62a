/*
 * Describes one category row with identifiers, display text, a count and two item sequences.
 */
using System.Collections.Generic;

namespace Torvovo.DataModels
{
    public class CategoryItemModel
    {
        public string CategoryId { get; set; }
        public string CategoryType { get; set; }
        public string DisplayType { get; set; }

        public string CategoryName { get; set; }
        public string CategorySubTitle { get; set; }

        /// <summary>
        /// ItemCount is stored separately and is not derived from either sequence, so it can differ
        /// from their lengths.
        /// </summary>
        public int ItemCount { get; set; }

        /// <summary>
        /// Titles is typed to the base slider item, so it can also hold
        /// LiveTvSliderContentItemModel instances; Channels accepts only that subtype.
        /// </summary>
        public IEnumerable<SliderContentItemModel> Titles { get; set; }
        public IEnumerable<LiveTvSliderContentItemModel> Channels { get; set; }
    }
}
