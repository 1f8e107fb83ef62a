/*
 * Adds two single categories and a channel list; the list is a List, so callers can index into it
 * and modify it.
 */
using System.Collections.Generic;
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.LiveTv
{
    public class LiveTvPageResult : BaseApiResultModel
    {
        public CategoryItemModel TorvovoCategory { get; set; }

        public CategoryItemModel PoppularCategory { get; set; }

        public List<LiveTvSliderContentItemModel> Channels { get; set; }
    }
}
