/*
 * Serves one questionnaire, identified by the Guid given to the constructor, as an ordered list of
 * questions that a caller can walk forward and backward. Every query goes through the Fragen
 * property, which calls srv.ReadFragen on each access. The queries keep only questions of this
 * questionnaire and order them by Nr, then Sub1, then Sub2, so a question's position is that
 * three-part key. The navigation methods return null through FirstOrDefault when no question
 * qualifies. GetKategorisierungFragebogen packs the text model read in the constructor and one
 * FrageModel per question into an UebersichtModel, and all those models share a single lazily
 * created FragebogenDaten.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    /// <summary>
    /// Basis Operations to Fragebogen
    /// </summary>
    public class BasisFragebogen : FragebogenIF
    {

        private Service srv;
        private FragebogenDaten fbDaten;
        private Guid fragebogen;
        private FragebogenTextModel textModel;

        public BasisFragebogen(Service srv, Guid fragebogen)
        {
            this.srv = srv;
            this.fragebogen = fragebogen;
            // The questionnaire record is read once here, while the questions are read again
            // through Fragen on every query.
            textModel = new FragebogenTextModel(srv.ReadFragebogen(fragebogen));
        }

        /// <summary>
        /// Tabellenstartinformation
        /// </summary>
        public UebersichtModelIF GetKategorisierungFragebogen()
        {
            UebersichtModel um = new UebersichtModel { Kategorisierung = new KategorisierungenModel(), FBTexte= new List<FragebogenTextModel>(), Fragen = new List<FrageModel>() };
            um.FBTexte.Add(textModel);
            FrageModel fm;
            List<Fragen> frageListe = GetKategorisierungFragen();
            foreach (Fragen f in frageListe)
            {
                // Each FrageModel gets the same FragebogenDaten instance from FB, so that instance
                // is built at most once per BasisFragebogen.
                fm = new FrageModel(0, FB, f, true, false);
                um.Fragen.Add(fm);
            }

            return um;
        }

        /// <summary>
        /// Fragen sortiert
        /// </summary>
        public List<Fragen> GetKategorisierungFragen()
        {
            return Fragen.Where(f => f.FragebogenID == fragebogen)
                .OrderBy(o => o.Nr).ThenBy(s1 => s1.Sub1).ThenBy(s2 => s2.Sub2).ToList();
        }

        /// <summary>
        /// Erste Frage des Fragebogens
        /// </summary>
        public Fragen GetErsteFrage()
        {
            return Fragen.Where(f => f.FragebogenID == fragebogen)
                .OrderBy(o => o.Nr).ThenBy(s1 => s1.Sub1).ThenBy(s2 => s2.Sub2).FirstOrDefault();
        }

        /// <summary>
        /// Fragengruppe, beginnend mit...
        /// </summary>
        public Fragen GetFrageGruppe(int Gruppe)
        {
            // If group Gruppe does not exist, the first question of the next higher group is
            // returned; for example, Gruppe 3 with only groups 2 and 5 yields the first question
            // of group 5.
            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Nr >= Gruppe)
                .OrderBy(o => o.Nr).ThenBy(s1 => s1.Sub1).ThenBy(s2 => s2.Sub2).FirstOrDefault();
        }

        /// <summary>
        /// Fragengruppe, beginnend mit...
        /// </summary>
        public Fragen GetFrageGruppe(int Gruppe, byte Sub)
        {
            // Sub bounds only the group Gruppe itself; later groups start at their first question.
            return Fragen.Where(f => f.FragebogenID == fragebogen && (f.Nr > Gruppe || (f.Nr == Gruppe && f.Sub1 >= Sub)))
                .OrderBy(o => o.Nr).ThenBy(s1 => s1.Sub1).ThenBy(s2 => s2.Sub2).FirstOrDefault();
        }

        /// <summary>
        /// Nächste Frage im Fragebogen
        /// </summary>
        public Fragen GetNextFrage(int nr, byte sub1, byte sub2)
        {
            // Only keys strictly greater in (Nr, Sub1, Sub2) order qualify: from 2.1.3 the
            // candidates are 2.1.4 and up, then 2.2.x, then 3.x, and the smallest of them wins;
            // after the last question the result is null.
            return Fragen.Where(f => f.FragebogenID == fragebogen && (f.Nr > nr
                || (f.Nr == nr && f.Sub1 > sub1)
                || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 > sub2))
                ).OrderBy(o => o.Nr).ThenBy(s1 => s1.Sub1).ThenBy(s2 => s2.Sub2).FirstOrDefault();
        }
        /// <summary>
        /// Vorherige Frage im Fragebogen
        /// </summary>
        public Fragen GetPreviousFrage(int nr, byte sub1, byte sub2)
        {
            // Mirrors GetNextFrage: only keys strictly below the given one qualify, and they are
            // sorted descending, so the largest smaller key is returned; before the first question
            // the result is null.
            return Fragen.Where(f => f.FragebogenID == fragebogen && (f.Nr < nr
                || (f.Nr == nr && f.Sub1 < sub1)
                || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 < sub2))
                ).OrderByDescending(o => o.Nr).ThenByDescending(s1 => s1.Sub1).ThenByDescending(s2 => s2.Sub2).FirstOrDefault();
        }

        /// <summary>
        /// List of questions 
        /// </summary>
        private List<Fragen> Fragen
        {
            get
            {
                return srv.ReadFragen(fragebogen);
            }
        }
        private FragebogenDaten FB
        {
            get
            {
                if (fbDaten == null)
                {
                    fbDaten = new FragebogenDaten(srv, fragebogen);
                }
                return fbDaten;
            }
        }
    }

}
