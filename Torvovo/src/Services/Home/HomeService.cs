/*
 * Wraps the home, notification, profile and player endpoints as async calls. Each method gets a
 * parameter object from the base class's CreateParameter, fills in any call-specific fields,
 * awaits PostAsync with the matching ApiUrl constant and returns the typed result unchanged. Nine
 * methods send a plain BasicApiParameters. The three player calls use the nested parameter classes
 * at the end, which extend BaseApiParameters and add only their own fields. The class declares no
 * fields of its own.
 */
using System.Threading.Tasks;
using Torvovo.Services.Base;
using Torvovo.Services.Constants;
using Torvovo.DataModels;
using Torvovo.DataModels.Base;

namespace Torvovo.Services.Home
{

    public class HomeService : BaseService, IHomeService
    {
        public enum SortName
        {
            New,
            Pop,
            Azup,
            Azdown
        }

        public HomeService()
        {
        }

        /// <summary>
        /// Sends only what CreateParameter supplies. The first generic argument of PostAsync picks
        /// the result type, so it has to match what the GetHomePage endpoint returns.
        /// </summary>
        public async Task<DataModels.Home.HomePageResult> GetHomePage()
        {
            var parameters = CreateParameter<BasicApiParameters>();

            return await PostAsync<DataModels.Home.HomePageResult, BasicApiParameters>(ApiUrl.GetHomePage, parameters);
        }

        public async Task<DataModels.Home.GetMainSlidersResult> GetMainSliders()
        {
            var parameters = CreateParameter<BasicApiParameters>();

            return await PostAsync<DataModels.Home.GetMainSlidersResult, BasicApiParameters>(ApiUrl.GetMainSliders, parameters);
        }

        /// <summary>
        /// This method and GetRecommendedList both deserialize into DataModels.GetCategoryResult,
        /// not a DataModels.Home type.
        /// </summary>
        public async Task<DataModels.GetCategoryResult> GetContinueWatching()
        {
            var parameters = CreateParameter<BasicApiParameters>();

            return await PostAsync<DataModels.GetCategoryResult, BasicApiParameters>(ApiUrl.GetContinueWatching, parameters);
        }

        public async Task<DataModels.GetCategoryResult> GetRecommendedList()
        {
            var parameters = CreateParameter<BasicApiParameters>();

            return await PostAsync<DataModels.GetCategoryResult, BasicApiParameters>(ApiUrl.GetRecommendedList, parameters);
        }

        public async Task<DataModels.Home.GetNewReleasesResult> GetNewReleases()
        {
            var parameters = CreateParameter<BasicApiParameters>();

            return await PostAsync<DataModels.Home.GetNewReleasesResult, BasicApiParameters>(ApiUrl.GetNewReleases, parameters);
        }

        public async Task<DataModels.Home.ExclusivePageResult> GetExclusivePage()
        {
            var parameters = CreateParameter<BasicApiParameters>();

            return await PostAsync<DataModels.Home.ExclusivePageResult, BasicApiParameters>(ApiUrl.GetExclusivePage, parameters);
        }

        /// <summary>
        /// The notification count and list results come from the DataModels root namespace rather
        /// than DataModels.Home.
        /// </summary>
        public async Task<DataModels.UserNotificationsCountResult> GetUserNotificationsCount()
        {
            var parameters = CreateParameter<BasicApiParameters>();

            return await PostAsync<DataModels.UserNotificationsCountResult, BasicApiParameters>(ApiUrl.GetUserNotificationsCount, parameters);
        }

        public async Task<DataModels.UserNotificationsListResult> GetUserNotificationsList()
        {
            var parameters = CreateParameter<BasicApiParameters>();

            return await PostAsync<DataModels.UserNotificationsListResult, BasicApiParameters>(ApiUrl.GetUserNotificationsList, parameters);
        }

        public async Task<DataModels.Home.UserProfilePageResult> GetUserProfilePage()
        {
            var parameters = CreateParameter<BasicApiParameters>();

            return await PostAsync<DataModels.Home.UserProfilePageResult, BasicApiParameters>(ApiUrl.GetUserProfilePage, parameters);
        }

        /// <summary>
        /// The braces below are only a scoping block. contentHash is copied onto the parameter
        /// object unchanged, null included, before the post.
        /// </summary>
        public async Task<DataModels.Home.PlayerPageResult> GetPlayerPage(string contentHash)
        {
            var parameters = CreateParameter<GetPlayerPageParameters>();
            {
                parameters.ContentHash = contentHash;
            }

            return await PostAsync<DataModels.Home.PlayerPageResult, GetPlayerPageParameters>(ApiUrl.GetPlayerPage, parameters);
        }

        /// <summary>
        /// startTime and lastPosition are nullable ints passed through as given, so either can be
        /// sent as null when the caller has no value.
        /// </summary>
        public async Task<DataModels.Home.ListenerResult> Listener(string contentHash, int? startTime, int? lastPosition)
        {
            var parameters = CreateParameter<ListenerParameters>();
            {
                parameters.ContentHash = contentHash;
                parameters.StartTime = startTime;
                parameters.LastPosition = lastPosition;
            }

            return await PostAsync<DataModels.Home.ListenerResult, ListenerParameters>(ApiUrl.Listener, parameters);
        }

        /// <summary>
        /// The four problem flags are independent, so any combination is sent, including all false;
        /// lastPosition may be null.
        /// </summary>
        public async Task<DataModels.Home.ReportPlayerProblemResult> ReportPlayerProblem(string contentHash, int? lastPosition, bool videoProblem, bool soundProblem, bool subtitlesProblem, bool connectionProblem)
        {
            var parameters = CreateParameter<ReportPlayerProblemParameters>();
            {
                parameters.ContentHash = contentHash;
                parameters.LastPosition = lastPosition;
                parameters.VideoProblem = videoProblem;
                parameters.SoundProblem = soundProblem;
                parameters.SubtitlesProblem = subtitlesProblem;
                parameters.ConnectionProblem = connectionProblem;
            }

            return await PostAsync<DataModels.Home.ReportPlayerProblemResult, ReportPlayerProblemParameters>(ApiUrl.ReportPlayerProblem, parameters);
        }

        /// <summary>
        /// A value from CreateParameter&lt;GetPlayerPageParameters&gt; carries the inherited
        /// BaseApiParameters members plus ContentHash.
        /// </summary>
        public class GetPlayerPageParameters : BaseApiParameters
        {
            public string ContentHash { get; set; }
        }

        /// <summary>
        /// Both positions are nullable, matching the nullable arguments of Listener.
        /// </summary>
        public class ListenerParameters : BaseApiParameters
        {
            public string ContentHash { get; set; }
            public int? StartTime { get; set; }
            public int? LastPosition { get; set; }
        }

        /// <summary>
        /// Each flag maps one-to-one to a ReportPlayerProblem argument, with no checks between
        /// them.
        /// </summary>
        public class ReportPlayerProblemParameters : BaseApiParameters
        {
            public string ContentHash { get; set; }
            public int? LastPosition { get; set; }
            public bool VideoProblem { get; set; }
            public bool SoundProblem { get; set; }
            public bool SubtitlesProblem { get; set; }
            public bool ConnectionProblem { get; set; }
        }
    }
}
