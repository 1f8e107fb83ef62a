using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using Stubs.Platform;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Torvovo.Tests
{
    /// <summary>
    /// Every run keeps its files (settings, install id, database) in a fresh folder, starts the
    /// platform as the app does, and the API server stand-in on a free loopback port.
    /// </summary>
    internal static class TestEnvironment
    {
        internal static ApiServer.ApiServer Server { get; private set; }

        internal static string ServerUrl { get; private set; }

        [ModuleInitializer]
        internal static void Start()
        {
            var folder = Path.Combine(Path.GetTempPath(), "torvovo-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("TORVOVO_DATA_DIR", folder);
            PlatformStandIn.Start();

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            ServerUrl = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            Server = new ApiServer.ApiServer(ServerUrl);
            Server.Start();
            Environment.SetEnvironmentVariable("TORVOVO_API_URL", ServerUrl);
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
