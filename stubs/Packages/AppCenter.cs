// Stand-in for the Microsoft.AppCenter, .Analytics and .Crashes packages, which no registry here
// serves: the install id is made once and kept, and events and errors are written on the console
// with their properties instead of being sent to the analytics service.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Stubs.Packages;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static Task<Guid?> GetInstallIdAsync()
        {
            var path = StandInFiles.PathOf("installid");
            if (!File.Exists(path) || !Guid.TryParse(File.ReadAllText(path), out var installId))
            {
                installId = Guid.NewGuid();
                File.WriteAllText(path, installId.ToString());
            }
            return Task.FromResult<Guid?>(installId);
        }

        internal static string Describe(IDictionary<string, string> properties)
        {
            return properties == null ? "{}" : "{" + string.Join(", ", properties.Select(p => p.Key + "=" + p.Value)) + "}";
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            Console.WriteLine($"[Analytics] {name} {AppCenter.Describe(properties)}");
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            Console.WriteLine($"[Crashes] {exception.GetType().Name}: {exception.Message} {AppCenter.Describe(properties)}");
        }
    }
}
