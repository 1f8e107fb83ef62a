/*
 * Validates form input by kind and returns a ValidationResponse holding the verdict and an error
 * message. Validate dispatches on ValidateType, and each rule first applies the shared required
 * check when isRequired is set, running its own format checks only if that passes.
 * ValidationResponse objects are mutable and are adjusted in place as each check fails.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;


namespace WELLATRO.App.Util.Helpers
{
    public static class ValidationHelper
    {

        readonly static string _requiredFieldMessage = "Please field out this field.";         
        /// <summary>
        /// Text, and any type outside the four named cases, gets only the required check, so with
        /// isRequired false it always passes.
        /// </summary>
        public static ValidationResponse Validate(ValidateType type, string value, bool isRequired = false, int? minLength = null, int? maxLength = null)
        {
            switch (type)
            {
                case ValidateType.UserName:
                    return ValidateUserName(value, isRequired);
                case ValidateType.Password:
                    return ValidatePassword(value, isRequired);
                case ValidateType.Email:
                    return ValidateEmail(value, isRequired);
                case ValidateType.Phone:
                    return ValidatePhoneNumber(value, isRequired);
                case ValidateType.Text:
                    if(isRequired)
                    {                        
                        return ValidateRequired(value);                        
                    }
                    break;
                default:
                    if (isRequired)
                    {
                        return ValidateRequired(value);
                    }
                    break;
            }
            return new ValidationResponse(true, string.Empty);
        }

        static ValidationResponse ValidateRequired(string value)
        {
            // Whitespace-only input fails; the required message is attached even on success, so
            // callers read it only when IsValid is false.
            return new ValidationResponse(!string.IsNullOrEmpty(value?.Trim()), _requiredFieldMessage);
        }

        /// <summary>
        /// When isRequired is false, a null value counts as empty text and fails the length rule.
        /// </summary>
        static ValidationResponse ValidateUserName(string value, bool isRequired)
        {
            var result = new ValidationResponse(true, string.Empty);
            if(isRequired)
            {
                result = ValidateRequired(value);
            }
            if(result.IsValid)
            {
                // "ab" fails on length; "ab cd" passes the length rule but fails the pattern
                // because of the space; "joe_1" passes.
                if (value == null || value.Length < 4)
                {
                    result.IsValid = false;
                    result.ErrorMessage = "Your user name must be at least 4 characters long.";                    
                }                
                else if (!Regex.IsMatch(value.ToLower(), "^[a-zA-Z0-9_-]+$"))
                {
                    result.IsValid = false;
                    result.ErrorMessage = "User ID must contain only a-z, 0-9, -, _ and no spaces";
                }
            }
            return result;
        }

        static ValidationResponse ValidatePassword(string value, bool isRequired)
        {
            var result = new ValidationResponse(true, string.Empty);
            if (isRequired)
            {
                result = ValidateRequired(value);
            }
            if (result.IsValid)
            {
                // Matched exactly and case-sensitively, so "qwerty" is too simple but "Qwerty"
                // passes.
                List<string> notAllowPasswords = new List<string> { "123456", "123123", "qwerty", "abcdef" };
                // Checks stop at the first failure: at least 6 characters, then only letters,
                // digits and underscore, then the deny list.
                if (value == null || value.Length < 6)
                {
                    result.IsValid = false;
                    result.ErrorMessage = "Your password must be at least 6 characters long";
                }
                else if (!Regex.IsMatch(value, "^[a-zA-Z0-9_]+$"))
                {
                    result.IsValid = false;
                    result.ErrorMessage = "User ID must contain only a-z, 0-9, _ and no spaces";
                }
                else if (notAllowPasswords.Contains(value))
                {
                    result.IsValid = false;
                    result.ErrorMessage = "Password is too simple";
                }
            }
            return result;
        }

        /// <summary>
        /// Only the required check applies; any non-empty text passes.
        /// </summary>
        static ValidationResponse ValidateEmail(string value, bool isRequired)
        {
            var result = new ValidationResponse(true, string.Empty);
            if (isRequired)
            {
                result = ValidateRequired(value);
            }

            return result;
        }

        static ValidationResponse ValidatePhoneNumber(string value, bool isRequired)
        {
            var result = new ValidationResponse(true, string.Empty);
            if (isRequired)
            {
                result = ValidateRequired(value);                
            }   
            // Replaces the generic required message for an empty required field; with isRequired
            // false any number is accepted.
            if(!result.IsValid)
            {
                result.ErrorMessage = "Please enter a phone number";
            }
            return result;
        }
    }

    /// <summary>
    /// The validators change IsValid and ErrorMessage after construction, so one instance reflects
    /// the last failed check.
    /// </summary>
    public class ValidationResponse
    {
        public ValidationResponse(bool isValid, string errorMessage)
        {
            IsValid = isValid;
            ErrorMessage = errorMessage;
        }
        public bool IsValid { get; set; }
        public string ErrorMessage { get; set; }
    }
}
