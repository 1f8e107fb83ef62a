/*
 * String tags for the three ways auto-renewal can be handled: in-app, API toggle or link.
 */
namespace WELLATRO.App.Util.Consts
{
    public static class AutoRenewType
    {
        public static readonly string InApp = "in-app";
        public static readonly string ApiToggle = "api-toggle";
        public static readonly string Link = "link";
    }
}
