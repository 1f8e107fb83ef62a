/*
 * Has the same user field and four flags as AccountResult, declared again rather than inherited
 * from it.
 */
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.User
{
    public class AisVerifyOtpResult : BaseApiResultModel
    {
        public UserInfoModel User { get; set; }

        public bool NotVerify { get; set; }
        public bool NoAccount { get; set; }
        public bool NoPhoneNo { get; set; }
        public bool IsPass { get; set; }

    }
}
