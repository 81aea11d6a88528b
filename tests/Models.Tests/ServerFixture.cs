using GameServer;
using System;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Models.Tests
{
    /// <summary>
    /// Runs the stand-in for the game's server in-process on a free loopback port.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        private readonly Server server;

        public string Url { get; }

        public ServerFixture()
        {
            int port = freePort();
            server = new Server(port);
            server.Start();
            Url = "http://localhost:" + port + "/";
        }

        public static int freePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            server.Stop();
        }
    }

    // Model is one shared instance, so the tests that use it never run in parallel.
    [CollectionDefinition("Model", DisableParallelization = true)]
    public class ModelCollection : ICollectionFixture<ServerFixture>
    {
    }
}
