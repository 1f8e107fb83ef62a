/*
 * Holds the root address for API calls and a response buffer size limit.
 */
namespace WELLATRO.App.Util.Consts
{
    public static class ApiConfiguration
    {
        public const string RootApiUrl = "https://appservices-live.torvovo.example/";
        public const int MaxResponseContentBufferSize = 256000;
    }
}
