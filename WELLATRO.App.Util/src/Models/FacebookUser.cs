/*
 * Holds the profile and token of a user signed in with Facebook, set through the constructor.
 */
namespace WELLATRO.App.Util.Models
{
    public class FacebookUser
    {
        /// <summary>
        /// The imageUrl argument is stored in Picture; Id may be null.
        /// </summary>
        public FacebookUser(long? id, string token, string firstName, string lastName, string email, string imageUrl)
        {
            Id = id;
            Token = token;
            FirstName = firstName;
            LastName = lastName;
            Email = email;
            Picture = imageUrl;
        }

        public long? Id { get; set; }

        public string Token { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        public string Picture { get; set; }
    }
}
