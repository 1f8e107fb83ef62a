// Part of the API server stand-in: the api/User paths (profile, coupons, packages, carrier OTP).
using System;
using System.Globalization;
using System.Linq;
using Torvovo.DataModels;
using Torvovo.DataModels.User;

namespace Torvovo.ApiServer
{
    public partial class ApiServer
    {
        private void AddUserRoutes()
        {
            Route("api/User/SaveUserProfile", (call, account) =>
            {
                account.FirstName = call.Plain("FirstName");
                account.LastName = call.Plain("LastName");
                account.Email = call.Plain("Email");
                account.ReceiveNewsletter = call.Flag("ReceiveNewsletter");
                if (!string.IsNullOrEmpty(call.Plain("Password")))
                    account.Password = call.Plain("Password");
                var phoneNo = call.Plain("PhoneNo");
                if (!string.IsNullOrEmpty(phoneNo) && phoneNo != account.PhoneNo && AccountByPhone(phoneNo) == null)
                    account.PhoneNo = phoneNo;
                return new SaveUserProfileResult
                {
                    IsPass = true,
                    UserId = account.NumericUserId,
                    FirstName = account.FirstName,
                    LastName = account.LastName,
                    Email = account.Email,
                    PhoneNo = account.PhoneNo,
                    ReceiveNewsletter = account.ReceiveNewsletter
                };
            });

            Route("api/User/CheckCoupon", (call, account) =>
            {
                var coupon = CouponByCode(call.Plain("CouponCode"));
                if (coupon == null)
                    return new CheckCouponResult { ErrorMessage = "This coupon code is not known." };
                var result = new CheckCouponResult { CouponType = coupon.Type, CouponCode = coupon.Code };
                if (coupon.TitleId != null)
                {
                    var title = _catalog.TitleById(coupon.TitleId.Value);
                    result.Title = new TitleCouponItemModel { Name = title.Name, Image = title.Image, Expiry = DateText(DateTime.Today.AddDays(coupon.Days)) };
                    return result;
                }
                var current = PackageOf(account);
                var next = _catalog.Packages.First(p => p.PackageId == coupon.PackageId);
                result.Currentpackage = new PackageCouponItemModel { PackageName = current.Name, PackageDesc = current.Desc, PackagePrice = current.Price, PackageExpiry = DateText(account.PackageExpiry) };
                result.NewPackage = new PackageCouponItemModel { PackageName = next.Name, PackageDesc = next.Desc, PackagePrice = next.Price, PackageStart = DateText(DateTime.Today), PackageExpiry = DateText(DateTime.Today.AddDays(coupon.Days)) };
                return result;
            });

            Route("api/User/ApplyCoupon", (call, account) =>
            {
                var coupon = CouponByCode(call.Plain("CouponCode"));
                var expected = call.Plain("ExpectedPackage");
                if (coupon == null)
                    return new ApplyCouponResult { ErrorMessage = "This coupon code is not known." };
                if (coupon.PackageId != null && !string.IsNullOrEmpty(expected) && expected != coupon.PackageId)
                    return new ApplyCouponResult { ErrorMessage = "This coupon is for another package." };
                if (coupon.TitleId == null)
                    SetPackage(account, coupon.PackageId, coupon.Days, "coupon", false);
                account.CouponCode = coupon.Code;
                var package = PackageOf(account);
                return new ApplyCouponResult
                {
                    IsPass = true,
                    PaymentMethod = account.PaymentMethod,
                    CouponCode = account.CouponCode,
                    PackageName = package.Name,
                    PackageType = package.PackageId,
                    PackageRecurring = account.AutoRenew,
                    PackageDaysLeft = DaysLeft(account),
                    PackageExpiry = DateText(account.PackageExpiry),
                    PackageStatus = account.PackageStatus
                };
            });

            Route("api/User/CancelMembership", (call, account) =>
            {
                if (PackageOf(account).PackageId == "free")
                    return new CancelMembershipResult { ErrorMessage = "There is no membership to cancel." };
                SetPackage(account, "free", 0, null, false);
                account.PackageStatus = "cancelled";
                account.ReceiveNewsletter = call.Flag("ReceiveNewsletter");
                return new CancelMembershipResult { IsPass = true };
            });

            Route("api/User/PackagesPage", (call, account) =>
            {
                var current = PackageOf(account);
                return new PackagesPageResult
                {
                    Packages = _catalog.Packages.Select(p => new PackageItemModel
                    {
                        InAppPurchasesId = p.InAppId,
                        UserId = account.NumericUserId,
                        PackageId = p.PackageId,
                        PackageTitle = p.Name,
                        PackageName = p.Name,
                        PackageDesc = p.Desc,
                        PackagePrice = p.Price,
                        PackagePriceUnit = p.Unit,
                        IsCurrentPackage = p == current,
                        IsRecommended = p.Recommended,
                        ShowPayButton = p != current && p.Days > 0 && !p.IsAis,
                        AutoRenewType = p.IsAis ? "api-toggle" : "in-app",
                        IsPackageAIS = p.IsAis,
                        ShowOtpAIS = p.IsAis && p != current
                    }).ToList(),
                    PackageName = current.Name,
                    PackageDaysLeft = DaysLeft(account),
                    PackageExpiry = DateText(account.PackageExpiry),
                    PackageType = current.PackageId,
                    PackageRecurring = account.AutoRenew,
                    NextBillingDate = account.AutoRenew ? DateText(account.PackageExpiry) : null,
                    PaymentMethod = account.PaymentMethod
                };
            });

            Route("api/User/PurchasePackage", (call, account) =>
            {
                var item = call.Plain("PurchaseItem");
                var package = _catalog.Packages.FirstOrDefault(p => p.Days > 0 && (p.InAppId == item || p.PackageId == item));
                if (package == null || call.Number("UserId")?.ToString() != account.UserId)
                    return new PurchasePackageResult { ErrorMessage = "This purchase does not match a package of this account." };
                if (!PurchasesArePaid)
                    return new PurchasePackageResult { ErrorMessage = "The payment was not completed." };
                SetPackage(account, package.PackageId, package.Days, call.Plain("PurchaseMethod"), call.Flag("AutoRenewing"));
                var expiry = DateText(account.PackageExpiry);
                var next = account.AutoRenew ? expiry : null;
                return new PurchasePackageResult
                {
                    IsPass = true,
                    PackageItem = new PurchasePackageItemModel
                    {
                        PackageId = package.PackageId,
                        PackageNameEn = package.Name,
                        PackageNameTh = package.Name,
                        PackageExpiryEn = expiry,
                        PackageExpiryTh = expiry,
                        NextBillingDateEn = next,
                        NextBillingDateTh = next,
                        DaysLeftEn = DaysLeft(account) + " days",
                        DaysLeftTh = DaysLeft(account) + " วัน"
                    }
                };
            });

            Route("api/User/ToggleAutoRenew", (call, account) =>
            {
                if (PackageOf(account).PackageId == "free")
                    return new ToggleAutoRenewResult { ErrorMessage = "The free package does not renew." };
                account.AutoRenew = !account.AutoRenew;
                return new ToggleAutoRenewResult { IsPass = true, On = account.AutoRenew, Off = !account.AutoRenew };
            });

            Route("api/User/AisSendOtp", (call, account) =>
            {
                var user = AccountById(call.Secret("UserId"));
                if (user?.PhoneNo == null)
                    return new AisSendOtpResult { ErrorMessage = "This account has no phone number." };
                user.AisOtp = NewCode();
                SendSms(user.PhoneNo, $"Your AIS OTP code is {user.AisOtp}");
                return new AisSendOtpResult { PhoneNo = user.PhoneNo };
            });

            Route("api/User/AisVerifyOtp", (call, account) =>
            {
                var user = AccountById(call.Secret("UserId"));
                if (user == null)
                    return new AisVerifyOtpResult { NoAccount = true, ErrorMessage = "No such account." };
                if (user.AisOtp == null || user.AisOtp != call.Plain("OtpCode"))
                    return new AisVerifyOtpResult { NotVerify = true, ErrorMessage = "The OTP code is wrong." };
                user.AisOtp = null;
                return new AisVerifyOtpResult { IsPass = true, User = UserInfo(user, call.Plain("SessionId")) };
            });
        }

        private CouponData CouponByCode(string code)
        {
            return _catalog.Coupons.FirstOrDefault(c => string.Equals(c.Code, code?.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        private void SetPackage(Account account, string packageId, int days, string paymentMethod, bool autoRenew)
        {
            account.PackageId = packageId;
            account.PackageExpiry = days > 0 ? DateTime.Today.AddDays(days) : (DateTime?)null;
            account.PaymentMethod = paymentMethod;
            account.AutoRenew = autoRenew;
            account.PackageStatus = "active";
        }

        /// <summary>
        /// The account's package while it has not expired, else the free one.
        /// </summary>
        private PackageData PackageOf(Account account)
        {
            var expired = account.PackageExpiry != null && account.PackageExpiry < DateTime.Today;
            return _catalog.Packages.First(p => p.PackageId == (expired ? "free" : account.PackageId));
        }

        private static string DaysLeft(Account account)
        {
            return account.PackageExpiry == null ? null : Math.Max(0, (account.PackageExpiry.Value - DateTime.Today).Days).ToString();
        }

        private static string DateText(DateTime? date) => date?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
    }
}
