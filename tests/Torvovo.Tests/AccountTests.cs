/*
 * Tests the account service against the test server: phone and password login, guest and Facebook
 * sign-in, registration with OTP verification, adding a phone number, password reset, and the
 * encryption of fields. Each test takes a phone number from Clients.NewPhoneNo that no other call
 * has used, so accounts made in one test never meet another's. OTP codes are read back from the
 * server's SMS log through Clients.CodeSentTo, which returns the latest SMS to a number, so each
 * read has to come after the call that sends that code.
 */
using System;
using Torvovo.Services.Account;
using WELLATRO.Encryption;
using Xunit;

namespace Torvovo.Tests
{
    public class AccountTests
    {
        [Fact]
        public void Registered_phone_and_password_sign_in_with_a_new_session()
        {
            var phoneNo = Clients.NewPhoneNo();
            var registered = Clients.Registered(phoneNo, "secret_1");
            var accounts = new AccountService();

            var result = accounts.Login(phoneNo, "secret_1").Result;

            Assert.True(result.IsPass);
            Assert.Equal(registered.UserId, result.User.UserId);
            Assert.Equal(phoneNo, result.User.PhoneNo);
            Assert.False(string.IsNullOrEmpty(result.User.SessionId));
            // A login has to issue a new session rather than hand back the one that verification
            // gave.
            Assert.NotEqual(registered.SessionId, result.User.SessionId);
        }

        [Fact]
        public void Wrong_password_unknown_phone_and_unverified_account_are_refused()
        {
            var phoneNo = Clients.NewPhoneNo();
            Clients.Registered(phoneNo, "secret_1");
            var accounts = new AccountService();

            var wrongPassword = accounts.Login(phoneNo, "secret_2").Result;
            Assert.False(wrongPassword.IsPass);
            // The exact error text is compared, so any change to the service's wording fails this
            // test.
            Assert.Equal("The password is wrong.", wrongPassword.ErrorMessage);

            var unknown = accounts.Login(Clients.NewPhoneNo(), "secret_1").Result;
            Assert.False(unknown.IsPass);
            // An unknown number is refused with NoAccount set, not with a password error.
            Assert.True(unknown.NoAccount);

            var waiting = Clients.NewPhoneNo();
            // This account is registered but never verified, so its login has to report NotVerify.
            accounts.Register(waiting, "bo@example.com", "secret_1", "secret_1").Wait();
            Assert.True(accounts.Login(waiting, "secret_1").Result.NotVerify);
        }

        [Fact]
        public void Guest_and_facebook_sign_ins_get_sessions()
        {
            var accounts = new AccountService();

            Assert.False(string.IsNullOrEmpty(accounts.LoginGuest().Result.User.SessionId));

            var facebook = accounts.LoginFacebook(4242, "cy@example.com", "Cy", "Lee").Result;
            Assert.True(facebook.IsPass);
            Assert.True(facebook.NoPhoneNo);
            Assert.Equal("Cy Lee", facebook.User.FullName);
            // A second sign-in with the same Facebook id has to find the same user rather than
            // make a new one.
            Assert.Equal(facebook.User.UserId, accounts.LoginFacebook(4242, "cy@example.com", "Cy", "Lee").Result.User.UserId);
            Assert.False(accounts.LoginFacebook(null, "cy@example.com", "Cy", "Lee").Result.IsPass);
        }

        [Fact]
        public void Register_then_the_sent_otp_verifies_and_resend_makes_a_new_one()
        {
            var phoneNo = Clients.NewPhoneNo();
            var accounts = new AccountService();

            var registered = accounts.Register(phoneNo, "dee@example.com", "secret_1", "secret_1").Result;
            Assert.True(registered.IsPass);
            var firstCode = Clients.CodeSentTo(phoneNo);
            // Adds one and wraps within six digits, so the result always differs from the sent
            // code: "123456" becomes "123457", and "999999" becomes "000000".
            var wrongCode = ((int.Parse(firstCode) + 1) % 1000000).ToString("D6");
            Assert.False(accounts.RegisterVerify(registered.User.UserId, wrongCode).Result.IsPass);

            // The resend sends a new code, and CodeSentTo reads the latest SMS, so the read below
            // has to follow the resend.
            Assert.True(accounts.ResendOtp(registered.User.UserId).Result.IsPass);
            var verified = accounts.RegisterVerify(registered.User.UserId, Clients.CodeSentTo(phoneNo)).Result;
            Assert.True(verified.IsPass);
            Assert.False(string.IsNullOrEmpty(verified.User.SessionId));
            // A second registration of a number that is already verified is refused.
            Assert.False(accounts.Register(phoneNo, "dee@example.com", "secret_1", "secret_1").Result.IsPass);
            // This one uses a new number but the same email and two passwords that differ, and it
            // has to be refused.
            Assert.False(accounts.Register(Clients.NewPhoneNo(), "dee@example.com", "secret_1", "secret_2").Result.IsPass);
        }

        [Fact]
        public void Phone_number_is_added_to_an_account_without_one()
        {
            var accounts = new AccountService();
            var facebook = accounts.LoginFacebook(5151, "eve@example.com", "Eve", "Ng").Result;
            var phoneNo = Clients.NewPhoneNo();

            var added = accounts.AddPhoneNumber(facebook.User.UserId, phoneNo).Result;

            Assert.True(added.IsPass);
            Assert.Equal(phoneNo, added.User.PhoneNo);
            // The code sent to the added number verifies it, after which Facebook sign-in no
            // longer reports NoPhoneNo.
            Assert.True(accounts.RegisterVerify(facebook.User.UserId, Clients.CodeSentTo(phoneNo)).Result.IsPass);
            Assert.False(accounts.LoginFacebook(5151, "eve@example.com", "Eve", "Ng").Result.NoPhoneNo);
            // The account now has a phone number, so adding another one is refused.
            Assert.False(accounts.AddPhoneNumber(facebook.User.UserId, Clients.NewPhoneNo()).Result.IsPass);
        }

        [Fact]
        public void Sent_reset_code_sets_a_new_password_that_login_takes()
        {
            var phoneNo = Clients.NewPhoneNo();
            Clients.Registered(phoneNo, "secret_1");
            var accounts = new AccountService();

            var request = accounts.ResetPasswordRequest(phoneNo).Result;
            Assert.True(request.IsPass);
            var code = Clients.CodeSentTo(phoneNo);
            // The sent code with one extra leading character has to be refused before the right
            // code is used.
            Assert.False(accounts.ResetPasswordProcess(request.User.UserId, "x" + code, "secret_9").Result.IsPass);
            Assert.True(accounts.ResetPasswordProcess(request.User.UserId, code, "secret_9").Result.IsPass);

            Assert.True(accounts.Login(phoneNo, "secret_9").Result.IsPass);
            // After the reset only the new password works.
            Assert.False(accounts.Login(phoneNo, "secret_1").Result.IsPass);
            Assert.True(accounts.ResetPasswordRequest(Clients.NewPhoneNo()).Result.NoAccount);
        }

        [Fact]
        public void Encrypted_fields_carry_a_fresh_iv_each_time_and_null_stays_null()
        {
            var first = EncryptionHelper.EncryptString("0812345678");
            var second = EncryptionHelper.EncryptString("0812345678");

            // The same plaintext encrypted twice has to give different text, as the fresh IV in
            // the test's name calls for.
            Assert.NotEqual(first, second);
            // The Base64 text of this ten-character number has to decode to exactly 32 bytes.
            Assert.Equal(32, Convert.FromBase64String(first).Length);
            Assert.Null(EncryptionHelper.EncryptString(null));
        }
    }
}
