/*
 * Maps each row of the dbo.Kategorisierungen table to an object that LINQ to SQL can load, track
 * and save, with one property per column, three parent links and one child collection. Every
 * column setter apart from the foreign-key guard follows the same sequence: leave if the value is
 * unchanged, call the partial Changing hook, raise PropertyChanging, store the field, raise
 * PropertyChanged, call the partial Changed hook. The change tracker depends on PropertyChanging
 * arriving before the field changes so it can keep the old values. The three foreign-key fields
 * are shared between the plain ID setters and the Benutzer, Mitglieder and Fragebogen association
 * setters. Once a related object is loaded or assigned, its ID can only move by assigning a
 * different related object.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.ComponentModel;


namespace JalreRex.PelnoVel.Kategorisierung.Service
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Kategorisierungen")]
	public partial class Kategorisierungen : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name goes out with every PropertyChanging
		/// event, so raising it allocates nothing; listeners learn only that this object is about
		/// to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key; the KategorisierungPunkte association matches child rows on this value.
		/// </summary>
		private System.Guid _KategorisierungID;
		
		/// <summary>
		/// Foreign key to Fragebogen. The FragebogenID setter writes it while no Fragebogen is
		/// loaded or assigned; otherwise the Fragebogen setter copies it from the assigned object.
		/// </summary>
		private System.Guid _FragebogenID;
		
		/// <summary>
		/// Foreign key to Benutzer, written either by the UserID setter or by the Benutzer
		/// association setter, under the same rule as _FragebogenID.
		/// </summary>
		private System.Guid _UserID;
		
		/// <summary>
		/// Foreign key to Mitglieder, written either by the Mitgl_ID setter or by the Mitglieder
		/// association setter.
		/// </summary>
		private int _Mitgl_ID;
		
		private byte _Bundesland;
		
		private int _Bezirk;
		
		private System.DateTime _Datum;
		
		private string _Kennziffer;
		
		private string _Hofname;
		
		private string _Thema;
		
		private string _Kategorie;
		
		private string _Unterkunft;
		
		private bool _Kategorisierung;
		
		private byte _Status;
		
		private bool _Basisvoraussetzung;
		
		/// <summary>
		/// Null means no value; the setter treats two nulls as equal and raises nothing for them.
		/// </summary>
		private System.Nullable<System.Guid> _BasisBogenID;
		
		private byte _Zimmer;
		
		private byte _Betten;
		
		private byte _FeWo;
		
		private byte _FeWoBetten;
		
		private byte _Ferienhaeuser;
		
		private byte _FHBetten;
		
		private byte _Almhuetten;
		
		private byte _AHBetten;
		
		private byte _AHZusBetten;
		
		private string _Ergebnis;
		
		private string _Maengel;
		
		private System.Nullable<System.DateTime> _Nachkategorisierung;
		
		private string _Kommission;
		
		private string _Ergebnis13;
		
		private string _Ergebnis47;
		
		private bool _HuettenKat502;
		
		private bool _HuettenKat503;
		
		private bool _HuettenKat504;
		
		private bool _HuettenKat505;
		
		private bool _HuettenKat506;
		
		private bool _HuettenKat507;
		
		private bool _HuettenKat508;
		
		private bool _HuettenKat551;
		
		private bool _HuettenKat552;
		
		private bool _HuettenKat561;
		
		private bool _HuettenKat562;
		
		private bool _PostAdresse;
		
		private bool _HuettenAdresse;
		
		private System.Nullable<short> _Seehoehe;
		
		private byte _Vermietung;
		
		private bool _BaeuerlicherBetrieb;
		
		/// <summary>
		/// Child rows whose KategorisierungID equals this row's key; the constructor creates it
		/// with callbacks that keep each child's back reference pointing at this object.
		/// </summary>
		private EntitySet<KategorisierungPunkte> _KategorisierungPunkte;
		
		/// <summary>
		/// Holds the related Benutzer; until it is loaded or assigned, HasLoadedOrAssignedValue is
		/// false and UserID may still be set directly.
		/// </summary>
		private EntityRef<Benutzer> _Benutzer;
		
		/// <summary>
		/// Holds the related Mitglieder; while it is empty and unloaded, Mitgl_ID can be set
		/// directly.
		/// </summary>
		private EntityRef<Mitglieder> _Mitglieder;
		
		/// <summary>
		/// Holds the related Fragebogen; while it is empty and unloaded, FragebogenID can be set
		/// directly.
		/// </summary>
		private EntityRef<Fragebogen> _Fragebogen;
		
		#region Extensibility Method Definitions
		/// <summary>
		/// Partial hooks that another part of the class may implement; a partial method without an
		/// implementation has its calls removed, so they cost nothing. LINQ to SQL calls OnLoaded
		/// after building an object from a query result and OnValidate with the pending change
		/// action during SubmitChanges.
		/// </summary>
		partial void OnLoaded();
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		/// <summary>
		/// Runs as the last step of the constructor, after the child set and references are in
		/// place, so an implementation can use them.
		/// </summary>
		partial void OnCreated();
		/// <summary>
		/// Each Changing hook gets the new value while the field still holds the old one, before
		/// PropertyChanging; the matching Changed hook runs after PropertyChanged. Neither runs
		/// when the assigned value equals the current one.
		/// </summary>
		partial void OnKategorisierungIDChanging(System.Guid value);
		partial void OnKategorisierungIDChanged();
		partial void OnFragebogenIDChanging(System.Guid value);
		partial void OnFragebogenIDChanged();
		partial void OnUserIDChanging(System.Guid value);
		partial void OnUserIDChanged();
		partial void OnMitgl_IDChanging(int value);
		partial void OnMitgl_IDChanged();
		partial void OnBundeslandChanging(byte value);
		partial void OnBundeslandChanged();
		partial void OnBezirkChanging(int value);
		partial void OnBezirkChanged();
		partial void OnDatumChanging(System.DateTime value);
		partial void OnDatumChanged();
		partial void OnKennzifferChanging(string value);
		partial void OnKennzifferChanged();
		partial void OnHofnameChanging(string value);
		partial void OnHofnameChanged();
		partial void OnThemaChanging(string value);
		partial void OnThemaChanged();
		partial void OnKategorieChanging(string value);
		partial void OnKategorieChanged();
		partial void OnUnterkunftChanging(string value);
		partial void OnUnterkunftChanged();
		partial void OnKategorisierungChanging(bool value);
		partial void OnKategorisierungChanged();
		partial void OnStatusChanging(byte value);
		partial void OnStatusChanged();
		partial void OnBasisvoraussetzungChanging(bool value);
		partial void OnBasisvoraussetzungChanged();
		partial void OnBasisBogenIDChanging(System.Nullable<System.Guid> value);
		partial void OnBasisBogenIDChanged();
		partial void OnZimmerChanging(byte value);
		partial void OnZimmerChanged();
		partial void OnBettenChanging(byte value);
		partial void OnBettenChanged();
		partial void OnFeWoChanging(byte value);
		partial void OnFeWoChanged();
		partial void OnFeWoBettenChanging(byte value);
		partial void OnFeWoBettenChanged();
		partial void OnFerienhaeuserChanging(byte value);
		partial void OnFerienhaeuserChanged();
		partial void OnFHBettenChanging(byte value);
		partial void OnFHBettenChanged();
		partial void OnAlmhuettenChanging(byte value);
		partial void OnAlmhuettenChanged();
		partial void OnAHBettenChanging(byte value);
		partial void OnAHBettenChanged();
		partial void OnAHZusBettenChanging(byte value);
		partial void OnAHZusBettenChanged();
		partial void OnErgebnisChanging(string value);
		partial void OnErgebnisChanged();
		partial void OnMaengelChanging(string value);
		partial void OnMaengelChanged();
		partial void OnNachkategorisierungChanging(System.Nullable<System.DateTime> value);
		partial void OnNachkategorisierungChanged();
		partial void OnKommissionChanging(string value);
		partial void OnKommissionChanged();
		partial void OnErgebnis13Changing(string value);
		partial void OnErgebnis13Changed();
		partial void OnErgebnis47Changing(string value);
		partial void OnErgebnis47Changed();
		partial void OnHuettenKat502Changing(bool value);
		partial void OnHuettenKat502Changed();
		partial void OnHuettenKat503Changing(bool value);
		partial void OnHuettenKat503Changed();
		partial void OnHuettenKat504Changing(bool value);
		partial void OnHuettenKat504Changed();
		partial void OnHuettenKat505Changing(bool value);
		partial void OnHuettenKat505Changed();
		partial void OnHuettenKat506Changing(bool value);
		partial void OnHuettenKat506Changed();
		partial void OnHuettenKat507Changing(bool value);
		partial void OnHuettenKat507Changed();
		partial void OnHuettenKat508Changing(bool value);
		partial void OnHuettenKat508Changed();
		partial void OnHuettenKat551Changing(bool value);
		partial void OnHuettenKat551Changed();
		partial void OnHuettenKat552Changing(bool value);
		partial void OnHuettenKat552Changed();
		partial void OnHuettenKat561Changing(bool value);
		partial void OnHuettenKat561Changed();
		partial void OnHuettenKat562Changing(bool value);
		partial void OnHuettenKat562Changed();
		partial void OnPostAdresseChanging(bool value);
		partial void OnPostAdresseChanged();
		partial void OnHuettenAdresseChanging(bool value);
		partial void OnHuettenAdresseChanged();
		partial void OnSeehoeheChanging(System.Nullable<short> value);
		partial void OnSeehoeheChanged();
		partial void OnVermietungChanging(byte value);
		partial void OnVermietungChanged();
		partial void OnBaeuerlicherBetriebChanging(bool value);
		partial void OnBaeuerlicherBetriebChanged();
		#endregion
		
		/// <summary>
		/// Leaves the three references empty and unloaded, so the ID setters accept values until a
		/// related object is assigned or loaded.
		/// </summary>
		public Kategorisierungen()
		{
			// The attach and detach callbacks run whenever a child enters or leaves the set, which
			// is how the child's back reference stays in step with this collection.
			this._KategorisierungPunkte = new EntitySet<KategorisierungPunkte>(new Action<KategorisierungPunkte>(this.attach_KategorisierungPunkte), new Action<KategorisierungPunkte>(this.detach_KategorisierungPunkte));
			this._Benutzer = default(EntityRef<Benutzer>);
			this._Mitglieder = default(EntityRef<Mitglieder>);
			this._Fragebogen = default(EntityRef<Fragebogen>);
			OnCreated();
		}
		
		/// <summary>
		/// Primary key column; the setter adds no check beyond the equality test, so any Guid
		/// assigned is stored and reported.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KategorisierungID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid KategorisierungID
		{
			get
			{
				return this._KategorisierungID;
			}
			set
			{
				// Assigning the current value leaves here without hooks or events, so no change is
				// reported to the tracker.
				if ((this._KategorisierungID != value))
				{
					this.OnKategorisierungIDChanging(value);
					// Raised before the store so a listening change tracker can record the
					// original state while the old value is still in place; moving it after the
					// assignment would hand the tracker the new value as the original.
					this.SendPropertyChanging();
					this._KategorisierungID = value;
					// The name passed must match the property name exactly, because
					// PropertyChanged listeners such as bindings match on it.
					this.SendPropertyChanged("KategorisierungID");
					this.OnKategorisierungIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Foreign key column for the Fragebogen association; the NOT NULL column maps to a
		/// non-nullable Guid.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FragebogenID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid FragebogenID
		{
			get
			{
				return this._FragebogenID;
			}
			set
			{
				if ((this._FragebogenID != value))
				{
					// Once a Fragebogen object is loaded or assigned, a new raw ID would disagree
					// with it, so the setter throws ForeignKeyReferenceAlreadyHasValueException;
					// assigning the same ID still passes because the equality test comes first. To
					// move the link, assign a different Fragebogen instead.
					if (this._Fragebogen.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFragebogenIDChanging(value);
					this.SendPropertyChanging();
					this._FragebogenID = value;
					this.SendPropertyChanged("FragebogenID");
					this.OnFragebogenIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid UserID
		{
			get
			{
				return this._UserID;
			}
			set
			{
				if ((this._UserID != value))
				{
					// Same guard as FragebogenID, tied to the Benutzer reference.
					if (this._Benutzer.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnUserIDChanging(value);
					this.SendPropertyChanging();
					this._UserID = value;
					this.SendPropertyChanged("UserID");
					this.OnUserIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Mitgl_ID", DbType="Int NOT NULL")]
		public int Mitgl_ID
		{
			get
			{
				return this._Mitgl_ID;
			}
			set
			{
				if ((this._Mitgl_ID != value))
				{
					// Same guard, tied to the Mitglieder reference.
					if (this._Mitglieder.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMitgl_IDChanging(value);
					this.SendPropertyChanging();
					this._Mitgl_ID = value;
					this.SendPropertyChanged("Mitgl_ID");
					this.OnMitgl_IDChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, so the range is 0 to 255; a caller converting from int must cast,
		/// and out-of-range values wrap or throw depending on the checked context.
		/// </summary>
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
					this.OnBundeslandChanging(value);
					this.SendPropertyChanging();
					this._Bundesland = value;
					this.SendPropertyChanged("Bundesland");
					this.OnBundeslandChanged();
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
					this.OnBezirkChanging(value);
					this.SendPropertyChanging();
					this._Bezirk = value;
					this.SendPropertyChanged("Bezirk");
					this.OnBezirkChanged();
				}
			}
		}
		
		/// <summary>
		/// The column type is Date, so any time part of the DateTime is not kept when the row is
		/// stored; the comparison here uses the full DateTime, so changing only the time still
		/// raises events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Datum", DbType="Date NOT NULL")]
		public System.DateTime Datum
		{
			get
			{
				return this._Datum;
			}
			set
			{
				if ((this._Datum != value))
				{
					this.OnDatumChanging(value);
					this.SendPropertyChanging();
					this._Datum = value;
					this.SendPropertyChanged("Datum");
					this.OnDatumChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter checks no length; the 15-character limit applies only at the database column.
		/// String comparison is by value, so assigning an equal string raises nothing.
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
					this.OnKennzifferChanging(value);
					this.SendPropertyChanging();
					this._Kennziffer = value;
					this.SendPropertyChanged("Kennziffer");
					this.OnKennzifferChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable column of up to 90 characters; null is stored as a database null.
		/// </summary>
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
					this.OnHofnameChanging(value);
					this.SendPropertyChanging();
					this._Hofname = value;
					this.SendPropertyChanged("Hofname");
					this.OnHofnameChanged();
				}
			}
		}
		
		/// <summary>
		/// The column holds a single character, but the property is a string, so nothing here stops
		/// a longer value before it reaches the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Thema", DbType="NVarChar(1)")]
		public string Thema
		{
			get
			{
				return this._Thema;
			}
			set
			{
				if ((this._Thema != value))
				{
					this.OnThemaChanging(value);
					this.SendPropertyChanging();
					this._Thema = value;
					this.SendPropertyChanged("Thema");
					this.OnThemaChanged();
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
					this.OnKategorieChanging(value);
					this.SendPropertyChanging();
					this._Kategorie = value;
					this.SendPropertyChanged("Kategorie");
					this.OnKategorieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unterkunft", DbType="NVarChar(1)")]
		public string Unterkunft
		{
			get
			{
				return this._Unterkunft;
			}
			set
			{
				if ((this._Unterkunft != value))
				{
					this.OnUnterkunftChanging(value);
					this.SendPropertyChanging();
					this._Unterkunft = value;
					this.SendPropertyChanged("Unterkunft");
					this.OnUnterkunftChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a non-nullable bool, so this property cannot carry a database null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Kategorisierung", DbType="Bit NOT NULL")]
		public bool Kategorisierung
		{
			get
			{
				return this._Kategorisierung;
			}
			set
			{
				if ((this._Kategorisierung != value))
				{
					this.OnKategorisierungChanging(value);
					this.SendPropertyChanging();
					this._Kategorisierung = value;
					this.SendPropertyChanged("Kategorisierung");
					this.OnKategorisierungChanged();
				}
			}
		}
		
		/// <summary>
		/// Held as byte, 0 to 255; the setter puts no further limit on which values are accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="TinyInt NOT NULL")]
		public byte Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this.OnStatusChanging(value);
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
					this.OnStatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Basisvoraussetzung", DbType="Bit NOT NULL")]
		public bool Basisvoraussetzung
		{
			get
			{
				return this._Basisvoraussetzung;
			}
			set
			{
				if ((this._Basisvoraussetzung != value))
				{
					this.OnBasisvoraussetzungChanging(value);
					this.SendPropertyChanging();
					this._Basisvoraussetzung = value;
					this.SendPropertyChanged("Basisvoraussetzung");
					this.OnBasisvoraussetzungChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Guid with no association declared in this class; the lifted != treats two nulls
		/// as equal and null versus a Guid as different, so only a real change raises events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BasisBogenID", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> BasisBogenID
		{
			get
			{
				return this._BasisBogenID;
			}
			set
			{
				if ((this._BasisBogenID != value))
				{
					this.OnBasisBogenIDChanging(value);
					this.SendPropertyChanging();
					this._BasisBogenID = value;
					this.SendPropertyChanged("BasisBogenID");
					this.OnBasisBogenIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Zimmer and the following room and bed counts are TinyInt columns held as byte. The
		/// setters do no arithmetic, but a caller adding counts as int and casting back wraps in an
		/// unchecked context: 200 + 100 is 300, which becomes 44 as a byte.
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
					this.OnZimmerChanging(value);
					this.SendPropertyChanging();
					this._Zimmer = value;
					this.SendPropertyChanged("Zimmer");
					this.OnZimmerChanged();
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
					this.OnBettenChanging(value);
					this.SendPropertyChanging();
					this._Betten = value;
					this.SendPropertyChanged("Betten");
					this.OnBettenChanged();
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
					this.OnFeWoChanging(value);
					this.SendPropertyChanging();
					this._FeWo = value;
					this.SendPropertyChanged("FeWo");
					this.OnFeWoChanged();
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
					this.OnFeWoBettenChanging(value);
					this.SendPropertyChanging();
					this._FeWoBetten = value;
					this.SendPropertyChanged("FeWoBetten");
					this.OnFeWoBettenChanged();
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
					this.OnFerienhaeuserChanging(value);
					this.SendPropertyChanging();
					this._Ferienhaeuser = value;
					this.SendPropertyChanged("Ferienhaeuser");
					this.OnFerienhaeuserChanged();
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
					this.OnFHBettenChanging(value);
					this.SendPropertyChanging();
					this._FHBetten = value;
					this.SendPropertyChanged("FHBetten");
					this.OnFHBettenChanged();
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
					this.OnAlmhuettenChanging(value);
					this.SendPropertyChanging();
					this._Almhuetten = value;
					this.SendPropertyChanged("Almhuetten");
					this.OnAlmhuettenChanged();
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
					this.OnAHBettenChanging(value);
					this.SendPropertyChanging();
					this._AHBetten = value;
					this.SendPropertyChanged("AHBetten");
					this.OnAHBettenChanged();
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
					this.OnAHZusBettenChanging(value);
					this.SendPropertyChanging();
					this._AHZusBetten = value;
					this.SendPropertyChanged("AHZusBetten");
					this.OnAHZusBettenChanged();
				}
			}
		}
		
		/// <summary>
		/// Single-character result column; as with Thema, the one-character limit exists only in
		/// the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ergebnis", DbType="NVarChar(1)")]
		public string Ergebnis
		{
			get
			{
				return this._Ergebnis;
			}
			set
			{
				if ((this._Ergebnis != value))
				{
					this.OnErgebnisChanging(value);
					this.SendPropertyChanging();
					this._Ergebnis = value;
					this.SendPropertyChanged("Ergebnis");
					this.OnErgebnisChanged();
				}
			}
		}
		
		/// <summary>
		/// Free text of up to 2000 characters in the column; the setter neither trims nor checks
		/// length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Maengel", DbType="NVarChar(2000)")]
		public string Maengel
		{
			get
			{
				return this._Maengel;
			}
			set
			{
				if ((this._Maengel != value))
				{
					this.OnMaengelChanging(value);
					this.SendPropertyChanging();
					this._Maengel = value;
					this.SendPropertyChanged("Maengel");
					this.OnMaengelChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Date: null stores a database null, and as with Datum only the date part
		/// survives storage.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nachkategorisierung", DbType="Date")]
		public System.Nullable<System.DateTime> Nachkategorisierung
		{
			get
			{
				return this._Nachkategorisierung;
			}
			set
			{
				if ((this._Nachkategorisierung != value))
				{
					this.OnNachkategorisierungChanging(value);
					this.SendPropertyChanging();
					this._Nachkategorisierung = value;
					this.SendPropertyChanged("Nachkategorisierung");
					this.OnNachkategorisierungChanged();
				}
			}
		}
		
		/// <summary>
		/// Text of up to 200 characters; no length check happens in the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Kommission", DbType="NVarChar(200)")]
		public string Kommission
		{
			get
			{
				return this._Kommission;
			}
			set
			{
				if ((this._Kommission != value))
				{
					this.OnKommissionChanging(value);
					this.SendPropertyChanging();
					this._Kommission = value;
					this.SendPropertyChanged("Kommission");
					this.OnKommissionChanged();
				}
			}
		}
		
		/// <summary>
		/// Single-character column with no check here; Ergebnis, Ergebnis13 and Ergebnis47 are
		/// separate fields with no link between them in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ergebnis13", DbType="NVarChar(1)")]
		public string Ergebnis13
		{
			get
			{
				return this._Ergebnis13;
			}
			set
			{
				if ((this._Ergebnis13 != value))
				{
					this.OnErgebnis13Changing(value);
					this.SendPropertyChanging();
					this._Ergebnis13 = value;
					this.SendPropertyChanged("Ergebnis13");
					this.OnErgebnis13Changed();
				}
			}
		}
		
		/// <summary>
		/// Single-character column, independent of Ergebnis and Ergebnis13 as far as this class
		/// goes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ergebnis47", DbType="NVarChar(1)")]
		public string Ergebnis47
		{
			get
			{
				return this._Ergebnis47;
			}
			set
			{
				if ((this._Ergebnis47 != value))
				{
					this.OnErgebnis47Changing(value);
					this.SendPropertyChanging();
					this._Ergebnis47 = value;
					this.SendPropertyChanged("Ergebnis47");
					this.OnErgebnis47Changed();
				}
			}
		}
		
		/// <summary>
		/// HuettenKat502 through HuettenKat562 are independent bit flags; nothing in this class
		/// ties one to another or to the counts above.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HuettenKat502", DbType="Bit NOT NULL")]
		public bool HuettenKat502
		{
			get
			{
				return this._HuettenKat502;
			}
			set
			{
				if ((this._HuettenKat502 != value))
				{
					this.OnHuettenKat502Changing(value);
					this.SendPropertyChanging();
					this._HuettenKat502 = value;
					this.SendPropertyChanged("HuettenKat502");
					this.OnHuettenKat502Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HuettenKat503", DbType="Bit NOT NULL")]
		public bool HuettenKat503
		{
			get
			{
				return this._HuettenKat503;
			}
			set
			{
				if ((this._HuettenKat503 != value))
				{
					this.OnHuettenKat503Changing(value);
					this.SendPropertyChanging();
					this._HuettenKat503 = value;
					this.SendPropertyChanged("HuettenKat503");
					this.OnHuettenKat503Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HuettenKat504", DbType="Bit NOT NULL")]
		public bool HuettenKat504
		{
			get
			{
				return this._HuettenKat504;
			}
			set
			{
				if ((this._HuettenKat504 != value))
				{
					this.OnHuettenKat504Changing(value);
					this.SendPropertyChanging();
					this._HuettenKat504 = value;
					this.SendPropertyChanged("HuettenKat504");
					this.OnHuettenKat504Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HuettenKat505", DbType="Bit NOT NULL")]
		public bool HuettenKat505
		{
			get
			{
				return this._HuettenKat505;
			}
			set
			{
				if ((this._HuettenKat505 != value))
				{
					this.OnHuettenKat505Changing(value);
					this.SendPropertyChanging();
					this._HuettenKat505 = value;
					this.SendPropertyChanged("HuettenKat505");
					this.OnHuettenKat505Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HuettenKat506", DbType="Bit NOT NULL")]
		public bool HuettenKat506
		{
			get
			{
				return this._HuettenKat506;
			}
			set
			{
				if ((this._HuettenKat506 != value))
				{
					this.OnHuettenKat506Changing(value);
					this.SendPropertyChanging();
					this._HuettenKat506 = value;
					this.SendPropertyChanged("HuettenKat506");
					this.OnHuettenKat506Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HuettenKat507", DbType="Bit NOT NULL")]
		public bool HuettenKat507
		{
			get
			{
				return this._HuettenKat507;
			}
			set
			{
				if ((this._HuettenKat507 != value))
				{
					this.OnHuettenKat507Changing(value);
					this.SendPropertyChanging();
					this._HuettenKat507 = value;
					this.SendPropertyChanged("HuettenKat507");
					this.OnHuettenKat507Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HuettenKat508", DbType="Bit NOT NULL")]
		public bool HuettenKat508
		{
			get
			{
				return this._HuettenKat508;
			}
			set
			{
				if ((this._HuettenKat508 != value))
				{
					this.OnHuettenKat508Changing(value);
					this.SendPropertyChanging();
					this._HuettenKat508 = value;
					this.SendPropertyChanged("HuettenKat508");
					this.OnHuettenKat508Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HuettenKat551", DbType="Bit NOT NULL")]
		public bool HuettenKat551
		{
			get
			{
				return this._HuettenKat551;
			}
			set
			{
				if ((this._HuettenKat551 != value))
				{
					this.OnHuettenKat551Changing(value);
					this.SendPropertyChanging();
					this._HuettenKat551 = value;
					this.SendPropertyChanged("HuettenKat551");
					this.OnHuettenKat551Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HuettenKat552", DbType="Bit NOT NULL")]
		public bool HuettenKat552
		{
			get
			{
				return this._HuettenKat552;
			}
			set
			{
				if ((this._HuettenKat552 != value))
				{
					this.OnHuettenKat552Changing(value);
					this.SendPropertyChanging();
					this._HuettenKat552 = value;
					this.SendPropertyChanged("HuettenKat552");
					this.OnHuettenKat552Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HuettenKat561", DbType="Bit NOT NULL")]
		public bool HuettenKat561
		{
			get
			{
				return this._HuettenKat561;
			}
			set
			{
				if ((this._HuettenKat561 != value))
				{
					this.OnHuettenKat561Changing(value);
					this.SendPropertyChanging();
					this._HuettenKat561 = value;
					this.SendPropertyChanged("HuettenKat561");
					this.OnHuettenKat561Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HuettenKat562", DbType="Bit NOT NULL")]
		public bool HuettenKat562
		{
			get
			{
				return this._HuettenKat562;
			}
			set
			{
				if ((this._HuettenKat562 != value))
				{
					this.OnHuettenKat562Changing(value);
					this.SendPropertyChanging();
					this._HuettenKat562 = value;
					this.SendPropertyChanged("HuettenKat562");
					this.OnHuettenKat562Changed();
				}
			}
		}
		
		/// <summary>
		/// PostAdresse and HuettenAdresse are separate bits; this class does not stop both from
		/// being true or both false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PostAdresse", DbType="Bit NOT NULL")]
		public bool PostAdresse
		{
			get
			{
				return this._PostAdresse;
			}
			set
			{
				if ((this._PostAdresse != value))
				{
					this.OnPostAdresseChanging(value);
					this.SendPropertyChanging();
					this._PostAdresse = value;
					this.SendPropertyChanged("PostAdresse");
					this.OnPostAdresseChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HuettenAdresse", DbType="Bit NOT NULL")]
		public bool HuettenAdresse
		{
			get
			{
				return this._HuettenAdresse;
			}
			set
			{
				if ((this._HuettenAdresse != value))
				{
					this.OnHuettenAdresseChanging(value);
					this.SendPropertyChanging();
					this._HuettenAdresse = value;
					this.SendPropertyChanged("HuettenAdresse");
					this.OnHuettenAdresseChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable SmallInt held as short, range -32768 to 32767; null differs from 0, so
		/// switching between them raises a change.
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
					this.OnSeehoeheChanging(value);
					this.SendPropertyChanging();
					this._Seehoehe = value;
					this.SendPropertyChanged("Seehoehe");
					this.OnSeehoeheChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt held as byte, 0 to 255, with no check beyond the equality test.
		/// </summary>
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
					this.OnVermietungChanging(value);
					this.SendPropertyChanging();
					this._Vermietung = value;
					this.SendPropertyChanged("Vermietung");
					this.OnVermietungChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-nullable bit; false is stored rather than a database null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaeuerlicherBetrieb", DbType="Bit NOT NULL")]
		public bool BaeuerlicherBetrieb
		{
			get
			{
				return this._BaeuerlicherBetrieb;
			}
			set
			{
				if ((this._BaeuerlicherBetrieb != value))
				{
					this.OnBaeuerlicherBetriebChanging(value);
					this.SendPropertyChanging();
					this._BaeuerlicherBetrieb = value;
					this.SendPropertyChanged("BaeuerlicherBetrieb");
					this.OnBaeuerlicherBetriebChanged();
				}
			}
		}
		
		/// <summary>
		/// One-to-many link to KategorisierungPunkte rows whose KategorisierungID equals this key;
		/// it has no IsForeignKey, so this row is the parent side.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Kategorisierungen_KategorisierungPunkte", Storage="_KategorisierungPunkte", ThisKey="KategorisierungID", OtherKey="KategorisierungID")]
		public EntitySet<KategorisierungPunkte> KategorisierungPunkte
		{
			get
			{
				return this._KategorisierungPunkte;
			}
			set
			{
				// Assign puts the entities of value into the existing set instead of swapping in
				// the passed collection, so the attach and detach callbacks run for the children
				// moved in and out.
				this._KategorisierungPunkte.Assign(value);
			}
		}
		
		/// <summary>
		/// Parent link through UserID; the setter keeps both sides in step by taking this object
		/// out of the old Benutzer's Kategorisierungen, adding it to the new one and copying the
		/// new key into _UserID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Benutzer_Kategorisierungen", Storage="_Benutzer", ThisKey="UserID", OtherKey="UserID", IsForeignKey=true)]
		public Benutzer Benutzer
		{
			get
			{
				return this._Benutzer.Entity;
			}
			set
			{
				Benutzer previousValue = this._Benutzer.Entity;
				// Proceeds when the object differs or when the reference was never loaded or
				// assigned; the second case lets assigning null to an untouched reference mark it
				// as assigned and reset UserID.
				if (((previousValue != value) 
							|| (this._Benutzer.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove so that, if the removal sets this
						// property back to null, the setter finds old and new both null on an
						// assigned reference and exits instead of repeating the work.
						this._Benutzer.Entity = null;
						previousValue.Kategorisierungen.Remove(this);
					}
					this._Benutzer.Entity = value;
					if ((value != null))
					{
						value.Kategorisierungen.Add(this);
						// The field is written directly because the UserID setter would now throw,
						// the reference having a value; so no UserID hooks or events run, only the
						// Benutzer notification. Example: moving from a Benutzer with key A to one
						// with key B leaves _UserID equal to B.
						this._UserID = value.UserID;
					}
					else
					{
						// Assigning null resets the key to default(Guid) instead of leaving the
						// old Benutzer's key behind.
						this._UserID = default(System.Guid);
					}
					// Only the Benutzer property is named here; listeners watching UserID get no
					// notification of its new value.
					this.SendPropertyChanged("Benutzer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Mitglieder_Kategorisierungen", Storage="_Mitglieder", ThisKey="Mitgl_ID", OtherKey="Mitgl_ID", IsForeignKey=true)]
		public Mitglieder Mitglieder
		{
			get
			{
				return this._Mitglieder.Entity;
			}
			set
			{
				Mitglieder previousValue = this._Mitglieder.Entity;
				// Same steps as the Benutzer setter, with Mitgl_ID as the key copied from the new
				// Mitglieder.
				if (((previousValue != value) 
							|| (this._Mitglieder.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Mitglieder.Entity = null;
						previousValue.Kategorisierungen.Remove(this);
					}
					this._Mitglieder.Entity = value;
					if ((value != null))
					{
						value.Kategorisierungen.Add(this);
						// Written to the field, not through Mitgl_ID, which would throw now that
						// the reference holds a value.
						this._Mitgl_ID = value.Mitgl_ID;
					}
					else
					{
						// With no Mitglieder assigned, the key becomes 0.
						this._Mitgl_ID = default(int);
					}
					this.SendPropertyChanged("Mitglieder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Fragebogen_Kategorisierungen", Storage="_Fragebogen", ThisKey="FragebogenID", OtherKey="FragebogenID", IsForeignKey=true)]
		public Fragebogen Fragebogen
		{
			get
			{
				return this._Fragebogen.Entity;
			}
			set
			{
				Fragebogen previousValue = this._Fragebogen.Entity;
				// Same steps as the Benutzer setter, with FragebogenID as the key copied from the
				// new Fragebogen.
				if (((previousValue != value) 
							|| (this._Fragebogen.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Fragebogen.Entity = null;
						previousValue.Kategorisierungen.Remove(this);
					}
					this._Fragebogen.Entity = value;
					if ((value != null))
					{
						value.Kategorisierungen.Add(this);
						// Written to the field, not through FragebogenID, which would throw now
						// that the reference holds a value.
						this._FragebogenID = value.FragebogenID;
					}
					else
					{
						// With no Fragebogen assigned, the key becomes default(Guid).
						this._FragebogenID = default(System.Guid);
					}
					this.SendPropertyChanged("Fragebogen");
				}
			}
		}
		
		/// <summary>
		/// Raised once per actual change, before the field is written, and once more for each child
		/// added to or removed from KategorisierungPunkte.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after the field is written, with the name of the property that changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no handler is subscribed; it is virtual, so a subclass can add
		/// behaviour around the notification.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new event args carrying the property name on each call, unlike
		/// SendPropertyChanging, which reuses the shared empty instance.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the EntitySet when a child is added; PropertyChanging is raised on this parent
		/// first, then the child's Kategorisierungen property is pointed here so its back reference
		/// and key follow.
		/// </summary>
		private void attach_KategorisierungPunkte(KategorisierungPunkte entity)
		{
			this.SendPropertyChanging();
			entity.Kategorisierungen = this;
		}
		
		/// <summary>
		/// Called when a child leaves the set; PropertyChanging is raised on this parent, then the
		/// child's back reference is cleared, and what that does to the child's key depends on the
		/// child's own setter.
		/// </summary>
		private void detach_KategorisierungPunkte(KategorisierungPunkte entity)
		{
			this.SendPropertyChanging();
			entity.Kategorisierungen = null;
		}
	}
}
