/*
 * Holds one questionnaire overview: a member, a specialisation, its questions, and a result object
 * chosen by a numeric system code. The constructor that takes a code, or a later InitErgebnis
 * call, creates the result. AddErgebnis then feeds answers into it, and Datum reads and writes its
 * date, so the result must exist before either of them is used.
 */
using System;
using System.Collections.Generic;

namespace JalreRex.PelnoVel.Kategorisierung.Service {
    public class KriterienModel : UebersichtModelIF {


        public KriterienModel() { }

        public KriterienModel(int fbSystem) {
            InitErgebnis(fbSystem);
        }
        /// <summary>
        /// Codes 1010, 1001, 1006 and 1005 choose the Vital, Bio, Reiter and Kinder result types,
        /// each titled Ergebnis. Any other code leaves Ergebnis as it was, which is null after the
        /// parameterless constructor.
        /// </summary>
        public void InitErgebnis(int fbSystem) {
            switch (fbSystem) {
                case 1010:
                    Ergebnis = new FragenErgebnisVital();
                    Ergebnis.Title = "Ergebnis";
                    break;
                case 1001:
                    Ergebnis = new FragenErgebnisBio();
                    Ergebnis.Title = "Ergebnis";
                    break;
                case 1006:
                    Ergebnis = new FragenErgebnisReiter();
                    Ergebnis.Title = "Ergebnis";
                    break;
                case 1005:
                    Ergebnis = new FragenErgebnisKinder();
                    Ergebnis.Title = "Ergebnis";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sends null points to NoValue and other points to Add, in the same way for all four known
        /// codes, so the null branch inside Add is not reached from here. Other codes change
        /// nothing.
        /// </summary>
        public void AddErgebnis(int fbSystem, int? frage, byte gewicht, byte? punkte, bool optional, bool KO_K5, string frgNr ) {
            switch (fbSystem) {
                case 1010:
                    if (punkte == null) {
                        Ergebnis.NoValue(optional);
                    } else {
                        Ergebnis.Add(gewicht, punkte, optional, KO_K5, frgNr);
                    }
                    break;
                case 1001:
                    if (punkte == null) {
                        Ergebnis.NoValue(optional);
                    } else {
                        Ergebnis.Add(gewicht, punkte, optional, KO_K5, frgNr);
                    }
                    break;
                case 1006:
                    if (punkte == null) {
                        Ergebnis.NoValue(optional);
                    } else {
                        Ergebnis.Add(gewicht, punkte, optional, KO_K5, frgNr);
                    }
                    break;
                case 1005:
                    if (punkte == null) {
                        Ergebnis.NoValue(optional);
                    } else {
                        Ergebnis.Add(gewicht, punkte, optional, KO_K5, frgNr);
                    }
                    break;
                default:
                    break;
            }
        }

        public SpezialisierungenModel Spezialisierung { get; set; }
        public MitgliederModel Mitglied { get; set; }
        public List<FrageModel> Fragen { get; set; }

        public FragenErgebnisIF Ergebnis { get; set; }

        /// <summary>
        /// Forwards to the result object, so reading or writing it while Ergebnis is null throws.
        /// </summary>
        public DateTime? Datum {
            get { return Ergebnis.Datum; }
            set { Ergebnis.Datum = value; }
        }


    }


}
