/*
 * Runs a step-by-step questionnaire for one specialisation. Every action builds a new
 * SpezialisierungsFragen from the specialisation ID, uses it to load or save a question, and then
 * redirects to the next step. The GET Frage action shows one question, but a question with a
 * Spezial marker is sent on to the Empfehlungen or Mitgliedsbetrieb screen. Each POST passes the
 * answer to ProcessResponse and then continues with NextFrage, falls back to the Liste overview,
 * or shows the same question again. Gruppe jumps to a question by group number, and Report,
 * ReportMV and Fragebogen stream PDFs. A missing or empty ID sends the user back to the
 * specialisation index.
 */
namespace JalreRex.PelnoVel.Kategorisierung.MVC.Controllers
{
    using JalreRex.PelnoVel.Kategorisierung.MVC.Models.Kriterien;
    using JalreRex.PelnoVel.Kategorisierung.Service;
    using JalreRex.PelnoVel.Kategorisierung.Service.Reports;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.Mvc;

    public class KriterienController : BaseController
    {
        //
        // GET: /Kriterien/

        public ActionResult Index(Guid? SpezialisierungID)
        {

            // Without an ID there is nothing to load, so the user goes to the specialisation list.
            // With an ID, the entry point is always the overview, never a single question.
            if(!SpezialisierungID.HasValue)
            {
                return RedirectToAction("Index", "Spezialisierung");
            }

            return RedirectToAction("Liste", new { SpezialisierungID = SpezialisierungID });

        }

        [Authorize]
        public ActionResult Frage(Guid? SpezialisierungID, Guid? FrageID)
        {
            if(!SpezialisierungID.HasValue)
            {
                return RedirectToAction("Index", "Spezialisierung");
            }

            // Question state is not kept between requests: each call rebuilds it from the ID
            // alone.
            SpezialisierungsFragen fragen = new SpezialisierungsFragen(Service, SpezialisierungID.Value);

            FrageModel Model = null;

            // A FrageID arrives from the redirects of the POST actions or from Gruppe. Without
            // one, the questionnaire starts at its first question.
            if(FrageID.HasValue)
            {
                Model = fragen.GetFrage(FrageID.Value);
            }
            else
            {
                Model = fragen.GetErsteFrage();
            }


            // A null model has nothing to render, so the user goes back to the specialisation
            // index instead of getting an error page.
            if (Model == null)
            {
                return RedirectToAction("Index", "Spezialisierung");
            }


            // The Frage view does not render special questions. The stored number is cast to
            // FrageSpezial and sent on as an int route value, so the target action can bind its
            // Spezial parameter. MitgliedsBetriebsNr goes to Mitgliedsbetrieb, and the other four
            // listed values go to Empfehlungen. Any other number falls through, and the question
            // is shown as usual. The route uses the model's KategorisierungID as
            // SpezialisierungID.
            if (Model.Spezial.HasValue)
            {
                FrageSpezial frageSpezial = (FrageSpezial)Model.Spezial;

                switch (frageSpezial)
                {
                    case FrageSpezial.MitBeratungsbedarf:
                        return RedirectToAction("Empfehlungen", new { SpezialisierungID = Model.KategorisierungID, FrageID = Model.FrageID, Spezial = (int)Model.Spezial });

                    case FrageSpezial.MitgliedsBetriebsNr:
                        return RedirectToAction("Mitgliedsbetrieb", new { SpezialisierungID = Model.KategorisierungID, FrageID = Model.FrageID, Spezial = (int)Model.Spezial });

                    case FrageSpezial.Ablehnung:
                        return RedirectToAction("Empfehlungen", new { SpezialisierungID = Model.KategorisierungID, FrageID = Model.FrageID, Spezial = (int)Model.Spezial });

                    case FrageSpezial.Empfehlungen:
                        return RedirectToAction("Empfehlungen", new { SpezialisierungID = Model.KategorisierungID, FrageID = Model.FrageID, Spezial = (int)Model.Spezial });

                    case FrageSpezial.Gruppe:
                        return RedirectToAction("Empfehlungen", new { SpezialisierungID = Model.KategorisierungID, FrageID = Model.FrageID, Spezial = (int)Model.Spezial });
                }

            }


            // The model can be edited only when the logged-in user's ID equals the UserID of the
            // specialisation.
            Model.AllowEdit = fragen.Spezialisierung.UserID == VH.PelnoVelUser.User.UserID;

            ViewBag.FrageInfo = new FrageInfoModel(fragen.Spezialisierung);

            // The specialisation's flag chooses between the two page titles. Every action that
            // renders a view repeats this step.
            if (fragen.Spezialisierung.Spezialisierung)
            {
                VH.Title = VH.TitelSpezialisierung;
            }
            else
            {
                VH.Title = VH.TitelBeratungSpez;
            }

            return View(Model);
        }

        [HttpPost]
        public ActionResult Frage(FrageModel m)
        {
            try
            {
                // A null model or an empty KategorisierungID means the form carried no
                // specialisation to store the answer under.
                if (m == null)
                {
                    return RedirectToAction("Index", "Spezialisierung");
                }

                if (m.KategorisierungID == Guid.Empty)
                {
                    return RedirectToAction("Index", "Spezialisierung");
                }

                SpezialisierungsFragen fragen = new SpezialisierungsFragen(Service, m.KategorisierungID);

                // NextFrage is read after ProcessResponse, so its value at that point decides
                // where to go. If processing returns true and NextFrage is set, that question
                // follows. If it returns true and NextFrage is empty, the Liste overview follows.
                // If it returns false, the same FrageID is shown again.
                if (fragen.ProcessResponse(m))
                {
                    if (m.NextFrage.HasValue)
                    {
                        return RedirectToAction("Frage", new { SpezialisierungID = m.KategorisierungID, FrageID = m.NextFrage });
                    }
                    return RedirectToAction("Liste", new { SpezialisierungID = m.KategorisierungID });
                }
                else
                {
                    return RedirectToAction("Frage", new { SpezialisierungID = m.KategorisierungID, FrageID = m.FrageID });

                }
            }
            catch
            {
                // Any exception ends in a redirect to Frage that passes no route values of its
                // own.
                return RedirectToAction("Frage");
            }

        }

        [Authorize]
        public ActionResult Empfehlungen(Guid SpezialisierungID, Guid FrageID, int Spezial)
        {
            SpezialisierungsFragen fragen = new SpezialisierungsFragen(Service, SpezialisierungID);
            // If the FrageID does not yield a question for this specialisation, there is nothing
            // to show.
            FrageModel m = fragen.GetFrage(FrageID);

            if (m == null)
            {
                return RedirectToAction("Index", "Spezialisierung");
            }

            ViewBag.FrageInfo = new FrageInfoModel(fragen.Spezialisierung);


            // The recommendation screen wraps the question model. Its list comes from the same
            // SpezialisierungsFragen instance that loaded the question.
            EmpfehlungenModel Model = new EmpfehlungenModel(m);

            Model.AllowEdit = fragen.Spezialisierung.UserID == VH.PelnoVelUser.User.UserID;

            Model.Empfehlungen = fragen.GetEmpfehlungen();

            if (fragen.Spezialisierung.Spezialisierung)
            {
                VH.Title = VH.TitelSpezialisierung;
            }
            else
            {
                VH.Title = VH.TitelBeratungSpez;
            }

            return View(Model);
        }

        [HttpPost]
        public ActionResult Empfehlungen(EmpfehlungenModel m)
        {

            try
            {
                if (m == null)
                {
                    return RedirectToAction("Index", "Spezialisierung");
                }

                if (m.KategorisierungID == Guid.Empty)
                {
                    return RedirectToAction("Index", "Spezialisierung");
                }

                SpezialisierungsFragen fragen = new SpezialisierungsFragen(Service, m.KategorisierungID);

                // The recommendation choices are processed first. The same model then goes through
                // the usual ProcessResponse, so navigation after this screen matches the Frage
                // POST.
                fragen.ProcessEmpfehlungResponse(m);

                if (fragen.ProcessResponse(m))
                {
                    if (m.NextFrage.HasValue)
                    {
                        return RedirectToAction("Frage", new { SpezialisierungID = m.KategorisierungID, FrageID = m.NextFrage });
                    }
                    return RedirectToAction("Liste", new { SpezialisierungID = m.KategorisierungID });
                }
                else
                {
                    return RedirectToAction("Frage", new { SpezialisierungID = m.KategorisierungID, FrageID = m.FrageID });
                }
            }
            catch
            {
                return RedirectToAction("Frage");
            }

        }

        [Authorize]
        public ActionResult Mitgliedsbetrieb(Guid SpezialisierungID, Guid FrageID, int spezial)
        {
            SpezialisierungsFragen fragen = new SpezialisierungsFragen(Service, SpezialisierungID);
            // This GetFrage overload also receives the Spezial number that was forwarded from GET
            // Frage.
            FrageModel m = fragen.GetFrage(FrageID, spezial);

            if (m == null)
            {
                return RedirectToAction("Index", "Spezialisierung");
            }

            ViewBag.FrageInfo = new FrageInfoModel(fragen.Spezialisierung);

            MitgliedsbetriebModel Model = new MitgliedsbetriebModel(m);

            Model.Spezialisierung = fragen.Spezialisierung;

            // Here editing needs two things: ownership, and a status that
            // StatusBearbeitung.AllowEdit allows.
            Model.AllowEdit = fragen.Spezialisierung.UserID == VH.PelnoVelUser.User.UserID && StatusBearbeitung.AllowEdit(fragen.Spezialisierung.Status);

            if (fragen.Spezialisierung.Spezialisierung)
            {
                VH.Title = VH.TitelSpezialisierung;
            }
            else
            {
                VH.Title = VH.TitelBeratungSpez;
            }

            return View(Model);
        }

        [Authorize]
        [HttpPost]
        public ActionResult Mitgliedsbetrieb(MitgliedsbetriebModel m)
        {
            try
            {
                if (m == null)
                {
                    return RedirectToAction("Index", "Spezialisierung");
                }

                if (m.KategorisierungID == Guid.Empty)
                {
                    return RedirectToAction("Index", "Spezialisierung");
                }

                SpezialisierungsFragen fragen = new SpezialisierungsFragen(Service, m.KategorisierungID);

                // The list is read once into a local variable. Each read of the Spezialisierungen
                // property calls the service again, so the entry changed below must belong to the
                // same list that WriteSpezialisierungen receives.
                var Spezis = Spezialisierungen;

                var Spezi = Spezis.Where(w => w.SpezialisierungID == m.Spezialisierung.SpezialisierungID).FirstOrDefault();

                // If no entry matches the ID, the list is still written back, just unchanged.
                if(Spezi != null)
                {
                    Spezi.MitgliedsNr = m.Spezialisierung.MitgliedsNr;
                }

                Service.WriteSpezialisierungen(Spezis);

                // The score comes only from whether a membership number is present. For example,
                // "123" (or even " ") gives Punkte 1, while null or "" gives 0.
                if(!string.IsNullOrEmpty(m.Spezialisierung.MitgliedsNr))
                {
                    m.Punkte = 1;
                }
                else
                {
                    m.Punkte = 0;
                }

                // Punkte is set before ProcessResponse, so the derived score is part of the
                // processed answer.
                if (fragen.ProcessResponse(m))
                {
                    if (m.NextFrage.HasValue)
                    {
                        return RedirectToAction("Frage", new { SpezialisierungID = m.KategorisierungID, FrageID = m.NextFrage });
                    }
                    return RedirectToAction("Liste", new { SpezialisierungID = m.KategorisierungID });
                }
                else
                {
                    return RedirectToAction("Frage", new { SpezialisierungID = m.KategorisierungID, FrageID = m.FrageID });
                }
            }
            catch
            {
                return RedirectToAction("Frage");
            }

        }

        [Authorize]
        public ActionResult Gruppe(Guid? SpezialisierungID, int Grp, byte? Sub)
        {
            if (!SpezialisierungID.HasValue)
            {
                return RedirectToAction("Index", "Spezialisierung");
            }

            SpezialisierungsFragen fragen = new SpezialisierungsFragen(Service, SpezialisierungID.Value);

            Fragen Frage = null;

            // Sub narrows the group lookup to a subgroup. Without it, only the group number Grp is
            // used.
            if (Sub.HasValue)
            {
                Frage = fragen.GetFrageGruppe(Grp, Sub.Value);
            }
            else
            {
                Frage = fragen.GetFrageGruppe(Grp);
            }

            if (Frage == null)
            {
                return RedirectToAction("Index", "Spezialisierung");
            }
            // This goes through GET Frage rather than straight to a view, so the Spezial
            // forwarding still applies to the question found.
            return RedirectToAction("Frage", new { SpezialisierungID = SpezialisierungID, FrageID = Frage.FrageID });
        }

        [Authorize]
        public ActionResult Liste(Guid? SpezialisierungID)
        {
            if (!SpezialisierungID.HasValue)
            {
                return RedirectToAction("Index", "Spezialisierung");
            }

            SpezialisierungsFragen fragen = new SpezialisierungsFragen(Service, SpezialisierungID.Value);

            // This title is always overwritten by the branch below before the view renders.
            VH.Title = "Spezialisierung";

            KriterienModel Model = fragen.GetFragenUebersicht();

            if(fragen.Spezialisierung.Spezialisierung)
            {
                VH.Title = VH.TitelSpezialisierung;
            }
            else
            {
                VH.Title = VH.TitelBeratungSpez;
            }

            return View(Model);
        }

        [Authorize]
        public ActionResult Report(Guid? SpezialisierungID)
        {
            if (!SpezialisierungID.HasValue)
            {
                return RedirectToAction("Index", "Spezialisierung");
            }

            try
            {
                string Filename = null;


                // GetSpezialisierungReport returns the PDF stream and also fills Filename through
                // ref. That name becomes the download file name.
                var ReportFile = new KategorisierungReports(Service).GetSpezialisierungReport(SpezialisierungID.Value, ref Filename);

                FileStreamResult fs = new FileStreamResult(ReportFile, "application/pdf");

                fs.FileDownloadName = Filename;

                return fs;
            }
            catch (Exception ex)
            {
                // Errors are only written to the console. The user then lands on the overview
                // without an error message.
                Console.WriteLine(ex.Message);
            }

            return RedirectToAction("Liste", new { SpezialisierungID = SpezialisierungID });
        }


        /// <summary>
        /// This action has no [Authorize]. Instead it needs a UserID and a request from the local
        /// machine. The user looked up by that ID must be authenticated and is set on Service
        /// before the report is built.
        /// </summary>
        public ActionResult ReportMV(Guid? SpezialisierungID, Guid? UserID)
        {
            if (!SpezialisierungID.HasValue)
            {
                return RedirectToAction("Index", "Spezialisierung");
            }

            // wie Current: die Benutzer-ID allein genügt nur bei Aufrufen von diesem Rechner
            if(!UserID.HasValue || !Request.IsLocal)
            {
                return RedirectToAction("Index", "Spezialisierung");
            }

            var user = PelnoVelUser.GetPelnoVelUser(Service, UserID.Value.ToString());

            if(user == null || !user.IsAuthenticated)
            {
                return RedirectToAction("Index", "Spezialisierung");
            }
            Service.User = user;


            try
            {
                string Filename = null;


                var ReportFile = new KategorisierungReports(Service).GetSpezialisierungReport(SpezialisierungID.Value, ref Filename);

                FileStreamResult fs = new FileStreamResult(ReportFile, "application/pdf");

                fs.FileDownloadName = Filename;

                return fs;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return RedirectToAction("Liste", new { SpezialisierungID = SpezialisierungID });
        }

        [Authorize]
        public ActionResult Fragebogen(Guid? SpezialisierungID)
        {
            if (!SpezialisierungID.HasValue)
            {
                return RedirectToAction("Index", "Spezialisierung");
            }

            try
            {
                string Filename = null;


                // Works like Report, but builds the questionnaire PDF instead of the report.
                var ReportFile = new KategorisierungReports(Service).GetSpezialisierungFragebogen(SpezialisierungID.Value, ref Filename);

                FileStreamResult fs = new FileStreamResult(ReportFile, "application/pdf");

                fs.FileDownloadName = Filename;

                return fs;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return RedirectToAction("Liste", new { SpezialisierungID = SpezialisierungID });
        }



        /// <summary>
        /// Nothing is cached: every read fetches the full list from the service again.
        /// </summary>
        List<Spezialisierungen> Spezialisierungen
        {
            get
            {
                return Service.ReadSpezialisierungen();
            }
        }
    }
}
