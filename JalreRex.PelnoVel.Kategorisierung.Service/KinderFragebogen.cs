/*
 * Serves the questions of one Kinder questionnaire, chosen by id, in the order Nr, then Sub1, then
 * Sub2. Each lookup filters the question list the service returns by that id and sorts it. The
 * next and previous lookups step through the questions by comparing this three-part key.
 * GetKategorisierungFragebogen wraps all the questions into an overview model that has a Kinder
 * result.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
#pragma warning disable 1591
namespace JalreRex.PelnoVel.Kategorisierung.Service {
    public class KinderFragebogen : FragebogenIF {
        private Service srv;
        /// <summary>
        /// Uses the first stored Fragebogen whose SystemID is FragebogenSystem.KinderFragebogen. If
        /// the list is null or has no such entry, no id is assigned.
        /// </summary>
        public KinderFragebogen(Service srv) {
            this.srv=srv;
            List<Fragebogen> fragebogens = srv.ReadFragebogen();
            if (fragebogens != null) {
                Fragebogen fb = fragebogens.Where(f => f.SystemID == FragebogenSystem.KinderFragebogen).FirstOrDefault();
                if (fb != null) {
                    this.fragebogen = fb.FragebogenID;
                }
            }
        }
        public KinderFragebogen(Service srv, Guid fragebogen) {
            this.srv = srv;
            this.fragebogen = fragebogen;
        }

        private FragebogenDaten fbDaten;
        private Guid fragebogen;


        /// <summary>
        /// Code 1005 makes KriterienModel create a FragenErgebnisKinder. The NoValue(false) call
        /// counts one unanswered required question before any question is added, so this Ergebnis
        /// is not OK, and InfoNotOK reads "1 Fragen, davon 1 nicht beantwortet!".
        /// </summary>
        public UebersichtModelIF GetKategorisierungFragebogen() {
            KriterienModel spez = new KriterienModel(1005);
            spez.Spezialisierung = new SpezialisierungenModel();
            spez.Fragen = new List<FrageModel>();
            spez.Ergebnis.NoValue(false);
            spez.Ergebnis.PunkteMax = 0;
            FrageModel fm;

            List<Fragen> fragen = GetKategorisierungFragen();
            foreach (Fragen f in fragen) {
                fm = new FrageModel(1005, FB, f, true, false);
                spez.Fragen.Add(fm);
            }
            return spez;
        }
        public List<Fragen> GetKategorisierungFragen() {
            return Fragen.Where(f => f.FragebogenID == fragebogen).
                    OrderBy(o => o.Nr).ThenBy(s1 => s1.Sub1).ThenBy(s2 => s2.Sub2).ToList();
        }
        public Fragen GetErsteFrage() {
            return Fragen.Where(f => f.FragebogenID == fragebogen).
                OrderBy(o => o.Nr).ThenBy(s1 => s1.Sub1).ThenBy(s2 => s2.Sub2).
                FirstOrDefault();
        }
        /// <summary>
        /// Returns the first question of group Gruppe, or of the next group above it if Gruppe has
        /// none, or null after the last group.
        /// </summary>
        public Fragen GetFrageGruppe(int Gruppe) {
            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Nr >= Gruppe).
                OrderBy(o => o.Nr).ThenBy(s1 => s1.Sub1).ThenBy(s2 => s2.Sub2).
                FirstOrDefault();
        }
        public Fragen GetFrageGruppe(int Gruppe, byte Sub) {
            // Sub bounds only the group Gruppe itself; later groups start at their first question.
            return Fragen.Where(f => f.FragebogenID == fragebogen && (f.Nr > Gruppe || (f.Nr == Gruppe && f.Sub1 >= Sub))).
                OrderBy(o => o.Nr).ThenBy(s1 => s1.Sub1).ThenBy(s2 => s2.Sub2).
                FirstOrDefault();
        }
        /// <summary>
        /// Returns the smallest key strictly after the given one. For example, after (3,1,2), of
        /// the keys (3,1,5), (3,2,0) and (4,0,0) it returns (3,1,5). It returns null after the last
        /// question.
        /// </summary>
        public Fragen GetNextFrage(int nr, byte sub1, byte sub2) {
            return Fragen.Where(f => f.FragebogenID == fragebogen && 
                ((f.Nr > nr) || 
                 (f.Nr==nr && f.Sub1>sub1) ||
                 (f.Nr==nr && f.Sub1==sub1 && f.Sub2>sub2))).
                OrderBy(o => o.Nr).ThenBy(s1 => s1.Sub1).ThenBy(s2 => s2.Sub2).
                FirstOrDefault();
        }
        /// <summary>
        /// Works like GetNextFrage with the order reversed, so it returns the nearest question
        /// before the key, or null before the first one.
        /// </summary>
        public Fragen GetPreviousFrage(int nr, byte sub1, byte sub2) {
            return Fragen.Where(f => f.FragebogenID == fragebogen &&
                ((f.Nr < nr) ||
                 (f.Nr == nr && f.Sub1 < sub1) ||
                 (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 < sub2))).
                OrderByDescending(o => o.Nr).ThenByDescending(s1 => s1.Sub1).ThenByDescending(s2 => s2.Sub2).
                FirstOrDefault();
        }
        /// <summary>
        /// Reads the questions from the service again on every access, so each lookup above runs a
        /// new read.
        /// </summary>
        private List<Fragen> Fragen {
            get { return srv.ReadFragen(fragebogen); }
        }
        /// <summary>
        /// Created on first use and kept for the life of this object.
        /// </summary>
        private FragebogenDaten FB {
            get {
                if (fbDaten == null) {
                    fbDaten = new FragebogenDaten(srv, fragebogen);
                }
                return fbDaten;
            }
        }
    }
}
