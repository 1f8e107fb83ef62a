/*
 * Tests the Entry validation extensions. A failed check sets the entry's background to
 * AppColor.EntryErrorBackgroundColor and shows the message in the label, and a check that passes
 * restores EntryBackgroundColor and hides the label.
 */
using WELLATRO.App.Util.Consts;
using WELLATRO.App.Util.Extensions;
using WELLATRO.App.Util.Helpers;
using Xamarin.Forms;
using Xunit;

namespace Torvovo.Tests
{
    public class EntryValidationTests
    {
        [Fact]
        public void Entry_gets_the_error_background_and_the_label_the_message_until_it_is_valid()
        {
            var entry = new Entry { Text = "abc" };
            var label = new Label();

            // "abc" has three characters, fewer than the six that the message asks for.
            Assert.False(entry.Validate(ValidateType.Password, true, label));
            Assert.Equal(AppColor.EntryErrorBackgroundColor, entry.BackgroundColor);
            Assert.True(label.IsVisible);
            Assert.Equal("Your password must be at least 6 characters long", label.Text);

            entry.Text = "secret_1";
            Assert.True(entry.Validate(ValidateType.Password, true, label));
            Assert.Equal(AppColor.EntryBackgroundColor, entry.BackgroundColor);
            Assert.False(label.IsVisible);
            // The two colours have to differ, or the colour checks above would pass with no change
            // at all.
            Assert.NotEqual(AppColor.EntryErrorBackgroundColor, AppColor.EntryBackgroundColor);
        }

        [Fact]
        public void Full_name_marks_each_entry_and_shows_the_first_name_message()
        {
            var firstName = new Entry { Text = "Ann" };
            // The last name is a single space, and it has to count as empty.
            var lastName = new Entry { Text = " " };
            var label = new Label();

            Assert.False(EntryExtension.FullNameValidate(firstName, lastName, true, label));
            Assert.Equal(AppColor.EntryBackgroundColor, firstName.BackgroundColor);
            // Each entry is marked on its own: the filled first name keeps the normal background.
            Assert.Equal(AppColor.EntryErrorBackgroundColor, lastName.BackgroundColor);
            Assert.True(label.IsVisible);
            // The message text is compared exactly as it stands.
            Assert.Equal("Please field out this field.", label.Text);

            lastName.Text = "Lee";
            Assert.True(EntryExtension.FullNameValidate(firstName, lastName, true, label));
            Assert.False(label.IsVisible);
        }

        [Fact]
        public void Confirm_password_must_equal_the_password()
        {
            var password = new Entry { Text = "secret_1" };
            var confirm = new Entry { Text = "secret_2" };
            var label = new Label();

            Assert.False(confirm.ConfirmPasswordValidate(password, true, label));
            Assert.Equal(AppColor.EntryErrorBackgroundColor, confirm.BackgroundColor);
            Assert.Equal("These passwords don't match. Try again?", label.Text);

            confirm.Text = "secret_1";
            Assert.True(confirm.ConfirmPasswordValidate(password, true, label));
            Assert.Equal(AppColor.EntryBackgroundColor, confirm.BackgroundColor);
            Assert.False(label.IsVisible);
            // A passing check clears the label's text as well as hiding it.
            Assert.Equal("", label.Text);
        }
    }
}
