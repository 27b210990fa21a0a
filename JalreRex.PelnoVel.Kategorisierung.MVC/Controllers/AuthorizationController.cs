/*
 * Renders the login page, marks it as not the home view and selects the Home menu; the shared base
 * controller handles all authorization.
 */
using System.Web;
using System.Web.Mvc;

using System.Security.Principal;

using JalreRex.PelnoVel.Kategorisierung.Service;
using JalreRex.PelnoVel.Kategorisierung.MVC.Models.Authorization;

namespace JalreRex.PelnoVel.Kategorisierung.MVC.Controllers
{
    public class AuthorizationController : BaseController
    {
        public ActionResult Login()
        {
            ViewBag.isHome = false;
            ViewBag.Menu = "Home";

            return View();
        }
    }
}
