/*
 * Drives the questionnaire pages through the shared WebFixture's logged-in Browser. It checks the
 * returned HTML, the redirect addresses and the XML files the site writes for answering and paging
 * questions, the result list and group jump, the basic requirements that precede the regular
 * questions, and the PDF downloads. Antworten posts one answer the way the question form does.
 */
using System.Collections.Specialized;
using System.Linq;
using JalreRex.PelnoVel.Kategorisierung.Service;
using Xunit;

namespace JalreRex.PelnoVel.Tests
{
    /// <summary>
    /// Fragebogen einer Kategorisierung über HTTP: Fragen beantworten, Übersicht, PDFs.
    /// </summary>
    [Collection("Web")]
    public class FragebogenTests
    {
        public const string Kinderhof = "bbbbbbbb-0000-0000-0000-000000000003";
        /// <summary>
        /// Question ID without its last digit: F + "3" gives f1000000-0000-0000-0000-000000000003,
        /// so only single digits 1 to 9 can be appended.
        /// </summary>
        private const string F = "f1000000-0000-0000-0000-00000000000";
        private readonly WebFixture web;

        public FragebogenTests(WebFixture web)
        {
            this.web = web;
        }

        /// <summary>
        /// Builds the question form with an empty NextFrage and the note "Anmerkung " plus the
        /// question ID. Punkte is left out when null, which is how an unanswered question is
        /// posted. art is the Fragebogenart, "0" for basic requirements.
        /// </summary>
        internal static void Antworten(Browser b, string kategorisierung, string frage, string punkte, string art = "1", string optional = "False")
        {
            NameValueCollection form = new NameValueCollection { { "KategorisierungID", kategorisierung }, { "FrageID", frage },
                { "Fragebogenart", art }, { "NextFrage", "" }, { "Optional", optional }, { "Anmerkung", "Anmerkung " + frage } };
            if (punkte != null)
                form.Add("Punkte", punkte);
            b.Post("Fragebogen/Frage", form);
        }

        [Fact]
        public void Frage_BeantwortenUndBlaettern()
        {
            Browser b = web.Angemeldet("Kategorisierung", WebTests.Bauernhof);
            b.Get("Fragebogen/Frage?KategorisierungID=" + WebTests.Bauernhof);
            Assert.Contains("1.1.1. Zufahrt und Beschilderung", b.Text);
            Assert.Contains("<i>ausgezeichnet</i>", b.Text);
            // The first question page names question 2 as the next one in a hidden field.
            Assert.Contains("name=\"NextFrage\" type=\"hidden\" value=\"" + F + "2\"", b.Text);

            NameValueCollection form = new NameValueCollection { { "KategorisierungID", WebTests.Bauernhof }, { "FrageID", F + "3" },
                { "Fragebogenart", "1" }, { "NextFrage", F + "4" }, { "Optional", "False" }, { "Punkte", "5" }, { "Anmerkung", "hell" } };
            b.Post("Fragebogen/Frage", form);
            // After question 3 is saved, the redirect's second query parameter names question 4.
            // The points and note are stored in the categorisation's KategorisierungPunkte XML
            // file.
            Assert.Equal("FrageID=" + F + "4", b.Adresse.Query.Split('&')[1]);
            Assert.Contains("Frühstück mit Hofprodukten", b.Text);
            Assert.Contains("<Punkte>5</Punkte>\n    <Anmerkung>hell</Anmerkung>", web.Datei("KategorisierungPunkte" + WebTests.Bauernhof + ".xml").Replace("\r", ""));
            // Reopening question 3 shows the saved points checked and a back link to question 2.
            Assert.Contains("value=\"5\" checked=\"checked\"", b.Get("Fragebogen/Frage?KategorisierungID=" + WebTests.Bauernhof + "&FrageID=" + F + "3"));
            Assert.Contains("FrageID=" + F + "2&amp;Fragebogenart=1\">zur&#252;ck", b.Text);

            form["Punkte"] = null;
            form.Remove("Punkte");
            // Posting the required question 3 without Punkte does not move on: the redirect stays
            // on question 3.
            b.Post("Fragebogen/Frage", form);
            Assert.Contains("FrageID=" + F + "3", b.Adresse.Query);

            form["FrageID"] = F + "2";
            form["Optional"] = "True";
            // Posted as optional, question 2 may stay unanswered, and the redirect follows
            // NextFrage to question 4.
            b.Post("Fragebogen/Frage", form);
            Assert.Contains("FrageID=" + F + "4", b.Adresse.Query);
        }

        [Fact]
        public void Liste_ErgebnissePunkteUndGruppen()
        {
            Browser b = web.Angemeldet("Kategorisierung", WebTests.Bauernhof);
            Antworten(b, WebTests.Bauernhof, F + "1", "5");
            Antworten(b, WebTests.Bauernhof, F + "3", "5");
            Antworten(b, WebTests.Bauernhof, F + "4", "4");
            Antworten(b, WebTests.Bauernhof, F + "5", "5");

            b.Get("Fragebogen/Liste?KategorisierungID=" + WebTests.Bauernhof);
            // The four answers give group results 5 and 4, and the list shows the lower one, 4, as
            // the overall result.
            Assert.Contains("<h3>Ergebnis 1-3: 5 (OK)</h3>", b.Text);
            Assert.Contains("<h3>Ergebnis 4-7: 4 (OK)</h3>", b.Text);
            Assert.Contains("<h3>Gesamtergebnis: 4 (OK)</h3>", b.Text);
            Assert.Contains("Gesamtergebnis<br/>Ergebnis 1-3: 5<br/>Ergebnis 4-7: 4", b.Text);
            Assert.Contains("<td>2</td>\n            <td class=\"punkte\">4</td>", b.Text.Replace("\r", ""));

            b.Get("Fragebogen/Gruppe?KategorisierungID=" + WebTests.Bauernhof + "&Grp=4");
            // Opening group 4 redirects to question 4.
            Assert.Contains("FrageID=" + F + "4", b.Adresse.Query);
        }

        [Fact]
        public void Basisvoraussetzungen_ZuerstDannStatus4()
        {
            // Same scheme as F, for the basic requirement questions.
            const string B = "f0000000-0000-0000-0000-00000000000";
            Browser b = web.Angemeldet("Kategorisierung", Kinderhof);
            b.Get("Fragebogen/Frage?KategorisierungID=" + Kinderhof);
            Assert.Contains("Gewerbeberechtigung vorhanden", b.Text);
            // For Kinderhof the first question is a basic requirement, posted with Fragebogenart
            // 0.
            Assert.Contains("name=\"Fragebogenart\" type=\"hidden\" value=\"0\"", b.Text);

            b.Get("Fragebogen/Liste?KategorisierungID=" + Kinderhof);
            Assert.Contains("nicht erfüllt!", b.Text);
            // After the list is shown, the user's Kategorisierungen file holds Basisvoraussetzung
            // false.
            Assert.Contains("<Basisvoraussetzung>false</Basisvoraussetzung>", web.Datei("Kategorisierungen" + WebTests.User + ".xml"));

            Antworten(b, Kinderhof, B + "1", "1", "0");
            Antworten(b, Kinderhof, B + "2", "1", "0");
            b.Get("Fragebogen/Liste?KategorisierungID=" + Kinderhof + "&Fragebogenart=0");
            Assert.Contains("Ergebnis: 2 Kriterien erfüllt<br/>Kriterien für die Kategorisierung erfüllt!", b.Text);
            string xml = web.Datei("Kategorisierungen" + WebTests.User + ".xml").Replace("\r", "");
            // (.|\n)*? spans line breaks, which . alone does not, and stops at the first match, so
            // status 4 and Basisvoraussetzung true must follow this categorisation's ID.
            Assert.Matches("<KategorisierungID>" + Kinderhof + "</KategorisierungID>(.|\n)*?<Status>4</Status>(.|\n)*?<Basisvoraussetzung>true</Basisvoraussetzung>", xml);

            b.Get("Fragebogen/Frage?KategorisierungID=" + Kinderhof);
            // Once the basic requirements are met, the question page opens the regular
            // questionnaire.
            Assert.Contains("Zufahrt und Beschilderung", b.Text);

            // der Basisbericht speichert seine Ergebnisse und behält das Mitglied
            KategorisierungsFragen kf = new KategorisierungsFragen(web.Service, new System.Guid(Kinderhof));
            // Called on the service class directly: after GetBasisFragenReport, the
            // categorisation's Ergebnis13 reads "1" and the member model is still there.
            kf.GetBasisFragenReport();
            Assert.Equal("1", web.Service.ReadKategorisierungen().Single(k => k.KategorisierungID == new System.Guid(Kinderhof)).Ergebnis13);
            Assert.NotNull(kf.GetMitgliederModel());
        }

        [Fact]
        public void Report_UndFragebogenAlsPdf()
        {
            Browser b = web.Angemeldet("Kategorisierung", WebTests.Bauernhof);
            b.Get("Fragebogen/Report?KategorisierungID=" + WebTests.Bauernhof);
            // The report comes back as a PDF attachment. Its text names the report definition
            // Report.rdlc and carries field values as Name=Value.
            Assert.Equal("application/pdf", b.ContentType);
            Assert.Contains("filename=Kategorisierung6-101-001.pdf", b.Disposition);
            Assert.StartsWith("%PDF-", b.Text);
            Assert.Contains("Report.rdlc", b.Text);
            Assert.Contains("Frage=Zufahrt und Beschilderung", b.Text);

            b.Get("Fragebogen/Fragebogen?KategorisierungID=" + WebTests.Bauernhof);
            Assert.Equal("application/pdf", b.ContentType);
            Assert.Contains("Fragebogen", b.Text);
            Assert.Contains("Frage=Zimmergr", b.Text);
        }

        [Fact]
        public void Almhuette_ListeUndReport()
        {
            Browser b = web.Angemeldet("Kategorisierung", WebTests.Huette);
            // The hut categorisation answers one question with 1 and one with 0. Its list has
            // Hütte and Premiumhütte headings, with ü sent as &#252;, and its report uses
            // ReportAH.rdlc.
            Antworten(b, WebTests.Huette, "f1100000-0000-0000-0000-000000000001", "1");
            Antworten(b, WebTests.Huette, "f1100000-0000-0000-0000-000000000002", "0");
            b.Get("Fragebogen/Liste?KategorisierungID=" + WebTests.Huette);
            Assert.Contains("<h3>H&#252;tte:", b.Text);
            Assert.Contains("<h3>Premiumh&#252;tte:", b.Text);

            b.Get("Fragebogen/Report?KategorisierungID=" + WebTests.Huette);
            Assert.Equal("application/pdf", b.ContentType);
            Assert.Contains("ReportAH.rdlc", b.Text);
            Assert.Contains("Frage=Sauna oder Wellness", b.Text);

            // die Postanschrift bleibt die des Mitglieds, solange keine eigene eingelesen ist
            b.Get("Fragebogen/Fragebogen?KategorisierungID=" + WebTests.Huette);
            Assert.Contains("Postanschrift=Almweg 5, 8943 Aigen", b.Text);
        }
    }
}
