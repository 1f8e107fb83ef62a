/*
 * Carries the same four title and stream fields as PlayerPageResult, declared again rather than
 * shared, plus a channel icon and a favorite flag.
 */
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.LiveTv
{
    public class LivePlayerPageResult : BaseApiResultModel
    {
        public int Id { get; set; }
        public string TitleName { get; set; }
        public string VideoUrl { get; set; }
        public string ContentHash { get; set; }

        public string ChannelIcon { get; set; }
        public bool IsFavorite { get; set; }
    }
}
