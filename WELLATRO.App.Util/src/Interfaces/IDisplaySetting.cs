/*
 * Screen display switches in on/off pairs: landscape lock, status bar and toolbar logo.
 */
namespace WELLATRO.App.Util.Interfaces
{
    public interface IDisplaySetting
    {
        void ForceLandscape();
        void UnforceLandscape();
        void HideStatusBar();
        void ShowStatusBar();
        void HideToolbarLogo();
        void ShowToolbarLogo();
    }
}
