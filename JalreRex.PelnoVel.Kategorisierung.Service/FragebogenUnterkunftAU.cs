/*
 * Finds the questionnaire marked with system ID AUnterkunftFragebogen and serves its questions in
 * (Nr, Sub1, Sub2) order, with forward and backward navigation that returns null past either end.
 * FragenErgebnisAU tallies answers: Add and NoValue count questions and points, and they clear the
 * OK flag for any missing mandatory answer. Combine then takes over one partial result's counts,
 * decides from them whether the requirement for the special accommodation is met, and stores an
 * HTML message. The Punkte property turns the outcome into an UnterkunftStatus value, and 99 is
 * reachable only after Combine.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalreRex.PelnoVel.Kategorisierung.Service {

    /// <summary>
    /// Unterkunftskategorisierung Fragebogen
    /// hier sind alle Informationen vorhanden um den Fragebogen zu füllen, zu bearbeiten bzw. zu beantworten
    /// dieser Fragebogen wird bei speziellen Unterkünften (bewirtschaftet mit Hotel) verwendet
    /// </summary>
    public class AUnterkunftFragebogen : FragebogenIF
    {

        private Service srv;
        private FragebogenDaten fbDaten;
        private Guid fragebogen;
        private FragebogenTextModel textModel;

        public AUnterkunftFragebogen(Service srv)
        {
            this.srv = srv;
            List<Fragebogen> FBs = srv.ReadFragebogen();
            if (FBs != null)
            {
                // The null check matters because GetValueOrDefault turns a missing SystemID into
                // the default value, which could otherwise match the target. Only the first match
                // is used; if there is none, fragebogen and textModel keep their defaults.
                Fragebogen f = (from x in FBs where x.SystemID.GetValueOrDefault() == FragebogenSystem.AUnterkunftFragebogen && x.SystemID != null select x).FirstOrDefault();
                if (f != null)
                {
                    fragebogen = f.FragebogenID;
                    textModel = new FragebogenTextModel(f);
                }
            }
        }

        public AUnterkunftFragebogen(Service srv, Guid fragebogen)
        {
            this.srv = srv;
            // This constructor stores only the ID; textModel is assigned only by the other
            // constructor.
            this.fragebogen = fragebogen;
        }

        /// <summary>
        /// Tabellenstartinformation
        /// </summary>
        public UebersichtModelIF GetKategorisierungFragebogen()
        {
            UebersichtModel um = new UebersichtModel(FragebogenSystem.AUnterkunftFragebogen) { Kategorisierung = new KategorisierungenModel(), Fragen = new List<FrageModel>(), FBTexte = new List<FragebogenTextModel>() };
            um.FBTexte.Add(textModel);
            FrageModel fm;
            List<Fragen> frageListe = GetKategorisierungFragen();
            foreach (Fragen f in frageListe)
            {
                // Unlike BasisFragebogen, this class passes the system ID to every FrageModel, and
                // all of them share one FragebogenDaten from FB.
                fm = new FrageModel(FragebogenSystem.AUnterkunftFragebogen, FB, f, true, false);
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
            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Nr >= Gruppe)
                .OrderBy(o => o.Nr).ThenBy(s1 => s1.Sub1).ThenBy(s2 => s2.Sub2).FirstOrDefault();
        }

        /// <summary>
        /// Fragengruppe, beginnend mit...
        /// </summary>
        public Fragen GetFrageGruppe(int Gruppe, byte Sub)
        {
            // Sub bounds only the group Gruppe itself: for Gruppe 3 and Sub 2, question 4.1
            // qualifies as well.
            return Fragen.Where(f => f.FragebogenID == fragebogen && (f.Nr > Gruppe || (f.Nr == Gruppe && f.Sub1 >= Sub)))
                .OrderBy(o => o.Nr).ThenBy(s1 => s1.Sub1).ThenBy(s2 => s2.Sub2).FirstOrDefault();
        }

        /// <summary>
        /// Nächste Frage im Fragebogen
        /// </summary>
        public Fragen GetNextFrage(int nr, byte sub1, byte sub2)
        {
            // Returns the question with the smallest key strictly after (nr, sub1, sub2), or null
            // after the last question.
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
            // The descending sort makes FirstOrDefault return the nearest earlier question; at the
            // start the result is null.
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

    /// <summary>
    /// Collects counts for one set of answers and, after Combine, the overall verdict for the
    /// special accommodation. ok starts true and is only ever cleared, never set back to true.
    /// </summary>
    public class FragenErgebnisAU : FragenErgebnisIF
    {
        /// <summary>
        /// fragen counts answered questions plus missing mandatory ones; fragenNoValue counts only
        /// the missing mandatory ones; punkte sums the points given.
        /// </summary>
        private int fragen, fragenNoValue, punkte;
        private bool ok, isGesamt;
        private string gesamtInfo;
        public FragenErgebnisAU()
        {
            fragen = 0;
            fragenNoValue = 0;
            punkte = 0;
            ok = true;
            PunkteMax = null;
            isGesamt = false;
            gesamtInfo = null;
            Datum = null;
        }

        public int? PunkteMax { get; set; }
        public string Title { get; set; }
        public DateTime? Datum { get; set; }
        /// <summary>
        /// An answered question always counts and adds its points, even when they are zero; a
        /// missing optional answer is ignored entirely. For example, answers 1 and 0 plus one
        /// missing mandatory answer give fragen 3, punkte 1, fragenNoValue 1 and OK false.
        /// </summary>
        public void Add(byte gewicht, byte? punkte, bool optional, bool KO_K5, string frgNr)
        {
            if (punkte != null)
            {
                fragen++;
                this.punkte += (Int32)punkte.Value;
            }
            else
            {
                if (!optional)
                {
                    fragen++;
                    fragenNoValue++;
                    ok = false;
                }
            }
        }
        /// <summary>
        /// Works like Add with no points: only mandatory questions are counted.
        /// </summary>
        public void NoValue(bool optional)
        {
            if (!optional)
            {
                fragen++;
                fragenNoValue++;
                ok = false;
            }
        }
        /// <summary>
        /// Nothing happens unless both arguments are FragenErgebnisAU.
        /// </summary>
        public void Combine(FragenErgebnisIF e13, FragenErgebnisIF e47)
        {
            FragenErgebnisAU fe13 = e13 as FragenErgebnisAU;
            FragenErgebnisAU fe47 = e47 as FragenErgebnisAU;
            if (fe13 != null && fe47 != null)
                Combine(fe13, fe47);
        }
        private void Combine(FragenErgebnisAU e13, FragenErgebnisAU e47)
        {
            // The requirement is met only if every counted question scored at least one point on
            // average: with 5 questions and 4 points it is not met and ok is cleared.
            if (e13.OK)
            {
                if (e13.punkte < e13.fragen)
                {
                    // ok is cleared here but never set to true, so an instance that is already not
                    // OK stays not OK even when the requirement is met.
                    ok = false;
                    this.gesamtInfo = string.Format("{0}: {1} aus {2} Kriterien erfüllt", e13.Title, e13.punkte, e13.fragen);
                    this.gesamtInfo += string.Format("<br/>Voraussetzung für außergewöhnliche Unterkunft nicht erfüllt!");
                }
                else
                {
                    this.gesamtInfo = string.Format("<br>Voraussetzung für außergewöhnliche Unterkunft erfüllt");
                }
            }
            else
            {
                // A missing mandatory answer in the first result fails the requirement whatever
                // its points; for example, 6 points on 5 counted questions, one of them missing,
                // still fail.
                ok = false;
                this.gesamtInfo = string.Format("{0}: {1} aus {2} Kriterien erfüllt", e13.Title, e13.punkte, e13.fragen);
                this.gesamtInfo += string.Format("<br/>Voraussetzung für außergewöhnliche Unterkunft nicht erfüllt!");
            }

            // The first result's counts replace this instance's own, so InfoNotOK and PktCalc then
            // report them; isGesamt switches Punkte and ErgebnisInfo to the combined view.
            this.fragen = e13.fragen;
            this.punkte = e13.punkte;
            this.fragenNoValue = e13.fragenNoValue;
            this.isGesamt = true;
        }
        /// <summary>
        /// The raw point sum as a double, not an average.
        /// </summary>
        public double PktCalc { get { return this.punkte; } }

        /// <summary>
        /// 1 when OK, otherwise 0, regardless of isGesamt.
        /// </summary>
        public byte PunkteVorKO
        {
            get
            {
                if (OK)
                    return 1;
                return 0;
            }
        }

        /// <summary>
        /// Punkte berechnen
        /// </summary>
        public byte Punkte
        {
            get
            {
                // For example, a combined OK result yields 99, an uncombined OK result yields 1,
                // and any result that is not OK yields 0.
                if (OK)
                {
                    if (isGesamt) return (byte)UnterkunftStatus.AussergewoehnlicheUnterkunft; //99=aussergewöhnliche Unterkunft
                    else return (byte)UnterkunftStatus.Hotel; //1= Hotel
                }
                return (byte)UnterkunftStatus.NotFromCategory; //0 (nicht dabei)
            }
        }

        /// <summary>
        /// Bewertung errechnet alles OK
        /// </summary>
        public bool OK { get { return this.ok; } }

        public string Info { get { return null; } }

        public string InfoNotOK
        {
            get
            {
                if (OK) return null;
                // For example, fragen 5 and fragenNoValue 2 give "5 Fragen, davon 2 nicht
                // erfüllt!".
                return string.Format("{0} Fragen, davon {1} nicht erfüllt!", this.fragen, this.fragenNoValue);
            }
        }
        public string ErgebnisInfo
        {
            get
            {
                // Stays null until Combine has run; the message contains HTML line breaks.
                if (isGesamt)
                    return gesamtInfo;
                else return null;
            }
        }
    }
}

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    /// <summary>
    /// Punkte/Status der außergewöhnlichen Unterkunft
    /// </summary>
    public enum UnterkunftStatus : byte
    {
        NotFromCategory = 0,
        Hotel = 1,
        /// <summary>
        /// Punkte returns this value only for a combined OK result.
        /// </summary>
        AussergewoehnlicheUnterkunft = 99
    }
}
