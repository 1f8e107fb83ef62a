/*
 * Wraps a single CategoryItemModel, null until set, on top of the shared result fields.
 */
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels
{
    public class GetCategoryResult : BaseApiResultModel
    {
        public CategoryItemModel DataItem { get; set; }
    }
}
