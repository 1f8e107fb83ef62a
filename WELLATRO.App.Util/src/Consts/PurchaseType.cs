/*
 * String tags naming the purchase channel: Play Store, App Store or AISMobile.
 */
namespace WELLATRO.App.Util.Consts
{
    public static class PurchaseType
    {
        public static readonly string PlayStore = "playstore";
        public static readonly string AppStore = "appstore";
        public static readonly string AISMobile = "aismobile";
    }
}
