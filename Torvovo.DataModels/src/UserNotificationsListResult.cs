/*
 * Splits notifications into two lists, new and read, each holding NotificationItemModel items and
 * each null until assigned.
 */
using System.Collections.Generic;
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels
{
    public class UserNotificationsListResult : BaseApiResultModel
    {
        public List<NotificationItemModel> NewMessages { get; set; }
        public List<NotificationItemModel> ReadMessages { get; set; }
    }
}
