// Stands in for the Grooveshark service (API, stream server, cover art) and the BelbeNo update server.
using System;
using System.IO;
using System.Threading;

namespace GroovesharkServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            using (StubServer server = new StubServer(dataFile, int.Parse(args[0])))
            {
                server.Start();
                Console.WriteLine("Listening on port " + args[0]);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
