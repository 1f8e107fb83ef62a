using System;
using System.IO;
using System.Runtime.CompilerServices;
using Stubs.Platform;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Torvovo.Tests
{
    /// <summary>
    /// Every run keeps its files (settings, install id, database) in a fresh folder, and starts the
    /// platform as the app does.
    /// </summary>
    internal static class TestEnvironment
    {
        [ModuleInitializer]
        internal static void Start()
        {
            var folder = Path.Combine(Path.GetTempPath(), "torvovo-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("TORVOVO_DATA_DIR", folder);
            PlatformStandIn.Start();
        }

        internal static string CaptureConsole(Action action)
        {
            var original = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(original);
            }
            return writer.ToString();
        }
    }
}
