/*
 * Declares the live TV calls: the channel pages, the live player, and favourite toggling and
 * removal.
 */
using System.Threading.Tasks;
using Torvovo.DataModels.LiveTv;
using Torvovo.Services.Base;

namespace Torvovo.Services.LiveTv
{
    public interface ILiveTvService : IBaseService
    {
        Task<LiveTvPageResult> GetLiveTvPage();

        Task<MyFavoriteTvPageResult> GetMyFavoriteTvPage();

        Task<LivePlayerPageResult> GetLivePlayerPage(string contentHash);

        Task<ToggleFavoriteResult> ToggleFavorite(int id);

        /// <summary>
        /// Takes a single ids string while ToggleFavorite takes one int id, and returns the
        /// refreshed favourites page.
        /// </summary>
        Task<MyFavoriteTvPageResult> RemoveMyChannelListItems(string ids);
    }
}
