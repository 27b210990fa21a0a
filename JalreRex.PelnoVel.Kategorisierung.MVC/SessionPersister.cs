/*
 * Wraps the ASP.NET session behind static properties for the user id, the current categorisation
 * id, the current specialisation id and the saved index filter state. Each value sits under its
 * own fixed session key. The getters check for a current HttpContext first, while the setters and
 * Logoff use it directly, so those need a live request with session state.
 */
using System.Web;

namespace JalreRex.PelnoVel.Kategorisierung.MVC
{
    /// <summary>
    /// Static class for holding Session variable and centrelising access to the underlying Session object.
    /// </summary>
    public static class SessionPersister
    {

        /// <summary>
        /// Static getter/setter for the UserID session variable
        /// </summary>
        public static string UserID
        {
            // With no HttpContext the getter returns an empty string. Inside a request a missing
            // entry, or one that is not a string, gives null. Callers should test with
            // IsNullOrEmpty.
            get
            {
                if (HttpContext.Current!=null)
                    return ((HttpContext.Current.Session[useridSessionVar] != null) ? HttpContext.Current.Session[useridSessionVar] as string : null);
                else
                    return string.Empty;
            }
            set { HttpContext.Current.Session[useridSessionVar] = value; }
        }
        /// <summary>
        /// The session key under which UserID is stored.
        /// </summary>
        private static string useridSessionVar = "userguid";

        public static string KategorisierungID
        {
            // Same pattern as UserID: an empty string outside a request, null for a missing or
            // non-string entry.
            get
            {
                if (HttpContext.Current != null)
                    return ((HttpContext.Current.Session[kategidSessionVar] != null) ? HttpContext.Current.Session[kategidSessionVar] as string : null);
                else
                    return string.Empty;
            }
            set { HttpContext.Current.Session[kategidSessionVar] = value; }
        }
        private static string kategidSessionVar = "kategguid";

        public static string SpezialisierungID
        {
            // Same pattern again. ViewHelper.IsSpezialisierung treats both null and empty as no
            // specialisation.
            get
            {
                if (HttpContext.Current != null)
                    return ((HttpContext.Current.Session[spezidSessionVar] != null) ? HttpContext.Current.Session[spezidSessionVar] as string : null);
                else
                    return string.Empty;
            }
            set { HttpContext.Current.Session[spezidSessionVar] = value; }
        }
        private static string spezidSessionVar = "spezguid";

        public static IndexSessionModel IndexSessionModel
        {
            // Unlike the id getters, this one returns null both outside a request and when no
            // IndexSessionModel is stored.
            get
            {
                if (HttpContext.Current != null)
                    return ((HttpContext.Current.Session[indexmodelSessionVar] != null) ? HttpContext.Current.Session[indexmodelSessionVar] as IndexSessionModel : null);
                else
                    return null;
            }
            set { HttpContext.Current.Session[indexmodelSessionVar] = value; }
        }
        private static string indexmodelSessionVar = "indexmodel";

        /// <summary>
        /// Clears the session
        /// </summary>
        public static void Logoff()
        {
            // Abandon discards all of these entries. ASP.NET drops the session only when the
            // current request ends, so values can still be read until then.
            HttpContext.Current.Session.Abandon();
        }
    }
}
