/*
 * Describes one package offer: ids, display texts, a price string with a separate unit, and
 * several flags that start false.
 */
namespace Torvovo.DataModels
{
    public class PackageItemModel
    {
        public string InAppPurchasesId { get; set; }

        /// <summary>
        /// UserId is a nullable int while PackageId and InAppPurchasesId are strings, so ids here
        /// mix numeric and text forms.
        /// </summary>
        public int? UserId { get; set; }
        public string PackageId { get; set; }
        public string PackageTitle { get; set; }
        public string PackageName { get; set; }
        public string PackageSubtitle { get; set; }
        public string PackageDesc { get; set; }

        public string PackagePrice { get; set; }
        public string PackagePriceUnit { get; set; }

        /// <summary>
        /// IsCurrentPackage and IsRecommended are set per item; nothing here limits how many items
        /// in a list carry them.
        /// </summary>
        public bool IsCurrentPackage { get; set; }
        public bool IsRecommended { get; set; }

        public bool ShowPayButton { get; set; }
        public string AutoRenewType { get; set; }

        public string AutoRenewLink { get; set; }

        public bool IsPackageAIS { get; set; }
        public bool ShowOtpAIS { get; set; }
    }
}
