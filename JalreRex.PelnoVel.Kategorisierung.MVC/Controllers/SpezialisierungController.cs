/*
 * Serves as the entry point for a specialisation. Index resumes the specialisation stored in the
 * session, Edit shows its master data and saves it through SpezialisierungsFragen, and Current
 * lets a local caller start a session from a user ID and a specialisation ID alone. Current writes
 * the session values that Index reads, so a call to Current leads straight to Edit, both then and
 * on later visits to Index.
 */
namespace JalreRex.PelnoVel.Kategorisierung.MVC.Controllers
{
    using JalreRex.PelnoVel.Kategorisierung.MVC.Models.Spezialisierung;
    using JalreRex.PelnoVel.Kategorisierung.Service;
    using System;
    using System.Web;
    using System.Web.Mvc;

    public class SpezialisierungController : BaseController
    {
        //
        // GET: /Spezialisierung/

        public ActionResult Index()
        {
            // A non-empty specialisation ID in the session skips the start page and opens that
            // specialisation directly.
            if(!String.IsNullOrEmpty(SessionPersister.SpezialisierungID))
            {
                return RedirectToAction("Edit", new { SpezialisierungID = SessionPersister.SpezialisierungID});
            }
            return View();
        }

        public ActionResult Test()
        {
            // Redirects to Current with two fixed IDs, so it only gets through when the request is
            // local.
            Guid SpezialisierungID = Guid.Parse("49ea8fcc-e946-452f-95a4-13c0b75abc6b");
            Guid UserID = Guid.Parse("bf225eae-4464-4ad4-ae97-3aa28f46df65");

            return RedirectToAction("Current", new { SpezialisierungID = SpezialisierungID, UserID = UserID  });
        }

        [Authorize]
        public ActionResult Edit(Guid? SpezialisierungID)
        {
            if (!SpezialisierungID.HasValue)
            {
                return RedirectToAction("Index");
            }

            SpezialisierungsFragen fragen = new SpezialisierungsFragen(Service, SpezialisierungID.Value);

            EditSpezialisierungenModel Model = new EditSpezialisierungenModel(fragen.Spezialisierung);

            Model.Mitglied = fragen.GetMitgliederModel();
            Model.Zuordnungen = fragen.GetZuordnungen();

            // Editing needs both ownership of the specialisation and a status whose AllowEdit is
            // true.
            Model.AllowEdit = Model.UserID == VH.PelnoVelUser.User.UserID && Model.Status.AllowEdit;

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
        public ActionResult Edit(SpezialisierungenModel m)
        {
            try
            {
                SpezialisierungsFragen fragen = new SpezialisierungsFragen(Service, m.SpezialisierungID);

                // Whatever ProcessResponse returns, the user is sent back to Edit for the same
                // specialisation.
                fragen.ProcessResponse(m);

                return RedirectToAction("Edit", new { SpezialisierungID = m.SpezialisierungID });
            }
            catch
            {
                return RedirectToAction("Edit");
            }
            
        }


        // Der Client meldet seinen Benutzer ohne Passwort an: nur für Aufrufe von diesem Rechner (localhost)
        public ActionResult Current(Guid? SpezialisierungID, Guid? UserID)
        {
            // All three conditions must hold: both IDs are present and the request comes from the
            // local machine. Otherwise the user goes to the home page.
            if (!UserID.HasValue || !SpezialisierungID.HasValue || !Request.IsLocal)
            {
                return RedirectToAction("Index", "Home");
            }

            var user = PelnoVelUser.GetPelnoVelUser(Service, UserID.Value.ToString());

            if(user != null && user.IsAuthenticated)
            {
                // Sets the specialisation and clears any earlier KategorisierungID, so Index
                // resumes this specialisation and no other.
                SessionPersister.SpezialisierungID = SpezialisierungID.Value.ToString();
                SessionPersister.KategorisierungID = String.Empty;
                SessionPersister.UserID = user.UserID;

                // The service then acts for this user for the rest of the request.
                Service.User = user;

                return RedirectToAction("Edit", new { SpezialisierungID = SpezialisierungID });
            }

            return RedirectToAction("Index", "Home");
        }
    }
}
