/*
 * Tallies a set of answers as a yes/no criteria check. Answered questions add their points.
 * Unanswered required questions are counted and mark the result as not OK. Punkte then turns the
 * tally into one of three fixed codes, and Info describes it. The weight, the KO_K5 flag and the
 * question number passed to Add are ignored here.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Security.Cryptography;


namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public class FragenErgebnisVital : FragenErgebnisIF
    {
        /// <summary>
        /// Counts every answered question and every unanswered required one, so it is the
        /// denominator in Info and in the PunkteVorKO comparison.
        /// </summary>
        private int fragen;
        private int fragenNoValue;

        private int punkte;
        /// <summary>
        /// Starts true and is only ever set to false, so a single missing required answer makes the
        /// whole result not OK.
        /// </summary>
        private bool ok;

        public FragenErgebnisVital()
        {
            fragen = 0;
            fragenNoValue = 0;
            punkte = 0;
            ok = true;
            Datum = null;
        }

        public int? PunkteMax { get; set; }
        public string Title { get; set; }
        public DateTime? Datum { get; set; }

        /// <summary>
        /// A non-null punkte is counted and summed whether or not the question is optional. A null
        /// one counts as unanswered only when required; a null optional question leaves every
        /// counter untouched.
        /// </summary>
        public void Add(byte gewicht, byte? punkte, bool optional, bool KO_K5, string frgNr)
        {
            if (punkte != null)
            {
                fragen++;
                this.punkte += punkte.Value;
                return;
            }

            if (!optional)
            {
                fragen++;
                fragenNoValue++;
                ok = false;
            }
        }

        public void NoValue(bool optional)
        {
            if (!optional)
            {
                fragen++;
                fragenNoValue++;
                ok = false;
            }
        }


        public void Combine(FragenErgebnisIF e13, FragenErgebnisIF e47)
        {
            FragenErgebnisVital vital13 = e13 as FragenErgebnisVital;
            FragenErgebnisVital vital47 = e47 as FragenErgebnisVital;

            if (vital13 != null)
            {

            }
        }

        public double PktCalc
        {
            get
            {
                return punkte;
            }
        }

        /// <summary>
        /// Returns 1 only when the point sum reaches the counted question total. For example, three
        /// answers scoring 1, 1 and 0 give 2 &lt; 3 and so 0; this assumes each answer scores at
        /// most 1.
        /// </summary>
        public byte PunkteVorKO
        {
            get
            {
                if (punkte < fragen)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// Maps the tally to a code: 0 when a required answer is missing, 1 when OK but not all
        /// criteria are met, and 99 when OK and all are met.
        /// </summary>
        public byte Punkte
        {
            get
            {
                if (OK)
                {
                    if (PunkteVorKO == 0)
                    {
                        return 1;
                    }
                    else
                    {
                        return 99;
                    }
                }
                else
                {
                    return 0;
                }
            }
        }

        public bool OK
        {
            get { return ok; }
        }

        /// <summary>
        /// Punkte here is the raw sum of points, not the coded Punkte property. On failure the
        /// title is left out of the text.
        /// </summary>
        public string Info
        {
            get
            {
                if (!OK)
                {
                    return string.Format("{0} Fragen, davon {1} nicht beantwortet!", fragen, fragenNoValue);
                }
                return string.Format("{0}: {1} aus {2} Kriterien erfüllt", Title, punkte, fragen);
            }
        }

        public string InfoNotOK
        {
            get
            {
                if (OK) return null;
                return string.Format("{0} Fragen, davon {1} nicht beantwortet!", fragen, fragenNoValue);
            }
        }

        public string ErgebnisInfo
        {
            get { return Info; }
        }

    }
}
