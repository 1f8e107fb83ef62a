// Stand-in for the Xam.Plugins.Settings package, which no registry here serves: string settings
// kept in a small JSON file, so that a value lasts from one run to the next.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Plugin.Settings.Abstractions;
using Stubs.Packages;

namespace Plugin.Settings.Abstractions
{
    /// <summary>
    /// Only string values are here, while the package's interface also has typed overloads, such as
    /// bool and int, with an optional file name.
    /// </summary>
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);

        bool AddOrUpdateValue(string key, string value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new FileSettings();

        private class FileSettings : ISettings
        {
            private readonly object _lock = new object();

            public string GetValueOrDefault(string key, string defaultValue)
            {
                lock (_lock)
                {
                    return Load().TryGetValue(key, out var value) ? value : defaultValue;
                }
            }

            public bool AddOrUpdateValue(string key, string value)
            {
                lock (_lock)
                {
                    var values = Load();
                    values[key] = value;
                    File.WriteAllText(StandInFiles.PathOf("settings.json"), JsonSerializer.Serialize(values));
                    return true;
                }
            }

            private static Dictionary<string, string> Load()
            {
                var path = StandInFiles.PathOf("settings.json");
                return File.Exists(path)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                    : new Dictionary<string, string>();
            }
        }
    }
}
