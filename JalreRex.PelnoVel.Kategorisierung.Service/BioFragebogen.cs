/*
 * Serves the questions of the "Bio" specialisation questionnaire in the order Nr, then Sub1, then
 * Sub2, and lets a caller walk through them forwards, backwards or from a given group. The first
 * constructor finds the questionnaire's id among all questionnaires read from the service, and the
 * second takes the id directly. Every lookup re-reads the question list through the service and
 * filters it by that id. The group, subgroup and rating data used to build FrageModel objects are
 * loaded only once, on first use, into a FragebogenDaten.
 */
namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data.Linq;

    /// <summary>
    /// Fragebogen für die Spezialisierung "Bio"
    /// </summary>
    public class BioFragebogen : FragebogenIF
    {
        #region Members

        private Service srv;

        private FragebogenDaten fbDaten;
        private Guid fragebogen;

        #endregion Members

        #region constructor

        /// <summary>
        /// Liest den Fragebogen aus der DB
        /// </summary>
        /// <param name="srv">DB-Service</param>
        public BioFragebogen(Service srv)
        {
            this.srv = srv;

            List<Fragebogen> f = this.srv.ReadFragebogen();
            if (f != null)
            {
                // Takes the first questionnaire whose SystemID is 1001. If the list is null or
                // holds no such entry, fragebogen is not assigned here.
                Fragebogen bio = f.Where(p => p.SystemID == FragebogenSystem.BioFragebogen).FirstOrDefault();
                if (bio != null)
                {
                    this.fragebogen = bio.FragebogenID;
                }
            }
        }

        public BioFragebogen(Service srv, Guid fragebogen)
        {
            this.srv = srv;
            this.fragebogen = fragebogen;
        }

        #endregion constructor

        #region Service.FragebogenIF

        public UebersichtModelIF GetKategorisierungFragebogen()
        {
            // The model is built for system 1001 with an empty specialisation and one FrageModel
            // per question. Each question gets its rating options but no standard rating text,
            // because setStandardOption is false.
            KriterienModel m = new KriterienModel(1001);

            m.Spezialisierung = new SpezialisierungenModel();

            m.Fragen = new List<FrageModel>();

            m.Ergebnis.NoValue(false);
            m.Ergebnis.PunkteMax = 0;

            List<Fragen> frageList = this.GetKategorisierungFragen();

            FrageModel f;
            foreach (var q in frageList)
            {
                f = new FrageModel(1001, FB, q, true, false);
                m.Fragen.Add(f);
            }
            
            return m;
        }

        public List<Fragen> GetKategorisierungFragen()
        {
            return this.Fragen.Where(f => f.FragebogenID == this.fragebogen).OrderBy(o => o.Nr).ThenBy(s1 => s1.Sub1).ThenBy(s2 => s2.Sub2).ToList();
        }

        public Fragen GetErsteFrage()
        {
            return this.Fragen.Where(f => f.FragebogenID == this.fragebogen).OrderBy(o => o.Nr).ThenBy(s1 => s1.Sub1).ThenBy(s2 => s2.Sub2).FirstOrDefault();
        }

        public Fragen GetFrageGruppe(int Gruppe)
        {
            // Because the filter is Nr >= Gruppe, a group number with no questions yields the
            // first question of the next higher group. The result is null only when no question
            // lies at or after that number.
            return this.Fragen.Where(f => f.FragebogenID == fragebogen && f.Nr >= Gruppe).OrderBy(o => o.Nr).ThenBy(s1 => s1.Sub1).ThenBy(s2 => s2.Sub2).FirstOrDefault();
        }

        public Fragen GetFrageGruppe(int Gruppe, byte Sub)
        {
            // Sub bounds only the group Gruppe itself; later groups start at their first question.
            return this.Fragen.Where(f => f.FragebogenID == fragebogen && (f.Nr > Gruppe || (f.Nr == Gruppe && f.Sub1 >= Sub))).OrderBy(o => o.Nr).ThenBy(s1 => s1.Sub1).ThenBy(s2 => s2.Sub2).FirstOrDefault();
        }

        public Fragen GetNextFrage(int nr, byte sub1, byte sub2)
        {
            // Finds the strict successor by (Nr, Sub1, Sub2). From (2,1,3), the questions (2,1,4),
            // (2,2,0) and (3,0,0) all qualify, and the ascending sort returns (2,1,4). Returns
            // null after the last question.
            return this.Fragen.Where(f => f.FragebogenID == fragebogen && ((f.Nr > nr) ||
                (f.Nr == nr && f.Sub1 > sub1) ||
                (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 > sub2)))
                .OrderBy(o => o.Nr).ThenBy(s1 => s1.Sub1).ThenBy(s2 => s2.Sub2).FirstOrDefault();
        }

        public Fragen GetPreviousFrage(int nr, byte sub1, byte sub2)
        {
            // Mirrors GetNextFrage: the descending sort picks the nearest question before (nr,
            // sub1, sub2), or returns null before the first one.
            return this.Fragen.Where(f => f.FragebogenID == fragebogen && ((f.Nr < nr) ||
                (f.Nr == nr && f.Sub1 < sub1) ||
                (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 < sub2)))
                .OrderByDescending(o => o.Nr).ThenByDescending(s1 => s1.Sub1).ThenByDescending(s2 => s2.Sub2).FirstOrDefault();
        }

        #endregion Service.FragebogenIF

        #region private methods

        /// <summary>
        /// Calls srv.ReadFragen on every access, so each query method above reads the list afresh.
        /// </summary>
        private List<Fragen> Fragen { get { return this.srv.ReadFragen(fragebogen); } }

        /// <summary>
        /// Created on first access and then kept, so its groups, subgroups and ratings are read
        /// once per instance.
        /// </summary>
        private FragebogenDaten FB { get { if (this.fbDaten == null) this.fbDaten = new FragebogenDaten(this.srv, this.fragebogen); return this.fbDaten; } }

        #endregion private methods
    }
}
