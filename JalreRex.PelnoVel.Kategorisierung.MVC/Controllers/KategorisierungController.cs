/*
 * Opens and saves the master data of one categorization. Index resumes a categorization kept in
 * the session. Current lets a local client sign a user in by ID and stores both IDs in the
 * session, and Edit shows and saves the record. BaseController reads the session user ID written
 * by Current on later requests to restore the user.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

using JalreRex.PelnoVel.Kategorisierung.Service;
using JalreRex.PelnoVel.Kategorisierung.MVC.Models.Kategorisierung;
using JalreRex.PelnoVel.Kategorisierung.MVC.Extentions;

namespace JalreRex.PelnoVel.Kategorisierung.MVC.Controllers
{
    public class KategorisierungController : BaseController
    {
        public ActionResult Index()
        {
            // Once Current has stored a categorization in the session, the index goes straight to
            // its edit page.
            if (!String.IsNullOrEmpty(SessionPersister.KategorisierungID))
                return RedirectToAction("Edit", new { KategorisierungID = SessionPersister.KategorisierungID });
            else
                return View();
        }

        public ActionResult Test()
        {
            System.Guid KategorisierungID = System.Guid.Parse("332ef41b-3866-458d-a80e-f68b22775401");
            System.Guid UserID = System.Guid.Parse("bf225eae-4464-4ad4-ae97-3aa28f46df65");

            return RedirectToAction("Current", new { KategorisierungID = KategorisierungID, UserID = UserID});
        }

        [Authorize]
        public ActionResult Edit(System.Guid? KategorisierungID)
        {
            if (!KategorisierungID.HasValue)
                return RedirectToAction("Index", "Home");

            KategorisierungsFragen kFragen = new KategorisierungsFragen(Service, KategorisierungID.Value);
            EditKategorisierungenModel m = new EditKategorisierungenModel(kFragen.Kategorisierung);
            m.Mitglied = kFragen.GetMitgliederModel();

            // Theme "A" loads member addresses, category titles and options; "U" sets only
            // options; any other theme leaves Option as the model built it.
            switch (kFragen.Kategorisierung.Thema)
            {
                case "A":
                    m.InitMitglAdressen(Service.ReadMitgliederAdressen(KategorisierungID.Value));

                    // Only categories flagged ab2021 are offered when Datum is on or after the
                    // cutoff; earlier records get the full list.
                    if (m.Datum >= new DateTime(2021, 1, 1))
                    {
                        m.InitKatTitles(Service.ReadHuettenKategorien().Where(q => q.ab2021 == true).ToList());
                    }
                    else
                        m.InitKatTitles(Service.ReadHuettenKategorien());

                    m.Option = new EditOption(kFragen.Kategorisierung.Thema);

                    break;
                case "U":
                    m.Option = new EditOption(kFragen.Kategorisierung.Thema);
                    break;
            }

            // Editing is allowed only when the categorization's UserID equals the signed-in
            // user's.
            m.AllowEdit = (m.UserID == VH.PelnoVelUser.User.UserID);

            if (!kFragen.Kategorisierung.Kategorisierung)
                VH.Title = VH.TitelBeratung;

           return View(m);
        }

        [HttpPost]
        public ActionResult Edit(KategorisierungenModel m)
        {
            try
            {
                KategorisierungsFragen kFragen = new KategorisierungsFragen(Service, m.KategorisierungID);
                // The result of ProcessResponse is ignored, and the user returns to the same edit
                // page unless an exception occurs.
                kFragen.ProcessResponse(m);

                return RedirectToAction("Edit", new { KategorisierungID = m.KategorisierungID });
            }
            catch { }

            // After an exception the redirect carries no ID, so GET Edit forwards to the home
            // page.
            return RedirectToAction("Edit");
        }

        // Der Client meldet seinen Benutzer ohne Passwort an: nur für Aufrufe von diesem Rechner (localhost)
        public ActionResult Current(System.Guid? KategorisierungID, System.Guid? UserID)
        {
            // Requests that are not local, or that lack either ID, are sent home without signing
            // anyone in.
            if (!UserID.HasValue || !KategorisierungID.HasValue || !Request.IsLocal)
                return RedirectToAction("Index", "Home");

            PelnoVelUser user = PelnoVelUser.GetPelnoVelUser(Service, UserID.Value.ToString());

            if (user != null && user.IsAuthenticated)
            {
                SessionPersister.KategorisierungID = KategorisierungID.Value.ToString();
                SessionPersister.SpezialisierungID = String.Empty;
                // With the user ID in the session, BaseController.OnAuthorization rebuilds this
                // user's principal on following requests.
                SessionPersister.UserID = user.UserID;
                Service.User = user;

                return RedirectToAction("Edit", new { KategorisierungID = KategorisierungID });
            }
            else
            {
                return RedirectToAction("Index", "Home");
            }
        }

    }
}
