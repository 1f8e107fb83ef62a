/*
 * Holds a user's identity, package and session as strings. UserId is text here, while the profile
 * and package models carry it as int?.
 */
namespace Torvovo.DataModels
{
    public class UserInfoModel
    {
        public string UserId { get; set; }
        public string PhoneNo { get; set; }
        public string FullName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Package { get; set; }
        public string SessionId { get; set; }
    }
}
