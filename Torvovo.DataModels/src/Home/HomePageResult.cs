/*
 * Gathers several home sections into one result: two slider item sequences, three single
 * categories and a sequence of further categories, each null until set.
 */
using System.Collections.Generic;
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.Home
{
    public class HomePageResult : BaseApiResultModel
    {
        public IEnumerable<SliderContentItemModel> MainSliders { get; set; }
        public IEnumerable<SliderContentItemModel> PopularItems { get; set; }
        public CategoryItemModel ContinueWatching { get; set; }
        public CategoryItemModel Recommended { get; set; }
        public CategoryItemModel HighLight { get; set; }
        public IEnumerable<CategoryItemModel> OtherCategories { get; set; }
    }
}
