/*
 * Supplies the path of the local database file as a string.
 */
namespace WELLATRO.App.Util.Interfaces
{
    public interface IFileHelper
    {
		string GetLocalDbPath();
    }
}
