/*
 * Registers the single MVC route at start-up: "/Fragen/Details/5" goes to FragenController.Details
 * with id "5", and "/" goes to Home/Index.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace JalreRex.PelnoVel.Kategorisierung.MVC
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            RouteTable.Routes.MapRoute(
                "Default",
                "{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional });
        }
    }
}
