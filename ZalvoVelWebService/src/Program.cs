using System;
using System.Configuration;
using System.Threading;

namespace ZalvoVelWebService
{
    /// <summary>
    /// The service's start: host settings from the app .config (EnableHttpEndpoints, WCFHostName, WCFPort,
    /// WCFSSLPort, AdminPassword), the default user, the hosts, and a wait until the process is stopped (Ctrl+C);
    /// when no endpoint opens, it says so and ends with exit code 1.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            var s = ConfigurationManager.AppSettings;
            WCFHost.EnableHttpEndpoints = s["EnableHttpEndpoints"] == "true";
            WCFHost.WCFHostName = s["WCFHostName"] ?? WCFHost.WCFHostName;
            WCFHost.WCFPort = int.Parse(s["WCFPort"] ?? WCFHost.WCFPort.ToString());
            WCFHost.WCFSSLPort = int.Parse(s["WCFSSLPort"] ?? WCFHost.WCFSSLPort.ToString());
            WCFUser.AdminPassword = s["AdminPassword"];

            var stopped = new ManualResetEvent(false);
            Console.CancelKeyPress += (o, e) => { e.Cancel = true; stopped.Set(); };
            WCFUser.AddDefaultUser();
            WCFHost.StartHost();
            bool ssl = !WCFHost.EnableHttpEndpoints;
            if (!WCFHost.IsWCFRunning)
            {
                Console.Error.WriteLine("ZalvoVelWebService: no endpoint could be opened at " + WCFHost.GetUrl(ssl, false) + ", " + WCFHost.GetUrl(ssl, true));
                Environment.ExitCode = 1;
                return;
            }
            Console.WriteLine("ZalvoVelWebService: " + WCFHost.GetUrl(ssl, false) + ", " + WCFHost.GetUrl(ssl, true) + " (Ctrl+C stops)");
            stopped.WaitOne();
            WCFHost.EndHost();
        }
    }
}
