/*
 * Message type strings from the cast receiver's callback channel, covering time updates, play
 * state, load, finish, volume requests, emptied, seek and sender connection.
 */
namespace WELLATRO.App.Util.Consts
{
    public static class CastReceiverCallbackType
    {
        /// <summary>
        /// Declared const, so each value can serve as a switch case label.
        /// </summary>
        public const string UpdateTime = "TIME_UPDATE";
        public const string PlayState = "PLAY_STATE";
        public const string OnLoaded = "LOADED";
        public const string OnPlaybackEnded = "MEDIA_FINISHED";
        public const string OnVolumeChanged = "REQUEST_VOLUME_CHANGE";
        public const string Emptied = "EMPTIED";
        public const string OnSeeked = "SEEKED";
        public const string OnSenderConnected = "SENDER_CONNECTED";
    }
}
