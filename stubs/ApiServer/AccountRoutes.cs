// Part of the API server stand-in: the api/Account paths.
using System.Linq;
using Torvovo.DataModels;
using Torvovo.DataModels.Account;

namespace Torvovo.ApiServer
{
    public partial class ApiServer
    {
        private void AddAccountRoutes()
        {
            _routes["api/Account/Login"] = call =>
            {
                var account = AccountByPhone(call.Secret("PhoneNo"));
                if (account == null)
                    return new AccountResult { NoAccount = true, ErrorMessage = "No account has this phone number." };
                if (account.Password != call.Secret("Password"))
                    return new AccountResult { ErrorMessage = "The password is wrong." };
                if (!account.Verified)
                    return new AccountResult { NotVerify = true, User = UserInfo(account, null), ErrorMessage = "Please verify your phone number first." };
                return new AccountResult { IsPass = true, User = UserInfo(account, NewSession(account)) };
            };

            _routes["api/Account/LoginGuest"] = call =>
            {
                var guest = new Account { Verified = true };
                return new AccountResult { IsPass = true, User = UserInfo(guest, NewSession(guest)) };
            };

            _routes["api/Account/LoginFacebook"] = call =>
            {
                var facebookId = call.Secret("UserFacebookId");
                if (string.IsNullOrEmpty(facebookId))
                    return new AccountResult { ErrorMessage = "Facebook did not give an id." };
                var account = _accounts.FirstOrDefault(a => a.FacebookId == facebookId);
                if (account == null)
                {
                    account = NewAccount(null);
                    account.FacebookId = facebookId;
                    account.Verified = true;
                }
                account.Email = call.Secret("Email");
                account.FirstName = call.Plain("FirstName");
                account.LastName = call.Plain("LastName");
                return new AccountResult { IsPass = true, NoPhoneNo = account.PhoneNo == null, User = UserInfo(account, NewSession(account)) };
            };

            _routes["api/Account/Register"] = call =>
            {
                var phoneNo = call.Secret("PhoneNo");
                if (string.IsNullOrEmpty(phoneNo) || AccountByPhone(phoneNo) != null)
                    return new AccountResult { ErrorMessage = "This phone number can't be registered." };
                if (call.Secret("Password") != call.Secret("ConfirmPassword"))
                    return new AccountResult { ErrorMessage = "These passwords don't match." };
                var account = NewAccount(phoneNo);
                account.Email = call.Secret("Email");
                account.Password = call.Secret("Password");
                SendOtp(account);
                return new AccountResult { IsPass = true, NotVerify = true, User = UserInfo(account, null) };
            };

            _routes["api/Account/AddPhoneNumber"] = call =>
            {
                var account = AccountById(call.Secret("UserId"));
                var phoneNo = call.Secret("PhoneNo");
                if (account == null)
                    return new AccountResult { NoAccount = true, ErrorMessage = "No such account." };
                if (account.PhoneNo != null || string.IsNullOrEmpty(phoneNo) || AccountByPhone(phoneNo) != null)
                    return new AccountResult { ErrorMessage = "This phone number can't be added." };
                account.PhoneNo = phoneNo;
                account.Verified = false;
                SendOtp(account);
                return new AccountResult { IsPass = true, NotVerify = true, User = UserInfo(account, null) };
            };

            _routes["api/Account/RegisterVerify"] = call =>
            {
                var account = AccountById(call.Secret("UserId"));
                if (account == null)
                    return new AccountResult { NoAccount = true, ErrorMessage = "No such account." };
                if (account.Otp == null || account.Otp != call.Plain("OtpCode"))
                    return new AccountResult { NotVerify = true, ErrorMessage = "The OTP code is wrong." };
                account.Otp = null;
                account.Verified = true;
                return new AccountResult { IsPass = true, User = UserInfo(account, NewSession(account)) };
            };

            _routes["api/Account/ResendOtp"] = call =>
            {
                var account = AccountById(call.Secret("UserId"));
                if (account?.PhoneNo == null || account.Verified)
                    return new AccountResult { NoAccount = account == null, ErrorMessage = "There is no number waiting for a code." };
                SendOtp(account);
                return new AccountResult { IsPass = true, NotVerify = true, User = UserInfo(account, null) };
            };

            _routes["api/Account/ResetPasswordRequest"] = call =>
            {
                var account = AccountByPhone(call.Secret("PhoneNo"));
                if (account == null)
                    return new AccountResult { NoAccount = true, ErrorMessage = "No account has this phone number." };
                account.ResetCode = NewCode();
                SendSms(account.PhoneNo, $"Your Torvovo password reset code is {account.ResetCode}");
                return new AccountResult { IsPass = true, User = UserInfo(account, null) };
            };

            _routes["api/Account/ResetPasswordProcess"] = call =>
            {
                var account = AccountById(call.Secret("UserId"));
                if (account?.ResetCode == null || account.ResetCode != call.Plain("ResetCode"))
                    return new AccountResult { NoAccount = account == null, ErrorMessage = "The reset code is wrong." };
                account.ResetCode = null;
                account.Password = call.Secret("NewPassword");
                return new AccountResult { IsPass = true, User = UserInfo(account, null) };
            };
        }

        private Account NewAccount(string phoneNo)
        {
            var account = new Account { UserId = (_nextUserId++).ToString(), PhoneNo = phoneNo };
            _accounts.Add(account);
            return account;
        }

        private Account AccountByPhone(string phoneNo) => _accounts.FirstOrDefault(a => phoneNo != null && a.PhoneNo == phoneNo);

        private Account AccountById(string userId) => _accounts.FirstOrDefault(a => userId != null && a.UserId == userId);

        private void SendOtp(Account account)
        {
            account.Otp = NewCode();
            SendSms(account.PhoneNo, $"Your Torvovo OTP code is {account.Otp}");
        }

        private UserInfoModel UserInfo(Account account, string sessionId)
        {
            return new UserInfoModel
            {
                UserId = account.UserId,
                PhoneNo = account.PhoneNo,
                FullName = account.FullName,
                FirstName = account.FirstName,
                LastName = account.LastName,
                Package = PackageOf(account).Name,
                SessionId = sessionId
            };
        }
    }
}
