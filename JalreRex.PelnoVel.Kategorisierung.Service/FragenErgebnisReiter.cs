/*
 * Tallies answers to a questionnaire into a pass/fail result. Add and NoValue count questions, sum
 * points and clear the ok flag when a required question has no value. Punkte then yields 0 if any
 * required answer is missing, 99 if the summed points reach the question count, and 1 otherwise.
 * Info and InfoNotOK give matching text.
 */
using System;
namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public class FragenErgebnisReiter : FragenErgebnisIF
    {
        #region FragenErgebnisIF
        public int? PunkteMax { get; set; }
        public string Title { get; set; }
        public DateTime? Datum { get; set; }

        /// <summary>
        /// An answered question counts once and adds its points. An unanswered required one counts
        /// both as a question and as unanswered, and it makes the result not OK. An unanswered
        /// optional one changes nothing. Example: points 2, then null for a required question,
        /// gives fragen 2, punkte 2 and ok false.
        /// </summary>
        public void Add(byte gewicht, byte? punkte, bool optional, bool KO_K5, string frgNr)
        {
            if (punkte != null)
            {
                fragen++;
                this.punkte += (int)punkte;
            }
            else if (!optional)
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

            FragenErgebnisBio fe13 = e13 as FragenErgebnisBio;
            FragenErgebnisBio fe47 = e47 as FragenErgebnisBio;

            if (fe13 != null)
            {   
            }
        }

        public double PktCalc
        {
            get { return punkte; }
        }
            
        /// <summary>
        /// The sum is compared with the count of questions, so each question needs one point on
        /// average. Example: points 1, 0 and 2 give 3 &gt;= 3, which returns 1. With nothing
        /// counted, 0 &gt;= 0 also returns 1.
        /// </summary>
        public byte PunkteVorKO
        {
            get 
            {
                if (punkte >= fragen)
                    return 1;
                else
                    return 0;
            }
        }
        public byte Punkte
        {
            get 
            {
                if (OK)
                    return (PunkteVorKO == 1) ? (byte)99 : (byte)1;
                else
                    return 0;
            }
        }

        public bool OK { get { return ok; } }
        public string Info 
        {
            get 
            {
                if (!OK)
                    return string.Format("{0} Fragen, davon {1} nicht beantwortet!", fragen, fragenNoValue);
                else
		            return (punkte >= fragen) ? string.Format("{0}: Reiter-Spezialisierung erfüllt", Title) : string.Format("{0}: Reiter-Spezialisierung nicht erfüllt", Title);
            }
        }
        public string InfoNotOK
        {
            get
            {
                if (OK)
                    return null;
                else
                    return string.Format("{0} Fragen, davon {1} nicht beantwortet!", fragen, fragenNoValue);
            }
        }
        public string ErgebnisInfo { get { return Info; } }

        #endregion
        /// <summary>
        /// Only Add and NoValue change these counters. ok never becomes true again after it is
        /// cleared.
        /// </summary>
        int fragen;
        int fragenNoValue;
        int punkte;

        bool ok;

        public FragenErgebnisReiter()
        {
            fragen = 0;
            fragenNoValue = 0;
            punkte = 0;

            ok = true;
            Datum = null;
        }
    }
}
