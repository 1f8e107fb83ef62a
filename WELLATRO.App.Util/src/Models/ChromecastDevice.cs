/*
 * Plain data holder describing a Chromecast device: identity, version, display name, network
 * address and port, and status text.
 */
namespace WELLATRO.App.Util.Models
{
    public class ChromecastDevice
    {
        public string DeviceId { get; set; }

        public string DeviceVersion { get; set; }

        public string FriendlyName { get; set; }

        public string IpAddress { get; set; }

        public bool IsOnLocalNetwork { get; set; }

        public string ModelName { get; set; }

        public string StatusText { get; set; }

        public string UniqueId { get; set; }

        public int ServicePort { get; set; }
    }
}
