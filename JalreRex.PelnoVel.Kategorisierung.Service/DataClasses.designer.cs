#pragma warning disable 1591

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.Benutzer")]
	public partial class Benutzer : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _UserID;

		private string _EMail;

		private string _Name;

		private string _Passwort;

		private byte _Bundesland;

		private bool _BundeslandGesamt;

		private bool _Kategorisierung;

		private bool _Beratung;

		private bool _AHKategorisierung;

		private bool _AHBeratung;

		private bool _Locked;

		private EntitySet<BenutzerBezirke> _BenutzerBezirke;

		private EntitySet<Kategorisierungen> _Kategorisierungen;

		private EntitySet<Spezialisierungen> _Spezialisierungen;

		private EntityRef<Bundeslaender> _Bundeslaender;

		public Benutzer()
		{
			this._BenutzerBezirke = new EntitySet<BenutzerBezirke>(new Action<BenutzerBezirke>(this.attach_BenutzerBezirke), new Action<BenutzerBezirke>(this.detach_BenutzerBezirke));
			this._Kategorisierungen = new EntitySet<Kategorisierungen>(new Action<Kategorisierungen>(this.attach_Kategorisierungen), new Action<Kategorisierungen>(this.detach_Kategorisierungen));
			this._Spezialisierungen = new EntitySet<Spezialisierungen>(new Action<Spezialisierungen>(this.attach_Spezialisierungen), new Action<Spezialisierungen>(this.detach_Spezialisierungen));
			this._Bundeslaender = default(EntityRef<Bundeslaender>);
		}

		[Column(Storage = "_UserID", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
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
					this.SendPropertyChanging();
					this._UserID = value;
					this.SendPropertyChanged("UserID");
				}
			}
		}

		[Column(Storage = "_EMail", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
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

		[Column(Storage = "_Name", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}

		[Column(Storage = "_Passwort", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
		public string Passwort
		{
			get
			{
				return this._Passwort;
			}
			set
			{
				if ((this._Passwort != value))
				{
					this.SendPropertyChanging();
					this._Passwort = value;
					this.SendPropertyChanged("Passwort");
				}
			}
		}

		[Column(Storage = "_Bundesland", DbType = "TinyInt NOT NULL")]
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
					if (this._Bundeslaender.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Bundesland = value;
					this.SendPropertyChanged("Bundesland");
				}
			}
		}

		[Column(Storage = "_BundeslandGesamt", DbType = "Bit NOT NULL")]
		public bool BundeslandGesamt
		{
			get
			{
				return this._BundeslandGesamt;
			}
			set
			{
				if ((this._BundeslandGesamt != value))
				{
					this.SendPropertyChanging();
					this._BundeslandGesamt = value;
					this.SendPropertyChanged("BundeslandGesamt");
				}
			}
		}

		[Column(Storage = "_Kategorisierung", DbType = "Bit NOT NULL")]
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
					this.SendPropertyChanging();
					this._Kategorisierung = value;
					this.SendPropertyChanged("Kategorisierung");
				}
			}
		}

		[Column(Storage = "_Beratung", DbType = "Bit NOT NULL")]
		public bool Beratung
		{
			get
			{
				return this._Beratung;
			}
			set
			{
				if ((this._Beratung != value))
				{
					this.SendPropertyChanging();
					this._Beratung = value;
					this.SendPropertyChanged("Beratung");
				}
			}
		}

		[Column(Storage = "_AHKategorisierung", DbType = "Bit NOT NULL")]
		public bool AHKategorisierung
		{
			get
			{
				return this._AHKategorisierung;
			}
			set
			{
				if ((this._AHKategorisierung != value))
				{
					this.SendPropertyChanging();
					this._AHKategorisierung = value;
					this.SendPropertyChanged("AHKategorisierung");
				}
			}
		}

		[Column(Storage = "_AHBeratung", DbType = "Bit NOT NULL")]
		public bool AHBeratung
		{
			get
			{
				return this._AHBeratung;
			}
			set
			{
				if ((this._AHBeratung != value))
				{
					this.SendPropertyChanging();
					this._AHBeratung = value;
					this.SendPropertyChanged("AHBeratung");
				}
			}
		}

		[Column(Storage = "_Locked", DbType = "Bit NOT NULL")]
		public bool Locked
		{
			get
			{
				return this._Locked;
			}
			set
			{
				if ((this._Locked != value))
				{
					this.SendPropertyChanging();
					this._Locked = value;
					this.SendPropertyChanged("Locked");
				}
			}
		}

		[Association(Name = "Benutzer_BenutzerBezirke", Storage = "_BenutzerBezirke", ThisKey = "UserID", OtherKey = "UserID")]
		public EntitySet<BenutzerBezirke> BenutzerBezirke
		{
			get
			{
				return this._BenutzerBezirke;
			}
			set
			{
				this._BenutzerBezirke.Assign(value);
			}
		}

		[Association(Name = "Benutzer_Kategorisierungen", Storage = "_Kategorisierungen", ThisKey = "UserID", OtherKey = "UserID")]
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

		[Association(Name = "Benutzer_Spezialisierungen", Storage = "_Spezialisierungen", ThisKey = "UserID", OtherKey = "UserID")]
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

		[Association(Name = "Bundeslaender_Benutzer", Storage = "_Bundeslaender", ThisKey = "Bundesland", OtherKey = "BundeslandID", IsForeignKey = true)]
		public Bundeslaender Bundeslaender
		{
			get
			{
				return this._Bundeslaender.Entity;
			}
			set
			{
				Bundeslaender previousValue = this._Bundeslaender.Entity;
				if (((object)previousValue != (object)value)
							|| (this._Bundeslaender.HasLoadedOrAssignedValue == false))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Bundeslaender.Entity = null;
						previousValue.Benutzer.Remove(this);
					}
					this._Bundeslaender.Entity = value;
					if ((value != null))
					{
						value.Benutzer.Add(this);
						this._Bundesland = value.BundeslandID;
					}
					else
					{
						this._Bundesland = default(byte);
					}
					this.SendPropertyChanged("Bundeslaender");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_BenutzerBezirke(BenutzerBezirke entity)
		{
			this.SendPropertyChanging();
			entity.Benutzer = this;
		}

		private void detach_BenutzerBezirke(BenutzerBezirke entity)
		{
			this.SendPropertyChanging();
			entity.Benutzer = null;
		}

		private void attach_Kategorisierungen(Kategorisierungen entity)
		{
			this.SendPropertyChanging();
			entity.Benutzer = this;
		}

		private void detach_Kategorisierungen(Kategorisierungen entity)
		{
			this.SendPropertyChanging();
			entity.Benutzer = null;
		}

		private void attach_Spezialisierungen(Spezialisierungen entity)
		{
			this.SendPropertyChanging();
			entity.Benutzer = this;
		}

		private void detach_Spezialisierungen(Spezialisierungen entity)
		{
			this.SendPropertyChanging();
			entity.Benutzer = null;
		}
	}

	[Table(Name = "dbo.Bezirke")]
	public partial class Bezirke : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _BezirkID;

		private byte _Bundesland;

		private byte _Kennziffer;

		private string _Bezirk;

		private System.Nullable<int> _ErsatzID;

		private EntitySet<BenutzerBezirke> _BenutzerBezirke;

		private EntitySet<Mitglieder> _Mitglieder;

		private EntityRef<Bundeslaender> _Bundeslaender;

		public Bezirke()
		{
			this._BenutzerBezirke = new EntitySet<BenutzerBezirke>(new Action<BenutzerBezirke>(this.attach_BenutzerBezirke), new Action<BenutzerBezirke>(this.detach_BenutzerBezirke));
			this._Mitglieder = new EntitySet<Mitglieder>(new Action<Mitglieder>(this.attach_Mitglieder), new Action<Mitglieder>(this.detach_Mitglieder));
			this._Bundeslaender = default(EntityRef<Bundeslaender>);
		}

		[Column(Storage = "_BezirkID", DbType = "Int NOT NULL", IsPrimaryKey = true)]
		public int BezirkID
		{
			get
			{
				return this._BezirkID;
			}
			set
			{
				if ((this._BezirkID != value))
				{
					this.SendPropertyChanging();
					this._BezirkID = value;
					this.SendPropertyChanged("BezirkID");
				}
			}
		}

		[Column(Storage = "_Bundesland", DbType = "TinyInt NOT NULL")]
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
					if (this._Bundeslaender.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Bundesland = value;
					this.SendPropertyChanged("Bundesland");
				}
			}
		}

		[Column(Storage = "_Kennziffer", DbType = "TinyInt NOT NULL")]
		public byte Kennziffer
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

		[Column(Storage = "_Bezirk", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
		public string Bezirk
		{
			get
			{
				return this._Bezirk;
			}
			set
			{
				if ((this._Bezirk != value))
				{
					this.SendPropertyChanging();
					this._Bezirk = value;
					this.SendPropertyChanged("Bezirk");
				}
			}
		}

		[Column(Storage = "_ErsatzID", DbType = "Int")]
		public System.Nullable<int> ErsatzID
		{
			get
			{
				return this._ErsatzID;
			}
			set
			{
				if ((this._ErsatzID != value))
				{
					this.SendPropertyChanging();
					this._ErsatzID = value;
					this.SendPropertyChanged("ErsatzID");
				}
			}
		}

		[Association(Name = "Bezirke_BenutzerBezirke", Storage = "_BenutzerBezirke", ThisKey = "BezirkID", OtherKey = "BezirkID")]
		public EntitySet<BenutzerBezirke> BenutzerBezirke
		{
			get
			{
				return this._BenutzerBezirke;
			}
			set
			{
				this._BenutzerBezirke.Assign(value);
			}
		}

		[Association(Name = "Bezirke_Mitglieder", Storage = "_Mitglieder", ThisKey = "BezirkID", OtherKey = "Bezirk")]
		public EntitySet<Mitglieder> Mitglieder
		{
			get
			{
				return this._Mitglieder;
			}
			set
			{
				this._Mitglieder.Assign(value);
			}
		}

		[Association(Name = "Bundeslaender_Bezirke", Storage = "_Bundeslaender", ThisKey = "Bundesland", OtherKey = "BundeslandID", IsForeignKey = true)]
		public Bundeslaender Bundeslaender
		{
			get
			{
				return this._Bundeslaender.Entity;
			}
			set
			{
				Bundeslaender previousValue = this._Bundeslaender.Entity;
				if (((object)previousValue != (object)value)
							|| (this._Bundeslaender.HasLoadedOrAssignedValue == false))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Bundeslaender.Entity = null;
						previousValue.Bezirke.Remove(this);
					}
					this._Bundeslaender.Entity = value;
					if ((value != null))
					{
						value.Bezirke.Add(this);
						this._Bundesland = value.BundeslandID;
					}
					else
					{
						this._Bundesland = default(byte);
					}
					this.SendPropertyChanged("Bundeslaender");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_BenutzerBezirke(BenutzerBezirke entity)
		{
			this.SendPropertyChanging();
			entity.Bezirke = this;
		}

		private void detach_BenutzerBezirke(BenutzerBezirke entity)
		{
			this.SendPropertyChanging();
			entity.Bezirke = null;
		}

		private void attach_Mitglieder(Mitglieder entity)
		{
			this.SendPropertyChanging();
			entity.Bezirke = this;
		}

		private void detach_Mitglieder(Mitglieder entity)
		{
			this.SendPropertyChanging();
			entity.Bezirke = null;
		}
	}
}
#pragma warning restore 1591
