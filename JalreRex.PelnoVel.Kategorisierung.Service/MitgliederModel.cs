/*
 * Builds a display-ready record of a member from a Mitglieder row. The constructor copies the
 * row's fields and turns the Zimmer and FeWo counts into flags. It translates the membership code
 * into a German label through MitgliederArt and wraps Kategorie and Kernthema in
 * OptionenKategorieModel and OptionenThemaModel, which supply image paths and titles. The
 * categorisation and consultation flags, their user names and the Hauptobjekt and ReferenzObjekte
 * links start empty, so callers must fill them after construction. Bundesland, Bezirk and
 * Spezialangebot are not set by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Collections.Concurrent;

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public class MitgliederModel
    {
        #region parameters

        public MitgliederModel(Mitglieder m)
        {
            MitgliedID = m.Mitgl_ID;
            Kennziffer = m.Kennziffer;
            Hofname = m.Hofname;
            FamName = m.FamName;
            // Only a count above zero gives true, so a value of zero or below becomes false and
            // the actual number is lost.
            Zimmer = m.Zimmer > 0;
            FeWo = m.FeWo > 0;
            Kernthema = m.Kernthema;
            Kategorie = m.Kategorie;
            Telefon = m.Telefon;
            PelnoVelDomain = m.PelnoVelDomain;
            Plz = m.Plz;
            Ort = m.Ort;
            Strasse = m.Strasse;
            EMail = m.EMail;
            Betriebsnummer = m.Betriebsnummer;
            Mitgliedsart = m.Mitgliedsart;
            Spezialkonzept = m.Spezialkonzept;
            // Mitgliedsart keeps the raw code while MitgliederArten holds its label, and an
            // unknown code leaves MitgliederArten as an empty string.
            MitgliederArten = MitgliederArt(m.Mitgliedsart);
            LetzteKategorisierung = m.LetzteKategorisierung;

            KategorieExists = false;
            KategorieUser = null;
            BeratungExists = false;
            BeratungUser = null;

            // A Kategorie outside the OptionenKategorie codes gets the "Keine Kategorie" image,
            // and a Kernthema outside the OptionenThema letters leaves ThemaModel.Title null.
            KategorieModel = new OptionenKategorieModel(Kategorie);
            ThemaModel = new OptionenThemaModel(Kernthema);

            Hauptobjekt = null;
            ReferenzObjekte = null;
        }

        /// <summary>
        /// Holds four of the codes MitgliederArt recognises; being a public static array, its
        /// contents are shared by every instance and can be changed by any caller.
        /// </summary>
        public static string[] Mitgliedsarten = new string[]{"B", "Z", "C", "A"};

        public string Kennziffer { get; set; }

        public string Hofname { get; set; }

        public string FamName { get; set; }

        public bool Zimmer { get; set; }

        public bool FeWo { get; set; }

        public string Kernthema { get; set; }

        public string Kategorie { get; set; }

        public DateTime? LetzteKategorisierung { get; set; }

        public int MitgliedID { get; set; }

        public bool KategorieExists { get; set; }

        public string KategorieUser { get; set; }

        public bool BeratungExists { get; set; }

        public string BeratungUser { get; set; }

        public string Telefon { get; set; }

        public string PelnoVelDomain { get; set; }

        public string Bundesland { get; set; }

        public string Bezirk { get; set; }

        public string Plz { get; set; }

        public string Ort { get; set; }

        public string Strasse { get; set; }

        public string EMail { get; set; }

        public string Betriebsnummer { get; set; }

        public string Mitgliedsart { get; set; }

        public bool Spezialkonzept { get; set; }

        public string MitgliederArten { get; set; }

        public OptionenKategorieModel KategorieModel { get; set; }

        public OptionenThemaModel ThemaModel { get; set; }

        /// <summary>
        /// The setter is private and the constructor never assigns it, so this stays null unless
        /// code inside this class sets it.
        /// </summary>
        public List<OptionenSpezialangebotModel> Spezialangebot { get; private set; }

        /// <summary>
        /// Both this and ReferenzObjekte start null, so code that walks from a member to its main
        /// or reference objects must check for null first.
        /// </summary>
        public MitgliederModel Hauptobjekt { get; set; }

        public List<MitgliederModel> ReferenzObjekte { get; set; }

        #endregion parameters

        #region private methods

        /// <summary>
        /// The comparison is exact and case-sensitive, so "b" or null falls through every test and
        /// returns "".
        /// </summary>
        public string MitgliederArt(string MArt)
        {
            if (MArt == "B") return "Basismitglied";
            if (MArt == "P") return "PZV Basis";
            if (MArt == "I") return "Infopartner";
            if (MArt == "E") return "Ehrenmitglied";
            if (MArt == "K") return "Beraterin";
            if (MArt == "Z") return "Zusätzliches Objekt";
            if (MArt == "C") return "Codex Betrieb";
            if (MArt == "A") return "Antragsteller";
            if (MArt == "U") return "PelnoVel Mitglied";
            return "";
        }
        #endregion private methods

        /// <summary>
        /// The date is formatted with the current thread culture, so the same value can print
        /// differently per culture, and a missing date gives null rather than an empty string.
        /// </summary>
        public string LetzteKategorisierungFormated { get { return LetzteKategorisierung != null ? LetzteKategorisierung.Value.ToShortDateString() : null; } }

    }
}
