/*
 * Adds a sequence of categories to the shared result fields; it is null, not empty, until
 * assigned.
 */
using System.Collections.Generic;
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.Home
{
    public class ExclusivePageResult : BaseApiResultModel
    {
        public IEnumerable<CategoryItemModel> Categories { get; set; }
    }
}
