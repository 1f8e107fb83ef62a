/*
 * Holds one person as a numeric id plus name, role, subtitle and image strings.
 */
namespace Torvovo.DataModels
{
    public class PersonInfoItemModel
    {
        public int PersonId { get; set; }
        public string PersonName { get; set; }
        public string PersonRoleName { get; set; }
        public string PersonSubTitle { get; set; }
        public string PersonImage { get; set; }
    }
}
