// Part of the package stand-ins: the folder where they keep what the real packages keep on the
// phone (settings, the install id). TORVOVO_DATA_DIR moves it.
using System;
using System.IO;

namespace Stubs.Packages
{
    public static class StandInFiles
    {
        public static string PathOf(string fileName)
        {
            var folder = Environment.GetEnvironmentVariable("TORVOVO_DATA_DIR");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "torvovo");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, fileName);
        }
    }
}
