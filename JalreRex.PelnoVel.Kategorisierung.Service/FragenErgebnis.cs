/*
 * Accumulates weighted scores for a set of questions into a grade from 1 to 5, and tracks knockout
 * flags that cap that grade when single answers are too low. Callers feed each question through
 * Add or NoValue, which update shared counters. Combine instead fills a fresh instance from two
 * finished results and fixes the grade as the lower of their two grades. Punkte maps the weighted
 * percentage to a grade using date-dependent thresholds and then applies the knockout caps. Info,
 * InfoNotOK and ErgebnisInfo turn the same state into HTML or text summaries.
 */
using System;
using System.Collections.Generic;

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public class FragenErgebnis : FragenErgebnisIF
    {
        #region Attribute
        /// <summary>
        /// Counts scored questions plus unanswered non-optional ones; fragenNoValue counts only the
        /// unanswered ones.
        /// </summary>
        private int fragen;
        private int fragenNoValue;
        /// <summary>
        /// gewichte sums the weights and punkte sums weight times score, e.g. weights 2 and 1 with
        /// scores 4 and 5 give 3 and 13.
        /// </summary>
        private int gewichte;
        private int punkte;
        /// <summary>
        /// Set only by Combine; when present, Punkte and PunkteVorKO return it directly and Info
        /// returns null.
        /// </summary>
        private byte? pktSumme;

        /// <summary>
        /// Becomes false when any non-optional question has no value, or in Combine when either
        /// part is not OK.
        /// </summary>
        private bool ok;

        // Vorgabevorschriften:
        private bool koUngenuegend;
        /// <summary>
        /// koSehrGut is set by any score below 3 and koHerausragend by any score below 4.
        /// koHerausragendS is set only by KO_K5 questions scoring below 5, and koHerausragendNr
        /// keeps their numbers for Info.
        /// </summary>
        private bool koSehrGut;
        private bool koHerausragend;
        private bool koHerausragendS;
        private List<string> koHerausragendNr;

        /// <summary>
        /// Marks an instance filled by Combine, so ErgebnisInfo shows gesamtInfo instead of point
        /// totals.
        /// </summary>
        private bool isGesamt;
        private string gesamtInfo;
        #endregion

        /// <summary>
        /// Konstruktor
        /// </summary>
        public FragenErgebnis()
        {
            this.fragen = 0;
            this.fragenNoValue = 0;
            this.gewichte = 0;
            this.punkte = 0;
            this.pktSumme = null;

            this.ok = true;

            this.koUngenuegend = false;
            this.koSehrGut = false;
            this.koHerausragend = false;
            this.koHerausragendS = false;
            this.koHerausragendNr = new List<string>();

            this.PunkteMax = null;

            this.isGesamt = false;
            this.gesamtInfo = null;
            // A null Datum selects the newer threshold set in PunkteVorKO.
            this.Datum = null;
        }

        /// <summary>
        /// Zusätzliche Info bei nicht beantworteten Fragen
        /// </summary>
        /// <remarks>
        /// Voraussichtlich von den Frage-Kategorien 5 ("Marktorient. + Herausragende Angebote")
        /// verwendet, da dort weniger eindeutig als bei den anderen ist, wieviele Maximalpunkte
        /// bei Nicht-Beantworten der Frage verbleiben.
        /// </remarks>
        public int? PunkteMax { get; set; }

        /// <summary>
        /// Zusätzliche Info 
        /// </summary>
        /// <remarks>
        /// Wurde bisher bei der Zertifikatsausgabe verwendet 
        /// (ermittelt aus der Summe der "FragenErgebnisse").
        /// </remarks>
        public string Title { get; set; }

        /// <summary>
        /// Das Datum, mit dem Kriterien-Kataloge unterscheiden werden (seit 1.3.2018)
        /// </summary>
        public DateTime? Datum { get; set; }

        /// <summary>
        /// Es sollte nur der Calculator FragenCalculator das Ergebnis bilden
        /// </summary>
        /// <param name="gewicht"></param>
        /// <param name="punkte"></param>
        public void Add(byte gewicht, byte? punkte, bool optional, bool KO_K5, string frgNr)
        {
            // A scored question adds its weight, and its weight times its score, to the running
            // totals.
            if (punkte.HasValue)
            {
                this.fragen++;

                this.gewichte += gewicht;
                this.punkte += gewicht * punkte.Value;

                // KOs:
                if (punkte < 2)
                {
                    this.koUngenuegend = true;
                }

                // The checks are not exclusive: a score of 1 sets koUngenuegend, koSehrGut and
                // koHerausragend together, while a score of 3 sets only koHerausragend.
                if (punkte < 3)
                {
                    this.koSehrGut = true;
                }

                if (punkte < 4)
                {
                    this.koHerausragend = true;
                }

                // Here a 4 also counts as a knockout, but only for questions flagged KO_K5; adding
                // the same frgNr twice lists it twice.
                if (punkte < 5 && KO_K5)
                {
                    this.koHerausragendS = true;
                    this.koHerausragendNr.Add(frgNr);
                }
            }
            else
            {
                // An unanswered optional question changes nothing, so it neither lowers the
                // percentage nor clears ok.
                if (!optional)
                {
                    this.fragen++;
                    this.fragenNoValue++;
                    this.ok = false;
                }
            }
        }

        /// <summary>
        /// Sonstige Frage ohne Antwort bzw. Bewertung:
        /// </summary>
        /// <param name="optional"></param>
        public void NoValue(bool optional)
        {
            // Same bookkeeping as the unscored branch of Add.
            if (!optional)
            {
                this.fragen++;
                this.fragenNoValue++;
                this.ok = false;
            }
        }

        /// <summary>
        /// Für Überprüfung nach beiden Kapiteln
        /// </summary>
        public void Combine(FragenErgebnisIF e13, FragenErgebnisIF e47)
        {
            // If either argument is not a FragenErgebnis, the cast yields null and this instance
            // stays unchanged.
            FragenErgebnis _e13 = e13 as FragenErgebnis;
            FragenErgebnis _e47 = e47 as FragenErgebnis;
            if (_e13 != null && _e47 != null)
            {
                this.Combine(_e13, _e47);
            }
        }

        /// <summary>
        /// Für Überprüfung nach beiden Kapiteln
        /// </summary>
        private void Combine(FragenErgebnis e13, FragenErgebnis e47)
        {
            // When both parts are OK, the grade is the lower of their knockout-adjusted grades,
            // e.g. 4 and 3 give 3. Titles of both parts should be set beforehand, because they go
            // into gesamtInfo.
            if (e13.OK && e47.OK)
            {
                this.pktSumme = e13.Punkte < e47.Punkte 
                    ? e13.Punkte : e47.Punkte;

                this.gewichte = e13.gewichte + e47.gewichte;
                this.punkte = e13.punkte + e47.punkte;
                this.gesamtInfo = string.Format("<br/>{0}: {1}", e13.Title, e13.Punkte);
                this.gesamtInfo += string.Format("<br/>{0}: {1}", e47.Title, e47.Punkte);
            }
            else
            {
                // pktSumme stays null here and the weights are not copied, so on a fresh instance
                // Punkte returns 0; PunkteMax is summed only when both parts carry it.
                this.ok = false;
                if (e13.PunkteMax.HasValue && e47.PunkteMax.HasValue)
                {
                    this.PunkteMax = e13.PunkteMax.Value + e47.PunkteMax.Value;
                }
            }

            // Counts are copied in both branches so InfoNotOK can report totals across both parts.
            this.fragen = e13.fragen + e47.fragen;
            this.fragenNoValue = e13.fragenNoValue + e47.fragenNoValue;

            this.isGesamt = true;
        }

        /// <summary>
        /// Percent berechnen:
        /// </summary>
        public double PktCalc
        {
            get
            {
                // Prevents division by zero; with no scored question the share is 0.
                if (gewichte == 0) return 0;

                // Each weight unit allows at most 5 points, e.g. 13 / (3 * 5) ≈ 0.867.
                return ((double)punkte) / ((double)(gewichte * 5));
            }
        }

        /// <summary>
        /// KO-Vorgaben noch nicht beachtet
        /// </summary>
        public byte PunkteVorKO
        {
            get
            {
                if (pktSumme.HasValue)
                {
                    return pktSumme.Value;
                }

                if (gewichte == 0) return 0;

                // KAP47 ab zertifikat "FR_Zertifikat_Neuer-Kriterienkatalog_2018" geändert 
                int fassung = 1;
                // Datum values on or after the cut-off date in the code, and a missing Datum,
                // select the newer thresholds.
                if (!this.Datum.HasValue)
                {
                    fassung = 2;
                }
                else
                {
                    if (this.Datum.Value >= new DateTime(2018, 03, 01))
                    {
                        fassung = 2;
                    }
                }

                // Only the boundary for grade 4 differs between the sets (0.8 versus 0.76). A
                // share of 0.78 gives 3 under the older set and 4 under the newer one.
                if (fassung == 1)
                {
                    // alt:

                    if (PktCalc >= 0.92) return 5;
                    else if (PktCalc >= 0.8) return 4;
                    else if (PktCalc >= 0.6) return 3;
                    else if (PktCalc >= 0.4) return 2;
                    else return 1;
                }
                else
                {
                    // neu:

                    if (PktCalc >= 0.92) return 5;
                    else if (PktCalc >= 0.76) return 4;
                    else if (PktCalc >= 0.6) return 3;
                    else if (PktCalc >= 0.4) return 2;
                    else return 1;
                }
            }
        }

        /// <summary>
        /// Punkte mit KO-Vorgaben
        /// </summary>
        /// <returns></returns>
        public byte Punkte
        {
            get
            {
                if (pktSumme.HasValue)
                {
                    return pktSumme.Value;
                }

                if (gewichte == 0) return 0;

                // The pre-knockout grade is taken first; the caps below can only lower it, and
                // they are checked in order.
                byte pktVorKO = this.PunkteVorKO;

                // Any score below 2 forces 1, even when the percentage alone would give 5.
                if (koUngenuegend) return 1;

                /* sehr gut mit 2:
                 * ==============
                 * Mindestens 2-er bei jeder Frage Vo K4
                 * und mindestens 2-er bei jeder Frage nach K 7
                 */
                if (koSehrGut && pktVorKO > 3) return 3;

                /* ausgezeichnet mit 3:
                 * ====================
                 * Mindestens 3-er bei jeder Frage Vo K4
                 * und mindestens 3-er bei jeder Frage nach K 7
                 */
                if (koHerausragend && pktVorKO > 4) return 4;


                // With koSehrGut, a pre-knockout 4 or 5 becomes 3; with either Herausragend flag,
                // a 5 becomes 4, e.g. a 95 % share with one answer of 3 yields 4.
                if (koHerausragendS && pktVorKO > 4) return 4;

                return pktVorKO;
            }
        }

        public bool OK
        {
            get { return ok; }
        }

        /// <summary>
        /// HTML-Infotext
        /// </summary>
        public string Info
        {
            get
            {
                // A combined instance has its weights summed only when both parts were OK. When it
                // has weights, the pktSumme check returns null.
                if (gewichte == 0)
                {
                    return "keine Bewertung vorhanden";
                }

                if (pktSumme.HasValue)
                {
                    return null;
                }

                // The percentage is cut to five characters rather than rounded, e.g. 86.666…
                // becomes "86.66". ToString follows the current culture, so the decimal separator
                // may vary.
                string s = (PktCalc * 100.0).ToString();
                if (s.Length > 5) s = s.Substring(0, 5);
                s += "%";
                // The text shows the pre-knockout grade, followed by at most one knockout note,
                // chosen in the same priority as in Punkte.
                byte pkt = this.PunkteVorKO;
                s += " = " + pkt;

                if (this.koUngenuegend)
                {
                    s += "<br>(KO ungenügend)";
                }
                else if (koSehrGut && pkt > 3)
                {
                    s += "<br>(KO sehr gut mit 2)";
                }
                else if (koHerausragend && pkt > 4)
                {
                    s += "<br>(KO ausgez. mit 3)";
                }
                else if (koHerausragendS && pkt > 4)
                {
                    string nr = "";
                    // Joins the recorded question numbers with "; ".
                    foreach (string strNr in this.koHerausragendNr)
                    {
                        // The separator goes between the numbers, also after a one-character number.
                        if (nr.Length > 0)
                        {
                            nr += "; ";
                        }
                        nr += strNr;
                    }

                    s += "<br>(KO kein ausgez. bei " + nr + ")";
                }

                return s;
            }
        }

        public string InfoNotOK
        {
            get
            {
                // Returns null when every non-optional question was answered.
                if (OK) return null;

                // Produces text such as "5 Fragen, davon 2 nicht beantwortet!".
                return string.Format("{0} Fragen, davon {1} nicht beantwortet!", this.fragen, this.fragenNoValue);
            }
        }

        public string ErgebnisInfo
        {
            get
            {
                // If Title is null, the concatenations below still work, and only the appended
                // text remains.
                string msg = this.Title;

                if (this.isGesamt)
                {
                    if (!string.IsNullOrEmpty(this.gesamtInfo))
                    {
                        msg += this.gesamtInfo;
                    }
                }
                else
                {
                    // The maximum is gewichte * 5 when OK; otherwise the caller-supplied PunkteMax
                    // is shown if present.
                    if (this.ok && this.gewichte > 0)
                    {
                        msg += string.Format("<br/>Summe max. Punkteanzahl: {0}", this.gewichte * 5);
                    }
                    else if (this.PunkteMax.HasValue)
                    {
                        msg += string.Format("<br/>Summe max. Punkteanzahl: {0}", this.PunkteMax.Value);
                    }

                    if (this.ok && this.gewichte > 0)
                    {
                        // Recomputes the same share as PktCalc and truncates it the same way as
                        // Info.
                        string pktCalc = ((double)this.punkte / (double)(this.gewichte * 5) * 100.0).ToString();
                        if (pktCalc.Length > 5) pktCalc = pktCalc.Substring(0, 5);
                        msg += string.Format("<br/>Erreichte Punkteanzahl: {0} = {1}%", this.punkte, pktCalc);
                    }
                }

                return msg;
            }
        }
    }
}
