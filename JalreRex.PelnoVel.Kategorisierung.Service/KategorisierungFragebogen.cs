/*
 * Builds the question list and score model for a categorisation questionnaire, and steps through
 * its questions one at a time. The lookups read the full question list for the questionnaire id
 * through the Service, and keep only the rows whose theme flag is set. The theme flag is chosen by
 * thema ("B", "L", "W", "S") and the accommodation flag by unterkunft ("Z", "F", "M"); a row must
 * have both. The rows are sorted by Nr, then Sub1, then Sub2. GetKategorisierungFragebogen walks
 * that sorted list to build one FrageModel per question, and sums maximum points into two
 * subtotals that are then combined into the overall result. GetErsteFrage, GetFrageGruppe,
 * GetNextFrage and GetPreviousFrage use the same filter and key to return a single question, or
 * null when nothing fits or the code pair is unknown. One lazily created FragebogenDaten is shared
 * by every FrageModel this instance builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    /// <summary>
    /// Beinhaltet alle Business Rules für das Thema "Kategorisierung".
    /// </summary>
    public class KategorisierungFragebogen : FragebogenIF
    {
        #region Private Methoden

        /// <summary>
        /// Data access, used once in the constructor to read the questionnaire record and again on
        /// every read of the Fragen property.
        /// </summary>
        private Service srv;

        /// <summary>
        /// Backing field for FB. It stays null until the first FrageModel is built, so an instance
        /// used only for navigation never creates a FragebogenDaten.
        /// </summary>
        private FragebogenDaten fbDaten;

        /// <summary>
        /// Questionnaire id. It is passed to ReadFragen and also checked against FragebogenID in
        /// every query, so only rows of this questionnaire can be returned.
        /// </summary>
        private Guid fragebogen;

        /// <summary>
        /// Theme code for the outer switch of each lookup. Only "B", "L", "W" and "S" select
        /// questions; any other value makes the lookups return null.
        /// </summary>
        private string thema;

        /// <summary>
        /// Accommodation code for the inner switch. "Z", "F" and "M" select the Zimmer, Fewo or
        /// Mischbetrieb flag; any other value falls through to null.
        /// </summary>
        private string unterkunft;

        /// <summary>
        /// Built once from the questionnaire record and placed as the single FBTexte entry of every
        /// overview model this instance returns.
        /// </summary>
        private FragebogenTextModel textModel;

        /// <summary>
        /// Not cached: each access calls srv.ReadFragen again. Each lookup therefore filters a
        /// fresh list, and data stored between two navigation calls is seen by the next call.
        /// </summary>
        private List<Fragen> Fragen
        {
            get
            {
                return srv.ReadFragen(fragebogen);
            }
        }

        /// <summary>
        /// Lazy accessor: the first access creates the FragebogenDaten and later accesses return
        /// that same instance. All FrageModel objects built by this instance, across repeated
        /// GetKategorisierungFragebogen calls, share it.
        /// </summary>
        private FragebogenDaten FB
        {
            get
            {
                if (fbDaten == null)
                {
                    fbDaten = new FragebogenDaten(srv, fragebogen);
                }

                return fbDaten;
            }
        }

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="srv">Datenbankzugriff</param>
        public KategorisierungFragebogen(Service srv, Guid fragebogen, string thema, string unterkunft)
        {
            // Only the values are stored here; the question list is not read until a lookup
            // touches the Fragen property.
            this.srv = srv;
            this.fragebogen = fragebogen;
            this.thema = thema;
            this.unterkunft = unterkunft;
            // The questionnaire record is read eagerly, so constructing an instance already
            // queries the data source once before any question is requested.
            textModel = new FragebogenTextModel(srv.ReadFragebogen(fragebogen));
        }

        #endregion

        /// <summary>
        /// Gibt das Kategorisierungsmodell zurück.
        /// </summary>
        /// <returns>Kategorisierungsmodell</returns>
        public UebersichtModelIF GetKategorisierungFragebogen()
        {
            // The overview model starts with an empty question list, one text entry and two
            // subtotals; the loop below fills in the rest in question order.
            UebersichtModel model = new UebersichtModel(1);
            model.Kategorisierung = new KategorisierungenModel();
            // The helper is created per call from the current thema and unterkunft and is used
            // only to rewrite group texts.
            FragebogenHelper helper = new FragebogenHelper(thema, unterkunft);
            model.Fragen = new List<FrageModel>();
            // Both subtotals start at PunkteMax 0 because the loop only adds to them. Without the
            // reset, any value already held by the model would be counted into the maximum.
            model.Ergebnis13.NoValue(false);
            model.Ergebnis13.PunkteMax = 0;
            model.Ergebnis47.NoValue(false);
            model.Ergebnis47.PunkteMax = 0;
            // FBTexte always holds exactly one entry here, the text model prepared in the
            // constructor.
            model.FBTexte = new List<FragebogenTextModel>();
            model.FBTexte.Add(textModel);
            FrageModel fm;

            // Nr of the previously processed question. Starting at -1 lets the checks below fire
            // even when the very first question already has number 3 or 7.
            int oldNr = -1;

            // The list arrives sorted by Nr, Sub1 and Sub2, and the subtotal attachment below
            // relies on that order. If thema or unterkunft is not a known code the list is null,
            // and the foreach throws NullReferenceException.
            List<Fragen> FrageList = GetKategorisierungFragen();

            foreach (Fragen f in FrageList)
            {
                // Each FrageModel receives the shared FragebogenDaten through FB, which creates it
                // here on the first iteration.
                fm = new FrageModel(1, FB, f);
                // The group text is passed through the helper before the model is stored, so the
                // stored Gruppe reflects the current thema and unterkunft.
                fm.Gruppe = helper.ReplacePlaceholder(fm.Gruppe);

                // Because of the sort, oldNr < 3 only holds for the first question numbered 3.
                // With 3/0/0, 3/1/0 and 3/2/0, only 3/0/0 gets Ergebnis13; the later ones see
                // oldNr 3 and are skipped.
                if (oldNr < 3 && f.Nr == 3)
                {
                    fm.Ergebnis = model.Ergebnis13;
                }

                // The same rule applies to the second block: only the first question numbered 7
                // receives Ergebnis47.
                if (oldNr < 7 && f.Nr == 7)
                {
                    fm.Ergebnis = model.Ergebnis47;
                }

                // Questions are added in list order, so model.Fragen keeps the Nr, Sub1, Sub2
                // order of the query.
                model.Fragen.Add(fm);

                // Nr.Value throws InvalidOperationException for a question without a number, so
                // every question in the list must carry Nr.
                oldNr = f.Nr.Value;

                // Questions without Gewicht add nothing to either maximum.
                if (f.Gewicht != null)
                {
                    // Nr 1 to 3 count toward Ergebnis13 and Nr 4 and above toward Ergebnis47. The
                    // split is at 4 even though the subtotals are attached at questions 3 and 7.
                    if (f.Nr < 4)
                    {
                        // Each weight unit is worth 5 points at most. Questions 1, 2 and 3 with
                        // weights 2, 1 and 3 give PunkteMax 10 + 5 + 15 = 30.
                        model.Ergebnis13.PunkteMax += (f.Gewicht.Value * 5);
                    }
                    else
                    {
                        // A question 5 with weight 4 adds 20 to this maximum, and so does a
                        // question 7 with the same weight.
                        model.Ergebnis47.PunkteMax += (f.Gewicht.Value * 5);
                    }
                }
            }

            // Runs only after the loop, so Combine sees the final PunkteMax of both subtotals.
            // Calling it earlier would combine partial sums.
            model.Ergebnis.Combine(model.Ergebnis13, model.Ergebnis47);
           
            return model;
        }

        /// <summary>
        /// Alle Fragen für den Kategorisierungs-Fragebogen in Abhängigkeit von Thema und Unterktunft zurückliefern.
        /// </summary>
        /// <returns>Liste von Fragen</returns>
        public List<Fragen> GetKategorisierungFragen()
        {
            // The outer switch picks the theme flag (B: Bauernhof, L: Landhof, W: Winzer, S:
            // Spezialkonzept) and the inner switch picks the accommodation flag. A question is
            // included only if both flags are set, so a row flagged for several combinations
            // appears in each matching list.
            switch (thema)
            {
                case "B": // Thema --- Urlaub auf dem Bauernhof
                    // Three accommodation cases are matched; an unknown code leaves the inner
                    // switch and hits the break below.
                    switch (unterkunft)
                    {
                        case "Z":
                            // Sort key is Nr, then Sub1, then Sub2, for example 1/0/0, 1/1/0,
                            // 1/1/1, 2/0/0. GetNextFrage and GetPreviousFrage step through this
                            // same order, and a null Nr would sort before every numbered question.
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Bauernhof && f.Zimmer)
                                         .OrderBy(o => o.Nr)
                                         .ThenBy(s1 => s1.Sub1)
                                         .ThenBy(s2 => s2.Sub2)
                                         .ToList();

                        case "F":
                            // Same filter and ordering, restricted to rows with Bauernhof and Fewo
                            // set.
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Bauernhof && f.Fewo)
                                         .OrderBy(o => o.Nr)
                                         .ThenBy(s1 => s1.Sub1)
                                         .ThenBy(s2 => s2.Sub2)
                                         .ToList();

                        case "M":
                            // Rows with Bauernhof and Mischbetrieb set, in the same order.
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Bauernhof && f.Mischbetrieb)
                                         .OrderBy(o => o.Nr)
                                         .ThenBy(s1 => s1.Sub1)
                                         .ThenBy(s2 => s2.Sub2)
                                         .ToList();
                    }
                    // Reached only for an unknown unterkunft under "B"; the break leads to the
                    // final return null.
                    break;

                // Landhof rows, combined with the same three accommodation cases and sort key as
                // under "B".
                case "L": // Thema --- Urlaub auf dem Landhof
                    switch (unterkunft)
                    {
                        case "Z":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Landhof && f.Zimmer)
                                         .OrderBy(o => o.Nr)
                                         .ThenBy(s1 => s1.Sub1)
                                         .ThenBy(s2 => s2.Sub2)
                                         .ToList();

                        case "F":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Landhof && f.Fewo)
                                         .OrderBy(o => o.Nr)
                                         .ThenBy(s1 => s1.Sub1)
                                         .ThenBy(s2 => s2.Sub2)
                                         .ToList();

                        case "M":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Landhof && f.Mischbetrieb)
                                         .OrderBy(o => o.Nr)
                                         .ThenBy(s1 => s1.Sub1)
                                         .ThenBy(s2 => s2.Sub2)
                                         .ToList();
                    }
                    break;

                // Winzer rows, with the same three accommodation cases and sort key.
                case "W": // Thema --- Genuss am Weinberg
                    switch (unterkunft)
                    {
                        case "Z":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Winzer && f.Zimmer)
                                         .OrderBy(o => o.Nr)
                                         .ThenBy(s1 => s1.Sub1)
                                         .ThenBy(s2 => s2.Sub2)
                                         .ToList();

                        case "F":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Winzer && f.Fewo)
                                         .OrderBy(o => o.Nr)
                                         .ThenBy(s1 => s1.Sub1)
                                         .ThenBy(s2 => s2.Sub2)
                                         .ToList();

                        case "M":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Winzer && f.Mischbetrieb)
                                         .OrderBy(o => o.Nr)
                                         .ThenBy(s1 => s1.Sub1)
                                         .ThenBy(s2 => s2.Sub2)
                                         .ToList();
                    }
                    break;

                // Spezialkonzept rows, with the same three accommodation cases and sort key.
                case "S": // Thema --- Urlaub - Special
                    switch (unterkunft)
                    {
                        case "Z":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Spezialkonzept && f.Zimmer)
                                         .OrderBy(o => o.Nr)
                                         .ThenBy(s1 => s1.Sub1)
                                         .ThenBy(s2 => s2.Sub2)
                                         .ToList();

                        case "F":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Spezialkonzept && f.Fewo)
                                         .OrderBy(o => o.Nr)
                                         .ThenBy(s1 => s1.Sub1)
                                         .ThenBy(s2 => s2.Sub2)
                                         .ToList();

                        case "M":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Spezialkonzept && f.Mischbetrieb)
                                         .OrderBy(o => o.Nr)
                                         .ThenBy(s1 => s1.Sub1)
                                         .ThenBy(s2 => s2.Sub2)
                                         .ToList();
                    }
                    break;
            }

            // Null signals an unknown thema/unterkunft pair. A known pair with no matching rows
            // returns an empty list instead, so callers can tell the two apart.
            return null;
        }

        /// <summary>
        /// Die erste Frage des Kategorisierungs-Fragebogens zurückliefern.
        /// </summary>
        /// <returns>Erste Frage</returns>
        public Fragen GetErsteFrage()
        {
            // Uses the same filter and sort as GetKategorisierungFragen but keeps only the first
            // element, so the result equals the first entry of that list.
            switch (thema)
            {
                case "B": // Thema --- Urlaub auf dem Bauernhof
                    switch (unterkunft)
                    {
                        case "Z":
                            // FirstOrDefault gives null when no question matches this combination,
                            // which callers cannot tell apart from an unknown code.
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Bauernhof && f.Zimmer)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "F":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Bauernhof && f.Fewo)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "M":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Bauernhof && f.Mischbetrieb)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();
                    }
                    // Unknown unterkunft under "B": falls through to the final null.
                    break;

                case "L": // Thema --- Urlaub auf dem Landhof
                    switch (unterkunft)
                    {
                        case "Z":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Landhof && f.Zimmer)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "F":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Landhof && f.Fewo)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "M":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Landhof && f.Mischbetrieb)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();
                    }
                    break;

                case "W": // Thema --- Genuss am Weinberg
                    switch (unterkunft)
                    {
                        case "Z":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Winzer && f.Zimmer)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "F":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Winzer && f.Fewo)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "M":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Winzer && f.Mischbetrieb)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();
                    }
                    break;

                case "S": // Thema --- Urlaub - Special
                    switch (unterkunft)
                    {
                        case "Z":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Spezialkonzept && f.Zimmer)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "F":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Spezialkonzept && f.Fewo)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "M":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Spezialkonzept && f.Mischbetrieb)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();
                    }
                    break;
            }

            // Null for an unknown theme, or for an unknown accommodation under a known theme.
            return null;
        }

        /// <summary>
        /// Eine bestimmte Frage(-nnummer) des Kategorisierungs-Fragebogen zurückliefern.
        /// </summary>
        /// <param name="Gruppe">Kindergruppe</param>
        /// <returns>Mit Kindergruppe verknüpfte Frage</returns>
        public Fragen GetFrageGruppe(int Gruppe)
        {
            // Returns the lowest question whose Nr is at least Gruppe. That is the first question
            // of that number, or of the next higher number present if none has that exact number.
            switch (thema)
            {
                case "B": // Thema --- Urlaub auf dem Bauernhof
                    switch (unterkunft)
                    {
                        case "Z":
                            // With Gruppe 4 and questions 3/0/0, 5/1/0 and 5/0/2, the result is
                            // 5/0/2. Nr 3 is filtered out, and 5/0/2 sorts before 5/1/0 by Sub1.
                            // The Nr != null condition keeps unnumbered rows out.
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Nr >= Gruppe && f.Nr != null && f.Bauernhof && f.Zimmer)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "F":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Nr >= Gruppe && f.Nr != null && f.Bauernhof && f.Fewo)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "M":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Nr >= Gruppe && f.Nr != null && f.Bauernhof && f.Mischbetrieb)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();
                    }
                    break;

                case "L": // Thema --- Urlaub auf dem Landhof
                    switch (unterkunft)
                    {
                        case "Z":
                            // Landhof with Zimmer, using the same at-least-Gruppe rule.
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Nr >= Gruppe && f.Nr != null && f.Landhof && f.Zimmer)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "F":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Nr >= Gruppe && f.Nr != null && f.Landhof && f.Fewo)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "M":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Nr >= Gruppe && f.Nr != null && f.Landhof && f.Mischbetrieb)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();
                    }
                    break;

                case "W": // Thema --- Genuss am Weinberg
                    switch (unterkunft)
                    {
                        case "Z":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Nr >= Gruppe && f.Nr != null && f.Winzer && f.Zimmer)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "F":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Nr >= Gruppe && f.Nr != null && f.Winzer && f.Fewo)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "M":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Nr >= Gruppe && f.Nr != null && f.Winzer && f.Mischbetrieb)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();
                    }
                    break;

                case "S": // Thema --- Urlaub - Special
                    switch (unterkunft)
                    {
                        case "Z":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Nr >= Gruppe && f.Nr != null && f.Spezialkonzept && f.Zimmer)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "F":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Nr >= Gruppe && f.Nr != null && f.Spezialkonzept && f.Fewo)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "M":
                            return Fragen.Where(f => f.FragebogenID == fragebogen && f.Nr >= Gruppe && f.Nr != null && f.Spezialkonzept && f.Mischbetrieb)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();
                    }
                    break;
            }

            // Null also results when Gruppe is higher than every Nr in the matching rows.
            return null;
        }

        /// <summary>
        /// Eine bestimmte Frage(-nnummer) des Kategorisierungs-Fragebogen zurückliefern.
        /// </summary>
        /// <param name="Gruppe">Kindergruppe</param>
        /// <returns>Mit Kindergruppe verknüpfte Frage</returns>
        public Fragen GetFrageGruppe(int Gruppe, byte Sub)
        {
            return null;
        }

        /// <summary>
        /// Die nächste Frage des Kategorisierungs-Fragebogens zu einer aktuellen Frage zurückliefern.
        /// </summary>
        /// <param name="nr">Frage-Nr. der aktuellen Frage</param>
        /// <param name="sub1">Sub1-Nr. der aktuellen Frage</param>
        /// <param name="sub2">Sub2-Nr. der aktuellen Frage</param>
        /// <returns>Nächste Frage</returns>
        public Fragen GetNextFrage(int nr, byte sub1, byte sub2)
        {
            // Finds the successor in (Nr, Sub1, Sub2) order: it keeps every question strictly
            // after the given key and takes the smallest. The given key need not belong to an
            // existing question.
            switch (thema)
            {
                case "B": // Thema --- Urlaub auf dem Bauernhof
                    switch (unterkunft)
                    {
                        case "Z":
                            // The three alternatives spell out a lexicographic greater-than: a
                            // higher Nr, or the same Nr with a higher Sub1, or the same Nr and
                            // Sub1 with a higher Sub2. From 4/1/2, the rows 4/1/3, 4/2/0 and 5/0/0
                            // all pass, and the ascending sort returns 4/1/3. From the last
                            // question nothing passes and the result is null.
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && ( f.Nr > nr
                                        ||  (f.Nr == nr && f.Sub1 > sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 > sub2))
                                        && f.Bauernhof
                                        && f.Zimmer)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "F":
                            // Same successor rule for Bauernhof with Fewo. A row with null Nr
                            // makes every lifted comparison false, so it never qualifies.
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr > nr
                                        || (f.Nr == nr && f.Sub1 > sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 > sub2))
                                        && f.Bauernhof
                                        && f.Fewo)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "M":
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr > nr
                                        || (f.Nr == nr && f.Sub1 > sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 > sub2))
                                        && f.Bauernhof
                                        && f.Mischbetrieb)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();
                    }
                    // Unknown unterkunft under "B" ends in the final null.
                    break;

                case "L": // Thema --- Urlaub auf dem Landhof
                    switch (unterkunft)
                    {
                        case "Z":
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr > nr
                                        || (f.Nr == nr && f.Sub1 > sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 > sub2))
                                        && f.Landhof
                                        && f.Zimmer)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "F":
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr > nr
                                        || (f.Nr == nr && f.Sub1 > sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 > sub2))
                                        && f.Landhof
                                        && f.Fewo)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "M":
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr > nr
                                        || (f.Nr == nr && f.Sub1 > sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 > sub2))
                                        && f.Landhof
                                        && f.Mischbetrieb)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();
                    }
                    break;

                case "W": // Thema --- Genuss am Weinberg
                    switch (unterkunft)
                    {
                        case "Z":
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr > nr
                                        || (f.Nr == nr && f.Sub1 > sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 > sub2))
                                        && f.Winzer
                                        && f.Zimmer)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "F":
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr > nr
                                        || (f.Nr == nr && f.Sub1 > sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 > sub2))
                                        && f.Winzer
                                        && f.Fewo)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "M":
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr > nr
                                        || (f.Nr == nr && f.Sub1 > sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 > sub2))
                                        && f.Winzer
                                        && f.Mischbetrieb)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();
                    }
                    break;

                case "S": // Thema --- Urlaub - Special
                    switch (unterkunft)
                    {
                        case "Z":
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr > nr
                                        || (f.Nr == nr && f.Sub1 > sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 > sub2))
                                        && f.Spezialkonzept
                                        && f.Zimmer)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "F":
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr > nr
                                        || (f.Nr == nr && f.Sub1 > sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 > sub2))
                                        && f.Spezialkonzept
                                        && f.Fewo)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "M":
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr > nr
                                        || (f.Nr == nr && f.Sub1 > sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 > sub2))
                                        && f.Spezialkonzept
                                        && f.Mischbetrieb)
                                .OrderBy(o => o.Nr)
                                .ThenBy(s1 => s1.Sub1)
                                .ThenBy(s2 => s2.Sub2)
                                .FirstOrDefault();
                    }
                    break;
            }

            // Null both at the end of the questionnaire and for unknown codes; callers cannot
            // distinguish the two from the result alone.
            return null;
        }

        /// <summary>
        /// Die vorherige Frage des Kategorisierungs-Fragebogens zu einer aktuellen Frage zurückliefern.
        /// </summary>
        /// <param name="nr">Frage-Nr.</param>
        /// <returns>Vorherige Frage</returns>
        public Fragen GetPreviousFrage(int nr, byte sub1, byte sub2)
        {
            // Mirror of GetNextFrage: it keeps every question strictly before the given key and
            // sorts descending, so the first element is the nearest predecessor.
            switch (thema)
            {
                case "B": // Thema --- Urlaub auf dem Bauernhof
                    switch (unterkunft)
                    {
                        case "Z":
                            // From 4/1/2 with rows 3/5/0, 4/0/9 and 4/1/1, all three lie before
                            // it, and the descending order yields 4/1/1 first. From the first
                            // question nothing passes and the result is null.
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr < nr
                                        || (f.Nr == nr && f.Sub1 < sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 < sub2))
                                        && f.Bauernhof
                                        && f.Zimmer)
                                .OrderByDescending(o => o.Nr)
                                .ThenByDescending(s1 => s1.Sub1)
                                .ThenByDescending(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "F":
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr < nr
                                        || (f.Nr == nr && f.Sub1 < sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 < sub2))
                                        && f.Bauernhof
                                        && f.Fewo)
                                .OrderByDescending(o => o.Nr)
                                .ThenByDescending(s1 => s1.Sub1)
                                .ThenByDescending(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "M":
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr < nr
                                        || (f.Nr == nr && f.Sub1 < sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 < sub2))
                                        && f.Bauernhof
                                        && f.Mischbetrieb)
                                .OrderByDescending(o => o.Nr)
                                .ThenByDescending(s1 => s1.Sub1)
                                .ThenByDescending(s2 => s2.Sub2)
                                .FirstOrDefault();
                    }
                    break;

                case "L": // Thema --- Urlaub auf dem Landhof
                    switch (unterkunft)
                    {
                        case "Z":
                            // Landhof with Zimmer, using the same predecessor rule.
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr < nr
                                        || (f.Nr == nr && f.Sub1 < sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 < sub2))
                                        && f.Landhof
                                        && f.Zimmer)
                                .OrderByDescending(o => o.Nr)
                                .ThenByDescending(s1 => s1.Sub1)
                                .ThenByDescending(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "F":
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr < nr
                                        || (f.Nr == nr && f.Sub1 < sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 < sub2))
                                        && f.Landhof
                                        && f.Fewo)
                                .OrderByDescending(o => o.Nr)
                                .ThenByDescending(s1 => s1.Sub1)
                                .ThenByDescending(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "M":
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr < nr
                                        || (f.Nr == nr && f.Sub1 < sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 < sub2))
                                        && f.Landhof
                                        && f.Mischbetrieb)
                                .OrderByDescending(o => o.Nr)
                                .ThenByDescending(s1 => s1.Sub1)
                                .ThenByDescending(s2 => s2.Sub2)
                                .FirstOrDefault();
                    }
                    break;

                case "W": // Thema --- Genuss am Weinberg
                    switch (unterkunft)
                    {
                        case "Z":
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr < nr
                                        || (f.Nr == nr && f.Sub1 < sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 < sub2))
                                        && f.Winzer
                                        && f.Zimmer)
                                .OrderByDescending(o => o.Nr)
                                .ThenByDescending(s1 => s1.Sub1)
                                .ThenByDescending(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "F":
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr < nr
                                        || (f.Nr == nr && f.Sub1 < sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 < sub2))
                                        && f.Winzer
                                        && f.Fewo)
                                .OrderByDescending(o => o.Nr)
                                .ThenByDescending(s1 => s1.Sub1)
                                .ThenByDescending(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "M":
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr < nr
                                        || (f.Nr == nr && f.Sub1 < sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 < sub2))
                                        && f.Winzer
                                        && f.Mischbetrieb)
                                .OrderByDescending(o => o.Nr)
                                .ThenByDescending(s1 => s1.Sub1)
                                .ThenByDescending(s2 => s2.Sub2)
                                .FirstOrDefault();
                    }
                    break;

                // Spezialkonzept rows, with the same predecessor rule for each accommodation code.
                case "S": // Thema --- Urlaub - Special
                    switch (unterkunft)
                    {
                        case "Z":
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr < nr
                                        || (f.Nr == nr && f.Sub1 < sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 < sub2))
                                        && f.Spezialkonzept
                                        && f.Zimmer)
                                .OrderByDescending(o => o.Nr)
                                .ThenByDescending(s1 => s1.Sub1)
                                .ThenByDescending(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "F":
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr < nr
                                        || (f.Nr == nr && f.Sub1 < sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 < sub2))
                                        && f.Spezialkonzept
                                        && f.Fewo)
                                .OrderBy(o => o.Nr)
                                .OrderByDescending(o => o.Nr)
                                .ThenByDescending(s1 => s1.Sub1)
                                .ThenByDescending(s2 => s2.Sub2)
                                .FirstOrDefault();

                        case "M":
                            return Fragen.Where(f => f.FragebogenID == fragebogen
                                        && (f.Nr < nr
                                        || (f.Nr == nr && f.Sub1 < sub1)
                                        || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 < sub2))
                                        && f.Spezialkonzept
                                        && f.Mischbetrieb)
                                .OrderBy(o => o.Nr)
                                .OrderByDescending(o => o.Nr)
                                .ThenByDescending(s1 => s1.Sub1)
                                .ThenByDescending(s2 => s2.Sub2)
                                .FirstOrDefault();
                    }
                    break;
            }

            // Null for unknown codes as well as at the start of the questionnaire.
            return null;
        }
    }
}
