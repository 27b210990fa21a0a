/*
 * Adds up the answers to the questions of a Bio specialisation into an unweighted points sum and a
 * question count, and derives a result code and message from the two. Add and NoValue update the
 * counters as answers arrive. The read-only properties then compare the points with the question
 * count, so the specialisation is met when the points average one or more per question. Any
 * required question left unanswered turns the result to not OK, and no member turns it back.
 */
using System;

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public class FragenErgebnisBio : FragenErgebnisIF
    {

        /// <summary>
        /// Counts answered questions plus required unanswered ones; optional unanswered questions
        /// are left out.
        /// </summary>
        private int fragen;
        private int fragenNoValue;
        private int punkte;
        /// <summary>
        /// Starts true and can only change to false.
        /// </summary>
        private bool ok;

        public FragenErgebnisBio()
        {
            this.fragen = 0;
            this.fragenNoValue = 0;
            this.punkte = 0;
            this.ok = true;
            Datum = null;
        }

        public int? PunkteMax { get; set; }
        public string Title { get; set; }

        public DateTime? Datum { get; set; }

        /// <summary>
        /// An optional question without points changes no counter, so it neither lowers nor raises
        /// the average.
        /// </summary>
        public void Add(byte gewicht, byte? punkte, bool optional, bool KO_K5, string frgNr) {
            if (punkte != null) {
                //Gewichtung wird nicht berücksichtigt.
                fragen++;
                this.punkte += punkte.Value;
            } else {
                if (!optional) {
                    fragen++;
                    fragenNoValue++;
                    ok = false;
                }
            }
        }

        /// <summary>
        /// Does the same as Add with null points.
        /// </summary>
        public void NoValue(bool optional) {
            if (!optional) {
                fragen++;
                fragenNoValue++;
                ok = false;
            }
        }
        public void Combine(FragenErgebnisIF e13, FragenErgebnisIF e47) {
            FragenErgebnisBio ergebnis13 = e13 as FragenErgebnisBio;
            FragenErgebnisBio ergebnis47 = e47 as FragenErgebnisBio;
            if (ergebnis13 != null) {
            } 
        }


        public double PktCalc {
            get {
                return this.punkte;
            }
        }

        /// <summary>
        /// For example, points 1, 0 and 1 give 2, which is below 3 questions, so the result is 0.
        /// With no questions at all, 0 is not below 0, so the result is 1.
        /// </summary>
        public byte PunkteVorKO {
            get {
                if (this.punkte < this.fragen) {
                    return 0;
                } else {
                    return 1;
                }

            }
        }

        /// <summary>
        /// Gives 0 when a required answer is missing, 1 when the points stay below the question
        /// count and 99 when they reach it.
        /// </summary>
        public byte Punkte {
            get {
                if (OK) {
                    if (PunkteVorKO == 0) {
                        return 1;
                    } else {
                        return 99;
                    }
                } else {
                    return 0;
                }
            }
        }

        public bool OK {
            get {
                return ok;
            }
        }

        /// <summary>
        /// Reports the specialisation as met when the points reach the question count, the same
        /// rule PunkteVorKO and Punkte use.
        /// </summary>
        public string Info {
            get {
                if (!OK) {
                    return string.Format("{0} Fragen, davon {1} nicht beantwortet!", fragen, fragenNoValue);
                } else if (this.punkte >= this.fragen) {
                    return string.Format("{0}: Biospezialisierung erfüllt", Title);
                } else {
                    return string.Format("{0}: Biospezialisierung nicht erfüllt", Title);
                      
                }
            }
        }
        public string InfoNotOK {
            get {
                if (OK) {
                    return null;
                } else {
                    return string.Format("{0} Fragen, davon {1} nicht beantwortet!", fragen, fragenNoValue);
                }
            }
        }
        public string ErgebnisInfo {
            get {
                return Info;
            }
        }
    }
}
