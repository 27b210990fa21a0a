/*
 * Gives the application a LINQ to SQL context over the PelnoVelKategorisierung database: table
 * properties for direct queries, one attributed method per stored procedure, and higher-level
 * wrappers built on those methods. Most wrappers read the current user's ID from the Service
 * property and pass it, with the caller's IDs or model fields, to a procedure. They then turn the
 * single result set into a list or a first row. On an exception they write a log row through the
 * InsertLog procedure and return null, false or a partial count. Service must therefore be set
 * before any wrapper that reads the user is called. GetFragebogen(Guid) runs five procedures and
 * serializes each result to XML through writers that Service supplies.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using JalreRex.PelnoVel.Kategorisierung.Service.Properties;

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
	/// <summary>
	/// The Database attribute names the database for the attribute mapping; the procedure mappings
	/// come from the Function and Parameter attributes on the methods below.
	/// </summary>
	[Database(Name = "PelnoVelKategorisierung")]
	public class PelnoVelKategorisierungDataContext : DataContext
	{
		/// <summary>
		/// Supplies the user ID (Service.User.User.UserID) that most wrappers pass to every
		/// procedure, and the writers and logging used by GetFragebogen(Guid). No constructor sets
		/// it. A wrapper called while it is null throws inside its try, so the error is logged and
		/// the wrapper returns its failure value.
		/// </summary>
		public Service Service { get; set; }

		/// <summary>
		/// Static, so one attribute mapping model is shared by every context built through the
		/// constructors without a MappingSource parameter. The two constructors that take one use
		/// the caller's instead, because their parameter hides this field.
		/// </summary>
		private static MappingSource mappingSource = new AttributeMappingSource();

		/// <summary>
		/// Takes the connection string from the project settings and passes it through Verbindung,
		/// so the provider that the application configuration names for that exact string is used.
		/// </summary>
		public PelnoVelKategorisierungDataContext()
			: base(Verbindung(Settings.Default.PelnoVelKategorisierungConnectionString), mappingSource)
		{
		}

		/// <summary>
		/// Same as the parameterless constructor, but for a string from the caller; it is matched
		/// against the configured connection strings by exact text only.
		/// </summary>
		public PelnoVelKategorisierungDataContext(string connection) :
			base(Verbindung(connection), mappingSource)
		{
		}

		/// <summary>
		/// Verbindung über den Provider, den die Konfiguration für diese Verbindungszeichenfolge nennt
		/// (providerName); ohne Angabe SqlClient.
		/// </summary>
		private static System.Data.IDbConnection Verbindung(string connection)
		{
			// Picks the first configured entry whose text equals the argument exactly and that
			// names a provider. Entries without providerName are skipped, so a later entry with
			// the same text and a provider can still match.
			ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings.Cast<ConnectionStringSettings>()
				.FirstOrDefault(c => c.ConnectionString == connection && !string.IsNullOrEmpty(c.ProviderName));
			// With no match the connection is a plain SqlConnection. Otherwise the configured
			// provider's factory creates it; GetFactory throws if that provider is not registered,
			// and the constructor then throws as well.
			DbConnection con = cs == null ? new SqlConnection() : DbProviderFactories.GetFactory(cs.ProviderName).CreateConnection();
			// The connection is returned unopened; DataContext opens it when a query or procedure
			// runs.
			con.ConnectionString = connection;
			return con;
		}

		/// <summary>
		/// Uses the caller's connection as it is, without the provider lookup in Verbindung.
		/// </summary>
		public PelnoVelKategorisierungDataContext(System.Data.IDbConnection connection) :
			base(connection, mappingSource)
		{
		}

		/// <summary>
		/// Hands the string straight to DataContext and bypasses Verbindung, so no configured
		/// provider is looked up for it.
		/// </summary>
		public PelnoVelKategorisierungDataContext(string connection, MappingSource mappingSource) :
			base(connection, mappingSource)
		{
		}

		/// <summary>
		/// Combines the caller's connection with the caller's mapping source; neither goes through
		/// Verbindung or the shared static mapping.
		/// </summary>
		public PelnoVelKategorisierungDataContext(System.Data.IDbConnection connection, MappingSource mappingSource) :
			base(connection, mappingSource)
		{
		}

		/// <summary>
		/// Each table property returns this context's Table for one entity type. LINQ queries on it
		/// are translated to SQL and run when enumerated.
		/// </summary>
		public Table<Bezirke> Bezirke
		{
			get { return GetTable<Bezirke>(); }
		}

		public Table<Bundeslaender> Bundeslaender
		{
			get { return GetTable<Bundeslaender>(); }
		}

		public Table<FrageGruppen> FrageGruppen
		{
			get { return GetTable<FrageGruppen>(); }
		}

		public Table<FrageUntergruppen> FrageUntergruppen
		{
			get { return GetTable<FrageUntergruppen>(); }
		}

		public Table<FragenBewertung> FragenBewertung
		{
			get { return GetTable<FragenBewertung>(); }
		}

		public Table<KategorisierungPunkte> KategorisierungPunkte
		{
			get { return GetTable<KategorisierungPunkte>(); }
		}

		public Table<MitgliederSpezialangebot> MitgliederSpezialangebot
		{
			get { return GetTable<MitgliederSpezialangebot>(); }
		}

		public Table<Benutzer> Benutzer
		{
			get { return GetTable<Benutzer>(); }
		}

		public Table<BenutzerBezirke> BenutzerBezirke
		{
			get { return GetTable<BenutzerBezirke>(); }
		}

		public Table<Kategorisierungen> Kategorisierungen
		{
			get { return GetTable<Kategorisierungen>(); }
		}

		public Table<Mitglieder> Mitglieder
		{
			get { return GetTable<Mitglieder>(); }
		}

		public Table<MitgliederHuettenKategorien> MitgliederHuettenKategorien
		{
			get { return GetTable<MitgliederHuettenKategorien>(); }
		}

		public Table<MitgliederAdressen> MitgliederAdressen
		{
			get { return GetTable<MitgliederAdressen>(); }
		}

		public Table<SpezialisierungPunkte> SpezialisierungPunkte
		{
			get { return GetTable<SpezialisierungPunkte>(); }
		}

		public Table<SpezialisierungEmpfehlung> SpezialisierungEmpfehlung
		{
			get { return GetTable<SpezialisierungEmpfehlung>(); }
		}

		public Table<Empfehlungen> Empfehlungen
		{
			get { return GetTable<Empfehlungen>(); }
		}

		public Table<SpezialisierungZuordnung> SpezialisierungZuordnung
		{
			get { return GetTable<SpezialisierungZuordnung>(); }
		}

		public Table<Zuordnung> Zuordnung
		{
			get { return GetTable<Zuordnung>(); }
		}

		public Table<Fragen> Fragen
		{
			get { return GetTable<Fragen>(); }
		}

		public Table<Spezialangebot> Spezialangebot
		{
			get { return GetTable<Spezialangebot>(); }
		}

		public Table<Spezialisierungen> Spezialisierungen
		{
			get { return GetTable<Spezialisierungen>(); }
		}

		public Table<Fragebogen> Fragebogen
		{
			get { return GetTable<Fragebogen>(); }
		}

		public Table<HuettenKategorien> HuettenKategorien
		{
			get { return GetTable<HuettenKategorien>(); }
		}

		/// <summary>
		/// Every procedure method follows one pattern. ExecuteMethodCall reads the Function and
		/// Parameter attributes of the method that is running, sends the arguments in the given
		/// order as the procedure's parameters, and exposes the outcome through ReturnValue. The
		/// argument list must therefore stay in the same order as the method's parameters.
		/// </summary>
		[Function(Name = "dbo.GetBenutzer")]
		public ISingleResult<Benutzer> GetBenutzer([Parameter(Name = "UserID", DbType = "UniqueIdentifier")] Guid? userID)
		{
			// GetCurrentMethod is what lets the call find this method's attributes; moved into a
			// helper, it would report the helper instead.
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID);
			// An ISingleResult holds the procedure's one result set and can be enumerated only
			// once, so the wrappers copy it with ToList or take FirstOrDefault right away.
			return ((ISingleResult<Benutzer>)(result.ReturnValue));
		}

		/// <summary>
		/// Sends the e-mail and the password as NVarChar(50) parameters and returns whatever
		/// Benutzer rows the procedure selects for them.
		/// </summary>
		[Function(Name = "dbo.GetBenutzerLogin")]
		public ISingleResult<Benutzer> GetBenutzerLogin([Parameter(Name = "EMail", DbType = "NVarChar(50)")] string eMail, [Parameter(Name = "Passwort", DbType = "NVarChar(50)")] string passwort)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), eMail, passwort);
			return ((ISingleResult<Benutzer>)(result.ReturnValue));
		}

		[Function(Name = "dbo.GetKategorisierungenUser")]
		public ISingleResult<Kategorisierungen> GetKategorisierungenUser([Parameter(Name = "UserID", DbType = "UniqueIdentifier")] Guid? userID)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID);
			return ((ISingleResult<Kategorisierungen>)(result.ReturnValue));
		}

		/// <summary>
		/// Takes no arguments and maps its rows to a dedicated result class instead of an entity
		/// type.
		/// </summary>
		[Function(Name = "dbo.GetAnzahlBundeslaender")]
		public ISingleResult<GetAnzahlBundeslaenderResult> GetAnzahlBundeslaender()
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((ISingleResult<GetAnzahlBundeslaenderResult>)(result.ReturnValue));
		}

		[Function(Name = "dbo.GetFragebogenFrageGruppen")]
		public ISingleResult<FrageGruppen> GetFragebogenFrageGruppen([Parameter(Name = "FragebogenID", DbType = "UniqueIdentifier")] Guid? fragebogenID)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), fragebogenID);
			return ((ISingleResult<FrageGruppen>)(result.ReturnValue));
		}

		[Function(Name = "dbo.GetFragebogenFragen")]
		public ISingleResult<Fragen> GetFragebogenFragen([Parameter(Name = "FragebogenID", DbType = "UniqueIdentifier")] Guid? fragebogenID)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), fragebogenID);
			return ((ISingleResult<Fragen>)(result.ReturnValue));
		}

		[Function(Name = "dbo.GetFragebogenFragenBewertung")]
		public ISingleResult<FragenBewertung> GetFragebogenFragenBewertung([Parameter(Name = "FragebogenID", DbType = "UniqueIdentifier")] Guid? fragebogenID)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), fragebogenID);
			return ((ISingleResult<FragenBewertung>)(result.ReturnValue));
		}

		[Function(Name = "dbo.GetFragebogenFrageUntergruppen")]
		public ISingleResult<FrageUntergruppen> GetFragebogenFrageUntergruppen([Parameter(Name = "FragebogenID", DbType = "UniqueIdentifier")] Guid? fragebogenID)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), fragebogenID);
			return ((ISingleResult<FrageUntergruppen>)(result.ReturnValue));
		}

		[Function(Name = "dbo.GetKategorisierungMitglied")]
		public ISingleResult<Mitglieder> GetKategorisierungMitglied([Parameter(Name = "UserID", DbType = "UniqueIdentifier")] Guid? userID, [Parameter(Name = "KategorisierungID", DbType = "UniqueIdentifier")] Guid? kategorisierungID)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, kategorisierungID);
			return ((ISingleResult<Mitglieder>)(result.ReturnValue));
		}

		/// <summary>
		/// Nearly every wrapper's catch block calls this. If the call itself fails, for example
		/// because the database cannot be reached, its exception leaves the catch block and the
		/// wrapper throws instead of returning its failure value.
		/// </summary>
		[Function(Name = "dbo.InsertLog")]
		public int InsertLog([Parameter(Name = "Info", DbType = "NVarChar(100)")] string info, [Parameter(Name = "Meldung", DbType = "NVarChar(MAX)")] string meldung)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), info, meldung);
			// For a method that returns int, ReturnValue holds the procedure's RETURN value, not
			// rows.
			return ((int)(result.ReturnValue));
		}

		[Function(Name = "dbo.SetKategorisierungOffline")]
		public ISingleResult<Kategorisierungen> SetKategorisierungOffline([Parameter(Name = "UserID", DbType = "UniqueIdentifier")] Guid? userID, [Parameter(Name = "KategorisierungID", DbType = "UniqueIdentifier")] Guid? kategorisierungID)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, kategorisierungID);
			return ((ISingleResult<Kategorisierungen>)(result.ReturnValue));
		}

		/// <summary>
		/// Receives all editable fields of one Kategorisierungen record in a single call. The
		/// NVarChar(1) parameters such as Thema carry one character each, and the result rows are
		/// read as Kategorisierungen.
		/// </summary>
		[Function(Name = "dbo.SetKategorisierungOnline")]
		public ISingleResult<Kategorisierungen> SetKategorisierungOnline([Parameter(Name = "UserID", DbType = "UniqueIdentifier")] Guid? userID, [Parameter(Name = "KategorisierungID", DbType = "UniqueIdentifier")] Guid? kategorisierungID, [Parameter(Name = "Status", DbType = "TinyInt")] byte? status, [Parameter(Name = "Thema", DbType = "NVarChar(1)")] string thema, [Parameter(Name = "Unterkunft", DbType = "NVarChar(1)")] string unterkunft, [Parameter(Name = "Hofname", DbType = "NVarChar(90)")] string hofname, [Parameter(Name = "Ergebnis", DbType = "NVarChar(1)")] string ergebnis, [Parameter(Name = "Kommission", DbType = "NVarChar(200)")] string kommission, [Parameter(Name = "Maengel", DbType = "NVarChar(2000)")] string maengel, [Parameter(Name = "Nachkategorisierung", DbType = "Date")] DateTime? nachkategorisierung, [Parameter(Name = "Zimmer", DbType = "TinyInt")] byte? zimmer, [Parameter(Name = "Betten", DbType = "TinyInt")] byte? betten, [Parameter(Name = "FeWo", DbType = "TinyInt")] byte? feWo, [Parameter(Name = "FeWoBetten", DbType = "TinyInt")] byte? feWoBetten, [Parameter(Name = "Ferienhaeuser", DbType = "TinyInt")] byte? ferienhaeuser, [Parameter(Name = "FHBetten", DbType = "TinyInt")] byte? fHBetten, [Parameter(Name = "Almhuetten", DbType = "TinyInt")] byte? almhuetten, [Parameter(Name = "AHBetten", DbType = "TinyInt")] byte? aHBetten)
		{
			// The eighteen arguments must stay in this order. Swapping two of the same type, such
			// as zimmer and betten, would still compile but would send each value to the other
			// parameter.
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, kategorisierungID, status, thema, unterkunft, hofname, ergebnis, kommission, maengel, nachkategorisierung, zimmer, betten, feWo, feWoBetten, ferienhaeuser, fHBetten, almhuetten, aHBetten);
			return ((ISingleResult<Kategorisierungen>)(result.ReturnValue));
		}

		/// <summary>
		/// Writes Punkte and Anmerkung for one FrageID of one Kategorisierung. The list wrapper
		/// ignores the return code and counts only the calls that did not throw.
		/// </summary>
		[Function(Name = "dbo.UpdateKategorisierungPunkte")]
		public int UpdateKategorisierungPunkte([Parameter(Name = "UserID", DbType = "UniqueIdentifier")] Guid? userID, [Parameter(Name = "KategorisierungID", DbType = "UniqueIdentifier")] Guid? kategorisierungID, [Parameter(Name = "FrageID", DbType = "UniqueIdentifier")] Guid? frageID, [Parameter(Name = "Punkte", DbType = "TinyInt")] byte? punkte, [Parameter(Name = "Anmerkung", DbType = "NVarChar(1000)")] string anmerkung)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, kategorisierungID, frageID, punkte, anmerkung);
			return ((int)(result.ReturnValue));
		}

		[Function(Name = "dbo.GetKategorisierungPunkte")]
		public ISingleResult<KategorisierungPunkte> GetKategorisierungPunkte([Parameter(Name = "UserID", DbType = "UniqueIdentifier")] Guid? userID, [Parameter(Name = "KategorisierungID", DbType = "UniqueIdentifier")] Guid? kategorisierungID)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, kategorisierungID);
			return ((ISingleResult<KategorisierungPunkte>)(result.ReturnValue));
		}

		[Function(Name = "dbo.GetFragebogen")]
		public ISingleResult<Fragebogen> GetFragebogen()
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((ISingleResult<Fragebogen>)(result.ReturnValue));
		}

		[Function(Name = "dbo.GetHuettenKategorien")]
		public ISingleResult<HuettenKategorien> GetHuettenKategorien()
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((ISingleResult<HuettenKategorien>)(result.ReturnValue));
		}

		/// <summary>
		/// Sends the HuettenKat flags and the other AH fields in one call. The model overload of
		/// UpdateKategorisierungAH calls it with nineteen arguments, whose order must match this
		/// parameter list.
		/// </summary>
		[Function(Name = "dbo.UpdateKategorisierungAH")]
		public int UpdateKategorisierungAH([Parameter(Name = "UserID", DbType = "UniqueIdentifier")] Guid? userID, [Parameter(Name = "KategorisierungID", DbType = "UniqueIdentifier")] Guid? kategorisierungID, [Parameter(Name = "HuettenKat502", DbType = "Bit")] bool? huettenKat502, [Parameter(Name = "HuettenKat503", DbType = "Bit")] bool? huettenKat503, [Parameter(Name = "HuettenKat504", DbType = "Bit")] bool? huettenKat504, [Parameter(Name = "HuettenKat505", DbType = "Bit")] bool? huettenKat505, [Parameter(Name = "HuettenKat506", DbType = "Bit")] bool? huettenKat506, [Parameter(Name = "HuettenKat507", DbType = "Bit")] bool? huettenKat507, [Parameter(Name = "HuettenKat508", DbType = "Bit")] bool? huettenKat508, [Parameter(Name = "HuettenKat551", DbType = "Bit")] bool? huettenKat551, [Parameter(Name = "HuettenKat552", DbType = "Bit")] bool? huettenKat552, [Parameter(Name = "HuettenKat561", DbType = "Bit")] bool? huettenKat561, [Parameter(Name = "HuettenKat562", DbType = "Bit")] bool? huettenKat562, [Parameter(Name = "PostAdresse", DbType = "Bit")] bool? postAdresse, [Parameter(Name = "HuettenAdresse", DbType = "Bit")] bool? huettenAdresse, [Parameter(Name = "AHZusBetten", DbType = "TinyInt")] byte? aHZusBetten, [Parameter(Name = "Seehoehe", DbType = "SmallInt")] short? seehoehe, [Parameter(Name = "Vermietung", DbType = "TinyInt")] byte? vermietung, [Parameter(Name = "BaeuerlicherBetrieb", DbType = "Bit")] bool? baeuerlicherBetrieb)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, kategorisierungID, huettenKat502, huettenKat503, huettenKat504, huettenKat505, huettenKat506, huettenKat507, huettenKat508, huettenKat551, huettenKat552, huettenKat561, huettenKat562, postAdresse, huettenAdresse, aHZusBetten, seehoehe, vermietung, baeuerlicherBetrieb);
			return ((int)(result.ReturnValue));
		}

		[Function(Name = "dbo.GetKategorisierungAdressen")]
		public ISingleResult<MitgliederAdressen> GetKategorisierungAdressen([Parameter(Name = "UserID", DbType = "UniqueIdentifier")] Guid? userID, [Parameter(Name = "KategorisierungID", DbType = "UniqueIdentifier")] Guid? kategorisierungID)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, kategorisierungID);
			return ((ISingleResult<MitgliederAdressen>)(result.ReturnValue));
		}

		[Function(Name = "dbo.GetSpezialangebot")]
		public ISingleResult<Spezialangebot> GetSpezialangebot()
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((ISingleResult<Spezialangebot>)(result.ReturnValue));
		}

		[Function(Name = "dbo.GetSpezialisierungEmpfehlung")]
		public ISingleResult<SpezialisierungEmpfehlung> GetSpezialisierungEmpfehlung([Parameter(Name = "UserID", DbType = "UniqueIdentifier")] Guid? userID, [Parameter(Name = "SpezialisierungID", DbType = "UniqueIdentifier")] Guid? spezialisierungID)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, spezialisierungID);
			return ((ISingleResult<SpezialisierungEmpfehlung>)(result.ReturnValue));
		}

		[Function(Name = "dbo.GetSpezialisierungenUser")]
		public ISingleResult<Spezialisierungen> GetSpezialisierungenUser([Parameter(Name = "UserID", DbType = "UniqueIdentifier")] Guid? userID)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID);
			return ((ISingleResult<Spezialisierungen>)(result.ReturnValue));
		}

		[Function(Name = "dbo.GetSpezialisierungMitglied")]
		public ISingleResult<Mitglieder> GetSpezialisierungMitglied([Parameter(Name = "UserID", DbType = "UniqueIdentifier")] Guid? userID, [Parameter(Name = "SpezialisierungID", DbType = "UniqueIdentifier")] Guid? spezialisierungID)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, spezialisierungID);
			return ((ISingleResult<Mitglieder>)(result.ReturnValue));
		}

		[Function(Name = "dbo.GetSpezialisierungPunkte")]
		public ISingleResult<SpezialisierungPunkte> GetSpezialisierungPunkte([Parameter(Name = "UserID", DbType = "UniqueIdentifier")] Guid? userID, [Parameter(Name = "SpezialisierungID", DbType = "UniqueIdentifier")] Guid? spezialisierungID)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, spezialisierungID);
			return ((ISingleResult<SpezialisierungPunkte>)(result.ReturnValue));
		}

		[Function(Name = "dbo.GetSpezialisierungZuordnung")]
		public ISingleResult<SpezialisierungZuordnung> GetSpezialisierungZuordnung([Parameter(Name = "UserID", DbType = "UniqueIdentifier")] Guid? userID, [Parameter(Name = "SpezialisierungID", DbType = "UniqueIdentifier")] Guid? spezialisierungID)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, spezialisierungID);
			return ((ISingleResult<SpezialisierungZuordnung>)(result.ReturnValue));
		}

		[Function(Name = "dbo.GetEmpfehlungen")]
		public ISingleResult<Empfehlungen> GetEmpfehlungen()
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((ISingleResult<Empfehlungen>)(result.ReturnValue));
		}

		[Function(Name = "dbo.GetZuordnung")]
		public ISingleResult<Zuordnung> GetZuordnung()
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((ISingleResult<Zuordnung>)(result.ReturnValue));
		}

		[Function(Name = "dbo.SetSpezialisierungOffline")]
		public ISingleResult<Spezialisierungen> SetSpezialisierungOffline([Parameter(Name = "UserID", DbType = "UniqueIdentifier")] Guid? userID, [Parameter(Name = "SpezialisierungID", DbType = "UniqueIdentifier")] Guid? spezialisierungID)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, spezialisierungID);
			return ((ISingleResult<Spezialisierungen>)(result.ReturnValue));
		}

		/// <summary>
		/// Counterpart of SetKategorisierungOnline for one Spezialisierung, with eight arguments.
		/// The model wrapper runs it after the optional UpdateSpezialisierungBio call and before
		/// the assignment and recommendation calls.
		/// </summary>
		[Function(Name = "dbo.SetSpezialisierungOnline")]
		public ISingleResult<Spezialisierungen> SetSpezialisierungOnline([Parameter(Name = "UserID", DbType = "UniqueIdentifier")] Guid? userID, [Parameter(Name = "SpezialisierungID", DbType = "UniqueIdentifier")] Guid? spezialisierungID, [Parameter(Name = "Status", DbType = "TinyInt")] byte? status, [Parameter(Name = "Datum", DbType = "Date")] DateTime? datum, [Parameter(Name = "Ergebnis", DbType = "NVarChar(1)")] string ergebnis, [Parameter(Name = "Kommission", DbType = "NVarChar(200)")] string kommission, [Parameter(Name = "Maengel", DbType = "NVarChar(2000)")] string maengel, [Parameter(Name = "Nachspezialisierung", DbType = "Date")] DateTime? nachspezialisierung)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, spezialisierungID, status, datum, ergebnis, kommission, maengel, nachspezialisierung);
			return ((ISingleResult<Spezialisierungen>)(result.ReturnValue));
		}

		[Function(Name = "dbo.UpdateSpezialisierungEmpfehlung")]
		public int UpdateSpezialisierungEmpfehlung([Parameter(Name = "UserID", DbType = "UniqueIdentifier")] Guid? userID, [Parameter(Name = "SpezialisierungID", DbType = "UniqueIdentifier")] Guid? spezialisierungID, [Parameter(Name = "EmpfehlungID", DbType = "UniqueIdentifier")] Guid? empfehlungID)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, spezialisierungID, empfehlungID);
			return ((int)(result.ReturnValue));
		}

		[Function(Name = "dbo.UpdateSpezialisierungPunkte")]
		public int UpdateSpezialisierungPunkte([Parameter(Name = "UserID", DbType = "UniqueIdentifier")] Guid? userID, [Parameter(Name = "SpezialisierungID", DbType = "UniqueIdentifier")] Guid? spezialisierungID, [Parameter(Name = "FrageID", DbType = "UniqueIdentifier")] Guid? frageID, [Parameter(Name = "Punkte", DbType = "TinyInt")] byte? punkte, [Parameter(Name = "Anmerkung", DbType = "NVarChar(1000)")] string anmerkung)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, spezialisierungID, frageID, punkte, anmerkung);
			return ((int)(result.ReturnValue));
		}

		[Function(Name = "dbo.UpdateSpezialisierungZuordnung")]
		public int UpdateSpezialisierungZuordnung([Parameter(Name = "UserID", DbType = "UniqueIdentifier")] Guid? userID, [Parameter(Name = "SpezialisierungID", DbType = "UniqueIdentifier")] Guid? spezialisierungID, [Parameter(Name = "ZuordnungID", DbType = "UniqueIdentifier")] Guid? zuordnungID)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, spezialisierungID, zuordnungID);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Called only for the Biobauernhof offer, with the member number sent as NVarChar(50).
		/// </summary>
		[Function(Name = "dbo.UpdateSpezialisierungBio")]
		public int UpdateSpezialisierungBio([Parameter(Name = "UserID", DbType = "UniqueIdentifier")] Guid? userID, [Parameter(Name = "SpezialisierungID", DbType = "UniqueIdentifier")] Guid? spezialisierungID, [Parameter(Name = "MitgliedsNr", DbType = "NVarChar(50)")] string mitgliedsNr)
		{
			var result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, spezialisierungID, mitgliedsNr);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Returns the Kategorisierungen rows the procedure lists for the current user. Null means
		/// the call failed and was logged; an empty list means the procedure ran and returned no
		/// rows.
		/// </summary>
		public List<Kategorisierungen> GetKategorisierungen()
		{
			try
			{
				// ToList reads every row inside the try, so a database error while reading is
				// caught here and does not reach the caller later.
				return GetKategorisierungenUser(Service.User.User.UserID).ToList();
			}
			catch (Exception ex)
			{
				//Insert Logeintrag
				InsertLog("DC.GetKategorisierungenUser", string.Format("Fehler: {0}", ex.Message));
			}

			// Reached only after a logged exception.
			return null;
		}

		/// <summary>
		/// Calls the offline procedure for the current user and the given ID. It returns the first
		/// result row, or null when there is none or the call fails.
		/// </summary>
		public Kategorisierungen SetKategorisierungOffline(Guid kategorisierungID)
		{
			try
			{
				// This call has two arguments and the first is Guid?, so overload resolution picks
				// the procedure method, not this one-argument wrapper.
				return SetKategorisierungOffline(Service.User.User.UserID, kategorisierungID).FirstOrDefault();
			}
			catch (Exception ex)
			{
				//Insert Logeintrag
				InsertLog("DC.SetKategorisierungOffline", string.Format("Fehler: {0}", ex.Message));
			}

			return null;
		}

		/// <summary>
		/// Makes up to two procedure calls: the AH update when Thema is "A", then the online call,
		/// whose first result row is returned.
		/// </summary>
		public Kategorisierungen SetKategorisierungOnline(KategorisierungenModel km)
		{
			try
			{
				// Exact, case-sensitive comparison: "a" or null skips the AH update.
				if (km.Thema == "A")
				{
					// The bool result is ignored. That overload logs its own failure and returns
					// false, so the online call below still runs even when the AH data was not
					// stored.
					UpdateKategorisierungAH(km);
				}

				// km.Status must be set. Reading km.Status.Status on null throws here, and the
				// exception is caught, logged and turned into a null result.
				return SetKategorisierungOnline(Service.User.User.UserID, km.KategorisierungID, km.Status.Status, km.Thema, km.Unterkunft, km.Hofname, km.Ergebnis, km.Kommission, km.Maengel, km.Nachkategorisierung, km.Zimmer, km.Betten, km.FeWo, km.FeWoBetten, km.Ferienhaeuser, km.FHBetten, km.Almhuetten, km.AHBetten).FirstOrDefault();
			}
			catch (Exception ex)
			{
				//Insert Logeintrag
				InsertLog("DC.SetKategorisierungOnline", string.Format("Fehler: {0}", ex.Message));
			}

			return null;
		}

		/// <summary>
		/// Returns true when the procedure call did not throw; the procedure's return code is not
		/// checked.
		/// </summary>
		public bool UpdateKategorisierungAH(KategorisierungenModel km)
		{
			try
			{
				UpdateKategorisierungAH(Service.User.User.UserID, km.KategorisierungID, km.HuettenKat502, km.HuettenKat503, km.HuettenKat504, km.HuettenKat505, km.HuettenKat506, km.HuettenKat507, km.HuettenKat508, km.HuettenKat551, km.HuettenKat552, km.HuettenKat561, km.HuettenKat562, km.PostAdresse, km.HuettenAdresse, km.AHZusBetten, km.Seehoehe, km.Vermietung, km.BaeuerlicherBetrieb);
				return true;
			}
			catch (Exception ex)
			{
				//Insert Logeintrag
				InsertLog("DC.UpdateKategorisierungAH", string.Format("Fehler: {0}", ex.Message));
			}

			return false;
		}

		/// <summary>
		/// Returns the KategorisierungPunkte rows for one ID and the current user, or null after a
		/// logged failure.
		/// </summary>
		public List<KategorisierungPunkte> GetKategorisierungPunkte(Guid kategorisierungID)
		{
			try
			{
				return GetKategorisierungPunkte(Service.User.User.UserID, kategorisierungID).ToList();
			}
			catch (Exception ex)
			{
				//Insert Logeintrag
				InsertLog("DC.GetKategorisierungPunkte", string.Format("Fehler: {0}", ex.Message));
			}

			return null;
		}

		/// <summary>
		/// Sends each entry in its own procedure call and returns how many calls did not throw. For
		/// example, five entries with the second one failing give 4 and one log row. The list must
		/// not be null, because the foreach sits outside any try.
		/// </summary>
		public int UpdateKategorisierungPunkte(List<KategorisierungPunkte> pkt)
		{
			int i = 0;

			// Each iteration has its own try, so one failing entry does not stop the ones after
			// it.
			foreach (KategorisierungPunkte k in pkt)
			{
				try
				{
					UpdateKategorisierungPunkte(Service.User.User.UserID, k.KategorisierungID, k.FrageID, k.Punkte, k.Anmerkung);
					i++;
				}
				catch (Exception ex)
				{
					//Insert Logeintrag
					InsertLog("DC.UpdateKategorisierungPunkte", string.Format("Fehler: {0}", ex.Message));
				}
			}

			// Zero means either an empty list or that every call failed.
			return i;
		}

		/// <summary>
		/// A null k throws inside the try when KategorisierungID is read, so it is logged and the
		/// method returns null.
		/// </summary>
		public Mitglieder GetKategorisierungMitglied(Kategorisierungen k)
		{
			try
			{
				return GetKategorisierungMitglied(Service.User.User.UserID, k.KategorisierungID).FirstOrDefault();
			}
			catch (Exception ex)
			{
				//Insert Logeintrag
				InsertLog("DC.GetKategorisierungMitglied", string.Format("Fehler: {0}", ex.Message));
			}

			return null;
		}

		/// <summary>
		/// Same pattern as GetKategorisierungen, for the current user's Spezialisierungen rows.
		/// </summary>
		public List<Spezialisierungen> GetSpezialisierungen()
		{
			try
			{
				return GetSpezialisierungenUser(Service.User.User.UserID).ToList();
			}
			catch (Exception ex)
			{
				//Insert Logeintrag
				InsertLog("DC.GetSpezialisierungenUser", string.Format("Fehler: {0}", ex.Message));
			}

			return null;
		}

		/// <summary>
		/// Same pattern as the Kategorisierungen offline wrapper. The two-argument call with a
		/// Guid? first selects the procedure overload.
		/// </summary>
		public Spezialisierungen SetSpezialisierungOffline(Guid spezialisierungID)
		{
			try
			{
				return SetSpezialisierungOffline(Service.User.User.UserID, spezialisierungID).FirstOrDefault();
			}
			catch (Exception ex)
			{
				//Insert Logeintrag
				InsertLog("DC.SetSpezialisierungOffline", string.Format("Fehler: {0}", ex.Message));
			}

			return null;
		}

		/// <summary>
		/// Runs its calls in a fixed order: the Bio update for the Biobauernhof offer, the online
		/// call, then assignment and recommendation calls for checked boxes. Each follow-up step
		/// has its own try. Only a failure while reading sm or making the online call makes the
		/// method return null.
		/// </summary>
		public Spezialisierungen SetSpezialisierungOnline(SpezialisierungenModel sm)
		{
			try
			{
				// Every other AngebotID skips the Bio update.
				if (sm.AngebotID == OptionenSpezialangebot.Biobauernhof)
				{
					//Biobetrieb
					try
					{
						// This has its own try, so a failed Bio update is logged and the online
						// call below still runs.
						UpdateSpezialisierungBio(Service.User.User.UserID, sm.SpezialisierungID, sm.MitgliedNr);
					}
					catch (Exception ex)
					{
						//Insert Logeintrag
						InsertLog("DC.UpdateSpezialisierungBio", string.Format("Fehler: {0}", ex.Message));
					}
				}

				// s is null when the procedure returns no row; the loops below run either way.
				Spezialisierungen s = SetSpezialisierungOnline(Service.User.User.UserID, sm.SpezialisierungID, sm.Status.Status, sm.Datum, sm.Ergebnis, sm.Kommission, sm.Maengel, sm.Nachspezialisierung).FirstOrDefault();

				// The assignment calls run after the main record is set online. A model without
				// assignments (the service hands them on from the offline files) has nothing to
				// send. If one call throws, the rest of the loop is skipped and the error is logged;
				// s is still returned, because the main record is online.
				try
				{
					if (sm.Zuordnungen != null)
					{
						foreach (ZuordnungCheckboxes zc in sm.Zuordnungen)
						{
							if (zc.Check)
							{
								UpdateSpezialisierungZuordnung(Service.User.User.UserID, sm.SpezialisierungID, zc.Zuordnung.ID);
							}
						}
					}
				}
				catch (Exception ex)
				{
					//Insert Logeintrag
					InsertLog("DC.UpdateSpezialisierungZuordnung", string.Format("Fehler: {0}", ex.Message));
				}

				// Only checked entries are sent. Unchecked ones cause no call, so this loop never
				// removes an existing recommendation. A failure ends the loop and is logged, as above.
				try
				{
					if (sm.Empfehlungen != null && sm.Empfehlungen.Empfehlungen != null)
					{
						foreach (EmpfehlungCheckboxes ec in sm.Empfehlungen.Empfehlungen)
						{
							if (ec.Check)
							{
								UpdateSpezialisierungEmpfehlung(Service.User.User.UserID, sm.SpezialisierungID, ec.Empfehlung.ID);
							}
						}
					}
				}
				catch (Exception ex)
				{
					//Insert Logeintrag
					InsertLog("DC.UpdateSpezialisierungEmpfehlung", string.Format("Fehler: {0}", ex.Message));
				}

				return s;
			}
			catch (Exception ex)
			{
				//Insert Logeintrag
				InsertLog("DC.SetSpezialisierungOnline", string.Format("Fehler: {0}", ex.Message));
			}

			// Reached only when reading sm or the online call threw; the follow-up loops have
			// their own catch blocks and never lead here.
			return null;
		}

		/// <summary>
		/// Same read pattern as GetKategorisierungPunkte, keyed by spezialisierungID.
		/// </summary>
		public List<SpezialisierungPunkte> GetSpezialisierungPunkte(Guid spezialisierungID)
		{
			try
			{
				return GetSpezialisierungPunkte(Service.User.User.UserID, spezialisierungID).ToList();
			}
			catch (Exception ex)
			{
				//Insert Logeintrag
				InsertLog("DC.GetSpezialisierungPunkte", string.Format("Fehler: {0}", ex.Message));
			}

			return null;
		}

		/// <summary>
		/// Same counting rule as UpdateKategorisierungPunkte: one call per entry, the result counts
		/// the calls that did not throw, and a null list throws out of the method.
		/// </summary>
		public int UpdateSpezialisierungPunkte(List<SpezialisierungPunkte> pkt)
		{
			int i = 0;

			foreach (SpezialisierungPunkte k in pkt)
			{
				try
				{
					UpdateSpezialisierungPunkte(Service.User.User.UserID, k.SpezialisierungID, k.FrageID, k.Punkte, k.Anmerkung);
					i++;
				}
				catch (Exception ex)
				{
					//Insert Logeintrag
					InsertLog("DC.UpdateSpezialisierungPunkte", string.Format("Fehler: {0}", ex.Message));
				}
			}

			return i;
		}

		/// <summary>
		/// A null s is logged and gives null; otherwise this returns the first Mitglieder row the
		/// procedure returns, or null if there is none.
		/// </summary>
		public Mitglieder GetSpezialisierungMitglied(Spezialisierungen s)
		{
			try
			{
				return GetSpezialisierungMitglied(Service.User.User.UserID, s.SpezialisierungID).FirstOrDefault();
			}
			catch (Exception ex)
			{
				//Insert Logeintrag
				InsertLog("DC.GetSpezialisierungMitglied", string.Format("Fehler: {0}", ex.Message));
			}

			return null;
		}

		/// <summary>
		/// Same read pattern, for the SpezialisierungZuordnung rows of s and the current user.
		/// </summary>
		public List<SpezialisierungZuordnung> GetSpezialisierungZuordnung(Spezialisierungen s)
		{
			try
			{
				return GetSpezialisierungZuordnung(Service.User.User.UserID, s.SpezialisierungID).ToList();
			}
			catch (Exception ex)
			{
				//Insert Logeintrag
				InsertLog("DC.GetSpezialisierungZuordnung", string.Format("Fehler: {0}", ex.Message));
			}

			return null;
		}

		/// <summary>
		/// Resends each row's SpezialisierungID and ZuordnungID pair and returns the count of calls
		/// that did not throw. Unlike the checkbox loop in SetSpezialisierungOnline, a failure here
		/// skips only that row.
		/// </summary>
		public int UpdateSpezialisierungZuordnung(List<SpezialisierungZuordnung> lsz)
		{
			int i = 0;

			foreach (SpezialisierungZuordnung sz in lsz)
			{
				try
				{
					UpdateSpezialisierungZuordnung(Service.User.User.UserID, sz.SpezialisierungID, sz.ZuordnungID);
					i++;
				}
				catch (Exception ex)
				{
					//Insert Logeintrag
					InsertLog("DC.UpdateSpezialisierungZuordnung", string.Format("Fehler: {0}", ex.Message));
				}
			}

			return i;
		}

		/// <summary>
		/// Same read pattern, for the SpezialisierungEmpfehlung rows of s and the current user.
		/// </summary>
		public List<SpezialisierungEmpfehlung> GetSpezialisierungEmpfehlung(Spezialisierungen s)
		{
			try
			{
				return GetSpezialisierungEmpfehlung(Service.User.User.UserID, s.SpezialisierungID).ToList();
			}
			catch (Exception ex)
			{
				//Insert Logeintrag
				InsertLog("DC.GetSpezialisierungEmpfehlung", string.Format("Fehler: {0}", ex.Message));
			}

			return null;
		}

		/// <summary>
		/// Resends each row's SpezialisierungID and EmpfehlungID pair with a try per row and
		/// returns the count of calls that did not throw; a null list throws out of the method.
		/// </summary>
		public int UpdateSpezialisierungEmpfehlung(List<SpezialisierungEmpfehlung> lse)
		{
			int i = 0;

			foreach (SpezialisierungEmpfehlung se in lse)
			{
				try
				{
					UpdateSpezialisierungEmpfehlung(Service.User.User.UserID, se.SpezialisierungID, se.EmpfehlungID);
					i++;
				}
				catch (Exception ex)
				{
					//Insert Logeintrag
					InsertLog("DC.UpdateSpezialisierungEmpfehlung", string.Format("Fehler: {0}", ex.Message));
				}
			}

			return i;
		}

		/// <summary>
		/// Builds a MitgliederModel for the member attached to kat. It can also add the row named
		/// by that member's Hauptobjekt, and the Mitglieder rows whose Hauptobjekt equals
		/// kat.Mitgl_ID. Unlike the procedure wrappers it has no try and does not use Service, so
		/// query errors reach the caller.
		/// </summary>
		public MitgliederModel GetMitglied(Kategorisierungen kat, bool hauptobjekt, bool referenzObjekte)
		{
			if (kat == null)
			{
				return null;
			}

			// Without a related member row nothing is built, and null is returned just as for a
			// null kat; callers cannot tell the two cases apart.
			if (kat.Mitglieder == null)
			{
				return null;
			}

			MitgliederModel mm = new MitgliederModel(kat.Mitglieder);

			if (hauptobjekt)
			{
				// When the member has no Hauptobjekt value, mm keeps whatever Hauptobjekt the
				// MitgliederModel constructor set.
				if (kat.Mitglieder.Hauptobjekt.HasValue)
				{
					// This queries the context's Mitglieder table property. A Hauptobjekt value
					// with no matching Mitgl_ID leaves mm.Hauptobjekt unchanged.
					Mitglieder m = Mitglieder.Where(d => d.Mitgl_ID == kat.Mitglieder.Hauptobjekt.Value).FirstOrDefault();
					if (m != null)
					{
						mm.Hauptobjekt = new MitgliederModel(m);
					}
				}
			}

			if (referenzObjekte)
			{
				// One query fetches every Mitglieder row whose Hauptobjekt equals kat.Mitgl_ID.
				// When none match, the result is an empty list, not null.
				mm.ReferenzObjekte = Mitglieder.Where(d => d.Hauptobjekt == kat.Mitgl_ID).Select(s => new MitgliederModel(s)).ToList();
			}

			return mm;
		}

		/// <summary>
		/// Same as the Kategorisierungen overload, but reads the member and Mitgl_ID from spez.
		/// </summary>
		public MitgliederModel GetMitglied(Spezialisierungen spez, bool hauptobjekt, bool referenzObjekte)
		{
			if (spez == null)
			{
				return null;
			}

			if (spez.Mitglieder == null)
			{
				return null;
			}

			MitgliederModel mm = new MitgliederModel(spez.Mitglieder);

			if (hauptobjekt)
			{
				if (spez.Mitglieder.Hauptobjekt.HasValue)
				{
					Mitglieder m = Mitglieder.Where(d => d.Mitgl_ID == spez.Mitglieder.Hauptobjekt.Value).FirstOrDefault();
					if (m != null)
					{
						mm.Hauptobjekt = new MitgliederModel(m);
					}
				}
			}

			if (referenzObjekte)
			{
				mm.ReferenzObjekte = Mitglieder.Where(d => d.Hauptobjekt == spez.Mitgl_ID).Select(s => new MitgliederModel(s)).ToList();
			}

			return mm;
		}

		/// <summary>
		/// Same read pattern, for the MitgliederAdressen rows of one Kategorisierung; a null k is
		/// logged and gives null.
		/// </summary>
		public List<MitgliederAdressen> GetKategorisierungAdressen(Kategorisierungen k)
		{
			try
			{
				return GetKategorisierungAdressen(Service.User.User.UserID, k.KategorisierungID).ToList();
			}
			catch (Exception ex)
			{
				//Insert Logeintrag
				InsertLog("DC.GetKategorisierungAdressen", string.Format("Fehler: {0}", ex.Message));
			}

			return null;
		}

		/// <summary>
		/// Exports the data for one FragebogenID in five steps. Each step makes one procedure call
		/// and serializes the list as XML to a writer from Service, in this order: Fragebogen,
		/// FrageGruppen, FrageUntergruppen, Fragen, FragenBewertung. It returns true only when all
		/// five finish. Output written before a failing step is not undone.
		/// </summary>
		public bool GetFragebogen(Guid FragebogenID)
		{
			// Checked first because every step and the catch block need Service; without it the
			// method returns false and logs nothing.
			if (Service == null)
			{
				return false;
			}

			try
			{
				//Fragebogen
				List<Fragebogen> lF = GetFragebogen().ToList();
				// The first list comes from the parameterless GetFragebogen, so it holds every row
				// that procedure returns, not only those of FragebogenID. Its writer is requested
				// without the ID.
				XmlSerializer x = new XmlSerializer(typeof(List<Fragebogen>));
				TextWriter tw = Service.GetTextWriter("Fragebogen");
				x.Serialize(tw, lF);
				// Close flushes the writer before the next step, which reuses both variables for a
				// new serializer and a new writer.
				tw.Close();

				//Fragegruppen
				List<FrageGruppen> lFG = GetFragebogenFrageGruppen(FragebogenID).ToList();
				x = new XmlSerializer(typeof(List<FrageGruppen>));
				// From this step on, each procedure receives FragebogenID, and each writer is
				// requested with its name and FragebogenID.
				tw = Service.GetTextWriter("FrageGruppen", FragebogenID);
				x.Serialize(tw, lFG);
				tw.Close();

				//Frageuntergruppen
				List<FrageUntergruppen> lFUG = GetFragebogenFrageUntergruppen(FragebogenID).ToList();
				x = new XmlSerializer(typeof(List<FrageUntergruppen>));
				tw = Service.GetTextWriter("FrageUntergruppen", FragebogenID);
				x.Serialize(tw, lFUG);
				tw.Close();

				//Fragen
				List<Fragen> lFr = GetFragebogenFragen(FragebogenID).ToList();
				x = new XmlSerializer(typeof(List<Fragen>));
				tw = Service.GetTextWriter("Fragen", FragebogenID);
				x.Serialize(tw, lFr);
				tw.Close();

				//Antwortmöglichkeiten
				List<FragenBewertung> lFB = GetFragebogenFragenBewertung(FragebogenID).ToList();
				x = new XmlSerializer(typeof(List<FragenBewertung>));
				tw = Service.GetTextWriter("FragenBewertung", FragebogenID);
				x.Serialize(tw, lFB);
				tw.Close();

				return true;
			}
			catch (Exception ex)
			{
				// Logs through Service.InsertLog rather than this context's InsertLog procedure
				// method.
				Service.InsertLog("PelnoVelKategorisierung.GetFragebogen", string.Format("Fehler: {0}", ex.Message));
			}

			return false;
		}

	}
}
