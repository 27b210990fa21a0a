/*
 * Builds report-viewer reports for Kategorisierung and Spezialisierung results and for their
 * questionnaires, and renders them to PDF streams. Each builder loads data through the shared
 * Service, picks an embedded RDLC by topic or system, and fills in logos, a signature image and
 * the result text. It then adds data sources in a fixed order, resets the option counter and hooks
 * SubReportOptionenProcessingEventHandler. During rendering that handler supplies each
 * sub-report's data, picking a branch by the sub-report path and pairing option lists with
 * questions through instance counters. The Stream methods pass a builder's report to
 * PDFHelper.GetResponsePDF.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Drawing.Imaging;
using Microsoft.Reporting.WebForms;


namespace JalreRex.PelnoVel.Kategorisierung.Service.Reports {
    /// <summary>
    /// Holds the Service used for every read and for logging, and the counters and cached questions
    /// that the sub-report handler shares across calls on this instance.
    /// </summary>
    public class KategorisierungReports {
        Service srv;
        public KategorisierungReports(Service srv) {
            this.srv = srv;
        }

        /// <summary>
        /// Loads the question report for one Kategorisierung, selects the layout by Thema and
        /// returns an unrendered report. fName is set only on success; on any exception the error
        /// is logged and null is returned.
        /// </summary>
        public LocalReport CreateKategorisierungReport(Guid kategorisierungID, ref string fName)
        {
            try
            {
                LocalReport rep = new LocalReport();

                KategorisierungsFragen KF = new KategorisierungsFragen(this.srv, kategorisierungID);
                UebersichtModel kh = KF.GetFragenReport();

                // Thema "A" and "U" each get their own layout, and every other value uses the
                // generic Report.rdlc.
                if(kh.Kategorisierung.Thema == "A"){
                    rep.ReportEmbeddedResource = "JalreRex.PelnoVel.Kategorisierung.Service.Reports.ReportAH.rdlc";
                } else if (kh.Kategorisierung.Thema == "U") {
                    rep.ReportEmbeddedResource = "JalreRex.PelnoVel.Kategorisierung.Service.Reports.ReportAU.rdlc";
                }else{
                    rep.ReportEmbeddedResource = "JalreRex.PelnoVel.Kategorisierung.Service.Reports.Report.rdlc";
                }
                // The Kategorisierung flag on the model picks the header logo: PelnoVel when true,
                // LK otherwise.
                if (kh.Kategorisierung.Kategorisierung)
                {
                    kh.Kategorisierung.TopImage = ImageHelper.GetImageFromFile("~/Images/LogoPelnoVel.jpg");
                }
                else
                {
                    kh.Kategorisierung.TopImage = ImageHelper.GetImageFromFile("~/Images/LogoLK.jpg");
                }

                // The signature image comes from the service's work path, named "k" plus the ID,
                // e.g. k{guid}.png.
                kh.Kategorisierung.SignImage = ImageHelper.GetImageFromFile(Path.Combine(this.srv.WorkPath, string.Format("k{0}.png", kategorisierungID)), false);
                kh.Kategorisierung.GesamtErgebnis = kh.Ergebnis.ErgebnisInfo;
                fName = "Kategorisierung" + kh.Kategorisierung.Kennziffer + ".pdf";

                List<KategorisierungenModel> Uebersicht = new List<KategorisierungenModel>();
                // The report's header data set expects a list, so the single model is wrapped in a
                // one-item list.
                Uebersicht.Add(kh.Kategorisierung);
                // The running option index starts at 0 for each new report, as in the questionnaires.
                currentOption = 0;

                // The order of these Add calls matters, because the sub-report handler reads
                // DataSources[0] as the header list and DataSources[1] as the question list.
                rep.DataSources.Add(new ReportDataSource("ReportKategorisierung", Uebersicht));
                rep.DataSources.Add(new ReportDataSource("ReportModel", kh.Fragen));
                rep.DataSources.Add(new ReportDataSource("FBTexteModel", kh.FBTexte));
                rep.SubreportProcessing += new SubreportProcessingEventHandler(SubReportOptionenProcessingEventHandler);

                return rep;
            }
            catch (Exception ex)
            {
                srv.InsertLog("KategorisierungReports.CreateKategorisierungReport", string.Format("Kateg.: {0}, Fehler: {1}", kategorisierungID, ex.Message));
                return null;
            }
        }

        /// <summary>
        /// Builds the report and renders it to PDF in memory; fName is filled by the builder.
        /// </summary>
        public Stream GetKategorisierungReport(Guid kategorisierungID, ref string fName)
        {
            LocalReport rep = CreateKategorisierungReport(kategorisierungID, ref fName);
            return new MemoryStream(PDFHelper.GetResponsePDF(rep));
        }

        /// <summary>
        /// Same pattern as the Kategorisierung report, but adds a second header image for the
        /// offer, the recommendations and the assignments, and has no FBTexteModel source.
        /// </summary>
        public LocalReport CreateSpezialisierungReport(Guid spezialisierungID, ref string fName)
        {
            try
            {
                LocalReport rep = new LocalReport();

                SpezialisierungsFragen SF = new SpezialisierungsFragen(this.srv, spezialisierungID);
                KriterienModel kh = SF.GetFragenReport();

                rep.ReportEmbeddedResource = "JalreRex.PelnoVel.Kategorisierung.Service.Reports.ReportSpezialisierung.rdlc";
                if (kh.Spezialisierung.Spezialisierung)
                {
                    kh.Spezialisierung.TopImage = ImageHelper.GetImageFromFile("~/Images/LogoPelnoVel.jpg");
                }
                else
                {
                    kh.Spezialisierung.TopImage = ImageHelper.GetImageFromFile("~/Images/LogoLK.jpg");
                }
                // Pads AngebotID to three digits in the image name: 7 gives spezR007.jpg, 42 gives
                // spezR042.jpg and 123 gives spezR123.jpg.
                if (kh.Spezialisierung.AngebotID < 10)
                {
                    kh.Spezialisierung.TopImage2 = ImageHelper.GetImageFromFile("~/Images/spezR00" + kh.Spezialisierung.AngebotID + ".jpg");
                }
                else if (kh.Spezialisierung.AngebotID < 100)
                {
                    kh.Spezialisierung.TopImage2 = ImageHelper.GetImageFromFile("~/Images/spezR0" + kh.Spezialisierung.AngebotID + ".jpg");
                }
                else if (kh.Spezialisierung.AngebotID >= 100)
                {
                    kh.Spezialisierung.TopImage2 = ImageHelper.GetImageFromFile("~/Images/spezR" + kh.Spezialisierung.AngebotID + ".jpg");
                }
                // The signature file uses an "s" prefix, e.g. s{guid}.png, to keep it apart from
                // the Kategorisierung signature.
                kh.Spezialisierung.SignImage = ImageHelper.GetImageFromFile(Path.Combine(this.srv.WorkPath, string.Format("s{0}.png", spezialisierungID)), false);
                kh.Spezialisierung.GesamtErgebnis = kh.Ergebnis.ErgebnisInfo;

                // The recommendations are stored on the header model, where the "Empfehlungen"
                // branch of the handler reads them as Spez[0].Empfehlungen.
                kh.Spezialisierung.Empfehlungen = new EmpfehlungenModel();
                kh.Spezialisierung.Empfehlungen.Empfehlungen = SF.GetEmpfehlungen();

                fName = "Spezialisierung" + kh.Spezialisierung.Kennziffer + ".pdf";

                List<SpezialisierungenModel> Uebersicht = new List<SpezialisierungenModel>();
                kh.Spezialisierung.Zuordnungen = SF.GetZuordnungen();
                Uebersicht.Add(kh.Spezialisierung);
                currentOption = 0;

                // Again the header list goes in first and the questions second, matching the
                // indexes the handler uses.
                rep.DataSources.Add(new ReportDataSource("ReportSpezialisierung", Uebersicht));
                rep.DataSources.Add(new ReportDataSource("ReportModel", kh.Fragen));
                rep.SubreportProcessing += new SubreportProcessingEventHandler(SubReportOptionenProcessingEventHandler);

 
                return rep;
            }
            catch (Exception ex)
            {
                srv.InsertLog("KategorisierungReports.CreateKategorisierungReport", string.Format("Kateg.: {0}, Fehler: {1}", spezialisierungID, ex.Message));
                return null;
            }
        }
        public Stream GetSpezialisierungReport(Guid spezialisierungID, ref string fName)
        {
            LocalReport rep = CreateSpezialisierungReport(spezialisierungID, ref fName);
            return new MemoryStream(PDFHelper.GetResponsePDF(rep));
        }

        /// <summary>
        /// Builds an unfilled questionnaire for a Kategorisierung model. "A" also loads member
        /// addresses and hut category titles into the model, "U" uses its own questionnaire, and
        /// any other Thema uses the generic questionnaire for the model's FragebogenID, Thema and
        /// Unterkunft.
        /// </summary>
        public LocalReport GetKategorisierungFragebogen(KategorisierungenModel k) {
            try {

                LocalReport rep = new LocalReport();
                FragebogenIF FB = null;
                if (k.Thema == "A") {
                    k.InitMitglAdressen(srv.ReadMitgliederAdressen(k.KategorisierungID));
                    k.InitKatTitles(srv.ReadHuettenKategorien());
                    rep.ReportEmbeddedResource = "JalreRex.PelnoVel.Kategorisierung.Service.Reports.FragebogenAH.rdlc";
                    FB = new AlmhuettenFragebogen(srv);
                } else if (k.Thema == "U") {
                    rep.ReportEmbeddedResource = "JalreRex.PelnoVel.Kategorisierung.Service.Reports.FragebogenAU.rdlc";
                    FB = new AUnterkunftFragebogen(srv);
                } else {
                    rep.ReportEmbeddedResource = "JalreRex.PelnoVel.Kategorisierung.Service.Reports.Fragebogen.rdlc";
                    FB = new KategorisierungFragebogen(this.srv, k.FragebogenID, k.Thema, k.Unterkunft);
                }
                // Every FragebogenIF result is cast to UebersichtModel here, so each of the three
                // questionnaire classes must return that type.
                UebersichtModel Uebersicht = (UebersichtModel)FB.GetKategorisierungFragebogen();
                if (k.Kategorisierung) {
                    k.TopImage = ImageHelper.GetImageFromFile("~/Images/LogoPelnoVel.jpg");
                }
                else {
                    k.TopImage = ImageHelper.GetImageFromFile("~/Images/LogoLK.jpg");
                }
                k.GesamtErgebnis = Uebersicht.Ergebnis.ErgebnisInfo;
                List<KategorisierungenModel> Kat = new List<KategorisierungenModel>();
                Kat.Add(k);
                currentOption = 0;

                rep.DataSources.Add(new ReportDataSource("ReportKategorisierung", Kat));
                rep.DataSources.Add(new ReportDataSource("ReportModel", Uebersicht.Fragen));
                rep.DataSources.Add(new ReportDataSource("FBTexteModel", Uebersicht.FBTexte));
                rep.SubreportProcessing += new SubreportProcessingEventHandler(SubReportOptionenProcessingEventHandler);

                return rep;
            }
            catch (Exception ex) {
                srv.InsertLog("KategorisierungReports.GetKategorisierungFragebogen", string.Format("Fehler: {0}", ex.Message));
                return null;
            }
        }
        /// <summary>
        /// Reads the questionnaire list from the service on every access; nothing is cached.
        /// </summary>
        private List<Fragebogen> Fragebogen {
            get {
                return srv.ReadFragebogen();
            }
        }
        /// <summary>
        /// Index into Mindestfragebogen for the next "MinK" sub-report; it is reset only when a
        /// "Mindestkriterien" sub-report loads new questions.
        /// </summary>
        int currentOptionSub = 0;
        /// <summary>
        /// Index into the main report's question list (DataSources[1]) for the next default option
        /// sub-report.
        /// </summary>
        int currentOption = 0;
        /// <summary>
        /// Base questionnaire questions loaded by the "Mindestkriterien" branch and then read by
        /// the "MinK" branch.
        /// </summary>
        List<FrageModel> Mindestfragebogen;

        /// <summary>
        /// Answers each sub-report request during rendering. Branches are tried in order on
        /// substrings of ReportPath, and the first match wins, so a path containing both "Report"
        /// and "Mindestkriterien" is handled as "Report". Paths that match none fall through to the
        /// default option-list block.
        /// </summary>
        private void SubReportOptionenProcessingEventHandler(object sender, SubreportProcessingEventArgs e) {

            // Supplies recommendation checkboxes only when the question named by the FrageID
            // parameter has a Spezial value. Any failure, such as a main report whose first data
            // source holds another list type or an unknown FrageID, leaves the list empty.
            if (e.ReportPath.Contains("Empfehlungen")) {
                List<EmpfehlungCheckboxes> Checkboxes = new List<EmpfehlungCheckboxes>();

                try {
                    LocalReport mainReport = (LocalReport)sender;
                    List<FrageModel> Optionen = (List<FrageModel>)mainReport.DataSources[1].Value;
                    List<SpezialisierungenModel> Spez = (List<SpezialisierungenModel>)mainReport.DataSources[0].Value;

                    Guid FrageID = Guid.Parse(e.Parameters["FrageID"].Values[0]);
                    FrageModel FM = Optionen.Where(a => a.FrageID == FrageID).FirstOrDefault();

                    if (FM.Spezial.HasValue) {
                        EmpfehlungenModel Spezialisierungen = Spez[0].Empfehlungen;
                        Checkboxes = Spezialisierungen.Empfehlungen;
                    }
                } catch {
                }
                e.DataSources.Add(new ReportDataSource("Checkboxes", Checkboxes));
                return;
            }

            // Builds one member-business row for a question flagged IsSubReport2, linking it to
            // the Spezialisierung whose ID matches the main report's header model. Errors yield an
            // empty data set.
            if (e.ReportPath.Contains("Mitgliedsbetrieb")) {
                List<MitgliedsbetriebModel> Checkboxes = new List<MitgliedsbetriebModel>();

                try {
                    LocalReport mainReport = (LocalReport)sender;
                    List<FrageModel> Optionen = (List<FrageModel>)mainReport.DataSources[1].Value;
                    List<SpezialisierungenModel> S = (List<SpezialisierungenModel>)mainReport.DataSources[0].Value;

                    Guid FrageID = Guid.Parse(e.Parameters["FrageID"].Values[0]);
                    FrageModel FM = Optionen.Where(a => a.FrageID == FrageID).FirstOrDefault();

                    if (FM.IsSubReport2) {
                        MitgliedsbetriebModel sp = new MitgliedsbetriebModel(FM);
                        sp.Spezialisierung = this.Spezialisierungen.Where(w => w.SpezialisierungID == S[0].SpezialisierungID).FirstOrDefault();

                        Checkboxes.Add(sp);
                    }
                } catch {
                }
                e.DataSources.Add(new ReportDataSource("MitgliedsbetriebDataSet", Checkboxes));
                return;
            }

            // Reloads the basis questions for the first Kategorisierung in the main report's
            // header list and hands them to the nested report. This branch has no try block, so
            // failures propagate to the renderer.
            if (e.ReportPath.Contains("Report")) {
                LocalReport mainReport = (LocalReport)sender;
                List<KategorisierungenModel> k = (List<KategorisierungenModel>)mainReport.DataSources[0].Value;
                KategorisierungsFragen FB = new KategorisierungsFragen(this.srv, k.Select(a => a.KategorisierungID).FirstOrDefault());
                UebersichtModel Uebersicht = FB.GetBasisFragenReport();

                e.DataSources.Add(new ReportDataSource("ReportModel", Uebersicht.Fragen));
                e.DataSources.Add(new ReportDataSource("FBTexteModel", Uebersicht.FBTexte));
                return;
            }

            // Looks up the questionnaire with the BasisFragebogen system ID. If one is found, its
            // questions are loaded and cached for the following "MinK" sub-reports; otherwise
            // control falls through to the later checks.
            if (e.ReportPath.Contains("Mindestkriterien")) {
                FragebogenIF FB = null;

                Guid? FbID = this.Fragebogen.Where(a => a.SystemID == FragebogenSystem.BasisFragebogen)
                    .Select(b => b.FragebogenID).FirstOrDefault();
                if (FbID != null) {

                    FB = new BasisFragebogen(this.srv, (Guid)FbID);

                    UebersichtModel Uebersicht = (UebersichtModel)FB.GetKategorisierungFragebogen();
                    Mindestfragebogen = Uebersicht.Fragen;
                    // the "MinK" sub-reports pair with the newly loaded questions from the start
                    currentOptionSub = 0;

                    e.DataSources.Add(new ReportDataSource("ReportModel", Uebersicht.Fragen));
                    e.DataSources.Add(new ReportDataSource("FBTexteModel", Uebersicht.FBTexte));
                    return;
                }
            }

            // Pairs each "MinK" call with the next cached basis question by position. If that
            // question's ID differs from SubFrageID, an empty list is returned but the index still
            // advances. Once the index passes the end, every later call also gets an empty list.
            if (e.ReportPath.Contains("MinK")) {
                List<BewertungModel> options = null;
                try {
                    List<FrageModel> Optionen = Mindestfragebogen;
                    if (Optionen.Count > currentOptionSub) {
                        options = Optionen[currentOptionSub].Optionen;

                        string FragenID = e.Parameters["SubFrageID"].Values[0];
                        if (Optionen[currentOptionSub].FrageID != Guid.Parse(FragenID)) {
                            options = new List<BewertungModel>();
                        }
                        currentOptionSub++;
                    }
                } catch {

                }
                // An exception or an exhausted index leaves options null, so an empty list is
                // always supplied and the sub-report never lacks its data set.
                if (options == null) {
                    options = new List<BewertungModel>();
                }

                e.DataSources.Add(new ReportDataSource("ReportBewertung", options));
                return;
            }



            {
                List<BewertungModel> options = null;

                try {

                    // Default case, the same positional pairing as "MinK" but over the main
                    // report's questions. For example, with three questions the first call uses
                    // index 0 and yields its Optionen if the FrageID matches, then the counter
                    // moves to 1. A fourth call gets an empty list.
                    LocalReport cDashboard = (LocalReport)sender;
                    List<FrageModel> Optionen = (List<FrageModel>)cDashboard.DataSources[1].Value;
                    if (Optionen.Count > currentOption) {
                        options = Optionen[currentOption].Optionen;

                        string FragenID = e.Parameters["FrageID"].Values[0];
                        if (Optionen[currentOption].FrageID != Guid.Parse(FragenID)) {
                            options = new List<BewertungModel>();
                        }
                        currentOption++;
                    }
                } catch { }

                if (options == null) {
                    options = new List<BewertungModel>();
                }

                e.DataSources.Add(new ReportDataSource("ReportBewertung", options));
            }
        }

        /// <summary>
        /// Loads the Kategorisierung, copies it into a new model, names the file by its Kennziffer
        /// and renders the questionnaire to PDF.
        /// </summary>
        public Stream GetKategorisierungFragebogen(Guid kategorisierungID, ref string fName)
        {
            KategorisierungsFragen KF = new KategorisierungsFragen(this.srv, kategorisierungID);
            
            KategorisierungenModel k = new KategorisierungenModel(KF.Kategorisierung);
            fName = "Kategorisierung" + KF.Kategorisierung.Kennziffer + ".pdf";
            LocalReport rep = GetKategorisierungFragebogen(k);
            return new MemoryStream(PDFHelper.GetResponsePDF(rep));
        }

  
        /// <summary>
        /// Builds an unfilled Spezialisierung questionnaire with a single layout. The system number
        /// picks the question source, and the recommendations and assignments come from the master
        /// data for the model's AngebotID.
        /// </summary>
        public LocalReport GetSpezialisierungFragebogen(SpezialisierungenModel k)
        {
            try
            {
                LocalReport rep = new LocalReport();
                FragebogenIF FB = null;
                KriterienModel kh;

                rep.ReportEmbeddedResource = "JalreRex.PelnoVel.Kategorisierung.Service.Reports.FragebogenSpezial.rdlc";


                // 1001 selects BioFragebogen, while 1010 and every other value select
                // VitalFragebogen.
                switch (k.FBSystem)
                {
                    case 1001:
                        FB = new BioFragebogen(this.srv, k.FragebogenID);
                        break;
                    case 1010:
                        FB = new VitalFragebogen(this.srv, k.FragebogenID);
                        break;
                    default:
                        FB = new VitalFragebogen(this.srv, k.FragebogenID);
                        break;
                }

                kh = (KriterienModel)FB.GetKategorisierungFragebogen();

                // Unlike the result report, the blank questionnaire always uses the PelnoVel logo.
                k.TopImage = ImageHelper.GetImageFromFile("~/Images/LogoPelnoVel.jpg");
                if (k.AngebotID < 10)
                {
                    k.TopImage2 = ImageHelper.GetImageFromFile("~/Images/spezR00" + k.AngebotID + ".jpg");
                }
                else if (k.AngebotID < 100)
                {
                    k.TopImage2 = ImageHelper.GetImageFromFile("~/Images/spezR0" + k.AngebotID + ".jpg");
                }
                else if (k.AngebotID >= 100)
                {
                    k.TopImage2 = ImageHelper.GetImageFromFile("~/Images/spezR" + k.AngebotID + ".jpg");
                }
                // A blank questionnaire has no computed result, so the fixed label "Ergebnis"
                // stands in the result field.
                k.GesamtErgebnis = "Ergebnis";
                k.Empfehlungen = new EmpfehlungenModel();
                try
                {
                    // Lists every recommendation for the offer, ordered by Nummer and all
                    // unchecked. A read failure is swallowed and leaves the recommendations as the
                    // new EmpfehlungenModel holds them.
                    k.Empfehlungen.Empfehlungen = this.srv.ReadEmpfehlungen().Where(a => a.AngebotID == k.AngebotID).OrderBy(d => d.Nummer).Select(b => new EmpfehlungCheckboxes { Empfehlung = b, Check = false }).ToList();
                }
                catch
                {
                }
                try
                {
                    List<SpezialisierungZuordnung> LSZ = this.srv.ReadSpezialisierungZuordnung(k.SpezialisierungID);
                    // Marks an assignment as checked when the Spezialisierung's stored assignments
                    // contain its ID. A failure leaves Zuordnungen unchanged.
                    k.Zuordnungen = this.srv.ReadZuordnung().Where(a => a.AngebotID == k.AngebotID).OrderBy(d => d.Nummer)
                            .Select(b => new ZuordnungCheckboxes 
                            { 
                                Zuordnung = b, 
                                Check = LSZ.Where(c => c.ZuordnungID == b.ID).Count() > 0
                            }).ToList();
                }
                catch
                {
                }

                List<SpezialisierungenModel> Kat = new List<SpezialisierungenModel>();
                Kat.Add(k);
                currentOption = 0;

                // Same data source order as the other Spezialisierung report, so index 0 is the
                // header list and index 1 is the questions.
                rep.DataSources.Add(new ReportDataSource("ReportSpezialisierung", Kat));
                rep.DataSources.Add(new ReportDataSource("ReportModel", kh.Fragen));

                rep.SubreportProcessing += new SubreportProcessingEventHandler(SubReportOptionenProcessingEventHandler);

                return rep;
            }
            catch (Exception ex)
            {
                srv.InsertLog("KategorisierungReports.GetKategorisierungFragebogen", string.Format("Fehler: {0}", ex.Message));
                return null;
            }

        }

        /// <summary>
        /// Reads all Spezialisierungen from the service on every access, once per
        /// "Mitgliedsbetrieb" match.
        /// </summary>
        private List<Spezialisierungen> Spezialisierungen {
            get {
                return srv.ReadSpezialisierungen();
            }
        }

        /// <summary>
        /// Loads the Spezialisierung, copies it into a model, names the file by its Kennziffer and
        /// renders the questionnaire to PDF.
        /// </summary>
        public Stream GetSpezialisierungFragebogen(Guid spezialisierungID, ref string fName)
        {
            SpezialisierungsFragen SF = new SpezialisierungsFragen(this.srv, spezialisierungID);
            SpezialisierungenModel k = new SpezialisierungenModel(SF.Spezialisierung);
            fName = "Spezialisierung" + SF.Spezialisierung.Kennziffer + ".pdf";
            LocalReport rep = GetSpezialisierungFragebogen(k);
            return new MemoryStream(PDFHelper.GetResponsePDF(rep));
        }

    }
    /// <summary>
    /// Renders a built LocalReport to PDF bytes.
    /// </summary>
    public class PDFHelper
{
    public static byte[] GetResponsePDF(LocalReport report) {
        // A builder that failed returns null, and that null is passed straight through here
        // instead of being rendered.
        if (report == null) {
            return null;
        }
        // Refresh makes the report process its current data sources before rendering.
        report.Refresh();
        String mimeType;
        String encoding;
        String extension;
        String[] streams;
        Microsoft.Reporting.WebForms.Warning[] warnings;

        String deviceinfo =
            @"<DeviceInfo>
              <ColorDepth>32</ColorDepth>
              <DpiX>600</DpiX>
              <DpiY>600</DpiY>
              <OutputFormat>PDF</OutputFormat>
              <PageWidth>{0}in</PageWidth>
              <PageHeight>{1}in</PageHeight>
              <MarginTop>{2}in</MarginTop>
              <MarginLeft>{2}in</MarginLeft>
              <MarginRight>{2}in</MarginRight>
              <MarginBottom>{2}in</MarginBottom>
            </DeviceInfo>";
        System.Globalization.CultureInfo tempculture = System.Globalization.CultureInfo.GetCultureInfo("de-at");
        // The placeholders are filled as {0} page width 8.19, {1} page height 11.622 and {2} 0.0
        // for all four margins, formatted with the de-at culture.
        deviceinfo = string.Format(tempculture, deviceinfo, 8.19, 11.622, 0.0);
 
        return report.Render("PDF", deviceinfo, out mimeType, out encoding, out extension, out streams, out warnings);
    }
}
}
