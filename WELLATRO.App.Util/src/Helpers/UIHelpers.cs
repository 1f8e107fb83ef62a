/*
 * Computes image and item heights for continue-watching items from their width.
 */
using WELLATRO.App.Util.Helpers;
using Xamarin.Forms;

namespace WELLATRO.App.Util.Helpers
{
    public static class UIHelpers
    {
        public static double GetContinueWatchingItemHeight(bool isPhone, double? width)
        {
            var itemHeight = 0.0;
            // Adds room below the image, so a default tablet item is 135 + 50 = 185.
            if (isPhone)
            {
                itemHeight = GetContinueWatchingImageHeight(isPhone, width) + 35;
            }
            else
            {
                itemHeight = GetContinueWatchingImageHeight(isPhone, width) + 50;
            }
            return itemHeight;
        }

        public static double GetContinueWatchingImageHeight(bool isPhone, double? width)
        {
            // A missing or non-positive width falls back to 195 on phones or 240 otherwise; the
            // height is width × 0.5625 (9/16), so 240 gives 135.
            if(width==null || width<=0)
            {
                width = isPhone ? 195 : 240;                
            }

            return width.Value * 0.5625;
        }
    }
}
