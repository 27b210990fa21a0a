/*
 * Hosts an ASP.NET MVC application in-process on localhost and builds URLs that point into it.
 * PhysicalPath, plus optionally VirtualDir and Port, must be set before Init, which starts the
 * AppHost and then requests the base page. BaseURL is rebuilt from the current port and virtualDir
 * on every access, so every page URL follows those properties. Changing them after Init alters the
 * URLs but not the running host. Each page method picks a controller route from the art code and
 * falls back to the base address for any other code.
 */
using System;
using System.Net;
using hostasp;

namespace JalreRex.PelnoVel.WebApplication.HostASP
{
    public class WebApplication : IWebApplication
    {
        /// <summary>
        /// Stays null until Init succeeds and is reset to null by Close.
        /// </summary>
        private AppHost host;
        private string virtualDir;
        private string physicalPath;
        private int port;

        public WebApplication()
        {
            host = null;
            virtualDir = "/";
            physicalPath = null;
            port = 8000;
        }

        #region IWebApplication Members

        public string VirtualDir
        {
            get { return virtualDir; }
            set { virtualDir = value; }
        }

        public string PhysicalPath
        {
            get { return physicalPath; }
            set { physicalPath = value; }
        }

        public int Port
        {
            get { return port; }
            set { port = value; }
        }

        public bool Init()
        {
            // A null or empty path fails at once, without creating a host.
            if (string.IsNullOrEmpty(physicalPath))
            {
                return false;
            }

            try
            {
                // Any exception from hosting or from LoadBaseURL lands in the catch below, so Init
                // returns false and host keeps its previous value.
                host = AppHost.HostAndSetup<Kategorisierung.MVC.MvcApplication>(virtualDir, physicalPath, port);
                LoadBaseURL();
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Starts an asynchronous download of BaseURL and returns without waiting, so Init can
        /// report true before the page has answered. Exceptions raised while starting the request
        /// are discarded.
        /// </summary>
        private void LoadBaseURL()
        {
            try
            {
                WebClient client = new WebClient();
                client.DownloadStringCompleted += new DownloadStringCompletedEventHandler(DownloadCompleted);
                client.DownloadStringAsync(BaseURL);
            }
            catch
            {
            }
        }

        void DownloadCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
        }

        public bool Close()
        {
            // Stops serving and releases the host; always reports success.
            if (host != null)
                host.Close();
            host = null;
            return true;
        }

        public Uri BaseURL
        {
            get { return new UriBuilder("http", "localhost", port, virtualDir, "").Uri; }
        }

        public Uri URL(string relativeUri)
        {
            return new Uri(BaseURL, relativeUri);
        }

        /// <summary>
        /// Only this page method puts the user id in the query. The Guid is written in its default
        /// hyphenated 8-4-4-4-12 form.
        /// </summary>
        public Uri Current(Guid kategorisierung, Guid user, byte art)
        {
            if (art == ApplicationArt.Kategorisierung)  // Kategorisierung
            {
                return new Uri(BaseURL, string.Format("Kategorisierung/Current?KategorisierungID={0}&UserID={1}", kategorisierung, user));
            }
            else if (art == ApplicationArt.Spezialisierung)
            {
                return new Uri(BaseURL, string.Format("Spezialisierung/Current?SpezialisierungID={0}&UserID={1}", kategorisierung, user));
            }

            return BaseURL;
        }

        /// <summary>
        /// The user argument is ignored. Only kategorisierung and art shape the result.
        /// </summary>
        public Uri Uebersicht(Guid kategorisierung, Guid user, byte art)
        {
            if (art == ApplicationArt.Kategorisierung)  // Kategorisierung
            {
                return new Uri(BaseURL, string.Format("Fragebogen/Liste?KategorisierungID={0}", kategorisierung));
            }
            else if (art == ApplicationArt.Spezialisierung)
            {
                return new Uri(BaseURL, string.Format("Kriterien/Liste?SpezialisierungID={0}", kategorisierung));
            }

            return BaseURL;
        }

        public Uri Erfassen(Guid kategorisierung, Guid user, byte art)
        {
            if (art == ApplicationArt.Kategorisierung)  // Kategorisierung
            {
                return new Uri(BaseURL, string.Format("Fragebogen/Frage?KategorisierungID={0}", kategorisierung));
            }
            else if (art == ApplicationArt.Spezialisierung)
            {
                return new Uri(BaseURL, string.Format("Kriterien/Frage?SpezialisierungID={0}", kategorisierung));
            }

            return BaseURL;
        }

        public Uri Report(Guid kategorisierung, Guid user, byte art)
        {
            if (art == ApplicationArt.Kategorisierung)  // Kategorisierung
            {
                return new Uri(BaseURL, string.Format("Fragebogen/Report?KategorisierungID={0}", kategorisierung));
            }
            else if (art == ApplicationArt.Spezialisierung)
            {
                return new Uri(BaseURL, string.Format("Kriterien/Report?SpezialisierungID={0}", kategorisierung));
            }

            return BaseURL;
        }

        /// <summary>
        /// There is no Spezialisierung route here, so that art code also gets the base address.
        /// </summary>
        public Uri Mindestkriterien(Guid kategorisierung, Guid user, byte art)
        {
            if (art == ApplicationArt.Kategorisierung)  // Kategorisierung
            {
                return new Uri(BaseURL, string.Format("Fragebogen/Liste?KategorisierungID={0}&Fragebogenart=0", kategorisierung));
            }

            return BaseURL;
        }

        /// <summary>
        /// Mirrors Mindestkriterien but targets the Frage action, with the same query and the same
        /// fallback.
        /// </summary>
        public Uri MindestkriterienEdit(Guid kategorisierung, Guid user, byte art)
        {
            if (art == ApplicationArt.Kategorisierung)  // Kategorisierung
            {
                return new Uri(BaseURL, string.Format("Fragebogen/Frage?KategorisierungID={0}&Fragebogenart=0", kategorisierung));
            }

            return BaseURL;
        }

        public Uri Fragebogen(Guid kategorisierung, Guid user, byte art)
        {
            if (art == ApplicationArt.Kategorisierung)  // Kategorisierung
            {
                return new Uri(BaseURL, string.Format("Fragebogen/Fragebogen?KategorisierungID={0}", kategorisierung));
            }
            else if (art == ApplicationArt.Spezialisierung)
            {
                return new Uri(BaseURL, string.Format("Kriterien/Fragebogen?SpezialisierungID={0}", kategorisierung));
            }

            return BaseURL;
        }

        /// <summary>
        /// Ignores all three arguments and returns the base address.
        /// </summary>
        public Uri UploadSign(Guid kategorisierung, Guid user, byte art)
        {
            return BaseURL;
        }

        public Uri DownloadWebApp()
        {
            return BaseURL;
        }
        #endregion
    }
}
