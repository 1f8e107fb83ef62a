/*
 * Wraps the user endpoints for profile saving, coupons, membership cancelation, package listing
 * and purchase, auto-renew, and AIS OTP. Each method builds its parameter type with the inherited
 * CreateParameter<T>, assigns the arguments, and awaits the inherited PostAsync with the matching
 * ApiUrl path. The two AIS calls are the only ones that transform an argument. They replace the
 * user id with the output of EncryptionHelper.EncryptString before sending it. The class declares
 * no fields of its own, so calls carry no state between them.
 */
using Torvovo.DataModels.User;
using Torvovo.Services.Base;
using Torvovo.Services.Constants;
using System.Threading.Tasks;
using WELLATRO.Encryption;

namespace Torvovo.Services.User
{
    public class UserService : BaseService, IUserService
    {
        public UserService() : base()
        {

        }

        /// <summary>
        /// Every argument is copied unchanged. SaveUserProfileParameters.UserId is not assigned
        /// here, so it keeps whatever value CreateParameter gave it.
        /// </summary>
        public async Task<SaveUserProfileResult> SaveUserProfile(string firstName,
            string lastName,
            string email,
            string password,
            string phoneNo,
            bool newsletter)
        {
            var parameters = CreateParameter<SaveUserProfileParameters>();
            parameters.FirstName = firstName;
            parameters.LastName = lastName;
            parameters.Email = email;
            parameters.Password = password;
            parameters.PhoneNo = phoneNo;
            parameters.ReceiveNewsletter = newsletter;
            return await PostAsync<SaveUserProfileResult, SaveUserProfileParameters>(ApiUrl.SaveUserProfile, parameters);
        }

        /// <summary>
        /// Sends only the code. ApplyCoupon sends it again with the expected package.
        /// </summary>
        public async Task<CheckCouponResult> CheckCoupon(string couponCode)
        {
            var parameters = CreateParameter<CheckCouponParameters>();
            parameters.CouponCode = couponCode;
            return await PostAsync<CheckCouponResult, CheckCouponParameters>(ApiUrl.CheckCoupon, parameters);
        }

        /// <summary>
        /// Both strings are passed through without checks.
        /// </summary>
        public async Task<ApplyCouponResult> ApplyCoupon(string couponCode, string expectedPackage)
        {
            var parameters = CreateParameter<ApplyCouponParameters>();
            parameters.CouponCode = couponCode;
            parameters.ExpectedPackage = expectedPackage;
            return await PostAsync<ApplyCouponResult, ApplyCouponParameters>(ApiUrl.ApplyCoupon, parameters);
        }

        /// <summary>
        /// The newsletter choice is the only request-specific field.
        /// </summary>
        public async Task<CancelMembershipResult> CancelMembership(bool receiveNewsletter)
        {
            var parameters = CreateParameter<CancelMembershipParameters>();
            parameters.ReceiveNewsletter = receiveNewsletter;
            return await PostAsync<CancelMembershipResult, CancelMembershipParameters>(ApiUrl.CancelMembership, parameters);
        }

        public async Task<PackagesPageResult> PackagesPage()
        {
            var parameters = CreateParameter<BasicApiParameters>();
            return await PostAsync<PackagesPageResult, BasicApiParameters>(ApiUrl.PackagesPage, parameters);
        }

        /// <summary>
        /// All seven arguments are copied one-to-one. Here userId is a plain int, unlike the AIS
        /// calls that send an encrypted string.
        /// </summary>
        public async Task<PurchasePackageResult> PurchasePackage(string purchaseId,
            string purchaseToken,
            string purchaseState,
            int userId,
            string purchaseMethod,
            string purchaseItem,
            bool autoRenewing)
        {
            var parameters = CreateParameter<PurchasePackageParameters>();
            parameters.PurchaseId = purchaseId;
            parameters.PurchaseToken = purchaseToken;
            parameters.PurchaseState = purchaseState;
            parameters.UserId = userId;
            parameters.PurchaseMethod = purchaseMethod;
            parameters.PurchaseItem = purchaseItem;
            parameters.AutoRenewing = autoRenewing;
            return await PostAsync<PurchasePackageResult, PurchasePackageParameters>(ApiUrl.PurchasePackage, parameters);
        }

        /// <summary>
        /// No argument is sent beyond the basic parameters, so the request does not say which
        /// auto-renew state is wanted.
        /// </summary>
        public async Task<ToggleAutoRenewResult> ToggleAutoRenew()
        {
            var parameters = CreateParameter<BasicApiParameters>();
            return await PostAsync<ToggleAutoRenewResult, BasicApiParameters>(ApiUrl.ToggleAutoRenew, parameters);
        }

        /// <summary>
        /// The id is encrypted before it is assigned. The request therefore carries the output of
        /// EncryptString and never the raw id.
        /// </summary>
        public async Task<AisSendOtpResult> AISSendOtp(string userid)
        {
            var parameters = CreateParameter<AISSendOtpParameters>();
            parameters.UserId = EncryptionHelper.EncryptString(userid);
            return await PostAsync<AisSendOtpResult, AISSendOtpParameters>(ApiUrl.AISSendOtp, parameters);
        }

        /// <summary>
        /// Uses the same encryption as AISSendOtp for the user id. otpCode is sent as typed.
        /// </summary>
        public async Task<AisVerifyOtpResult> AISVerifyOtp(string userId, string otpCode)
        {
            var parameters = CreateParameter<AISVerifyOtpParameters>();
            parameters.UserId = EncryptionHelper.EncryptString(userId);
            parameters.OtpCode = otpCode;            
            return await PostAsync<AisVerifyOtpResult, AISVerifyOtpParameters>(ApiUrl.AISVerifyOtp, parameters);
        }

        #region "Parameters"
        /// <summary>
        /// UserId is nullable and not set by SaveUserProfile. The remaining fields mirror that
        /// method's arguments.
        /// </summary>
        public class SaveUserProfileParameters : Torvovo.DataModels.Base.BaseApiParameters
        {
            public int? UserId { get; set; }
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string Email { get; set; }
            public string Password { get; set; }
            public string PhoneNo { get; set; }
            public bool ReceiveNewsletter { get; set; }
        }

        public class CheckCouponParameters : Torvovo.DataModels.Base.BaseApiParameters
        {
            public string CouponCode { get; set; }
        }

        public class ApplyCouponParameters : Torvovo.DataModels.Base.BaseApiParameters
        {
            public string CouponCode { get; set; }
            public string ExpectedPackage { get; set; }
        }

        public class CancelMembershipParameters : Torvovo.DataModels.Base.BaseApiParameters
        {
            public bool ReceiveNewsletter { get; set; }
        }

        /// <summary>
        /// UserId is an int here, so it always has a value, with 0 when unset.
        /// </summary>
        public class PurchasePackageParameters : Torvovo.DataModels.Base.BaseApiParameters
        {
            public string PurchaseId { get; set; }
            public string PurchaseToken { get; set; }
            public string PurchaseState { get; set; }
            public int UserId { get; set; }
            public string PurchaseMethod { get; set; }
            public string PurchaseItem { get; set; }
            public bool AutoRenewing { get; set; }
        }
        /// <summary>
        /// UserId is a string because it carries the encrypted text and not the numeric id.
        /// </summary>
        public class AISSendOtpParameters : Torvovo.DataModels.Base.BaseApiParameters
        {
            public string UserId { get; set; }
        }
        /// <summary>
        /// Pairs the encrypted user id with the plain OTP code.
        /// </summary>
        public class AISVerifyOtpParameters : Torvovo.DataModels.Base.BaseApiParameters
        {
            public string UserId { get; set; }
            public string OtpCode { get; set; }
        }
        #endregion
    }
}
