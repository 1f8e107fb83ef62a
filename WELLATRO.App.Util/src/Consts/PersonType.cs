/*
 * String tags for the roles a person can hold on a title: actor, writer, director or creator.
 */
namespace WELLATRO.App.Util.Consts
{
    public class PersonType
    {
        public PersonType()
        {
        }

        public static readonly string Actor = "actor";
        public static readonly string Writer = "writer";
        public static readonly string Director = "director";
        public static readonly string Creator = "creator";
    }
}
