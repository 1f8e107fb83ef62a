/*
 * Extends the shared result base with a user record and four independent flags; every flag starts
 * false and User starts null.
 */
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.Account
{
    public class AccountResult : BaseApiResultModel
    {
        public UserInfoModel User { get; set; }
        public bool NotVerify { get; set; }
        public bool NoAccount { get; set; }
        public bool NoPhoneNo { get; set; }
        public bool IsPass { get; set; }

    }
}
