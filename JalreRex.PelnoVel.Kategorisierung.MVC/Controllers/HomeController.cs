/*
 * Serves the start page. Index puts a fixed welcome text into ViewBag.Message and renders the
 * default view, while the base controller handles sign-in.
 */
using System;
using System.Web;
using System.Web.Mvc;

using System.Security.Principal;

using JalreRex.PelnoVel.Kategorisierung.Service;
using JalreRex.PelnoVel.Kategorisierung.MVC.Models.Authorization;

namespace JalreRex.PelnoVel.Kategorisierung.MVC.Controllers
{
    public class HomeController : BaseController
    {
        public ActionResult Index()
        {
            ViewBag.Message = "Willkommen bei ASP.NET MVC";

            return View();
        }
    }
}
