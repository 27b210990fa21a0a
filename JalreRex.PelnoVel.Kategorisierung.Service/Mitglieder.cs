/*
 * Maps rows of the dbo.Mitglieder table to objects for LINQ to SQL and reports every real change
 * to the data context. Each column property writes a private field between a PropertyChanging and
 * a PropertyChanged event, so the context can record the old state before an edit. Five child
 * collections share the Mitgl_ID key. Two parent references carry the Bezirk and Bundesland keys.
 * Collection callbacks and the parent setters keep the back-references, the parents' Mitglieder
 * collections and the raw key fields in step, so either side of a link can be changed and the
 * other follows.
 */
#pragma warning disable 1591

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Only properties with a ColumnAttribute are persisted. Storage names the private field that
	/// LINQ to SQL reads and writes directly when it loads a row, so loading does not run these
	/// setters or raise their events.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Mitglieder")]
	public class Mitglieder : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// raise, so no allocation is made per change. Handlers cannot tell from it which property
		/// is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key. Every association below except the two parent references joins on this
		/// value.
		/// </summary>
		private int _Mitgl_ID;
		
		/// <summary>
		/// Raw foreign-key value for the Bundeslaender reference. The Bundeslaender setter writes
		/// it directly when a parent is assigned.
		/// </summary>
		private byte _Bundesland;
		
		/// <summary>
		/// Raw foreign-key value for the Bezirke reference, kept in step the same way by the
		/// Bezirke setter.
		/// </summary>
		private int _Bezirk;
		
		private string _Kennziffer;
		
		private string _Hofname;
		
		private string _Vorname1;
		
		private string _Vorname2;
		
		private string _FamName;
		
		private string _Strasse;
		
		private string _Plz;
		
		private string _Ort;
		
		private string _Urkundenname;
		
		private string _PelnoVelDomain;
		
		private string _Betriebsnummer;
		
		private string _Bewirtschaftung;
		
		private byte _Betriebsart;
		
		private string _Telefon;
		
		private string _EMail;
		
		private string _Mitgliedsart;
		
		private string _Kernthema;
		
		private string _Kategorie;
		
		private bool _Spezialkonzept;
		
		private byte _Zimmer;
		
		private byte _Betten;
		
		private byte _FeWo;
		
		private byte _FeWoBetten;
		
		private byte _Ferienhaeuser;
		
		private byte _FHBetten;
		
		private byte _Almhuetten;
		
		private byte _AHBetten;
		
		private byte _AHZusBetten;
		
		private byte _Objekte;
		
		/// <summary>
		/// Nullable because the SmallInt column allows NULL, unlike the TinyInt columns, which are
		/// declared NOT NULL and map to byte.
		/// </summary>
		private System.Nullable<short> _Seehoehe;
		
		private byte _Vermietung;
		
		private System.Nullable<System.DateTime> _LetzteKategorisierung;
		
		private System.Nullable<int> _Hauptobjekt;
		
		private bool _Deleted;
		
		/// <summary>
		/// The five EntitySet fields are created in the constructor with attach and detach
		/// callbacks. They must never be replaced, only refilled through the property setters.
		/// </summary>
		private EntitySet<MitgliederSpezialangebot> _MitgliederSpezialangebot;
		
		private EntitySet<Kategorisierungen> _Kategorisierungen;
		
		private EntitySet<MitgliederHuettenKategorien> _MitgliederHuettenKategorien;
		
		private EntitySet<MitgliederAdressen> _MitgliederAdressen;
		
		private EntitySet<Spezialisierungen> _Spezialisierungen;
		
		/// <summary>
		/// The EntityRef fields start empty (default). Until one is loaded or assigned, the
		/// matching raw key property may be set freely.
		/// </summary>
		private EntityRef<Bezirke> _Bezirke;
		
		private EntityRef<Bundeslaender> _Bundeslaender;

        /// <summary>
        /// Raised before a field is overwritten, which lets the change tracker snapshot the
        /// original values.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Mitgl_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Mitgl_ID
		{
			get
			{
				return this._Mitgl_ID;
			}
			set
			{
				// Assigning the current value does nothing: no events fire and the row is not
				// marked as changed.
				if ((this._Mitgl_ID != value))
				{
					// The changing notification must come before the write. If it came after, the
					// tracker would see the new value as the original.
					this.SendPropertyChanging();
					this._Mitgl_ID = value;
					this.SendPropertyChanged("Mitgl_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bundesland", DbType="TinyInt NOT NULL")]
		public byte Bundesland
		{
			get
			{
				return this._Bundesland;
			}
			set
			{
				if ((this._Bundesland != value))
				{
					// Once the Bundeslaender reference has been loaded or assigned, the key can
					// only change through that reference. For example, after member.Bundeslaender
					// = x, setting Bundesland to a different number throws. Setting it to the
					// number it already holds passes, because the equality check above skips this
					// block.
					if (this._Bundeslaender.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Bundesland = value;
					this.SendPropertyChanged("Bundesland");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bezirk", DbType="Int NOT NULL")]
		public int Bezirk
		{
			get
			{
				return this._Bezirk;
			}
			set
			{
				if ((this._Bezirk != value))
				{
					// Same rule as for Bundesland. While the Bezirke reference is loaded or
					// assigned, a differing Bezirk value throws instead of leaving the key and the
					// reference out of step.
					if (this._Bezirke.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Bezirk = value;
					this.SendPropertyChanged("Bezirk");
				}
			}
		}
		
		/// <summary>
		/// For strings, != compares by value, so null to null is no change. The setter does not
		/// check the length against the NVarChar(15) column size.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Kennziffer", DbType="NVarChar(15)")]
		public string Kennziffer
		{
			get
			{
				return this._Kennziffer;
			}
			set
			{
				if ((this._Kennziffer != value))
				{
					this.SendPropertyChanging();
					this._Kennziffer = value;
					this.SendPropertyChanged("Kennziffer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Hofname", DbType="NVarChar(90)")]
		public string Hofname
		{
			get
			{
				return this._Hofname;
			}
			set
			{
				if ((this._Hofname != value))
				{
					this.SendPropertyChanging();
					this._Hofname = value;
					this.SendPropertyChanged("Hofname");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Vorname1", DbType="NVarChar(30)")]
		public string Vorname1
		{
			get
			{
				return this._Vorname1;
			}
			set
			{
				if ((this._Vorname1 != value))
				{
					this.SendPropertyChanging();
					this._Vorname1 = value;
					this.SendPropertyChanged("Vorname1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Vorname2", DbType="NVarChar(30)")]
		public string Vorname2
		{
			get
			{
				return this._Vorname2;
			}
			set
			{
				if ((this._Vorname2 != value))
				{
					this.SendPropertyChanging();
					this._Vorname2 = value;
					this.SendPropertyChanged("Vorname2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FamName", DbType="NVarChar(30)")]
		public string FamName
		{
			get
			{
				return this._FamName;
			}
			set
			{
				if ((this._FamName != value))
				{
					this.SendPropertyChanging();
					this._FamName = value;
					this.SendPropertyChanged("FamName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Strasse", DbType="NVarChar(30)")]
		public string Strasse
		{
			get
			{
				return this._Strasse;
			}
			set
			{
				if ((this._Strasse != value))
				{
					this.SendPropertyChanging();
					this._Strasse = value;
					this.SendPropertyChanged("Strasse");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Plz", DbType="NVarChar(9)")]
		public string Plz
		{
			get
			{
				return this._Plz;
			}
			set
			{
				if ((this._Plz != value))
				{
					this.SendPropertyChanging();
					this._Plz = value;
					this.SendPropertyChanged("Plz");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ort", DbType="NVarChar(30)")]
		public string Ort
		{
			get
			{
				return this._Ort;
			}
			set
			{
				if ((this._Ort != value))
				{
					this.SendPropertyChanging();
					this._Ort = value;
					this.SendPropertyChanged("Ort");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Urkundenname", DbType="NVarChar(50)")]
		public string Urkundenname
		{
			get
			{
				return this._Urkundenname;
			}
			set
			{
				if ((this._Urkundenname != value))
				{
					this.SendPropertyChanging();
					this._Urkundenname = value;
					this.SendPropertyChanged("Urkundenname");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PelnoVelDomain", DbType="NVarChar(90)")]
		public string PelnoVelDomain
		{
			get
			{
				return this._PelnoVelDomain;
			}
			set
			{
				if ((this._PelnoVelDomain != value))
				{
					this.SendPropertyChanging();
					this._PelnoVelDomain = value;
					this.SendPropertyChanged("PelnoVelDomain");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Betriebsnummer", DbType="NVarChar(10)")]
		public string Betriebsnummer
		{
			get
			{
				return this._Betriebsnummer;
			}
			set
			{
				if ((this._Betriebsnummer != value))
				{
					this.SendPropertyChanging();
					this._Betriebsnummer = value;
					this.SendPropertyChanged("Betriebsnummer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bewirtschaftung", DbType="NVarChar(150)")]
		public string Bewirtschaftung
		{
			get
			{
				return this._Bewirtschaftung;
			}
			set
			{
				if ((this._Bewirtschaftung != value))
				{
					this.SendPropertyChanging();
					this._Bewirtschaftung = value;
					this.SendPropertyChanged("Bewirtschaftung");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Betriebsart", DbType="TinyInt NOT NULL")]
		public byte Betriebsart
		{
			get
			{
				return this._Betriebsart;
			}
			set
			{
				if ((this._Betriebsart != value))
				{
					this.SendPropertyChanging();
					this._Betriebsart = value;
					this.SendPropertyChanged("Betriebsart");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Telefon", DbType="NVarChar(25)")]
		public string Telefon
		{
			get
			{
				return this._Telefon;
			}
			set
			{
				if ((this._Telefon != value))
				{
					this.SendPropertyChanging();
					this._Telefon = value;
					this.SendPropertyChanged("Telefon");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMail", DbType="NVarChar(50)")]
		public string EMail
		{
			get
			{
				return this._EMail;
			}
			set
			{
				if ((this._EMail != value))
				{
					this.SendPropertyChanging();
					this._EMail = value;
					this.SendPropertyChanged("EMail");
				}
			}
		}
		
		/// <summary>
		/// This property, Kernthema and Kategorie map to NVarChar(1) columns, so the database holds
		/// at most one character for each.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Mitgliedsart", DbType="NVarChar(1)")]
		public string Mitgliedsart
		{
			get
			{
				return this._Mitgliedsart;
			}
			set
			{
				if ((this._Mitgliedsart != value))
				{
					this.SendPropertyChanging();
					this._Mitgliedsart = value;
					this.SendPropertyChanged("Mitgliedsart");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Kernthema", DbType="NVarChar(1)")]
		public string Kernthema
		{
			get
			{
				return this._Kernthema;
			}
			set
			{
				if ((this._Kernthema != value))
				{
					this.SendPropertyChanging();
					this._Kernthema = value;
					this.SendPropertyChanged("Kernthema");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Kategorie", DbType="NVarChar(1)")]
		public string Kategorie
		{
			get
			{
				return this._Kategorie;
			}
			set
			{
				if ((this._Kategorie != value))
				{
					this.SendPropertyChanging();
					this._Kategorie = value;
					this.SendPropertyChanged("Kategorie");
				}
			}
		}
		
		/// <summary>
		/// Non-nullable bit column, read and written as bool.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Spezialkonzept", DbType="Bit NOT NULL")]
		public bool Spezialkonzept
		{
			get
			{
				return this._Spezialkonzept;
			}
			set
			{
				if ((this._Spezialkonzept != value))
				{
					this.SendPropertyChanging();
					this._Spezialkonzept = value;
					this.SendPropertyChanged("Spezialkonzept");
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL maps to byte, so this and the other count columns range from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Zimmer", DbType="TinyInt NOT NULL")]
		public byte Zimmer
		{
			get
			{
				return this._Zimmer;
			}
			set
			{
				if ((this._Zimmer != value))
				{
					this.SendPropertyChanging();
					this._Zimmer = value;
					this.SendPropertyChanged("Zimmer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Betten", DbType="TinyInt NOT NULL")]
		public byte Betten
		{
			get
			{
				return this._Betten;
			}
			set
			{
				if ((this._Betten != value))
				{
					this.SendPropertyChanging();
					this._Betten = value;
					this.SendPropertyChanged("Betten");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FeWo", DbType="TinyInt NOT NULL")]
		public byte FeWo
		{
			get
			{
				return this._FeWo;
			}
			set
			{
				if ((this._FeWo != value))
				{
					this.SendPropertyChanging();
					this._FeWo = value;
					this.SendPropertyChanged("FeWo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FeWoBetten", DbType="TinyInt NOT NULL")]
		public byte FeWoBetten
		{
			get
			{
				return this._FeWoBetten;
			}
			set
			{
				if ((this._FeWoBetten != value))
				{
					this.SendPropertyChanging();
					this._FeWoBetten = value;
					this.SendPropertyChanged("FeWoBetten");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ferienhaeuser", DbType="TinyInt NOT NULL")]
		public byte Ferienhaeuser
		{
			get
			{
				return this._Ferienhaeuser;
			}
			set
			{
				if ((this._Ferienhaeuser != value))
				{
					this.SendPropertyChanging();
					this._Ferienhaeuser = value;
					this.SendPropertyChanged("Ferienhaeuser");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FHBetten", DbType="TinyInt NOT NULL")]
		public byte FHBetten
		{
			get
			{
				return this._FHBetten;
			}
			set
			{
				if ((this._FHBetten != value))
				{
					this.SendPropertyChanging();
					this._FHBetten = value;
					this.SendPropertyChanged("FHBetten");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Almhuetten", DbType="TinyInt NOT NULL")]
		public byte Almhuetten
		{
			get
			{
				return this._Almhuetten;
			}
			set
			{
				if ((this._Almhuetten != value))
				{
					this.SendPropertyChanging();
					this._Almhuetten = value;
					this.SendPropertyChanged("Almhuetten");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AHBetten", DbType="TinyInt NOT NULL")]
		public byte AHBetten
		{
			get
			{
				return this._AHBetten;
			}
			set
			{
				if ((this._AHBetten != value))
				{
					this.SendPropertyChanging();
					this._AHBetten = value;
					this.SendPropertyChanged("AHBetten");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AHZusBetten", DbType="TinyInt NOT NULL")]
		public byte AHZusBetten
		{
			get
			{
				return this._AHZusBetten;
			}
			set
			{
				if ((this._AHZusBetten != value))
				{
					this.SendPropertyChanging();
					this._AHZusBetten = value;
					this.SendPropertyChanged("AHZusBetten");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Objekte", DbType="TinyInt NOT NULL")]
		public byte Objekte
		{
			get
			{
				return this._Objekte;
			}
			set
			{
				if ((this._Objekte != value))
				{
					this.SendPropertyChanging();
					this._Objekte = value;
					this.SendPropertyChanged("Objekte");
				}
			}
		}
		
		/// <summary>
		/// The lifted != treats null and a number as different and two nulls as equal. A change
		/// from null to 0 therefore raises the events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Seehoehe", DbType="SmallInt")]
		public System.Nullable<short> Seehoehe
		{
			get
			{
				return this._Seehoehe;
			}
			set
			{
				if ((this._Seehoehe != value))
				{
					this.SendPropertyChanging();
					this._Seehoehe = value;
					this.SendPropertyChanged("Seehoehe");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Vermietung", DbType="TinyInt NOT NULL")]
		public byte Vermietung
		{
			get
			{
				return this._Vermietung;
			}
			set
			{
				if ((this._Vermietung != value))
				{
					this.SendPropertyChanging();
					this._Vermietung = value;
					this.SendPropertyChanged("Vermietung");
				}
			}
		}
		
		/// <summary>
		/// Nullable because the DateTime column allows NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LetzteKategorisierung", DbType="DateTime")]
		public System.Nullable<System.DateTime> LetzteKategorisierung
		{
			get
			{
				return this._LetzteKategorisierung;
			}
			set
			{
				if ((this._LetzteKategorisierung != value))
				{
					this.SendPropertyChanging();
					this._LetzteKategorisierung = value;
					this.SendPropertyChanged("LetzteKategorisierung");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Hauptobjekt", DbType="Int")]
		public System.Nullable<int> Hauptobjekt
		{
			get
			{
				return this._Hauptobjekt;
			}
			set
			{
				if ((this._Hauptobjekt != value))
				{
					this.SendPropertyChanging();
					this._Hauptobjekt = value;
					this.SendPropertyChanged("Hauptobjekt");
				}
			}
		}
		
		/// <summary>
		/// An ordinary bit column. Setting it only updates the field like any other property; the
		/// row stays in the table.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Deleted", DbType="Bit NOT NULL")]
		public bool Deleted
		{
			get
			{
				return this._Deleted;
			}
			set
			{
				if ((this._Deleted != value))
				{
					this.SendPropertyChanging();
					this._Deleted = value;
					this.SendPropertyChanged("Deleted");
				}
			}
		}
		
		/// <summary>
		/// One-to-many link from this row's Mitgl_ID to the child's Mitgl_ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Mitglieder_MitgliederSpezialangebot", Storage="_MitgliederSpezialangebot", ThisKey="Mitgl_ID", OtherKey="Mitgl_ID")]
		public EntitySet<MitgliederSpezialangebot> MitgliederSpezialangebot
		{
			get
			{
				return this._MitgliederSpezialangebot;
			}
			set
			{
				// Assign refills the existing set rather than replacing the field, so the attach
				// and detach callbacks from the constructor stay in effect.
				this._MitgliederSpezialangebot.Assign(value);
			}
		}
		
		/// <summary>
		/// Children joined on Mitgl_ID. The setter refills the existing set, as above.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Mitglieder_Kategorisierungen", Storage="_Kategorisierungen", ThisKey="Mitgl_ID", OtherKey="Mitgl_ID")]
		public EntitySet<Kategorisierungen> Kategorisierungen
		{
			get
			{
				return this._Kategorisierungen;
			}
			set
			{
				this._Kategorisierungen.Assign(value);
			}
		}
		
		/// <summary>
		/// Children joined on Mitgl_ID. The setter refills the existing set, as above.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Mitglieder_MitgliederHuettenKategorien", Storage="_MitgliederHuettenKategorien", ThisKey="Mitgl_ID", OtherKey="Mitgl_ID")]
		public EntitySet<MitgliederHuettenKategorien> MitgliederHuettenKategorien
		{
			get
			{
				return this._MitgliederHuettenKategorien;
			}
			set
			{
				this._MitgliederHuettenKategorien.Assign(value);
			}
		}
		
		/// <summary>
		/// Children joined on Mitgl_ID. The setter refills the existing set, as above.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Mitglieder_MitgliederAdressen", Storage="_MitgliederAdressen", ThisKey="Mitgl_ID", OtherKey="Mitgl_ID")]
		public EntitySet<MitgliederAdressen> MitgliederAdressen
		{
			get
			{
				return this._MitgliederAdressen;
			}
			set
			{
				this._MitgliederAdressen.Assign(value);
			}
		}
		
		/// <summary>
		/// Children joined on Mitgl_ID. The setter refills the existing set, as above.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Mitglieder_Spezialisierungen", Storage="_Spezialisierungen", ThisKey="Mitgl_ID", OtherKey="Mitgl_ID")]
		public EntitySet<Spezialisierungen> Spezialisierungen
		{
			get
			{
				return this._Spezialisierungen;
			}
			set
			{
				this._Spezialisierungen.Assign(value);
			}
		}
		
		/// <summary>
		/// Parent side of the Bezirk foreign key, matching this Bezirk against the parent's
		/// BezirkID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Bezirke_Mitglieder", Storage="_Bezirke", ThisKey="Bezirk", OtherKey="BezirkID", IsForeignKey=true)]
		public Bezirke Bezirke
		{
			get
			{
				return this._Bezirke.Entity;
			}
			set
			{
				Bezirke previousValue = this._Bezirke.Entity;
				// The setter also runs when the same value is assigned while nothing has been
				// loaded or assigned yet. Assigning null to an unloaded reference still marks it
				// as assigned.
				if (((previousValue != value) 
							|| (this._Bezirke.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection is changed.
						// Any call that comes back into this setter during the removal then finds
						// null as the current value.
						this._Bezirke.Entity = null;
						previousValue.Mitglieder.Remove(this);
					}
					this._Bezirke.Entity = value;
					if ((value != null))
					{
						// The new parent's collection gains this row first. Then the key is copied
						// straight into the field: a parent with BezirkID 12 sets _Bezirk to 12.
						// Going through the Bezirk setter would throw here, since the reference is
						// now assigned.
						value.Mitglieder.Add(this);
						this._Bezirk = value.BezirkID;
					}
					else
					{
						// Clearing the parent resets the key to 0 rather than leaving the old
						// parent's id.
						this._Bezirk = default(int);
					}
					this.SendPropertyChanged("Bezirke");
				}
			}
		}
		
		/// <summary>
		/// Parent side of the Bundesland foreign key, matching this Bundesland against the parent's
		/// BundeslandID. It works like the Bezirke setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Bundeslaender_Mitglieder", Storage="_Bundeslaender", ThisKey="Bundesland", OtherKey="BundeslandID", IsForeignKey=true)]
		public Bundeslaender Bundeslaender
		{
			get
			{
				return this._Bundeslaender.Entity;
			}
			set
			{
				Bundeslaender previousValue = this._Bundeslaender.Entity;
				if (((previousValue != value) 
							|| (this._Bundeslaender.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before the old parent's collection is changed, for the same
						// reason as in the Bezirke setter.
						this._Bundeslaender.Entity = null;
						previousValue.Mitglieder.Remove(this);
					}
					this._Bundeslaender.Entity = value;
					if ((value != null))
					{
						value.Mitglieder.Add(this);
						// Written to the field directly, because the Bundesland setter would throw
						// now that the reference is assigned.
						this._Bundesland = value.BundeslandID;
					}
					else
					{
						// With no parent, the key falls back to 0.
						this._Bundesland = default(byte);
					}
					this.SendPropertyChanged("Bundeslaender");
				}
			}
		}

		/// <summary>
		/// Each collection is built with a pair of callbacks. The EntitySet calls them as children
		/// are added or removed, so the children's back-references follow the collection.
		/// </summary>
		public Mitglieder()
		{
			this._MitgliederSpezialangebot = new EntitySet<MitgliederSpezialangebot>(new Action<MitgliederSpezialangebot>(this.attach_MitgliederSpezialangebot), new Action<MitgliederSpezialangebot>(this.detach_MitgliederSpezialangebot));
			this._Kategorisierungen = new EntitySet<Kategorisierungen>(new Action<Kategorisierungen>(this.attach_Kategorisierungen), new Action<Kategorisierungen>(this.detach_Kategorisierungen));
			this._MitgliederHuettenKategorien = new EntitySet<MitgliederHuettenKategorien>(new Action<MitgliederHuettenKategorien>(this.attach_MitgliederHuettenKategorien), new Action<MitgliederHuettenKategorien>(this.detach_MitgliederHuettenKategorien));
			this._MitgliederAdressen = new EntitySet<MitgliederAdressen>(new Action<MitgliederAdressen>(this.attach_MitgliederAdressen), new Action<MitgliederAdressen>(this.detach_MitgliederAdressen));
			this._Spezialisierungen = new EntitySet<Spezialisierungen>(new Action<Spezialisierungen>(this.attach_Spezialisierungen), new Action<Spezialisierungen>(this.detach_Spezialisierungen));
			// Both references start empty, so HasLoadedOrAssignedValue is false and the raw key
			// setters accept any value at first.
			this._Bezirke = default(EntityRef<Bezirke>);
			this._Bundeslaender = default(EntityRef<Bundeslaender>);
		}

        /// <summary>
        /// Virtual so subclasses can change how notification happens. It always passes the shared
        /// empty-name arguments.
        /// </summary>
        protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this allocates new arguments with the property name on every
		/// call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called when an item joins the set. This row is reported as changing, then the child's
		/// Mitglieder back-reference is pointed here.
		/// </summary>
		private void attach_MitgliederSpezialangebot(MitgliederSpezialangebot entity)
		{
			this.SendPropertyChanging();
			entity.Mitglieder = this;
		}
		
		/// <summary>
		/// Called when an item leaves the set. The child's back-reference is set to null after the
		/// changing notification.
		/// </summary>
		private void detach_MitgliederSpezialangebot(MitgliederSpezialangebot entity)
		{
			this.SendPropertyChanging();
			entity.Mitglieder = null;
		}
		
		/// <summary>
		/// Same attach pattern as for MitgliederSpezialangebot, applied to Kategorisierungen.
		/// </summary>
		private void attach_Kategorisierungen(Kategorisierungen entity)
		{
			this.SendPropertyChanging();
			entity.Mitglieder = this;
		}
		
		/// <summary>
		/// Detach counterpart: the child's back-reference is cleared.
		/// </summary>
		private void detach_Kategorisierungen(Kategorisierungen entity)
		{
			this.SendPropertyChanging();
			entity.Mitglieder = null;
		}
		
		/// <summary>
		/// Attach callback for MitgliederHuettenKategorien, setting the child's back-reference to
		/// this row.
		/// </summary>
		private void attach_MitgliederHuettenKategorien(MitgliederHuettenKategorien entity)
		{
			this.SendPropertyChanging();
			entity.Mitglieder = this;
		}
		
		/// <summary>
		/// Detach callback for MitgliederHuettenKategorien, clearing the back-reference.
		/// </summary>
		private void detach_MitgliederHuettenKategorien(MitgliederHuettenKategorien entity)
		{
			this.SendPropertyChanging();
			entity.Mitglieder = null;
		}
		
		/// <summary>
		/// Attach callback for MitgliederAdressen, setting the back-reference to this row.
		/// </summary>
		private void attach_MitgliederAdressen(MitgliederAdressen entity)
		{
			this.SendPropertyChanging();
			entity.Mitglieder = this;
		}
		
		/// <summary>
		/// Detach callback for MitgliederAdressen, clearing the back-reference.
		/// </summary>
		private void detach_MitgliederAdressen(MitgliederAdressen entity)
		{
			this.SendPropertyChanging();
			entity.Mitglieder = null;
		}
	
		/// <summary>
		/// Attach callback for Spezialisierungen, setting the back-reference to this row.
		/// </summary>
		private void attach_Spezialisierungen(Spezialisierungen entity)
		{
			this.SendPropertyChanging();
			entity.Mitglieder = this;
		}
		
		/// <summary>
		/// Detach callback for Spezialisierungen, clearing the back-reference.
		/// </summary>
		private void detach_Spezialisierungen(Spezialisierungen entity)
		{
			this.SendPropertyChanging();
			entity.Mitglieder = null;
		}
	}
}
#pragma warning restore 1591
