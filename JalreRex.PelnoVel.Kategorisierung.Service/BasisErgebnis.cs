namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    using System;

    using Kategorisierung.Models;

    /// <summary>
    /// Helperklasse für Kategorisierung und Spezialisierung<br/>
    /// implementiert FragenErgebnisIF
    /// </summary>
    public class BasisErgebnis : FragenErgebnisIF
    {
        #region Private fields

        private int fragen;
        private int fragenNoValue;
        private int punkte;
        private bool ok;

        #endregion Private fields

        #region Confuiguration datastore

        private bool isGesamt;
        private string gesamtInfo;

        #endregion Confuiguration datastore

        #region constructor

        /// <summary>
        /// Erzeugt ein neues Objekt vom Typ BasisErgebnis
        /// </summary>
        public BasisErgebnis()
        {
            this.fragen = 0;
            this.fragenNoValue = 0;
            this.punkte = 0;
            this.ok = true;

            this.PunkteMax = null;

            this.isGesamt = false;
            this.gesamtInfo = null;

            this.Datum = null;
        }

        #endregion constructor

        #region identifikation specific

        /// <summary>
        /// optional: Berechnungsergebnis auf diesen max-Wert begrenzen
        /// </summary>
        public int? PunkteMax { get; set; }

        /// <summary>
        /// optional: nach Bedarf für Ausgabe befüllen (wird aber nicht im Dateninterface verwendet)
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Datum wann das Ergebnis vorliegt
        /// </summary>
        public DateTime? Datum { get; set; }

        #endregion identifikation specific

        #region Service.FragenErgebnis

        /// <summary>
        /// Antwortresultate (der jeweiligen Frage) zur Berechnung hinzufügen
        /// </summary>
        /// <param name="gewicht">Gewicht des Resultats</param>
        /// <param name="punkte">Punkte des Resultats</param>
        /// <param name="optional">Frage ist optional?</param>
        /// <param name="KO_K5">Frage ist K.O.-K5 Frage?</param>
        /// <param name="frgNr">Fragennummer</param>
        public void Add(byte gewicht, byte? punkte, bool optional, bool KO_K5, string frgNr)
        {
            // An answered question always counts and adds its points; OK is left unchanged, so
            // points alone never fail the result.
            if (punkte.HasValue)
            {
                this.fragen++;
                this.punkte += punkte.Value;
                return;
            }

            // An unanswered optional question is ignored completely and does not raise the
            // question count.
            if (!optional)
            {
                this.fragen++;
                this.fragenNoValue++;
                this.ok = false;
            }
        }

        /// <summary>
        /// Frage mit keinem Wert bewerten.<br/>
        /// Setzt OK auf false, wenn die Frage nicht optional ist.
        /// </summary>
        /// <param name="optional">Frage ist optional?</param>
        public void NoValue(bool optional)
        {
            if (!optional)
            {
                this.fragen++;
                this.fragenNoValue++;
                this.ok = false;
            }
        }

        /// <summary>
        /// 2 Ergebnisse zusammenführen
        /// </summary>
        /// <param name="e13">Ergebnis 1 (i.d.R. Kategorien 1-3)</param>
        /// <param name="e47">Ergebnis 2 (i.d.R. Kategorien 4-7)</param>
        public void Combine(FragenErgebnisIF e13, FragenErgebnisIF e47)
        {
            BasisErgebnis erg13 = e13 as BasisErgebnis;
            BasisErgebnis erg47 = e47 as BasisErgebnis;
            if (erg13 != null && erg47 != null)
            {
                this.Combine(erg13, erg47);
            }
        }

        /// <summary>
        /// Only the first result feeds the totals and summary text; the second is accepted but not
        /// read. The summary is HTML with a line break.
        /// </summary>
        private void Combine(BasisErgebnis e13, BasisErgebnis e47)
        {
            if (e13.OK)
            {
                // Each criterion is expected to score one point, so fewer points than questions
                // means at least one criterion was not met and the combined result fails. Example:
                // 7 points from 9 questions gives "7 aus 9 Kriterien erfüllt".
                if (e13.punkte < e13.fragen)
                {
                    this.ok = false;
                    this.gesamtInfo = string.Format("{0}: {1} aus {2} Kriterien erfüllt", e13.Title, e13.punkte, e13.fragen);
                    this.gesamtInfo += string.Format("<br/>Kriterien für die Kategorisierung nicht erfüllt!");
                }
                else
                {
                    this.gesamtInfo = string.Format("{0}: {1} Kriterien erfüllt", e13.Title, e13.punkte);
                    this.gesamtInfo += string.Format("<br/>Kriterien für die Kategorisierung erfüllt!");
                }
            }
            else
            {
                // A failed first result forces this combined result to fail even if it was OK
                // before.
                this.ok = false;
                this.gesamtInfo = string.Format("{0}: {1} aus {2} Kriterien erfüllt", e13.Title, e13.punkte, e13.fragen);
                this.gesamtInfo += string.Format("<br/>Kriterien für die Kategorisierung nicht erfüllt!");
            }

            this.fragen = e13.fragen;
            this.punkte = e13.punkte;
            this.fragenNoValue = e13.fragenNoValue;

            // Marks the result as combined, which makes Punkte return 99 and ErgebnisInfo return
            // the summary text.
            this.isGesamt = true;
        }

        /// <summary>
        /// Berechnete Punkte
        /// </summary>
        public double PktCalc { get { return this.punkte; } }

        /// <summary>
        /// Kategorisierung von Kategorie 7 bis 1.<br/>
        /// Kategorie 0: KO-Kriterien nicht erfüllt (Basisfragebogen o.k.)
        /// </summary>
        public byte PunkteVorKO { get { return this.OK ? (byte)1 : (byte)0; } }

        /// <summary>
        /// Kategorisierung von Kategorie 7 bis 1.<br/>
        /// Kategorie 0: KO-Kriterien nicht erfüllt (Basisfragebogen o.k.)
        /// </summary>
        public byte Punkte { get { return this.OK ? (this.isGesamt ? (byte)99 : (byte)1) : (byte)0; } }

        /// <summary>
        /// Gesamtergebnis der Berechnung sind die Kriterien erfüllt?
        /// </summary>
        public bool OK { get { return this.ok; } }

        /// <summary>
        /// Spezielle Ergebnisinformation für die Frage/Gruppe zurückgeben
        /// </summary>
        public string Info { get { return null; } }

        /// <summary>
        /// Info-Ausgabe wenn nicht eine bestimmte Bedingung erfüllt ist
        /// </summary>
        public string InfoNotOK { get { return this.OK ? null : string.Format("{0} Fragen, davon {1} nicht erfüllt!", this.fragen, this.fragenNoValue); } }

        /// <summary>
        /// Gibt das Gesamtergebnis als Text zurück oder null
        /// </summary>
        public string ErgebnisInfo { get { return this.isGesamt ? this.gesamtInfo : null; } }

        #endregion Service.FragenErgebnis
    }
}
