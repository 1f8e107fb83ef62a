/*
 * Exercises the user service end to end against the test server: saving a profile, checking and
 * applying coupons, listing and buying packages, turning auto-renew on and off, cancelling a
 * membership, and carrier OTP checks. Most tests register a new account with a fresh phone number,
 * because stored data lasts for the whole run. Each step reads the result back through
 * PackagesPage or the home service's profile page, so the order of calls inside a test matters.
 * The server's PurchasesArePaid switch is shared by every test, so it is turned on only inside try
 * and always reset in finally.
 */
using System.Linq;
using Torvovo.Services.Home;
using Torvovo.Services.User;
using Xunit;

namespace Torvovo.Tests
{
    public class UserTests
    {
        [Fact]
        public void Saved_profile_fields_come_back_on_the_profile_page()
        {
            var user = Clients.Registered(Clients.NewPhoneNo(), "secret_1");
            var users = new UserService().With(user);

            // The last argument is the newsletter choice, which comes back as ReceiveNewsletter
            // further down.
            Assert.True(users.SaveUserProfile("Ann", "Lee", "ann.lee@example.com", "", user.PhoneNo, true).Result.IsPass);

            var profile = new HomeService().With(user).GetUserProfilePage().Result;
            // The client keeps UserId as a string, while the profile page returns it as an int.
            Assert.Equal(int.Parse(user.UserId), profile.UserId);
            Assert.Equal(("Ann", "Lee", "ann.lee@example.com", user.PhoneNo), (profile.FirstName, profile.LastName, profile.Email, profile.PhoneNo));
            Assert.True(profile.ReceiveNewsletter);
            // A newly registered account starts on the Free package, and its full name is the
            // first and last names joined by one space.
            Assert.Equal("Free", profile.PackageName);
            Assert.Equal("Ann Lee", profile.UserFullName);
        }

        [Fact]
        public void Known_coupon_describes_its_package_or_title_and_applying_it_changes_the_package()
        {
            var user = Clients.Registered(Clients.NewPhoneNo(), "secret_1");
            var users = new UserService().With(user);

            // The lowercase code is found here and the uppercase spelling is applied below, so
            // both spellings are accepted.
            var package = users.CheckCoupon("welcome30").Result;
            Assert.Equal("package", package.CouponType);
            Assert.Equal(("Free", "Monthly"), (package.Currentpackage.PackageName, package.NewPackage.PackageName));
            Assert.Equal("River of Lanterns", users.CheckCoupon("LANTERN7").Result.Title.Name);

            // The coupon only applies to its own package: "yearly" is refused, "monthly" succeeds
            // and reports 30 days left with "coupon" as the payment method.
            Assert.False(users.ApplyCoupon("WELCOME30", "yearly").Result.IsPass);
            var applied = users.ApplyCoupon("WELCOME30", "monthly").Result;
            Assert.True(applied.IsPass);
            Assert.Equal(("Monthly", "30", "coupon"), (applied.PackageName, applied.PackageDaysLeft, applied.PaymentMethod));
            Assert.Equal("Monthly", new HomeService().With(user).GetUserProfilePage().Result.PackageName);
        }

        [Fact]
        public void Unknown_coupon_is_refused()
        {
            var users = new UserService().With(Clients.Guest());

            var check = users.CheckCoupon("NOPE").Result;
            Assert.Null(check.CouponType);
            Assert.Equal("This coupon code is not known.", check.ErrorMessage);
            // An unknown code is also refused when applied, even with a null package id.
            Assert.False(users.ApplyCoupon("NOPE", null).Result.IsPass);
        }

        [Fact]
        public void Packages_listed_purchase_unpaid_auto_renew_flips_and_cancel_ends_membership()
        {
            var user = Clients.Registered(Clients.NewPhoneNo(), "secret_1");
            var users = new UserService().With(user);
            var userId = int.Parse(user.UserId);

            var packages = users.PackagesPage().Result;
            Assert.Equal(new[] { "free", "monthly", "yearly", "ais" }, packages.Packages.Select(p => p.PackageId));
            Assert.True(packages.Packages.First().IsCurrentPackage);

            // While the server treats purchases as unpaid, the purchase fails and the account
            // stays on Free. Auto-renew cannot be toggled either, because there is no paid
            // package.
            var unpaid = users.PurchasePackage("p-1", "token", "purchased", userId, "playstore", "torvovo.monthly", true).Result;
            Assert.False(unpaid.IsPass);
            Assert.Equal("Free", users.PackagesPage().Result.PackageName);
            Assert.False(users.ToggleAutoRenew().Result.IsPass);

            TestEnvironment.Server.PurchasesArePaid = true;
            try
            {
                // Even a paid purchase is refused when the user id sent does not belong to the
                // session's user.
                Assert.False(users.PurchasePackage("p-2", "token", "purchased", userId + 1, "playstore", "torvovo.yearly", true).Result.IsPass);
                var paid = users.PurchasePackage("p-2", "token", "purchased", userId, "playstore", "torvovo.yearly", true).Result;
                Assert.Equal("yearly", paid.PackageItem.PackageId);
            }
            finally
            {
                TestEnvironment.Server.PurchasesArePaid = false;
            }
            Assert.True(users.PackagesPage().Result.PackageRecurring);

            // Each toggle flips the current state, so the first call reports Off and the second
            // reports On.
            Assert.True(users.ToggleAutoRenew().Result.Off);
            Assert.True(users.ToggleAutoRenew().Result.On);

            Assert.True(users.CancelMembership(false).Result.IsPass);
            var after = users.PackagesPage().Result;
            Assert.Equal("Free", after.PackageName);
            Assert.False(after.PackageRecurring);
            // Once the account is back on Free, a second cancel has nothing to end and fails.
            Assert.False(users.CancelMembership(false).Result.IsPass);
        }

        [Fact]
        public void Carrier_otp_that_was_sent_verifies_and_a_wrong_one_fails()
        {
            var user = Clients.Registered(Clients.NewPhoneNo(), "secret_1");
            var users = new UserService().With(user);

            Assert.Equal(user.PhoneNo, users.AISSendOtp(user.UserId).Result.PhoneNo);
            var code = Clients.CodeSentTo(user.PhoneNo);
            // Adding one modulo 1000000 and padding to six digits always gives a different code of
            // the same length: "123456" becomes "123457" and "999999" becomes "000000".
            var wrong = users.AISVerifyOtp(user.UserId, ((int.Parse(code) + 1) % 1000000).ToString("D6")).Result;
            Assert.False(wrong.IsPass);
            Assert.True(wrong.NotVerify);

            var verified = users.AISVerifyOtp(user.UserId, code).Result;
            Assert.True(verified.IsPass);
            Assert.Equal(user.UserId, verified.User.UserId);
            // With no user id there is no phone number to send to, so PhoneNo comes back null.
            Assert.Null(users.AISSendOtp(null).Result.PhoneNo);
        }
    }
}
