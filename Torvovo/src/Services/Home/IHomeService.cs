/*
 * Declares the home-screen calls: the home page and its sliders and lists, the exclusive page,
 * user notifications and profile, and the player page. It also declares two player calls that
 * report viewing position and playback problems. Content is identified by a content-hash string.
 */
using System.Threading.Tasks;
using Torvovo.DataModels;
using Torvovo.DataModels.Home;
using Torvovo.Services.Base;

namespace Torvovo.Services.Home
{
    public interface IHomeService : IBaseService
    {
        Task<HomePageResult> GetHomePage();

        Task<GetMainSlidersResult> GetMainSliders();

        Task<GetCategoryResult> GetContinueWatching();

        Task<GetCategoryResult> GetRecommendedList();

        Task<GetNewReleasesResult> GetNewReleases();

        Task<ExclusivePageResult> GetExclusivePage();

        Task<UserNotificationsCountResult> GetUserNotificationsCount();

        Task<UserNotificationsListResult> GetUserNotificationsList();

        Task<UserProfilePageResult> GetUserProfilePage();

        Task<PlayerPageResult> GetPlayerPage(string contentHash);

        /// <summary>
        /// startTime and lastPosition are nullable, so a report may leave out either value.
        /// </summary>
        Task<ListenerResult> Listener(string contentHash, int? startTime, int? lastPosition);

        /// <summary>
        /// The four flags are independent, so one report can mark several kinds of problem at once.
        /// </summary>
        Task<ReportPlayerProblemResult> ReportPlayerProblem(string contentHash, int? lastPosition, bool videoProblem, bool soundProblem, bool subtitlesProblem, bool connectionProblem);
    }
}
