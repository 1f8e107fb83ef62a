/*
 * Declares the title calls: details, search, and keeping and editing the user's list.
 */
using System.Threading.Tasks;
using Torvovo.DataModels.Title;
using Torvovo.Services.Base;

namespace Torvovo.Services.Title
{
    public interface ITitleService : IBaseService
    {
        Task<DetailPageResult> GetDetailPage(int id);

        Task<MyListPageResult> GetMyListPage();

        Task<SearchPageResult> GetSearchPage(string keyword);

        Task<ToggleMyListResult> ToggleMyList(int id);

        /// <summary>
        /// Removal takes the ids as one string and returns the updated list page, as ToggleMyList's
        /// counterpart for several items.
        /// </summary>
        Task<MyListPageResult> RemoveMyListItems(string ids);
    }
}
