/*
 * Coordinates the client. It reads the PZV switch from settings, owns one Kategorisierung service
 * (two with PZV), builds the view models, which all receive this instance, and manages an online
 * and an offline web endpoint for each service. The record in Kategorisierung picks the service,
 * work path, endpoint and image file names, and setting it refreshes the Fragebogen, Unterschrift
 * and InkSign view models. InitWebApplicationURL must run before InitWebApplicationHostASP, and
 * InitWebApplicationUrlPZV before InitWebApplicationHostAspPZV, because each offline host is
 * downloaded through its online endpoint. After a login on Service, LoginOK carries it over to the
 * PZV service and reloads the dependent view models.
 */
using JalreRex.PelnoVel.Kategorisierung.Service;
using JalreRex.PelnoVel.WebApplication;
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Windows;

namespace JalreRex.PelnoVel.Client.ViewModel
{
	public class Controller
    {
		/// <summary>
		/// Groups the four main view models so their visibility and edit permission can be handled
		/// together. It is built last in the constructor.
		/// </summary>
		private AccessControlViewModel AccessControlViewModel;
		/// <summary>
		/// Each endpoint stays null until its Init method assigns it, and WebApplication chooses
		/// among them.
		/// </summary>
		private IWebApplication webApplicationOnline;
		private IWebApplication webApplicationOffline;
        private IWebApplication webApplicationOnlinePZV;
		private IWebApplication webApplicationOfflinePZV;

        private ErmittlungenModel kategorisierung;

        /// <summary>
        /// Service is created first because the view model constructors read User and work paths
        /// through it. Each view model is built in its own try, so a failure leaves only that
        /// property null. The AccessControlViewModel list can then hold null entries.
        /// </summary>
        public Controller()
		{
            PZV = Properties.Settings.Default.PZV;

            Service = new JalreRex.PelnoVel.Kategorisierung.Service.Service();
            // ServicePZV stays null unless the PZV setting is on, and WorkPathPZV then returns
            // null.
            if (PZV)
                ServicePZV = new JalreRex.PelnoVel.Kategorisierung.Service.Service(Properties.Settings.Default.PZVConnectionString, "PZVKategorisierung");

            try { KategorisierungViewModel = new KategorisierungViewModel(this); }
            catch (Exception) { }

            try { FragebogenViewModel = new FragebogenViewModel(this); }
            catch (Exception) { }

            try { UnterschriftViewModel = new UnterschriftViewModel(this); }
            catch (Exception) {  }

            try { InkSignViewModel = new InkSignViewModel(this); }
            catch (Exception) {  }

            try { RibbonBarViewModel = new RibbonBarViewModel(this); }
            catch (Exception) { }

            try
            {
                AccessControlViewModel = new AccessControlViewModel(

                    new System.Collections.Generic.List<IAccessControl>()
                  { KategorisierungViewModel,
                    FragebogenViewModel,
                    UnterschriftViewModel,
                    InkSignViewModel 
                  }

                    );
            }
            catch (Exception) { }
        }

        
        

        public KategorisierungViewModel KategorisierungViewModel 
        { get; set;}
        public FragebogenViewModel FragebogenViewModel
        { get; set; }
        public UnterschriftViewModel UnterschriftViewModel
        { get; set; }
        public InkSignViewModel InkSignViewModel
        { get; set; }
        public RibbonBarViewModel RibbonBarViewModel
        { get; set; }


        /// <summary>
        /// Chooses the endpoint for the current record. Statuses at or above Offline use the
        /// locally hosted copy and all others use the online site, with a separate pair for PZV
        /// records. With no record, the standard online endpoint is returned. Example: a PZV record
        /// whose status is Offline yields webApplicationOfflinePZV.
        /// </summary>
        public JalreRex.PelnoVel.WebApplication.IWebApplication WebApplication
        {
            get
            {
                if (Kategorisierung != null)
                {
                    if (!Kategorisierung.PZV)
                    {
                        // wir können nur archivierte und bestätigte Kateogrisierungen offline ansehen
                        if (Kategorisierung.Status.Status >= StatusBearbeitung.Offline)
                            return webApplicationOffline;
                        else
                            return webApplicationOnline;
                    }
                    else
                    {
                        if (Kategorisierung.Status.Status >= StatusBearbeitung.Offline)
                            return webApplicationOfflinePZV;
                        else
                            return webApplicationOnlinePZV;
                    }
                }
                else
                    return webApplicationOnline;
            }
        }

        /// <summary>
        /// Creates and initialises the standard online endpoint, and setTarget points the
        /// Fragebogen view at its BaseURL. Any exception is swallowed and reported only as false.
        /// </summary>
        public bool InitWebApplicationURL(bool setTarget)
        {
            try
            {
                // die Webapplikation initialisieren
                webApplicationOnline = new JalreRex.PelnoVel.WebApplication.WebApplicationURL();
                webApplicationOnline.Init();
                if (setTarget)
                    FragebogenViewModel.Target = webApplicationOnline.BaseURL;

                return true;
            }
            catch (Exception) { }
            return false;
        }

        public bool InitWebApplicationHostASP(bool setTarget)
        {
            try
            {
                // Update.inf is the marker written by UpdateOfflineWebApp. The local copy is
                // removed only while the service is connected, so it can be downloaded again right
                // away.
                if (File.Exists(Path.Combine(WorkPath, "Update.inf")) && Service.IsConnected)
                    DeleteWebApp(WorkPath);

                // Global.asax serves as the sign that the web app has been unpacked. When it is
                // missing, the zip is fetched through the online endpoint, so
                // InitWebApplicationURL must have run first, and is then extracted into the work
                // path.
                if (!File.Exists(Path.Combine(WorkPath, "www\\Global.asax")))
                {
                    WebClient wc = new WebClient();
                    wc.DownloadFile(webApplicationOnline.DownloadWebApp(), Path.Combine(WorkPath, "www.zip"));
                    ZipFile.ExtractToDirectory(Path.Combine(WorkPath, "www.zip"), WorkPath);
                }

                // nur für lokalen Gebrauch - für Status.Status >= 5 - Offline-Archiv
                webApplicationOffline = WebApplicationManager.GetWebApplication("JalreRex.PelnoVel.WebApplication.HostASP");
                // Only the HostASP implementation gets a physical path, a root virtual dir and
                // port 8000, and yields true. Any other type returned by the manager is
                // initialised as it is and yields false.
                if (webApplicationOffline.GetType().FullName == "JalreRex.PelnoVel.WebApplication.HostASP.WebApplication")
                {
                    webApplicationOffline.PhysicalPath = Path.Combine(WorkPath, "www");
                    webApplicationOffline.VirtualDir = "/";
                    webApplicationOffline.Port = 8000;

                    webApplicationOffline.Init();
                    if (setTarget)
                        FragebogenViewModel.Target = webApplicationOffline.BaseURL;
                    return true;
                }
                else
                {
                    webApplicationOffline.Init();
                    return false;
                }
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Unlike the standard variant, this creates the PZV online endpoint only by setting its
        /// VirtualDir to the PZV portal address, without calling Init.
        /// </summary>
        public bool InitWebApplicationUrlPZV(bool setTarget)
        {
            try
            {
                // die Webapplikation initialisieren
                webApplicationOnlinePZV = new JalreRex.PelnoVel.WebApplication.WebApplicationURL();
                webApplicationOnlinePZV.VirtualDir = "http://pzv-portal.example/";
                if (setTarget)
                    FragebogenViewModel.Target = webApplicationOnlinePZV.BaseURL;

                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Mirrors InitWebApplicationHostASP for the PZV work path and service. With PZV off,
        /// WorkPathPZV is null, so Path.Combine throws and the method returns false.
        /// </summary>
        public bool InitWebApplicationHostAspPZV(bool setTarget)
        {
            try
            {
                if (File.Exists(Path.Combine(WorkPathPZV, "Update.inf")) && ServicePZV.IsConnected)
                    DeleteWebApp(WorkPathPZV);

                if (!File.Exists(Path.Combine(WorkPathPZV, "www\\Global.asax")))
                {
                    WebClient wc = new WebClient();
                    wc.DownloadFile(webApplicationOnlinePZV.DownloadWebApp(), Path.Combine(WorkPathPZV, "www.zip"));
                    ZipFile.ExtractToDirectory(Path.Combine(WorkPathPZV, "www.zip"), WorkPathPZV);
                }

                // nur für lokalen Gebrauch - für Status.Status >= 5 - Offline-Archiv
                webApplicationOfflinePZV = WebApplicationManager.GetWebApplication("JalreRex.PelnoVel.WebApplication.HostASP");
                if (webApplicationOfflinePZV.GetType().FullName == "JalreRex.PelnoVel.WebApplication.HostASP.WebApplication")
                {
                    webApplicationOfflinePZV.PhysicalPath = Path.Combine(WorkPathPZV, "www");
                    webApplicationOfflinePZV.VirtualDir = "/";
                    // Port 8800 differs from the 8000 used by the standard offline host, so the
                    // two offline hosts do not share a port.
                    webApplicationOfflinePZV.Port = 8800;

                    webApplicationOfflinePZV.Init();
                    if (setTarget)
                        FragebogenViewModel.Target = webApplicationOfflinePZV.BaseURL;
                    return true;
                }
                else
                {
                    // When the manager does not return the HostASP type, the offline PZV endpoint
                    // is pointed at the PZV portal address instead of a local copy.
                    webApplicationOfflinePZV.VirtualDir = "http://pzv-portal.example/";
                    return false;
                }
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Closes every endpoint that has been created. Each field is null until its Init method
        /// has run, hence the checks.
        /// </summary>
        public void CloseWebApplication()
        {
            if (webApplicationOnline != null)
                webApplicationOnline.Close();
            if (webApplicationOffline != null)
                webApplicationOffline.Close();

            if (webApplicationOnlinePZV != null)
                webApplicationOnlinePZV.Close();
            if (webApplicationOfflinePZV != null)
                webApplicationOfflinePZV.Close();
        }

        /// <summary>
        /// Requests a fresh offline web app at the next start. Both services must be connected;
        /// then the Update.inf marker is appended in each work path, and the HostASP init methods
        /// act on it. Failures to write the marker are ignored.
        /// </summary>
        public void UpdateOfflineWebApp()
        {
            if (!Service.IsConnected)
            {
                MessageBox.Show("Es besteht derzeit keine Verbindung zur PelnoVel-Kategorisierung");
                return;
            }
            if (PZV && !ServicePZV.IsConnected)
            {
                MessageBox.Show("Es besteht derzeit keine Verbindung zur PZV-Kategorisierung");
                return;
            }

            try
            {
                // The true argument appends, so repeated requests only add lines to an existing
                // marker.
                StreamWriter sw = new StreamWriter(Path.Combine(WorkPath, "Update.inf"), true);
                sw.WriteLine("Update Webapp");
                sw.Close();
            }
            catch
            { }

            if (PZV)
            {
                try
                {
                    StreamWriter sw = new StreamWriter(Path.Combine(WorkPathPZV, "Update.inf"), true);
                    sw.WriteLine("Update Webapp");
                    sw.Close();
                }
                catch
                { }
            }
            MessageBox.Show("Bitte den Offline Client schließen und neu starten!");
        }

        /// <summary>
        /// Runs both deletions nine times (i from 1 to 9), each in its own try so that a failure in
        /// one does not stop the other. Once the file and folder are gone, later passes find
        /// nothing to delete, and any errors are caught.
        /// </summary>
        public void DeleteWebApp(string path)
        {
            for (int i = 1; i < 10; i++ )
            {
                try
                {
                    File.Delete(Path.Combine(path, "Update.inf"));
                }
                catch
                { }
                try
                {
                    Directory.Delete(Path.Combine(path, "www"), true);
                }
                catch
                { }
            }
        }

        public bool PZV { get; private set; }

        public JalreRex.PelnoVel.Kategorisierung.Service.Service Service { get; private set; }
        public JalreRex.PelnoVel.Kategorisierung.Service.Service ServicePZV { get; private set; }

        /// <summary>
        /// Null when Service has not been created.
        /// </summary>
        public string WorkPath
        {
            get 
            {
                if (Service != null)
                    return Service.WorkPath;
                return null;
            }
        }
        public string WorkPathPZV
        {
            get
            {
                if (ServicePZV != null)
                    return ServicePZV.WorkPath;
                return null;
            }
        }

        public JalreRex.PelnoVel.Kategorisierung.Service.PelnoVelUser User
        {
            get { return Service.User; }
        }

        /// <summary>
        /// Reuses the e-mail and password of the login on Service to log in to ServicePZV. A null
        /// User afterwards means the transfer failed, and this is only reported. The dependent view
        /// models then reload. Any exception, such as a missing prior login on Service, ends the
        /// method silently.
        /// </summary>
        public void LoginOK()
        {
            try
            {
                if (PZV)
                {
                    ServicePZV.Login(Service.User.User.EMail, Service.User.User.Passwort);
                    if (ServicePZV.User == null)
                    {
                        MessageBox.Show("Der Login konnte nicht auf die PZV-Kategorisierung übertragen werden! \n(ev. fehlende Berechtigung oder abweichende Daten)", "PZV Login Fehler");
                    }
                }
                KategorisierungViewModel.LoginOK();
                RibbonBarViewModel.LoginOK();
            }
            catch { }
        }
        public ErmittlungenModel Kategorisierung
        {
            get
            {
                return kategorisierung;
            }
            // Requires the Fragebogen, Unterschrift and InkSign view models to exist. Each is told
            // about the new record, which may be null.
            set
            {
                kategorisierung = value;
                FragebogenViewModel.TryShowCurrent();
                UnterschriftViewModel.KategorisierungChanged();
                InkSignViewModel.KategorisierungChanged();
            }
        }

        /// <summary>
        /// Returns the service that owns the current record, chosen by its PZV flag, or null when
        /// there is no record.
        /// </summary>
        public JalreRex.PelnoVel.Kategorisierung.Service.Service KategorisierungService
        {
            get 
            {
                if (Kategorisierung != null)
                {
                    if (!Kategorisierung.PZV)
                        return Service;
                    else
                        return ServicePZV;
                }
                return null; 
            }
        }

        public string KategorisierungWorkPath
        {
            get
            {
                if (KategorisierungService != null)
                    return KategorisierungService.WorkPath;
                else
                    return null;
            }
        }

        /// <summary>
        /// Builds the path of the original image. A Kategorisierung gives k{id}Org.png and a
        /// Spezialisierung gives s{id}Org.png in the owning service's work path, checked in that
        /// order. With no usable record, the name uses Guid.Empty and the primary WorkPath.
        /// </summary>
        public string ImageFileName
        {
            get 
            {
                string sGuid = null;
                if (Kategorisierung != null)
                {
                    if (Kategorisierung.IsKategorisierung && Kategorisierung.Kategorisierung != null)
                    {
                        sGuid = Kategorisierung.Kategorisierung.KategorisierungID.ToString();
                        return Path.Combine(KategorisierungWorkPath, String.Format("k{0}Org.png", sGuid));
                    }
                    if (Kategorisierung.IsSpezialisierung && Kategorisierung.Spezialisierung != null)
                    {
                        sGuid = Kategorisierung.Spezialisierung.SpezialisierungID.ToString();
                        return Path.Combine(KategorisierungWorkPath, String.Format("s{0}Org.png", sGuid));
                    }
                }
                sGuid = Guid.Empty.ToString();
                return Path.Combine(WorkPath, String.Format("k{0}Org.png", sGuid));
            }
        }
        /// <summary>
        /// Uses the same scheme as ImageFileName without the Org suffix; for example, a
        /// Kategorisierung yields k{id}.png.
        /// </summary>
        public string SignFileName
        {
            get
            {
                string sGuid = null;
                if (Kategorisierung != null)
                {
                    if (Kategorisierung.IsKategorisierung && Kategorisierung.Kategorisierung != null)
                    {
                        sGuid = Kategorisierung.Kategorisierung.KategorisierungID.ToString();
                        return Path.Combine(KategorisierungWorkPath, String.Format("k{0}.png", sGuid));
                    }
                    if (Kategorisierung.IsSpezialisierung && Kategorisierung.Spezialisierung != null)
                    {
                        sGuid = Kategorisierung.Spezialisierung.SpezialisierungID.ToString();
                        return Path.Combine(KategorisierungWorkPath, String.Format("s{0}.png", sGuid));
                    }
                }
                sGuid = Guid.Empty.ToString();
                return Path.Combine(WorkPath, String.Format("k{0}.png", sGuid));
            }
        }

        /// <summary>
        /// Posts SignFileName as image/png to the upload URL of the online endpoint that matches
        /// the record's PZV flag. Returns false without a record or logged-in user, or when an
        /// upload throws. Otherwise it returns true, even if neither branch uploaded.
        /// </summary>
        public bool UploadSignFile()
        {
            try
            {
                if (Kategorisierung == null)
                    return false;
                if (User == null)
                    return false;
                if (User.User == null)
                    return false;

                IWebApplication wa = null;
                if (!Kategorisierung.PZV)
                    wa = webApplicationOnline;
                else
                    wa = webApplicationOnlinePZV;

                WebClient wc = new WebClient();
                wc.Headers.Add(HttpRequestHeader.ContentType, "image/png");
                if (Kategorisierung.IsKategorisierung && Kategorisierung.Kategorisierung != null)
                    wc.UploadFile(wa.UploadSign(Kategorisierung.Kategorisierung.KategorisierungID, User.User.UserID, ErmittlungenArt.Kategorisierung), SignFileName);
                if (Kategorisierung.IsSpezialisierung && Kategorisierung.Spezialisierung != null)
                    wc.UploadFile(wa.UploadSign(Kategorisierung.Spezialisierung.SpezialisierungID, User.User.UserID, ErmittlungenArt.Spezialisierung), SignFileName);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Calls CloseDC on the owning service before marking the Kategorisierung or
        /// Spezialisierung offline. Returns false when no usable record is selected.
        /// </summary>
        public bool SetKategorisierungOffline()
        {
            if (Kategorisierung != null)
            {
                if (Kategorisierung.IsKategorisierung && Kategorisierung.Kategorisierung != null)
                {
                    KategorisierungService.CloseDC();
                    KategorisierungService.SetKategorisierungOffline(Kategorisierung.Kategorisierung);
                    return true;
                }
                else if (Kategorisierung.IsSpezialisierung && Kategorisierung.Spezialisierung != null)
                {
                    KategorisierungService.CloseDC();
                    KategorisierungService.SetSpezialisierungOffline(Kategorisierung.Spezialisierung);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Works like SetKategorisierungOffline but sets the record online and then uploads the
        /// signature. The upload result is ignored.
        /// </summary>
        public bool SetKategorisierungOnline()
        {
            if (Kategorisierung != null)
            {
                if (Kategorisierung.IsKategorisierung && Kategorisierung.Kategorisierung != null)
                {
                    KategorisierungService.CloseDC();
                    KategorisierungService.SetKategorisierungOnline(Kategorisierung.Kategorisierung);
                    UploadSignFile();
                    return true;
                }
                else if (Kategorisierung.IsSpezialisierung && Kategorisierung.Spezialisierung != null)
                {
                    KategorisierungService.CloseDC();
                    KategorisierungService.SetSpezialisierungOnline(Kategorisierung.Spezialisierung);
                    UploadSignFile();
                    return true;
                }
            }
            return false;
        }

       
      
    }
}
