/*
 * Starts the web application once for all tests of the "Web" collection and gives them HTTP
 * clients that keep cookies. Construction empties the service work path, logs in, and sets every
 * online categorization and specialization offline, so the web application works on local files.
 * It then loads the HostASP plug-in on the www folder and a free loopback port. Dispose closes the
 * host and sets every offline record back online. Browser keeps the last response's address,
 * content type, disposition and bytes, so tests read the results after each Get or Post.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using JalreRex.PelnoVel.Kategorisierung.Service;
using JalreRex.PelnoVel.WebApplication;

namespace JalreRex.PelnoVel.Tests
{
    /// <summary>
    /// Die Webapplikation wie im Client: HostASP-Plug-in über WebApplicationManager auf www/, die
    /// Beispieldaten des Prüfers vorher über den Service offline gestellt, danach wieder online.
    /// </summary>
    [Xunit.CollectionDefinition("Web")]
    public class WebCollection : Xunit.ICollectionFixture<WebFixture>
    {
    }

    public class WebFixture : IDisposable
    {
        public IWebApplication Web { get; private set; }
        public Service Service { get; private set; }

        public WebFixture()
        {
            Service = new Service();
            // Every file in the work path is deleted first, so the XML files the tests read come
            // from this run only.
            foreach (string f in Directory.GetFiles(Service.WorkPath))
                File.Delete(f);
            new Service().Login("berater@example.org", "geheim");
            Service.Login(ServiceTests.EMail, ServiceTests.Passwort);
            foreach (var k in Service.GetOnlineKategorisierungen())
            {
                // CloseDC runs before each switch to offline; keep that order when adding record
                // kinds.
                Service.CloseDC();
                Service.SetKategorisierungOffline(k);
            }
            foreach (var s in Service.GetOnlineSpezialisierungen())
            {
                Service.CloseDC();
                Service.SetSpezialisierungOffline(s);
            }

            Web = WebApplicationManager.GetWebApplication("JalreRex.PelnoVel.WebApplication.HostASP");
            // Climbs four levels from the build output folder to the www folder; a different
            // output layout breaks this path.
            Web.PhysicalPath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../www"));
            Web.VirtualDir = "/";
            Web.Port = FreierPort();
            // A failed Init throws here, so the whole collection stops instead of each test
            // failing on a refused connection.
            if (!Web.Init())
                throw new InvalidOperationException("Webapplikation nicht gestartet");
        }

        /// <summary>
        /// Binding to port 0 lets the system pick a free port; the listener is stopped at once so
        /// the caller can bind it, though another process could take it in between.
        /// </summary>
        public static int FreierPort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            Web.Close();
            foreach (var k in Service.GetOfflineKategorisierungen())
            {
                Service.CloseDC();
                Service.SetKategorisierungOnline(k);
            }
            foreach (var s in Service.GetOfflineSpezialisierungen())
            {
                Service.CloseDC();
                Service.SetSpezialisierungOnline(s);
            }
        }

        public Browser Browser()
        {
            // Each call gives a new cookie container, so the browser starts without a session.
            return new Browser(Web.BaseURL);
        }

        /// <summary>
        /// Browser, der wie der Client Current aufruft (Kategorisierung bzw. Spezialisierung).
        /// </summary>
        public Browser Angemeldet(string controller, string id)
        {
            Browser b = Browser();
            // The format uses {0} both for the path and for the parameter name, for example
            // Spezialisierung/Current?SpezialisierungID=<id>&UserID=<user>.
            b.Get(string.Format("{0}/Current?{0}ID={1}&UserID={2}", controller, id, ServiceTests.UserID));
            return b;
        }

        public string Datei(string name)
        {
            // Reads directly from the work path and throws if the application has not written that
            // file.
            return File.ReadAllText(Path.Combine(Service.WorkPath, name));
        }
    }

    /// <summary>
    /// Ein Browser mit Sitzungs-Cookie; folgt Weiterleitungen.
    /// </summary>
    public class Browser
    {
        private readonly Uri basis;
        /// <summary>
        /// Cookies belong to this browser only, so two browsers in one test hold separate sessions.
        /// </summary>
        private readonly CookieContainer cookies = new CookieContainer();

        public Browser(Uri basis)
        {
            this.basis = basis;
        }

        public Uri Adresse { get; private set; }
        public string ContentType { get; private set; }
        public string Disposition { get; private set; }
        public byte[] Daten { get; private set; }
        /// <summary>
        /// Decodes on every read; before the first request Daten is null and GetString throws.
        /// </summary>
        public string Text { get { return Encoding.UTF8.GetString(Daten); } }

        /// <summary>
        /// With folgen false the redirect response is kept, and Adresse then shows its Location
        /// target without loading it.
        /// </summary>
        public string Get(string pfad, bool folgen = true)
        {
            return Senden(WebRequest("GET", pfad, folgen), null);
        }

        public string Post(string pfad, NameValueCollection form)
        {
            // Each value of a key with several values becomes its own pair, and keys and values
            // are escaped as form data.
            List<string> teile = new List<string>();
            foreach (string k in form.AllKeys)
                foreach (string v in form.GetValues(k))
                    teile.Add(Uri.EscapeDataString(k) + "=" + Uri.EscapeDataString(v));
            return Senden(WebRequest("POST", pfad, true), Encoding.UTF8.GetBytes(string.Join("&", teile)));
        }

        private HttpWebRequest WebRequest(string methode, string pfad, bool folgen)
        {
            HttpWebRequest r = (HttpWebRequest)System.Net.WebRequest.Create(new Uri(basis, pfad));
            r.Method = methode;
            r.CookieContainer = cookies;
            r.AllowAutoRedirect = folgen;
            return r;
        }

        private string Senden(HttpWebRequest r, byte[] body)
        {
            if (body != null)
            {
                r.ContentType = "application/x-www-form-urlencoded";
                using (Stream s = r.GetRequestStream())
                    s.Write(body, 0, body.Length);
            }
            HttpWebResponse antwort;
            // GetResponse throws WebException on error status codes; taking e.Response keeps error
            // pages readable by the tests.
            try
            {
                antwort = (HttpWebResponse)r.GetResponse();
            }
            catch (WebException e)
            {
                antwort = (HttpWebResponse)e.Response;
            }
            using (antwort)
            using (MemoryStream ms = new MemoryStream())
            {
                antwort.GetResponseStream().CopyTo(ms);
                Daten = ms.ToArray();
                // A 302 is only seen when redirects are not followed, so Adresse is then the
                // Location resolved against the base; otherwise ResponseUri is already the final
                // address.
                Adresse = antwort.StatusCode == HttpStatusCode.Found ? new Uri(basis, antwort.Headers["Location"]) : antwort.ResponseUri;
                ContentType = antwort.ContentType;
                Disposition = antwort.Headers["Content-Disposition"];
                return Text;
            }
        }
    }
}
