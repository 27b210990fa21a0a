/*
 * Scores the hut questionnaire as pass or fail and merges two partial results into an overall
 * verdict. Add and NoValue count questions, unanswered questions and the point sum, and any
 * missing non-optional answer clears the OK flag. Combine reads a criteria result and a premium
 * result and writes the overall code, a German summary text and the first result's counts into
 * this instance. It also marks the instance as the total, which switches PunkteVorKO, Info and
 * ErgebnisInfo to their total branches.
 */
using System;

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public class FragenErgebnisAH : FragenErgebnisIF
    {
        public FragenErgebnisAH()
        {
            fragen = 0;
            fragenNoValue = 0;
            punkte = 0;
            pktSumme = null; ok = true; isGesamt = false; gesamtInfo = null;
            Datum = null;
        }

        public int? PunkteMax { get; set; }
        public string Title { get; set; }
        public DateTime? Datum { get; set; }

        /// <summary>
        /// An answered question adds to both the count and the point sum. A missing answer counts
        /// only when the question is not optional, and then it also counts as unanswered and clears
        /// OK. Missing optional answers leave the tally unchanged.
        /// </summary>
        public void Add( byte gewicht, byte? punkte, bool optional, bool KO_K5, string frgNr )
        {
            if(punkte.HasValue)
            {
                fragen++;
                this.punkte += punkte.Value;
            }
            else if(!optional)
            {
                fragen++;
                fragenNoValue++;
                ok = false;
            }
        }

        public void NoValue( bool optional )
        {
            if(!optional)
            {
                fragen++;
                fragenNoValue++;
                ok = false;
            }
        }

        /// <summary>
        /// Nothing changes unless both arguments are FragenErgebnisAH; in that case the typed
        /// overload below does the work.
        /// </summary>
        public void Combine( FragenErgebnisIF e13, FragenErgebnisIF e47 )
        {
            FragenErgebnisAH ah13 = e13 as FragenErgebnisAH;
            FragenErgebnisAH ah47 = e47 as FragenErgebnisAH;
            if(ah13 != null && ah47 != null)
            {
                Combine( ah13, ah47 );
            }
        }

        /// <summary>
        /// Returns the raw point sum; after Combine with an OK criteria result it holds 0 or 1
        /// instead of a sum.
        /// </summary>
        public double PktCalc
        {
            get
            {
                return punkte;
            }
        }

        /// <summary>
        /// Decision path: if e13 is not OK, pktSumme stays null and only OK is cleared. If e13 is
        /// OK but short of points, the code is 1 and a notice is appended to e47. If e13 is full
        /// and e47 is OK and full, the code is 8; otherwise it is 9. Example: e13 with 10 of 10 and
        /// e47 with 5 of 6 gives 9, while e47 with 6 of 6 gives 8.
        /// </summary>
        private void Combine( FragenErgebnisAH e13, FragenErgebnisAH e47 )
        {
            if(e13.OK)
            {
                if(e13.punkte < e13.fragen)
                {
                    punkte = 0;
                    gesamtInfo = string.Format( "{0}: {1} aus {2} Qualitätskriterien erfüllt", e13.Title, e13.punkte, e13.fragen );
                    gesamtInfo += string.Format( "<br/>Qualitätskriterien für die Kategorie Almhütte nicht erfüllt!" );
                    pktSumme = 1;
                    e47.gesamtInfo += string.Format( "Qualitätskriterien für die Kategorie Almhütte nicht erfüllt!" );
                }
                else
                {
                    punkte = 1;
                    if(e47.OK)
                    {
                        if(e47.punkte < e47.fragen)
                        {
                            gesamtInfo = string.Format( "{0}: {1} Qualitätskriterien erfüllt", e13.Title, e13.punkte );
                            gesamtInfo += string.Format( "<br/>Qualitätskriterien für die Kategorie Almhütte erfüllt!" );
                            pktSumme = 9;
                        }
                        else
                        {
                            gesamtInfo = string.Format( "{0}: {1} Qualitätskriterien und {2} Kriterien für Premiumhütte erfüllt", e13.Title, e13.punkte, e47.punkte );
                            gesamtInfo += string.Format( "<br/>Qualitätskriterien für die Kategorie Premiumhütte erfüllt!" );
                            pktSumme = 8;
                        }
                    }
                    else
                    {
                        gesamtInfo = string.Format( "{0}: {1} Qualitätskriterien erfüllt", e13.Title, e13.punkte );
                        gesamtInfo += string.Format( "<br/>Qualitätskriterien für die Kategorie Almhütte erfüllt!" );
                        pktSumme = 9;
                    }
                }
            }
            else
            {
                ok = false;
            }

            // The counts come from e13 in every branch, so Info and InfoNotOK report the criteria
            // part and never the premium part.
            fragen = e13.fragen;
            fragenNoValue = e13.fragenNoValue;

            isGesamt = true; // Dies ist das Gesamtergebnis
        }

        public byte PunkteVorKO
        {
            get
            {
                if(isGesamt)
                {
                    // For the total, the stored code is returned, or 0 when Combine saw no OK
                    // criteria result.
                    return pktSumme.HasValue ? pktSumme.Value : (byte)0;
                }

                // Passing needs the point sum to reach the count; 5 counted questions with 4
                // points give 0. Unanswered mandatory questions raise the count without adding
                // points, so they push the result toward 0.
                if(punkte < fragen)
                    return 0;

                return 1;
            }
        }

        public byte Punkte
        {
            get
            {
                return PunkteVorKO;
            }
        }

        public bool OK
        {
            get
            {
                return ok;
            }
        }

        public string Info
        {
            get
            {
                // Unanswered questions take precedence over the score text, for the total as well.
                if(!OK)
                    return string.Format( "{0} Fragen, davon {1} nicht beantwortet!", fragen, fragenNoValue );

                if(isGesamt)
                    return pktSumme.HasValue ? null : "keine Bewertung vorhanden";

                return string.Format( "{0}: {1} aus {2} Qualitätskriterien erfüllt", Title, punkte, fragen );
            }
        }

        public string InfoNotOK
        {
            get
            {
                if(OK)
                    return null;

                return string.Format( "{0} Fragen, davon {1} nicht beantwortet!", fragen, fragenNoValue );
            }
        }

        public string ErgebnisInfo
        {
            get
            {
                // When a code exists, the summary starts with OptionenBewertung's text for it.
                // Otherwise only the stored summary follows the title, and that summary formats as
                // empty when Combine saw no OK criteria result.
                if(isGesamt && pktSumme.HasValue)
                {
                    return string.Format( "{0}: {1}<br/>{2}", Title, OptionenBewertung.Bewertung( pktSumme.Value ), gesamtInfo );
                }

                return string.Format( "{0}: <br/>{1}", Title, gesamtInfo );
            }
        }

        #region Fields
        private int fragen;
        private int fragenNoValue;
        private int punkte;
        /// <summary>
        /// Set only inside Combine; it stays null before Combine and whenever the criteria result
        /// is not OK.
        /// </summary>
        private byte? pktSumme;
        private bool ok;
        private bool isGesamt;
        private string gesamtInfo;
        #endregion
    }
}
