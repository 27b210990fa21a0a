/*
 * Keeps a local cache of server data as XML files so the client can keep working without a
 * database connection. Online paths query the LINQ to SQL context through DC after IsConnected has
 * checked the web server and the database; offline paths deserialize the matching file under
 * WorkPath. SetKategorisierungOffline and SetSpezialisierungOffline first flag a record offline on
 * the server and then download it and its related data into files. The matching SetOnline methods
 * upload the local edits and drop the record from the user's list. The shared state is the lazily
 * built context, the cached connection flags and User, which must be set (Login does this) before
 * any per-user file is touched, because those file names contain the user's ID.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Threading;
using System.Security.Cryptography;

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    /// <summary>
    /// No member of this class takes a lock; the lazy context and the connection flags are plain
    /// fields that every call reads and changes.
    /// </summary>
    public class Service
    {
        /// <summary>
        /// Created on first use by the DC property and discarded by CloseDC; apart from CloseDC,
        /// code in this class reaches the context only through DC.
        /// </summary>
        private PelnoVelKategorisierungDataContext dc;

        /// <summary>
        /// Folder under the user's application data that holds every XML cache file and
        /// service.log; only the constructors set it, and WorkPath has no setter.
        /// </summary>
        private string workpath;
        /// <summary>
        /// Connection string for the data context; null makes DC use the context's parameterless
        /// constructor.
        /// </summary>
        private string connection;

        /// <summary>
        /// Cached result of a successful database probe in IsConnected; cleared whenever IsOffline
        /// is set to true.
        /// </summary>
        private bool isConnected;
        /// <summary>
        /// Once true, IsConnected returns false without any network or database access until
        /// something sets IsOffline back to false, which no method of this class does.
        /// </summary>
        private bool isOffline;
        /// <summary>
        /// True only with the constructor that takes a connection string; it is passed to the
        /// models that the Get...Online and Get...Offline list methods build.
        /// </summary>
        private bool pzv;

        public Service()
        {
            connection = null;
            // Uses the fixed folder name PelnoVelKategorisierung and the context's default
            // connection.
            workpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PelnoVelKategorisierung");
            isConnected = false;
            isOffline = false;
            pzv = false;
            // If the folder cannot be created, the error goes to InsertLog, which first runs
            // IsConnected and so may contact the server; its file fallback writes into the same
            // missing folder, where the failure is swallowed, so the constructor does not throw
            // for this.
            if (!Directory.Exists(workpath))
            {
                try
                {
                    Directory.CreateDirectory(workpath);
                }
                catch (Exception e)
                {
                    InsertLog("Service.Service", string.Format("Fehler beim Anlegen des Workpath: {0}; {1}", workpath, e.Message));
                }
            }
        }

        public Service(string connection, string path)
        {
            this.connection = connection;
            // The path argument is normally a folder name; Path.Combine returns it unchanged if it
            // is rooted, so an absolute path replaces the application data folder.
            workpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), path);
            isConnected = false;
            isOffline = false;
            pzv = true;
            if (!Directory.Exists(workpath))
            {
                try
                {
                    Directory.CreateDirectory(workpath);
                }
                catch (Exception e)
                {
                    InsertLog("Service.Service", string.Format("Fehler beim Anlegen des Workpath: {0}; {1}", workpath, e.Message));
                }
            }
        }

        public string WorkPath
        {
            get { return workpath; }
        }

        #region FileFunctions

        /// <summary>
        /// Opens &lt;table&gt;.xml in WorkPath for writing and replaces any existing content; e.g.
        /// table "Zuordnung" gives Zuordnung.xml. Returns null after logging when the file cannot
        /// be created; the caller owns the writer and has to close it.
        /// </summary>
        public TextWriter GetTextWriter(string table)
        {
            string name = null;
            try
            {
                name = string.Format("{0}.xml", table);
                return new StreamWriter(Path.Combine(WorkPath, name));
            }
            catch (Exception e)
            {
                InsertLog("Service.GetTextWriter", string.Format("Fehler beim Schreiben der Tabelle {0}: {1}", name, e.Message));
            }
            return null;
        }

        /// <summary>
        /// As above, but the Guid is appended in its standard 36-character hyphenated form, so
        /// "Fragen" plus an ID gives Fragen, the 36 characters, then .xml; this is how per-user and
        /// per-record files are kept apart.
        /// </summary>
        public TextWriter GetTextWriter(string table, Guid id)
        {
            string name = null;
            try
            {
                name = string.Format("{0}{1}.xml", table, id);
                return new StreamWriter(Path.Combine(WorkPath, name));
            }
            catch (Exception e)
            {
                InsertLog("Service.GetTextWriter", string.Format("Fehler beim Schreiben der Tabelle {0}: {1}", name, e.Message));
            }
            return null;
        }

        /// <summary>
        /// A missing file makes the StreamReader constructor throw; that is logged here and becomes
        /// a null return.
        /// </summary>
        public TextReader GetTextReader(string table)
        {
            string name = null;
            try
            {
                name = string.Format("{0}.xml", table);
                return new StreamReader(Path.Combine(WorkPath, name));
            }
            catch (Exception e)
            {
                InsertLog("Service.GetTextReader", string.Format("Fehler beim Lesen der Tabelle {0}: {1}", name, e.Message));
            }
            return null;
        }

        /// <summary>
        /// Builds the same name as the writer with the same Guid; a file written under one ID is
        /// found only with that ID.
        /// </summary>
        public TextReader GetTextReader(string table, Guid id)
        {
            string name = null;
            try
            {
                name = string.Format("{0}{1}.xml", table, id);
                return new StreamReader(Path.Combine(WorkPath, name));
            }
            catch (Exception e)
            {
                InsertLog("Service.GetTextReader", string.Format("Fehler beim Lesen der Tabelle {0}: {1}", name, e.Message));
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Stores the result in User before returning it, so the per-user file methods see the new
        /// login; whatever PelnoVelUser.Login returns replaces the previous User.
        /// </summary>
        public PelnoVelUser Login(string username, string password)
        {
            User = PelnoVelUser.Login(this, username, password, "localhost", "PelnoVel Client");
            return User;
        }

        public Benutzer GetBenutzer(Guid userID)
        {
            // Online the lookup goes straight to the database; offline it searches the shared
            // Benutzer.xml, which has no user ID in its name and is filled by
            // GetBenutzer(username, password).
            if (IsConnected)
            {
                return DC.GetBenutzer(userID).FirstOrDefault();
            }
            XmlSerializer serializer = new XmlSerializer(typeof(List<Benutzer>));
            List<Benutzer> benutzer;
            try
            {
                TextReader reader = GetTextReader("Benutzer");
                benutzer = (List<Benutzer>)serializer.Deserialize(reader);
                reader.Close();
            }
            catch
            {
                // A missing or unreadable file counts as an empty list, so the result is then
                // null.
                benutzer = new List<Benutzer>();
            }
            // Entries written by GetBenutzer(username, password) hold the PBKDF2 check value in
            // Passwort, not a password.
            var b = benutzer.Where(q => q.UserID == userID).FirstOrDefault();
            if (b != null)
            {
                return b;
            }
            return null;

        }

        /// <summary>
        /// Anmelden am PelnoVel System. Wenn der Benutzer nicht online gefunden werden kann, dann wird er aus der xml gelesen.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public Benutzer GetBenutzer(string username, string password)
        {
            // Online, the server decides the login and the result is copied into Benutzer.xml;
            // offline, that copy is checked instead. The result does not show which path was
            // taken.
            if (IsConnected)
            {
                var b = DC.GetBenutzerLogin(username, password).FirstOrDefault();
                if (b != null)
                {
                    // Um die Offline fähigkeit zu Unterstützen, soll der Benutzer in der XML-Datei eingetragen werden. Wenn der Benutzer bereits in
                    //  der Datei vorhanden ist, dann wird dieser geänndert.
                    XmlSerializer serializer = new XmlSerializer(typeof(List<Benutzer>));
                    // Any read failure falls back to an empty list, and the write below then
                    // replaces the file with that list plus this user.
                    List<Benutzer> benutzer;
                    try
                    {
                        TextReader reader = GetTextReader("Benutzer");
                        benutzer = (List<Benutzer>)serializer.Deserialize(reader);
                        reader.Close();
                    }
                    catch
                    {
                        benutzer = new List<Benutzer>();
                    }
                    // The offline entry is keyed by the e-mail used to log in, so logging in again
                    // with the same e-mail updates the entry instead of adding a second one.
                    var offlineBenutzer = benutzer.Where(q => q.EMail == username).FirstOrDefault();
                    if (offlineBenutzer == null)
                    {
                        offlineBenutzer = new Benutzer() { EMail = username };
                        benutzer.Add(offlineBenutzer);
                    }
                    // Only the PBKDF2 value of the password the server returned is stored, salted
                    // with the server's UserID. The offline branch recomputes it from the typed
                    // password, so offline login works only after one online login and only while
                    // the server's password matches the one typed offline.
                    offlineBenutzer.Passwort = PasswortHash(b.Passwort, b.UserID);
                    offlineBenutzer.UserID = b.UserID;
                    offlineBenutzer.Name = b.Name;
                    offlineBenutzer.Bundesland = b.Bundesland;
                    offlineBenutzer.BundeslandGesamt = b.BundeslandGesamt;
                    offlineBenutzer.Kategorisierung = b.Kategorisierung;
                    offlineBenutzer.Locked = b.Locked;
                    // A failed write is only logged; the online login still returns the server's
                    // user.
                    try
                    {
                        TextWriter writer = GetTextWriter("Benutzer");
                        serializer.Serialize(writer, benutzer);
                        writer.Close();
                    }
                    catch (Exception e)
                    {
                        InsertLog("Service.GetBenutzer", string.Format("Fehler beim Schreiben des Benutzers: {0}", e.Message));
                    }
                }
                return b;
            }
            else
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<Benutzer>));
                List<Benutzer> benutzer;
                try
                {
                    TextReader reader = GetTextReader("Benutzer");
                    benutzer = (List<Benutzer>)serializer.Deserialize(reader);
                    reader.Close();
                }
                catch
                {
                    benutzer = new List<Benutzer>();
                }

                // Offline lookup by e-mail; the stored UserID is needed because it is the salt of
                // the check value.
                var b = benutzer.Where(q => q.EMail == username).FirstOrDefault();
                if (b != null)
                {
                    // Plain string comparison of the Base64 values; a wrong password gives a
                    // different 44-character value and the method falls through to null.
                    if (b.Passwort == PasswortHash(password, b.UserID))
                    {
                        // The returned object gets the typed password instead of the check value;
                        // it comes from a fresh deserialization and is not written back, so the
                        // file keeps the hash.
                        b.Passwort = password;
                        return b;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Prüfwert des Passworts für die Offline-Anmeldung (PBKDF2, die UserID ist das Salt); das Passwort selbst wird nicht gespeichert.
        /// </summary>
        private static string PasswortHash(string password, Guid userID)
        {
            // Rfc2898DeriveBytes with this constructor is PBKDF2 with HMAC-SHA1, here with the 16
            // bytes of the Guid as salt and 10000 iterations. The 32 derived bytes encode to a
            // 44-character Base64 string ending in one '='. The same password gives different
            // values for different UserIDs.
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, userID.ToByteArray(), 10000))
                return Convert.ToBase64String(pbkdf2.GetBytes(32));
        }

        /// <summary>
        /// Eine vorhandene, aber nicht lesbare Datei des Benutzers wird nicht mit einer leeren Liste überschrieben: true, wenn sie da ist (der Fehler wird protokolliert).
        /// </summary>
        private bool DateiNichtLesbar(string table, string info, Exception e)
        {
            // Looks only for the logged-in user's file (table name plus User.User.UserID), so User
            // must be set. True, after logging, means the file exists and the read failed on real
            // data, so the caller stops instead of writing an empty list over it; false means
            // there is no file yet and starting empty loses nothing.
            if (!File.Exists(Path.Combine(WorkPath, string.Format("{0}{1}.xml", table, User.User.UserID))))
                return false;
            InsertLog(info, string.Format("Fehler beim Lesen der {0}: {1}", table, e.Message));
            return true;
        }

        /// <summary>
        /// Set by Login; every method that builds a per-user file name dereferences User.User
        /// without a null check.
        /// </summary>
        public PelnoVelUser User { get;  set; }

        #region Kategorisierungs

        /// <summary>
        /// Offline entries come first, then online ones; the lists are joined without removing
        /// duplicates, so a record returned by both sources appears twice.
        /// </summary>
        public List<KategorisierungenModel> GetKategorisierungen()
        {
            List<KategorisierungenModel> km = new List<KategorisierungenModel>();
            km.AddRange(GetOfflineKategorisierungen());
            km.AddRange(GetOnlineKategorisierungen());
            return km;
        }

        public List<KategorisierungenModel> GetOnlineKategorisierungen()
        {
            // IsConnected is evaluated before the User check, so even without a user this call may
            // contact the web server and the database.
            if (IsConnected && User != null)
            {
                try
                {
                    // The query and the model conversion both run inside the try, so database
                    // errors end in the catch and give an empty list.
                    return DC.GetKategorisierungen().Select(k => new KategorisierungenModel(k, pzv)).ToList();
                }
                catch(Exception e)
                {
                    InsertLog("Service.GetOnlineKategorisierungen", string.Format("Fehler beim Abfragen der Kategorisierungen: {0}", e.Message));
                }
            }
            return new List<KategorisierungenModel>();
        }

        public List<KategorisierungenModel> GetOfflineKategorisierungen()
        {
            try
            {               
                // ReadKategorisierungen returns null when the per-user file is missing or broken;
                // Select then throws ArgumentNullException, which the catch logs, so such a
                // failure is logged twice and gives an empty list. Unlike the online variant, the
                // model constructor gets an extra true here.
                return ReadKategorisierungen().Select(k =>new KategorisierungenModel(k, pzv, true)).ToList();
            }
            catch (Exception e)
            {
                InsertLog("Service.GetOfflineKategorisierungen", string.Format("Fehler beim Abfragen der Kategorisierungen: {0}", e.Message));
            }
            return new List<KategorisierungenModel>();
        }
        
		/// <summary>
		/// Returns false at once when not connected. The server flags the record offline first;
		/// after the status check, only an existing but unreadable Kategorisierungen file returns
		/// false, while the later write failures are logged and the result is still true.
		/// Exceptions from the DC calls outside the try blocks are not caught.
		/// </summary>
		public bool SetKategorisierungOffline(KategorisierungenModel km)
        {
            if (IsConnected)
            {
                // Erst Offline setzen
                // Speichern der Punkte
                // Herunterladen der Kategorisierung
                // Setzen des Status
                // Herunterladen der Punkte
                // Erstellen der Datendateien
                // Merken

                Kategorisierungen k1 = DC.SetKategorisierungOffline(km.KategorisierungID);
                if (k1 == null)
                    return false;
                // The status returned by the stored procedure confirms the switch; anything but
                // Offline aborts before any file is touched.
                if (k1.Status != StatusBearbeitung.Offline)
                {
                    InsertLog("Service.SetKategorisierungOffline", string.Format("Kategorisierung {0} Offline gestellt, Stored Procedure liefert abweichenden Status {1}", km.KategorisierungID, k1.Status));
                    return false;
                }
                // The local copy takes the status of the caller's model rather than Offline;
                // SetKategorisierungOnline later maps an Offline status to Bearbeitung.
                k1.Status = km.Status.Status;
                // Einlesen der "Kategorisierungen.xml" (vom Angemeldeten User)
                XmlSerializer serializer = new XmlSerializer(typeof(List<Kategorisierungen>));
                List<Kategorisierungen> kat;
                try
                {
                    TextReader reader = GetTextReader("Kategorisierungen", User.User.UserID);
                    kat = (List<Kategorisierungen>)serializer.Deserialize(reader);
                    reader.Close();
                }
                catch (Exception e)
                {
                    // An existing but unreadable list aborts here so that it is not overwritten; a
                    // missing file starts a new list.
                    if (DateiNichtLesbar("Kategorisierungen", "Service.SetKategorisierungOffline", e))
                        return false;
                    kat = new List<Kategorisierungen>();
                }
                // Appended without checking for an entry with the same KategorisierungID, so
                // taking the same record offline twice leaves two entries, and
                // SetKategorisierungOnline removes only the first.
                kat.Add(k1);
                try
                {
                    TextWriter writer = GetTextWriter("Kategorisierungen", User.User.UserID);
                    serializer.Serialize(writer, kat);
                    writer.Close();
                }
                catch(Exception e)
                {
                    InsertLog("Service.SetKategorisierungOffline", string.Format("Fehler beim Schreiben der Kategorisierungen: {0}", e.Message));
                }

                // Adds or replaces the member, by Mitgl_ID, in the user's Mitglieder file; the
                // false result of UpdateMitglieder is not checked.
                UpdateMitglieder(DC.GetKategorisierungMitglied(k1));

                // Only Thema "A" stores per-record addresses and the shared HuettenKategorien.xml,
                // which is overwritten with the full current table each time.
                if (k1.Thema == "A")
                {
                    WriteMitgliederAdressen(DC.GetKategorisierungAdressen(k1), km.KategorisierungID);
                    try
                    {
                        // ToList runs the query inside the try, so a query error is logged like a
                        // write error.
                        var ha = DC.GetHuettenKategorien().ToList();

                        serializer = new XmlSerializer(typeof(List<HuettenKategorien>));
                        TextWriter writer = GetTextWriter("HuettenKategorien");
                        serializer.Serialize(writer, ha);
                        writer.Close();
                    }
                    catch (Exception e)
                    {
                        InsertLog("Service.SetKategorisierungOffline", string.Format("Fehler beim Schreiben der Hüttenkategorien: {0}", e.Message));
                    }

                }

                DC.GetFragebogen(k1.FragebogenID); // Die Offlineladefunktion lädt das Bildmaterial.
                if (k1.BasisBogenID.HasValue)
                    DC.GetFragebogen(k1.BasisBogenID.Value); // Die Offlineladefunktion lädt das Bildmaterial.

                // Points are fetched and written last; a failed write is logged inside
                // WriteKategorisierungPunkte and does not change the true result.
                var p = DC.GetKategorisierungPunkte(km.KategorisierungID);
                WriteKategorisierungPunkte(p, km.KategorisierungID);

                return true;
            }
            return false;
        }


        public bool SetKategorisierungOnline(KategorisierungenModel km)
        {
            // Uploads the local state of one offline record and removes it from the user's list.
            // Only km.KategorisierungID is used from the argument; the model is rebuilt from the
            // local file.
            if (IsConnected)
            {
                // Lesen der Datei der Kategorisierung -> Updateobject für abgrenzen, beherbergungsart,... Falls ein versenden der Kategorisierung
                //  durchgeführt werden soll, dann soll auch speichern stattfinden. Deshalb muss auch das neue Object KategorisierungenModel exisiteren.
                var kk = ReadKategorisierungen();
                // No readable local list means there is nothing to upload.
                if (kk == null)
                    return false;
                Kategorisierungen k1 = kk.Where(k => k.KategorisierungID == km.KategorisierungID).FirstOrDefault();
                km = new KategorisierungenModel(k1);
                // Only Offline is mapped, to Bearbeitung; any other local status is sent as
                // stored.
                if (km.Status.Status == StatusBearbeitung.Offline)
                {
                    km.Status = new StatusModel(km.Kategorisierung, StatusBearbeitung.Bearbeitung);
                }

                // The result is checked only after the points upload below, so points are sent
                // even when this call returns null.
                k1 = DC.SetKategorisierungOnline(km);

                // A missing points file gives null, logged by the reader, and skips that upload.
                var punkte = ReadKategorisierungPunkte(km.KategorisierungID);
                if (punkte != null)
                {
                    DC.UpdateKategorisierungPunkte(punkte);
                }
                if (k1 == null)
                    return false;

                // Einlesen der "Kategorisierungen.xml" (vom Angemeldeten User)
                XmlSerializer serializer = new XmlSerializer(typeof(List<Kategorisierungen>));
                List<Kategorisierungen> kat;
                try
                {
                    // The list is read a second time; a failure now returns false without a log
                    // entry of its own, after the server has already been updated.
                    TextReader reader = GetTextReader("Kategorisierungen", User.User.UserID);
                    kat = (List<Kategorisierungen>)serializer.Deserialize(reader);
                    reader.Close();
                }
                catch
                {
                    return false;

                }
                // Only the first entry with this ID is removed; the points and address files of
                // the record stay in WorkPath.
                var k2 = kat.Where(q => q.KategorisierungID == km.KategorisierungID).FirstOrDefault();
                if (k2 == null)
                    return false;
                kat.Remove(k2);
                try
                {
                    TextWriter writer = GetTextWriter("Kategorisierungen", User.User.UserID);
                    serializer.Serialize(writer, kat);
                    writer.Close();
                }
                catch (Exception e)
                {
                    InsertLog("Service.SetKategorisierungOnline", string.Format("Fehler beim Schreiben der Kategorisierungen: {0}", e.Message));
                    // A write failure returns false although the server update is done, and the
                    // record stays in the local file.
                    return false;
                }
                return true;
            }
            return false;
        }


        /// <summary>
        /// Speichern der Kategorisierungen offline, pro Benutzer wird eine Datei angelegt (beim Herunterladen) und gespeichert.
        /// </summary>
        /// <param name="k"></param>
        /// <returns></returns>
        public bool WriteKategorisierungen(List<Kategorisierungen> k)
        {
            // Replaces the user's whole list with k; entries not in k are gone from the file
            // afterwards.
            XmlSerializer serializer = new XmlSerializer(typeof(List<Kategorisierungen>));
            try
            {
                TextWriter writer = GetTextWriter("Kategorisierungen", User.User.UserID);
                serializer.Serialize(writer, k);
                writer.Close();
                return true;
            }
            catch (Exception e)
            {
                InsertLog("Service.WriteKategorisierungen", string.Format("Fehler beim Schreiben der Kategorisierungen: {0}", e.Message));
            }
            return false;
        }

        public bool WriteKategorisierungPunkte(List<KategorisierungPunkte> pkt, Guid kategorisierungID)
        {
            // Points files are keyed by the record ID alone, not by user, so users on the same
            // machine share the points file of a record.
            XmlSerializer serializer = new XmlSerializer(typeof(List<KategorisierungPunkte>));
            try
            {
                TextWriter writer = GetTextWriter("KategorisierungPunkte", kategorisierungID);
                serializer.Serialize(writer, pkt);
                writer.Close();
                return true;
            }
            catch (Exception e)
            {
                InsertLog("Service.WriteKategorisierungPunkte", string.Format("Fehler beim Schreiben der KategorisierungPunkte: {0}", e.Message));
            }
            return false;
        }




        /// <summary>
        /// Lesen der Kategorisierungen des angemeldeten Benutzers
        /// </summary>
        /// <returns></returns>
        public List<Kategorisierungen> ReadKategorisierungen()
        {
            // Returns null, not an empty list, on any failure, including a missing file or no
            // User; SetKategorisierungOnline tests for null, GetOfflineKategorisierungen relies on
            // its catch.
            XmlSerializer serializer = new XmlSerializer(typeof(List<Kategorisierungen>));
            try
            {
                TextReader reader = GetTextReader("Kategorisierungen", User.User.UserID);
                List<Kategorisierungen> k = (List<Kategorisierungen>)serializer.Deserialize(reader);
                reader.Close();
                return k;
            }
            catch (Exception e)
            {
                InsertLog("Service.ReadKategorsierungen", string.Format("Fehler beim Lesen der Kategorisierungen: {0}", e.Message));
            }
            return null;
        }


        /// <summary>
        /// Lesen der Kategorisierungspunkte für eine Kategorisierung
        /// </summary>
        /// <param name="kategorisierungID"></param>
        /// <returns></returns>
        public List<KategorisierungPunkte> ReadKategorisierungPunkte(Guid kategorisierungID)
        {
            // Null on failure; SetKategorisierungOnline then skips the points upload.
            XmlSerializer serializer = new XmlSerializer(typeof(List<KategorisierungPunkte>));
            try
            {
                TextReader reader = GetTextReader("KategorisierungPunkte", kategorisierungID);
                List<KategorisierungPunkte> k = (List<KategorisierungPunkte>)serializer.Deserialize(reader);
                reader.Close();
                return k;
            }
            catch (Exception e)
            {
                InsertLog("Service.ReadKategorisierungPunkte", string.Format("Fehler beim Lesen der KategorisierungPunkte: {0}", e.Message));
            }
            return null;
        }

        /// <summary>
        /// Speichern der Adressen welche für die Mitglieder hinterlegt sind
        /// </summary>
        /// <param name="ma"></param>
        /// <param name="kategorisierungID"></param>
        /// <returns></returns>
        public bool WriteMitgliederAdressen(List<MitgliederAdressen> ma, Guid kategorisierungID)
        {
            // Within this class it is written only for Thema "A", by SetKategorisierungOffline,
            // and keyed by the record ID.
            XmlSerializer serializer = new XmlSerializer(typeof(List<MitgliederAdressen>));
            try
            {
                TextWriter writer = GetTextWriter("MitgliederAdressen", kategorisierungID);
                serializer.Serialize(writer, ma);
                writer.Close();
                return true;
            }
            catch (Exception e)
            {
                InsertLog("Service.WriteMitgliederAdressen", string.Format("Fehler beim Schreiben der Mitglieder Adressen: {0}", e.Message));
            }
            return false;
        }

        /// <summary>
        /// Lesen der Adressen welche für die Mitglieder hinterlegt sind
        /// </summary>
        /// <param name="kategorisierungID"></param>
        /// <returns></returns>
        public List<MitgliederAdressen> ReadMitgliederAdressen(Guid kategorisierungID)
        {
            // Null when no file exists, which is the expected result for records that did not take
            // the Thema "A" branch.
            XmlSerializer serializer = new XmlSerializer(typeof(List<MitgliederAdressen>));
            try
            {
                TextReader reader = GetTextReader("MitgliederAdressen", kategorisierungID);
                List<MitgliederAdressen> pkt = (List<MitgliederAdressen>)serializer.Deserialize(reader);
                reader.Close();
                return pkt;
            }
            catch (Exception e)
            {
                InsertLog("Service.ReadMitgliederAdressen", string.Format("Fehler beim Lesen der Mitglieder Adressen: {0}", e.Message));
            }
            return null;
        }

        public List<HuettenKategorien> ReadHuettenKategorien()
        {
            // One file for all records and users, holding the last full table that
            // SetKategorisierungOffline downloaded.
            XmlSerializer serializer = new XmlSerializer(typeof(List<HuettenKategorien>));
            try
            {
                TextReader reader = GetTextReader("HuettenKategorien");
                List<HuettenKategorien> ha = (List<HuettenKategorien>)serializer.Deserialize(reader);
                reader.Close();
                return ha;
            }
            catch (Exception e)
            {
                InsertLog("Service.ReadHuettenKategorien", string.Format("Fehler beim Lesen der Hüttenkategorien: {0}", e.Message));
            }
            return null;
        }
        #endregion

        #region Spezialisierungen

        /// <summary>
        /// Same order as GetKategorisierungen: offline entries first, online ones after, duplicates
        /// kept.
        /// </summary>
        public List<SpezialisierungenModel> GetSpezialisierungen()
        {
            List<SpezialisierungenModel> sm = new List<SpezialisierungenModel>();
            sm.AddRange(GetOfflineSpezialisierungen());
            sm.AddRange(GetOnlineSpezialisierungen());
            return sm;
        }

        public List<SpezialisierungenModel> GetOnlineSpezialisierungen()
        {
            // As with Kategorisierungen, a missing User gives an empty list only after IsConnected
            // has run.
            if (IsConnected && User != null)
            {
                try
                {
                    return DC.GetSpezialisierungen().Select(k => new SpezialisierungenModel(k, pzv)).ToList();
                }
                catch (Exception e)
                {
                    InsertLog("Service.GetOnlineSpezialisierungen", string.Format("Fehler beim Abfragen der Spezialisierungen: {0}", e.Message));
                }
            }
            return new List<SpezialisierungenModel>();
        }

        public List<SpezialisierungenModel> GetOfflineSpezialisierungen()
        {
            try
            {
                // A null from ReadSpezialisierungen becomes an ArgumentNullException in Select,
                // which is caught and logged, giving an empty list.
                return ReadSpezialisierungen().Select(k => new SpezialisierungenModel(k, pzv,true)).ToList();
            }
            catch (Exception e)
            {
                InsertLog("Service.GetOfflineSpezialisierungen", string.Format("Fehler beim Abfragen der Spezialisierungen: {0}", e.Message));
            }
            return new List<SpezialisierungenModel>();
        }

        /// <summary>
        /// Same sequence as SetKategorisierungOffline without the Thema branch and without a base
        /// questionnaire; in addition it stores per-record Zuordnung and Empfehlung lists and
        /// overwrites the three shared files Zuordnung, Empfehlungen and Spezialangebot.
        /// </summary>
        public bool SetSpezialisierungOffline(SpezialisierungenModel sm)
        {
            if (IsConnected)
            {
                // Erst Offline setzen
                // Speichern der Punkte
                // Herunterladen der Kategorisierung
                // Setzen des Status
                // Herunterladen der Punkte
                // Erstellen der Datendateien
                // Merken

                Spezialisierungen s1 = DC.SetSpezialisierungOffline(sm.SpezialisierungID);
                if (s1 == null)
                    return false;
                // Anything but Offline from the stored procedure aborts before any file is
                // written.
                if (s1.Status != StatusBearbeitung.Offline)
                {
                    InsertLog("Service.SetSpezialisierungOffline", string.Format("Spezialisierung {0} Offline gestellt, Stored Procedure liefert abweichenden Status {1}", sm.SpezialisierungID, s1.Status));
                    return false;
                }
                // The local copy keeps the caller's status; SetSpezialisierungOnline turns Offline
                // into Bearbeitung.
                s1.Status = sm.Status.Status;
                // Einlesen der "Spezialisierungen.xml" (vom Angemeldeten User)
                XmlSerializer serializer = new XmlSerializer(typeof(List<Spezialisierungen>));
                List<Spezialisierungen> spz;
                try
                {
                    TextReader reader = GetTextReader("Spezialisierungen", User.User.UserID);
                    spz = (List<Spezialisierungen>)serializer.Deserialize(reader);
                    reader.Close();
                }
                catch (Exception e)
                {
                    // An existing but unreadable list aborts so it is not overwritten; a missing
                    // file starts a new list.
                    if (DateiNichtLesbar("Spezialisierungen", "Service.SetSpezialisierungOffline", e))
                        return false;
                    spz = new List<Spezialisierungen>();
                }
                // Appended without a duplicate check; a second offline switch of the same record
                // adds a second entry.
                spz.Add(s1);
                try
                {
                    TextWriter writer = GetTextWriter("Spezialisierungen", User.User.UserID);
                    serializer.Serialize(writer, spz);
                    writer.Close();
                }
                catch (Exception e)
                {
                    InsertLog("Service.SetSpezialisierungOffline", string.Format("Fehler beim Schreiben der Spezialisierungen: {0}", e.Message));
                }

                UpdateMitglieder(DC.GetSpezialisierungMitglied(s1));
                // Both per-record lists are fetched and written before the shared tables; their
                // write results are not checked.
                WriteSpezialisierungZuordnung(DC.GetSpezialisierungZuordnung(s1), sm.SpezialisierungID);
                WriteSpezialisierungEmpfehlung(DC.GetSpezialisierungEmpfehlung(s1), sm.SpezialisierungID);
                try
                {
                    // Each shared table is queried inside its own try, so one failed table is
                    // logged and the next one is still written.
                    var z = DC.GetZuordnung().ToList();

                    serializer = new XmlSerializer(typeof(List<Zuordnung>));
                    TextWriter writer = GetTextWriter("Zuordnung");
                    serializer.Serialize(writer, z);
                    writer.Close();
                }
                catch (Exception e)
                {
                    InsertLog("Service.SetSpezialisierungOffline", string.Format("Fehler beim Schreiben der Zuordnung: {0}", e.Message));
                }
                try
                {
                    var e = DC.GetEmpfehlungen().ToList();

                    serializer = new XmlSerializer(typeof(List<Empfehlungen>));
                    TextWriter writer = GetTextWriter("Empfehlungen");
                    serializer.Serialize(writer, e);
                    writer.Close();
                }
                catch (Exception e)
                {
                    InsertLog("Service.SetSpezialisierungOffline", string.Format("Fehler beim Schreiben der Empfehlungen: {0}", e.Message));
                }
                try
                {
                    var s = DC.GetSpezialangebot().ToList();

                    serializer = new XmlSerializer(typeof(List<Spezialangebot>));
                    TextWriter writer = GetTextWriter("Spezialangebot");
                    serializer.Serialize(writer, s);
                    writer.Close();
                }
                catch (Exception e)
                {
                    InsertLog("Service.SetSpezialisierungOffline", string.Format("Fehler beim Schreiben des Spezialangebot: {0}", e.Message));
                }

                DC.GetFragebogen(s1.FragebogenID); // Die Offlineladefunktion lädt das Bildmaterial.
                // Points are written last; a failed write is logged and the result stays true.
                var p = DC.GetSpezialisierungPunkte(sm.SpezialisierungID);
                WriteSpezialisierungPunkte(p, sm.SpezialisierungID);

                return true;
            }
            return false;
        }

        public bool SetSpezialisierungOnline(SpezialisierungenModel sm)
        {
            // Only sm.SpezialisierungID is used from the argument; the model is rebuilt from the
            // user's local file.
            if (IsConnected)
            {
                // Lesen der Datei der Kategorisierung -> Updateobject für abgrenzen, beherbergungsart,... Falls ein versenden der Kategorisierung
                //  durchgeführt werden soll, dann soll auch speichern stattfinden. Deshalb muss auch das neue Object KategorisierungenModel exisiteren.
                var sp = ReadSpezialisierungen();
                if (sp == null)
                    return false;
                Spezialisierungen s1 = sp.Where(k => k.SpezialisierungID == sm.SpezialisierungID).FirstOrDefault();
                sm = new SpezialisierungenModel(s1);
                // Only Offline is mapped, to Bearbeitung; any other local status goes up as
                // stored.
                if (sm.Status.Status == StatusBearbeitung.Offline)
                {
                    sm.Status = new StatusModel(sm.Spezialisierung, StatusBearbeitung.Bearbeitung);
                }

                // The result is checked only after the three uploads below, each of which runs
                // when its local file is readable.
                s1 = DC.SetSpezialisierungOnline(sm);

                var punkte = ReadSpezialisierungPunkte(sm.SpezialisierungID);
                if (punkte != null)
                {
                    DC.UpdateSpezialisierungPunkte(punkte);
                }
                // Zuordnung and Empfehlung come from the per-record files written by
                // SetSpezialisierungOffline; a missing file skips that upload.
                var zuordnung = ReadSpezialisierungZuordnung(sm.SpezialisierungID);
                if (zuordnung != null)
                {
                    DC.UpdateSpezialisierungZuordnung(zuordnung);
                }
                var empfehlung = ReadSpezialisierungEmpfehlung(sm.SpezialisierungID);
                if (empfehlung != null)
                {
                    DC.UpdateSpezialisierungEmpfehlung(empfehlung);

                }
                if (s1 == null)
                    return false;

                // Einlesen der "Spezialisierungen.xml" (vom Angemeldeten User)
                XmlSerializer serializer = new XmlSerializer(typeof(List<Spezialisierungen>));
                List<Spezialisierungen> spz;
                try
                {
                    // Second read of the list; a failure returns false without its own log entry,
                    // after the server has been updated.
                    TextReader reader = GetTextReader("Spezialisierungen", User.User.UserID);
                    spz = (List<Spezialisierungen>)serializer.Deserialize(reader);
                    reader.Close();
                }
                catch
                {
                    return false;

                }
                // Only the first entry with this ID is removed; the per-record points, Zuordnung
                // and Empfehlung files stay in WorkPath.
                var s2 = spz.Where(q => q.SpezialisierungID == sm.SpezialisierungID).FirstOrDefault();
                if (s2 == null)
                    return false;
                spz.Remove(s2);
                try
                {
                    TextWriter writer = GetTextWriter("Spezialisierungen", User.User.UserID);
                    serializer.Serialize(writer, spz);
                    writer.Close();
                }
                catch (Exception e)
                {
                    InsertLog("Service.SetSpezialisierungOnline", string.Format("Fehler beim Schreiben der Spezialisierungen: {0}", e.Message));
                    return false;
                }
                return true;
            }
            return false;
        }

        public bool WriteSpezialisierungen(List<Spezialisierungen> l)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<Spezialisierungen>));
            try
            {
                // Replaces the user's whole Spezialisierungen file with l.
                TextWriter writer = GetTextWriter("Spezialisierungen", User.User.UserID);
                serializer.Serialize(writer, l);
                writer.Close();
                return true;
            }
            catch (Exception e)
            {
                InsertLog("Service.WriteSpezialisierungen", string.Format("Fehler beim Schreiben der Spezialisierungen: {0}", e.Message));
            }
            return false;
        }

        /// <summary>
        /// Lesen der Spezialisierungen des angemeldeten Benutzers
        /// </summary>
        /// <returns></returns>
        public List<Spezialisierungen> ReadSpezialisierungen()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<Spezialisierungen>));
            try
            {
                // Null on any failure, including a missing file or no User.
                TextReader reader = GetTextReader("Spezialisierungen", User.User.UserID);
                List<Spezialisierungen> s = (List<Spezialisierungen>)serializer.Deserialize(reader);
                reader.Close();
                return s;
            }
            catch (Exception e)
            {
                InsertLog("Service.ReadSpezialisierungen", string.Format("Fehler beim Lesen der Spezialisierungen: {0}", e.Message));
            }
            return null;
        }

        public bool WriteSpezialisierungPunkte(List<SpezialisierungPunkte> pkt, Guid spezialisierungID)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<SpezialisierungPunkte>));
            try
            {
                // Keyed by the record ID, not by user.
                TextWriter writer = GetTextWriter("SpezialisierungPunkte", spezialisierungID);
                serializer.Serialize(writer, pkt);
                writer.Close();
                return true;
            }
            catch (Exception e)
            {
                InsertLog("Service.WriteSpezialisierungPunkte", string.Format("Fehler beim Schreiben der SpezialisierungPunkte: {0}", e.Message));
            }
            return false;
        }




        /// <summary>
        /// Lesen der Spezialisierungspunkte für eine Spezialisierung
        /// </summary>
        /// <param name="spezialisierungID"></param>
        /// <returns></returns>
        public List<SpezialisierungPunkte> ReadSpezialisierungPunkte(Guid spezialisierungID)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<SpezialisierungPunkte>));
            try
            {
                // Null on failure; SetSpezialisierungOnline then skips the points upload.
                TextReader reader = GetTextReader("SpezialisierungPunkte", spezialisierungID);
                List<SpezialisierungPunkte> k = (List<SpezialisierungPunkte>)serializer.Deserialize(reader);
                reader.Close();
                return k;
            }
            catch (Exception e)
            {
                InsertLog("Service.ReadSpezialisierungPunkte", string.Format("Fehler beim Lesen der SpezialisierungPunkte: {0}", e.Message));
            }
            return null;
        }


        public bool WriteSpezialisierungEmpfehlung(List<SpezialisierungEmpfehlung> pkt, Guid spezialisierungID)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<SpezialisierungEmpfehlung>));
            try
            {
                // Per-record file, overwritten on each call with the given list.
                TextWriter writer = GetTextWriter("SpezialisierungEmpfehlung", spezialisierungID);
                serializer.Serialize(writer, pkt);
                writer.Close();
                return true;
            }
            catch (Exception e)
            {
                InsertLog("Service.WriteSpezialisierungEmpfehlung", string.Format("Fehler beim Schreiben der SpezialisierungEmpfehlung: {0}", e.Message));
            }
            return false;
        }
        public List<SpezialisierungEmpfehlung> ReadSpezialisierungEmpfehlung(Guid spezialisierungID)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<SpezialisierungEmpfehlung>));
            try
            {
                // Null when the file is missing or unreadable, which skips this upload in
                // SetSpezialisierungOnline.
                TextReader reader = GetTextReader("SpezialisierungEmpfehlung", spezialisierungID);
                List<SpezialisierungEmpfehlung> k = (List<SpezialisierungEmpfehlung>)serializer.Deserialize(reader);
                reader.Close();
                return k;
            }
            catch (Exception e)
            {
                InsertLog("Service.ReadSpezialisierungEmpfehlung", string.Format("Fehler beim Lesen der SpezialisierungEmpfehlung: {0}", e.Message));
            }
            return null;
        }


        public bool WriteSpezialisierungZuordnung(List<SpezialisierungZuordnung> pkt, Guid spezialisierungID)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<SpezialisierungZuordnung>));
            try
            {
                // Per-record file, overwritten on each call.
                TextWriter writer = GetTextWriter("SpezialisierungZuordnung", spezialisierungID);
                serializer.Serialize(writer, pkt);
                writer.Close();
                return true;
            }
            catch (Exception e)
            {
                InsertLog("Service.WriteSpezialisierungZuordnung", string.Format("Fehler beim Schreiben der SpezialisierungZuordnung: {0}", e.Message));
            }
            return false;
        }


        /// <summary>
        /// Lesen der Zuordnungen für eine Spezialisierung
        /// </summary>
        /// <param name="spezialisierungID"></param>
        /// <returns></returns>
        public List<SpezialisierungZuordnung> ReadSpezialisierungZuordnung(Guid spezialisierungID)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<SpezialisierungZuordnung>));
            try
            {
                // Null when the file is missing or unreadable, which skips this upload in
                // SetSpezialisierungOnline.
                TextReader reader = GetTextReader("SpezialisierungZuordnung", spezialisierungID);
                List<SpezialisierungZuordnung> k = (List<SpezialisierungZuordnung>)serializer.Deserialize(reader);
                reader.Close();
                return k;
            }
            catch (Exception e)
            {
                InsertLog("Service.ReadSpezialisierungZuordnung", string.Format("Fehler beim Lesen der SpezialisierungZuordnung: {0}", e.Message));
            }
            return null;
        }


        public List<Empfehlungen> ReadEmpfehlungen()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<Empfehlungen>));
            try
            {
                // Shared file rewritten by every SetSpezialisierungOffline; null if it was never
                // written or cannot be read.
                TextReader reader = GetTextReader("Empfehlungen");
                List<Empfehlungen> pkt = (List<Empfehlungen>)serializer.Deserialize(reader);
                reader.Close();
                return pkt;
            }
            catch (Exception e)
            {
                InsertLog("Service.ReadEmpfehlungen", string.Format("Fehler beim Lesen der Empfehlungen: {0}", e.Message));
            }
            return null;
        }
        public List<Zuordnung> ReadZuordnung()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<Zuordnung>));
            try
            {
                // Shared file with the full Zuordnung table from the last
                // SetSpezialisierungOffline; null on failure.
                TextReader reader = GetTextReader("Zuordnung");
                List<Zuordnung> pkt = (List<Zuordnung>)serializer.Deserialize(reader);
                reader.Close();
                return pkt;
            }
            catch (Exception e)
            {
                InsertLog("Service.ReadZuordnung", string.Format("Fehler beim Lesen der Zuordnung: {0}", e.Message));
            }
            return null;
        }
        public List<Spezialangebot> ReadSpezialangebot()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<Spezialangebot>));
            try
            {
                // Shared file with the full Spezialangebot table from the last
                // SetSpezialisierungOffline; null on failure.
                TextReader reader = GetTextReader("Spezialangebot");
                List<Spezialangebot> pkt = (List<Spezialangebot>)serializer.Deserialize(reader);
                reader.Close();
                return pkt;
            }
            catch (Exception e)
            {
                InsertLog("Service.ReadSpezialangebot", string.Format("Fehler beim Lesen des Spezialangebot: {0}", e.Message));
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Read, change and rewrite of the user's Mitglieder file. An existing but unreadable file
        /// aborts with false; a missing one starts empty.
        /// </summary>
        private bool UpdateMitglieder(Mitglieder mitglied)
        {

            XmlSerializer serializer = new XmlSerializer(typeof(List<Mitglieder>));
            List<Mitglieder> mitglieder;
            try
            {
                TextReader reader = GetTextReader("Mitglieder", User.User.UserID);
                mitglieder = (List<Mitglieder>)serializer.Deserialize(reader);
                reader.Close();
            }
            catch (Exception e)
            {
                if (DateiNichtLesbar("Mitglieder", "Service.UpdateMitglieder", e))
                    return false;
                mitglieder = new List<Mitglieder>();
            }
            // ein bereits vorhandenes Mitglied wird ersetzt
            if (mitglied != null)
                mitglieder.RemoveAll(m => m.Mitgl_ID == mitglied.Mitgl_ID);
            // Replacement by Mitgl_ID happens only for a non-null member, and this Add runs in
            // both cases; e.g. a list with members 1 and 2 plus an incoming member 2 ends as 1
            // followed by the new 2.
            mitglieder.Add(mitglied);

            try
            {
                TextWriter writer = GetTextWriter("Mitglieder", User.User.UserID);
                serializer.Serialize(writer, mitglieder);
                writer.Close();
                return true;
            }
            catch (Exception e)
            {
                InsertLog("Service.SetKategorisierungOffline", string.Format("Fehler beim Schreiben der Mitglieder: {0}", e.Message));
            }

            return false;
        }

        public List<Mitglieder> ReadMitglieder()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<Mitglieder>));
            try
            {
                // Per-user file; null on any failure.
                TextReader reader = GetTextReader("Mitglieder", User.User.UserID);
                List<Mitglieder> pkt = (List<Mitglieder>)serializer.Deserialize(reader);
                reader.Close();
                return pkt;
            }
            catch (Exception e)
            {
                InsertLog("Service.ReadMitglieder", string.Format("Fehler beim Lesen der Mitlieder: {0}", e.Message));
            }
            return null;
        }

        /// <summary>
        /// Lesen der Fragebögen
        /// </summary>
        /// <returns></returns>
        public List<Fragebogen> ReadFragebogen()
        {
            // Fragebogen.xml has no ID in its name, and no method of this class writes it; each
            // overload below deserializes the whole file again.
            XmlSerializer serializer = new XmlSerializer(typeof(List<Fragebogen>));
            try
            {
                TextReader reader = GetTextReader("Fragebogen");
                List<Fragebogen> pkt = (List<Fragebogen>)serializer.Deserialize(reader);
                reader.Close();
                return pkt;
            }
            catch (Exception e)
            {
                InsertLog("Service.ReadFragebogen", string.Format("Fehler beim Lesen der Fragen: {0}", e.Message));
            }
            return null;
        }

        /// <summary>
        /// Lesen des Fragebogens basierend auf der FragebogenID
        /// </summary>
        /// <param name="fragebogenID"></param>
        /// <returns></returns>
        public Fragebogen ReadFragebogen(Guid fragebogenID)
        {
            var fb = ReadFragebogen();
            if (fb != null)
            {
                // First match by FragebogenID; null both when the file is unreadable and when no
                // entry matches, so callers cannot tell these cases apart.
                return fb.Where(_f => _f.FragebogenID == fragebogenID).FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Liefert den Fragebogen für das entsprechende FB-System
        /// </summary>
        /// <param name="fbSystem"></param>
        /// <returns></returns>
        public Fragebogen ReadFragebogen(int fbSystem)
        {
            var fb = ReadFragebogen();
            if (fb != null)
            {
                // If several questionnaires share a SystemID, the first in file order is returned.
                return fb.Where(_f => _f.SystemID == fbSystem).FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Lesen der Fragen zu einem Fragebogen
        /// </summary>
        /// <param name="fragebogenID"></param>
        /// <returns></returns>
        public List<Fragen> ReadFragen(Guid fragebogenID)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<Fragen>));
            try
            {
                // Per-questionnaire file named Fragen plus the FragebogenID; like the
                // FrageGruppen, FrageUntergruppen and FragenBewertung files below it is only read
                // in this class.
                TextReader reader = GetTextReader("Fragen", fragebogenID);
                List<Fragen> pkt = (List<Fragen>)serializer.Deserialize(reader);
                reader.Close();
                return pkt;
            }
            catch (Exception e)
            {
                InsertLog("Service.ReadFragen", string.Format("Fehler beim Lesen der Fragen: {0}", e.Message));
            }
            return null;
        }

        /// <summary>
        /// Lesen der FrageGruppen zu einem Fragebogen
        /// </summary>
        /// <param name="fragebogenID"></param>
        /// <returns></returns>
        public List<FrageGruppen> ReadFrageGruppen(Guid fragebogenID)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<FrageGruppen>));
            try
            {
                // Null on failure, as with the other per-questionnaire readers.
                TextReader reader = GetTextReader("FrageGruppen", fragebogenID);
                List<FrageGruppen> pkt = (List<FrageGruppen>)serializer.Deserialize(reader);
                reader.Close();
                return pkt;
            }
            catch (Exception e)
            {
                InsertLog("Service.ReadFrageGruppen", string.Format("Fehler beim Lesen der FrageGruppen: {0}", e.Message));
            }
            return null;
        }

        /// <summary>
        /// Lesen der FrageUntergruppen zu einem Fragebogen
        /// </summary>
        /// <param name="fragebogenID"></param>
        /// <returns></returns>
        public List<FrageUntergruppen> ReadFrageUntergruppen(Guid fragebogenID)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<FrageUntergruppen>));
            try
            {
                TextReader reader = GetTextReader("FrageUntergruppen", fragebogenID);
                List<FrageUntergruppen> pkt = (List<FrageUntergruppen>)serializer.Deserialize(reader);
                reader.Close();
                return pkt;
            }
            catch (Exception e)
            {
                InsertLog("Service.ReadFrageUntergruppen", string.Format("Fehler beim Lesen der FrageUntergruppen: {0}", e.Message));
            }
            return null;
        }

        /// <summary>
        /// Lesen der FragenBewertung zu einem Fragebogen
        /// </summary>
        /// <param name="fragebogenID"></param>
        /// <returns></returns>
        public List<FragenBewertung> ReadFragenBewertung(Guid fragebogenID)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<FragenBewertung>));
            try
            {
                TextReader reader = GetTextReader("FragenBewertung", fragebogenID);
                List<FragenBewertung> pkt = (List<FragenBewertung>)serializer.Deserialize(reader);
                reader.Close();
                return pkt;
            }
            catch (Exception e)
            {
                InsertLog("Service.ReadFragenBewertung", string.Format("Fehler beim Lesen der FragenBewertung: {0}", e.Message));
            }
            return null;
        }

        #region Connection functions
        /// <summary>
        /// Gibt an ob der Service online oder offline ist.
        /// </summary>
        /// <value>True wenn online</value>
        public bool IsConnected
        {
            // Checks run cheapest first: the offline flag, then whether a context exists, then the
            // web check, then the database. Every failure from the web check on sets IsOffline, so
            // later calls return false at once. HasServerResponse runs before the cached
            // isConnected is read, so each call that gets that far makes one web request even
            // after a successful probe.
            get
            {
                if (IsOffline)
                {
                    return false;
                }
                // DC is null when creating the context threw; this does not set IsOffline, so the
                // next call tries to create it again.
                if (DC == null)
                {
                    return false;
                }
                if (!HasServerResponse)
                {
                    IsOffline = true;
                    return false;
                }
                try
                {
                    if (DC.Connection.State != System.Data.ConnectionState.Open)
                    {
                        // Lowers the timeout of the probe queries below to 3 seconds when it is
                        // higher, so a slow database fails quickly.
                        if (DC.CommandTimeout > 3)
                        {
                            DC.CommandTimeout = 3;
                        }
                        DC.Connection.Open();
                    }
                    // A probe that already succeeded is not repeated.
                    if (isConnected)
                    {
                        return true;
                    }
                    if (DC.DatabaseExists())
                    {
                        var b = DC.GetAnzahlBundeslaender().FirstOrDefault();
                        // The count query must return more than 5; e.g. 16 passes, while 5 or null
                        // fails, and an empty result leaves b null, whose access throws and is
                        // caught below.
                        if(b.Anzahl.GetValueOrDefault() > 5  && b.Anzahl.HasValue)
                        {
                            // Schnelle Connection, dann das Timeout auf 30 setzen (für die restlichen Funktionen die laufen sollen)
                            DC.CommandTimeout = 30;
                            isConnected = true;
                            return true;
                        }
                    }
                    // Reached when DatabaseExists is false or the count is too small.
                    IsOffline = true; 
                }
                catch
                {
                    IsOffline = true;
                }
                return false;
            }
        }

        /// <summary>
        /// Liefert den Datenkontext, legt ihn bei Bedarf neu an.
        /// </summary>
        private PelnoVelKategorisierungDataContext DC
        {
            // Created lazily; an exception from the constructor is swallowed and leaves dc null,
            // which IsConnected reports as not connected. With DeferredLoadingEnabled false,
            // associations are not fetched on access, so entities carry only what their query
            // loaded. Service = this gives the context a reference back to this instance.
            get
            {
                if (dc == null)
                {
                    try
                    {
                        if (connection == null)
                        {
                            dc = new PelnoVelKategorisierungDataContext();
                        }
                        else
                        {
                            dc = new PelnoVelKategorisierungDataContext(connection);
                        }
                        dc.DeferredLoadingEnabled = false;
                        dc.Service = this;
                    }
                    catch { }
                }
                return dc;
            }
        }

        // Closes the dc and recreate it afterwards
        public void CloseDC()
        {
            // The next DC access builds a new context. isConnected and isOffline keep their
            // values, so a following IsConnected call opens the new connection but, with
            // isConnected still true, skips the database probe.
            if (dc != null)
                dc.Dispose();
            dc = null;
        }
        /// <summary>
        /// Offline Modus.
        /// </summary>
        public bool IsOffline
        {
            get { return isOffline; }
            // Setting true also clears the cached isConnected, so going online later needs a new
            // probe; setting false only lifts the block and leaves isConnected as it is.
            set 
            {
                if (value)
                {
                    isConnected = false;
                }
                isOffline = value;
            }
        }


        /// <summary>
        /// Gibt an ob der Server antwortet
        /// </summary>
        /// <value>
        /// True wenn der Server antwortet
        /// </value>
        private bool HasServerResponse
        {
            // Downloads the document at Properties.Settings.Default.ServerResponseURL and requires
            // a child element Application directly under the root whose text contains
            // Kategorisierung, case-sensitive; e.g.
            // <Status><Application>Kategorisierung</Application></Status> gives true. A missing
            // element, XML that does not parse and any download error are all swallowed and give
            // false.
            get
            {
                try
                {
                    WebDownload wd = new WebDownload();
                    string response = wd.DownloadString(Properties.Settings.Default.ServerResponseURL);
                    XElement xe = XElement.Parse(response);
                    XElement element = xe.Element("Application");
                    if (element.Value.Contains("Kategorisierung"))
                    {
                        return true;
                    }
                }
                catch { }
                return false;
            }
        }
        #endregion
        // Insert Meldung in das Serviceprotokoll
        public void InsertLog(string info, string meldung)
        {
            // Online the entry goes to the database through DC.InsertLog, whose exceptions are not
            // caught here; offline it is appended to service.log in WorkPath. IsConnected never
            // calls InsertLog, so logging cannot recurse through the connection check.
            if (IsConnected)
            {
                DC.InsertLog(info,meldung);
            }
            else
            {
                try
                {
                    string clientFile = Path.Combine(workpath, "service.log");
                    // Append mode keeps earlier entries; if this write fails too, the message is
                    // dropped without notice.
                    StreamWriter writer = new StreamWriter(clientFile, true);
                    // A line holds the short date and long time of the current culture, then ": ",
                    // the info text, " : " and the message.
                    writer.WriteLine(string.Format("{0} {1}: {2} : {3}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), info, meldung));
                    writer.Close();
                }
                catch
                {

                }
            }
        }
    }
}
