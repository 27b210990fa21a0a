/*
 * Drives the specialization side of the hosted web application over HTTP, one Browser per test,
 * and checks both the rendered HTML and the XML files the application writes into the service work
 * path. Each test first opens a record through Current, which gives the browser its session
 * cookie, then posts forms the way the pages would. The Kriterien posts walk the questions in
 * order: each names the current FrageID and the NextFrage, and the redirect target shows which
 * view the next question uses. All tests share the one WebFixture of the "Web" collection, which
 * clears the work path only when it is built.
 */
using System.Collections.Specialized;
using Xunit;

namespace JalreRex.PelnoVel.Tests
{
    /// <summary>
    /// Spezialisierung über HTTP: Stammdaten mit Zuordnungen, Kriterien mit Empfehlungen und
    /// Mitgliedsbetrieb, Übersicht, PDFs.
    /// </summary>
    [Collection("Web")]
    public class SpezialisierungTests
    {
        /// <summary>
        /// Record id used by most tests here; it is public because WebTests uses it for the
        /// redirect checks with an unknown user.
        /// </summary>
        public const string Vital = "49ea8fcc-e946-452f-95a4-13c0b75abc6b";
        /// <summary>
        /// This prefix is one hex digit short of a full id, so appending "1", "2" or "3" gives the
        /// three question ids that the Kriterien test walks through.
        /// </summary>
        private const string F = "f1010000-0000-0000-0000-00000000000";
        private readonly WebFixture web;

        public SpezialisierungTests(WebFixture web)
        {
            this.web = web;
        }

        [Fact]
        public void Edit_ZeigtUndSpeichertZuordnungen()
        {
            // Angemeldet calls Spezialisierung/Current and follows the redirect, so Adresse is the
            // page the session lands on, not Current itself.
            Browser b = web.Angemeldet("Spezialisierung", Vital);
            Assert.Equal("/Spezialisierung/Edit", b.Adresse.AbsolutePath);
            Assert.Contains("Urlaub am Vitalbauernhof", b.Text);
            // The match depends on the exact attribute order the HTML helper renders; the first
            // assignment must start out checked.
            Assert.Contains("<input checked=\"checked\" id=\"Zuordnungen_0__Check\"", b.Text);

            // The indexed names bind to a list of assignments; unchecking entry 0 and checking
            // entry 1 lets one post prove both removal and addition.
            b.Post("Spezialisierung/Edit", new NameValueCollection {
                { "SpezialisierungID", Vital }, { "AngebotID", "10" }, { "Datum", "08/21/2026" }, { "Maengel", "Ruheraum zu klein" },
                { "Kommission", "K2" }, { "Nachspezialisierung", "" },
                { "Zuordnungen[0].Zuordnung.ID", "22222222-0000-0000-0000-000000000001" }, { "Zuordnungen[0].Check", "false" },
                { "Zuordnungen[1].Zuordnung.ID", "22222222-0000-0000-0000-000000000002" }, { "Zuordnungen[1].Check", "true" } });

            Assert.Equal("/Spezialisierung/Edit", b.Adresse.AbsolutePath);
            Assert.Contains("<input checked=\"checked\" id=\"Zuordnungen_1__Check\"", b.Text);
            // Master data such as Maengel go to the per-user file, while the checked assignments
            // go to a separate file named after the specialization id.
            Assert.Contains("<Maengel>Ruheraum zu klein</Maengel>", web.Datei("Spezialisierungen" + WebTests.User + ".xml"));
            string zuordnung = web.Datei("SpezialisierungZuordnung" + Vital + ".xml");
            Assert.Contains("22222222-0000-0000-0000-000000000002", zuordnung);
            // DoesNotContain proves that the unchecked assignment was removed from the file, not
            // just left out of the page.
            Assert.DoesNotContain("22222222-0000-0000-0000-000000000001", zuordnung);
        }

        [Fact]
        public void Kriterien_FrageEmpfehlungenMitgliedsbetrieb()
        {
            Browser b = web.Angemeldet("Spezialisierung", Vital);
            Assert.Contains("Ruheraum vorhanden", b.Get("Kriterien/Frage?SpezialisierungID=" + Vital));

            // The id travels as KategorisierungID even on the Kriterien controller; Punkte 0
            // answers question 1 without points, and the server redirects to the view that suits
            // NextFrage.
            b.Post("Kriterien/Frage", new NameValueCollection { { "KategorisierungID", Vital }, { "FrageID", F + "1" },
                { "NextFrage", F + "2" }, { "Optional", "False" }, { "Punkte", "0" }, { "Anmerkung", "" } });
            Assert.Equal("/Kriterien/Empfehlungen", b.Adresse.AbsolutePath);
            // The page encodes ä as &#228;, so the text is matched in its encoded form.
            Assert.Contains("Kr&#228;uterwanderungen anbieten", b.Text);
            Assert.Contains("<Punkte>0</Punkte>", web.Datei("SpezialisierungPunkte" + Vital + ".xml"));

            // Question 2 is posted as optional with a System value; of its two recommendations,
            // only the first is checked, so the file must end up holding that one alone.
            b.Post("Kriterien/Empfehlungen", new NameValueCollection { { "KategorisierungID", Vital }, { "FrageID", F + "2" },
                { "NextFrage", F + "3" }, { "Optional", "True" }, { "System", "1010" }, { "Anmerkung", "" },
                { "Empfehlungen[0].Empfehlung.ID", "33333333-0000-0000-0000-000000000001" }, { "Empfehlungen[0].Check", "true" },
                { "Empfehlungen[1].Empfehlung.ID", "33333333-0000-0000-0000-000000000002" }, { "Empfehlungen[1].Check", "false" } });
            Assert.Equal("/Kriterien/Mitgliedsbetrieb", b.Adresse.AbsolutePath);
            string empfehlung = web.Datei("SpezialisierungEmpfehlung" + Vital + ".xml");
            Assert.Contains("33333333-0000-0000-0000-000000000001", empfehlung);
            Assert.DoesNotContain("33333333-0000-0000-0000-000000000002", empfehlung);

            // An empty NextFrage ends the walk at Kriterien/Liste, and the Spezialisierung.*
            // fields bind to a nested object whose MitgliedsNr is stored in the per-user file.
            b.Post("Kriterien/Mitgliedsbetrieb", new NameValueCollection { { "KategorisierungID", Vital }, { "FrageID", F + "3" },
                { "NextFrage", "" }, { "Optional", "True" }, { "Spezialisierung.SpezialisierungID", Vital },
                { "Spezialisierung.MitgliedsNr", "VIT-0815" }, { "Anmerkung", "" } });
            Assert.Equal("/Kriterien/Liste", b.Adresse.AbsolutePath);
            Assert.Contains("<MitgliedsNr>VIT-0815</MitgliedsNr>", web.Datei("Spezialisierungen" + WebTests.User + ".xml"));
            Assert.Contains("<h3>Ergebnis: 1 (OK)</h3>", b.Text);
            // Three criteria were answered above, one of them with 0 points, and the list must
            // report two of the three as met.
            Assert.Contains("Ergebnis: 2 aus 3 Kriterien erfüllt", b.Text);

            // Gruppe jumps to the first question of a group and subgroup; group 2, subgroup 1
            // resolves to the member-business question.
            b.Get("Kriterien/Gruppe?SpezialisierungID=" + Vital + "&Grp=2&Sub=1");
            Assert.Equal("/Kriterien/Mitgliedsbetrieb", b.Adresse.AbsolutePath);
            // Gruppe 1 hat keine Untergruppe 2: die erste Frage der Gruppe 2
            b.Get("Kriterien/Gruppe?SpezialisierungID=" + Vital + "&Grp=1&Sub=2");
            Assert.Equal("/Kriterien/Mitgliedsbetrieb", b.Adresse.AbsolutePath);
        }

        [Fact]
        public void Berichte_ReportReportMVUndFragebogen()
        {
            Browser b = web.Angemeldet("Spezialisierung", Vital);
            // The report comes back as a PDF, but Text decodes the bytes as UTF-8, so the asserts
            // look for plain markers inside the output.
            b.Get("Kriterien/Report?SpezialisierungID=" + Vital);
            Assert.Equal("application/pdf", b.ContentType);
            Assert.Contains("[ReportSpezialisierung]", b.Text);
            Assert.Contains("Frage=Ruheraum vorhanden", b.Text);
            // Producing the report also writes an Ergebnis element into the per-user file.
            Assert.Contains("<Ergebnis>", web.Datei("Spezialisierungen" + WebTests.User + ".xml"));

            // A browser without the Current session: ReportMV takes the user from the query
            // string, so it must work without a cookie.
            Browser ohneSitzung = web.Browser();
            ohneSitzung.Get("Kriterien/ReportMV?SpezialisierungID=" + Vital + "&UserID=" + WebTests.User);
            Assert.Equal("application/pdf", ohneSitzung.ContentType);
            // The download name comes from Content-Disposition; Fragebogen below must produce the
            // same name for this record.
            Assert.Contains("filename=Spezialisierung6-101-003.pdf", ohneSitzung.Disposition);

            b.Get("Kriterien/Fragebogen?SpezialisierungID=" + Vital);
            Assert.Equal("application/pdf", b.ContentType);
            Assert.Contains("filename=Spezialisierung6-101-003.pdf", b.Disposition);
            Assert.Contains("Frage=Mitgliedsnummer des Betriebs", b.Text);
        }

        /// <summary>
        /// Posts one mandatory question with the given points and an empty NextFrage, so the server
        /// ends at the list; callers ignore the response.
        /// </summary>
        private static void Kriterium(Browser b, string spezialisierung, string frage, string punkte)
        {
            b.Post("Kriterien/Frage", new NameValueCollection { { "KategorisierungID", spezialisierung }, { "FrageID", frage },
                { "NextFrage", "" }, { "Optional", "False" }, { "Punkte", punkte }, { "Anmerkung", "" } });
        }

        [Fact]
        public void Ergebnisse_UnterkunftKinderReiter()
        {
            // außergewöhnliche Unterkunft (System 21): 99, wenn jede Pflichtfrage erfüllt ist, sonst 0
            const string U = "bbbbbbbb-0000-0000-0000-000000000004", FU = "f0210000-0000-0000-0000-00000000000";
            // This record is opened through the Kategorisierung controller, and its answers are
            // posted with the helper that FragebogenTests uses.
            Browser b = web.Angemeldet("Kategorisierung", U);
            FragebogenTests.Antworten(b, U, FU + "1", "1");
            FragebogenTests.Antworten(b, U, FU + "2", "1");
            b.Get("Fragebogen/Liste?KategorisierungID=" + U);
            Assert.Contains("<h3>Ergebnis: 99 (OK)</h3>", b.Text);
            Assert.Contains("Voraussetzung für außergewöhnliche Unterkunft erfüllt", b.Text);
            // Setting question 2 to 0 points turns the result from 99 to 0, so one unmet mandatory
            // question is enough to fail.
            FragebogenTests.Antworten(b, U, FU + "2", "0");
            Assert.Contains("<h3>Ergebnis: 0 (nicht OK)</h3>", b.Get("Fragebogen/Liste?KategorisierungID=" + U));

            // Kinder (1005): 0 bei offenen Pflichtfragen, 99 wenn alle erfüllt
            const string K = "cccccccc-0000-0000-0000-000000000005", FK = "f1005000-0000-0000-0000-00000000000";
            b = web.Angemeldet("Spezialisierung", K);
            // Before any answer, the list reports both questions as still open.
            Assert.Contains("2 Fragen, davon 2 nicht beantwortet!", b.Get("Kriterien/Liste?SpezialisierungID=" + K));
            Kriterium(b, K, FK + "1", "1");
            Kriterium(b, K, FK + "2", "1");
            Assert.Contains("<h3>Ergebnis: 99 (OK)</h3>", b.Get("Kriterien/Liste?SpezialisierungID=" + K));
            Assert.Contains("Ergebnis: Kinder-Spezialisierung erfüllt", b.Text);

            // Reiter (1006): Spezial 3 zu den Empfehlungen (optional, ohne Punkte), Spezial 5 ohne Nummer 0 Punkte -> 1
            const string R = "cccccccc-0000-0000-0000-000000000006", FR = "f1006000-0000-0000-0000-00000000000";
            b = web.Angemeldet("Spezialisierung", R);
            Kriterium(b, R, FR + "1", "1");
            // Opening question 2 through Frage redirects to the Empfehlungen view, so the view is
            // chosen per question, not by the URL used.
            b.Get("Kriterien/Frage?SpezialisierungID=" + R + "&FrageID=" + FR + "2");
            Assert.Equal("/Kriterien/Empfehlungen", b.Adresse.AbsolutePath);
            Assert.Contains("Reitplatz nicht eingez&#228;unt", b.Text);
            b.Post("Kriterien/Empfehlungen", new NameValueCollection { { "KategorisierungID", R }, { "FrageID", FR + "2" },
                { "NextFrage", FR + "3" }, { "Optional", "True" }, { "System", "1006" }, { "Anmerkung", "" },
                { "Empfehlungen[0].Empfehlung.ID", "33333333-0000-0000-0000-000000000006" }, { "Empfehlungen[0].Check", "true" } });
            Assert.Equal("/Kriterien/Mitgliedsbetrieb", b.Adresse.AbsolutePath);
            // MitgliedsNr is left empty here, and the list after this post must show 1 (OK)
            // together with the "nicht erfüllt" text.
            b.Post("Kriterien/Mitgliedsbetrieb", new NameValueCollection { { "KategorisierungID", R }, { "FrageID", FR + "3" },
                { "NextFrage", "" }, { "Optional", "True" }, { "Spezialisierung.SpezialisierungID", R },
                { "Spezialisierung.MitgliedsNr", "" }, { "Anmerkung", "" } });
            Assert.Contains("<h3>Ergebnis: 1 (OK)</h3>", b.Text);
            Assert.Contains("Ergebnis: Reiter-Spezialisierung nicht erfüllt", b.Text);
        }
    }
}
