/*
 * Validates Xamarin.Forms Entry text through ValidationHelper and shows the outcome on screen: the
 * entry background switches to the error colour and an optional label shows the message. Each
 * method returns whether the input is valid, so callers can combine several checks before
 * submitting a form.
 */
using Xamarin.Forms;

using WELLATRO.App.Util.Helpers;
using WELLATRO.App.Util.Consts;

namespace WELLATRO.App.Util.Extensions
{
    public static class EntryExtension
    {
        /// <summary>
        /// The label text is always overwritten, but the label is visible only when validation
        /// failed.
        /// </summary>
        public static bool Validate(this Entry entry, ValidateType type, bool isRequired = false, Label errMessageLable = null)
        {
            var result = ValidationHelper.Validate(type, entry.Text, isRequired);
            entry.SetError(!result.IsValid);

            if (errMessageLable != null)
            {
                errMessageLable.IsVisible = !result.IsValid;
                errMessageLable.Text = result.ErrorMessage;
            }
            return result.IsValid;
        }


        /// <summary>
        /// A plain static helper, not an extension; both entries are checked as plain text, the
        /// label shows if either fails, and the result is true only when both pass.
        /// </summary>
        public static bool FullNameValidate(Entry firstNameEntry, Entry lastNameEntry, bool isRequired = false, Label errMessageLable = null)
        {
            var resultFirstName = ValidationHelper.Validate(ValidateType.Text, firstNameEntry.Text, isRequired);
            var resultLastName = ValidationHelper.Validate(ValidateType.Text, lastNameEntry.Text, isRequired);
            firstNameEntry.SetError(!resultFirstName.IsValid);
            lastNameEntry.SetError(!resultLastName.IsValid);

            if (errMessageLable != null)
            {
                errMessageLable.IsVisible = !resultFirstName.IsValid || !resultLastName.IsValid;
                errMessageLable.Text = resultFirstName.ErrorMessage;
            }
            return resultFirstName.IsValid && resultLastName.IsValid;
        }

        public static bool ConfirmPasswordValidate(this Entry entry, Entry passwordEntry, bool isRequired = false, Label errMessageLable = null)
        {
            var result = new ValidationResponse(true, string.Empty);

            // Ordinal string comparison, so two empty or two null entries count as matching.
            if (passwordEntry.Text != entry.Text)
            {
                entry.SetError(true);

                if (errMessageLable != null)
                {
                    errMessageLable.IsVisible = true;
                    errMessageLable.Text = "These passwords don't match. Try again?";
                }
                result.IsValid = false;
            }
            else
            {
                entry.SetError(false);

                if (errMessageLable != null)
                {
                    errMessageLable.IsVisible = false;
                    errMessageLable.Text = "";
                }
            }
            return result.IsValid;
        }

        static void SetError(this Entry entry, bool isError)
        {
            entry.BackgroundColor =  isError ? AppColor.EntryErrorBackgroundColor : AppColor.EntryBackgroundColor;
        }
    }
}
