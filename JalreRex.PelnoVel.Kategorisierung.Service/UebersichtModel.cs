/*
 * Collects the scored answers of one questionnaire into three result objects: two partial results
 * and an overall one. A system code decides which result type is created and how each one is
 * titled. It is given at construction or to InitErgebnis, and the same code passed to AddErgebnis
 * decides which partial result each answer goes to. The three results must exist before
 * AddErgebnis or Datum is used, and Datum keeps their dates in step.
 */
using System;
using System.Collections.Generic;

namespace JalreRex.PelnoVel.Kategorisierung.Service
{

    public class UebersichtModel : UebersichtModelIF
    {
        /// <summary>
        /// Leaves all three results null, so InitErgebnis must be called or the properties set
        /// before AddErgebnis or Datum is used.
        /// </summary>
        public UebersichtModel()
        {
        }
        public UebersichtModel(int fbSystem)
        {
            InitErgebnis(fbSystem);
        }
        /// <summary>
        /// Takes already built results as they are, with no check that their types fit any system
        /// code later passed to AddErgebnis.
        /// </summary>
        public UebersichtModel(FragenErgebnisIF e13, FragenErgebnisIF e47, FragenErgebnisIF eGes)
        {
            Ergebnis13 = e13;
            Ergebnis47 = e47;
            Ergebnis = eGes;
        }

        /// <summary>
        /// Replaces all three results with fresh objects of the type for the given code. Any code
        /// other than 0, 1, 11 or 21 leaves the current results untouched, and they are null after
        /// the default constructor.
        /// </summary>
        public void InitErgebnis(int fbSystem)
        {
            switch (fbSystem)
            {
                case 0:
                    Ergebnis13 = new BasisErgebnis();
                    Ergebnis13.Title = "Ergebnis";
                    Ergebnis47 = new BasisErgebnis();
                    Ergebnis47.Title = "Ergebnis";
                    Ergebnis = new BasisErgebnis();
                    Ergebnis.Title = "Ergebnis";
                    break;
                case 1:
                    Ergebnis13 = new FragenErgebnis();
                    Ergebnis13.Title = "Ergebnis 1-3";
                    Ergebnis47 = new FragenErgebnis();
                    Ergebnis47.Title = "Ergebnis 4-7";
                    Ergebnis = new FragenErgebnis();
                    Ergebnis.Title = "Gesamtergebnis";
                    break;
                case 11:               // Active Hütten
                    Ergebnis13 = new FragenErgebnisAH();
                    Ergebnis13.Title = "Hütte";
                    Ergebnis47 = new FragenErgebnisAH();
                    Ergebnis47.Title = "Premiumhütte";
                    Ergebnis = new FragenErgebnisAH();
                    Ergebnis.Title = "Ergebnis";
                    break;
                case 21:        // Active Unterkunft
                    Ergebnis13 = new FragenErgebnisAU();
                    Ergebnis13.Title = "Unterkunft";
                    Ergebnis47 = new FragenErgebnisAU();
                    Ergebnis47.Title = "Unterkunft";
                    Ergebnis = new FragenErgebnisAU();
                    Ergebnis.Title = "Ergebnis";
                    break;
            }
        }

        /// <summary>
        /// Routes one answer into a partial result. A missing score counts as no value, and so does
        /// a zero score for codes 0, 1 and 21; otherwise the weight and score are added. The
        /// overall Ergebnis receives nothing here, and an unknown code drops the answer.
        /// </summary>
        public void AddErgebnis(int fbSystem, int? frage, byte gewicht, byte? punkte, bool optional, bool KO_K5, string frgNr)
        {
            switch (fbSystem)
            {
                case 0:
                    if (punkte == null)
                    {
                        Ergebnis13.NoValue(optional);
                    }
                    else if (punkte == 0)
                    {
                        Ergebnis13.NoValue(optional);
                    }
                    else
                        Ergebnis13.Add(gewicht, punkte, optional, KO_K5, frgNr);
                    break;
                case 1:
                    if (punkte == null)
                    {
                        // Questions 1 to 3 go to Ergebnis13 and 4 upward to Ergebnis47, e.g. frage
                        // 3 lands in Ergebnis13 and frage 4 in Ergebnis47. A null frage compares
                        // false and so lands in Ergebnis47.
                        if (frage < 4)
                            Ergebnis13.NoValue(optional);
                        else
                            Ergebnis47.NoValue(optional);
                    }
                    else if (punkte == 0)
                    {
                        if (frage < 4)
                            Ergebnis13.NoValue(optional);
                        else
                            Ergebnis47.NoValue(optional);
                    }
                    else
                    {
                        if (frage < 4)
                            Ergebnis13.Add(gewicht, punkte, optional, KO_K5, frgNr);
                        else
                            Ergebnis47.Add(gewicht, punkte, optional, KO_K5, frgNr);
                    }
                    break;
                case 11:
                    // Here a score of 0 is not treated as missing and is passed to Add. The split
                    // point is question 7, so frage 6 goes to Ergebnis13 and frage 7 to
                    // Ergebnis47.
                    if (punkte == null)
                    {
                        if (frage < 7)
                            Ergebnis13.NoValue(optional);
                        else
                            Ergebnis47.NoValue(optional);
                    }
                    else
                    {
                        if (frage < 7)
                            Ergebnis13.Add(gewicht, punkte, optional, KO_K5, frgNr);
                        else
                            Ergebnis47.Add(gewicht, punkte, optional, KO_K5, frgNr);
                    }
                    break;
                case 21:
                    // As with code 0, every answer goes to Ergebnis13 whatever frage is.
                    if (punkte == null)
                    {
                        Ergebnis13.NoValue(optional);
                    }
                    else if (punkte == 0)
                    {
                        Ergebnis13.NoValue(optional);
                    }
                    else
                        Ergebnis13.Add(gewicht, punkte, optional, KO_K5, frgNr);
                    break;
            }
        }

        public KategorisierungenModel Kategorisierung { get; set; }
        public MitgliederModel Mitglied { get; set; }

        public List<FrageModel> Fragen { get; set; }
        public List<FragebogenTextModel> FBTexte { get; set; }

        public FragenErgebnisIF Ergebnis13 { get; set; }
        public FragenErgebnisIF Ergebnis47 { get; set; }
        public FragenErgebnisIF Ergebnis { get; set; }
        /// <summary>
        /// Reads the date from the overall result only but writes it to all three, so the getter
        /// needs Ergebnis set and the setter needs all three set.
        /// </summary>
        public DateTime? Datum { get { return Ergebnis.Datum; } 
            set 
            { 
                Ergebnis13.Datum = value; Ergebnis47.Datum = value; Ergebnis.Datum = value;
            } 
        }
    }
}
