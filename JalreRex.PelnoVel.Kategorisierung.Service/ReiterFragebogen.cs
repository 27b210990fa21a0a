/*
 * Reads the questions of one questionnaire through the service and walks them in the order Nr,
 * then Sub1, then Sub2. The first constructor finds the questionnaire ID by its system type, and
 * the second takes the ID directly. Each query reads the questions from the service again and
 * filters them to that ID. FB builds the questionnaire data on first use and then reuses it.
 */
namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    using System.Collections.Generic;
    using System.Linq;
    using System;

    public class ReiterFragebogen : FragebogenIF
    {
        Service srv;

        /// <summary>
        /// If the service returns no list, or no questionnaire has the rider system type,
        /// fragebogen is left unset and later queries run with it as it stands.
        /// </summary>
        public ReiterFragebogen(Service srv)
        {
            this.srv = srv;
            var fbs = srv.ReadFragebogen();
            if (fbs != null)
            {
                var fb = fbs.Where(f => f.SystemID == FragebogenSystem.ReiterFragebogen).FirstOrDefault();
                if (fb != null)
                {
                    fragebogen = fb.FragebogenID;
                }
            }
        }

        private FragebogenDaten fbDaten;

        /// <summary>
        /// The data object is built once from the fragebogen value at that moment and is then
        /// shared by every FrageModel this instance creates.
        /// </summary>
        private FragebogenDaten FB
        {
            get
            {
                if (fbDaten == null) fbDaten = new FragebogenDaten(srv, fragebogen);
                return fbDaten;
            }
        }

        private Guid fragebogen;
        
        public ReiterFragebogen(Service srv, Guid fragebogen)
        {
            this.srv = srv;
            this.fragebogen = fragebogen;
        }

        /// <summary>
        /// Each question becomes a FrageModel in the sorted order of GetKategorisierungFragen, and
        /// every model receives the same cached FB.
        /// </summary>
        public UebersichtModelIF GetKategorisierungFragebogen()
        {
            var uebersicht = new KriterienModel(1006);
            uebersicht.Spezialisierung = new SpezialisierungenModel();
            uebersicht.Fragen = new System.Collections.Generic.List<FrageModel>();
            uebersicht.Ergebnis.NoValue(false);

            uebersicht.Ergebnis.PunkteMax = 0;
            FrageModel frage;
            List<Fragen> fragen = GetKategorisierungFragen();
            foreach (var item in fragen)
            {
                frage = new FrageModel(1006, FB, item, true, false);
                uebersicht.Fragen.Add(frage);
            }
            return uebersicht;
        }

        /// <summary>
        /// There is no caching here, so every query pays for a new read from the service.
        /// </summary>
        private List<Fragen> Fragen
        {
            get { return srv.ReadFragen(fragebogen); }
        }

        public List<Fragen> GetKategorisierungFragen()
        {
            return this.Fragen.Where(f => f.FragebogenID == fragebogen)
                              .OrderBy(o => o.Nr)
                              .ThenBy(s1 => s1.Sub1)
                              .ThenBy(s2 => s2.Sub2).ToList();

        }

        public Fragen GetErsteFrage()
        {
            return this.Fragen.Where(f => f.FragebogenID == fragebogen)
                              .OrderBy(o => o.Nr)
                              .ThenBy(s1 => s1.Sub1)
                              .ThenBy(s2 => s2.Sub2).FirstOrDefault();
        }

        /// <summary>
        /// Returns the first question of the lowest group numbered Gruppe or higher. Example: with
        /// groups 1, 2 and 4, Gruppe 3 gives question 4.1. The result is null if no such group
        /// exists.
        /// </summary>
        public Fragen GetFrageGruppe(int Gruppe)
        {
            return this.Fragen.Where(f => f.FragebogenID == fragebogen && f.Nr >= Gruppe)
                              .OrderBy(o => o.Nr)
                              .ThenBy(s1 => s1.Sub1)
                              .ThenBy(s2 => s2.Sub2).FirstOrDefault();
        }

        public Fragen GetFrageGruppe(int Gruppe, byte Sub)
        {
            // Sub bounds only the group Gruppe itself: with Gruppe 2 and Sub 3, question 4.1 is
            // returned when group 2 has no sub 3 or higher.
            return this.Fragen.Where(f => f.FragebogenID == fragebogen && (f.Nr > Gruppe || (f.Nr == Gruppe && f.Sub1 >= Sub)))
                              .OrderBy(o => o.Nr)
                              .ThenBy(s1 => s1.Sub1)
                              .ThenBy(s2 => s2.Sub2).FirstOrDefault();
        }

        /// <summary>
        /// Returns the question that directly follows nr.sub1.sub2 in the three-level order.
        /// Example: from 2.1.3 it gives 2.1.4 if that exists, else the lowest entry of 2.2 or
        /// later. It gives null after the last question.
        /// </summary>
        public Fragen GetNextFrage(int nr, byte sub1, byte sub2)
        {
            return this.Fragen.Where(f => f.FragebogenID == fragebogen &&
                                         (f.Nr > nr ||
                                          (f.Nr == nr && f.Sub1 > sub1) ||
                                          (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 > sub2)))
                              .OrderBy(o => o.Nr)
                              .ThenBy(s1 => s1.Sub1)
                              .ThenBy(s2 => s2.Sub2).FirstOrDefault();
        }

        /// <summary>
        /// The same filter reversed, and sorted descending so the first entry is the immediate
        /// predecessor. It gives null before the first question.
        /// </summary>
        public Fragen GetPreviousFrage(int nr, byte sub1, byte sub2)
        {
            return this.Fragen.Where(f => f.FragebogenID == fragebogen &&
                                         (f.Nr < nr ||
                                          (f.Nr == nr && f.Sub1 < sub1) ||
                                          (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 < sub2)))
                              .OrderByDescending(o => o.Nr)
                              .ThenByDescending(s1 => s1.Sub1)
                              .ThenByDescending(s2 => s2.Sub2).FirstOrDefault();            
        }
    }
}
