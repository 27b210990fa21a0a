/*
 * Wraps a Benutzer record looked up through Service, and treats a non-null reference as being
 * logged in. Only Login and GetPelnoVelUser build an instance that holds a user. Both return null
 * instead of an instance when the lookup fails. Logoff writes a log entry and clears the
 * reference. After that, IsAuthenticated, IsInRole and both IsAllowedtoSee overloads return false
 * and UserID returns null.
 */
using System;
using System.Data.Linq;
using System.Linq;

namespace JalreRex.PelnoVel.Kategorisierung.Service {
    public class PelnoVelUser {
        private Benutzer user;
        public Benutzer User {
            get { return user; }
        }
        public string UserID {
            get { if (User == null) return null; else return User.UserID.ToString(); }
        }
        public bool IsAuthenticated {
            get {
                return (user != null);
            }
        }
        public string UserName {
            get {return user.Name; }
        }
        public static PelnoVelUser Login(Service svc, string Username, string Password, string remoteAdr, string userAgent) {
            // A name without "@" returns null at once, with no lookup and no log entry.
            if (Username.Contains("@")) {
                Benutzer user = svc.GetBenutzer(Username, Password);
                if (user != null) {
                    svc.InsertLog("Login", string.Format("User: {0} erfolgreich angemeldet; Remote Addr.: {1}; Browser: {2}", user.EMail, remoteAdr, userAgent));
                    return new PelnoVelUser(user);
                }
                else
                    return null;
            }
            else
                return null;
        }

        public static PelnoVelUser GetPelnoVelUser(Service svc, string userID) {
            if (string.IsNullOrEmpty(userID)) return null;
            // A parse or lookup failure is swallowed, so a userID such as "abc" yields null just
            // like an unknown Guid.
            try {
                Guid aGuid = Guid.Parse(userID);
                Benutzer user = svc.GetBenutzer(aGuid);
                if (user != null) {
                    return new PelnoVelUser(user);
                }
            }
            catch { }
            return null;			
        }

        private PelnoVelUser() {
            user = null;
        }
        private PelnoVelUser(Benutzer user) {
            this.user = user;
        }
        public void Logoff(Service srv) {
            // Reads User.EMail for the log entry, so it must be called while a user is still held.
            srv.InsertLog("Logoff", string.Format("User: {0} abgemeldet", this.User.EMail));
            this.user = null;
        }

        public bool IsInRole(string role) {
            if (user == null) return false;
            switch (role) {
                case KategorisierungUserRole.BeraterIn:
                    return user.Beratung;
                case KategorisierungUserRole.KategorisiererIn:
                    return user.Kategorisierung;
                case KategorisierungUserRole.MitarbeiterIn:
                    // Every logged-in user counts as MitarbeiterIn, whatever their flags.
                    return true;
                case KategorisierungUserRole.Admin:   // die Benutzerdaten kennen keine Administratoren
                default:
                    return false;
            }
        }
        public bool IsAllowedtoSee(Kategorisierungen kategorisierung) {
            // A Kategorisierung is visible when the user owns it by UserID. Otherwise the user
            // needs BundeslandGesamt set and a matching Bundesland: a user from Bundesland 3 with
            // the flag sees others' entries from 3, and without it sees only their own.
            return user != null && (kategorisierung.UserID == user.UserID || (user.BundeslandGesamt && kategorisierung.Bundesland == user.Bundesland));
        }
        public bool IsAllowedtoSee(Mitglieder mitglied) {
            // Mitglieder are visible on a matching Bundesland alone, with no BundeslandGesamt
            // check.
            return user != null && mitglied.Bundesland == user.Bundesland;
        }
    }

}
