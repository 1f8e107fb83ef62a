/*
 * Each account operation builds a request object through CreateParameter, which fills in the
 * shared session, language, device and install fields. It then sets the operation's own fields and
 * posts the object to its ApiUrl endpoint through BaseService.PostAsync. User ids, phone numbers,
 * emails, passwords and the Facebook id pass through EncryptionHelper.EncryptString; OTP codes,
 * reset codes and Facebook first and last names are sent as given. Because the wrapped PostAsync
 * logs and swallows exceptions, a failed call returns null instead of throwing. The shared fields
 * come from SetDefaultValue, so until it has been called on this instance they go out as empty
 * strings.
 */
using System.Threading.Tasks;
using Torvovo.DataModels.Account;
using Torvovo.DataModels.Base;
using Torvovo.Services.Base;
using Torvovo.Services.Constants;
using WELLATRO.Encryption;

namespace Torvovo.Services.Account
{

    /// <summary>
    /// Every method resolves to an AccountResult and inherits the session setup of IBaseService.
    /// </summary>
    public interface IAccountService : IBaseService
    {
        Task<AccountResult> Login(string userName, string password);

        Task<AccountResult> LoginGuest();

        Task<AccountResult> LoginFacebook(long? facebookUserId, string email, string firstName, string lastName);

        Task<AccountResult> Register(string phoneNo, string email, string password, string confirmPassword);
        Task<AccountResult> AddPhoneNumber(string userid, string phoneNo);

        Task<AccountResult> RegisterVerify(string userId, string otpCode);

        Task<AccountResult> ResendOtp(string userid);

        Task<AccountResult> ResetPasswordRequest(string phoneNo);

        Task<AccountResult> ResetPasswordProcess(string userId, string resetCode, string newPassword);
    }

    public class AccountService : BaseService, IAccountService
    {
        #region Parameters Class

        /// <summary>
        /// Login puts its userName argument into PhoneNo, so the server receives the login name
        /// under that field.
        /// </summary>
        public class LoginParameters : BaseApiParameters
        {
            public string PhoneNo { get; set; }

            public string Password { get; set; }
        }

        /// <summary>
        /// UserFacebookId is a string because it carries the encrypted text of the numeric id, or
        /// an empty string when no id is given.
        /// </summary>
        public class LoginFacebookParameters : BaseApiParameters
        {
            public string UserFacebookId { get; set; }

            public string FirstName { get; set; }

            public string LastName { get; set; }

            public string Email { get; set; }
        }

        /// <summary>
        /// Both password fields are sent encrypted; nothing on this side checks that they match.
        /// </summary>
        public class RegisterParameters : BaseApiParameters
        {
            public string PhoneNo { get; set; }

            public string Email { get; set; }

            public string Password { get; set; }

            public string ConfirmPassword { get; set; }
        }

        /// <summary>
        /// Only UserId is encrypted; OtpCode goes as typed.
        /// </summary>
        public class RegisterVerifyParameters : BaseApiParameters
        {
            public string UserId { get; set; }

            public string OtpCode { get; set; }
        }

        public class ResetPasswordRequestParameters : BaseApiParameters
        {
            public string PhoneNo { get; set; }
        }

        /// <summary>
        /// UserId and NewPassword are encrypted; ResetCode is sent unchanged.
        /// </summary>
        public class ResetPasswordProcessParameters : BaseApiParameters
        {
            public string UserId { get; set; }

            public string ResetCode { get; set; }

            public string NewPassword { get; set; }
        }
        public class AddPhoneNumberParameters : BaseApiParameters
        {
            public string UserId { get; set; }
            public string PhoneNo { get; set; }
        }

        public class ResendOtpParameters : BaseApiParameters
        {
            public string UserId { get; set; }
        }

        #endregion

        /// <summary>
        /// The login name and password are each encrypted on their own before they are stored in
        /// the request.
        /// </summary>
        public async Task<AccountResult> Login(string userName, string password)
        {
            LoginParameters parameters = CreateParameter<LoginParameters>();
            parameters.PhoneNo = EncryptionHelper.EncryptString(userName);
            parameters.Password = EncryptionHelper.EncryptString(password);

            return await PostAsync<AccountResult, LoginParameters>(ApiUrl.Login, parameters);
        }

        /// <summary>
        /// Sends only the common fields that CreateParameter fills, which is why it uses the empty
        /// BasicApiParameters type.
        /// </summary>
        public async Task<AccountResult> LoginGuest()
        {
            BasicApiParameters parameters = CreateParameter<BasicApiParameters>();

            return await PostAsync<AccountResult, BasicApiParameters>(ApiUrl.LoginGuest, parameters);
        }

        public async Task<AccountResult> LoginFacebook(long? facebookUserId, string email, string firstName, string lastName)
        {
            LoginFacebookParameters parameters = CreateParameter<LoginFacebookParameters>();
            // A missing id becomes an empty string instead of encrypted text; an id of 12345 is
            // turned into "12345" and then encrypted.
            parameters.UserFacebookId = facebookUserId == null ? string.Empty : EncryptionHelper.EncryptString(facebookUserId.ToString());
            parameters.Email = EncryptionHelper.EncryptString(email);
            // The names are stored unencrypted, unlike the email on the line before.
            parameters.FirstName = firstName;
            parameters.LastName = lastName;

            return await PostAsync<AccountResult, LoginFacebookParameters>(ApiUrl.LoginFacebook, parameters);
        }

        /// <summary>
        /// Both passwords are forwarded, so any mismatch can only be reported through the returned
        /// AccountResult.
        /// </summary>
        public async Task<AccountResult> Register(string phoneNo, string email, string password, string confirmPassword)
        {
            RegisterParameters parameters = CreateParameter<RegisterParameters>();
            parameters.PhoneNo = EncryptionHelper.EncryptString(phoneNo);
            parameters.Email = EncryptionHelper.EncryptString(email);
            parameters.Password = EncryptionHelper.EncryptString(password);
            parameters.ConfirmPassword = EncryptionHelper.EncryptString(confirmPassword);

            return await PostAsync<AccountResult, RegisterParameters>(ApiUrl.Register, parameters);
        }

        public async Task<AccountResult> RegisterVerify(string userId, string otpCode)
        {
            RegisterVerifyParameters parameters = CreateParameter<RegisterVerifyParameters>();
            parameters.UserId = EncryptionHelper.EncryptString(userId);
            // The OTP code is left unencrypted, while the user id it belongs to is encrypted.
            parameters.OtpCode = otpCode;

            return await PostAsync<AccountResult, RegisterVerifyParameters>(ApiUrl.RegisterVerify, parameters);
        }

        /// <summary>
        /// Sends only the encrypted phone number; the reset code that ResetPasswordProcess needs is
        /// not produced here.
        /// </summary>
        public async Task<AccountResult> ResetPasswordRequest(string phoneNo)
        {
            ResetPasswordRequestParameters parameters = CreateParameter<ResetPasswordRequestParameters>();
            parameters.PhoneNo = EncryptionHelper.EncryptString(phoneNo);

            return await PostAsync<AccountResult, ResetPasswordRequestParameters>(ApiUrl.ResetPasswordRequest, parameters);
        }

        /// <summary>
        /// Completes the reset begun by ResetPasswordRequest, matching the plain reset code against
        /// the encrypted user id.
        /// </summary>
        public async Task<AccountResult> ResetPasswordProcess(string userId, string resetCode, string newPassword)
        {
            ResetPasswordProcessParameters parameters = CreateParameter<ResetPasswordProcessParameters>();
            parameters.UserId = EncryptionHelper.EncryptString(userId);
            parameters.ResetCode = resetCode;
            parameters.NewPassword = EncryptionHelper.EncryptString(newPassword);

            return await PostAsync<AccountResult, ResetPasswordProcessParameters>(ApiUrl.ResetPasswordProcess, parameters);
        }

        /// <summary>
        /// Both the user id and the new phone number are encrypted before posting.
        /// </summary>
        public async Task<AccountResult> AddPhoneNumber(string userid, string phoneNo)
        {
            AddPhoneNumberParameters parameters = CreateParameter<AddPhoneNumberParameters>();
            parameters.UserId = EncryptionHelper.EncryptString(userid);
            parameters.PhoneNo = EncryptionHelper.EncryptString(phoneNo);

            return await PostAsync<AccountResult, AddPhoneNumberParameters>(ApiUrl.AddPhoneNumber, parameters);
        }

        /// <summary>
        /// Sends only the encrypted user id to ask for a new OTP code for that user.
        /// </summary>
        public async Task<AccountResult> ResendOtp(string userid)
        {
            ResendOtpParameters parameters = CreateParameter<ResendOtpParameters>();
            parameters.UserId = EncryptionHelper.EncryptString(userid);

            return await PostAsync<AccountResult, ResendOtpParameters>(ApiUrl.ResendOtp, parameters);
        }
    }
}
