/*
 * Adds two independent CategoryItemModel slots to the shared result fields, each null until
 * assigned.
 */
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.Home
{
    public class GetNewReleasesResult : BaseApiResultModel
    {
        public CategoryItemModel NewMovie { get; set; }
        public CategoryItemModel NewEpisode { get; set; }
    }
}
