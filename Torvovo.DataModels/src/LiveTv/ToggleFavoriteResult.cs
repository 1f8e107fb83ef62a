/*
 * Reports a toggle through four independent flags; the type does not stop IsAdded and IsRemoved
 * from both being true.
 */
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.LiveTv
{
    public class ToggleFavoriteResult : BaseApiResultModel
    {
        public bool IsPass { get; set; }

        public bool IsAdded { get; set; }
        public bool IsRemoved { get; set; }

        public bool IsFavorite { get; set; }
    }
}
