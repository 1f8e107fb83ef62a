/*
 * Cast media playback states; Idle, as the first member, is the enum's default value.
 */
using WELLATRO.App.Util.Models;

namespace WELLATRO.App.Util.Interfaces
{
    public enum CastMediaPlayerState
    {
        Idle,
        Playing,
        Paused,
        Unknown,
        Buffering,
        Loading
    }
}
