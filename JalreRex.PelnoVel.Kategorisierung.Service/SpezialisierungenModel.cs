/*
 * Builds a display-oriented model of one Spezialisierungen record and its Mitglieder member. The
 * constructors copy the record's fields and compose name, address and contact lines from the
 * member. Computed properties turn the stored values into German labels, culture-formatted short
 * dates and report text. Ergebnis is the shared state behind Punkte, ErgebnisTitle and
 * ErgebnisInfo, and a Guid.Empty SpezialisierungID makes several display properties return null or
 * another label. Zuordnungen is never filled here, so callers must assign it before the Selected…
 * properties produce anything but empty strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    using System;

    public class SpezialisierungenModel
    {
        /// <summary>
        /// Leaves Angebot, Spezialangebot, Status and every copied field at their defaults (null
        /// for references), so only the record-based constructors yield a fully populated model.
        /// </summary>
        public SpezialisierungenModel()
        {
            PZV = false;
        }

        public SpezialisierungenModel(bool pzv)
        {
            PZV = pzv;
        }

        /// <summary>
        /// Chains to the two-argument constructor with PZV false.
        /// </summary>
        public SpezialisierungenModel(Spezialisierungen s)
            : this(s, false)
        {
        }

        /// <summary>
        /// Copies the record's own columns first, then derives text from s.Mitglieder when it is
        /// loaded. Each join below inserts a separator only when both the text built so far and the
        /// next part are non-empty, so missing parts never leave dangling separators.
        /// </summary>
        public SpezialisierungenModel(Spezialisierungen s, bool pzv)
        {
            PZV = pzv;

            this.AngebotID = s.AngebotID;
            this.Bezirk    = s.Bezirk;
            this.Bundesland = s.Bundesland;
            this.Datum = s.Datum;
            this.Spezialisierung = s.Spezialisierung;
            this.Ergebnis = s.Ergebnis;
            this.FragebogenID = s.FragebogenID;
            
            this.Hofname = s.Hofname;
            this.Kennziffer = s.Kennziffer;
            this.Kommission = s.Kommission;
            this.Maengel = s.Maengel;
            this.Mitgl_ID = s.Mitgl_ID;
            this.Nachspezialisierung = s.Nachspezialisierung;
            this.SpezialisierungID = s.SpezialisierungID;
            this.UserID = s.UserID;
            this.MitgliedNr = s.MitgliedsNr;

            if (s.Mitglieder != null)
            {
                // Example: Vorname1 "A", Vorname2 "B", FamName "C", Hofname "D" gives "A u. B C /
                // D". With only FamName "C" and Hofname "D" it gives "C / D".
                this.Name = s.Mitglieder.Vorname1;
                if (!String.IsNullOrEmpty(this.Name) && !String.IsNullOrEmpty(s.Mitglieder.Vorname2))
                {
                    this.Name += " u. ";
                }
                this.Name += s.Mitglieder.Vorname2;
                if (!String.IsNullOrEmpty(this.Name) && !String.IsNullOrEmpty(s.Mitglieder.FamName))
                {
                    this.Name += " ";
                }
                this.Name += s.Mitglieder.FamName;
                if (!String.IsNullOrEmpty(this.Name) && !String.IsNullOrEmpty(s.Mitglieder.Hofname))
                {
                    this.Name += " / ";
                }
                this.Name += s.Mitglieder.Hofname;

                // Builds "Plz Ort" first and then prepends Strasse, with ", " inserted only if
                // both sides are non-empty. Example: Strasse "S 1", Plz "1000", Ort "O" gives "S
                // 1, 1000 O", and a missing Strasse leaves "1000 O".
                this.Anschrift = s.Mitglieder.Plz;
                if (!String.IsNullOrEmpty(this.Anschrift) && !String.IsNullOrEmpty(s.Mitglieder.Ort))
                {
                    this.Anschrift += " ";
                }
                this.Anschrift += s.Mitglieder.Ort;
                if (!String.IsNullOrEmpty(this.Anschrift) && !String.IsNullOrEmpty(s.Mitglieder.Strasse))
                {
                    this.Anschrift = ", " + this.Anschrift;
                }
                this.Anschrift = s.Mitglieder.Strasse + this.Anschrift;

                this.Objekte = s.Mitglieder.Objekte;

                this.Betriebsnummer = s.Mitglieder.Betriebsnummer;
                this.Bewirtschaftung = s.Mitglieder.Bewirtschaftung;
                this.Betriebsart = s.Mitglieder.Betriebsart;
                this.LetzteKategorisierung = s.Mitglieder.LetzteKategorisierung;

                // Joins Telefon, EMail and a web address made from PelnoVelDomain with "; ". The
                // address is appended only when a domain is present.
                this.Kontakt = s.Mitglieder.Telefon;
                if (!String.IsNullOrEmpty(this.Kontakt) && !String.IsNullOrEmpty(s.Mitglieder.EMail))
                {
                    this.Kontakt += "; ";
                }
                this.Kontakt += s.Mitglieder.EMail;
                if (!String.IsNullOrEmpty(this.Kontakt) && !String.IsNullOrEmpty(s.Mitglieder.PelnoVelDomain))
                {
                    this.Kontakt += "; ";
                }
                if (!String.IsNullOrEmpty(s.Mitglieder.PelnoVelDomain))
                {
                    this.Kontakt += String.Format(
                        "http://www.farmstay.example/{0}", s.Mitglieder.PelnoVelDomain);
                }
            }
            else
            {
                // Without a loaded member, Name falls back to the record's own Hofname, while
                // Anschrift, Kontakt, Objekte and the Betrieb fields keep their defaults.
                this.Name = this.Hofname;
            }

            // The status is derived from the Spezialisierung flag and the record's status value
            // through StatusModel.
            this.Status = new StatusModel(s.Spezialisierung, s.Status, true);

            Angebot = new OptionenSpezialangebotModel(s.AngebotID);
            KategorieModel = new OptionenKategorieModel(s.Kategorie);
            // Starts empty rather than null, so callers can add offers without a null check.
            Spezialangebot = new List<OptionenSpezialangebotModel>();
        }
        
        /// <summary>
        /// Runs the full copy through the chained constructor, then replaces Status with one built
        /// from the fixed value 5 instead of s.Status. The showAsOffline argument itself is not
        /// read in this body.
        /// </summary>
        public SpezialisierungenModel(Spezialisierungen s, bool pzv, bool showAsOffline) : this(s, pzv)
        {
            this.Status = new StatusModel(s.Spezialisierung, 5, true);
        }

        /// <summary>
        /// Null unless assigned by a caller; the Selected… properties treat null as no entries.
        /// </summary>
        public List<ZuordnungCheckboxes> Zuordnungen { get; set; }

        //
        // Spezialisierungen
        //
        public byte AngebotID { get; set; }

        public int Bezirk { get; set; }

        public byte Bundesland { get; set; }

        public DateTime Datum { get; set; }

        public bool Spezialisierung { get; set; }

        public string Hofname { get; set; }

        public string Kennziffer { get; set; }

        public string Kommission { get; set; }

        public string Maengel { get; set; }

        public int Mitgl_ID { get; set; }

        public Guid SpezialisierungID { get; set; }

        public Guid UserID { get; set; }

        public string MitgliedNr { get; set; }

        public string Ergebnis { get; set; }
        
        public Guid FragebogenID { get; set; }

        public DateTime? Nachspezialisierung { get; set; }

        public StatusModel Status { get; set; }

        //
        // Mitglieder
        //
        public string Kontakt { get; set; }

        public string Postanschrift { get; set; }

        public string Name { get; set; }

        public string Anschrift { get; set; }

        public byte Zimmer { get; set; }

        public byte Betten { get; set; }

        public byte FeWo { get; set; }

        public byte FeWoBetten { get; set; }

        public byte Ferienhaeuser { get; set; }

        public byte FHBetten { get; set; }

        public byte Almhuetten { get; set; }

        public byte AHBetten { get; set; }

        public bool Basisvoraussetzung { get; set; }

        public string Ergebnis13 { get; set; }

        public string Ergebnis47 { get; set; }

        public byte[] TopImage { get; set; }

        public byte[] TopImage2 { get; set; }

        public byte[] SignImage { get; set; }

        public string GesamtErgebnis { get; set; }

        public int Objekte { get; set; }

        public string Betriebsnummer { get; set; }

        public string Bewirtschaftung { get; set; }

        public byte Betriebsart { get; set; }

        public DateTime? LetzteKategorisierung { get; set; }

        public string User { get; set; }

        //
        // Formatted
        //
        public OptionenSpezialangebotModel Angebot { get; private set; }

        public OptionenKategorieModel KategorieModel { get; set; }

        public List<OptionenSpezialangebotModel> Spezialangebot { get; private set; }

        public EmpfehlungenModel Empfehlungen { get; set; }
        
        /// <summary>
        /// Recomputed on every read from AngebotID through FragebogenSystem, so it follows any
        /// later change to AngebotID.
        /// </summary>
        public int FBSystem
        {
            get
            {
                return FragebogenSystem.GetFragebogenSystem(this.AngebotID);
            }
        }
        public bool PZV { get; set; }

        /// <summary>
        /// Maps Ergebnis to points: "0" reads as 1, "1" reads as 99, and any other value, including
        /// null, reads as null.
        /// </summary>
        public byte? Punkte
        {
            get
            {
                try
                {
                    if (this.Ergebnis == "0")
                    {
                        return 1;
                    }
                    else if (this.Ergebnis == "1")
                    {
                        return 99;
                    }
                }
                catch
                { 
                }

                return null;
            }
            set
            {
                // Only 99 stores "1"; every other non-null value stores "0". Example: setting 5
                // stores "0", so a later read returns 1, not 5.
                if (value.HasValue)
                {
                    if (value.Value == 99)
                    {
                        this.Ergebnis = "1";
                    }
                    else
                    {
                        this.Ergebnis = "0";
                    }
                }
                else
                {
                    this.Ergebnis = null;
                }
            }
        }

        public string ArtDisplay
        {
            get
            {
                // A Guid.Empty id selects the questionnaire label instead of the plain one.
                if (this.SpezialisierungID == Guid.Empty)
                {
                    return "Fragebogen Spezialisierung";
                }

                return "Spezialisierung";
            }
        }

        public string DatumFormated
        {
            get
            {
                // Returns null for a Guid.Empty id even though Datum still holds a value.
                if (this.SpezialisierungID == Guid.Empty)
                {
                    return null;
                }

                return this.Datum.ToShortDateString();
            }
            set
            {
                // DateTime.Parse uses the current culture. Unparsable or null input throws, the
                // exception is swallowed, and Datum keeps its previous value.
                try
                {
                    this.Datum = DateTime.Parse(value);
                }
                catch { }
            }
        }

        public string DatumDisplay
        {
            get
            {
                if (this.SpezialisierungID == Guid.Empty)
                {
                    return null;
                }

                // The Spezialisierung flag chooses between the specialization and consultation
                // prefixes; both are followed by the short date.
                if (this.Spezialisierung)
                {
                    return String.Format("Spezialisierung, {0}", this.Datum.ToShortDateString());
                }

                return String.Format("Beratung, {0}", this.Datum.ToShortDateString());
            }

        }

        public string NachspezialisierungFormated
        {
            get
            {
                if (this.Nachspezialisierung == null)
                {
                    return null;
                }

                return this.Nachspezialisierung.Value.ToShortDateString();
            }
            set
            {
                // Parsing failures, including null input, are swallowed, so an unparsable string
                // leaves Nachspezialisierung unchanged rather than clearing it.
                try
                {
                    this.Nachspezialisierung = DateTime.Parse(value);
                }
                catch { }
            }
        }

        public string BetriebsnummerDisplay
        {
            get
            {
                return !String.IsNullOrEmpty(this.Betriebsnummer) ?
                    String.Format("Betriebsnummer: {0}", this.Betriebsnummer) : null;
            }
        }

        public string ErgebnisTitle
        {
            get
            {
                // The category title for the raw Ergebnis string comes from OptionenKategorie.
                return OptionenKategorie.Kategorie(Ergebnis);
            }
        }

        /// <summary>
        /// Builds up to four sections in order: verdict, Kommission, Mängel and follow-up date. A
        /// blank line is inserted before a section only if text already precedes it. Returns null
        /// when all four are absent.
        /// </summary>
        public string ErgebnisInfo
        {
            get
            {
                string result = null;

                if (!string.IsNullOrEmpty(this.Ergebnis))
                {
                    result = "Die Kommission bestätigt, dass der Betrieb die Qualitätskriterien für die Spezialisierung";
                    // Angebot is null after the parameterless constructors, in which case the
                    // offer title is simply omitted.
                    if (this.Angebot != null)
                    {
                        result += " als " + this.Angebot.Title;
                    }

                    // Only "1" counts as fulfilled; any other non-empty Ergebnis, such as "0",
                    // produces the "nicht erfüllt" wording.
                    if (this.Ergebnis == "1")
                    {
                        result += " erfüllt\n";
                    }
                    else
                    {
                        result += " nicht erfüllt\n";
                    }
                }

                if (!String.IsNullOrEmpty(result) && !String.IsNullOrEmpty(this.Kommission))
                {
                    result += "\n";
                }

                if (!String.IsNullOrEmpty(this.Kommission))
                {
                    result += String.Format("Kommission:\n{0}\n", this.Kommission);
                }

                if (!String.IsNullOrEmpty(result) && !String.IsNullOrEmpty(this.Maengel))
                {
                    result += "\n";
                }

                if (!String.IsNullOrEmpty(this.Maengel))
                {
                    result += String.Format("Mängel:\n{0}\n", this.Maengel);
                }

                if (!String.IsNullOrEmpty(result) && this.Nachspezialisierung != null)
                {
                    result += "\n";
                }

                // Example: Ergebnis "1", Angebot title "T" and Kommission "K" give the verdict
                // line ending in "als T erfüllt\n", then "\n", then "Kommission:\nK\n".
                if (this.Nachspezialisierung != null)
                {
                    result += String.Format(
                        "Nachspezialisierung am: {0}",
                        this.NachspezialisierungFormated);
                }

                return result;
            }
        }

        public string BetriebsartTitle
        {
            get
            {
                // The id check comes first, so a Guid.Empty record gets null even when Betriebsart
                // is set.
                if (this.SpezialisierungID == Guid.Empty)
                {
                    return null;
                }
                else if (this.Betriebsart == 2)
                {
                    return "Gewerblicher Betrieb";
                }
                else
                {
                    return "Privatbetrieb";
                }
            }
        }

        /// <summary>
        /// Lists every assignment, checked or not, one per line. Its line order matches
        /// SelectedZuordnungenBox, so the two can be printed side by side.
        /// </summary>
        public string SelectedZuordnungenTxt
        {
            get
            {
                string result = String.Empty;
                
                if (this.Zuordnungen != null)
                {
                    foreach (ZuordnungCheckboxes zc in this.Zuordnungen)
                    {
                        if (result.Length > 0)
                        {
                            result += "\n";
                        }

                        result += zc.Zuordnung.Zuordnung1;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Emits one marker character per assignment, one character for checked and another for
        /// unchecked. Lines are separated like SelectedZuordnungenTxt so each marker lines up with
        /// its text line.
        /// </summary>
        public string SelectedZuordnungenBox
        {
            get
            {
                string result = String.Empty;

                if (this.Zuordnungen != null)
                {
                    foreach (ZuordnungCheckboxes zc in this.Zuordnungen)
                    {
                        if (result.Length > 0)
                        {
                            result += "\n";
                        }

                        if (zc.Check)
                        {
                            result += 'Q';
                        }
                        else
                        {
                            result += '£';
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Like SelectedZuordnungenTxt but limited to checked entries. Returns an empty string, not
        /// null, when nothing is checked or Zuordnungen is null.
        /// </summary>
        public string SelectedZuordnungen
        {
            get
            {
                string result = String.Empty;

                if (this.Zuordnungen != null)
                {
                    foreach (ZuordnungCheckboxes zc in this.Zuordnungen.Where(
                        a=>a.Check==true))
                    {
                        if (result.Length > 0)
                        {
                            result += "\n";
                        }

                        result += zc.Zuordnung.Zuordnung1;
                    }
                }

                return result;
            }
        }
    }

    /// <summary>
    /// Pairs one Zuordnung with its checked state. Zuordnung1 supplies the text used by the
    /// Selected… properties.
    /// </summary>
    public class ZuordnungCheckboxes
    {
        public Zuordnung Zuordnung { get; set; }

        public bool Check { get; set; }
    }
}
