/*
 * Drives the questionnaire for one categorization identified by KategorisierungID. Liste shows the
 * overview, Frage shows one question and stores the posted answer, Gruppe jumps to a question
 * group, and Report and Fragebogen return PDFs. Each action builds a fresh KategorisierungsFragen
 * from the service and the ID, and the chosen questionnaire type travels between requests as the
 * Fragebogenart route value. A missing ID always leads back to the categorization index.
 */
using System;
using System.Web;
using System.Web.Mvc;

using JalreRex.PelnoVel.Kategorisierung.Service;
using JalreRex.PelnoVel.Kategorisierung.Service.Reports;

using JalreRex.PelnoVel.Kategorisierung.MVC.Models.Fragebogen;


namespace JalreRex.PelnoVel.Kategorisierung.MVC.Controllers
{
    public class FragebogenController : BaseController
    {
        /// <summary>
        /// Has no view of its own; with an ID it forwards to the overview list.
        /// </summary>
        public ActionResult Index(System.Guid? KategorisierungID)
        {
            if (!KategorisierungID.HasValue)
                return RedirectToAction("Index", "Kategorisierung");

            return RedirectToAction("Liste", new { KategorisierungID = KategorisierungID });

        }

        [Authorize]
        public ActionResult Frage(System.Guid? KategorisierungID, System.Guid? FrageID, int? Fragebogenart)
        {
            if (!KategorisierungID.HasValue)
                return RedirectToAction("Index", "Kategorisierung");

            KategorisierungsFragen kFragen = new KategorisierungsFragen(Service, KategorisierungID.Value);

            if (!kFragen.Kategorisierung.Kategorisierung)
                VH.Title = VH.TitelBeratung;

            // A categorization whose basic requirements are not met is forced onto the basic
            // questionnaire, whatever type was requested. For example, Kategorisierung true and
            // Basisvoraussetzung false with Fragebogenart 2 still gets Basisfragebogen. Otherwise
            // a given type is applied, and without one the type is left unchanged.
            if (kFragen.Kategorisierung.Kategorisierung && !kFragen.Kategorisierung.Basisvoraussetzung)
                kFragen.Fragebogenart = FragebogenArt.Basisfragebogen;
            else
            {
                if (Fragebogenart.HasValue)
                    kFragen.Fragebogenart = Fragebogenart.Value;
            }

            FrageModel f = null;

            // Without a question ID the questionnaire starts at its first question.
            if (FrageID.HasValue)
                f = kFragen.GetFrage(FrageID.Value);
            else
                f = kFragen.GetErsteFrage();

            if (f == null)
                return RedirectToAction("Index", "Kategorisierung");

            // Only the owner of the categorization gets AllowEdit; VH.PelnoVelUser was filled by
            // determineLogin before the action ran.
            f.AllowEdit = (kFragen.Kategorisierung.UserID == VH.PelnoVelUser.User.UserID); 

            ViewBag.FrageInfo = new FrageInfoModel(kFragen.Kategorisierung);

            return View(f);
        }

        [HttpPost]
        public ActionResult Frage(FrageModel m)
        {
            try
            {
                if (m == null)
                    return RedirectToAction("Index", "Kategorisierung");

                if(m.KategorisierungID == Guid.Empty)
                    return RedirectToAction("Index", "Kategorisierung");

                KategorisierungsFragen kFragen = new KategorisierungsFragen(Service, m.KategorisierungID);
                // The posted type is applied before processing, so the answer is handled against
                // the questionnaire the user was on.
                kFragen.Fragebogenart = m.Fragebogenart;

                // An accepted answer moves on to NextFrage, or to the list when there is none;
                // otherwise the same question is shown again. Every redirect carries Fragebogenart
                // so the type survives.
                if (kFragen.ProcessResponse(m))
                {
                    if (m.NextFrage.HasValue == true)
                        return RedirectToAction("Frage", new { KategorisierungID = m.KategorisierungID, FrageID = m.NextFrage, Fragebogenart = m.Fragebogenart });
                    else
                        return RedirectToAction("Liste", new { KategorisierungID = m.KategorisierungID, Fragebogenart = m.Fragebogenart});
                }
                return RedirectToAction("Frage", new { KategorisierungID = m.KategorisierungID, FrageID = m.FrageID, Fragebogenart = m.Fragebogenart });
            }
            catch { }

            // Any exception ends here with a redirect to Frage without route values, which GET
            // Frage turns into a redirect to the categorization index when no ID reaches it.
            return RedirectToAction("Frage");
        }

        /// <summary>
        /// Grp is not nullable, so a request without it fails in model binding before the action
        /// runs.
        /// </summary>
        [Authorize]
        public ActionResult Gruppe(System.Guid? KategorisierungID, int Grp)
        {
            if (!KategorisierungID.HasValue)
                return RedirectToAction("Index", "Kategorisierung");

            KategorisierungsFragen kFragen = new KategorisierungsFragen(Service, KategorisierungID.Value);

            Fragen f = kFragen.GetFrageGruppe(Grp);
            if (f == null)
                return RedirectToAction("Index", "Kategorisierung");

            // Fragebogenart is not passed on, so Frage chooses the type as it does when none is
            // given.
            return RedirectToAction("Frage", new { KategorisierungID = KategorisierungID, FrageID = f.FrageID });
        }

        [Authorize]
        public ActionResult Liste(System.Guid? KategorisierungID, int? Fragebogenart)
        {
            if (!KategorisierungID.HasValue)
                return RedirectToAction("Index", "Kategorisierung");

            KategorisierungsFragen kFragen = new KategorisierungsFragen(Service, KategorisierungID.Value);

            if (!kFragen.Kategorisierung.Kategorisierung)
                VH.Title = VH.TitelBeratung;

            // This applies the same type rule as Frage, so the list and the question pages agree
            // on the questionnaire shown.
            if (kFragen.Kategorisierung.Kategorisierung && !kFragen.Kategorisierung.Basisvoraussetzung)
                kFragen.Fragebogenart = FragebogenArt.Basisfragebogen;
            else
            {
                if (Fragebogenart.HasValue)
                    kFragen.Fragebogenart = Fragebogenart.Value;
            }

            UebersichtModel model = kFragen.GetFragenUebersicht();

            return View(model);
        }

        [Authorize]
        public ActionResult Report(System.Guid? KategorisierungID)
        {
            if (!KategorisierungID.HasValue)
                return RedirectToAction("Index", "Kategorisierung");

            try
            {
                string fileName = null;
                // The report builder fills fileName through the ref parameter, and that becomes
                // the download name. On any exception the message goes to the console and the user
                // returns to the list.
                FileStreamResult fileStreamResult = new FileStreamResult(new KategorisierungReports(Service).GetKategorisierungReport(KategorisierungID.Value, ref fileName), "application/pdf");

                fileStreamResult.FileDownloadName = fileName;
                return fileStreamResult;
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return RedirectToAction("Liste", new { KategorisierungID = KategorisierungID });

        }

        [Authorize]
        public ActionResult Fragebogen(System.Guid? KategorisierungID)
        {
            if (!KategorisierungID.HasValue)
                return RedirectToAction("Index", "Kategorisierung");

            try
            {
                string fileName = null;
                // Same pattern as Report, but delivers the questionnaire PDF.
                FileStreamResult fileStreamResult = new FileStreamResult(new KategorisierungReports(Service).GetKategorisierungFragebogen(KategorisierungID.Value, ref fileName), "application/pdf");

                fileStreamResult.FileDownloadName = fileName;
                return fileStreamResult;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return RedirectToAction("Liste", new { KategorisierungID = KategorisierungID });


        }
    }
}
