/*
 * Combines a profile block and a package block on top of the shared result fields, with IsPass as
 * a separate success flag.
 */
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.Home
{
    public class UserProfilePageResult : BaseApiResultModel
    {
        public bool IsPass { get; set; }

        /// <summary>
        /// Nullable, so a missing user id stays null instead of 0.
        /// </summary>
        public int? UserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string PhoneNo { get; set; }
        public bool ReceiveNewsletter { get; set; }

        public string PaymentMethod { get; set; }
        public string CouponCode { get; set; }
        public string PackageName { get; set; }
        public string PackageType { get; set; }
        public bool PackageRecurring { get; set; }
        /// <summary>
        /// Dates and day counts are carried as text, so any date arithmetic needs parsing first.
        /// </summary>
        public string NextBillingDate { get; set; }
        public string PackageDaysLeft { get; set; }
        public string PackageExpiry { get; set; }
        public string PackageStatus { get; set; }
        public string PaymentUrl { get; set; }
    }
}
