SET client_min_messages = warning;
-- Datenbank PelnoVelKategorisierung (PostgreSQL-Dialekt): Tabellen wie die [Table]/[Column]-Zuordnungen
-- der Entitäten, je gespeicherter Prozedur ([Function]) eine Funktion dbo."Name" mit den Parametern in
-- der deklarierten Reihenfolge. TinyInt wird smallint, Bit boolean, UniqueIdentifier uuid.
DROP SCHEMA IF EXISTS dbo CASCADE;
CREATE SCHEMA dbo;

CREATE TABLE dbo."Bundeslaender" (
    "BundeslandID" smallint NOT NULL,
    "Bundesland" varchar(25) NOT NULL,
    PRIMARY KEY ("BundeslandID")
);

CREATE TABLE dbo."MitgliederHuettenKategorien" (
    "Mitgl_ID" integer NOT NULL,
    "Angebot_ID" smallint NOT NULL,
    PRIMARY KEY ("Mitgl_ID", "Angebot_ID")
);

CREATE TABLE dbo."MitgliederAdressen" (
    "Mitgl_ID" integer NOT NULL,
    "AdressArt" smallint NOT NULL,
    "Strasse" varchar(30),
    "Land" varchar(2),
    "Plz" varchar(9),
    "Ort" varchar(30),
    PRIMARY KEY ("Mitgl_ID", "AdressArt")
);

CREATE TABLE dbo."SpezialisierungEmpfehlung" (
    "SpezialisierungID" uuid NOT NULL,
    "EmpfehlungID" uuid NOT NULL,
    PRIMARY KEY ("SpezialisierungID", "EmpfehlungID")
);

CREATE TABLE dbo."Benutzer" (
    "UserID" uuid NOT NULL,
    "EMail" varchar(50) NOT NULL,
    "Name" varchar(100) NOT NULL,
    "Passwort" varchar(50) NOT NULL,
    "Bundesland" smallint NOT NULL DEFAULT 0,
    "BundeslandGesamt" boolean NOT NULL DEFAULT false,
    "Kategorisierung" boolean NOT NULL DEFAULT false,
    "Beratung" boolean NOT NULL DEFAULT false,
    "AHKategorisierung" boolean NOT NULL DEFAULT false,
    "AHBeratung" boolean NOT NULL DEFAULT false,
    "Locked" boolean NOT NULL DEFAULT false,
    PRIMARY KEY ("UserID")
);

CREATE TABLE dbo."Bezirke" (
    "BezirkID" integer NOT NULL,
    "Bundesland" smallint NOT NULL DEFAULT 0,
    "Kennziffer" smallint NOT NULL DEFAULT 0,
    "Bezirk" varchar(50) NOT NULL,
    "ErsatzID" integer,
    PRIMARY KEY ("BezirkID")
);

CREATE TABLE dbo."HuettenKategorien" (
    "ID" smallint NOT NULL,
    "Angebot_ID" smallint,
    "Angebot" varchar(90) NOT NULL,
    "Kurz" varchar(30) NOT NULL,
    "ab2021" boolean NOT NULL DEFAULT false,
    "Anzahl" integer,
    PRIMARY KEY ("ID")
);

CREATE TABLE dbo."FrageGruppen" (
    "FragebogenID" uuid NOT NULL,
    "Nr" integer NOT NULL,
    "Gruppe" varchar(250),
    PRIMARY KEY ("FragebogenID", "Nr")
);

CREATE TABLE dbo."FrageUntergruppen" (
    "FragebogenID" uuid NOT NULL,
    "Nr" integer NOT NULL,
    "Sub1" smallint NOT NULL,
    "Untergruppe" varchar(250),
    PRIMARY KEY ("FragebogenID", "Nr", "Sub1")
);

CREATE TABLE dbo."FragenBewertung" (
    "FrageID" uuid NOT NULL,
    "Reihung" smallint NOT NULL,
    "Punkte" smallint NOT NULL DEFAULT 0,
    "Bewertung" varchar(500),
    PRIMARY KEY ("FrageID", "Reihung")
);

CREATE TABLE dbo."Fragebogen" (
    "FragebogenID" uuid NOT NULL,
    "Fragebogen" varchar(50) NOT NULL,
    "Version" numeric(6,2) NOT NULL,
    "SystemID" integer,
    "Info" varchar(400),
    "Vorspann" text,
    "Nachspann" text,
    PRIMARY KEY ("FragebogenID")
);

CREATE TABLE dbo."Mitglieder" (
    "Mitgl_ID" integer NOT NULL,
    "Bundesland" smallint NOT NULL DEFAULT 0,
    "Bezirk" integer NOT NULL,
    "Kennziffer" varchar(15),
    "Hofname" varchar(90),
    "Vorname1" varchar(30),
    "Vorname2" varchar(30),
    "FamName" varchar(30),
    "Strasse" varchar(30),
    "Plz" varchar(9),
    "Ort" varchar(30),
    "Urkundenname" varchar(50),
    "PelnoVelDomain" varchar(90),
    "Betriebsnummer" varchar(10),
    "Bewirtschaftung" varchar(150),
    "Betriebsart" smallint NOT NULL DEFAULT 0,
    "Telefon" varchar(25),
    "EMail" varchar(50),
    "Mitgliedsart" varchar(1),
    "Kernthema" varchar(1),
    "Kategorie" varchar(1),
    "Spezialkonzept" boolean NOT NULL DEFAULT false,
    "Zimmer" smallint NOT NULL DEFAULT 0,
    "Betten" smallint NOT NULL DEFAULT 0,
    "FeWo" smallint NOT NULL DEFAULT 0,
    "FeWoBetten" smallint NOT NULL DEFAULT 0,
    "Ferienhaeuser" smallint NOT NULL DEFAULT 0,
    "FHBetten" smallint NOT NULL DEFAULT 0,
    "Almhuetten" smallint NOT NULL DEFAULT 0,
    "AHBetten" smallint NOT NULL DEFAULT 0,
    "AHZusBetten" smallint NOT NULL DEFAULT 0,
    "Objekte" smallint NOT NULL DEFAULT 0,
    "Seehoehe" smallint,
    "Vermietung" smallint NOT NULL DEFAULT 0,
    "LetzteKategorisierung" timestamp,
    "Hauptobjekt" integer,
    "Deleted" boolean NOT NULL DEFAULT false,
    PRIMARY KEY ("Mitgl_ID")
);

CREATE TABLE dbo."MitgliederSpezialangebot" (
    "Mitgl_ID" integer NOT NULL,
    "Angebot_ID" smallint NOT NULL,
    PRIMARY KEY ("Mitgl_ID", "Angebot_ID")
);

CREATE TABLE dbo."BenutzerBezirke" (
    "UserID" uuid NOT NULL,
    "BezirkID" integer NOT NULL,
    "Kategorisierung" boolean NOT NULL DEFAULT false,
    "Beratung" boolean NOT NULL DEFAULT false,
    "AHKategorisierung" boolean NOT NULL DEFAULT false,
    "AHBeratung" boolean NOT NULL DEFAULT false,
    PRIMARY KEY ("UserID", "BezirkID")
);

CREATE TABLE dbo."Empfehlungen" (
    "ID" uuid NOT NULL,
    "AngebotID" smallint NOT NULL DEFAULT 0,
    "Nummer" integer,
    "Empfehlung" varchar(1000),
    "Kurz" varchar(250),
    PRIMARY KEY ("ID")
);

CREATE TABLE dbo."Zuordnung" (
    "ID" uuid NOT NULL,
    "AngebotID" smallint NOT NULL DEFAULT 0,
    "Nummer" integer,
    "Zuordnung" varchar(250),
    PRIMARY KEY ("ID")
);

CREATE TABLE dbo."Spezialangebot" (
    "Angebot_ID" smallint NOT NULL,
    "Angebot" varchar(50) NOT NULL,
    "Kurz" varchar(20),
    "FBSystem" integer,
    "Symbol" boolean NOT NULL DEFAULT false,
    "Aktiv" boolean NOT NULL DEFAULT false,
    "Ausblenden" boolean NOT NULL DEFAULT false,
    PRIMARY KEY ("Angebot_ID")
);

CREATE TABLE dbo."KategorisierungPunkte" (
    "KategorisierungID" uuid NOT NULL,
    "FrageID" uuid NOT NULL,
    "Punkte" smallint,
    "Anmerkung" varchar(1000),
    PRIMARY KEY ("KategorisierungID", "FrageID")
);

CREATE TABLE dbo."Kategorisierungen" (
    "KategorisierungID" uuid NOT NULL,
    "FragebogenID" uuid NOT NULL,
    "UserID" uuid NOT NULL,
    "Mitgl_ID" integer NOT NULL,
    "Bundesland" smallint NOT NULL DEFAULT 0,
    "Bezirk" integer NOT NULL,
    "Datum" date NOT NULL,
    "Kennziffer" varchar(15),
    "Hofname" varchar(90),
    "Thema" varchar(1),
    "Kategorie" varchar(1),
    "Unterkunft" varchar(1),
    "Kategorisierung" boolean NOT NULL DEFAULT false,
    "Status" smallint NOT NULL DEFAULT 0,
    "Basisvoraussetzung" boolean NOT NULL DEFAULT false,
    "BasisBogenID" uuid,
    "Zimmer" smallint NOT NULL DEFAULT 0,
    "Betten" smallint NOT NULL DEFAULT 0,
    "FeWo" smallint NOT NULL DEFAULT 0,
    "FeWoBetten" smallint NOT NULL DEFAULT 0,
    "Ferienhaeuser" smallint NOT NULL DEFAULT 0,
    "FHBetten" smallint NOT NULL DEFAULT 0,
    "Almhuetten" smallint NOT NULL DEFAULT 0,
    "AHBetten" smallint NOT NULL DEFAULT 0,
    "AHZusBetten" smallint NOT NULL DEFAULT 0,
    "Ergebnis" varchar(1),
    "Maengel" varchar(2000),
    "Nachkategorisierung" date,
    "Kommission" varchar(200),
    "Ergebnis13" varchar(1),
    "Ergebnis47" varchar(1),
    "HuettenKat502" boolean NOT NULL DEFAULT false,
    "HuettenKat503" boolean NOT NULL DEFAULT false,
    "HuettenKat504" boolean NOT NULL DEFAULT false,
    "HuettenKat505" boolean NOT NULL DEFAULT false,
    "HuettenKat506" boolean NOT NULL DEFAULT false,
    "HuettenKat507" boolean NOT NULL DEFAULT false,
    "HuettenKat508" boolean NOT NULL DEFAULT false,
    "HuettenKat551" boolean NOT NULL DEFAULT false,
    "HuettenKat552" boolean NOT NULL DEFAULT false,
    "HuettenKat561" boolean NOT NULL DEFAULT false,
    "HuettenKat562" boolean NOT NULL DEFAULT false,
    "PostAdresse" boolean NOT NULL DEFAULT false,
    "HuettenAdresse" boolean NOT NULL DEFAULT false,
    "Seehoehe" smallint,
    "Vermietung" smallint NOT NULL DEFAULT 0,
    "BaeuerlicherBetrieb" boolean NOT NULL DEFAULT false,
    PRIMARY KEY ("KategorisierungID")
);

CREATE TABLE dbo."Fragen" (
    "FrageID" uuid NOT NULL,
    "FragebogenID" uuid,
    "Nr" integer,
    "Sub1" smallint,
    "Sub2" smallint,
    "Frage" text,
    "Kurz" varchar(250),
    "Gewicht" smallint,
    "Bauernhof" boolean NOT NULL DEFAULT false,
    "Landhof" boolean NOT NULL DEFAULT false,
    "Winzer" boolean NOT NULL DEFAULT false,
    "Spezialkonzept" boolean NOT NULL DEFAULT false,
    "Zimmer" boolean NOT NULL DEFAULT false,
    "Fewo" boolean NOT NULL DEFAULT false,
    "Mischbetrieb" boolean NOT NULL DEFAULT false,
    "Optional" boolean NOT NULL DEFAULT false,
    "KO_K5" boolean NOT NULL DEFAULT false,
    "Spezial" integer,
    PRIMARY KEY ("FrageID")
);

CREATE TABLE dbo."SpezialisierungPunkte" (
    "SpezialisierungID" uuid NOT NULL,
    "FrageID" uuid NOT NULL,
    "Punkte" smallint,
    "Anmerkung" varchar(1000),
    PRIMARY KEY ("SpezialisierungID", "FrageID")
);

CREATE TABLE dbo."SpezialisierungZuordnung" (
    "SpezialisierungID" uuid NOT NULL,
    "ZuordnungID" uuid NOT NULL,
    PRIMARY KEY ("SpezialisierungID", "ZuordnungID")
);

CREATE TABLE dbo."Spezialisierungen" (
    "SpezialisierungID" uuid NOT NULL,
    "AngebotID" smallint NOT NULL DEFAULT 0,
    "FragebogenID" uuid NOT NULL,
    "UserID" uuid NOT NULL,
    "Mitgl_ID" integer NOT NULL,
    "Bundesland" smallint NOT NULL DEFAULT 0,
    "Bezirk" integer NOT NULL,
    "Datum" date NOT NULL,
    "Kennziffer" varchar(15),
    "Hofname" varchar(90),
    "Kategorie" varchar(1),
    "Spezialisierung" boolean NOT NULL DEFAULT false,
    "Status" smallint NOT NULL DEFAULT 0,
    "Ergebnis" varchar(1),
    "Maengel" varchar(2000),
    "Nachspezialisierung" date,
    "Kommission" varchar(200),
    "MitgliedsNr" varchar(50),
    PRIMARY KEY ("SpezialisierungID")
);

CREATE TABLE dbo."Log" (
    "LogID" serial PRIMARY KEY,
    "Datum" timestamp NOT NULL DEFAULT now(),
    "Info" varchar(100),
    "Meldung" text
);

-- Benutzer

CREATE FUNCTION dbo."GetBenutzer"("UserID" uuid) RETURNS SETOF dbo."Benutzer" LANGUAGE sql AS $$
    SELECT * FROM dbo."Benutzer" WHERE "UserID" = $1;
$$;

CREATE FUNCTION dbo."GetBenutzerLogin"("EMail" text, "Passwort" text) RETURNS SETOF dbo."Benutzer" LANGUAGE sql AS $$
    SELECT * FROM dbo."Benutzer" WHERE "EMail" = $1 AND "Passwort" = $2 AND NOT "Locked";
$$;

CREATE FUNCTION dbo."GetAnzahlBundeslaender"() RETURNS TABLE("Anzahl" integer) LANGUAGE sql AS $$
    SELECT count(*)::integer FROM dbo."Bundeslaender";
$$;

CREATE FUNCTION dbo."InsertLog"("Info" text, "Meldung" text) RETURNS integer LANGUAGE sql AS $$
    INSERT INTO dbo."Log"("Info", "Meldung") VALUES ($1, $2);
    SELECT 0;
$$;

-- Fragebögen

CREATE FUNCTION dbo."GetFragebogen"() RETURNS SETOF dbo."Fragebogen" LANGUAGE sql AS $$
    SELECT * FROM dbo."Fragebogen" ORDER BY "SystemID", "Version";
$$;

CREATE FUNCTION dbo."GetFragebogenFrageGruppen"("FragebogenID" uuid) RETURNS SETOF dbo."FrageGruppen" LANGUAGE sql AS $$
    SELECT * FROM dbo."FrageGruppen" WHERE "FragebogenID" = $1 ORDER BY "Nr";
$$;

CREATE FUNCTION dbo."GetFragebogenFrageUntergruppen"("FragebogenID" uuid) RETURNS SETOF dbo."FrageUntergruppen" LANGUAGE sql AS $$
    SELECT * FROM dbo."FrageUntergruppen" WHERE "FragebogenID" = $1 ORDER BY "Nr", "Sub1";
$$;

CREATE FUNCTION dbo."GetFragebogenFragen"("FragebogenID" uuid) RETURNS SETOF dbo."Fragen" LANGUAGE sql AS $$
    SELECT * FROM dbo."Fragen" WHERE "FragebogenID" = $1 ORDER BY "Nr", "Sub1", "Sub2";
$$;

CREATE FUNCTION dbo."GetFragebogenFragenBewertung"("FragebogenID" uuid) RETURNS SETOF dbo."FragenBewertung" LANGUAGE sql AS $$
    SELECT b.* FROM dbo."FragenBewertung" b JOIN dbo."Fragen" f ON f."FrageID" = b."FrageID"
    WHERE f."FragebogenID" = $1 ORDER BY b."FrageID", b."Reihung";
$$;

CREATE FUNCTION dbo."GetHuettenKategorien"() RETURNS SETOF dbo."HuettenKategorien" LANGUAGE sql AS $$
    SELECT * FROM dbo."HuettenKategorien" ORDER BY "ID";
$$;

CREATE FUNCTION dbo."GetSpezialangebot"() RETURNS SETOF dbo."Spezialangebot" LANGUAGE sql AS $$
    SELECT * FROM dbo."Spezialangebot" ORDER BY "Angebot_ID";
$$;

CREATE FUNCTION dbo."GetEmpfehlungen"() RETURNS SETOF dbo."Empfehlungen" LANGUAGE sql AS $$
    SELECT * FROM dbo."Empfehlungen" ORDER BY "AngebotID", "Nummer";
$$;

CREATE FUNCTION dbo."GetZuordnung"() RETURNS SETOF dbo."Zuordnung" LANGUAGE sql AS $$
    SELECT * FROM dbo."Zuordnung" ORDER BY "AngebotID", "Nummer";
$$;

-- Kategorisierungen (immer nur die des Benutzers)

CREATE FUNCTION dbo."GetKategorisierungenUser"("UserID" uuid) RETURNS SETOF dbo."Kategorisierungen" LANGUAGE sql AS $$
    SELECT * FROM dbo."Kategorisierungen" WHERE "UserID" = $1 AND "Status" <> 5 ORDER BY "Datum", "Kennziffer";
$$;

CREATE FUNCTION dbo."SetKategorisierungOffline"("UserID" uuid, "KategorisierungID" uuid) RETURNS SETOF dbo."Kategorisierungen" LANGUAGE sql AS $$
    UPDATE dbo."Kategorisierungen" SET "Status" = 5 WHERE "UserID" = $1 AND "KategorisierungID" = $2 RETURNING *;
$$;

CREATE FUNCTION dbo."SetKategorisierungOnline"("UserID" uuid, "KategorisierungID" uuid, "Status" smallint, "Thema" text,
    "Unterkunft" text, "Hofname" text, "Ergebnis" text, "Kommission" text, "Maengel" text, "Nachkategorisierung" timestamp,
    "Zimmer" smallint, "Betten" smallint, "FeWo" smallint, "FeWoBetten" smallint, "Ferienhaeuser" smallint, "FHBetten" smallint,
    "Almhuetten" smallint, "AHBetten" smallint) RETURNS SETOF dbo."Kategorisierungen" LANGUAGE sql AS $$
    UPDATE dbo."Kategorisierungen" SET "Status" = $3, "Thema" = $4, "Unterkunft" = $5, "Hofname" = $6, "Ergebnis" = $7,
        "Kommission" = $8, "Maengel" = $9, "Nachkategorisierung" = $10, "Zimmer" = coalesce($11, 0), "Betten" = coalesce($12, 0),
        "FeWo" = coalesce($13, 0), "FeWoBetten" = coalesce($14, 0), "Ferienhaeuser" = coalesce($15, 0), "FHBetten" = coalesce($16, 0),
        "Almhuetten" = coalesce($17, 0), "AHBetten" = coalesce($18, 0)
    WHERE "UserID" = $1 AND "KategorisierungID" = $2 RETURNING *;
$$;

CREATE FUNCTION dbo."UpdateKategorisierungAH"("UserID" uuid, "KategorisierungID" uuid, "HuettenKat502" boolean,
    "HuettenKat503" boolean, "HuettenKat504" boolean, "HuettenKat505" boolean, "HuettenKat506" boolean, "HuettenKat507" boolean,
    "HuettenKat508" boolean, "HuettenKat551" boolean, "HuettenKat552" boolean, "HuettenKat561" boolean, "HuettenKat562" boolean,
    "PostAdresse" boolean, "HuettenAdresse" boolean, "AHZusBetten" smallint, "Seehoehe" smallint, "Vermietung" smallint,
    "BaeuerlicherBetrieb" boolean) RETURNS integer LANGUAGE sql AS $$
    UPDATE dbo."Kategorisierungen" SET "HuettenKat502" = coalesce($3, false), "HuettenKat503" = coalesce($4, false),
        "HuettenKat504" = coalesce($5, false), "HuettenKat505" = coalesce($6, false), "HuettenKat506" = coalesce($7, false),
        "HuettenKat507" = coalesce($8, false), "HuettenKat508" = coalesce($9, false), "HuettenKat551" = coalesce($10, false),
        "HuettenKat552" = coalesce($11, false), "HuettenKat561" = coalesce($12, false), "HuettenKat562" = coalesce($13, false),
        "PostAdresse" = coalesce($14, false), "HuettenAdresse" = coalesce($15, false), "AHZusBetten" = coalesce($16, 0),
        "Seehoehe" = $17, "Vermietung" = coalesce($18, 0), "BaeuerlicherBetrieb" = coalesce($19, false)
    WHERE "UserID" = $1 AND "KategorisierungID" = $2;
    SELECT 0;
$$;

CREATE FUNCTION dbo."GetKategorisierungMitglied"("UserID" uuid, "KategorisierungID" uuid) RETURNS SETOF dbo."Mitglieder" LANGUAGE sql AS $$
    SELECT m.* FROM dbo."Mitglieder" m JOIN dbo."Kategorisierungen" k ON k."Mitgl_ID" = m."Mitgl_ID"
    WHERE k."UserID" = $1 AND k."KategorisierungID" = $2;
$$;

CREATE FUNCTION dbo."GetKategorisierungAdressen"("UserID" uuid, "KategorisierungID" uuid) RETURNS SETOF dbo."MitgliederAdressen" LANGUAGE sql AS $$
    SELECT a.* FROM dbo."MitgliederAdressen" a JOIN dbo."Kategorisierungen" k ON k."Mitgl_ID" = a."Mitgl_ID"
    WHERE k."UserID" = $1 AND k."KategorisierungID" = $2 ORDER BY a."AdressArt";
$$;

CREATE FUNCTION dbo."GetKategorisierungPunkte"("UserID" uuid, "KategorisierungID" uuid) RETURNS SETOF dbo."KategorisierungPunkte" LANGUAGE sql AS $$
    SELECT p.* FROM dbo."KategorisierungPunkte" p JOIN dbo."Kategorisierungen" k ON k."KategorisierungID" = p."KategorisierungID"
    WHERE k."UserID" = $1 AND k."KategorisierungID" = $2;
$$;

CREATE FUNCTION dbo."UpdateKategorisierungPunkte"("UserID" uuid, "KategorisierungID" uuid, "FrageID" uuid, "Punkte" smallint,
    "Anmerkung" text) RETURNS integer LANGUAGE sql AS $$
    INSERT INTO dbo."KategorisierungPunkte"("KategorisierungID", "FrageID", "Punkte", "Anmerkung")
    SELECT $2, $3, $4, $5 FROM dbo."Kategorisierungen" WHERE "UserID" = $1 AND "KategorisierungID" = $2
    ON CONFLICT ("KategorisierungID", "FrageID") DO UPDATE SET "Punkte" = EXCLUDED."Punkte", "Anmerkung" = EXCLUDED."Anmerkung";
    SELECT 0;
$$;

-- Spezialisierungen

CREATE FUNCTION dbo."GetSpezialisierungenUser"("UserID" uuid) RETURNS SETOF dbo."Spezialisierungen" LANGUAGE sql AS $$
    SELECT * FROM dbo."Spezialisierungen" WHERE "UserID" = $1 AND "Status" <> 5 ORDER BY "Datum", "Kennziffer";
$$;

CREATE FUNCTION dbo."SetSpezialisierungOffline"("UserID" uuid, "SpezialisierungID" uuid) RETURNS SETOF dbo."Spezialisierungen" LANGUAGE sql AS $$
    UPDATE dbo."Spezialisierungen" SET "Status" = 5 WHERE "UserID" = $1 AND "SpezialisierungID" = $2 RETURNING *;
$$;

CREATE FUNCTION dbo."SetSpezialisierungOnline"("UserID" uuid, "SpezialisierungID" uuid, "Status" smallint, "Datum" timestamp,
    "Ergebnis" text, "Kommission" text, "Maengel" text, "Nachspezialisierung" timestamp) RETURNS SETOF dbo."Spezialisierungen" LANGUAGE sql AS $$
    UPDATE dbo."Spezialisierungen" SET "Status" = $3, "Datum" = coalesce($4, "Datum"), "Ergebnis" = $5, "Kommission" = $6,
        "Maengel" = $7, "Nachspezialisierung" = $8
    WHERE "UserID" = $1 AND "SpezialisierungID" = $2 RETURNING *;
$$;

CREATE FUNCTION dbo."GetSpezialisierungMitglied"("UserID" uuid, "SpezialisierungID" uuid) RETURNS SETOF dbo."Mitglieder" LANGUAGE sql AS $$
    SELECT m.* FROM dbo."Mitglieder" m JOIN dbo."Spezialisierungen" s ON s."Mitgl_ID" = m."Mitgl_ID"
    WHERE s."UserID" = $1 AND s."SpezialisierungID" = $2;
$$;

CREATE FUNCTION dbo."GetSpezialisierungPunkte"("UserID" uuid, "SpezialisierungID" uuid) RETURNS SETOF dbo."SpezialisierungPunkte" LANGUAGE sql AS $$
    SELECT p.* FROM dbo."SpezialisierungPunkte" p JOIN dbo."Spezialisierungen" s ON s."SpezialisierungID" = p."SpezialisierungID"
    WHERE s."UserID" = $1 AND s."SpezialisierungID" = $2;
$$;

CREATE FUNCTION dbo."UpdateSpezialisierungPunkte"("UserID" uuid, "SpezialisierungID" uuid, "FrageID" uuid, "Punkte" smallint,
    "Anmerkung" text) RETURNS integer LANGUAGE sql AS $$
    INSERT INTO dbo."SpezialisierungPunkte"("SpezialisierungID", "FrageID", "Punkte", "Anmerkung")
    SELECT $2, $3, $4, $5 FROM dbo."Spezialisierungen" WHERE "UserID" = $1 AND "SpezialisierungID" = $2
    ON CONFLICT ("SpezialisierungID", "FrageID") DO UPDATE SET "Punkte" = EXCLUDED."Punkte", "Anmerkung" = EXCLUDED."Anmerkung";
    SELECT 0;
$$;

CREATE FUNCTION dbo."GetSpezialisierungZuordnung"("UserID" uuid, "SpezialisierungID" uuid) RETURNS SETOF dbo."SpezialisierungZuordnung" LANGUAGE sql AS $$
    SELECT z.* FROM dbo."SpezialisierungZuordnung" z JOIN dbo."Spezialisierungen" s ON s."SpezialisierungID" = z."SpezialisierungID"
    WHERE s."UserID" = $1 AND s."SpezialisierungID" = $2;
$$;

CREATE FUNCTION dbo."UpdateSpezialisierungZuordnung"("UserID" uuid, "SpezialisierungID" uuid, "ZuordnungID" uuid) RETURNS integer LANGUAGE sql AS $$
    INSERT INTO dbo."SpezialisierungZuordnung"("SpezialisierungID", "ZuordnungID")
    SELECT $2, $3 FROM dbo."Spezialisierungen" WHERE "UserID" = $1 AND "SpezialisierungID" = $2
    ON CONFLICT DO NOTHING;
    SELECT 0;
$$;

CREATE FUNCTION dbo."GetSpezialisierungEmpfehlung"("UserID" uuid, "SpezialisierungID" uuid) RETURNS SETOF dbo."SpezialisierungEmpfehlung" LANGUAGE sql AS $$
    SELECT e.* FROM dbo."SpezialisierungEmpfehlung" e JOIN dbo."Spezialisierungen" s ON s."SpezialisierungID" = e."SpezialisierungID"
    WHERE s."UserID" = $1 AND s."SpezialisierungID" = $2;
$$;

CREATE FUNCTION dbo."UpdateSpezialisierungEmpfehlung"("UserID" uuid, "SpezialisierungID" uuid, "EmpfehlungID" uuid) RETURNS integer LANGUAGE sql AS $$
    INSERT INTO dbo."SpezialisierungEmpfehlung"("SpezialisierungID", "EmpfehlungID")
    SELECT $2, $3 FROM dbo."Spezialisierungen" WHERE "UserID" = $1 AND "SpezialisierungID" = $2
    ON CONFLICT DO NOTHING;
    SELECT 0;
$$;

CREATE FUNCTION dbo."UpdateSpezialisierungBio"("UserID" uuid, "SpezialisierungID" uuid, "MitgliedsNr" text) RETURNS integer LANGUAGE sql AS $$
    UPDATE dbo."Spezialisierungen" SET "MitgliedsNr" = $3 WHERE "UserID" = $1 AND "SpezialisierungID" = $2;
    SELECT 0;
$$;
