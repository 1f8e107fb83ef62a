/*
 * Const player state strings; unlike CastMediaPlayerState they include waiting, stalled, emptied
 * and ended, and lack idle, unknown and loading.
 */
namespace WELLATRO.App.Util.Consts
{
    public static class PlayerStates
    {
        public const string Playing = "PLAYING";
        public const string Buffering = "BUFFERING";
        public const string Paused = "PAUSED";
        public const string Waiting = "WAITING";
        public const string Stalled = "STALLED";
        public const string Emptied = "EMPTIED";
        public const string Ended = "ENDED";
    }
}
