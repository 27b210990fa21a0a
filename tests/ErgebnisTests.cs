/*
 * Checks the questionnaire scoring on the model level, without web or database. Answers go into
 * UebersichtModel, BasisErgebnis or FragenErgebnisAU, the two group results are combined into an
 * overall result, and the tests then read points, OK flags and info texts. The last two tests
 * cover FragebogenHelper's placeholder replacement and the PDF bytes PDFHelper makes from a
 * LocalReport.
 */
using System.Collections.Generic;
using System.Text;
using JalreRex.PelnoVel.Kategorisierung.Service;
using JalreRex.PelnoVel.Kategorisierung.Service.Reports;
using Microsoft.Reporting.WebForms;
using Xunit;

namespace JalreRex.PelnoVel.Tests
{
    /// <summary>
    /// Bewertungsregeln der Fragebögen über UebersichtModel (wie KategorisierungsFragen sie füttert).
    /// </summary>
    public class ErgebnisTests
    {
        /// <summary>
        /// One answer as the helper passes it to AddErgebnis. Punkte null marks an unanswered
        /// question, and the optional and KO flags default to false.
        /// </summary>
        private class Antwort
        {
            public int Frage; public byte Gewicht; public byte? Punkte; public bool Optional; public bool KO;
            public Antwort(int frage, byte gewicht, byte? punkte, bool optional = false, bool ko = false)
            {
                Frage = frage; Gewicht = gewicht; Punkte = punkte; Optional = optional; KO = ko;
            }
        }

        /// <summary>
        /// Adds every answer with first argument 1 and the label question number plus ".1", which
        /// is the text the KO info quotes ("2.1" below). Ergebnis13 and Ergebnis47 are combined
        /// into Ergebnis only after all answers are in.
        /// </summary>
        private static UebersichtModel Kategorisierung(params Antwort[] antworten)
        {
            UebersichtModel m = new UebersichtModel(FragebogenSystem.KategorisierungsFragebogen);
            foreach (Antwort a in antworten)
                m.AddErgebnis(1, a.Frage, a.Gewicht, a.Punkte, a.Optional, a.KO, a.Frage + ".1");
            m.Ergebnis.Combine(m.Ergebnis13, m.Ergebnis47);
            return m;
        }

        [Fact]
        public void Kategorisierung_GruppenWerdenGetrenntBewertetUndDasSchlechtereZaehlt()
        {
            UebersichtModel m = Kategorisierung(
                new Antwort(1, 2, 4),
                new Antwort(3, 3, 5),
                new Antwort(4, 1, 5),
                new Antwort(7, 1, 3));

            Assert.Equal(5, m.Ergebnis13.Punkte);          // 23/25 = 92 %
            Assert.Equal(4, m.Ergebnis47.Punkte);          // 8/10 = 80 %, KO "ausgez. mit 3"
            Assert.True(m.Ergebnis.OK);
            // The overall result takes the lower of the group results 5 and 4, and ErgebnisInfo
            // lists both groups.
            Assert.Equal(4, m.Ergebnis.Punkte);
            Assert.Equal("Gesamtergebnis<br/>Ergebnis 1-3: 5<br/>Ergebnis 4-7: 4", m.Ergebnis.ErgebnisInfo);
        }

        [Fact]
        public void Kategorisierung_KORegelnBegrenzenDieKategorie()
        {
            // Weighted, group 1-3 holds 10·5 + 1·4 = 54 of 55 points, which still gives 5 before
            // KO. The KO-flagged question 2 scored 4, not 5, so the group ends at 4.
            UebersichtModel k5 = Kategorisierung(
                new Antwort(1, 10, 5),
                new Antwort(2, 1, 4, false, true));
            Assert.Equal(5, k5.Ergebnis13.PunkteVorKO);
            Assert.Equal(4, k5.Ergebnis13.Punkte);
            Assert.Contains("(KO kein ausgez. bei 2.1)", k5.Ergebnis13.Info);

            // Question 2 has no KO flag here, yet its single point brings group 1-3 down to 1
            // despite 51 of 55 weighted points.
            UebersichtModel ungenuegend = Kategorisierung(
                new Antwort(1, 10, 5),
                new Antwort(2, 1, 1));
            Assert.Equal(1, ungenuegend.Ergebnis13.Punkte);
            Assert.Contains("(KO ungenügend)", ungenuegend.Ergebnis13.Info);
        }

        [Fact]
        public void Kategorisierung_UnbeantworteteFragen()
        {
            // optional und unbeantwortet: zählt nicht; Pflicht ohne Punkte (null oder 0): nicht OK
            UebersichtModel optional = Kategorisierung(
                new Antwort(1, 1, 5),
                new Antwort(2, 1, null, true),
                new Antwort(5, 1, 5));
            // The unanswered optional question 2 is left out, so both groups score 5 and the
            // overall result is 5.
            Assert.True(optional.Ergebnis.OK);
            Assert.Equal(5, optional.Ergebnis.Punkte);

            UebersichtModel offen = Kategorisierung(
                new Antwort(1, 1, 5),
                new Antwort(5, 1, 0),
                new Antwort(6, 1, null));
            // Question 1 keeps group 1-3 OK, while question 5 (0 points) and question 6 (null)
            // leave group 4-7 not OK. The overall message counts all three answers of both groups,
            // and ErgebnisInfo then has no group lines.
            Assert.True(offen.Ergebnis13.OK);
            Assert.False(offen.Ergebnis47.OK);
            Assert.False(offen.Ergebnis.OK);
            Assert.Equal("3 Fragen, davon 2 nicht beantwortet!", offen.Ergebnis.InfoNotOK);
            Assert.Equal("Gesamtergebnis", offen.Ergebnis.ErgebnisInfo);
        }

        [Fact]
        public void Basisfragebogen_KriterienErfuelltOderNicht()
        {
            UebersichtModel erfuellt = new UebersichtModel(FragebogenSystem.BasisFragebogen);
            // In the basic questionnaire (first argument 0), one point marks a criterion as met.
            // With both required criteria met the overall Punkte is 99, and the unanswered
            // optional criterion 3 is not counted, hence "2 Kriterien".
            erfuellt.AddErgebnis(0, 1, 1, 1, false, false, "1");
            erfuellt.AddErgebnis(0, 2, 1, 1, false, false, "2");
            erfuellt.AddErgebnis(0, 3, 1, null, true, false, "3");
            erfuellt.Ergebnis.Combine(erfuellt.Ergebnis13, erfuellt.Ergebnis47);
            Assert.True(erfuellt.Ergebnis.OK);
            Assert.Equal(99, erfuellt.Ergebnis.Punkte);
            Assert.Contains("2 Kriterien erfüllt<br/>Kriterien für die Kategorisierung erfüllt!", erfuellt.Ergebnis.ErgebnisInfo);

            UebersichtModel offen = new UebersichtModel(FragebogenSystem.BasisFragebogen);
            // A required criterion with 0 points gives Punkte 0, not OK, and "1 aus 2" met.
            offen.AddErgebnis(0, 1, 1, 1, false, false, "1");
            offen.AddErgebnis(0, 2, 1, 0, false, false, "2");
            offen.Ergebnis.Combine(offen.Ergebnis13, offen.Ergebnis47);
            Assert.False(offen.Ergebnis.OK);
            Assert.Equal(0, offen.Ergebnis.Punkte);
            Assert.Contains("1 aus 2 Kriterien erfüllt<br/>Kriterien für die Kategorisierung nicht erfüllt!", offen.Ergebnis.ErgebnisInfo);

            // ein Kriterium mit 0 Punkten direkt gezählt: nicht erfüllt, auch bei der außergewöhnlichen Unterkunft
            BasisErgebnis basis = new BasisErgebnis(), basisGesamt = new BasisErgebnis();
            basis.Add(1, 0, false, false, "1");
            basisGesamt.Combine(basis, new BasisErgebnis());
            Assert.Equal(0, basisGesamt.Punkte);
            FragenErgebnisAU unterkunft = new FragenErgebnisAU(), unterkunftGesamt = new FragenErgebnisAU();
            unterkunft.Add(1, 0, false, false, "1");
            unterkunftGesamt.Combine(unterkunft, new FragenErgebnisAU());
            Assert.Equal(0, unterkunftGesamt.Punkte);
            Assert.Contains("Voraussetzung für außergewöhnliche Unterkunft nicht erfüllt!", unterkunftGesamt.ErgebnisInfo);
        }

        [Fact]
        public void Platzhalter_MitUndOhneLeerzeichen()
        {
            // Both spellings of the placeholder, with and without spaces inside the brackets,
            // become the title of theme "B".
            string thema = new OptionenThemaModel("B").Title;
            FragebogenHelper fbh = new FragebogenHelper("B", "Z");
            Assert.Equal("Urlaub am " + thema + ", " + thema, fbh.ReplacePlaceholder("Urlaub am [#Thema#], [# Thema #]"));
        }

        [Fact]
        public void PdfEnthaeltDieWerteDerDatenquellen()
        {
            LocalReport rep = new LocalReport();
            rep.DataSources.Add(new ReportDataSource("ReportModel", new List<FrageModel> {
                new FrageModel { FrageNr = "3.1", Frage = "Zimmer (hell)", Gewicht = 2 } }));

            byte[] pdf = PDFHelper.GetResponsePDF(rep);

            // Code page 1252 maps each byte to one character, so the PDF's ASCII text can be
            // searched as a string.
            string text = Encoding.GetEncoding(1252).GetString(pdf);
            Assert.StartsWith("%PDF-", text);
            // The data source name appears in brackets and each field as Name=Value, with the
            // parentheses of "Zimmer (hell)" escaped by backslashes as PDF string literals
            // require. A null report gives null.
            Assert.Contains("[ReportModel]", text);
            Assert.Contains("FrageNr=3.1", text);
            Assert.Contains("Frage=Zimmer \\(hell\\)", text);
            Assert.Null(PDFHelper.GetResponsePDF(null));
        }
    }
}
