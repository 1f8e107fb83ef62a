/*
 * Repeats the profile fields of UserProfilePageResult with a success flag; UserId is nullable, so
 * an unset id reads null rather than 0.
 */
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.User
{
    public class SaveUserProfileResult : BaseApiResultModel
    {
        public bool IsPass { get; set; }

        public int? UserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string PhoneNo { get; set; }
        public bool ReceiveNewsletter { get; set; }
    }

}
