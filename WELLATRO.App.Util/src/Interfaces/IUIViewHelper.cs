/*
 * Supplies session, device and user-agent strings, updates now-playing info with a title and
 * image, and checks AirPlay connection.
 */
namespace WELLATRO.App.Util.Interfaces
{
    public interface IUIViewHelper
    {
        string GetUserSessionId();
        string GetDeviceId();
        string GetUserAgent();
        void UpdateNowPlayingInfo(string title, string imageUrl);
        bool IsAirPlayConnected();
    }
}
