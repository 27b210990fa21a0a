/*
 * Console entry point with two modes. With the three arguments offline, e-mail and password, it
 * logs in to the categorisation service, takes each online categorisation and specialisation
 * offline, and prints each Kennziffer with the result. Otherwise it hosts the web application,
 * prints its base URL and the portal URL, and runs until Ctrl+C.
 */
using System;
using System.IO;
using System.Threading;
using JalreRex.PelnoVel.WebApplication;

namespace JalreRex.PelnoVel.WebApplication.Start
{
    /// <summary>
    /// Startet die Webapplikation wie der Client (Controller.InitWebApplicationHostASP):
    /// Start.exe [Port] [Webordner]; beenden mit Strg+C.
    /// Start.exe offline EMail Passwort: stellt wie der Client alle Kategorisierungen und
    /// Spezialisierungen des Benutzers offline (in den Arbeitspfad).
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 3 && args[0] == "offline")
            {
                Kategorisierung.Service.Service srv = new Kategorisierung.Service.Service();
                // A null login result ends the run with exit code 1 before anything is taken
                // offline.
                if (srv.Login(args[1], args[2]) == null)
                    return 1;
                foreach (var k in srv.GetOnlineKategorisierungen())
                {
                    srv.CloseDC();
                    Console.WriteLine("{0} offline: {1}", k.Kennziffer, srv.SetKategorisierungOffline(k));
                }
                foreach (var s in srv.GetOnlineSpezialisierungen())
                {
                    srv.CloseDC();
                    Console.WriteLine("{0} offline: {1}", s.Kennziffer, srv.SetSpezialisierungOffline(s));
                }
                return 0;
            }

            IWebApplication web = WebApplicationManager.GetWebApplication("JalreRex.PelnoVel.WebApplication.HostASP");
            // The folder is the second argument, so it can only be given together with a port. For
            // example, Start.exe 8080 site serves the full path of site on port 8080, while no
            // arguments serve ./www on port 8000.
            web.PhysicalPath = Path.GetFullPath(args.Length > 1 ? args[1] : "www");
            web.VirtualDir = "/";
            // int.Parse throws on a non-numeric port instead of falling back to 8000.
            web.Port = args.Length > 0 ? int.Parse(args[0]) : 8000;
            if (!web.Init())
            {
                Console.Error.WriteLine("Webapplikation nicht gestartet: " + web.PhysicalPath);
                return 1;
            }
            Console.WriteLine(web.BaseURL);

            WebApplicationURL portal = new WebApplicationURL();
            portal.Init();
            Console.WriteLine("Portal: " + portal.BaseURL);

            ManualResetEvent ende = new ManualResetEvent(false);
            // Cancelling the event keeps the process alive, so WaitOne returns and web.Close runs
            // before the program exits.
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; ende.Set(); };
            ende.WaitOne();
            web.Close();
            return 0;
        }
    }
}
