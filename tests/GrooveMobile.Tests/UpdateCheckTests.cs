using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Groovefish;
using GroovesharkServer;
using SciLors_UpdateCheck;
using Xunit;

namespace GrooveMobile.Tests
{
    public class UpdateCheckTests
    {
        private static string Check(string dataFile, string name)
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            AppSettings.GrooveFix.UpdateUrl = "http://127.0.0.1:" + port + "/update";
            if (dataFile == null)
                return new SciLorsUpdateCheck().checkVersion(name, "GM", "Alpha v18");
            using (StubServer server = new StubServer(dataFile, port))
            {
                server.Start();
                return new SciLorsUpdateCheck().checkVersion(name, "GM", "Alpha v18");
            }
        }

        [Fact]
        public void CheckVersionTellsNewestNewerOrCouldNotCheck()
        {
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            string newer = Path.GetTempFileName();
            File.WriteAllText(newer, File.ReadAllText(data).Replace("Alpha v18", "Alpha v19"));
            Assert.Contains("GM Alpha v18 is the newest", Check(data, "groovemobile"));
            Assert.Contains("newer version of GM is available: Alpha v19", Check(newer, "groovemobile"));
            Assert.Contains("Could not check", Check(data, "unknown"));
            Assert.Contains("Could not check", Check(null, "groovemobile"));
            File.Delete(newer);
        }
    }
}
