/*
 * Checks the categorization pages, the navigation and redirect rules of the hosted application,
 * the plug-in lookup in WebApplicationManager, and the URL-only fallback. The tests run in the
 * shared "Web" collection: they read pages through Browser and saved data through Datei. The
 * constants below name the two categorization records and the user file id, and
 * SpezialisierungTests uses User as well.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using JalreRex.PelnoVel.Kategorisierung.Service;
using JalreRex.PelnoVel.WebApplication;
using Xunit;

namespace JalreRex.PelnoVel.Tests
{
    /// <summary>
    /// Start und erste Seiten der Webapplikation über HostASP auf localhost.
    /// </summary>
    [Collection("Web")]
    public class WebTests
    {
        public const string Bauernhof = "332ef41b-3866-458d-a80e-f68b22775401";
        public const string Huette = "bbbbbbbb-0000-0000-0000-000000000002";
        /// <summary>
        /// Part of the per-user file names Kategorisierungen&lt;User&gt;.xml and
        /// Spezialisierungen&lt;User&gt;.xml that the tests read.
        /// </summary>
        public const string User = "bf225eae-4464-4ad4-ae97-3aa28f46df65";

        private readonly WebFixture web;

        public WebTests(WebFixture web)
        {
            this.web = web;
        }

        [Fact]
        public void Current_MeldetAnUndZeigtEdit()
        {
            Browser b = web.Angemeldet("Kategorisierung", Bauernhof);
            Assert.Equal("/Kategorisierung/Edit", b.Adresse.AbsolutePath);
            Assert.Contains("Petra Pr&#252;fer", b.Text);
            Assert.Contains("value=\"Sonnleitnhof\"", b.Text);
            // The saved accommodation type must come back preselected, and the hut-only checkbox
            // must be missing for the farm record.
            Assert.Contains("<option selected=\"selected\" value=\"Z\">Zimmer</option>", b.Text);
            Assert.DoesNotContain("HuettenKat502", b.Text);
            Assert.Contains("8111 Gratwein; Tel.", b.Text);

            b = web.Angemeldet("Kategorisierung", Huette);
            // The same checkbox that the farm page lacks is present and checked for the hut
            // record.
            Assert.Contains("<input checked=\"checked\" id=\"HuettenKat502\"", b.Text);
            Assert.Contains("Selbstversorgerh&#252;tte", b.Text);
            Assert.Contains("value=\"Grimminghütte 1\"", b.Text);
        }

        [Fact]
        public void Edit_PostSpeichertOffline()
        {
            Browser b = web.Angemeldet("Kategorisierung", Bauernhof);
            NameValueCollection form = new NameValueCollection {
                { "KategorisierungID", Bauernhof }, { "Mitgl_ID", "1001" }, { "Datum", "05/04/2026" }, { "Hofname", "Sonnleitnhof neu" },
                { "Thema", "L" }, { "Unterkunft", "F" }, { "Zimmer", "5" }, { "Betten", "10" }, { "FeWo", "1" }, { "FeWoBetten", "4" },
                { "Ferienhaeuser", "0" }, { "FHBetten", "0" }, { "Almhuetten", "0" }, { "AHBetten", "0" },
                { "Maengel", "Dachrinne" }, { "Kommission", "K1" }, { "Nachkategorisierung", "" } };
            // The post redirects back to Edit, which shows the new name from the saved data.
            b.Post("Kategorisierung/Edit", form);

            Assert.Equal("/Kategorisierung/Edit", b.Adresse.AbsolutePath);
            Assert.Contains("value=\"Sonnleitnhof neu\"", b.Text);
            string xml = web.Datei("Kategorisierungen" + User + ".xml");
            Assert.Contains("<Maengel>Dachrinne</Maengel>", xml);
            Assert.Contains("<FeWoBetten>4</FeWoBetten>", xml);

            b = web.Angemeldet("Kategorisierung", Huette);
            // The hut record posts both a postal and a hut address with their flags set; both
            // addresses are written to a file named after the record id, not to the per-user file.
            b.Post("Kategorisierung/Edit", new NameValueCollection {
                { "KategorisierungID", Huette }, { "Mitgl_ID", "1002" }, { "Datum", "06/10/2026" }, { "Hofname", "Hütte am Grimming" },
                { "Thema", "A" }, { "Unterkunft", "A" }, { "Almhuetten", "1" }, { "AHBetten", "6" }, { "Seehoehe", "1420" }, { "Vermietung", "2" },
                { "PostAdresse", "true" }, { "paStrasse", "Postweg 9" }, { "paLand", "AT" }, { "paPlz", "8943" }, { "paOrt", "Aigen" },
                { "HuettenAdresse", "true" }, { "haStrasse", "Grimminghütte 1" }, { "haLand", "AT" }, { "haPlz", "8943" }, { "haOrt", "Aigen" } });
            Assert.Contains("value=\"Postweg 9\"", b.Text);
            string adressen = web.Datei("MitgliederAdressen" + Huette + ".xml");
            Assert.Contains("Grimminghütte 1", adressen);
            Assert.Contains("Postweg 9", adressen);
        }

        [Fact]
        public void Seiten_TestweiterleitungenUndAnmeldung()
        {
            Browser b = web.Browser();
            // Start and index pages answer without any session.
            Assert.Contains("<h2>Willkommen bei ASP.NET MVC</h2>", b.Get(""));
            Assert.Contains("<h2>Anmeldung</h2>", b.Get("Authorization/Login"));
            Assert.Contains("<h2>Kategorisierung</h2>", b.Get("Kategorisierung/Index"));
            Assert.Contains("<h2>Spezialisierung</h2>", b.Get("Spezialisierung/Index"));

            // Edit without a session created by Current redirects to the login page.
            b.Get("Kategorisierung/Edit?KategorisierungID=" + Bauernhof);
            Assert.Equal("/Authorization/Login", b.Adresse.AbsolutePath);

            // unbekannter Benutzer: zurück zur Startseite
            string unbekannt = "&UserID=" + Guid.NewGuid();
            // An unknown user sends both Current actions back to the root, while ReportMV sends it
            // to /Spezialisierung.
            b.Get("Kategorisierung/Current?KategorisierungID=" + Bauernhof + unbekannt);
            Assert.Equal("/", b.Adresse.AbsolutePath);
            b.Get("Spezialisierung/Current?SpezialisierungID=" + SpezialisierungTests.Vital + unbekannt);
            Assert.Equal("/", b.Adresse.AbsolutePath);
            b.Get("Kriterien/ReportMV?SpezialisierungID=" + SpezialisierungTests.Vital + unbekannt);
            Assert.Equal("/Spezialisierung", b.Adresse.AbsolutePath);

            // Without following redirects, the test sees only the first hop, a redirect to
            // Current.
            b.Get("Spezialisierung/Test", false);
            Assert.Equal("/Spezialisierung/Current", b.Adresse.AbsolutePath);
            // Kategorisierung/Test, followed to the end, lands on Edit with the farm record
            // loaded; once that session exists, Index lands on Edit as well.
            b.Get("Kategorisierung/Test");
            Assert.Equal("/Kategorisierung/Edit", b.Adresse.AbsolutePath);
            Assert.Contains("value=\"" + Bauernhof + "\"", b.Text);
            b.Get("Kategorisierung/Index");
            Assert.Equal("/Kategorisierung/Edit", b.Adresse.AbsolutePath);
        }

        [Fact]
        public void BeraterOhneKategorisierung_TitelBeratung()
        {
            Browser b = web.Browser();
            // This user id opens the farm record without following the redirect, and the start
            // page then shows the Beratung title.
            b.Get("Kategorisierung/Current?KategorisierungID=" + Bauernhof + "&UserID=11111111-0000-0000-0000-000000000003", false);
            Assert.Contains("<title>PelnoVel-Beratung</title>", b.Get(""));
            Assert.Contains("Bernd Berater", b.Text);
        }

        [Fact]
        public void HostASP_InitServiertCloseBeendet()
        {
            // A second host instance, obtained by plug-in name, must be of the WebApplication type
            // in the HostASP namespace.
            IWebApplication zweite = WebApplicationManager.GetWebApplication("JalreRex.PelnoVel.WebApplication.HostASP");
            Assert.Equal("JalreRex.PelnoVel.WebApplication.HostASP.WebApplication", zweite.GetType().FullName);
            // eigene Kopie des Webordners: Mono räumt beim Start einer Anwendung deren Übersetzungen auf
            string ordner = Path.Combine(Path.GetTempPath(), "pelnovel-www-" + Guid.NewGuid());
            foreach (string datei in Directory.GetFiles(web.Web.PhysicalPath, "*", SearchOption.AllDirectories))
            {
                // Substring drops the source root and its separator to get the relative path,
                // which works because GetFullPath gives a root without a trailing separator.
                string ziel = Path.Combine(ordner, datei.Substring(web.Web.PhysicalPath.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(ziel));
                File.Copy(datei, ziel);
            }
            zweite.PhysicalPath = ordner;
            zweite.Port = WebFixture.FreierPort();
            Assert.True(zweite.Init());
            Assert.Contains("Willkommen", new WebClient().DownloadString(zweite.BaseURL));
            // Mindestkriterien for a categorization points to Fragebogen/Liste with
            // Fragebogenart=0 on this host's base address.
            Assert.Equal(new Uri(zweite.BaseURL, "Fragebogen/Liste?KategorisierungID=" + Bauernhof + "&Fragebogenart=0"),
                zweite.Mindestkriterien(new Guid(Bauernhof), new Guid(User), ApplicationArt.Kategorisierung));
            Assert.True(zweite.Close());
            // After Close nothing listens on the port, so the download must throw.
            Assert.Throws<WebException>(() => new WebClient().DownloadString(zweite.BaseURL));

            // An unknown plug-in name falls back to the URL-only implementation instead of
            // failing.
            Assert.IsType<WebApplicationURL>(WebApplicationManager.GetWebApplication("Nicht.Vorhanden"));
        }

        [Fact]
        public void WebApplicationURL_Portaladressen()
        {
            // The URL-only implementation builds portal addresses without hosting anything, after
            // a plain Init.
            WebApplicationURL portal = new WebApplicationURL();
            portal.Init();
            Guid k = new Guid(Bauernhof), u = new Guid(User);
            Assert.Equal("http://rating.example/Kategorisierung/Current?KategorisierungID=" + k + "&UserID=" + u, portal.Current(k, u, ApplicationArt.Kategorisierung).ToString());
            Assert.Equal("http://rating.example/Kriterien/Liste?SpezialisierungID=" + k, portal.Uebersicht(k, u, ApplicationArt.Spezialisierung).ToString());
            // For a specialization, Mindestkriterien returns just the base address.
            Assert.Equal(portal.BaseURL, portal.Mindestkriterien(k, u, ApplicationArt.Spezialisierung));
            // A value that is not a valid path is not taken over, and VirtualDir still reads as
            // the portal root.
            portal.VirtualDir = "kein uri";
            Assert.Equal("http://rating.example/", portal.VirtualDir);
        }
    }
}
