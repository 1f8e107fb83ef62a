/*
 * Adds a single phone number string to the shared result fields.
 */
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.User
{
    public class AisSendOtpResult : BaseApiResultModel
    {
        public string PhoneNo { get; set; }
    }
}
