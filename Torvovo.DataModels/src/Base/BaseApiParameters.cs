/*
 * Holds five per-request context strings for derived parameter types; it is abstract, so it is
 * only created through a subclass, and each value starts null.
 */
namespace Torvovo.DataModels.Base
{
    public abstract class BaseApiParameters
    {
        public string SessionId { get; set; }
        public string DeviceId { get; set; }
        public string UserAgent { get; set; }
        public string Language { get; set; }
        public string AppCenterInstallId { get; set; }
    }
}
