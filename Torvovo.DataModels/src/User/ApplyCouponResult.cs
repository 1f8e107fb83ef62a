/*
 * Pairs a success flag with a package block that repeats part of UserProfilePageResult's, without
 * NextBillingDate. The two are declared separately, so a field added to one does not appear in the
 * other.
 */
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.User
{
    public class ApplyCouponResult : BaseApiResultModel
    {
        public bool IsPass { get; set; }

        public string PaymentMethod { get; set; }
        public string CouponCode { get; set; }
        public string PackageName { get; set; }
        public string PackageType { get; set; }
        public bool PackageRecurring { get; set; }
        public string PackageDaysLeft { get; set; }
        public string PackageExpiry { get; set; }
        public string PackageStatus { get; set; }
        public string PaymentUrl { get; set; }
    }
}
