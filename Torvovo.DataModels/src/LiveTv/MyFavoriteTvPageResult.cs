/*
 * Adds one CategoryItemModel slot, null until assigned, to the shared result fields.
 */
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.LiveTv
{
    public class MyFavoriteTvPageResult : BaseApiResultModel
    {
        public CategoryItemModel MyFavorite { get; set; }
    }
}
