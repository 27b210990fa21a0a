/*
 * Caches, for one questionnaire id, the questions, group and subgroup names and rating options
 * read from the service, and answers lookups by question id or group number from these lists in
 * memory. The constructor loads those four lists. The point lists for a categorisation or a
 * specialisation are loaded only by InitKategorisierungPunkte or InitSpezialisierungPunkte, which
 * must run before the matching Get...Punkte method. Single-item lookups return the first match, or
 * null when nothing matches.
 */
namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    public class FragebogenDaten
    {
        #region members

        private Service srv;

        #endregion members

        #region constructor

        /// <summary>
        /// Liest den Basisfragebogen aus der DB
        /// </summary>
        /// <param name="srv">DB-Service</param>
        public FragebogenDaten(Service srv, Guid fragebogenID)
        {
            this.srv = srv;

            this.InitFragebogen(fragebogenID);
        }

        /// <summary>
        /// Liest die Kategorisierungpunkte aus der DB
        /// </summary>
        /// <param name="KategorisierungID"></param>
        public void InitKategorisierungPunkte(Guid KategorisierungID)
        {
            // Replaces any earlier list, so the instance holds points for one categorisation at a
            // time.
            this.KategorisierungPunkte = this.srv.ReadKategorisierungPunkte(KategorisierungID);
        }

        /// <summary>
        /// Liest die Spezialisierungpunkte aus der DB
        /// </summary>
        /// <param name="spezialisierungID"></param>
        public void InitSpezialisierungPunkte(Guid spezialisierungID)
        {            
            // As with the categorisation points, a second call replaces the list.
            this.SpezialisierungPunkte = this.srv.ReadSpezialisierungPunkte(spezialisierungID);
        }

        #endregion constructor

        #region private methods

        private void InitFragebogen(Guid fragebogenID)
        {
            // All four lists are filled from the same questionnaire id, so group, subgroup and
            // rating lookups only see data of that questionnaire.
            this.Fragen = this.srv.ReadFragen(fragebogenID);
            this.FrageGruppen = this.srv.ReadFrageGruppen(fragebogenID);
            this.FrageUntergruppen = this.srv.ReadFrageUntergruppen(fragebogenID);
            this.FragenBewertung = this.srv.ReadFragenBewertung(fragebogenID);
        }

        #endregion private methods

        #region methods

        public Fragen GetFrage(Guid frageID) { return this.Fragen.Where(f => f.FrageID == frageID).FirstOrDefault(); }
        /// <summary>
        /// Matches only when both the id and the Spezial value agree.
        /// </summary>
        public Fragen GetFrage(Guid frageID, int spezial) { return this.Fragen.Where(f => f.FrageID == frageID && f.Spezial == spezial).FirstOrDefault(); }

        public string GetFrageGruppe(int? grp)
        {
            if (grp.HasValue)
            {
                // A null group number, or a number with no entry, gives null. If a number appears
                // more than once, the first entry in list order wins.
                FrageGruppen fg = this.FrageGruppen.Where(q => q.Nr == grp.Value).FirstOrDefault();
                if (fg != null) return fg.Gruppe;
            }

            return null;
        }

        /// <summary>
        /// Liest die Untergruppe der Basisfrage
        /// </summary>
        /// <param name="grp">grp</param>
        /// <param name="sub">sub</param>
        public string GetFrageUntergruppe(int? grp, byte? sub)
        {
            if (grp.HasValue && sub.HasValue)
            {
                // Needs both the group and the subgroup number; if either is null, the result is
                // null.
                FrageUntergruppen fug = this.FrageUntergruppen.Where(q => q.Nr == grp.Value && q.Sub1 == sub.Value).FirstOrDefault();
                if (fug != null) return fug.Untergruppe;
            }

            return null;
        }

        public List<FragenBewertung> GetFragenBewertung(Guid frageID)
        {
            // Gives an empty list, not null, when the question has no ratings.
            return this.FragenBewertung.Where(b => b.FrageID == frageID).OrderBy(o => o.Reihung).ToList();
        }

        public KategorisierungPunkte GetKategorisierungPunkte(Guid frageID)
        {
            // Until InitKategorisierungPunkte has run, this list is null and Where throws
            // ArgumentNullException.
            return this.KategorisierungPunkte.Where(q => q.FrageID == frageID).FirstOrDefault();
        }

        public SpezialisierungPunkte GetSpezialisierungPunkte(Guid frageID)
        {
            // Likewise needs InitSpezialisierungPunkte to have run first.
            return this.SpezialisierungPunkte.Where(q => q.FrageID == frageID).FirstOrDefault();
        }

        #endregion methods

        #region properties

        /// <summary>
        /// Liest die Basisfragen
        /// </summary>
        public List<Fragen> Fragen { get; private set; }

        /// <summary>
        /// Liest die Gruppen der Basisfrage
        /// </summary>
        public List<FrageGruppen> FrageGruppen { get; private set; }

        /// <summary>
        /// Liest die Untergruppen der Basisfrage
        /// </summary>
        public List<FrageUntergruppen> FrageUntergruppen { get; private set; }

        /// <summary>
        /// Liest die Bewertungsfragen der Basisfrage
        /// </summary>
        public List<FragenBewertung> FragenBewertung { get; private set; }

        /// <summary>
        /// Stays null until InitKategorisierungPunkte is called.
        /// </summary>
        public List<KategorisierungPunkte> KategorisierungPunkte { get; private set; }

        public List<SpezialisierungPunkte> SpezialisierungPunkte { get; private set; }

        #endregion properties
    }
}
