/*
 * Runs a question-by-question specialisation assessment. It locates the assessment record by its
 * ID, builds question models with neighbour links and stored answers, and writes answers,
 * recommendations, assignments and header data back through the Service instance. The assessment,
 * the FragebogenDaten helper and the questionnaire object are each created on first access and
 * cached for the lifetime of this object. The other lists are fetched from the service on every
 * access. The questionnaire class is chosen from FBSystem, which the constructor sets from the
 * assessment's offer; navigation and question lists go through that object, while points, groups
 * and answer options go through FragebogenDaten.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public class SpezialisierungsFragen
    {
        private Service srv;
        private Guid spezID;
        private Spezialisierungen spez;

        /// <summary>
        /// fbDaten and sfb start null and are filled by the FB and Fragebogen getters. fbs is the
        /// questionnaire system number behind FBSystem.
        /// </summary>
        private FragebogenDaten fbDaten;
        private FragebogenIF sfb;
        private int fbs;

        public SpezialisierungsFragen(Service srv, Guid SpezialisierungID)
        {
            this.srv = srv;
            this.spezID = SpezialisierungID;
            spez = null;

            // Reading Spezialisierung here triggers its lookup. Any exception on the way, such as
            // no matching record, no offer, or an offer whose FBSystem has no value, falls back to
            // VitalFragebogen, so FBSystem is set either way.
            try
            {
                FBSystem = Spezialisierung.Spezialangebot.FBSystem.Value;
            }
            catch
            {
                FBSystem = FragebogenSystem.VitalFragebogen;
            }
        }

        public FrageModel GetErsteFrage()
        {
            // The question lookups return null when no assessment matches spezID.
            if (!IsValid)
                return null;

            Fragen current = Fragebogen.GetErsteFrage();
            // The first question has no predecessor, so null is passed for it; the next question
            // is found from its Nr/Sub1/Sub2 position.
            if (current != null)
                return CreateModel(current, GetNextFrage(current), null);
            return null;
        }
        public FrageModel GetFrage(Guid FrageID)
        {
            if (!IsValid)
                return null;

            // The question itself is looked up through FragebogenDaten, while its neighbours come
            // from the questionnaire object.
            Fragen current = FB.GetFrage(FrageID);
            if (current != null)
                return CreateModel(current, GetNextFrage(current), GetPreviousFrage(current));
            return null;
        }
        public FrageModel GetFrage(Guid FrageID, int Spezial)
        {
            if (!IsValid)
                return null;
            
            Fragen current = FB.GetFrage(FrageID, Spezial);

            if (current != null)
                return CreateModel(current, GetNextFrage(current), GetPreviousFrage(current));
            return null;
        }

        public Fragen GetFrageGruppe(int Gruppe)
        {
            return IsValid ? Fragebogen.GetFrageGruppe(Gruppe) : null;
        }
        public Fragen GetFrageGruppe(int Gruppe, byte Sub)
        {
            return IsValid ? Fragebogen.GetFrageGruppe(Gruppe, Sub) : null;
        }

        /// <summary>
        /// Builds the overview in questionnaire order and adds each question's weight and stored
        /// points to the running result via AddErgebnis. Group and subgroup headers are attached
        /// only to the first question of each run of equal numbers and set to null on the rest, so
        /// each header appears once per run.
        /// </summary>
        public KriterienModel GetFragenUebersicht()
        {
            KriterienModel model = new KriterienModel(FBSystem);
            model.Spezialisierung = new SpezialisierungenModel(Spezialisierung);
            model.Fragen = new List<FrageModel>();
            model.Datum = Spezialisierung.Datum;
            
            FrageModel FModel;
            int currGruppe = -1;
            int currUntergruppe = -1;

            List<Fragen> Sfragen = GetKategorisierungFragen();
            foreach (Fragen f in Sfragen)
            {
                FModel = new FrageModel();
                FModel.System = FBSystem;
                FModel.KategorisierungID = spezID;
                FModel.FrageID = f.FrageID;
                FModel.Fragebogenart = Fragebogenart;
                if (currGruppe != f.Nr || f.Nr == null)
                {
                    currGruppe = f.Nr.Value;
                    FModel.GruppeNr = f.Nr.Value;
                    FModel.Gruppe = FB.GetFrageGruppe(f.Nr);
                }
                else
                    FModel.Gruppe = null;
                // The subgroup key combines both numbers. For example, Nr 3 and Sub1 2 give 302; a
                // following question at 3/2 gets Untergruppe null, while one at 3/4 (key 304) gets
                // a new subgroup header.
                if (currUntergruppe != f.Nr * 100 + f.Sub1 || f.Nr == null)
                {
                    currUntergruppe = f.Nr.Value * 100 + f.Sub1.Value;
                    FModel.GruppeNr = f.Nr.Value;
                    FModel.SubNr = f.Sub1.Value;
                    FModel.Untergruppe = FB.GetFrageUntergruppe(f.Nr, f.Sub1);
                }
                else
                    FModel.Untergruppe = null;
                FModel.FrageNr = f.FrageNr(FModel.System);
                FModel.Frage = f.Kurz;
                // A missing weight counts as 1.
                FModel.Gewicht = f.Gewicht.HasValue ? f.Gewicht.Value : (byte)1;
                FModel.Optional = f.Optional;
                FModel.KO_K5 = f.KO_K5;

                // Points and note keep their FrageModel defaults when nothing is stored for this
                // question.
                SpezialisierungPunkte punkte = FB.GetSpezialisierungPunkte(f.FrageID);
                if (punkte != null)
                {
                    FModel.Punkte = punkte.Punkte;
                    FModel.Anmerkung = punkte.Anmerkung;
                }

                model.AddErgebnis(FBSystem, f.Nr, FModel.Gewicht, FModel.Punkte, FModel.Optional, FModel.KO_K5, FModel.FrageNr);
                model.Fragen.Add(FModel);
            }
            return model;
        }
        /// <summary>
        /// Unlike the overview, each model is filled by FrageModel's own constructor. Each question
        /// receives model.Ergebnis as it stands right after its own AddErgebnis call.
        /// </summary>
        public KriterienModel GetFragenReport()
        {
            KriterienModel model = new KriterienModel(FBSystem);
            model.Spezialisierung = new SpezialisierungenModel(Spezialisierung);
            model.Fragen = new List<FrageModel>();
            model.Datum = Spezialisierung.Datum;

            FrageModel fm;

            List<Fragen> distinctFragen = GetKategorisierungFragen();
            foreach (Fragen f in distinctFragen)
            {
                fm = new FrageModel(FBSystem, FB, f, false);
                fm.Gruppe = fm.Gruppe;

                fm.KategorisierungID = spezID;

                SpezialisierungPunkte punkte = FB.GetSpezialisierungPunkte(f.FrageID);
                if (punkte != null)
                {
                    fm.Punkte = punkte.Punkte;
                    fm.Anmerkung = punkte.Anmerkung;
                }

                model.AddErgebnis(FBSystem, f.Nr, fm.Gewicht, fm.Punkte, fm.Optional, fm.KO_K5, fm.FrageNr);
                fm.Ergebnis = model.Ergebnis;
                model.Fragen.Add(fm);
            }

            // When the points stored on the assessment differ from the recomputed total, the new
            // result is copied to the cached assessment and written. Building a report can
            // therefore persist data.
            if (model.Spezialisierung.Punkte != model.Ergebnis.Punkte)
            {
                model.Spezialisierung.Punkte = model.Ergebnis.Punkte;
                Spezialisierung.Ergebnis = model.Spezialisierung.Ergebnis;
                UpdateSpezialisierung();
            }
            return model;
        }

        /// <summary>
        /// Inserts or updates this question's entry in the points list held by FragebogenDaten,
        /// then writes the whole list for the assessment. A null Punkte is stored as well. The
        /// return value is false only for a mandatory question left without points.
        /// </summary>
        public bool ProcessResponse(FrageModel FModel)
        {
            List<SpezialisierungPunkte> lst = FB.SpezialisierungPunkte;
            SpezialisierungPunkte p = lst.Where(q => q.FrageID == FModel.FrageID).FirstOrDefault();
            if (p == null)
            {
                p = new SpezialisierungPunkte()
                {
                    SpezialisierungID = spezID,
                    FrageID = FModel.FrageID,
                    Anmerkung = FModel.Anmerkung,
                    Punkte = FModel.Punkte
                };
                lst.Add(p);
            }
            else
            {
                p.Anmerkung = FModel.Anmerkung;
                p.Punkte = FModel.Punkte;
            }

            srv.WriteSpezialisierungPunkte(lst, spezID);

            return (FModel.Punkte != null || FModel.Optional) ? true : false;
        }
        public bool ProcessEmpfehlungResponse(EmpfehlungenModel EModel)
        {
            // Brings the stored recommendation links in line with the checkboxes: checked ones are
            // added if missing and unchecked ones are removed, then the list is written. count is
            // the number of checked boxes.
            int count = 0;
            List<SpezialisierungEmpfehlung> lst = this.SpezialisierungEmpfehlung;
            foreach (EmpfehlungCheckboxes c in EModel.Empfehlungen)
            {
                SpezialisierungEmpfehlung l = lst.Where(q => q.EmpfehlungID == c.Empfehlung.ID).FirstOrDefault();
                
                if (c.Check)
                {
                    if (l == null)
                    {
                        l = new SpezialisierungEmpfehlung() { SpezialisierungID = spezID, EmpfehlungID = c.Empfehlung.ID };
                        lst.Add(l);
                    }
                    count++;
                }
                else
                {
                    if (l != null)
                        lst.Remove(l);
                }
            }
            srv.WriteSpezialisierungEmpfehlung(lst, spezID);
            // Optional entries in systems 1001, 1005 and 1006 get no points; system 1010 is scored
            // even when optional. Otherwise one point needs at least half the boxes checked: 2 of
            // 4 gives 4 >= 4 and Punkte 1, while 1 of 4 gives 2 < 4 and Punkte 0. An empty list
            // yields 1, since 0 >= 0.
            if ((EModel.System == 1001 && EModel.Optional)
                        || (EModel.System == 1005 && EModel.Optional)
                        || (EModel.System == 1006 && EModel.Optional))
                EModel.Punkte = null;
            else if ((2 * count) >= EModel.Empfehlungen.Count)
                EModel.Punkte = 0x01;
            else
                EModel.Punkte = 0x00;
            // Always true; the outcome is carried in EModel.Punkte.
            return true;
        }
        private FragebogenDaten FB
        {
            get
            {
                // Created on first use with the assessment's questionnaire ID and loaded with this
                // assessment's points, so Spezialisierung must be non-null by then.
                if (fbDaten == null)
                {
                    fbDaten = new FragebogenDaten(srv, Spezialisierung.FragebogenID);
                    fbDaten.InitSpezialisierungPunkte(spezID);
                }
                return fbDaten;
            }
        }
        private List<Fragebogen> FragebogenLst
        {
            get
            {
                // Read from the service on every access.
                return srv.ReadFragebogen();
            }
        }

        public Spezialisierungen Spezialisierung
        {
            get
            {
                // Finds the record by spezID and attaches the member and the offer by matching IDs
                // before caching it. When no record matches, spez stays null and the search is
                // repeated on the next access.
                if (spez == null)
                {
                    spez = this.Spezialisierungen.Where(s => s.SpezialisierungID == spezID).FirstOrDefault();
                    if (spez != null)
                    {
                        List<Mitglieder> m = srv.ReadMitglieder();
                        spez.Mitglieder = m.Where(q => q.Mitgl_ID == spez.Mitgl_ID).FirstOrDefault();

                        spez.Spezialangebot = this.Spezialangebot.Where(s => s.Angebot_ID == spez.AngebotID).FirstOrDefault();
                    }
                }

                return spez;
            }
        }
        public FragebogenIF Fragebogen
        {
            get
            {
                if(sfb == null)
                {
                    // 1001 and 1005 both create BioFragebogen, 1006 creates ReiterFragebogen and
                    // 1010 creates VitalFragebogen. For any other FBSystem, sfb stays null and the
                    // switch runs again on the next access.
                    switch (FBSystem)
                    {
                        case 1001:
                            sfb = new BioFragebogen(srv, Spezialisierung.FragebogenID);
                            break;
                        case 1005:
                            sfb = new BioFragebogen(srv, Spezialisierung.FragebogenID);
                            break;
                        case 1006:
                            sfb = new ReiterFragebogen(srv, Spezialisierung.FragebogenID);
                            break;
                        case 1010:
                            sfb = new VitalFragebogen(srv, Spezialisierung.FragebogenID);
                            break;
                    }
                }
                return sfb;
            }
        }
        public int Fragebogenart
        {
            // Fixed at 1, and copied into the models built by CreateModel and GetFragenUebersicht.
            get { return 1; }
        }
        public int FBSystem
        {
            get { return fbs; }
            set { fbs = value; }
        }

        /// <summary>
        /// Saves assessment header data. Assignments are changed only for system 1010 (Vital); for
        /// other systems the unchanged list is still written back. Any failure returns false.
        /// </summary>
        public bool ProcessResponse(SpezialisierungenModel sModel)
        {
            try
            {
                List<SpezialisierungZuordnung> lst = this.SpezialisierungZuordnung;
                if (sModel.FBSystem == FragebogenSystem.VitalFragebogen)
                {
                    foreach (ZuordnungCheckboxes c in sModel.Zuordnungen)
                    {
                        SpezialisierungZuordnung sz = lst.Where(q => q.ZuordnungID == c.Zuordnung.ID).FirstOrDefault();
                        if (c.Check)
                        {
                            if (sz == null)
                            {
                                sz = new SpezialisierungZuordnung()
                                {
                                    SpezialisierungID = spezID,
                                    ZuordnungID = c.Zuordnung.ID
                                };
                                lst.Add(sz);
                            }
                        }
                        else
                        {
                            if (sz != null)
                                lst.Remove(sz);
                        }
                    }
                }
                srv.WriteSpezialisierungZuordnung(lst, spezID);

                // The header is found by sModel.SpezialisierungID rather than spezID. The
                // assignments are already written when that lookup or the header write throws and
                // false is returned.
                List<Spezialisierungen> ls = this.Spezialisierungen;
                Spezialisierungen s = ls.Where(q => q.SpezialisierungID == sModel.SpezialisierungID).FirstOrDefault();
                s.Datum = sModel.Datum;
                s.Maengel = sModel.Maengel;
                s.Kommission = sModel.Kommission;
                s.Nachspezialisierung = sModel.Nachspezialisierung;
                srv.WriteSpezialisierungen(ls);
                return true;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Copies the cached assessment's fields onto a fresh list and writes the whole list.
        /// </summary>
        public bool UpdateSpezialisierung()
        {
            try
            {
                // Only these seven fields are copied. Every other field of the written entry keeps
                // the value just read from the service.
                List<Spezialisierungen> ls = this.Spezialisierungen;
                Spezialisierungen s = ls.Where(q => q.SpezialisierungID == spezID).FirstOrDefault();

                s.Datum = Spezialisierung.Datum;
                s.Hofname = Spezialisierung.Hofname;
                s.Maengel = Spezialisierung.Maengel;
                s.Kommission = Spezialisierung.Kommission;
                s.Nachspezialisierung = Spezialisierung.Nachspezialisierung;
                s.Ergebnis = Spezialisierung.Ergebnis;
                s.Status = Spezialisierung.Status;
                srv.WriteSpezialisierungen(ls);
                return true;
            }
            catch { 
            }
            return false;
        }
        public bool CloseSpezialisierung()
        {
            try
            {
                // Only assessments that are not yet finished are closed; closing again, or an
                // assessment that cannot be written, returns false.
                if (Spezialisierung.Status < StatusBearbeitung.Fertig)
                {
                    // The cached status is set before the write, so it stays Fertig for this
                    // instance even when UpdateSpezialisierung returns false.
                    Spezialisierung.Status = StatusBearbeitung.Fertig;
                    return UpdateSpezialisierung();
                }
            }
            catch { }
            return false;
        }

        public MitgliederModel GetMitgliederModel()
        {
            // Null when there is no assessment or when no member matched its Mitgl_ID.
            return Spezialisierung == null ? null : (Spezialisierung.Mitglieder == null ? null : new MitgliederModel(Spezialisierung.Mitglieder));
        }
        public List<ZuordnungCheckboxes> GetZuordnungen()
        {
            // Lists the assignments of the assessment's offer, sorted by Nummer, and checks each
            // one that has a stored link. The stored links are re-read from the service for each
            // assignment.
            return Zuordnung.Where(a => a.AngebotID == Spezialisierung.AngebotID).OrderBy(d => d.Nummer).Select(b => new ZuordnungCheckboxes()
            {
                Zuordnung = b,
                Check = SpezialisierungZuordnung.Where(c => c.ZuordnungID == b.ID).Count() > 0
            }).ToList<ZuordnungCheckboxes>();
        }
        private List<Zuordnung> Zuordnung
        {
            get
            {
                return srv.ReadZuordnung();
            }
        }
        private List<Spezialangebot> Spezialangebot
        {
            get
            {
                return srv.ReadSpezialangebot();
            }
        }
        private List<SpezialisierungZuordnung> SpezialisierungZuordnung
        {
            get
            {
                return srv.ReadSpezialisierungZuordnung(spezID);
            }
        }

        public List<EmpfehlungCheckboxes> GetEmpfehlungen()
        {
            // Same pattern for recommendations: the stored links are re-read from the service for
            // each recommendation.
            return Empfehlungen.Where(a => a.AngebotID == Spezialisierung.AngebotID).OrderBy(d => d.Nummer).Select(b => new EmpfehlungCheckboxes()
            {
                Empfehlung = b,
                Check = SpezialisierungEmpfehlung.Where(c => c.EmpfehlungID == b.ID).Count() > 0
            }).ToList<EmpfehlungCheckboxes>();
        }
        private List<Empfehlungen> Empfehlungen
        {
            get
            {
                return srv.ReadEmpfehlungen();
            }
        }
        private List<SpezialisierungEmpfehlung> SpezialisierungEmpfehlung
        {
            get
            {
                return srv.ReadSpezialisierungEmpfehlung(spezID);
            }
        }

        private bool IsValid
        {
            // True once a matching assessment record exists; reading it triggers that lookup.
            get { return (Spezialisierung == null) ? false : true; }
        }
        private List<Spezialisierungen> Spezialisierungen
        {
            get
            {
                return srv.ReadSpezialisierungen();
            }
        }

        private Fragen GetNextFrage(Fragen current)
        {
            // Nr and Sub1 must have values, and a missing Sub2 counts as 0. For example, Nr 2,
            // Sub1 1 and no Sub2 ask for the question after position (2, 1, 0).
            int HauptNr = current.Nr.Value;
            byte SubNr = current.Sub1.Value;
            byte SubNr2 = (byte)(current.Sub2.HasValue ? current.Sub2.Value : 0);

            return Fragebogen.GetNextFrage(HauptNr, SubNr, SubNr2);
        }
        private Fragen GetPreviousFrage(Fragen current)
        {
            int HauptNr = current.Nr.Value;
            byte SubNr = current.Sub1.Value;
            byte SubNr2 = (byte)(current.Sub2.HasValue ? current.Sub2.Value : 0);

            return Fragebogen.GetPreviousFrage(HauptNr, SubNr, SubNr2);
        }
        /// <summary>
        /// Combines question text and metadata, neighbour IDs, group headers, the stored note and
        /// the answer options into one model.
        /// </summary>
        private FrageModel CreateModel(Fragen frage, Fragen nextFrage, Fragen previousFrage)
        {
            FrageModel f = new FrageModel();
            f.System = FBSystem;
            f.KategorisierungID = spezID;
            f.FrageID = frage.FrageID;
            f.NextFrage = nextFrage == null ? (Guid?)null : nextFrage.FrageID;
            f.PreviousFrage = previousFrage == null ? (Guid?)null : previousFrage.FrageID;
            f.Fragebogenart = Fragebogenart;
            f.FrageNr = frage.FrageNr(f.System);
            f.Frage = frage.Frage;
            f.Gewicht = frage.Gewicht.HasValue ? frage.Gewicht.Value : (byte)1;
            f.Optional = frage.Optional;
            f.KO_K5 = frage.KO_K5;
            f.Spezial = frage.Spezial;

            //Gruppe
            f.Gruppe = FB.GetFrageGruppe(frage.Nr);
            //Untergruppe
            if (frage.Sub1.HasValue)
                f.Untergruppe = FB.GetFrageUntergruppe(frage.Nr, frage.Sub1);
            // A subgroup equal to its group is dropped so the same heading is not shown twice.
            if (f.Untergruppe.Equals(f.Gruppe))
                f.Untergruppe = null;

            SpezialisierungPunkte punkte = FB.GetSpezialisierungPunkte(frage.FrageID);
            // This starting value is kept when no points are stored. An option is marked Checked
            // only if its Punkte equals the stored points, or equals this starting value
            // otherwise.
            byte checkedPunkte = 0xde;
            if ((punkte != null) && punkte.Punkte.HasValue)
                checkedPunkte = punkte.Punkte.Value;
            if ((punkte != null))
                f.Anmerkung = punkte.Anmerkung;

            //Anworten
            List<FragenBewertung> l = FB.GetFragenBewertung(frage.FrageID);
            string standard = null;
            foreach (FragenBewertung lst in l)
            {
                f.Optionen.Add(new BewertungModel()
                {
                    Punkte = lst.Punkte,
                    Bewertung = lst.Bewertung,
                    Standard = standard,
                    Reihung = lst.Reihung,
                    Checked = (lst.Punkte == checkedPunkte)
                });
            }

            return f;
        }
        private List<Fragen> GetKategorisierungFragen()
        {
            return Fragebogen.GetKategorisierungFragen();
        }

        private void CalcErgebnisReferenz(UebersichtModel m)
        {
            // For the four listed systems, each question model receives the overview's Ergebnis;
            // any other FBSystem leaves them unchanged.
            switch (FBSystem)
            {
                case 1010:
                    foreach (FrageModel f in m.Fragen)
                        f.Ergebnis = m.Ergebnis;
                    break;
                case 1001:
                    foreach (FrageModel f in m.Fragen)
                        f.Ergebnis = m.Ergebnis;
                    break;
                case 1006:
                    foreach (FrageModel f in m.Fragen)
                        f.Ergebnis = m.Ergebnis;
                    break;
                case 1005:
                    foreach (FrageModel f in m.Fragen)
                        f.Ergebnis = m.Ergebnis;
                    break;
            }
        }
    }
}
