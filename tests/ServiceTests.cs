/*
 * Exercises the Service as the client uses it against the database. It covers login and its
 * offline cache, the lists of categorisations and specialisations, checking records out to XML
 * files in the work folder and back in, and logging with and without a connection. Datenbank reads
 * and writes rows directly through Npgsql, either to check what the Service stored or to put a
 * value back. The assembly attribute turns off parallel test runs for the whole assembly, so these
 * tests, which change the same database rows, run one after another.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using JalreRex.PelnoVel.Kategorisierung.Service;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JalreRex.PelnoVel.Tests
{
    /// <summary>
    /// Die Online-Aufgaben des Service gegen die Datenbank (PostgreSQL über den SQL-Server-Ersatz),
    /// wie der Client sie aufruft. Jeder Test beginnt mit leerem Arbeitsverzeichnis.
    /// </summary>
    public class ServiceTests
    {
        /// <summary>
        /// Login data and IDs of records the tests expect in the database: the user, two
        /// categorisations and two specialisations.
        /// </summary>
        public const string EMail = "pruefer@example.org";
        public const string Passwort = "geheim";
        public static readonly Guid UserID = new Guid("bf225eae-4464-4ad4-ae97-3aa28f46df65");
        public static readonly Guid Bauernhof = new Guid("332ef41b-3866-458d-a80e-f68b22775401");
        public static readonly Guid Huette = new Guid("bbbbbbbb-0000-0000-0000-000000000002");
        public static readonly Guid Vital = new Guid("49ea8fcc-e946-452f-95a4-13c0b75abc6b");
        public static readonly Guid Bio = new Guid("cccccccc-0000-0000-0000-000000000002");

        public ServiceTests()
        {
            // A fresh Service supplies only WorkPath; each file in it is deleted, while subfolders
            // are left.
            Service leer = new Service();
            foreach (string f in Directory.GetFiles(leer.WorkPath))
                File.Delete(f);
        }

        public static object Datenbank(string sql, params object[] werte)
        {
            string cs = ConfigurationManager.ConnectionStrings["JalreRex.PelnoVel.Kategorisierung.Service.Properties.Settings.PelnoVelKategorisierungConnectionString"].ConnectionString;
            using (NpgsqlConnection con = new NpgsqlConnection(cs))
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, con))
            {
                con.Open();
                for (int i = 0; i < werte.Length; i++)
                    cmd.Parameters.AddWithValue("p" + i, werte[i]);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Angemeldet wie im Client; vor jedem Abgleich schließt der Client den Datenkontext (CloseDC).
        /// </summary>
        public static Service Angemeldet()
        {
            Service srv = new Service();
            // A failed login stops the calling test here, before any list or offline step.
            Assert.NotNull(srv.Login(EMail, Passwort));
            return srv;
        }

        private static string Datei(Service srv, string name)
        {
            return File.ReadAllText(Path.Combine(srv.WorkPath, name));
        }

        [Fact]
        public void Login_OnlineMitPasswortDannOfflineAusDemCache()
        {
            Service online = new Service();
            PelnoVelUser user = online.Login(EMail, Passwort);
            Assert.Equal(UserID, user.User.UserID);
            // The online login caches the user in Benutzer.xml with the name, but neither the
            // plain password nor its UTF-8 Base64 form.
            Assert.Contains("Petra Prüfer", Datei(online, "Benutzer.xml"));
            Assert.DoesNotContain("<Passwort>geheim<", Datei(online, "Benutzer.xml"));
            Assert.DoesNotContain(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Passwort)), Datei(online, "Benutzer.xml"));

            // Rollen und Sichtbarkeit nach den Benutzerdaten, nach dem Abmelden keine
            Assert.True(user.IsInRole("KategorisiererIn"));
            Assert.False(user.IsInRole("Admin"));
            // The berater account logs in but lacks the KategorisiererIn role.
            Assert.False(new Service().Login("berater@example.org", Passwort).IsInRole("KategorisiererIn"));
            // A categorisation of the logged-in user is visible; one of another user in Bundesland
            // 6 is not.
            Assert.True(user.IsAllowedtoSee(new Kategorisierungen { UserID = UserID, Bundesland = 7 }));
            Assert.False(user.IsAllowedtoSee(new Kategorisierungen { UserID = Guid.NewGuid(), Bundesland = 6 }));
            user.Logoff(online);
            Assert.False(user.IsInRole("MitarbeiterIn"));

            // With IsOffline set, login comes from the cache written above: the same password
            // gives the same user, a wrong one gives null.
            Service offline = new Service { IsOffline = true };
            Assert.Equal(UserID, offline.Login(EMail, Passwort).User.UserID);
            Assert.Null(offline.Login(EMail, "falsch"));
        }

        [Fact]
        public void Login_FalschesPasswortGesperrterBenutzerOhneAt()
        {
            Service srv = new Service();
            // Wrong password, locked user and a name without @ all give null, and no cache file is
            // written.
            Assert.Null(srv.Login(EMail, "falsch"));
            Assert.Null(srv.Login("gesperrt@example.org", Passwort));
            Assert.Null(srv.Login("pruefer", Passwort));
            Assert.False(File.Exists(Path.Combine(srv.WorkPath, "Benutzer.xml")));
        }

        [Fact]
        public void Listen_OnlineUndOffline()
        {
            Service srv = Angemeldet();
            // The expected order is the order the Service returns, not a sorted one.
            Assert.Equal(new[] { "6-101-001", "6-202-002", "6-101-003", "6-101-004" }, srv.GetKategorisierungen().Select(k => k.Kennziffer));
            Assert.Equal(new[] { "1010", "1001", "1005", "1006" }, srv.GetSpezialisierungen().Select(s => s.FBSystem.ToString()));

            KategorisierungenModel km = srv.GetKategorisierungen().First(k => k.KategorisierungID == Bauernhof);
            SpezialisierungenModel sm = srv.GetSpezialisierungen().First(s => s.SpezialisierungID == Vital);
            srv.CloseDC();
            Assert.True(srv.SetKategorisierungOffline(km));
            srv.CloseDC();
            Assert.True(srv.SetSpezialisierungOffline(sm));
            try
            {
                Assert.Equal(Bauernhof, srv.GetOfflineKategorisierungen().Single().KategorisierungID);
                // Four categorisations are listed and one is now offline, so three remain online.
                Assert.Equal(3, srv.GetOnlineKategorisierungen().Count);
                Assert.Equal(Vital, srv.GetOfflineSpezialisierungen().Single().SpezialisierungID);
                Assert.Equal(Bio, srv.GetOnlineSpezialisierungen().First().SpezialisierungID);
            }
            finally
            {
                // The finally block brings both records back online, each after its own CloseDC,
                // so a failed assertion does not leave them checked out for the following tests.
                srv.CloseDC();
                srv.SetKategorisierungOnline(srv.GetOfflineKategorisierungen().Single());
                srv.CloseDC();
                srv.SetSpezialisierungOnline(srv.GetOfflineSpezialisierungen().Single());
            }
        }

        [Fact]
        public void Kategorisierung_OfflineUndWiederOnline()
        {
            Service srv = Angemeldet();
            KategorisierungenModel km = srv.GetKategorisierungen().First(k => k.KategorisierungID == Huette);

            srv.CloseDC();

            // eine vorhandene, nicht lesbare Offline-Datei wird nicht durch eine leere Liste ersetzt
            string datei = Path.Combine(srv.WorkPath, "Kategorisierungen" + UserID + ".xml");
            // Quoted names keep their case in PostgreSQL. The status is read before the failed
            // check-out and written back after it, so the real check-out below starts from the
            // same status.
            object status = Datenbank("SELECT \"Status\" FROM dbo.\"Kategorisierungen\" WHERE \"KategorisierungID\" = @p0", Huette);
            // A truncated XML document makes an offline file that cannot be read.
            File.WriteAllText(datei, "<ArrayOfKategorisierungen>ungesichert");
            Assert.False(srv.SetKategorisierungOffline(km));
            Assert.Equal("<ArrayOfKategorisierungen>ungesichert", File.ReadAllText(datei));
            File.Delete(datei);
            Datenbank("UPDATE dbo.\"Kategorisierungen\" SET \"Status\" = @p1 WHERE \"KategorisierungID\" = @p0", Huette, status);
            srv.CloseDC();

            Assert.True(srv.SetKategorisierungOffline(km));
            // A successful check-out sets the status to 5 and writes files per user
            // (Kategorisierungen, Mitglieder), per categorisation (addresses, points), shared ones
            // (HuettenKategorien, Fragebogen) and per questionnaire ID fb (groups, subgroups,
            // questions, ratings).
            Assert.Equal(5, Convert.ToInt32(Datenbank("SELECT \"Status\" FROM dbo.\"Kategorisierungen\" WHERE \"KategorisierungID\" = @p0", Huette)));
            Assert.Contains("6-202-002", Datei(srv, "Kategorisierungen" + UserID + ".xml"));
            Assert.Contains("Hütte am Grimming", Datei(srv, "Mitglieder" + UserID + ".xml"));
            Assert.Contains("Grimminghütte 1", Datei(srv, "MitgliederAdressen" + Huette + ".xml"));
            Assert.Contains("Premiumhütte", Datei(srv, "HuettenKategorien.xml"));
            Guid fb = new Guid("aaaaaaaa-0000-0000-0000-000000000011");
            Assert.Contains("Zertifizierung Almhütte", Datei(srv, "Fragebogen.xml"));
            Assert.Contains("Premiumhütte", Datei(srv, "FrageGruppen" + fb + ".xml"));
            Assert.Contains("Premium", Datei(srv, "FrageUntergruppen" + fb + ".xml"));
            Assert.Contains("Sauna oder Wellness", Datei(srv, "Fragen" + fb + ".xml"));
            Assert.Contains("nicht erfüllt", Datei(srv, "FragenBewertung" + fb + ".xml"));
            Assert.True(File.Exists(Path.Combine(srv.WorkPath, "KategorisierungPunkte" + Huette + ".xml")));

            // offline bearbeitet: Punkte, Anmerkung, Hüttendaten
            Guid frage = new Guid("f1100000-0000-0000-0000-000000000002");
            // Offline edits through the Write methods: a point and note for question 2, and
            // Maengel and HuettenKat503 on the single offline categorisation.
            srv.WriteKategorisierungPunkte(new[] { new KategorisierungPunkte { KategorisierungID = Huette, FrageID = frage, Punkte = 1, Anmerkung = "Sauna neu" } }.ToList(), Huette);
            var kat = srv.ReadKategorisierungen();
            kat.Single().Maengel = "keine";
            kat.Single().HuettenKat503 = true;
            srv.WriteKategorisierungen(kat);

            srv.CloseDC();

            Assert.True(srv.SetKategorisierungOnline(srv.GetOfflineKategorisierungen().Single()));
            Assert.Empty(srv.GetOfflineKategorisierungen());
            // Checking back in returns the status to 4 and writes the edited fields and the note
            // to the database.
            Assert.Equal(4, Convert.ToInt32(Datenbank("SELECT \"Status\" FROM dbo.\"Kategorisierungen\" WHERE \"KategorisierungID\" = @p0", Huette)));
            Assert.Equal("keine", Datenbank("SELECT \"Maengel\" FROM dbo.\"Kategorisierungen\" WHERE \"KategorisierungID\" = @p0", Huette));
            // The boolean column comes back boxed as bool, so it is compared with true as an
            // object.
            Assert.Equal(true, Datenbank("SELECT \"HuettenKat503\" FROM dbo.\"Kategorisierungen\" WHERE \"KategorisierungID\" = @p0", Huette));
            Assert.Equal("Sauna neu", Datenbank("SELECT \"Anmerkung\" FROM dbo.\"KategorisierungPunkte\" WHERE \"KategorisierungID\" = @p0 AND \"FrageID\" = @p1", Huette, frage));
        }

        [Fact]
        public void Spezialisierung_OfflineUndWiederOnline()
        {
            Service srv = Angemeldet();
            SpezialisierungenModel sm = srv.GetSpezialisierungen().First(s => s.SpezialisierungID == Vital);
            srv.CloseDC();
            Assert.True(srv.SetSpezialisierungOffline(sm));
            // Checking out a specialisation writes the member, its Zuordnung, the Zuordnung,
            // Empfehlungen and Spezialangebot lists, the questions of questionnaire 1010, its
            // points and its Empfehlung file.
            Assert.Contains("Kinderhof Lindner", Datei(srv, "Mitglieder" + UserID + ".xml"));
            Assert.Contains("22222222-0000-0000-0000-000000000001", Datei(srv, "SpezialisierungZuordnung" + Vital + ".xml"));
            Assert.Contains("Gesundheit", Datei(srv, "Zuordnung.xml"));
            Assert.Contains("Kräuter", Datei(srv, "Empfehlungen.xml"));
            Assert.Contains("Vitalhof", Datei(srv, "Spezialangebot.xml"));
            Assert.Contains("Mitgliedsnummer des Betriebs", Datei(srv, "Fragenaaaaaaaa-0000-0000-0000-000000001010.xml"));
            Assert.Contains("f1010000-0000-0000-0000-000000000001", Datei(srv, "SpezialisierungPunkte" + Vital + ".xml"));
            Assert.True(File.Exists(Path.Combine(srv.WorkPath, "SpezialisierungEmpfehlung" + Vital + ".xml")));

            Guid zuordnung = new Guid("22222222-0000-0000-0000-000000000002");
            Guid empfehlung = new Guid("33333333-0000-0000-0000-000000000002");
            // The new Zuordnung and Empfehlung rows are written offline and must reach the
            // database on check-in.
            srv.WriteSpezialisierungZuordnung(new[] { new SpezialisierungZuordnung { SpezialisierungID = Vital, ZuordnungID = zuordnung } }.ToList(), Vital);
            srv.WriteSpezialisierungEmpfehlung(new[] { new SpezialisierungEmpfehlung { SpezialisierungID = Vital, EmpfehlungID = empfehlung } }.ToList(), Vital);

            srv.CloseDC();

            // Bio: die Mitgliedsnummer wird mit übertragen
            SpezialisierungenModel bio = srv.GetOnlineSpezialisierungen().First(s => s.SpezialisierungID == Bio);
            srv.CloseDC();
            Assert.True(srv.SetSpezialisierungOffline(bio));
            // abschließen speichert den Status
            byte status = srv.ReadSpezialisierungen().Single(q => q.SpezialisierungID == Bio).Status;
            Assert.True(new SpezialisierungsFragen(srv, Bio).CloseSpezialisierung());
            var spez = srv.ReadSpezialisierungen();
            Assert.Equal(StatusBearbeitung.Fertig, spez.Single(q => q.SpezialisierungID == Bio).Status);
            spez.Single(q => q.SpezialisierungID == Bio).Status = status;
            spez.Single(q => q.SpezialisierungID == Bio).MitgliedsNr = "BIO-4711";
            srv.WriteSpezialisierungen(spez);

            // Both offline specialisations are checked in, each after its own CloseDC.
            foreach (SpezialisierungenModel offline in srv.GetOfflineSpezialisierungen())
            {
                srv.CloseDC();
                Assert.True(srv.SetSpezialisierungOnline(offline));
            }
            Assert.Empty(srv.GetOfflineSpezialisierungen());
            Assert.Equal("BIO-4711", Datenbank("SELECT \"MitgliedsNr\" FROM dbo.\"Spezialisierungen\" WHERE \"SpezialisierungID\" = @p0", Bio));
            Assert.Equal(4, Convert.ToInt32(Datenbank("SELECT \"Status\" FROM dbo.\"Spezialisierungen\" WHERE \"SpezialisierungID\" = @p0", Vital)));
            // count(*) is bigint in PostgreSQL, which Npgsql returns as long, hence 1L.
            Assert.Equal(1L, Datenbank("SELECT count(*) FROM dbo.\"SpezialisierungZuordnung\" WHERE \"SpezialisierungID\" = @p0 AND \"ZuordnungID\" = @p1", Vital, zuordnung));
            Assert.Equal(1L, Datenbank("SELECT count(*) FROM dbo.\"SpezialisierungEmpfehlung\" WHERE \"SpezialisierungID\" = @p0 AND \"EmpfehlungID\" = @p1", Vital, empfehlung));
        }

        [Fact]
        public void OhneVerbindung_KeinAbgleichUndProtokollInDatei()
        {
            Service offline = Angemeldet();
            KategorisierungenModel km = offline.GetKategorisierungen().First();
            // With IsOffline set, IsConnected is false, check-out is refused, the online list is
            // empty and the log goes to service.log in the work folder.
            offline.IsOffline = true;
            Assert.False(offline.IsConnected);
            Assert.False(offline.SetKategorisierungOffline(km));
            Assert.Empty(offline.GetOnlineKategorisierungen());
            offline.InsertLog("Test", "ohne Verbindung");
            Assert.Contains("Test : ohne Verbindung", Datei(offline, "service.log"));

            // A fresh Service without IsOffline writes the log to the Log table, found there by
            // its exact message.
            Service online = new Service();
            online.InsertLog("Test", "mit Verbindung " + km.KategorisierungID);
            Assert.Equal(1L, Datenbank("SELECT count(*) FROM dbo.\"Log\" WHERE \"Info\" = 'Test' AND \"Meldung\" = @p0", "mit Verbindung " + km.KategorisierungID));
        }
    }
}
