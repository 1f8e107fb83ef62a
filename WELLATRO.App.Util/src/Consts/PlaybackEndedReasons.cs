/*
 * Const strings for why playback ended, from end of stream and error to stop, interruption, skip
 * and break switch.
 */
namespace WELLATRO.App.Util.Consts
{
    public static class PlaybackEndedReasons
    {
        public const string EndOfStream = "END_OF_STREAM";
        public const string Error = "ERROR";
        public const string Stopped = "STOPPED";
        public const string Interrupted = "INTERRUPTED";
        public const string Skipped = "SKIPPED";
        public const string BreakSwitch = "BREAK_SWITCH";
    }
}
