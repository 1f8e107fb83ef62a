/*
 * Adds a heading string and a sequence of slider items, both null until assigned.
 */
using System.Collections.Generic;
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.Title
{
    public class MyListPageResult : BaseApiResultModel
    {
        public string Title { get; set; }
        public IEnumerable<SliderContentItemModel> Titles { get; set; }
    }
}
