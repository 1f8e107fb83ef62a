/*
 * Wraps the live TV endpoints. Each method gets a parameter object from the inherited
 * CreateParameter<T> and copies its arguments onto it. It then awaits the inherited PostAsync with
 * the matching ApiUrl path and returns that call's typed result. The class declares no fields of
 * its own, so the methods can be called in any order. Nested classes extend BaseApiParameters with
 * the per-call fields.
 */
using Torvovo.DataModels.LiveTv;
using Torvovo.Services.Base;
using Torvovo.Services.Constants;
using System.Threading.Tasks;

namespace Torvovo.Services.LiveTv
{
    public class LiveTvService : BaseService, ILiveTvService
    {
        public LiveTvService() : base()
        {

        }

        public async Task<LiveTvPageResult> GetLiveTvPage()
        {
            var parameters = CreateParameter<BasicApiParameters>();
            return await PostAsync<LiveTvPageResult, BasicApiParameters>(ApiUrl.GetLiveTvPage, parameters);
        }

        public async Task<MyFavoriteTvPageResult> GetMyFavoriteTvPage()
        {
            var parameters = CreateParameter<BasicApiParameters>();
            return await PostAsync<MyFavoriteTvPageResult, BasicApiParameters>(ApiUrl.GetMyFavoriteTvPage, parameters);
        }

        /// <summary>
        /// contentHash is copied without any check, so null or empty values reach the request as
        /// they are.
        /// </summary>
        public async Task<LivePlayerPageResult> GetLivePlayerPage(string contentHash)
        {
            var parameters = CreateParameter<GetLivePlayerPageParameters>();
            parameters.ContentHash = contentHash;
            return await PostAsync<LivePlayerPageResult, GetLivePlayerPageParameters>(ApiUrl.GetLivePlayerPage, parameters);
        }

        /// <summary>
        /// The int argument is stored in a nullable property, so ChannelId always has a value on
        /// this path.
        /// </summary>
        public async Task<ToggleFavoriteResult> ToggleFavorite(int id)
        {
            var parameters = CreateParameter<ToggleFavoriteParameters>();
            parameters.ChannelId = id;
            return await PostAsync<ToggleFavoriteResult, ToggleFavoriteParameters>(ApiUrl.LiveTvToggleFavorite, parameters);
        }

        /// <summary>
        /// ids is sent as one string and is not split or validated here. The reply has the same
        /// type as GetMyFavoriteTvPage.
        /// </summary>
        public async Task<MyFavoriteTvPageResult> RemoveMyChannelListItems(string ids)
        {
            var parameters = CreateParameter<RemoveMyListItemsParameters>();
            parameters.RemoveItemIds = ids;
            return await PostAsync<MyFavoriteTvPageResult, RemoveMyListItemsParameters>(ApiUrl.RemoveFavoriteTvItems, parameters);
        }

        #region "Parameter Definition"
        public class GetLivePlayerPageParameters : Torvovo.DataModels.Base.BaseApiParameters
        {
            public string ContentHash { get; set; }
        }

        public class ToggleFavoriteParameters : Torvovo.DataModels.Base.BaseApiParameters
        {
            public int? ChannelId { get; set; }
        }

        /// <summary>
        /// Shares its name with the class nested in TitleService but is a separate type, so it must
        /// be qualified from outside.
        /// </summary>
        public class RemoveMyListItemsParameters : Torvovo.DataModels.Base.BaseApiParameters
        {
            public string RemoveItemIds { get; set; }
        }
        #endregion

    }
}
