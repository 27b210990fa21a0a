/*
 * Runs on every request of the derived controllers. OnAuthorization checks the connection scheme
 * against the host, rebuilds the user principal from the session's user ID and creates the shared
 * ViewHelper. OnActionExecuting and OnActionExecuted then hand that helper to the view and copy
 * the signed-in user into it and into the service. The ViewHelper is created only in
 * OnAuthorization, so the later hooks and the VH property depend on that order. Service is created
 * lazily, once per controller instance.
 */
using System;
using System.Web;
using System.Web.Mvc;

using System.Security.Principal;

using JalreRex.PelnoVel.Kategorisierung.Service;
using JalreRex.PelnoVel.Kategorisierung.MVC.Models;
using JalreRex.PelnoVel.Kategorisierung.MVC.Models.Authorization;

namespace JalreRex.PelnoVel.Kategorisierung.MVC.Controllers
{
    public class BaseController : Controller
    {
        private Service.Service svc;

        private ViewHelper vh;

        protected override void OnAuthorization(AuthorizationContext filterContext)
        {
            vh = new ViewHelper(Request);
            // When the scheme check fails, the custom principal is not set and
            // base.OnAuthorization is skipped.
            if (!CheckConnectionSSL())
                return;

            PelnoVelUser user = PelnoVelUser.GetPelnoVelUser(Service, SessionPersister.UserID);

            if (user != null)
            {
                filterContext.HttpContext.User = new CustomPrincipal(new CustomIdentity(user));

                // Users without the Kategorisierung flag get the consulting title instead.
                if (!user.User.Kategorisierung)
                    vh.Title = vh.TitelBeratung;
            }
            base.OnAuthorization(filterContext);
        }

        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            ViewBag.ViewHelper = vh;
            ViewBag.Menu = vh.Home;

            vh.AddBreadcrumb("/", vh.Home);

            determineLogin();

            base.OnActionExecuting(filterContext);
        }

        protected override void OnActionExecuted(ActionExecutedContext filterContext)
        {
            determineLogin();

            base.OnActionExecuted(filterContext);
        }

        protected bool CheckConnectionSSL()
        {
            // On the one host named in the check, only HTTPS passes and nothing is redirected. On
            // any other host an HTTPS request is redirected to the same URL over http, and plain
            // http passes.
            if (Request.Url.Host == "portal.example")
            {
                if (!Request.IsSecureConnection)
                    return false;
            }
            else if (Request.IsSecureConnection)
            {
                Response.Redirect(Request.Url.AbsoluteUri.Replace("https:", "http:"));
                return false;
            }
            return true;
        }

        protected Service.Service Service
        {
            get
            {
                if (svc == null)
                {
                    //configure Service Instance here
                    svc = new Service.Service();
                    svc.IsOffline = true;
                }
                return svc;
            }
        }

        protected ViewHelper VH { get { return vh; } }

        private void determineLogin()
        {
            if (Request.IsAuthenticated)
            {
                // The cast assumes OnAuthorization installed a CustomPrincipal; any other
                // principal type makes it throw.
                var customPrincipal = (CustomPrincipal)HttpContext.User;

                vh.PelnoVelUser = customPrincipal.CustIdentity.User;
                Service.User = customPrincipal.CustIdentity.User;
            }
            else
                vh.PelnoVelUser = null;
        }

        private string determinePreveredLanguage()
        {
            try
            {
                string result = Request.Params["HTTP_ACCEPT_LANGUAGE"].Substring(0, 2);
            }
            catch { }

            return "de";
        }

    }
}
