/*
 * Adds one sequence of slider items to the shared result fields; it stays null until assigned.
 */
using System.Collections.Generic;
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.Home
{
    public class GetMainSlidersResult : BaseApiResultModel
    {
        public IEnumerable<SliderContentItemModel> MainSliders { get; set; }
    }
}
