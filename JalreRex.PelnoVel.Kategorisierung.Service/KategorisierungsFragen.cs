/*
 * Serves the questions of one rating, identified by its ID, to a client: single questions with
 * links to the next and previous ones, overviews and reports that add up scores per question
 * group, and writes of answer scores and rating header data through srv. The rating, the
 * questionnaire objects and the questionnaire data are loaded lazily and cached in fields for the
 * instance's lifetime. Fragebogenart decides whether the rating questionnaire or the base
 * questionnaire is used. Fragebogen and FB are built on first access and not rebuilt when
 * Fragebogenart changes later, so the mode should be set before either is first read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
	public class KategorisierungsFragen
	{
		/// <summary>
		/// Source of all reads and writes; every list-valued private property goes back to it on
		/// each access.
		/// </summary>
		private Service srv;
		private Guid katID;
		/// <summary>
		/// Cached rating, filled by the Kategorisierung getter and replaced by
		/// UpdateKategorisierung with the freshly written entry.
		/// </summary>
		private Kategorisierungen kat;
		/// <summary>
		/// Shared cache of the base questionnaire, used by both Fragebogen (in base mode) and
		/// BaseFragebogen.
		/// </summary>
		private BasisFragebogen bfb;
		private FragebogenIF kfb;
		/// <summary>
		/// Cached questionnaire data, including the stored scores of this rating, built by FB for
		/// whichever mode is active at its first access.
		/// </summary>
		private FragebogenDaten fbDaten;
		private int fba;

		public KategorisierungsFragen(Service srv, Guid KategorisierungID)
		{
			this.srv = srv;
			katID = KategorisierungID;
			kat = null;
			// Nothing is read here; the rating and questionnaires are loaded on first use of the
			// properties.
			Fragebogenart = FragebogenArt.Kategorisierung;
		}

		/// <summary>
		/// Returns null when the rating is not found or the questionnaire has no first question;
		/// the previous link is always null here.
		/// </summary>
		public FrageModel GetErsteFrage()
		{
			if (IsValid)
			{
				Fragen frage = Fragebogen.GetErsteFrage();
				if (frage != null)
					return CreateModel(frage, GetNextFrage(frage), null);
			}
			return null;
		}

		public FrageModel GetFrage(Guid FrageID)
		{
			if (IsValid)
			{
				// The question is looked up in the questionnaire data, while its neighbours come
				// from the questionnaire object.
				Fragen frage = FB.GetFrage(FrageID);
				if (frage != null)
					return CreateModel(frage, GetNextFrage(frage), GetPreviousFrage(frage));
			}
			return null;
		}

		public Fragen GetFrageGruppe(int Gruppe)
		{
			if (IsValid)
				return Fragebogen.GetFrageGruppe(Gruppe);
			return null;
		}

		/// <summary>
		/// Builds a compact list of all questions with short texts and their stored scores, feeding
		/// each one into the model's result tally. Group and subgroup captions are set only on the
		/// first question of each new group or subgroup, so a client can print them as headings. In
		/// base mode it also updates the rating's base-requirement flag and status.
		/// </summary>
		public UebersichtModel GetFragenUebersicht()
		{
			UebersichtModel m = new UebersichtModel(FBSystem);
			FragebogenHelper fbh = new FragebogenHelper(Kategorisierung.Thema, Kategorisierung.Unterkunft);
			m.Kategorisierung = new KategorisierungenModel(Kategorisierung);
			m.Fragen = new List<FrageModel>();
			m.Datum = Kategorisierung.Datum;
			FrageModel model;
			int gruppeNr = -1;
			int subNr = -1;
			List<Fragen> fragen = GetKategorisierungFragen();

			foreach (Fragen frage in fragen)
			{
				model = new FrageModel();
				model.System = FBSystem;
				model.KategorisierungID = katID;
				model.FrageID = frage.FrageID;
				model.Fragebogenart = Fragebogenart;
				// gruppeNr holds the previous question's Nr, so this is true only when Nr changes;
				// Nr and Sub1 are read with .Value below, so each question must carry both.
				if (gruppeNr != frage.Nr)
				{
					gruppeNr = frage.Nr.Value;
					model.GruppeNr = frage.Nr.Value;
					model.Gruppe = fbh.ReplacePlaceholder(FB.GetFrageGruppe(frage.Nr));
				}
				else
					model.Gruppe = null;
				// The subgroup key combines both numbers, e.g. Nr 3 and Sub1 2 give 302; a
				// following question with the same pair gets a null Untergruppe.
				if (subNr != ((frage.Nr * 100) + frage.Sub1))
				{
					subNr = (frage.Nr.Value * 100) + frage.Sub1.Value;
					model.GruppeNr = frage.Nr.Value;
					model.SubNr = frage.Sub1.Value;
					model.Untergruppe = FB.GetFrageUntergruppe(frage.Nr, frage.Sub1);
				}
				else
					model.Untergruppe = null;
				model.FrageNr = frage.FrageNr(model.System);
				model.Frage = frage.Kurz;
				// A question without a weight counts with weight 1.
				model.Gewicht = (byte)(frage.Gewicht == null ? (byte)1 : frage.Gewicht);
				model.Optional = frage.Optional;
				model.KO_K5 = frage.KO_K5;
				// Questions without a stored score keep the model's default Punkte and Anmerkung.
				KategorisierungPunkte pkt = FB.GetKategorisierungPunkte(frage.FrageID);
				if (pkt != null)
				{
					model.Punkte = pkt.Punkte;
					model.Anmerkung = pkt.Anmerkung;
				}
				m.AddErgebnis(FBSystem, frage.Nr, model.Gewicht, model.Punkte, model.Optional, model.KO_K5, model.FrageNr);
				m.Fragen.Add(model);
			}

			// Merges the two partial results into the overall result before it is checked below.
			m.Ergebnis.Combine(m.Ergebnis13, m.Ergebnis47);
			if (Fragebogenart == FragebogenArt.Kategorisierung)
				CalcErgebnisReferenz(m);

			// Basis-Voraussetzungen – Sonderbehandlung
			if (Fragebogenart == FragebogenArt.Basisfragebogen)
			{
				// Writes only when the flag or status actually changed, so repeated overviews do
				// not write each time.
				bool save = false;
				if (Kategorisierung.Basisvoraussetzung != m.Ergebnis.OK)
				{
					Kategorisierung.Basisvoraussetzung = m.Ergebnis.OK;
					save = true;
				}
				// A new rating moves to Bearbeitung once the base requirements are met; later
				// statuses are not touched.
				if ((Kategorisierung.Status == StatusBearbeitung.Neu) && m.Ergebnis.OK)
				{
					Kategorisierung.Status = StatusBearbeitung.Bearbeitung;
					save = true;
				}
				if (save)
					UpdateKategorisierung();
			}

			return m;
		}

		/// <summary>
		/// Builds the printable report with full question texts, the questionnaire text and, for
		/// Thema "A", the hut category titles. Partial results are attached to the first question
		/// of certain groups, depending on the questionnaire system.
		/// </summary>
		public UebersichtModel GetFragenReport()
		{
			UebersichtModel m = new UebersichtModel(FBSystem);
			FragebogenHelper fbh = new FragebogenHelper(Kategorisierung.Thema, Kategorisierung.Unterkunft);
			m.Kategorisierung = new KategorisierungenModel(Kategorisierung);
			if (Kategorisierung.Thema == "A")
				m.Kategorisierung.InitKatTitles(HuettenKategorien);
			m.FBTexte = new List<FragebogenTextModel>();
			m.FBTexte.Add(new FragebogenTextModel(srv.ReadFragebogen(Kategorisierung.FragebogenID)));
			m.Fragen = new List<FrageModel>();
			m.Datum = Kategorisierung.Datum;
			FrageModel model;
			int gruppeNr = -1;

			List<Fragen> fragen = GetKategorisierungFragen();

			foreach (Fragen frage in fragen)
			{
				model = new FrageModel(FBSystem, FB, frage, false);
				model.Gruppe = fbh.ReplacePlaceholder(model.Gruppe);
				model.KategorisierungID = katID;
				KategorisierungPunkte pkt = FB.GetKategorisierungPunkte(frage.FrageID);
				if (pkt != null)
				{
					model.Punkte = pkt.Punkte;
					model.Anmerkung = pkt.Anmerkung;
				}
				m.AddErgebnis(FBSystem, frage.Nr, model.Gewicht, model.Punkte, model.Optional, model.KO_K5, model.FrageNr);
				// Because gruppeNr is the previous question's Nr, each condition fires once, on
				// the first question of that group; e.g. previous Nr 2 and current Nr 3 attaches
				// Ergebnis13, the next Nr 3 question does not.
				if ((FBSystem == FragebogenSystem.KategorisierungsFragebogen) && (gruppeNr < 3) && (frage.Nr == 3))
					model.Ergebnis = m.Ergebnis13;
				if ((FBSystem == FragebogenSystem.KategorisierungsFragebogen) && (gruppeNr < 7) && (frage.Nr == 7))
					model.Ergebnis = m.Ergebnis47;
				if ((FBSystem == FragebogenSystem.AlmhuettenFragebogen) && (gruppeNr < 6) && (frage.Nr == 6))
					model.Ergebnis = m.Ergebnis13;
				if ((FBSystem == FragebogenSystem.AlmhuettenFragebogen) && (gruppeNr < 7) && (frage.Nr == 7))
					model.Ergebnis = m.Ergebnis47;
				m.Fragen.Add(model);
				gruppeNr = frage.Nr.Value;
			}

			m.Ergebnis.Combine(m.Ergebnis13, m.Ergebnis47);
			// Differing sums are copied only into the returned model; nothing is written here,
			// unlike GetBasisFragenReport.
			if ((m.Kategorisierung.Punkte != m.Ergebnis.Punkte) ||
				(m.Kategorisierung.Punkte13 != m.Ergebnis13.Punkte) ||
				(m.Kategorisierung.Punkte47 != m.Ergebnis47.Punkte))
			{
				m.Kategorisierung.Punkte = m.Ergebnis.Punkte;
				m.Kategorisierung.Punkte13 = m.Ergebnis13.Punkte;
				m.Kategorisierung.Punkte47 = m.Ergebnis47.Punkte;
			}

			return m;
		}

		public UebersichtModel GetBasisFragenReport()
		{
			// System 0 matches what FBSystem returns in base mode.
			UebersichtModel m = new UebersichtModel(0);
			m.Kategorisierung = new KategorisierungenModel(Kategorisierung);
			m.FBTexte = new List<FragebogenTextModel>();
			// Without a stored base questionnaire ID, the overload taking 0 is used to read the
			// questionnaire text.
			if (Kategorisierung.BasisBogenID != null)
				m.FBTexte.Add(new FragebogenTextModel(srv.ReadFragebogen((Guid)Kategorisierung.BasisBogenID)));
			else
				m.FBTexte.Add(new FragebogenTextModel(srv.ReadFragebogen(0)));
			m.Fragen = new List<FrageModel>();
			m.Datum = Kategorisierung.Datum;
			// Switches the instance into base mode for this and all later calls; FB, if already
			// built for the other mode, stays as it was.
			Fragebogenart = FragebogenArt.Basisfragebogen;

			FrageModel model;

			// Questions come from BaseFragebogen, which does not depend on Fragebogenart.
			List<Fragen> fragen = GetBasisFragen();

			foreach (Fragen frage in fragen)
			{
				model = new FrageModel(FBSystem, FB, frage, false);
				model.KategorisierungID = katID;
				KategorisierungPunkte pkt = FB.GetKategorisierungPunkte(frage.FrageID);
				if (pkt != null)
				{
					model.Punkte = pkt.Punkte;
					model.Anmerkung = pkt.Anmerkung;
				}
				m.AddErgebnis(FBSystem, frage.Nr, model.Gewicht, model.Punkte, model.Optional, model.KO_K5, model.FrageNr);
				m.Fragen.Add(model);
			}

			m.Ergebnis.Combine(m.Ergebnis13, m.Ergebnis47);
			// When the stored sums differ from the freshly computed ones, the result fields are
			// taken from the model after its Punkte are set and then written, since only
			// UpdateKategorisierung stores results.
			if ((m.Kategorisierung.Punkte != m.Ergebnis.Punkte) ||
				(m.Kategorisierung.Punkte13 != m.Ergebnis13.Punkte) ||
				(m.Kategorisierung.Punkte47 != m.Ergebnis47.Punkte))
			{
				m.Kategorisierung.Punkte = m.Ergebnis.Punkte;
				m.Kategorisierung.Punkte13 = m.Ergebnis13.Punkte;
				m.Kategorisierung.Punkte47 = m.Ergebnis47.Punkte;
				Kategorisierung.Ergebnis = m.Kategorisierung.Ergebnis;
				Kategorisierung.Ergebnis13 = m.Kategorisierung.Ergebnis13;
				Kategorisierung.Ergebnis47 = m.Kategorisierung.Ergebnis47;
				UpdateKategorisierung();
			}

			return m;
		}

		public UebersichtModelIF GetFragebogenReport()
		{
			return Fragebogen.GetKategorisierungFragebogen();
		}

		/// <summary>
		/// Stores the score and note of one answer by updating or adding the entry for the question
		/// and writing the whole list for this rating. Returns true when the question counts as
		/// done: it has a score or is optional.
		/// </summary>
		public bool ProcessResponse(FrageModel FModel)
		{
			List<KategorisierungPunkte> kpLst = FB.KategorisierungPunkte;
			// Only the first entry for the question ID is updated.
			KategorisierungPunkte kp = kpLst.Where(p => p.FrageID == FModel.FrageID).FirstOrDefault();
			if (kp == null)
			{
				kp = new KategorisierungPunkte
				{
					KategorisierungID = katID,
					FrageID = FModel.FrageID,
					Anmerkung = FModel.Anmerkung,
					Punkte = FModel.Punkte
				};
				kpLst.Add(kp);
			}
			else
			{
				kp.Anmerkung = FModel.Anmerkung;
				kp.Punkte = FModel.Punkte;
			}
			srv.WriteKategorisierungPunkte(kpLst, katID);
			return (FModel.Punkte != null || FModel.Optional);
		}

		/// <summary>
		/// Reads all ratings and picks the one with this ID, then attaches its member by Mitgl_ID.
		/// When no rating matches, kat stays null and the next access reads again.
		/// </summary>
		public Kategorisierungen Kategorisierung
		{
			get
			{
				if (kat == null)
				{
					this.kat = Kategorisierungen.Where(k => k.KategorisierungID == katID).FirstOrDefault();
					if (kat != null)
					{
						List<Mitglieder> mitgLst = srv.ReadMitglieder();
						kat.Mitglieder = mitgLst.Where(q => q.Mitgl_ID == kat.Mitgl_ID).FirstOrDefault();
					}
				}
				return kat;
			}
		}

		/// <summary>
		/// In base mode returns the base questionnaire; otherwise picks the class by Thema: "A" and
		/// "U" have their own classes, any other value uses KategorisierungFragebogen with Thema
		/// and Unterkunft.
		/// </summary>
		public FragebogenIF Fragebogen
		{
			get
			{
				if (Fragebogenart == FragebogenArt.Basisfragebogen)
				{
					if (bfb == null)
					{
						if (Kategorisierung.BasisBogenID != null)
							bfb = new BasisFragebogen(srv, (Guid)Kategorisierung.BasisBogenID);
						else
						{
							// Without a stored base questionnaire ID, the first questionnaire with
							// the base system ID is used, and Guid.Empty if there is none.
							Fragebogen fb = FragebogenLst.Where(f => f.SystemID == FragebogenSystem.BasisFragebogen).FirstOrDefault();
							if (fb == null)
								bfb = new BasisFragebogen(srv, Guid.Empty);
							else
								bfb = new BasisFragebogen(srv, fb.FragebogenID);
						}
					}
					return bfb;
				}
				else
				{
					if (kfb == null)
					{
						if (Kategorisierung.Thema == "A")
							kfb = new AlmhuettenFragebogen(srv, Kategorisierung.FragebogenID);
						else if (Kategorisierung.Thema == "U")
							kfb = new AUnterkunftFragebogen(srv, Kategorisierung.FragebogenID);
						else
							kfb = new KategorisierungFragebogen(srv, Kategorisierung.FragebogenID, Kategorisierung.Thema, Kategorisierung.Unterkunft);
					}
				}
				return kfb;
			}
		}

		/// <summary>
		/// Same lookup as the base branch of Fragebogen, but independent of Fragebogenart; both
		/// fill the same bfb cache.
		/// </summary>
		public FragebogenIF BaseFragebogen
		{
			get
			{
				if (bfb == null)
				{
					if (Kategorisierung.BasisBogenID != null)
						bfb = new BasisFragebogen(srv, (Guid)Kategorisierung.BasisBogenID);
					else
					{
						Fragebogen fb = FragebogenLst.Where(f => f.SystemID == FragebogenSystem.BasisFragebogen).FirstOrDefault();
						if (fb == null)
							bfb = new BasisFragebogen(srv, Guid.Empty);
						else
							bfb = new BasisFragebogen(srv, fb.FragebogenID);
					}
				}
				return bfb;
			}
		}

		public int Fragebogenart
		{
			get { return fba; }
			set { fba = value; }
		}

		/// <summary>
		/// Returns 0 in base mode or when the rating cannot be found; otherwise the system derived
		/// from Thema.
		/// </summary>
		public int FBSystem
		{
			get
			{
				if (Fragebogenart == FragebogenArt.Basisfragebogen)
					return 0;
				else
				{
					Kategorisierungen k = Kategorisierung;
					if (k != null)
						return FragebogenSystem.GetFragebogenSystem(Kategorisierung.Thema);
					else
						return 0;
				}
			}
		}

		/// <summary>
		/// Writes the header data of a rating from a client model. The entry is found by the
		/// model's KategorisierungID, not by this instance's ID, and the cached Kategorisierung is
		/// not refreshed. Any exception, including a missing entry, makes it return false.
		/// </summary>
		public bool ProcessResponse(KategorisierungenModel KModel)
		{
			try
			{
				List<Kategorisierungen> katLst = Kategorisierungen;
				Kategorisierungen kat = katLst.Where(q => q.KategorisierungID == KModel.KategorisierungID).FirstOrDefault();
				kat.Datum = KModel.Datum;
				// The stored Thema decides the branch, so a rating with Thema "A" cannot have its
				// Thema or Unterkunft changed here.
				if (kat.Thema == "A")
				{
					kat.AHZusBetten = KModel.AHZusBetten;
					kat.HuettenKat502 = KModel.HuettenKat502;
					kat.HuettenKat503 = KModel.HuettenKat503;
					kat.HuettenKat504 = KModel.HuettenKat504;
					kat.HuettenKat505 = KModel.HuettenKat505;
					kat.HuettenKat506 = KModel.HuettenKat506;
					kat.HuettenKat507 = KModel.HuettenKat507;
					kat.HuettenKat508 = KModel.HuettenKat508;
					kat.HuettenKat551 = KModel.HuettenKat551;
					kat.HuettenKat552 = KModel.HuettenKat552;
					kat.HuettenKat561 = KModel.HuettenKat561;
					kat.HuettenKat562 = KModel.HuettenKat562;
					kat.Seehoehe = (short?)KModel.Seehoehe;
					kat.Vermietung = KModel.Vermietung;
					kat.BaeuerlicherBetrieb = KModel.BaeuerlicherBetrieb;
					kat.PostAdresse = KModel.PostAdresse;
					kat.HuettenAdresse = KModel.HuettenAdresse;
					// The addresses are read once, so that both changes are written.
					List<MitgliederAdressen> adrLst = MitgliederAdressen;
					// Each address kind is updated or added only when its flag is set, and each
					// write sends the whole address list.
					if (KModel.PostAdresse)
					{
						MitgliederAdressen adr = adrLst.Where(a => a.Mitgl_ID == KModel.Mitgl_ID && a.AdressArt == AdressArt.Postadresse).FirstOrDefault();
						if (adr != null)
						{
							adr.Land = KModel.paLand;
							adr.Ort = KModel.paOrt;
							adr.Plz = KModel.paPlz;
							adr.Strasse = KModel.paStrasse;
						}
						else
						{
							MitgliederAdressen adr1 = new MitgliederAdressen
							{
								Mitgl_ID = KModel.Mitgl_ID,
								AdressArt = AdressArt.Postadresse,
								Strasse = KModel.paStrasse,
								Land = KModel.paLand,
								Ort = KModel.paOrt,
								Plz = KModel.paPlz
							};
							adrLst.Add(adr1);
						}
						srv.WriteMitgliederAdressen(adrLst, KModel.KategorisierungID);
					}
					if (KModel.HuettenAdresse)
					{
						MitgliederAdressen adr = adrLst.Where(a => a.Mitgl_ID == KModel.Mitgl_ID && a.AdressArt == AdressArt.Huettenadresse).FirstOrDefault();
						if (adr != null)
						{
							adr.Land = KModel.haLand;
							adr.Ort = KModel.haOrt;
							adr.Plz = KModel.haPlz;
							adr.Strasse = KModel.haStrasse;
						}
						else
						{
							MitgliederAdressen adr1 = new MitgliederAdressen
							{
								Mitgl_ID = KModel.Mitgl_ID,
								AdressArt = AdressArt.Huettenadresse,
								Strasse = KModel.haStrasse,
								Land = KModel.haLand,
								Ort = KModel.haOrt,
								Plz = KModel.haPlz
							};
							adrLst.Add(adr1);
						}
						srv.WriteMitgliederAdressen(adrLst, KModel.KategorisierungID);
					}
				}
				else
				{
					kat.Thema = KModel.Thema;
					kat.Unterkunft = KModel.Unterkunft;
				}
				kat.Hofname = KModel.Hofname;
				kat.Maengel = KModel.Maengel;
				kat.Kommission = KModel.Kommission;
				kat.Nachkategorisierung = KModel.Nachkategorisierung;
				kat.Zimmer = KModel.Zimmer;
				kat.Betten = KModel.Betten;
				kat.FeWo = KModel.FeWo;
				kat.FeWoBetten = KModel.FeWoBetten;
				kat.Ferienhaeuser = KModel.Ferienhaeuser;
				kat.FHBetten = KModel.FHBetten;
				kat.Almhuetten = KModel.Almhuetten;
				kat.AHBetten = KModel.AHBetten;
				// The whole reloaded list is written back, including entries not changed here.
				srv.WriteKategorisierungen(katLst);
				return true;
			}
			catch  
			{   
			}
			return false;
		}

		/// <summary>
		/// Copies the cached rating onto a freshly read entry with the same ID and writes the whole
		/// list. Returns false on any exception, including when the ID is not found.
		/// </summary>
		public bool UpdateKategorisierung()
		{
			try
			{
				List<Kategorisierungen> katLst = Kategorisierungen;
				Kategorisierungen kat = katLst.Where(q => q.KategorisierungID == katID).FirstOrDefault();
				kat.Datum = Kategorisierung.Datum;
				if (kat.Thema == "A")
				{
					kat.AHZusBetten = Kategorisierung.AHZusBetten;
					kat.HuettenKat502 = Kategorisierung.HuettenKat502;
					kat.HuettenKat503 = Kategorisierung.HuettenKat503;
					kat.HuettenKat504 = Kategorisierung.HuettenKat504;
					kat.HuettenKat505 = Kategorisierung.HuettenKat505;
					kat.HuettenKat506 = Kategorisierung.HuettenKat506;
					kat.HuettenKat507 = Kategorisierung.HuettenKat507;
					kat.HuettenKat508 = Kategorisierung.HuettenKat508;
					kat.HuettenKat551 = Kategorisierung.HuettenKat551;
					kat.HuettenKat552 = Kategorisierung.HuettenKat552;
					kat.HuettenKat561 = Kategorisierung.HuettenKat561;
					kat.HuettenKat562 = Kategorisierung.HuettenKat562;
					kat.Seehoehe = Kategorisierung.Seehoehe;
					kat.Vermietung = Kategorisierung.Vermietung;
					kat.BaeuerlicherBetrieb = Kategorisierung.BaeuerlicherBetrieb;
					kat.PostAdresse = Kategorisierung.PostAdresse;
					kat.HuettenAdresse = Kategorisierung.HuettenAdresse;
				}
				else
				{
					kat.Thema = Kategorisierung.Thema;
					kat.Unterkunft = Kategorisierung.Unterkunft;
				}
				kat.Hofname = Kategorisierung.Hofname;
				kat.Maengel = Kategorisierung.Maengel;
				kat.Kommission = Kategorisierung.Kommission;
				kat.Nachkategorisierung = Kategorisierung.Nachkategorisierung;
				kat.Zimmer = Kategorisierung.Zimmer;
				kat.Betten = Kategorisierung.Betten;
				kat.FeWo = Kategorisierung.FeWo;
				kat.FeWoBetten = Kategorisierung.FeWoBetten;
				kat.Ferienhaeuser = Kategorisierung.Ferienhaeuser;
				kat.FHBetten = Kategorisierung.FHBetten;
				kat.Almhuetten = Kategorisierung.Almhuetten;
				kat.AHBetten = Kategorisierung.AHBetten;
				// Only this path stores Basisvoraussetzung, Status and the results. ProcessResponse leaves them untouched.
				kat.Basisvoraussetzung = Kategorisierung.Basisvoraussetzung;
				kat.Status = Kategorisierung.Status;
				kat.Ergebnis = Kategorisierung.Ergebnis;
				kat.Ergebnis13 = Kategorisierung.Ergebnis13;
				kat.Ergebnis47 = Kategorisierung.Ergebnis47;
				srv.WriteKategorisierungen(katLst);
				// the new cache entry keeps the member of the old one
				if (Kategorisierung.Mitglieder != null)
					kat.Mitglieder = Kategorisierung.Mitglieder;
				// From here on the cache holds the written entry, so later reads see exactly what
				// was stored.
				this.kat = kat;
				return true;
			}
			catch { }
			return false;
		}

		public bool CloseKategorisierung()
		{
			try
			{
				// Status 8 marks a closed rating. A rating already at 8 or above is left unchanged
				// and the method returns false, as it does when the rating cannot be written.
				if (Kategorisierung.Status < StatusBearbeitung.Fertig)
				{
					Kategorisierung.Status = StatusBearbeitung.Fertig;
					// The result is that of the write, so a failed write also yields false.
					return UpdateKategorisierung();
				}
			}
			catch { }
			return false;
		}

		public MitgliederModel GetMitgliederModel()
		{
			if (Kategorisierung != null)
			{
				if (Kategorisierung.Mitglieder != null)
					return new MitgliederModel(Kategorisierung.Mitglieder);
			}
			return null;
		}

		private Fragen GetNextFrage(Fragen current)
		{
			// Nr and Sub1 are cast without a null check; a missing Sub2 counts as 0.
			int nr = (int)current.Nr;
			byte sub1 = (byte)current.Sub1;
			byte sub2 = (byte)(current.Sub2 == null ? 0 : current.Sub2);
			return Fragebogen.GetNextFrage(nr, sub1, sub2);
		}

		private Fragen GetPreviousFrage(Fragen current)
		{
			int nr = (int)current.Nr;
			byte sub1 = (byte)current.Sub1;
			byte sub2 = (byte)(current.Sub2 == null ? 0 : current.Sub2);
			return Fragebogen.GetPreviousFrage(nr, sub1, sub2);
		}

		/// <summary>
		/// Builds the model for one question with its navigation IDs, group captions and answer
		/// options. The option matching the stored score is marked checked.
		/// </summary>
		private FrageModel CreateModel(Fragen frage, Fragen nextFrage, Fragen previousFrage)
		{
			FragebogenHelper fbh = new FragebogenHelper(Kategorisierung.Thema, Kategorisierung.Unterkunft);
			FrageModel m = new FrageModel();
			m.System = FBSystem;
			m.KategorisierungID = katID;
			m.FrageID = frage.FrageID;
			m.NextFrage = nextFrage == null ? (Guid?)null : nextFrage.FrageID;
			m.PreviousFrage = previousFrage == null ? (Guid?)null : previousFrage.FrageID;
			m.Fragebogenart = Fragebogenart;
			m.FrageNr = frage.FrageNr(m.System);
			m.Frage = frage.Frage;
			m.Gewicht = (byte)(frage.Gewicht == null ? (byte)1 : frage.Gewicht);
			m.Optional = frage.Optional;
			m.KO_K5 = frage.KO_K5;
			m.Gruppe = fbh.ReplacePlaceholder(FB.GetFrageGruppe(frage.Nr));
			if (frage.Sub1 != null)
				m.Untergruppe = FB.GetFrageUntergruppe(frage.Nr, frage.Sub1);
			// A subgroup caption equal to the group caption after placeholder replacement is
			// dropped, so it is not shown twice.
			if (m.Untergruppe != null && m.Untergruppe.Equals(m.Gruppe))
				m.Untergruppe = null;

			KategorisierungPunkte pkt = FB.GetKategorisierungPunkte(frage.FrageID);
			// Without a stored score, punkte keeps 222, and an option is checked only if its
			// Punkte equal that value.
			byte punkte = 222;
			if (pkt != null && pkt.Punkte != null)
				punkte = (byte)pkt.Punkte;
			if (pkt != null)
				m.Anmerkung = pkt.Anmerkung;

			List<FragenBewertung> fbLst = FB.GetFragenBewertung(frage.FrageID);
			string s = null;
			foreach (FragenBewertung fb in fbLst)
			{
				// The standard text is filled only for system 1; for other systems it stays null.
				if (m.System == 1)
					s = OptionenBewertung.Bewertung(fb.Punkte);
				m.Optionen.Add(new BewertungModel
				{
					Punkte = fb.Punkte,
					Bewertung = fb.Bewertung,
					Standard = s,
					Reihung = fb.Reihung,
					Checked = fb.Punkte == punkte
				});
			}

			return m;
		}

		private List<Fragen> GetKategorisierungFragen()
		{
			return Fragebogen.GetKategorisierungFragen();
		}

		private List<Fragen> GetBasisFragen()
		{
			return BaseFragebogen.GetKategorisierungFragen();
		}

		/// <summary>
		/// Places the partial results on question models so a client can show them after the
		/// matching group. GruppeNr is set in GetFragenUebersicht only where a group or subgroup
		/// starts.
		/// </summary>
		private void CalcErgebnisReferenz(UebersichtModel m)
		{
			// Prüft anhand der Fragennummer welche Ergebnisgruppe verwendet wurde
			if (m.Ergebnis13.OK)
			{
				FrageModel f = new FrageModel();
				// f trails q, so the loop stops at the first group start above 3 with f on the
				// question just before it; e.g. groups 1, 2, 3, 3, 4 give Ergebnis13 to the last
				// group 3 question.
				foreach (FrageModel q in m.Fragen)
				{
					if (q.GruppeNr > 3)
					{
						f.Ergebnis = m.Ergebnis13;
						break;
					}
					f = q;
				}
			}
			// The result of groups 4 to 7 goes to the last question of the list.
			if (m.Ergebnis47.OK)
				m.Fragen[m.Fragen.Count - 1].Ergebnis = m.Ergebnis47;
		}

		private bool IsValid
		{
			get { return (Kategorisierung != null); }
		}

		/// <summary>
		/// Reads the full list on every access; nothing is cached.
		/// </summary>
		private List<Kategorisierungen> Kategorisierungen
		{
			get { return srv.ReadKategorisierungen(); }
		}

		private List<MitgliederAdressen> MitgliederAdressen
		{
			get { return srv.ReadMitgliederAdressen(katID); }
		}

		/// <summary>
		/// Built once for the mode active at first access, using the same base questionnaire
		/// fallback as BaseFragebogen, and loads the stored scores of this rating.
		/// </summary>
		private FragebogenDaten FB
		{
			get
			{
				if (fbDaten == null)
				{
					if (Fragebogenart == FragebogenArt.Basisfragebogen)
					{
						if (Kategorisierung.BasisBogenID != null)
						{
							fbDaten = new FragebogenDaten(srv, Kategorisierung.BasisBogenID.Value);
							fbDaten.InitKategorisierungPunkte(katID);
						}
						else
						{
							Fragebogen fb = FragebogenLst.Where(f => f.SystemID == FragebogenSystem.BasisFragebogen).FirstOrDefault();
							if (fb == null)
							{
								fbDaten = new FragebogenDaten(srv, Guid.Empty);
								fbDaten.InitKategorisierungPunkte(katID);
							}
							else
							{
								fbDaten = new FragebogenDaten(srv, fb.FragebogenID);
								fbDaten.InitKategorisierungPunkte(katID);
							}
						}
					}
					else
					{
						fbDaten = new FragebogenDaten(srv, Kategorisierung.FragebogenID);
						fbDaten.InitKategorisierungPunkte(katID);
					}
				}
				return fbDaten;
			}
		}

		private List<Fragebogen> FragebogenLst
		{
			get { return srv.ReadFragebogen(); }
		}

		private List<HuettenKategorien> HuettenKategorien
		{
			get { return srv.ReadHuettenKategorien(); }
		}
	}
}
