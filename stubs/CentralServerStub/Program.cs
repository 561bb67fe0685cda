/*
 * Starts the central server stand-in: CentralServerStub [url] [dataDirectory]. The url defaults to
 * the setting CENTRALSERVER_URL, else http://localhost:8642/; the data directory to data/ beside
 * the program. Runs until stopped with Ctrl+C.
 */
using System;
using System.Threading;

namespace CentralServerStub
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("CENTRALSERVER_URL") ?? "http://localhost:8642/";
            string dataDirectory = args.Length > 1 ? args[1] : System.IO.Path.Combine(AppContext.BaseDirectory, "data");
            using (var stand = new CentralServerStand(url, dataDirectory))
            {
                stand.Start();
                Console.WriteLine("Central server stand-in listening on {0}, data in {1}", url, dataDirectory);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
