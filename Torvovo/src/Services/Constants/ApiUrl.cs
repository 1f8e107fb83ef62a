/*
 * Holds the relative endpoint paths the service classes pass to PostAsync. Each path is grouped by
 * its controller segment (Home, Account, Title, LiveTv, User) and ends with a slash. The shared
 * fields give every caller the same path for a call. The LiveTv, Title and User groups are read by
 * LiveTvService, TitleService and UserService below.
 */
namespace Torvovo.Services.Constants
{
    public static class ApiUrl
    {
        /// <summary>
        /// Home controller paths for landing-page content, notifications, the profile page and the
        /// video player.
        /// </summary>
        public static string GetHomePage = "api/Home/GetHomePage/";
        public static string GetMainSliders = "api/Home/GetMainSliders/";

        public static string GetContinueWatching = "api/Home/GetContinueWatching/";
        public static string GetRecommendedList = "api/Home/GetRecommendedList/";
        public static string GetNewReleases = "api/Home/GetNewReleases/";
        public static string GetExclusivePage = "api/Home/GetExclusivePage/";

        public static string GetUserNotificationsCount = "api/Home/GetUserNotificationsCount/";
        public static string GetUserNotificationsList = "api/Home/GetUserNotificationsList/";
        public static string GetUserProfilePage = "api/Home/GetUserProfilePage/";
                 
        public static string GetPlayerPage = "api/Home/GetPlayerPage/";
        public static string Listener = "api/Home/Listener/";
        public static string ReportPlayerProblem = "api/Home/ReportPlayerProblem/";

        /// <summary>
        /// Account controller paths for sign-in variants, registration, the OTP resend and the
        /// two-step password reset.
        /// </summary>
        public static string Login = "api/Account/Login/";
        public static string LoginGuest = "api/Account/LoginGuest/";
        public static string LoginFacebook = "api/Account/LoginFacebook/";
        public static string Register = "api/Account/Register/";
        public static string AddPhoneNumber = "api/Account/AddPhoneNumber/";
        public static string RegisterVerify = "api/Account/RegisterVerify/";
        public static string ResendOtp = "api/Account/ResendOtp/";
        public static string ResetPasswordRequest = "api/Account/ResetPasswordRequest/";
        public static string ResetPasswordProcess = "api/Account/ResetPasswordProcess/";

        /// <summary>
        /// Title controller paths. TitleService posts to each of them, and the two my-list edits
        /// both get a MyListPageResult back.
        /// </summary>
        public static string GetDetailPage = "api/Title/GetDetailPage/";
        public static string GetMyListPage = "api/Title/GetMyListPage/";
        public static string GetSearchPage = "api/Title/GetSearchPage/";
        public static string ToggleMyList = "api/Title/ToggleMyList/";
        public static string RemoveMyListItems = "api/Title/RemoveMyListItems/";

        /// <summary>
        /// LiveTv controller paths used by LiveTvService.
        /// </summary>
        public static string GetLiveTvPage = "api/LiveTv/GetLiveTvPage/";
        public static string GetMyFavoriteTvPage = "api/LiveTv/GetMyFavoriteTvPage/";
        public static string GetLivePlayerPage = "api/LiveTv/GetLivePlayerPage/";
        /// <summary>
        /// The field name adds a LiveTv prefix that the path does not have, so it stays apart from
        /// the Title ToggleMyList field.
        /// </summary>
        public static string LiveTvToggleFavorite = "api/LiveTv/ToggleFavorite/";
        public static string RemoveFavoriteTvItems = "api/LiveTv/RemoveFavoriteTvItems/";

        /// <summary>
        /// User controller paths for profile, coupon, membership and package calls.
        /// </summary>
        public static string SaveUserProfile = "api/User/SaveUserProfile/";
        public static string CheckCoupon = "api/User/CheckCoupon/";
        public static string ApplyCoupon = "api/User/ApplyCoupon/";
        public static string CancelMembership = "api/User/CancelMembership/";
        public static string PackagesPage = "api/User/PackagesPage/";
        public static string PurchasePackage = "api/User/PurchasePackage/";
        public static string ToggleAutoRenew = "api/User/ToggleAutoRenew/";

        /// <summary>
        /// The field names use upper-case AIS while the paths use "Ais". UserService encrypts the
        /// user id before posting to these paths.
        /// </summary>
        public static string AISSendOtp = "api/User/AisSendOtp/";
        public static string AISVerifyOtp = "api/User/AisVerifyOtp/";
    }
}
