/*
 * Provides the shared helpers for the tests that talk to a StubServer on a loopback port. Test
 * parallelization is disabled because StartServer rewrites the static AppSettings.GrooveFix URLs,
 * and concurrent tests would point each other's clients at the wrong server.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Groovefish;
using GroovesharkServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GrooveMobile.Tests
{
    static class TestHost
    {
        public static int FreePort()
        {
            // Port 0 lets the OS pick an unused port; the listener is stopped right after its
            // number is read.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // Starts the stand-in server on a free port and points the program's settings at it.
        public static StubServer StartServer(string dataFile = null)
        {
            int port = FreePort();
            // With no data file given, the server uses data.json next to the test assembly.
            StubServer server = new StubServer(dataFile ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"), port);
            server.Start();
            string url = "http://127.0.0.1:" + port;
            // The service, cover art and update URLs all share the one base address and differ
            // only in path; the caller owns the returned server and disposes it.
            AppSettings.GrooveFix.ServiceUrl = url + "/more.php";
            AppSettings.GrooveFix.CoverArtUrl = url + "/art/";
            AppSettings.GrooveFix.UpdateUrl = url + "/update";
            return server;
        }
    }
}
