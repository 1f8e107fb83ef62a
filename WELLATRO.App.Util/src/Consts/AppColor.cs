/*
 * Exposes the app's named colours as static fields read from the running Application's resource
 * dictionary, so code can use them without a lookup. Every field is filled once, when AppColor is
 * first touched, so Application.Current must already exist with all these keys loaded. A missing
 * key or a value that is not a Color fails the whole type initializer with a
 * TypeInitializationException, and later changes to the resources are not seen.
 */
using Xamarin.Forms;

namespace WELLATRO.App.Util.Consts
{
    public class AppColor
    {
        /// <summary>
        /// Instances carry no state; every member is static.
        /// </summary>
        public AppColor()
        {
        }

        public readonly static Color BlackColor = (Color)Application.Current.Resources["BlackColor"];
        public readonly static Color BackgroundColor = (Color)Application.Current.Resources["BackgroundColor"];
        public readonly static Color SecondaryBackgroundColor = (Color)Application.Current.Resources["SecondaryBackgroundColor"];
        public readonly static Color BackgroundGrayColor = (Color)Application.Current.Resources["BackgroundGrayColor"];                  
        public readonly static Color MenuBackgroundColor = (Color)Application.Current.Resources["MenuBackgroundColor"];
        public readonly static Color MenuTextColor = (Color)Application.Current.Resources["MenuTextColor"];
        public readonly static Color SubMenuTextColor = (Color)Application.Current.Resources["SubMenuTextColor"];
        public readonly static Color WhiteColor = (Color)Application.Current.Resources["WhiteColor"];
        public readonly static Color PrimaryColor = (Color)Application.Current.Resources["PrimaryColor"];
        public readonly static Color SecondaryColor = (Color)Application.Current.Resources["SecondaryColor"];
        public readonly static Color PopupBackgroundColor = (Color)Application.Current.Resources["PopupBackgroundColor"];
        public readonly static Color GrayTextColor = (Color)Application.Current.Resources["GrayTextColor"];
        public readonly static Color DarkGrayTextColor = (Color)Application.Current.Resources["DarkGrayTextColor"];
        public readonly static Color DefaultLabelColor = (Color)Application.Current.Resources["DefaultLabelColor"];
        public readonly static Color ErrorLabelColor = (Color)Application.Current.Resources["ErrorLabelColor"];
        public readonly static Color ErrorBackgroundColor = (Color)Application.Current.Resources["ErrorBackgroundColor"];
        public readonly static Color SuccessLabelColor = (Color)Application.Current.Resources["SuccessLabelColor"];
        public readonly static Color SuccessBackgroundColor = (Color)Application.Current.Resources["SuccessBackgroundColor"];
        
        /// <summary>
        /// EntryExtension.SetError switches an entry between EntryBackgroundColor and
        /// EntryErrorBackgroundColor as its validation state changes.
        /// </summary>
        public readonly static Color EntryTextColor = (Color)Application.Current.Resources["EntryTextColor"];
        public readonly static Color EntryBackgroundColor = (Color)Application.Current.Resources["EntryBackgroundColor"];
        public readonly static Color EntryPlaceholderColor = (Color)Application.Current.Resources["EntryPlaceholderColor"];
        public readonly static Color EntryErrorBackgroundColor = (Color)Application.Current.Resources["EntryErrorBackgroundColor"];

        public readonly static Color FormLabelTextColor = (Color)Application.Current.Resources["FormLabelTextColor"];

    }
}
