/*
 * Navigates the questions of one questionnaire, identified by a Guid picked from the service's
 * questionnaires or passed in. Every query reloads the question list from the service, filters it
 * to that questionnaire and orders it by Nr, then Sub1, then Sub2. The first, group, next and
 * previous lookups therefore all walk the same sequence. GetKategorisierungFragebogen wraps the
 * whole ordered list into a model whose question objects share one lazily built FragebogenDaten.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public class VitalFragebogen : FragebogenIF
    {
        private Service srv;
        private FragebogenDaten fbDaten = null;
        private Guid fragebogen;

        /// <summary>
        /// Picks the first questionnaire whose SystemID is the vital system. If the service returns
        /// null or none matches, fragebogen is left unset.
        /// </summary>
        public VitalFragebogen(Service srv)
        {
            this.srv = srv;
            var allFrgb = srv.ReadFragebogen();
            if (allFrgb != null)
            {
                var vitalFrgb = allFrgb.Where(f => f.SystemID == FragebogenSystem.VitalFragebogen).FirstOrDefault();
                if (vitalFrgb != null)
                    fragebogen = vitalFrgb.FragebogenID;
            }
        }
        public VitalFragebogen(Service srv, Guid fragebogen)
        {
            this.srv = srv;
            this.fragebogen = fragebogen;
        }

        /// <summary>
        /// Builds a result marked as having no value with a maximum of 0 points, then adds one
        /// FrageModel per ordered question, all sharing the same FB instance.
        /// </summary>
        public UebersichtModelIF GetKategorisierungFragebogen()
        {
            // set fragebogen data
            KriterienModel frgModel = new KriterienModel(1010);

            frgModel.Spezialisierung = new SpezialisierungenModel();
            frgModel.Fragen = new List<FrageModel>();
            frgModel.Ergebnis.NoValue(false);
            frgModel.Ergebnis.PunkteMax = 0;

            FrageModel fModel;
            List<Fragen> kategorisierungsFragen = GetKategorisierungFragen();
            foreach (Fragen f in kategorisierungsFragen)
            {
                fModel = new FrageModel(1010, FB, f, true, false);
                frgModel.Fragen.Add(fModel);
            }

            return frgModel;
        }

        public List<Fragen> GetKategorisierungFragen()
        {
            var fragen = this.Fragen
                .Where(f => f.FragebogenID == fragebogen)
                .OrderBy(o => o.Nr)
                .ThenBy(s1 => s1.Sub1)
                .ThenBy(s2 => s2.Sub2);

            return fragen.ToList();
        }

        public Fragen GetErsteFrage()
        {
            var fragen = Fragen
                .Where(f => f.FragebogenID == fragebogen)
                .OrderBy(o => o.Nr)
                .ThenBy(s1 => s1.Sub1)
                .ThenBy(s2 => s2.Sub2);

            return fragen.FirstOrDefault();
        }

        /// <summary>
        /// Returns the first question of the lowest group numbered Gruppe or higher. For example,
        /// Gruppe 3 with no questions numbered 3 yields the first question numbered 4; the result
        /// is null when none is left.
        /// </summary>
        public Fragen GetFrageGruppe(int Gruppe)
        {
            var fragen = Fragen
                .Where(f => f.FragebogenID == fragebogen
                    && f.Nr >= Gruppe)
                .OrderBy(o => o.Nr)
                .ThenBy(s1 => s1.Sub1)
                .ThenBy(s2 => s2.Sub2);

            return fragen.FirstOrDefault();
        }
        /// <summary>
        /// Sub bounds only the group Gruppe itself; later groups start at their first question.
        /// </summary>
        public Fragen GetFrageGruppe(int Gruppe, byte Sub)
        {
            var fragen = Fragen
                .Where(f => f.FragebogenID == fragebogen
                    && (f.Nr > Gruppe || (f.Nr == Gruppe && f.Sub1 >= Sub)))
                .OrderBy(o => o.Nr)
                .ThenBy(s1 => s1.Sub1)
                .ThenBy(s2 => s2.Sub2);

            return fragen.FirstOrDefault();
        }
        /// <summary>
        /// Finds the strict successor in (Nr, Sub1, Sub2) order. From (2,1,0) it returns (2,1,1) if
        /// present, else the lowest entry with Nr 2 and Sub1 above 1, else the first with Nr 3 or
        /// above; the result is null after the last question.
        /// </summary>
        public Fragen GetNextFrage(int nr, byte sub1, byte sub2)
        {
            var fragen = Fragen
                .Where(f => f.FragebogenID == fragebogen
                    && ((f.Nr > nr)
                        || (f.Nr == nr && f.Sub1 > sub1)
                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 > sub2)))
                .OrderBy(o => o.Nr)
                .ThenBy(s1 => s1.Sub1)
                .ThenBy(s2 => s2.Sub2);

            return fragen.FirstOrDefault();
        }
        /// <summary>
        /// Mirrors GetNextFrage with the comparison reversed and a descending sort, so the first
        /// element is the nearest earlier question; null before the first.
        /// </summary>
        public Fragen GetPreviousFrage(int nr, byte sub1, byte sub2)
        {
            var fragen = Fragen
                .Where(f => f.FragebogenID == fragebogen
                    && ((f.Nr < nr)
                        || (f.Nr == nr && f.Sub1 < sub1)
                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 < sub2)))
                .OrderByDescending(o => o.Nr)
                .ThenByDescending(s1 => s1.Sub1)
                .ThenByDescending(s2 => s2.Sub2);

            return fragen.FirstOrDefault();
        }

        /// <summary>
        /// Calls srv.ReadFragen on every access, and this class keeps no copy of the list.
        /// </summary>
        private List<Fragen> Fragen { get { return srv.ReadFragen(fragebogen); } }
        /// <summary>
        /// Created on first use and then reused for the lifetime of this instance.
        /// </summary>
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
