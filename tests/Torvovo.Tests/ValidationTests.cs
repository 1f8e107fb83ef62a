/*
 * Checks ValidationHelper.Validate for each field type, giving the expected validity and exact
 * message for each input. The third argument marks the field as required. Empty, blank and null
 * values get the "Please field out this field." message only when the field is required. The tests
 * also pin the order of the rules: length first, then allowed characters, then, for passwords, a
 * blocked list.
 */
using WELLATRO.App.Util.Helpers;
using Xunit;

namespace Torvovo.Tests
{
    public class ValidationTests
    {
        /// <summary>
        /// The message is compared only for invalid results, so valid cases pass string.Empty just
        /// to fill the argument.
        /// </summary>
        private static void AssertResult(bool isValid, string message, ValidationResponse result)
        {
            Assert.Equal(isValid, result.IsValid);
            if (!isValid)
                Assert.Equal(message, result.ErrorMessage);
        }

        [Fact]
        public void Each_field_type_gives_its_rule_message()
        {
            AssertResult(true, string.Empty, ValidationHelper.Validate(ValidateType.UserName, "john_doe", true));
            AssertResult(false, "Your password must be at least 6 characters long", ValidationHelper.Validate(ValidateType.Password, "abc", true));
            AssertResult(false, "Please enter a phone number", ValidationHelper.Validate(ValidateType.Phone, "", true));
            // A value of only spaces counts as empty for a required field.
            AssertResult(false, "Please field out this field.", ValidationHelper.Validate(ValidateType.Email, "  ", true));
            AssertResult(false, "Please field out this field.", ValidationHelper.Validate(ValidateType.Text, null, true));
        }

        [Fact]
        public void User_name_rules_run_length_then_characters()
        {
            AssertResult(false, "Please field out this field.", ValidationHelper.Validate(ValidateType.UserName, "", true));
            AssertResult(false, "Your user name must be at least 4 characters long.", ValidationHelper.Validate(ValidateType.UserName, "abc"));
            AssertResult(false, "User ID must contain only a-z, 0-9, -, _ and no spaces", ValidationHelper.Validate(ValidateType.UserName, "john doe"));
            AssertResult(true, string.Empty, ValidationHelper.Validate(ValidateType.UserName, "John-Doe"));
            // Unlike the optional phone, email and text fields, a null user name is not let
            // through when optional; it fails the length rule.
            AssertResult(false, "Your user name must be at least 4 characters long.", ValidationHelper.Validate(ValidateType.UserName, null));
        }

        [Fact]
        public void Password_rules_run_length_then_characters_then_the_blocked_list()
        {
            // A space fails the character rule, and that rule's message is compared word for word.
            AssertResult(false, "User ID must contain only a-z, 0-9, _ and no spaces", ValidationHelper.Validate(ValidateType.Password, "pass word"));
            // The blocked list matches case by case, so "qwerty" is blocked while "QWERTY" passes.
            AssertResult(false, "Password is too simple", ValidationHelper.Validate(ValidateType.Password, "qwerty"));
            AssertResult(true, string.Empty, ValidationHelper.Validate(ValidateType.Password, "QWERTY"));
            AssertResult(false, "Your password must be at least 6 characters long", ValidationHelper.Validate(ValidateType.Password, null));
        }

        [Fact]
        public void Fields_that_are_not_required_pass_empty()
        {
            AssertResult(true, string.Empty, ValidationHelper.Validate(ValidateType.Phone, ""));
            AssertResult(true, string.Empty, ValidationHelper.Validate(ValidateType.Email, null));
            AssertResult(true, string.Empty, ValidationHelper.Validate(ValidateType.Text, null));
            AssertResult(true, string.Empty, ValidationHelper.Validate(ValidateType.Phone, "0812345678", true));
        }
    }
}
