/*
 * Maps dbo.Spezialangebot, one special offer identified by a byte Angebot_ID, with its name, short
 * code, flags and two child collections: the member links in MitgliederSpezialangebot and the
 * Spezialisierungen rows that point at the offer through AngebotID. The collections are EntitySets
 * wired to attach and detach callbacks. Adding a child to a set points the child's Spezialangebot
 * reference at this offer, and removing it clears that reference. Scalar setters raise
 * PropertyChanging and PropertyChanged only when the value actually differs.
 */
namespace JalreRex.PelnoVel.Kategorisierung.Service
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Tabellenobjekt
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Spezialangebot")]
	public class Spezialangebot : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name argument for every PropertyChanging notification raised by this
		/// entity.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Angebot_ID;
		
		private string _Angebot;
		
		private string _Kurz;
		
		private System.Nullable<int> _FBSystem;
		
		private bool _Symbol;
		
		private bool _Aktiv;
		
		private bool _Ausblenden;
		
		private EntitySet<MitgliederSpezialangebot> _MitgliederSpezialangebot;
		
		private EntitySet<Spezialisierungen> _Spezialisierungen;
		
		public Spezialangebot()
		{
			// The callbacks are registered once here. For example,
			// offer.MitgliederSpezialangebot.Add(link) runs attach_MitgliederSpezialangebot, and
			// its assignment makes the link's setter copy this offer's Angebot_ID into the link.
			_MitgliederSpezialangebot = new EntitySet<MitgliederSpezialangebot>(new Action<MitgliederSpezialangebot>(attach_MitgliederSpezialangebot), new Action<MitgliederSpezialangebot>(detach_MitgliederSpezialangebot));
			_Spezialisierungen = new EntitySet<Spezialisierungen>(new Action<Spezialisierungen>(attach_Spezialisierungen), new Action<Spezialisierungen>(detach_Spezialisierungen));
		}
		
		/// <summary>
		/// Angebotsidentifikation
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Angebot_ID", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Angebot_ID
		{
			get
			{
				return this._Angebot_ID;
			}
			set
			{
				// Unlike the link classes, this key has no guard. Links already attached keep the
				// Angebot_ID they copied when they were attached, because nothing in this setter
				// updates them.
				if ((this._Angebot_ID != value))
				{
					this.SendPropertyChanging();
					this._Angebot_ID = value;
					this.SendPropertyChanged("Angebot_ID");
				}
			}
		}
		
		/// <summary>
		/// Bezeichnung des Angebots
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Angebot", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Angebot
		{
			get
			{
				return this._Angebot;
			}
			set
			{
				// String != compares content, so assigning equal text raises no events.
				if ((this._Angebot != value))
				{
					this.SendPropertyChanging();
					this._Angebot = value;
					this.SendPropertyChanged("Angebot");
				}
			}
		}
		
		/// <summary>
		/// Kürzel
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Kurz", DbType="NVarChar(20)")]
		public string Kurz
		{
			get
			{
				return this._Kurz;
			}
			set
			{
				if ((this._Kurz != value))
				{
					this.SendPropertyChanging();
					this._Kurz = value;
					this.SendPropertyChanged("Kurz");
				}
			}
		}
		
		/// <summary>
		/// FBSystem neu
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FBSystem", DbType="Int")]
		public System.Nullable<int> FBSystem
		{
			get
			{
				return this._FBSystem;
			}
			set
			{
				// Lifted comparison of nullable ints: null and 0 count as different, so going from
				// null to 0 raises both events.
				if ((this._FBSystem != value))
				{
					this.SendPropertyChanging();
					this._FBSystem = value;
					this.SendPropertyChanged("FBSystem");
				}
			}
		}
		
		/// <summary>
		/// Symbol im Suchportal darstellen
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Symbol", DbType="Bit NOT NULL")]
		public bool Symbol
		{
			get
			{
				return this._Symbol;
			}
			set
			{
				if ((this._Symbol != value))
				{
					this.SendPropertyChanging();
					this._Symbol = value;
					this.SendPropertyChanged("Symbol");
				}
			}
		}
		
		/// <summary>
		/// Ist das Angebot aktiv?
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Aktiv", DbType="Bit NOT NULL")]
		public bool Aktiv
		{
			get
			{
				return this._Aktiv;
			}
			set
			{
				if ((this._Aktiv != value))
				{
					this.SendPropertyChanging();
					this._Aktiv = value;
					this.SendPropertyChanged("Aktiv");
				}
			}
		}
		
		/// <summary>
		/// Soll es in der Kategorisierungsklasse noch angezeigt werden, wenn Spezialisierung abgeschlossen wurde?
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ausblenden", DbType="Bit NOT NULL")]
		public bool Ausblenden
		{
			get
			{
				return this._Ausblenden;
			}
			set
			{
				if ((this._Ausblenden != value))
				{
					this.SendPropertyChanging();
					this._Ausblenden = value;
					this.SendPropertyChanged("Ausblenden");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Spezialangebot_MitgliederSpezialangebot", Storage="_MitgliederSpezialangebot", ThisKey="Angebot_ID", OtherKey="Angebot_ID")]
		public EntitySet<MitgliederSpezialangebot> MitgliederSpezialangebot
		{
			get
			{
				return this._MitgliederSpezialangebot;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of swapping the object,
				// so the callbacks registered in the constructor remain in effect.
				this._MitgliederSpezialangebot.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Spezialangebot_Spezialisierungen", Storage="_Spezialisierungen", ThisKey="Angebot_ID", OtherKey="AngebotID")]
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

		/// <summary>
		/// Raises PropertyChanging on the offer itself before the child's reference changes, so the
		/// offer is reported as changing too.
		/// </summary>
		private void attach_MitgliederSpezialangebot(MitgliederSpezialangebot entity)
		{
			this.SendPropertyChanging();
			entity.Spezialangebot = this;
		}
		
		/// <summary>
		/// Setting the link's reference to null makes the link's setter reset its Angebot_ID to 0.
		/// </summary>
		private void detach_MitgliederSpezialangebot(MitgliederSpezialangebot entity)
		{
			this.SendPropertyChanging();
			entity.Spezialangebot = null;
		}

		private void attach_Spezialisierungen(Spezialisierungen entity)
		{
			this.SendPropertyChanging();
			entity.Spezialangebot = this;
		}
		
		private void detach_Spezialisierungen(Spezialisierungen entity)
		{
			this.SendPropertyChanging();
			entity.Spezialangebot = null;
		}
	}
}
