/*
 * Keys naming display requests; each value equals its field name and matches a method of the
 * display-setting interface.
 */
namespace WELLATRO.App.Util.Consts
{
    public class MessageKeys
    {
        public MessageKeys()
        {
        }

        public static readonly string ForceLandscape = "ForceLandscape";
        public static readonly string UnforceLandscape = "UnforceLandscape";
        public static readonly string ShowToolbarLogo = "ShowToolbarLogo";
        public static readonly string HideToolbarLogo = "HideToolbarLogo";
    }
}
