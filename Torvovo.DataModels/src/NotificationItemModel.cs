/*
 * Holds one notification as six strings, including its date as text, so sorting by date needs
 * parsing first.
 */
namespace Torvovo.DataModels
{
    public class NotificationItemModel
    {
        public string NotificateTitle { get; set; }
        public string NotificateText { get; set; }
        public string NotificateImage { get; set; }
        public string NotificateLinkType { get; set; }
        public string NotificateLinkTarget { get; set; }
        public string NotificateDate { get; set; }
    }
}
