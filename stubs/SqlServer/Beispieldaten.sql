-- Stand-in data for the central SQL Server: a small sample data set for runs and tests (load after
-- JalreRex.PelnoVel.Kategorisierung.Service/Datenbank/Schema.sql). Spezial codes as in Subreport.cs:
-- 2 = Empfehlungen (Kriterien/Empfehlungen), 5 = Mitgliedsbetrieb (Kriterien/Mitgliedsbetrieb).
-- Login: pruefer@example.org / geheim (gesperrt: gesperrt@example.org; Beratung ohne Kategorisierung: berater@example.org).
-- Die IDs des Prüfers, des Bauernhofs und der Spezialisierung sind die der Test-Aktionen der Webapplikation.

INSERT INTO dbo."Bundeslaender" VALUES (1, 'Burgenland'), (2, 'Kärnten'), (3, 'Niederösterreich'), (4, 'Oberösterreich'),
    (5, 'Salzburg'), (6, 'Steiermark'), (7, 'Tirol'), (8, 'Vorarlberg'), (9, 'Wien');

INSERT INTO dbo."Bezirke" VALUES (601, 6, 1, 'Graz-Umgebung', NULL), (602, 6, 2, 'Liezen', NULL), (701, 7, 1, 'Kufstein', NULL);

INSERT INTO dbo."Benutzer" VALUES
    ('bf225eae-4464-4ad4-ae97-3aa28f46df65', 'pruefer@example.org', 'Petra Prüfer', 'geheim', 6, false, true, true, true, true, false),
    ('11111111-0000-0000-0000-000000000002', 'gesperrt@example.org', 'Gerda Gesperrt', 'geheim', 6, false, true, true, true, true, true),
    ('11111111-0000-0000-0000-000000000003', 'berater@example.org', 'Bernd Berater', 'geheim', 6, false, false, true, false, true, false);

INSERT INTO dbo."BenutzerBezirke" VALUES ('bf225eae-4464-4ad4-ae97-3aa28f46df65', 601, true, true, true, true);

INSERT INTO dbo."Mitglieder" ("Mitgl_ID", "Bundesland", "Bezirk", "Kennziffer", "Hofname", "Vorname1", "FamName", "Strasse", "Plz", "Ort",
    "Betriebsart", "Telefon", "EMail", "Mitgliedsart", "Kernthema", "Kategorie", "Zimmer", "Betten", "FeWo", "FeWoBetten",
    "Almhuetten", "AHBetten", "Objekte", "Vermietung", "Deleted") VALUES
    (1001, 6, 601, '6-101-001', 'Sonnleitnhof', 'Sepp', 'Sonnleitner', 'Dorfstraße 1', '8111', 'Gratwein', 1, '+43 3124 1001', 'hof@example.org', 'M', 'B', '3', 4, 8, 0, 0, 0, 0, 1, 1, false),
    (1002, 6, 602, '6-202-002', 'Hütte am Grimming', 'Anna', 'Almer', 'Almweg 5', '8943', 'Aigen', 1, '+43 3682 1002', 'huette@example.org', 'M', 'A', NULL, 0, 0, 0, 0, 1, 6, 1, 2, false),
    (1003, 6, 601, '6-101-003', 'Kinderhof Lindner', 'Lisa', 'Lindner', 'Lindenweg 3', '8112', 'Gratwein', 1, '+43 3124 1003', 'kinder@example.org', 'M', 'L', '4', 2, 6, 2, 8, 0, 0, 1, 1, false),
    (1004, 6, 601, '6-101-004', 'Baumhaus am Teich', 'Theo', 'Teichmann', 'Teichweg 4', '8113', 'Stiwoll', 1, '+43 3142 1004', 'baumhaus@example.org', 'M', 'U', NULL, 2, 4, 0, 0, 0, 0, 1, 1, false);

INSERT INTO dbo."MitgliederAdressen" VALUES (1002, 1, 'Almweg 5', 'AT', '8943', 'Aigen'), (1002, 2, 'Grimminghütte 1', 'AT', '8943', 'Aigen');

INSERT INTO dbo."HuettenKategorien" VALUES (1, 502, 'Selbstversorgerhütte', 'Selbstversorger', true, 0), (2, 503, 'Hütte mit Bewirtung', 'Bewirtung', true, 0),
    (3, 551, 'Premiumhütte', 'Premium', true, 0);
INSERT INTO dbo."MitgliederHuettenKategorien" VALUES (1002, 502);

INSERT INTO dbo."Spezialangebot" VALUES (1, 'Biobauernhof', 'Bio', 1001, true, true, false), (5, 'Kinderbauernhof', 'Kinder', 1005, true, true, false),
    (6, 'Reiterhof', 'Reiter', 1006, true, true, false), (10, 'Vitalhof', 'Vital', 1010, true, true, false);
INSERT INTO dbo."MitgliederSpezialangebot" VALUES (1003, 10), (1001, 1), (1003, 5), (1001, 6);

INSERT INTO dbo."Zuordnung" VALUES ('22222222-0000-0000-0000-000000000001', 10, 1, 'Wellness'),
    ('22222222-0000-0000-0000-000000000002', 10, 2, 'Gesundheit');
INSERT INTO dbo."Empfehlungen" VALUES ('33333333-0000-0000-0000-000000000001', 10, 1, 'Sauna mit Ruheraum einrichten', 'Sauna'),
    ('33333333-0000-0000-0000-000000000002', 10, 2, 'Kräuterwanderungen anbieten', 'Kräuter'),
    ('33333333-0000-0000-0000-000000000006', 6, 1, 'Reitplatz nicht eingezäunt', 'Einzäunung');

-- Fragebögen: Basis (0), Kategorisierung (1), Almhütten (11), außergewöhnliche Unterkunft (21), Vital (1010), Bio (1001),
-- Kinder (1005), Reiter (1006)
INSERT INTO dbo."Fragebogen" VALUES
    ('aaaaaaaa-0000-0000-0000-000000000000', 'Basisvoraussetzungen', 1.00, 0, 'Basis', 'Vorspann Basis', 'Nachspann Basis'),
    ('aaaaaaaa-0000-0000-0000-000000000001', 'Kategorisierung', 2.00, 1, 'Kategorisierung 2018', 'Vorspann', 'Nachspann'),
    ('aaaaaaaa-0000-0000-0000-000000000011', 'Zertifizierung Almhütte', 1.00, 11, 'Almhütte', NULL, NULL),
    ('aaaaaaaa-0000-0000-0000-000000001010', 'Vitalhof', 1.00, 1010, 'Vital', NULL, NULL),
    ('aaaaaaaa-0000-0000-0000-000000001001', 'Biobauernhof', 1.00, 1001, 'Bio', NULL, NULL),
    ('aaaaaaaa-0000-0000-0000-000000000021', 'Außergewöhnliche Unterkunft', 1.00, 21, 'Unterkunft', NULL, NULL),
    ('aaaaaaaa-0000-0000-0000-000000001005', 'Kinderbauernhof', 1.00, 1005, 'Kinder', NULL, NULL),
    ('aaaaaaaa-0000-0000-0000-000000001006', 'Reiterhof', 1.00, 1006, 'Reiter', NULL, NULL);

INSERT INTO dbo."FrageGruppen" VALUES
    ('aaaaaaaa-0000-0000-0000-000000000000', 1, 'Basisvoraussetzungen'),
    ('aaaaaaaa-0000-0000-0000-000000000001', 1, 'Hof und Umgebung'), ('aaaaaaaa-0000-0000-0000-000000000001', 3, 'Zimmer'),
    ('aaaaaaaa-0000-0000-0000-000000000001', 4, 'Frühstück'), ('aaaaaaaa-0000-0000-0000-000000000001', 5, 'Angebote'),
    ('aaaaaaaa-0000-0000-0000-000000000011', 1, 'Hütte'), ('aaaaaaaa-0000-0000-0000-000000000011', 7, 'Premiumhütte'),
    ('aaaaaaaa-0000-0000-0000-000000001010', 1, 'Vitalangebot'), ('aaaaaaaa-0000-0000-0000-000000001001', 1, 'Bio'), ('aaaaaaaa-0000-0000-0000-000000001010', 2, 'Betrieb'),
    ('aaaaaaaa-0000-0000-0000-000000000021', 1, 'Unterkunft'), ('aaaaaaaa-0000-0000-0000-000000001005', 1, 'Kinderangebot'),
    ('aaaaaaaa-0000-0000-0000-000000001006', 1, 'Reitangebot'), ('aaaaaaaa-0000-0000-0000-000000001006', 2, 'Betrieb');

INSERT INTO dbo."FrageUntergruppen" VALUES
    ('aaaaaaaa-0000-0000-0000-000000000000', 1, 1, 'Allgemein'),
    ('aaaaaaaa-0000-0000-0000-000000000001', 1, 1, 'Zufahrt'), ('aaaaaaaa-0000-0000-0000-000000000001', 3, 1, 'Ausstattung'),
    ('aaaaaaaa-0000-0000-0000-000000000001', 4, 1, 'Angebot'), ('aaaaaaaa-0000-0000-0000-000000000001', 5, 1, 'Besonderes'),
    ('aaaaaaaa-0000-0000-0000-000000000011', 1, 1, 'Ausstattung'), ('aaaaaaaa-0000-0000-0000-000000000011', 7, 1, 'Premium'),
    ('aaaaaaaa-0000-0000-0000-000000001010', 1, 1, 'Wohlfühlen'), ('aaaaaaaa-0000-0000-0000-000000001001', 1, 1, 'Kontrolle'), ('aaaaaaaa-0000-0000-0000-000000001010', 2, 1, 'Mitgliedschaft'),
    ('aaaaaaaa-0000-0000-0000-000000000021', 1, 1, 'Besonderheit'), ('aaaaaaaa-0000-0000-0000-000000001005', 1, 1, 'Spielen'),
    ('aaaaaaaa-0000-0000-0000-000000001006', 1, 1, 'Reiten'), ('aaaaaaaa-0000-0000-0000-000000001006', 2, 1, 'Mitgliedschaft');

-- Fragen: FrageID, FragebogenID, Nr, Sub1, Sub2, Frage, Kurz, Gewicht, Bauernhof, Landhof, Winzer, Spezialkonzept, Zimmer, Fewo,
-- Mischbetrieb, Optional, KO_K5, Spezial
INSERT INTO dbo."Fragen" VALUES
    ('f0000000-0000-0000-0000-000000000001', 'aaaaaaaa-0000-0000-0000-000000000000', 1, 1, 1, 'Gewerbeberechtigung vorhanden', 'Gewerbe', 1, true, true, true, true, true, true, true, false, false, NULL),
    ('f0000000-0000-0000-0000-000000000002', 'aaaaaaaa-0000-0000-0000-000000000000', 1, 1, 2, 'Aktive Landwirtschaft', 'Landwirtschaft', 1, true, true, true, true, true, true, true, false, false, NULL),
    ('f1000000-0000-0000-0000-000000000001', 'aaaaaaaa-0000-0000-0000-000000000001', 1, 1, 1, 'Zufahrt und Beschilderung', 'Zufahrt', 2, true, true, true, true, true, true, true, false, false, NULL),
    ('f1000000-0000-0000-0000-000000000002', 'aaaaaaaa-0000-0000-0000-000000000001', 1, 1, 2, 'Parkplätze', 'Parken', 1, true, true, true, true, true, true, true, true, false, NULL),
    ('f1000000-0000-0000-0000-000000000003', 'aaaaaaaa-0000-0000-0000-000000000001', 3, 1, 1, 'Zimmergröße und Ausstattung', 'Zimmer', 3, true, true, true, true, true, true, true, false, true, NULL),
    ('f1000000-0000-0000-0000-000000000004', 'aaaaaaaa-0000-0000-0000-000000000001', 4, 1, 1, 'Frühstück mit Hofprodukten', 'Frühstück', 2, true, true, true, true, true, true, true, false, false, NULL),
    ('f1000000-0000-0000-0000-000000000005', 'aaaaaaaa-0000-0000-0000-000000000001', 5, 1, 1, 'Angebote für Gäste', 'Angebote', 1, true, true, true, true, true, true, true, false, false, NULL),
    ('f1100000-0000-0000-0000-000000000001', 'aaaaaaaa-0000-0000-0000-000000000011', 1, 1, 1, 'Hütte gepflegt und sauber', 'Pflege', 1, true, true, true, true, true, true, true, false, false, NULL),
    ('f1100000-0000-0000-0000-000000000002', 'aaaaaaaa-0000-0000-0000-000000000011', 7, 1, 1, 'Sauna oder Wellness', 'Sauna', 1, true, true, true, true, true, true, true, false, false, NULL),
    ('f1010000-0000-0000-0000-000000000001', 'aaaaaaaa-0000-0000-0000-000000001010', 1, 1, 1, 'Ruheraum vorhanden', 'Ruheraum', 1, true, true, true, true, true, true, true, false, false, NULL),
    ('f1010000-0000-0000-0000-000000000002', 'aaaaaaaa-0000-0000-0000-000000001010', 1, 1, 2, 'Empfehlungen zum Vitalangebot', 'Empfehlungen', 1, true, true, true, true, true, true, true, true, false, 2),
    ('f1010000-0000-0000-0000-000000000003', 'aaaaaaaa-0000-0000-0000-000000001010', 2, 1, 1, 'Mitgliedsnummer des Betriebs', 'Mitglied', 1, true, true, true, true, true, true, true, true, false, 5),
    ('f1001000-0000-0000-0000-000000000001', 'aaaaaaaa-0000-0000-0000-000000001001', 1, 1, 1, 'Mitgliedsnummer beim Bioverband', 'Bioverband', 1, true, true, true, true, true, true, true, false, false, 5),
    ('f0210000-0000-0000-0000-000000000001', 'aaaaaaaa-0000-0000-0000-000000000021', 1, 1, 1, 'Besondere Bauweise (Baumhaus, Schäferwagen, Jurte)', 'Bauweise', 1, true, true, true, true, true, true, true, false, false, NULL),
    ('f0210000-0000-0000-0000-000000000002', 'aaaaaaaa-0000-0000-0000-000000000021', 1, 1, 2, 'Ruhige Lage in der Natur', 'Lage', 1, true, true, true, true, true, true, true, false, false, NULL),
    ('f0210000-0000-0000-0000-000000000003', 'aaaaaaaa-0000-0000-0000-000000000021', 1, 1, 3, 'Erlebnisangebot für Gäste', 'Erlebnis', 1, true, true, true, true, true, true, true, true, false, NULL),
    ('f1005000-0000-0000-0000-000000000001', 'aaaaaaaa-0000-0000-0000-000000001005', 1, 1, 1, 'Spielplatz am Hof', 'Spielplatz', 1, true, true, true, true, true, true, true, false, false, NULL),
    ('f1005000-0000-0000-0000-000000000002', 'aaaaaaaa-0000-0000-0000-000000001005', 1, 1, 2, 'Tiere zum Streicheln und Füttern', 'Tiere', 1, true, true, true, true, true, true, true, false, false, NULL),
    ('f1006000-0000-0000-0000-000000000001', 'aaaaaaaa-0000-0000-0000-000000001006', 1, 1, 1, 'Reitplatz vorhanden', 'Reitplatz', 1, true, true, true, true, true, true, true, false, false, NULL),
    ('f1006000-0000-0000-0000-000000000002', 'aaaaaaaa-0000-0000-0000-000000001006', 1, 1, 2, 'Gründe für eine Ablehnung', 'Ablehnung', 1, true, true, true, true, true, true, true, true, false, 3),
    ('f1006000-0000-0000-0000-000000000003', 'aaaaaaaa-0000-0000-0000-000000001006', 2, 1, 1, 'Mitgliedsnummer beim Reiterverband', 'Reiterverband', 1, true, true, true, true, true, true, true, true, false, 5);

-- Antwortmöglichkeiten: Basis 1 = erfüllt; Kategorisierung 1-5; Almhütte, Unterkunft und Spezialisierungen 0/1
INSERT INTO dbo."FragenBewertung"
SELECT f."FrageID", p, p, 'Kriterium erfüllt' FROM dbo."Fragen" f, (VALUES (1)) v(p) WHERE f."FragebogenID" = 'aaaaaaaa-0000-0000-0000-000000000000'
UNION ALL
SELECT f."FrageID", p, p, (ARRAY['ungenügend', 'genügend', 'gut', 'sehr gut', '<i>ausgezeichnet</i>'])[p]
FROM dbo."Fragen" f, generate_series(1, 5) p WHERE f."FragebogenID" = 'aaaaaaaa-0000-0000-0000-000000000001'
UNION ALL
SELECT f."FrageID", p + 1, p, (ARRAY['nicht erfüllt', 'erfüllt'])[p + 1]
FROM dbo."Fragen" f, generate_series(0, 1) p WHERE f."FragebogenID" IN ('aaaaaaaa-0000-0000-0000-000000000011', 'aaaaaaaa-0000-0000-0000-000000001010', 'aaaaaaaa-0000-0000-0000-000000001001',
    'aaaaaaaa-0000-0000-0000-000000000021', 'aaaaaaaa-0000-0000-0000-000000001005', 'aaaaaaaa-0000-0000-0000-000000001006');

-- Kategorisierungen: Bauernhof mit Zimmern (System 1), Almhütte (Thema A, System 11), Landurlaub FeWo vor den Basisvoraussetzungen,
-- außergewöhnliche Unterkunft (Thema U, System 21)
INSERT INTO dbo."Kategorisierungen" ("KategorisierungID", "FragebogenID", "UserID", "Mitgl_ID", "Bundesland", "Bezirk", "Datum", "Kennziffer",
    "Hofname", "Thema", "Kategorie", "Unterkunft", "Kategorisierung", "Status", "Basisvoraussetzung", "BasisBogenID", "Zimmer", "Betten",
    "FeWo", "FeWoBetten", "Almhuetten", "AHBetten", "Vermietung") VALUES
    ('332ef41b-3866-458d-a80e-f68b22775401', 'aaaaaaaa-0000-0000-0000-000000000001', 'bf225eae-4464-4ad4-ae97-3aa28f46df65', 1001, 6, 601,
     '2026-05-04', '6-101-001', 'Sonnleitnhof', 'B', '3', 'Z', true, 4, true, 'aaaaaaaa-0000-0000-0000-000000000000', 4, 8, 0, 0, 0, 0, 1),
    ('bbbbbbbb-0000-0000-0000-000000000002', 'aaaaaaaa-0000-0000-0000-000000000011', 'bf225eae-4464-4ad4-ae97-3aa28f46df65', 1002, 6, 602,
     '2026-06-10', '6-202-002', 'Hütte am Grimming', 'A', NULL, 'A', true, 4, true, NULL, 0, 0, 0, 0, 1, 6, 2),
    ('bbbbbbbb-0000-0000-0000-000000000003', 'aaaaaaaa-0000-0000-0000-000000000001', 'bf225eae-4464-4ad4-ae97-3aa28f46df65', 1003, 6, 601,
     '2026-07-01', '6-101-003', 'Kinderhof Lindner', 'L', NULL, 'F', true, 1, false, 'aaaaaaaa-0000-0000-0000-000000000000', 0, 0, 2, 8, 0, 0, 1),
    ('bbbbbbbb-0000-0000-0000-000000000004', 'aaaaaaaa-0000-0000-0000-000000000021', 'bf225eae-4464-4ad4-ae97-3aa28f46df65', 1004, 6, 601,
     '2026-07-15', '6-101-004', 'Baumhaus am Teich', 'U', NULL, 'U', true, 4, true, 'aaaaaaaa-0000-0000-0000-000000000000', 2, 4, 0, 0, 0, 0, 1);
UPDATE dbo."Kategorisierungen" SET "HuettenKat502" = true, "PostAdresse" = true, "Seehoehe" = 1420
WHERE "KategorisierungID" = 'bbbbbbbb-0000-0000-0000-000000000002';

INSERT INTO dbo."KategorisierungPunkte" VALUES ('332ef41b-3866-458d-a80e-f68b22775401', 'f1000000-0000-0000-0000-000000000001', 4, 'Gut beschildert');

-- Spezialisierung Vitalhof (Angebot 10, System 1010)
INSERT INTO dbo."Spezialisierungen" VALUES ('49ea8fcc-e946-452f-95a4-13c0b75abc6b', 10, 'aaaaaaaa-0000-0000-0000-000000001010',
    'bf225eae-4464-4ad4-ae97-3aa28f46df65', 1003, 6, 601, '2026-08-20', '6-101-003', 'Kinderhof Lindner', '4', true, 4, NULL, NULL, NULL, NULL, NULL);
-- Spezialisierung Biobauernhof (Angebot 1, System 1001): die Mitgliedsnummer wird beim Onlinestellen übertragen
INSERT INTO dbo."Spezialisierungen" VALUES ('cccccccc-0000-0000-0000-000000000002', 1, 'aaaaaaaa-0000-0000-0000-000000001001',
    'bf225eae-4464-4ad4-ae97-3aa28f46df65', 1001, 6, 601, '2026-09-01', '6-101-001', 'Sonnleitnhof', '3', true, 4, NULL, NULL, NULL, NULL, NULL);
INSERT INTO dbo."SpezialisierungZuordnung" VALUES ('49ea8fcc-e946-452f-95a4-13c0b75abc6b', '22222222-0000-0000-0000-000000000001');
INSERT INTO dbo."SpezialisierungPunkte" VALUES ('49ea8fcc-e946-452f-95a4-13c0b75abc6b', 'f1010000-0000-0000-0000-000000000001', 1, NULL);
-- Spezialisierungen Kinderbauernhof (Angebot 5, System 1005) und Reiterhof (Angebot 6, System 1006)
INSERT INTO dbo."Spezialisierungen" VALUES ('cccccccc-0000-0000-0000-000000000005', 5, 'aaaaaaaa-0000-0000-0000-000000001005',
    'bf225eae-4464-4ad4-ae97-3aa28f46df65', 1003, 6, 601, '2026-09-15', '6-101-003', 'Kinderhof Lindner', '4', true, 4, NULL, NULL, NULL, NULL, NULL),
    ('cccccccc-0000-0000-0000-000000000006', 6, 'aaaaaaaa-0000-0000-0000-000000001006',
    'bf225eae-4464-4ad4-ae97-3aa28f46df65', 1001, 6, 601, '2026-10-01', '6-101-001', 'Sonnleitnhof', '3', true, 4, NULL, NULL, NULL, NULL, NULL);
