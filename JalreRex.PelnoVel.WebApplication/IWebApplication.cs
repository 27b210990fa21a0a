using System;

namespace JalreRex.PelnoVel.WebApplication
{
    /// <summary>
    /// WebApplikation-Interface
    /// </summary>
    public interface IWebApplication
    {
        #region Properties

        /// <summary>
        /// Virtuelles Verzeichnis
        /// </summary>
        string VirtualDir { get; set; }

        /// <summary>
        /// Physischer Pfad des virtuellen Verzeichnisses
        /// </summary>
        string PhysicalPath { get; set; }

        /// <summary>
        /// Port des virtuellen Verzeichnisses
        /// </summary>
        int Port { get; set; }

        #endregion
        #region Methods

        /// <summary>
        /// Initialisierung
        /// </summary>
        /// <returns>immer true</returns>
        bool Init();

        /// <summary>
        /// Beenden
        /// </summary>
        /// <returns>immer true</returns>
        bool Close();

        /// <summary>
        /// Basis Url
        /// </summary>
        Uri BaseURL { get; }

        /// <summary>
        /// Url zu relativer Datei
        /// </summary>
        Uri URL(string relativeUri);

        /// <summary>
        /// Aufruf aktuelle Kategorisierung
        /// </summary>
        Uri Current(Guid kategorisierung, Guid user, byte art);

        /// <summary>
        /// Aufruf Uebersicht
        /// </summary>
        Uri Uebersicht(Guid kategorisierung, Guid user, byte art);

        /// <summary>
        /// Aufruf Erfassen
        /// </summary>
        Uri Erfassen(Guid kategorisierung, Guid user, byte art);

        /// <summary>
        /// Aufruf Report
        /// </summary>
        Uri Report(Guid kategorisierung, Guid user, byte art);

        /// <summary>
        /// Aufruf Mindestkriterien
        /// </summary>
        Uri Mindestkriterien(Guid kategorisierung, Guid user, byte art);

        /// <summary>
        /// Aufruf Mindestkriterien Edit
        /// </summary>
        Uri MindestkriterienEdit(Guid kategorisierung, Guid user, byte art);

        /// <summary>
        /// Aufruf Fragebogen
        /// </summary>
        Uri Fragebogen(Guid kategorisierung, Guid user, byte art);

        /// <summary>
        /// Aufruf Upload Sign
        /// </summary>
        Uri UploadSign(Guid kategorisierung, Guid user, byte art);

        /// <summary>
        /// Download für Webapp
        /// </summary>
        Uri DownloadWebApp();

        #endregion
    }
}
