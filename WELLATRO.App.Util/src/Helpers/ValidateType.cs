/*
 * Kinds of input to validate: user name, password, email, phone or free text.
 */
namespace WELLATRO.App.Util.Helpers
{
    public enum ValidateType
    {
        UserName,
        Password,
        Email,
        Phone,
        Text
    }
}
