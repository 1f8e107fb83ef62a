/*
 * Lists package offers alongside a summary of the current package. The summary is flat strings and
 * one flag rather than a PackageItemModel, so it is filled separately from the list.
 */
using System.Collections.Generic;
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.User
{
    public class PackagesPageResult : BaseApiResultModel
    {
        public IEnumerable<PackageItemModel> Packages { get; set; }

        public string PackageName { get; set; }
        public string PackageDaysLeft { get; set; }
        public string PackageExpiry { get; set; }
        public string PackageType { get; set; }
        public bool PackageRecurring { get; set; }
        public string NextBillingDate { get; set; }
        public string PaymentMethod { get; set; }
    }
}
