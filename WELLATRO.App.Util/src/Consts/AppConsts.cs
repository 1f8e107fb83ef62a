/*
 * Gathers fixed app settings: the local database file name, display title, web address, cast
 * receiver identity, per-platform app secrets and two custom cast message namespaces.
 */
namespace WELLATRO.App.Util.Consts
{
    public static class AppConsts
    {
        public const string DbName = "bflixapp2.db3";
        public const string AppTitle = "Torvovo";
        public const string TorvovoWebUrl = "https://torvovo.example";
        /// <summary>
        /// Static readonly rather than const, so callers read the value at run time instead of
        /// compiling it into their own code.
        /// </summary>
        public static readonly string ChromecastReceiverAppId = "YOUR_CHROMECAST_RECEIVER_APP_ID";

        public static readonly string AppCenterAndroidId = "YOUR_APPCENTER_ANDROID_APP_SECRET";
        public static readonly string AppCenteriOsId = "YOUR_APPCENTER_IOS_APP_SECRET";

        //callback receiver from client app
        public static readonly string CustomCallbackMsgNamespace  = "urn:x-cast:com.priletix.torvovo.callback";
        /// <summary>
        /// Pairs with the callback namespace above; both use the urn:x-cast form that custom Cast
        /// message channels use.
        /// </summary>
        public static readonly string CustomReceiverMsgNamespace  = "urn:x-cast:com.priletix.torvovo.receiver";
    }
}
