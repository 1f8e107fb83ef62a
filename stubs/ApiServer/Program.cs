// Starts the API server stand-in: dotnet run --project stubs/ApiServer -- http://127.0.0.1:5080/
using System;
using System.Threading;

namespace Torvovo.ApiServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
            using (var server = new ApiServer(prefix))
            {
                server.Start();
                Console.WriteLine($"Torvovo API stand-in listening on {prefix}");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
