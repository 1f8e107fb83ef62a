/*
 * Adds only a success flag, false by default, to the shared result fields.
 */
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.User
{
    public class CancelMembershipResult : BaseApiResultModel
    {
        public bool IsPass { get; set; }
    }

}
