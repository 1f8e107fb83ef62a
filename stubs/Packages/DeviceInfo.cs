// Stand-in for the Xam.Plugin.DeviceInfo package, which no registry here serves: the members that
// BaseService reads, filled from this machine instead of a phone.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Plugin.DeviceInfo
{
    public class CrossDeviceInfo
    {
        public static CrossDeviceInfo Current { get; } = new CrossDeviceInfo();

        /// <summary>
        /// Id comes from the machine-id file or the host name here, where the package gives the
        /// phone's own identifier.
        /// </summary>
        public string Id { get; } = ReadMachineFile("/etc/machine-id", Environment.MachineName);
        public string Platform { get; } = Environment.OSVersion.Platform.ToString();
        public string VersionNumber { get; } = Environment.OSVersion.Version.ToString();
        public string Manufacturer { get; } = ReadMachineFile("/sys/class/dmi/id/sys_vendor", "unknown");
        public string DeviceName { get; } = Environment.MachineName;
        public string Model { get; } = ReadMachineFile("/sys/class/dmi/id/product_name", RuntimeInformation.OSArchitecture.ToString());

        private static string ReadMachineFile(string path, string fallback)
        {
            try
            {
                var text = File.Exists(path) ? File.ReadAllText(path).Trim() : string.Empty;
                return text.Length > 0 ? text : fallback;
            }
            catch (Exception)
            {
                return fallback;
            }
        }
    }
}
