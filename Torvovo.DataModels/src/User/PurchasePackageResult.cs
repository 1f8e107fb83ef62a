/*
 * Adds a success flag and one nested package item, null until set.
 */
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.User
{
    public class PurchasePackageResult : BaseApiResultModel
    {
        public bool IsPass { get; set; }
        public PurchasePackageItemModel PackageItem { get; set; }
    }

    /// <summary>
    /// Each display value is held twice, under En- and Th-suffixed names, so both copies have to be
    /// set; nothing fills one from the other.
    /// </summary>
    public class PurchasePackageItemModel
    {
        public string PackageId { get; set; }

        public string PackageNameEn { get; set; }
        public string PackageNameTh { get; set; }
        public string PackageExpiryTh { get; set; }
        public string PackageExpiryEn { get; set; }
        public string NextBillingDateTh { get; set; }
        public string NextBillingDateEn { get; set; }
        public string DaysLeftEn { get; set; }
        public string DaysLeftTh { get; set; }
    }
}
