/*
 * Returns the search keyword with three separate sequences of titles, actors and directors; actors
 * and directors share the person item type.
 */
using System.Collections.Generic;
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.Title
{
    public class SearchPageResult : BaseApiResultModel
    {
        public string SearchKeyword { get; set; }

        public IEnumerable<SliderContentItemModel> Titles { get; set; }
        public IEnumerable<PersonInfoItemModel> Actors { get; set; }
        public IEnumerable<PersonInfoItemModel> Directors { get; set; }
    }
}
