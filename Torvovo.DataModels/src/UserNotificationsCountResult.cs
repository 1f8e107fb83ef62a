/*
 * Adds a success flag and an unread count held as a string, so arithmetic on it needs parsing
 * first.
 */
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels
{
    public class UserNotificationsCountResult : BaseApiResultModel
    {
        public bool IsPass { get; set; }
        public string UnreadCount { get; set; }
    }
}
