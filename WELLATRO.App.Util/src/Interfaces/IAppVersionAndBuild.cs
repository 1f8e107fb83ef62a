/*
 * Reports the app's version and build numbers, both returned as strings.
 */
namespace WELLATRO.App.Util.Interfaces
{
    public interface IAppVersionAndBuild
    {
        string GetVersionNumber();
        string GetBuildNumber();
    }
}
