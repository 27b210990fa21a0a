/*
 * Builds absolute URIs for the pages of a web application by resolving relative paths and query
 * strings against one stored base URI. Init sets the base to a fixed address, and assigning an
 * absolute string to VirtualDir also sets it; whichever runs last wins. Every URI method reads
 * BaseURL, so one of the two must run first. The page methods choose a route from art: 1 gives
 * Kategorisierung routes, 2 gives Spezialisierung routes, and any other value returns the base URI
 * itself.
 */
using System;

namespace JalreRex.PelnoVel.WebApplication
{
    /// <summary>
    /// The kategorisierung Guid fills whichever ID parameter the route uses, in the default
    /// hyphenated Guid format, and user appears only in the Current and UploadSign queries.
    /// Mindestkriterien and MindestkriterienEdit have no Spezialisierung route, so art 2 returns
    /// the bare base URI there.
    /// </summary>
    public class WebApplicationURL : IWebApplication
    {
        /// <summary>
        /// Read by every URI method; it stays null until Init runs or VirtualDir receives a valid
        /// absolute URI.
        /// </summary>
        private Uri baseUrl;

        #region Properties

        /// <summary>
        /// Virtuelles Verzeichnis
        /// </summary>
        public string VirtualDir
        {
            get 
            { 
                // Throws NullReferenceException while baseUrl is null, and returns Uri.ToString,
                // the unescaped canonical form, rather than the exact string that was assigned.
                return this.baseUrl.ToString(); 
            }
            // A null, relative or malformed string makes the Uri constructor throw; the empty
            // catch swallows it and the previous base stays, so a bad assignment fails without
            // notice.
            set
            {
                // Assert: value darf nicht null sein
                // wenn ein ungueltiger String uebergeben wird, gibt es eine Exception
                try
                {
                    Uri newValue = new Uri(value);
                    // neuer Wert muss ungleich null sein
                    if (newValue != null)
                        this.baseUrl = newValue;
                }
                catch
                {}
            }
        }

        /// <summary>
        /// Physical path of Virtual Directory
        /// </summary>
        public string PhysicalPath
        {
            // Only stored: no method in this class reads PhysicalPath or Port when it builds URIs.
            get;
            set;
        }

        /// <summary>
        /// Port
        /// </summary>
        public int Port
        {
            get;
            set;
        }

        #endregion
        #region IWebApplication

        /// <summary>
        /// Initialisierung
        /// </summary>
        public bool Init()
        {
            // Overwrites any base set earlier through VirtualDir, so a custom VirtualDir must be
            // assigned after Init to take effect.
            baseUrl = new Uri("http://rating.example/");
            // The result is constant, so callers cannot detect a failure from it.
            return true;
        }

        /// <summary>
        /// Beenden
        /// </summary>
        public bool Close()
        {
            // Releases nothing and leaves baseUrl in place, so URIs can still be built after
            // Close.
            return true;
        }

        /// <summary>
        /// Baseurl
        /// </summary>
        public Uri BaseURL
        {
            // While this is null, the Uri(Uri, string) constructor used by every builder below
            // throws ArgumentNullException.
            get { return baseUrl; }
        }

        /// <summary>
        /// Url zu relativer Datei
        /// </summary>
        public Uri URL(string relativeUri)
        {
            return new Uri(this.BaseURL, relativeUri);
        }

        /// <summary>
        /// Uri für aktuelle Kategorisierung
        /// </summary>
        public Uri Current(Guid kategorisierung, Guid user, byte art)
        {
            // Kategorisierung?
            if (art == ApplicationArt.Kategorisierung)
                return new Uri(this.BaseURL, String.Format("Kategorisierung/Current?KategorisierungID={0}&UserID={1}", kategorisierung, user));
            // Spezialisierung?
            if (art == ApplicationArt.Spezialisierung)
                return new Uri(this.BaseURL, String.Format("Spezialisierung/Current?SpezialisierungID={0}&UserID={1}", kategorisierung, user));
            // assert falsche art
            return this.BaseURL;


        }

        /// <summary>
        /// Übersicht
        /// </summary>
        public Uri Uebersicht(Guid kategorisierung, Guid user, byte art)
        {
            // Kategorisierung?
            if (art == ApplicationArt.Kategorisierung)
                return new Uri(this.BaseURL, String.Format("Fragebogen/Liste?KategorisierungID={0}", kategorisierung));
            // Spezialisierung?
            if (art == ApplicationArt.Spezialisierung)
                return new Uri(this.BaseURL, String.Format("Kriterien/Liste?SpezialisierungID={0}", kategorisierung));
            // assert falsche art
            return this.BaseURL;
        }

        /// <summary>
        /// Erfassen
        /// </summary>
        public Uri Erfassen(Guid kategorisierung, Guid user, byte art)
        {
            // Kategorisierung?
            if (art == ApplicationArt.Kategorisierung)
                return new Uri(this.BaseURL, String.Format("Fragebogen/Frage?KategorisierungID={0}", kategorisierung));
            // Spezialisierung?
            if (art == ApplicationArt.Spezialisierung)
                return new Uri(this.BaseURL, String.Format("Kriterien/Frage?SpezialisierungID={0}", kategorisierung));
            // assert falsche art
            return this.BaseURL;
        }

        /// <summary>
        /// Report
        /// </summary>
        public Uri Report(Guid kategorisierung, Guid user, byte art)
        {
            // Kategorisierung?
            if (art == ApplicationArt.Kategorisierung)
                return new Uri(this.BaseURL, String.Format("Fragebogen/Report?KategorisierungID={0}", kategorisierung));
            // Spezialisierung?
            if (art == ApplicationArt.Spezialisierung)
                return new Uri(this.BaseURL, String.Format("Kriterien/Report?SpezialisierungID={0}", kategorisierung));
            // assert falsche art
            return this.BaseURL;
        }

        /// <summary>
        /// Mindestkriterien
        /// </summary>
        public Uri Mindestkriterien(Guid kategorisierung, Guid user, byte art)
        {
            // Kategorisierung?
            if (art == ApplicationArt.Kategorisierung)
                return new Uri(this.BaseURL, String.Format("Fragebogen/Liste?KategorisierungID={0}&Fragebogenart=0", kategorisierung));
            // assert falsche art
            return this.BaseURL;
        }

        /// <summary>
        /// Mindestkriterien bearbeiten
        /// </summary>
        public Uri MindestkriterienEdit(Guid kategorisierung, Guid user, byte art)
        {
            // Kategorisierung?
            if (art == ApplicationArt.Kategorisierung)
                return new Uri(this.BaseURL, String.Format("Fragebogen/Frage?KategorisierungID={0}&Fragebogenart=0", kategorisierung));
            // assert falsche art
            return this.BaseURL;
        }

        /// <summary>
        /// Fragebogen
        /// </summary>
        public Uri Fragebogen(Guid kategorisierung, Guid user, byte art)
        {
            // Kategorisierung?
            if (art == ApplicationArt.Kategorisierung)
                return new Uri(this.BaseURL, String.Format("Fragebogen/Fragebogen?KategorisierungID={0}", kategorisierung));
            // Spezialisierung?
            if (art == ApplicationArt.Spezialisierung)
                return new Uri(this.BaseURL, String.Format("Kriterien/Fragebogen?SpezialisierungID={0}", kategorisierung));
            // assert falsche art
            return this.BaseURL;
        }

        /// <summary>
        /// Unterschrift hochladen
        /// </summary>
        public Uri UploadSign(Guid kategorisierung, Guid user, byte art)
        {
            // Kategorisierung?
            if (art == ApplicationArt.Kategorisierung)
                return new Uri(this.BaseURL, String.Format("Kategorisierung/UploadSign?KategorisierungID={0}&UserID={1}", kategorisierung, user));
            // Spezialisierung?
            if (art == ApplicationArt.Spezialisierung)
                return new Uri(this.BaseURL, String.Format("Spezialisierung/UploadSign?SpezialisierungID={0}&UserID={1}", kategorisierung, user));
            // assert falsche art
            return this.BaseURL;
        }

        /// <summary>
        /// Download für Webapp
        /// </summary>
        public Uri DownloadWebApp()
        {
            return new Uri(this.BaseURL, "content/www.zip");
        }

        #endregion
    }
}
