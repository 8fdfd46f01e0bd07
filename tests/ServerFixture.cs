using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Carbonscape.Tests
{
    /// <summary>Starts the server stand-in on a free loopback port for the tests of one collection.</summary>
    public sealed class ServerFixture : IDisposable
    {
        public const string ApiKey = "cs-demo-api-key-4b7f2e91";
        private readonly Process _server;

        public ServerFixture() : this(FreePort())
        {
        }

        /// <summary>A server on a given port, so a test can stop it and start it again at the same address.</summary>
        internal ServerFixture(int port)
        {
            Url = "http://127.0.0.1:" + port;
            var bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'));
            var root = bin.Parent.Parent.Parent.Parent.FullName;
            var dll = Path.Combine(root, "stubs", "CarbonscapeServer", "bin", bin.Parent.Name, "net10.0", "CarbonscapeServer.dll");
            var start = new ProcessStartInfo("dotnet", $"\"{dll}\" --urls {Url}") { UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables.Remove("LD_PRELOAD");
            _server = Process.Start(start);
            var ready = new ManualResetEventSlim();
            _server.OutputDataReceived += (s, e) => { if (e.Data?.Contains("Now listening") == true) ready.Set(); };
            _server.BeginOutputReadLine();
            if (!ready.Wait(30000)) throw new TimeoutException("The server stand-in did not start");
        }

        public string Url { get; }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            _server.Kill();
            _server.Dispose();
        }
    }

    /// <summary>Tests that sign in share one collection: AuthConfig is static and port 7890 is fixed.</summary>
    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
