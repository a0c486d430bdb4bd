using System;
using System.Configuration;
using System.Threading;

namespace ZalvoVelWebService
{
    /// <summary>
    /// The service's start: host settings from the app .config (EnableHttpEndpoints, WCFHostName, WCFPort,
    /// WCFSSLPort, AdminPassword), the default user, the hosts, and a wait until the process is stopped (Ctrl+C).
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
            Console.WriteLine("ZalvoVelWebService: " + WCFHost.GetUrl(ssl, false) + ", " + WCFHost.GetUrl(ssl, true) + " (Ctrl+C stops)");
            stopped.WaitOne();
            WCFHost.EndHost();
        }
    }
}
