/*
 * Declares the user account calls: saving the profile, coupons, membership and auto-renew, package
 * listing and purchase, and a separate OTP send and verify pair.
 */
using System.Threading.Tasks;
using Torvovo.DataModels.User;
using Torvovo.Services.Base;

namespace Torvovo.Services.User
{
    public interface IUserService : IBaseService
    {
        Task<SaveUserProfileResult> SaveUserProfile(string firstName, string lastName, string email, string password, string phoneNo, bool newsletter);

        Task<CheckCouponResult> CheckCoupon(string couponCode);

        Task<ApplyCouponResult> ApplyCoupon(string couponCode, string expectedPackage);

        Task<CancelMembershipResult> CancelMembership(bool receiveNewsletter);

        Task<PackagesPageResult> PackagesPage();

        /// <summary>
        /// The purchase identifiers are strings, while the user id here is an int, unlike the
        /// string user ids used by the OTP calls.
        /// </summary>
        Task<PurchasePackageResult> PurchasePackage(string purchaseId, string purchaseToken, string purchaseState, int userId, string purchaseMethod, string purchaseItem, bool autoRenewing);

        Task<ToggleAutoRenewResult> ToggleAutoRenew();

        Task<AisSendOtpResult> AISSendOtp(string userId);

        Task<AisVerifyOtpResult> AISVerifyOtp(string userId, string otp);
    }
}
