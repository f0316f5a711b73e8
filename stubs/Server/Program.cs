// Replacement of the app's own backend (Account, General and ShoppingCart REST APIs; DocDownload,
// SkydriveAccess and NotiUtility SOAP services; a PayPal stand-in that answers unpaid), on 127.0.0.1 only.
using System;
using System.IO;
using System.Threading;

namespace AllaZa.Server
{
    public static class Program
    {
        /// <summary>Serves on the address given (default http://127.0.0.1:8090/) until stopped.</summary>
        public static void Main(string[] args)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            BackendServer server = new BackendServer(Path.Combine(folder, "data"), Path.Combine(folder, "store"));
            server.Start(args.Length > 0 ? args[0] : "http://127.0.0.1:8090/");
            Console.WriteLine("Backend replacement listening on " + (args.Length > 0 ? args[0] : "http://127.0.0.1:8090/"));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
