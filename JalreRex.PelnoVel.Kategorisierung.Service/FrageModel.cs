/*
 * Holds one question for display and answering: its identity, its position (group, subgroup,
 * index), its text, weight and flags, the rating options offered for it, and the entered points,
 * remark and result. The main constructor copies a Fragen row and looks up the group and subgroup
 * names and the rating options in a FragebogenDaten loaded for the same questionnaire.
 * EmpfehlungenModel extends it with recommendation checkboxes and can be built from an existing
 * FrageModel by copying its properties. EmpfehlungCheckboxes pairs one recommendation with its
 * checked state.
 */
namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    using System;
    using System.Collections.Generic;

    using Kategorisierung.Models;

    /// <summary>
    /// Base datastore for single fragen object
    /// </summary>
    public class FrageModel
    {
        public FrageModel()
        {
            this.Optionen = new List<BewertungModel>();
        }

        /// <summary>
        /// Both short overloads pass true for the flags they leave out.
        /// </summary>
        public FrageModel(int fbSystem, FragebogenDaten fb, Fragen f) : this(fbSystem, fb, f, true, true) { }
        public FrageModel(int fbSystem, FragebogenDaten fb, Fragen f, bool fillOptions) : this(fbSystem, fb, f, fillOptions, true) { }

        /// <summary>
        /// This overload does not chain to the parameterless constructor, so with fillOptions false
        /// Optionen stays null instead of becoming an empty list.
        /// </summary>
        public FrageModel(int fbSystem, FragebogenDaten fb, Fragen f, bool fillOptions, bool setStandardOption)
        {
            this.System = fbSystem;

            this.FrageID = f.FrageID;
            this.GruppeNr = (int)f.Nr;
            this.SubNr = (int)f.Sub1;
            this.Index = (int)f.Index;
            this.Gruppe = fb.GetFrageGruppe(f.Nr);
            this.Untergruppe = fb.GetFrageUntergruppe(f.Nr, f.Sub1);
            this.FrageNr = f.FrageNr(fbSystem);
            this.Frage = f.Frage;
            // A question without a weight counts with weight 1.
            this.Gewicht = f.Gewicht.HasValue ? (byte)f.Gewicht.Value : (byte)1;
            this.Optional = f.Optional;
            this.KO_K5 = f.KO_K5;
            this.Spezial = f.Spezial;

            if (fillOptions)
            {
                this.Optionen = new List<BewertungModel>();

                // The options arrive sorted by Reihung, so Optionen keeps that order.
                List<FragenBewertung> options = fb.GetFragenBewertung(f.FrageID);
                string standard = null;
                BewertungModel m = null;
                foreach (var o in options)
                {
                    // With setStandardOption false, standard stays null for every option.
                    if (setStandardOption) standard = OptionenBewertung.Bewertung(o.Punkte);
                    m = new BewertungModel() { Punkte = o.Punkte, Bewertung = o.Bewertung, Standard = standard, Reihung = o.Reihung };
                    if (string.IsNullOrEmpty(m.Bewertung))
                    {
                        // An option without its own text shows the standard text in italics
                        // instead.
                        m.Bewertung = string.Format("<i>{0}</i>", standard);
                    }
                    this.Optionen.Add(m);
                }
            }
        }

        public Guid KategorisierungID { get; set; }
        public Guid FrageID { get; set; }
        public Guid? NextFrage { get; set; }
        public Guid? PreviousFrage { get; set; }
        public int Fragebogenart { get; set; }
        public int Index { get; set; }
        public int GruppeNr { get; set; }
        public string Gruppe { get; set; }
        public int SubNr { get; set; }
        public string Untergruppe { get; set; }
        public string FrageNr { get; set; }
        public string Frage { get; set; }
        public byte Gewicht { get; set; }
        public bool Optional { get; set; }
        public bool KO_K5 { get; set; }
        public int? Spezial { get; set; }

        public byte? Punkte { get; set; }
        public string Anmerkung { get; set; }

        public List<BewertungModel> Optionen { get; private set; }

        public FragenErgebnisIF Ergebnis { get; set; }
        public bool AllowEdit { get; set; }

        public bool HatErgebnis { get { return this.Ergebnis != null; } }
        public string ErgebnisTitle { get { return this.Ergebnis == null ? null : this.Ergebnis.ErgebnisInfo; } }
        /// <summary>
        /// GruppeTitle is null for group 0, and SubTitle then leaves out the group. For example,
        /// SubNr 2 gives "2." in group 0 and "3.2." in group 3.
        /// </summary>
        public string GruppeTitle { get { return this.GruppeNr == 0 ? null : string.Format("{0}.", this.GruppeNr); } }
        public string SubTitle { get { return this.GruppeNr == 0 ? string.Format("{0}.", this.SubNr) : string.Format("{0}.{1}.", this.GruppeNr, this.SubNr); } }
        public byte? ErgebnisPunke { get { return this.Ergebnis == null ? null : (byte?)this.Ergebnis.Punkte; } }

        public int System { get; set; }

        public bool IsSubReport1
        {
            // True only when Spezial holds one of the four listed Subreport values; a null Spezial
            // gives false.
            get { return this.Spezial.HasValue && (this.Spezial == (int)Subreport.eBusFragebogen1 || this.Spezial == (int)Subreport.eKinderFragebogen || this.Spezial == (int)Subreport.eReiterFragebogen || this.Spezial == (int)Subreport.eVitalFragebogen); }
        }
        public bool IsSubReport2
        {
            get { return this.Spezial.HasValue && this.Spezial == (int)Subreport.eBusFragebogen2; }
        }
    }

    public class EmpfehlungenModel : FrageModel
    {
        public EmpfehlungenModel()
            : base()
        {
        }

        public EmpfehlungenModel(FrageModel fm)
            : base()
        {
            // Copies each public instance property of fm that has a setter and a non-null value.
            // Null values leave this object's defaults in place, and reference values are
            // assigned, not cloned.
            foreach (var p in fm.GetType().GetProperties(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance))
            {
                if (p.CanWrite)
                {
                    var o = p.GetValue(fm);
                    if (o != null)
                    {
                        p.SetValue(this, o, null);
                    }
                }
            }
        }

        public List<EmpfehlungCheckboxes> Empfehlungen { get; set; }
    }

    public class EmpfehlungCheckboxes
    {
        public Empfehlungen Empfehlung { get; set; }
        public bool Check { get; set; }

        /// <summary>
        /// Throws NullReferenceException when Empfehlung is null.
        /// </summary>
        public string EmpfehlungTxt { get { return this.Empfehlung.Empfehlung; } }
    }
}
