/*
 * Extends the slider item with view and follower counts held as text, three description lines, a
 * background image and an IsAllowed flag.
 */
namespace Torvovo.DataModels
{
    public class LiveTvSliderContentItemModel : SliderContentItemModel
    {
        public string TotalViews { get; set; }
        public string TotalFollowers { get; set; }
        public string SliderDescLine1 { get; set; }
        public string SliderDescLine2 { get; set; }
        public string SliderDescLine3 { get; set; }
        public string SliderBackgroundImage { get; set; }
        public bool IsAllowed { get; set; }
    }
}
