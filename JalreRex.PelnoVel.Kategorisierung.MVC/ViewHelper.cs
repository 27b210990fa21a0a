/*
 * Provides a view-wide helper holding the page title, the current PelnoVelUser and a list of
 * breadcrumb links. It also holds the fixed German captions for the application areas.
 * IndexSessionModel is the plain snapshot of list filters and page that SessionPersister keeps
 * between requests.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using JalreRex.PelnoVel.Kategorisierung.Service;

namespace JalreRex.PelnoVel.Kategorisierung.MVC
{
    /// <summary>
    /// Kats carries the first type flag: Spez in the specialisation list.
    /// </summary>
    public class IndexSessionModel
    {
        public int PagingPage { get; set; }
        public bool FremdeKat { get; set; }
        public bool NichtAbgeschlossen { get; set; }
        public bool Kats { get; set; }
        public bool Berat { get; set; }
        public string DateFrom { get; set; }
        public string DateTo { get; set; }
        public int? Bezirk { get; set; }
    }

    public class ViewHelper
    {
        public ViewHelper(HttpRequestBase requ)
        {
            // Each new helper starts with no breadcrumbs and with the categorisation title as the
            // default.
            this.requ = requ;
            this.Breadcrumbs = new List<MvcHtmlString>();
            this.Title = "PelnoVel-Kategorisierung";
        }

        private System.Web.HttpRequestBase requ;

        public List<MvcHtmlString> Breadcrumbs { get; set; }

        public void AddBreadcrumb(string url, string text)
        {
            // The text fills both the title attribute and the link label. It is inserted
            // unencoded, since the result is already an MvcHtmlString.
            this.Breadcrumbs.Add(new MvcHtmlString(string.Format("<a href=\"{0}\" title=\"{1}\" onfocus=\"blurLink(this);\">{2}</a>", url, text, text)));
        }

        public void AddBreadcrumb(string action, string controller, string text)
        {
            // Builds a root-relative path in the fixed /controller/action form. For example,
            // ("Index", "Home", "Start") links to "/Home/Index". Route values and the application
            // virtual path are not added.
            this.AddBreadcrumb(string.Format("/{0}/{1}", controller, action), text);
        }

        public PelnoVelUser PelnoVelUser { get; set; }

        public bool IsSpezialisierung
        {
            get
            {
                // True only when a non-empty specialisation id is in the session. Outside a
                // request SessionPersister returns an empty string, so the result is false.
                if (!string.IsNullOrEmpty(SessionPersister.SpezialisierungID))
                    return true;
                else
                    return false;
            }
        }

        public string Title { get; set; }

        public string Home { get { return "Home"; } }

        public string TitelBeratung { get { return "PelnoVel-Beratung"; } }

        public string TitelKategorisierung { get { return "PelnoVel-Kategorisierung"; } }

        public string TitelBeratungSpez { get { return "PelnoVel-Beratung (Spezialisierung)"; } }

        public string TitelSpezialisierung { get { return "PelnoVel-Spezialisierung"; } }

     }
}
