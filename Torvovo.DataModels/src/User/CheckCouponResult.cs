/*
 * Returns a coupon type and code with two package slots and a title slot, each a nested model that
 * stays null until set.
 */
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.User
{
    public class CheckCouponResult : BaseApiResultModel
    {
        public string CouponType { get; set; }
        public string CouponCode { get; set; }
        /// <summary>
        /// Currentpackage and NewPackage share one type, so each holds a name, description, price,
        /// start and expiry, all as strings.
        /// </summary>
        public PackageCouponItemModel Currentpackage { get; set; }
        public PackageCouponItemModel NewPackage { get; set; }
        public TitleCouponItemModel Title { get; set; }
    }

    public class PackageCouponItemModel
    {
        public string PackageName { get; set; }
        public string PackageDesc { get; set; }
        public string PackagePrice { get; set; }
        public string PackageStart { get; set; }
        public string PackageExpiry { get; set; }
    }

    /// <summary>
    /// Title coupon details also keep expiry as text, so any date comparison needs parsing first.
    /// </summary>
    public class TitleCouponItemModel
    {
        public string Name { get; set; }
        public string Expiry { get; set; }
        public string Image { get; set; }
    }
}
