using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using CentralServerStub;
using Xunit;

namespace CentralServer.Tests
{
    /// <summary>
    /// Starts the central server stand-in on a free loopback port with a fresh copy of its data
    /// file, and points the Interop library's setting at it.
    /// </summary>
    public sealed class CentralServerFixture : IDisposable
    {
        public readonly string Url;
        public readonly string DataDirectory = Directory.CreateTempSubdirectory("centralserver").FullName;
        private readonly CentralServerStand _stand;

        public CentralServerFixture()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = string.Format("http://127.0.0.1:{0}/", ((IPEndPoint)probe.LocalEndpoint).Port);
            probe.Stop();
            File.Copy(System.IO.Path.Combine(AppContext.BaseDirectory, "data", "centralserver.xml"), System.IO.Path.Combine(DataDirectory, "centralserver.xml"));
            Environment.SetEnvironmentVariable("CENTRALSERVER_URL", Url);
            _stand = new CentralServerStand(Url, DataDirectory);
            _stand.Start();
        }

        public void Dispose()
        {
            _stand.Dispose();
        }
    }

    [CollectionDefinition("CentralServer")]
    public class CentralServerCollection : ICollectionFixture<CentralServerFixture>
    {
    }
}
