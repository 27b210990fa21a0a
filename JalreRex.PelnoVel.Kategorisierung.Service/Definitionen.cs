/*
 * Holds the shared constants of the assessment service and turns a stored processing status into
 * display data. StatusBearbeitung defines the status bytes. Their numeric order is Neu 1 <
 * Bearbeitung 4 < Offline 5 < Fertig 8 < FertigSync 9, and the assessment code compares statuses
 * with <, so it depends on that order. From these bytes StatusBearbeitung decides whether editing
 * is allowed and whether an entry counts as finished. StatusModel takes a status plus the kind of
 * entry and picks two image paths and a German title once, in its constructor. It then exposes
 * them read-only, together with a default action and the StatusBearbeitung checks applied to its
 * stored status.
 */
namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public class Definition
    {
        /// <summary>
        /// Page sizes for the paged list views; members use 15 per page and member info 7.
        /// </summary>
        public const int RecordsPerPage = 15;

        public const int MitgliederPerPage = 15;
        public const int MitgliederinfoPerPage = 7;
    }

    /// <summary>
    /// Boolean flags passed to StatusModel. Beratung is false and Kategorisierung is true, and
    /// StatusModel negates the flag to get its isBeratung switch, so passing Kategorisierung
    /// selects the non-Beratung icon sets.
    /// </summary>
    public class StatusKategorisierung
    {
        public const bool Beratung = false;
        public const bool Kategorisierung = true;
    }

    /// <summary>
    /// Statusnummern Kategorisierungs-.NetService 
    /// </summary>
    public class StatusBearbeitung
    {
        /// <summary>
        /// neu angelegt, Mindestkriterien nicht erfüllt
        /// </summary>
        public const byte Neu = 0x01;
        /// <summary>
        /// Mindestkriterien erfüllt, online
        /// </summary>
        public const byte Bearbeitung = 0x04;
        /// <summary>
        /// Mindestkriterien erfüllt, offline
        /// </summary>
        public const byte Offline = 0x05;
        /// <summary>
        /// fertig, noch nicht synchronisiert
        /// </summary>
        public const byte Fertig = 0x08;
        /// <summary>
        /// fertig, synchronisiert
        /// </summary>
        public const byte FertigSync = 0x09;

        /// <summary>
        /// Only Offline, Fertig and FertigSync block editing. Neu, Bearbeitung and any byte outside
        /// the defined set return true, so an unknown status is treated as editable.
        /// </summary>
        public static bool AllowEdit(byte status)
        {
            switch (status)
            {
                case Offline:
                case Fertig:
                case FertigSync:
                    return false;
                default:
                    return true;
            }
        }
        /// <summary>
        /// True for the two finished states only, 0x08 and 0x09. Offline (0x05) is not ready, even
        /// though it is not editable either.
        /// </summary>
        public static bool IsReady(byte status)
        {
            return ((status == Fertig) || (status == FertigSync)) ? true : false;
        }
    }

    public class AdressArt
    {
        public const byte Postadresse = 0x01;
        public const byte Huettenadresse = 0x02;
    }

    public class StatusModel
    {
        private byte status;
        /// <summary>
        /// src holds a root-relative image path and cSrc a relative path to the 16-named variant.
        /// Both, and title, stay null when the status matches no case in Init.
        /// </summary>
        private string src;
        private string cSrc;
        private string title;

        /// <summary>
        /// statusSpez is negated into isBeratung, so false means Beratung. Example: (true, 0x08,
        /// true) gives isBeratung false with isSpezialisierung true and ends in the last switch,
        /// giving script_disk.png and "Spezialisierung abgeschlossen".
        /// </summary>
        public StatusModel(bool statusSpez, byte status, bool isSpezialisierung)
        {
            this.status = status;
            Init(!statusSpez, status, isSpezialisierung);
        }
        /// <summary>
        /// Same as the three-argument form with isSpezialisierung false, so only the
        /// Beratung-with-criteria or Kategorisierung sets can result. Example: (true, 0x04) gives
        /// isBeratung false and report_edit.png.
        /// </summary>
        public StatusModel(bool statusKat, byte status)
        {
            this.status = status;
            Init(!statusKat , status, false);            
        }

        /// <summary>
        /// The four blocks are tried in order, and each matching case returns at once: Beratung
        /// without Spezialisierung, Beratung with Spezialisierung, Kategorisierung, and finally
        /// Spezialisierung. Every block switches over the same five statuses, so a known status is
        /// resolved by the first block whose condition holds. A status outside them falls through
        /// all four blocks and leaves src, cSrc and title null.
        /// </summary>
        private void Init(bool isBeratung, byte status, bool isSpezialisierung)
        {
            if (isBeratung && (!isSpezialisierung))
            {
                switch (status)
                {
                    case StatusBearbeitung.Neu:
                        src = "/Images/feed_add.png";
                        cSrc = "Images/feed16_add.png";
                        title = "Beratung (neu angelegt - Mindestkriterien nicht erfüllt)";
                        return;
                    case StatusBearbeitung.Bearbeitung:
                        src = "/Images/feed_edit.png";
                        cSrc = "Images/feed16_edit.png";
                        title = "Beratung in Bearbeitung - Mindestkriterien erfüllt";
                        return;
                    case StatusBearbeitung.Offline:
                        src = "/Images/feed_go.png";
                        cSrc = "Images/feed16_go.png";
                        title = "Beratung in Bearbeitung - Offline / Ausgecheckt";
                        return;
                    case StatusBearbeitung.Fertig:
                        src = "/Images/feed_disk.png";
                        cSrc = "Images/feed16_disk.png";
                        title = "Beratung abgeschlossen";
                        return;
                    case StatusBearbeitung.FertigSync:
                        src = "/Images/feed.png";
                        cSrc = "Images/feed16.png";
                        title = "Beratung abgeschlossen und synchronisiert";
                        return;
                }
            }
            // Reached only when the first block did not apply or its switch matched no case.
            if (isBeratung)
            {
                if (isSpezialisierung)
                {
                    switch (status)
                    {
                        case StatusBearbeitung.Neu:
                            src = "/Images/feed_add.png";
                            cSrc = "Images/feed16_add.png";
                            title = "Beratung (neu angelegt)";
                            return;
                        case StatusBearbeitung.Bearbeitung:
                            src = "/Images/feed_edit.png";
                            cSrc = "Images/feed16_edit.png";
                            title = "Beratung in Bearbeitung";
                            return;
                        case StatusBearbeitung.Offline:
                            src = "/Images/feed_go.png";
                            cSrc = "Images/feed16_go.png";
                            title = "Beratung in Bearbeitung - Offline / Ausgecheckt";
                            return;
                        case StatusBearbeitung.Fertig:
                            src = "/Images/feed_disk.png";
                            cSrc = "Images/feed16_disk.png";
                            title = "Beratung abgeschlossen";
                            return;
                        case StatusBearbeitung.FertigSync:
                            src = "/Images/feed.png";
                            cSrc = "Images/feed16.png";
                            // FertigSync keeps the same title as Fertig in this set; only the icon
                            // differs.
                            title = "Beratung abgeschlossen";
                            return;
                    }
                }
            }
            // For any known status isBeratung is false here, because every Beratung combination
            // with a known status returned above.
            if (!isSpezialisierung)
            {
                switch (status)
                {
                    case StatusBearbeitung.Neu:
                        src = "/Images/report_add.png";
                        cSrc = "Images/report16_add.png";
                        title = "Kategorisierung (neu angelegt - Mindestkriterien nicht erfüllt)";
                        return;
                    case StatusBearbeitung.Bearbeitung:
                        src = "/Images/report_edit.png";
                        cSrc = "Images/report16_edit.png";
                        title = "Kategorisierung in Bearbeitung, Mindestkriterien erfüllt";
                        return;
                    case StatusBearbeitung.Offline:
                        src = "/Images/report_go.png";
                        cSrc = "Images/report16_go.png";
                        title = "Kategorisierung in Bearbeitung - Offline / Ausgecheckt";
                        return;
                    case StatusBearbeitung.Fertig:
                        src = "/Images/report_disk.png";
                        cSrc = "Images/report16_disk.png";
                        title = "Kategorisierung abgeschlossen, noch nicht synchronisiert";
                        return;
                    case StatusBearbeitung.FertigSync:
                        src = "/Images/report_link.png";
                        cSrc = "Images/report16_link.png";
                        title = "Kategorisierung abgeschlossen und synchronisiert";
                        return;
                }
            }
            // With a known status, only isBeratung false combined with isSpezialisierung true
            // reaches this switch.
            switch (status)
            {
                case StatusBearbeitung.Neu:
                    src = "/Images/script_add.png";
                    cSrc = "Images/script16_add.png";
                    title = "Spezialisierung (neu angelegt)";
                    return;
                case StatusBearbeitung.Bearbeitung:
                    src = "/Images/script_edit.png";
                    cSrc = "Images/script16_edit.png";
                    title = "Spezialisierung in Bearbeitung";
                    return;
                case StatusBearbeitung.Offline:
                    src = "/Images/script_go.png";
                    cSrc = "Images/script16_go.png";
                    title = "Spezialisierung in Bearbeitung - Offline / Ausgecheckt";
                    return;
                case StatusBearbeitung.Fertig:
                    src = "/Images/script_disk.png";
                    cSrc = "Images/script16_disk.png";
                    title = "Spezialisierung abgeschlossen";
                    return;
                case StatusBearbeitung.FertigSync:
                    src = "/Images/script_link.png";
                    cSrc = "Images/script16_link.png";
                    title = "Spezialisierung abgeschlossen und synchronisiert";
                    return;
            }
        }

        public byte Status
        {
            get { return status; }
        }
        public string ImgSrc
        {
            get { return src; }
        }
        public string Source
        {
            get { return cSrc; }
        }
        public string Title
        {
            get { return title; }
        }
        /// <summary>
        /// Neu maps to "Frage", and every other value, including unknown ones, maps to "Liste". The
        /// explicit cases only spell this out.
        /// </summary>
        public string DefaultAction
        {
            get
            {
                switch (Status)
                {
                    case StatusBearbeitung.Neu:
                        return "Frage";
                    case StatusBearbeitung.Bearbeitung:
                    case StatusBearbeitung.Offline:
                    case StatusBearbeitung.Fertig:
                    case StatusBearbeitung.FertigSync:
                    default:
                        return "Liste";
                }
            }
        }
        /// <summary>
        /// Both flags delegate to StatusBearbeitung with the status given at construction, so they
        /// follow the same rules as the static checks.
        /// </summary>
        public bool AllowEdit
        {
            get { return StatusBearbeitung.AllowEdit(Status); }
        }
        public bool IsReady
        {
            get { return StatusBearbeitung.IsReady(Status); }
        }
    }
}
