/*
 * Reports a toggle through IsPass, IsAdded and IsRemoved, three independent flags that default to
 * false.
 */
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.Title
{
    public class ToggleMyListResult : BaseApiResultModel
    {
        public bool IsPass { get; set; }

        public bool IsAdded { get; set; }
        public bool IsRemoved { get; set; }
    }
}
