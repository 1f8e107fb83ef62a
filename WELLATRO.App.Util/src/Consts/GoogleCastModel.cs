/*
 * An empty class with only a parameterless constructor and no other members.
 */
namespace WELLATRO.App.Util.Consts
{
    public class GoogleCastModel
    {
        public GoogleCastModel()
        {
        }
    }
}
