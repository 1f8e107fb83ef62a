/*
 * Reports IsPass, On and Off as three independent flags; nothing keeps On and Off from both being
 * true.
 */
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.User
{
    public class ToggleAutoRenewResult : BaseApiResultModel
    {
        public bool IsPass { get; set; }
        public bool On { get; set; }
        public bool Off { get; set; }
    }

}
