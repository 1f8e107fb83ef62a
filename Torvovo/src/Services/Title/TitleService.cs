/*
 * Wraps the title endpoints for the detail page, my list and search. Every method follows the same
 * pattern. It creates a parameter object through the inherited CreateParameter<T>, sets the
 * call-specific field, and awaits the inherited PostAsync with the ApiUrl path. The awaited result
 * is returned unchanged. The class declares no fields of its own, and the nested classes add one
 * field each to BaseApiParameters.
 */
using Torvovo.DataModels.Title;
using Torvovo.Services.Base;
using Torvovo.Services.Constants;
using System.Threading.Tasks;

namespace Torvovo.Services.Title
{
    public class TitleService : BaseService, ITitleService
    {
        public TitleService() : base()
        {

        }

        public async Task<DetailPageResult> GetDetailPage(int id)
        {
            var parameters = CreateParameter<GetDetailPageParameters>();
            parameters.Id = id;
            return await PostAsync<DetailPageResult, GetDetailPageParameters>(ApiUrl.GetDetailPage, parameters);
        }

        public async Task<MyListPageResult> GetMyListPage()
        {
            var parameters = CreateParameter<BasicApiParameters>();
            return await PostAsync<MyListPageResult, BasicApiParameters>(ApiUrl.GetMyListPage, parameters);
        }

        /// <summary>
        /// keyword is forwarded as given. Trimming and empty-input checks are not done here.
        /// </summary>
        public async Task<SearchPageResult> GetSearchPage(string keyword)
        {
            var parameters = CreateParameter<GetSearchPageParameters>();
            parameters.Keyword = keyword;
            return await PostAsync<SearchPageResult, GetSearchPageParameters>(ApiUrl.GetSearchPage, parameters);
        }

        /// <summary>
        /// The int id fills the nullable TitleId, so it is never null when sent from here.
        /// </summary>
        public async Task<ToggleMyListResult> ToggleMyList(int id)
        {
            var parameters = CreateParameter<ToggleMyListParameters>();
            parameters.TitleId = id;
            return await PostAsync<ToggleMyListResult, ToggleMyListParameters>(ApiUrl.ToggleMyList, parameters);
        }

        /// <summary>
        /// ids is a single string passed through unchanged. The reply is a MyListPageResult, like
        /// GetMyListPage, so the caller receives the list state from the response.
        /// </summary>
        public async Task<MyListPageResult> RemoveMyListItems(string ids)
        {
            var parameters = CreateParameter<RemoveMyListItemsParameters>();
            parameters.RemoveItemIds = ids;
            return await PostAsync<MyListPageResult, RemoveMyListItemsParameters>(ApiUrl.RemoveMyListItems, parameters);
        }

        #region "Parameter Definition"
        public class GetDetailPageParameters : Torvovo.DataModels.Base.BaseApiParameters
        {
            public int Id { get; set; }
        }

        public class GetSearchPageParameters : Torvovo.DataModels.Base.BaseApiParameters
        {
            public string Keyword { get; set; }
        }

        public class ToggleMyListParameters : Torvovo.DataModels.Base.BaseApiParameters
        {
            public int? TitleId { get; set; }
        }

        /// <summary>
        /// Distinct from the same-named class in LiveTvService, since each is nested in its own
        /// service.
        /// </summary>
        public class RemoveMyListItemsParameters : Torvovo.DataModels.Base.BaseApiParameters
        {
            public string RemoveItemIds { get; set; }
        }
        #endregion
    }
}
