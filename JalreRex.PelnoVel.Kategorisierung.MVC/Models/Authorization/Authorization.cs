/*
 * Supplies an IPrincipal and IIdentity pair over a PelnoVelUser, so that role and authentication
 * checks in MVC go to that user object. It also holds the login form's view model. The principal
 * keeps its identity twice, once as the interface and once as the concrete type, so callers can
 * reach the wrapped user without a cast.
 */
using System.Security.Principal;
using JalreRex.PelnoVel.Kategorisierung.Service;

namespace JalreRex.PelnoVel.Kategorisierung.MVC.Models.Authorization
{
    /// <summary>
    /// Principal that delegates role checks to the wrapped PelnoVelUser.
    /// </summary>
    public class CustomPrincipal : System.Security.Principal.IPrincipal
    {
        public CustomPrincipal(CustomIdentity identity)
        {
            this.Identity = identity;
            this.CustIdentity = identity;
        }

        public IIdentity Identity
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns false when either the identity or its user is missing. Otherwise the answer is
        /// whatever PelnoVelUser.IsInRole returns for the role name.
        /// </summary>
        public bool IsInRole(string role)
        {
            if (this.CustIdentity != null && this.CustIdentity.User != null)
                return this.CustIdentity.User.IsInRole(role);
            else
                return false;
        }

        /// <summary>
        /// Refers to the same object as Identity, typed as CustomIdentity, which gives access to
        /// User.
        /// </summary>
        public CustomIdentity CustIdentity
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Identity over a PelnoVelUser. A null user means not authenticated and a null Name.
    /// </summary>
    public class CustomIdentity : System.Security.Principal.IIdentity
    {
        public CustomIdentity(PelnoVelUser user)
        {
            this.User = user;
        }

        public string AuthenticationType
        {
            // The constant name is reported as the authentication type whatever the user is.
            get { return "Custom"; }
        }

        public bool IsAuthenticated
        {
            get { return ((this.User != null) ? this.User.IsAuthenticated : false); }
        }

        public string Name
        {
            get { return ((this.User != null) ? this.User.UserName : null); }
        }

        public PelnoVelUser User
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Carries the username and password posted by the login page, plus an Error text to show back
    /// to the user.
    /// </summary>
    public class LoginPageViewModel
    {
        public LoginPageViewModel()
        {
        }

        public string Username { get; set; }

        public string Password { get; set; }

        public string Error { get; set; }
    }

}
