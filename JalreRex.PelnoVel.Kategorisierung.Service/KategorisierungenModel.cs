/*
 * Turns one categorisation record into a display model. The main constructor copies the record's
 * fields, builds name, address and contact strings from the linked member, and wraps status,
 * category, accommodation and topic in option models. InitMitglAdressen and InitKatTitles can be
 * called afterwards with lookup lists to fill the separate address fields and the hut category
 * titles. The properties in the Sonder region are computed on every read from the stored fields.
 * They parse points from the result strings, format dates, and join text pieces with separators
 * that are added only between non-empty parts. Many of them return null when KategorisierungID is
 * Guid.Empty.
 */
namespace JalreRex.PelnoVel.Kategorisierung.Service
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  /// <summary>
  /// Mutable view model. Every property has a public setter except Spezialangebot, so any value
  /// filled in by a constructor can be overwritten later.
  /// </summary>
  public class KategorisierungenModel
  {
    /// <summary>
    /// Leaves every other property at its default, so Status and the option models are null;
    /// ThemaTitle and UnterkunftTitle then return null.
    /// </summary>
    public KategorisierungenModel()
    {
      this.PZV = false;
    }

    public KategorisierungenModel(bool pzv)
    {
      this.PZV = pzv;
    }

    public KategorisierungenModel(Kategorisierungen k)
      : this(k, false)
    {
    }

    /// <summary>
    /// k is dereferenced straight away, so it must not be null. pzv is stored as PZV, decides
    /// whether Thema is copied, and is passed on to OptionenKategorieModel.
    /// </summary>
    public KategorisierungenModel(Kategorisierungen k, bool pzv)
    {
      this.PZV = pzv;

      this.KategorisierungID = k.KategorisierungID;
      this.Bundesland = k.Bundesland;
      this.Bezirk = k.Bezirk;
      this.Datum = k.Datum;
      this.Kennziffer = k.Kennziffer;
      this.Hofname = k.Hofname;
      // With pzv set, Thema stays null. The topic "A" check and ThemaModel below still read
      // k.Thema directly, so they are unaffected by pzv.
      if (!pzv)
      {
        this.Thema = k.Thema;
      }
      this.Kategorie = k.Kategorie;
      this.Unterkunft = k.Unterkunft;
      this.Kategorisierung = k.Kategorisierung;
      this.FragebogenID = k.FragebogenID;
      this.UserID = k.UserID;
      this.Mitgl_ID = k.Mitgl_ID;

      this.Basisvoraussetzung = k.Basisvoraussetzung;
      this.BasisBogenID = k.BasisBogenID;
      this.Ergebnis = k.Ergebnis;
      this.Maengel = k.Maengel;
      this.Nachkategorisierung = k.Nachkategorisierung;
      this.Kommission = k.Kommission;
      this.Zimmer = k.Zimmer;
      this.Betten = k.Betten;
      this.FeWo = k.FeWo;
      this.FeWoBetten = k.FeWoBetten;
      this.Ferienhaeuser = k.Ferienhaeuser;
      this.FHBetten = k.FHBetten;
      this.Almhuetten = k.Almhuetten;
      this.AHBetten = k.AHBetten;
      this.AHZusBetten = k.AHZusBetten;
      this.HuettenKat502 = k.HuettenKat502;
      this.HuettenKat503 = k.HuettenKat503;
      this.HuettenKat504 = k.HuettenKat504;
      this.HuettenKat505 = k.HuettenKat505;
      this.HuettenKat506 = k.HuettenKat506;
      this.HuettenKat507 = k.HuettenKat507;
      this.HuettenKat508 = k.HuettenKat508;
      this.HuettenKat551 = k.HuettenKat551;
      this.HuettenKat552 = k.HuettenKat552;
      this.HuettenKat561 = k.HuettenKat561;
      this.HuettenKat562 = k.HuettenKat562;

      // A null altitude leaves Seehoehe at 0, which SeehoeheDisplay treats as no value.
      if (k.Seehoehe != null)
      {
        this.Seehoehe = k.Seehoehe.Value;
      }

      this.Vermietung = k.Vermietung;
      this.BaeuerlicherBetrieb = k.BaeuerlicherBetrieb;
      this.PostAdresse = k.PostAdresse;
      this.HuettenAdresse = k.HuettenAdresse;

      // Without a linked member only Name is set (from Hofname); Anschrift, Postanschrift, Kontakt
      // and the member fields stay at their defaults.
      if (k.Mitglieder != null)
      {
        // Each separator is added only when the text built so far and the next part are both
        // non-empty. Example: "Anna", "Paul", "Huber", "Moar" gives "Anna u. Paul Huber / Moar".
        // With an empty Vorname1 the result is "Paul Huber / Moar", with no leading "u.".
        this.Name = k.Mitglieder.Vorname1;
        if (!string.IsNullOrEmpty(this.Name) && !string.IsNullOrEmpty(k.Mitglieder.Vorname2))
        {
          this.Name += " u. ";
        }
        this.Name += k.Mitglieder.Vorname2;
        if (!string.IsNullOrEmpty(this.Name) && !string.IsNullOrEmpty(k.Mitglieder.FamName))
        {
          this.Name += " ";
        }
        this.Name += k.Mitglieder.FamName;
        if (!string.IsNullOrEmpty(this.Name) && !string.IsNullOrEmpty(k.Mitglieder.Hofname))
        {
          this.Name += " / ";
        }
        this.Name += k.Mitglieder.Hofname;

        // Builds "Plz Ort" first and then puts the street in front with ", ". Example: Strasse
        // "Dorf 1", Plz "6020", Ort "Innsbruck" gives "Dorf 1, 6020 Innsbruck". With no street it
        // is "6020 Innsbruck"; with only a street it is just "Dorf 1".
        this.Anschrift = k.Mitglieder.Plz;
        if (!string.IsNullOrEmpty(this.Anschrift) && !string.IsNullOrEmpty(k.Mitglieder.Ort))
        {
          this.Anschrift += " ";
        }
        this.Anschrift += k.Mitglieder.Ort;
        if (!string.IsNullOrEmpty(this.Anschrift) && !string.IsNullOrEmpty(k.Mitglieder.Strasse))
        {
          this.Anschrift = ", " + this.Anschrift;
        }
        this.Anschrift = k.Mitglieder.Strasse + this.Anschrift;

        this.Objekte = k.Mitglieder.Objekte;
        this.Betriebsnummer = k.Mitglieder.Betriebsnummer;
        this.Bewirtschaftung = k.Mitglieder.Bewirtschaftung;
        this.Betriebsart = k.Mitglieder.Betriebsart;
        this.LetzteKategorisierung = k.Mitglieder.LetzteKategorisierung;
        // For topic "A" the postal address and the site address are built separately.
        // Postanschrift takes the pa fields when PostAdresse is set and falls back to the member
        // address otherwise. Anschrift is replaced by the ha fields only when HuettenAdresse is
        // set. The pa and ha fields are filled only by InitMitglAdressen; while they are empty the
        // member address is kept.
        if (k.Thema == "A")
        {
          // Concatenating null strings yields an empty string, so this test passes only if
          // PostAdresse is set and at least one of street, postcode or town is non-empty.
          if (this.PostAdresse && !string.IsNullOrEmpty(this.paStrasse + this.paPlz + this.paOrt))
          {
            // The country code is written in front of the postcode only when a postcode exists.
            // Example: "AT" and "6020" give "AT-6020"; a country with no postcode is dropped.
            if (!string.IsNullOrEmpty(this.paLand) && !string.IsNullOrEmpty(this.paPlz))
            {
              this.Postanschrift = this.paLand + "-" + this.paPlz;
            }
            else
            {
              this.Postanschrift = this.paPlz;
            }
            if (!string.IsNullOrEmpty(this.Postanschrift) && !string.IsNullOrEmpty(this.paOrt))
            {
              this.Postanschrift += " ";
            }
            this.Postanschrift += this.paOrt;
            if (!string.IsNullOrEmpty(this.Postanschrift) && !string.IsNullOrEmpty(this.paStrasse))
            {
              this.Postanschrift = ", " + this.Postanschrift;
            }
            this.Postanschrift = this.paStrasse + this.Postanschrift;
          }
          else
          {
            this.Postanschrift = this.Anschrift;
          }

          // Same assembly as the postal address, but the result overwrites Anschrift, so the
          // member address is no longer shown there.
          if (this.HuettenAdresse && !string.IsNullOrEmpty(this.haStrasse + this.haPlz + this.haOrt))
          {
            if (!string.IsNullOrEmpty(this.haLand) && !string.IsNullOrEmpty(this.haPlz))
            {
              this.Anschrift = this.haLand + "-" + this.haPlz;
            }
            else
            {
              this.Anschrift = this.haPlz;
            }
            if (!string.IsNullOrEmpty(this.Anschrift) && !string.IsNullOrEmpty(this.haOrt))
            {
              this.Anschrift += " ";
            }
            this.Anschrift += this.haOrt;
            if (!string.IsNullOrEmpty(this.Anschrift) && !string.IsNullOrEmpty(this.haStrasse))
            {
              this.Anschrift = ", " + this.Anschrift;
            }
            this.Anschrift = this.haStrasse + this.Anschrift;
          }
        }

        this.Kontakt = k.Mitglieder.Telefon;
        if (!string.IsNullOrEmpty(this.Kontakt) && !string.IsNullOrEmpty(k.Mitglieder.EMail))
        {
          this.Kontakt += "; ";
        }
        this.Kontakt += k.Mitglieder.EMail;
        if (!string.IsNullOrEmpty(this.Kontakt) && !string.IsNullOrEmpty(k.Mitglieder.PelnoVelDomain))
        {
          this.Kontakt += "; ";
        }
        if (!string.IsNullOrEmpty(k.Mitglieder.PelnoVelDomain))
        {
          this.Kontakt += string.Format("http://www.farmstay-portal.example/{0}", k.Mitglieder.PelnoVelDomain);
        }
      }
      else
      {
        this.Name = this.Hofname;
      }

      // These models are built whether or not a member is linked; only their inputs come from k.
      this.Status = new StatusModel(k.Kategorisierung, k.Status);
      this.KategorieModel = new OptionenKategorieModel(k.Kategorie, pzv);
      this.UnterkunftModel = new OptionenUnterkunftModel(k.Unterkunft);
      this.ThemaModel = new OptionenThemaModel(k.Thema);
    }

    /// <summary>
    /// Runs the two-argument constructor, then replaces Status with one marked
    /// StatusBearbeitung.Offline. This happens whatever value showAsOffline has.
    /// </summary>
    public KategorisierungenModel(Kategorisierungen k, bool pzv, bool showAsOffline)
      : this(k, pzv)
    {
      this.Status = new StatusModel(k.Kategorisierung, StatusBearbeitung.Offline);
    }

    /// <summary>
    /// Matches entries by this.Mitgl_ID, so it gives results only after Mitgl_ID is set, for
    /// example by the entity constructor. The first entry of each address type wins. A null list,
    /// or no match, leaves the existing pa/ha fields unchanged. Anschrift and Postanschrift are not
    /// rebuilt here.
    /// </summary>
    public void InitMitglAdressen(List<MitgliederAdressen> ma)
    {
      if (ma != null)
      {
        var paAdress = ma.Where(a => a.Mitgl_ID == this.Mitgl_ID && a.AdressArt == AdressArt.Postadresse).FirstOrDefault();
        if (paAdress != null)
        {
          this.paStrasse = paAdress.Strasse;
          this.paLand = paAdress.Land;
          this.paOrt = paAdress.Ort;
          this.paPlz = paAdress.Plz;
        }
        var haAdress = ma.Where(a => a.Mitgl_ID == this.Mitgl_ID && a.AdressArt == AdressArt.Huettenadresse).FirstOrDefault();
        if (haAdress != null)
        {
          this.haStrasse = haAdress.Strasse;
          this.haLand = haAdress.Land;
          this.haOrt = haAdress.Ort;
          this.haPlz = haAdress.Plz;
        }
      }
    }

    /// <summary>
    /// For each of the eleven offer IDs, stores the Angebot of the first matching entry, or null
    /// when none matches. A null list leaves all titles as they were. SelectedHuettenKat reads
    /// these titles.
    /// </summary>
    public void InitKatTitles(List<HuettenKategorien> hk)
    {
      if (hk != null)
      {
        this.KatTitel502 = hk.Where(k => k.Angebot_ID == 502).Select(s => s.Angebot).FirstOrDefault();
        this.KatTitel503 = hk.Where(k => k.Angebot_ID == 503).Select(s => s.Angebot).FirstOrDefault();
        this.KatTitel504 = hk.Where(k => k.Angebot_ID == 504).Select(s => s.Angebot).FirstOrDefault();
        this.KatTitel505 = hk.Where(k => k.Angebot_ID == 505).Select(s => s.Angebot).FirstOrDefault();
        this.KatTitel506 = hk.Where(k => k.Angebot_ID == 506).Select(s => s.Angebot).FirstOrDefault();
        this.KatTitel507 = hk.Where(k => k.Angebot_ID == 507).Select(s => s.Angebot).FirstOrDefault();
        this.KatTitel508 = hk.Where(k => k.Angebot_ID == 508).Select(s => s.Angebot).FirstOrDefault();
        this.KatTitel551 = hk.Where(k => k.Angebot_ID == 551).Select(s => s.Angebot).FirstOrDefault();
        this.KatTitel552 = hk.Where(k => k.Angebot_ID == 552).Select(s => s.Angebot).FirstOrDefault();
        this.KatTitel561 = hk.Where(k => k.Angebot_ID == 561).Select(s => s.Angebot).FirstOrDefault();
        this.KatTitel562 = hk.Where(k => k.Angebot_ID == 562).Select(s => s.Angebot).FirstOrDefault();
      }
    }

    /// <summary>
    /// Properties from here down to AHBetten and the hut flags mirror the entity columns copied in
    /// the constructor.
    /// </summary>
    public System.Guid KategorisierungID { get; set; }
    public byte Bundesland { get; set; }
    public int Bezirk { get; set; }
    public System.DateTime Datum { get; set; }
    public string Kennziffer { get; set; }
    public string Hofname { get; set; }
    public string Thema { get; set; }
    public string Kategorie { get; set; }
    public string Unterkunft { get; set; }
    public bool Kategorisierung { get; set; }
    public System.Guid FragebogenID { get; set; }
    public Nullable<System.Guid> BasisBogenID { get; set; }
    public System.Guid UserID { get; set; }
    public int Mitgl_ID { get; set; }
    public string Name { get; set; }
    public string Anschrift { get; set; }
    public byte Zimmer { get; set; }
    public byte Betten { get; set; }
    public byte FeWo { get; set; }
    public byte FeWoBetten { get; set; }
    public byte Ferienhaeuser { get; set; }
    public byte FHBetten { get; set; }
    public byte Almhuetten { get; set; }
    public byte AHBetten { get; set; }
    public bool Basisvoraussetzung { get; set; }
    public string Ergebnis { get; set; }
    /// <summary>
    /// Ergebnis13 and Ergebnis47 are not filled by any constructor; they are written only through
    /// Punkte13 and Punkte47 or set directly.
    /// </summary>
    public string Ergebnis13 { get; set; }
    public string Ergebnis47 { get; set; }
    public string Maengel { get; set; }
    public Nullable<System.DateTime> Nachkategorisierung { get; set; }
    public string Kommission { get; set; }
    public byte AHZusBetten { get; set; }
    public bool HuettenKat502 { get; set; }
    public bool HuettenKat503 { get; set; }
    public bool HuettenKat504 { get; set; }
    public bool HuettenKat505 { get; set; }
    public bool HuettenKat506 { get; set; }
    public bool HuettenKat507 { get; set; }
    public bool HuettenKat508 { get; set; }
    public bool HuettenKat551 { get; set; }
    public bool HuettenKat552 { get; set; }
    public bool HuettenKat561 { get; set; }
    public bool HuettenKat562 { get; set; }
    public string KatTitel502 { get; set; }
    public string KatTitel503 { get; set; }
    public string KatTitel504 { get; set; }
    public string KatTitel505 { get; set; }
    public string KatTitel506 { get; set; }
    public string KatTitel507 { get; set; }
    public string KatTitel508 { get; set; }
    public string KatTitel551 { get; set; }
    public string KatTitel552 { get; set; }
    public string KatTitel561 { get; set; }
    public string KatTitel562 { get; set; }
    /// <summary>
    /// Zero means no altitude; see SeehoeheDisplay.
    /// </summary>
    public short Seehoehe { get; set; }
    public byte Vermietung { get; set; }
    public bool BaeuerlicherBetrieb { get; set; }
    /// <summary>
    /// These two flags choose whether the pa and ha fields below replace the member address in the
    /// topic "A" branch of the constructor.
    /// </summary>
    public bool PostAdresse { get; set; }
    public string paStrasse { get; set; }
    public string paLand { get; set; }
    public string paPlz { get; set; }
    public string paOrt { get; set; }
    public bool HuettenAdresse { get; set; }
    public string haStrasse { get; set; }
    public string haLand { get; set; }
    public string haPlz { get; set; }
    public string haOrt { get; set; }
    public string Kontakt { get; set; }
    public string Postanschrift { get; set; }
    /// <summary>
    /// No constructor or method in this class sets the images, GesamtErgebnis or User; callers
    /// assign them.
    /// </summary>
    public byte[] TopImage { get; set; }
    public byte[] SignImage { get; set; }
    public string GesamtErgebnis { get; set; }
    public int Objekte { get; set; }
    public string Betriebsnummer { get; set; }
    public string Bewirtschaftung { get; set; }
    public byte Betriebsart { get; set; }
    public Nullable<System.DateTime> LetzteKategorisierung { get; set; }
    public string User { get; set; }

    public StatusModel Status { get; set; }
    public OptionenKategorieModel KategorieModel { get; set; }
    public OptionenUnterkunftModel UnterkunftModel { get; set; }
    public OptionenThemaModel ThemaModel { get; set; }
    public List<OptionenSpezialangebotModel> Spezialangebot { get; private set; }

    /// <summary>
    /// Holds the pzv argument; the default constructor sets it to false.
    /// </summary>
    public bool PZV { get; set; }

    #region -> Sonder <-
    /// <summary>
    /// Getter: byte.Parse failures of any kind (null, non-numeric, above 255) are swallowed and
    /// give null. Setter: only 2 to 5 is stored. Example: setting 4 stores "4"; setting 1 or null
    /// clears Ergebnis.
    /// </summary>
    public byte? Punkte
    {
      get
      {
        try
        {
          return byte.Parse(this.Ergebnis);
        }
        catch
        {
        }

        return null;
      }
      set
      {
        if (value != null)
        {
          if (value.Value >= 2 && value.Value <= 5)
            this.Ergebnis = value.Value.ToString();
          else
            this.Ergebnis = null;
        }
        else
        {
          this.Ergebnis = null;
        }
      }
    }

    /// <summary>
    /// Same pattern as Punkte, but it accepts 1 to 5 and also 8 and 9. Example: setting 8 stores
    /// "8"; setting 6 clears Ergebnis13.
    /// </summary>
    public byte? Punkte13
    {
      get
      {
        try
        {
          return byte.Parse(this.Ergebnis13);
        }
        catch
        {
        }

        return null;
      }
      set
      {
        if (value != null)
        {
          if ((value.Value >= 1 && value.Value <= 5) || (value.Value == 8) || (value.Value == 9))
            this.Ergebnis13 = value.Value.ToString();
          else
            this.Ergebnis13 = null;
        }
        else
        {
          this.Ergebnis13 = null;
        }
      }
    }

    /// <summary>
    /// Identical rules to Punkte13, applied to Ergebnis47.
    /// </summary>
    public byte? Punkte47
    {
      get
      {
        try
        {
          return byte.Parse(this.Ergebnis47);
        }
        catch
        {
        }

        return null;
      }
      set
      {
        if (value != null)
        {
          if ((value.Value >= 1 && value.Value <= 5) || (value.Value == 8) || (value.Value == 9))
            this.Ergebnis47 = value.Value.ToString();
          else
            this.Ergebnis47 = null;
        }
        else
        {
          this.Ergebnis47 = null;
        }
      }
    }

    /// <summary>
    /// Reads Ergebnis through Punkte: 8 gives "P", 9 gives "A", and anything else, including
    /// unparsable text, gives null. The Punkte setter rejects 8 and 9, so these codes can appear
    /// only when Ergebnis is assigned directly or copied from the entity.
    /// </summary>
    public string ErgebnisAH
    {
      get
      {
        if(this.Punkte.HasValue)
        {
          if(this.Punkte.Value == 8)
          {
            return "P";
          }
          else if (this.Punkte.Value == 9)
          {
            return "A";
          }
        }

        return null;
      }

    }

    /// <summary>
    /// An empty KategorisierungID selects the questionnaire label. Otherwise the Kategorisierung
    /// flag chooses between the two labels.
    /// </summary>
    public string ArtDisplay
    {
      get
      {
        if(this.KategorisierungID == Guid.Empty)
        {
          return "Fragebogen Kategorisierung";
        }
        else
        {
          return this.Kategorisierung ? "Kategorisierung" : "Beratung";
        }
      }
    }

    /// <summary>
    /// Getter output depends on the current culture's short date format. Setter: a null or
    /// unparsable string is ignored and Datum keeps its previous value.
    /// </summary>
    public string DatumFormated
    {
      get
      {
        if(this.KategorisierungID == Guid.Empty)
        {
          return null;
        }
        else
        {
          return this.Datum.ToShortDateString();
        }
      }
      set
      {
        try
        {
          this.Datum = DateTime.Parse(value);
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Returns null for an empty ID. Otherwise the Kategorisierung flag picks the prefix, and the
    /// date uses the same short format as DatumFormated.
    /// </summary>
    public string DatumDisplay
    {
      get
      {
        if(this.KategorisierungID == Guid.Empty)
        {
          return null;
        }
        else
        {
          return this.Kategorisierung ? string.Format("Aktuelle Kategorisierung: {0}", this.Datum.ToShortDateString()) : string.Format("Aktuelle Beratung: {0}", this.Datum.ToShortDateString());
        }
      }
    }

    /// <summary>
    /// Null-safe because the default constructors leave ThemaModel unset.
    /// </summary>
    public string ThemaTitle
    {
      get
      {
        return this.ThemaModel == null ? null : this.ThemaModel.Title;
      }
    }

    public string UnterkunftTitle
    {
      get
      {
        return this.UnterkunftModel == null ? null : this.UnterkunftModel.Title;
      }
    }

    /// <summary>
    /// Adds one line for each group where the count or the bed number is above zero, joined with
    /// "&lt;br/&gt;" for HTML output. Example: Zimmer 1, Betten 2, FeWo 2, FeWoBetten 6 gives "Ein
    /// Zimmer mit 2 Betten&lt;br/&gt;2 Ferienwohnungen mit 6 Betten". A count of 0 with beds uses
    /// the plural text, e.g. "0 Zimmer mit 3 Betten". Returns null when nothing applies.
    /// </summary>
    public string UnterkunftInfo
    {
      get
      {
        string value = null;

        if (this.Zimmer > 0 || this.Betten > 0)
        {
          if (this.Zimmer == 1)
            value = string.Format("Ein Zimmer mit {0} Betten", this.Betten);
          else
            value = string.Format("{0} Zimmer mit {1} Betten", this.Zimmer, this.Betten);
        }

        if (this.FeWo > 0 || this.FeWoBetten > 0)
        {
          if (!string.IsNullOrEmpty(value))
            value += "<br/>";

          if (this.FeWo == 1)
            value += string.Format("Eine Ferienwohnung mit {0} Betten", this.FeWoBetten);
          else
            value += string.Format("{0} Ferienwohnungen mit {1} Betten", this.FeWo, this.FeWoBetten);
        }

        if (this.Ferienhaeuser > 0 || this.FHBetten > 0)
        {
          if (!string.IsNullOrEmpty(value))
            value += "<br/>";

          if (this.Ferienhaeuser == 1)
            value += string.Format("Ein Ferienhaus mit {0} Betten", this.FHBetten);
          else
            value += string.Format("{0} Ferienhäuser mit {1} Betten", this.Ferienhaeuser, this.FHBetten);
        }

        if (this.Almhuetten > 0 || this.AHBetten > 0)
        {
          if (!string.IsNullOrEmpty(value))
            value += "<br/>";

          if (this.Almhuetten == 1)
            value += string.Format("Eine Almhütte mit {0} Betten", this.AHBetten);
          else
            value += string.Format("{0} Almhütten mit {1} Betten", this.Almhuetten, this.AHBetten);
        }

        // The object count is shown only from 2 upwards; a single object adds no line.
        if (this.Objekte > 1)
        {
          if (!string.IsNullOrEmpty(value))
            value += "<br/>";

          value += string.Format("{0} Objekte", this.Objekte);
        }

        return value;
      }
    }

    /// <summary>
    /// The setter cannot clear the date: null or unparsable input is ignored, leaving
    /// Nachkategorisierung unchanged.
    /// </summary>
    public string NachkategorisierungFormated
    {
      get
      {
        return !this.Nachkategorisierung.HasValue ? null : this.Nachkategorisierung.Value.ToShortDateString();
      }
      set
      {
        try
        {
          this.Nachkategorisierung = DateTime.Parse(value);
        }
        catch
        {
        }
      }
    }

    public string BetriebsnummerDisplay
    {
      get
      {
        // Null, not an empty label, when no number is stored, so callers can hide the line.
        return string.IsNullOrEmpty(this.Betriebsnummer) ? null : string.Format("Betriebsnummer: {0}", this.Betriebsnummer);
      }
    }

    public string SeehoeheDisplay
    {
      get
      {
        return this.Seehoehe == 0 ? null : string.Format("Seehöhe: {0}", this.Seehoehe);
      }
    }

    /// <summary>
    /// An empty Kategorie gives null. Otherwise the title comes from OptionenKategorie.Kategorie,
    /// and the date part is added only when LetzteKategorisierung has a value.
    /// </summary>
    public string KategorisierungDisplay
    {
      get
      {
        if (string.IsNullOrEmpty(this.Kategorie))
        {
          return null;
        }
        else
        {
          return this.LetzteKategorisierung.HasValue ? string.Format("Letzte Kategorie: {0}, vom {1}", this.KategorieTitle, this.LetzteKategorisierung.Value.ToShortDateString()) : string.Format("Letzte Kategorie: {0}", this.KategorieTitle);
        }
      }
    }

    public string KategorieTitle
    {
      get
      {
        return OptionenKategorie.Kategorie(this.Kategorie);
      }
    }

    /// <summary>
    /// Only the value 2 maps to the commercial label; every other value, including 0, gives the
    /// private label.
    /// </summary>
    public string BetriebsartTitle
    {
      get
      {
        if(this.KategorisierungID == Guid.Empty)
        {
          return null;
        }
        else
        {
          return this.Betriebsart == 2 ? "Gewerblicher Betrieb" : "Privatbetrieb";
        }
      }
    }

    public string BaeuerlicherBetriebTitle
    {
      get
      {
        if(this.KategorisierungID == Guid.Empty)
        {
          return null;
        }
        else
        {
          return this.BaeuerlicherBetrieb ? "Ja" : "Nein";
        }
      }
    }

    /// <summary>
    /// Values 1 to 3 map to a season; any other value gives null.
    /// </summary>
    public string VermietungTitle
    {
      get
      {
        switch (this.Vermietung)
        {
          case 1:
            return "Winter";
          case 2:
            return "Sommer";
          case 3:
            return "Sommer u. Winter";
        }

        return null;
      }
    }

    /// <summary>
    /// Uses the raw Ergebnis string, not Punkte. Each section ends in "\n", and one more "\n" is
    /// added before a following section, leaving a blank line between them. Example: Ergebnis "4"
    /// and Maengel "X" give "Ergebnis: 4 Blumen\n\nMängel:\nX\n". Returns null when all four parts
    /// are missing.
    /// </summary>
    public string ErgebnisInfo
    {
      get
      {
        string value = null;
        if (!string.IsNullOrEmpty(this.Ergebnis))
        {
          value = string.Format("Ergebnis: {0} Blumen\n", this.Ergebnis);
        }

        if (!string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(this.Kommission))
        {
          value += "\n";
        }
        if (!string.IsNullOrEmpty(this.Kommission))
        {
          value += string.Format("Kommission:\n{0}\n", this.Kommission);
        }

        if (!string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(this.Maengel))
        {
          value += "\n";
        }
        if (!string.IsNullOrEmpty(this.Maengel))
        {
          value += string.Format("Mängel:\n{0}\n", this.Maengel);
        }

        if (!string.IsNullOrEmpty(value) && this.Nachkategorisierung.HasValue)
        {
          value += "\n";
        }
        if (this.Nachkategorisierung.HasValue)
        {
          // Reuses NachkategorisierungFormated, so the date follows the current culture.
          value += string.Format("Nachkategorisierung am: {0}", this.NachkategorisierungFormated);
        }

        return value;
      }
    }

    /// <summary>
    /// Lists the titles of the checked hut categories one per line, in this fixed order: 551, 552,
    /// 502, 503, 508, 562, 505, 504, 507, 506, 561. Returns an empty string, not null, when none is
    /// checked. If InitKatTitles was not called, a checked category adds nothing, because its title
    /// is null.
    /// </summary>
    public string SelectedHuettenKat
    {
      get
      {
        string selected = "";
        if (this.HuettenKat551)
        {
          if (selected.Length > 0)
          {
            selected += "\n";
          }
          selected += this.KatTitel551;
        }
        if (this.HuettenKat552)
        {
          if (selected.Length > 0)
          {
            selected += "\n";
          }
          selected += this.KatTitel552;
        }
        if (this.HuettenKat502)
        {
          if (selected.Length > 0)
          {
            selected += "\n";
          }
          selected += this.KatTitel502;
        }
        if (this.HuettenKat503)
        {
          if (selected.Length > 0)
          {
            selected += "\n";
          }
          selected += this.KatTitel503;
        }
        if (this.HuettenKat508)
        {
          if (selected.Length > 0)
          {
            selected += "\n";
          }
          selected += this.KatTitel508;
        }
        if (this.HuettenKat562)
        {
          if (selected.Length > 0)
          {
            selected += "\n";
          }
          selected += this.KatTitel562;
        }
        if (this.HuettenKat505)
        {
          if (selected.Length > 0)
          {
            selected += "\n";
          }
          selected += this.KatTitel505;
        }
        if (this.HuettenKat504)
        {
          if (selected.Length > 0)
          {
            selected += "\n";
          }
          selected += this.KatTitel504;
        }
        if (this.HuettenKat507)
        {
          if (selected.Length > 0)
          {
            selected += "\n";
          }
          selected += this.KatTitel507;
        }
        if (this.HuettenKat506)
        {
          if (selected.Length > 0)
          {
            selected += "\n";
          }
          selected += this.KatTitel506;
        }
        if (this.HuettenKat561)
        {
          if (selected.Length > 0)
          {
            selected += "\n";
          }
          selected += this.KatTitel561;
        }
        return selected;
      }
    }

    /// <summary>
    /// byte plus byte is computed as int, so the sum cannot wrap. Example: 200 + 100 gives "300".
    /// Returns null for an empty ID.
    /// </summary>
    public string AHGesamtbetten
    {
      get
      {
        return this.KategorisierungID == Guid.Empty ? null : (this.AHBetten + this.AHZusBetten).ToString();
      }
    }

    #endregion

  }
}
