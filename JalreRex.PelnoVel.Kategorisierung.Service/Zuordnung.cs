/*
 * Maps dbo.Zuordnung, a general assignment option with a Guid ID, the byte AngebotID of its offer,
 * an optional list position Nummer and its text, plus the SpezialisierungZuordnung rows linked to
 * it through ZuordnungID. The column Zuordnung is mapped to the property Zuordnung1 because C#
 * forbids a member with the same name as its class. The child set is wired to callbacks that point
 * each added child at this object and clear that reference on removal. Scalar setters notify only
 * on real changes.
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
	/// Allgemeine Zuordnungsmöglichkeiten
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Zuordnung")]
	public class Zuordnung : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _ID;
		
		/// <summary>
		/// A plain column: no association is declared for it here, so nothing ties it to a
		/// Spezialangebot object or keeps it updated.
		/// </summary>
		private byte _AngebotID;
		
		private System.Nullable<int> _Nummer;
		
		private string _Zuordnung1;
		
		private EntitySet<SpezialisierungZuordnung> _SpezialisierungZuordnung;
		
		public Zuordnung()
		{
			_SpezialisierungZuordnung = new EntitySet<SpezialisierungZuordnung>(new Action<SpezialisierungZuordnung>(attach_SpezialisierungZuordnung), new Action<SpezialisierungZuordnung>(detach_SpezialisierungZuordnung));
		}
		
		/// <summary>
		/// Identifikation
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// The primary key has no guard, and this setter does not pass a changed key on to
				// children that are already attached.
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// Welches Angebot
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AngebotID", DbType="TinyInt NOT NULL")]
		public byte AngebotID
		{
			get
			{
				return this._AngebotID;
			}
			set
			{
				if ((this._AngebotID != value))
				{
					this.SendPropertyChanging();
					this._AngebotID = value;
					this.SendPropertyChanged("AngebotID");
				}
			}
		}
		
		/// <summary>
		/// Position innerhalb der Liste
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nummer", DbType="Int")]
		public System.Nullable<int> Nummer
		{
			get
			{
				return this._Nummer;
			}
			set
			{
				// Nullable comparison: null and 0 differ, so changing between them raises both
				// events.
				if ((this._Nummer != value))
				{
					this.SendPropertyChanging();
					this._Nummer = value;
					this.SendPropertyChanged("Nummer");
				}
			}
		}
		
		/// <summary>
		/// Zuordnungstext
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Zuordnung", Storage="_Zuordnung1", DbType="NVarChar(250)")]
		public string Zuordnung1
		{
			get
			{
				return this._Zuordnung1;
			}
			set
			{
				// The change is reported under the property name Zuordnung1, not under the column
				// name Zuordnung.
				if ((this._Zuordnung1 != value))
				{
					this.SendPropertyChanging();
					this._Zuordnung1 = value;
					this.SendPropertyChanged("Zuordnung1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Zuordnung_SpezialisierungZuordnung", Storage="_SpezialisierungZuordnung", ThisKey="ID", OtherKey="ZuordnungID")]
		public EntitySet<SpezialisierungZuordnung> SpezialisierungZuordnung
		{
			get
			{
				return this._SpezialisierungZuordnung;
			}
			set
			{
				// Assign refills the existing set, so the callbacks set up in the constructor stay
				// attached.
				this._SpezialisierungZuordnung.Assign(value);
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
		/// Raises PropertyChanging on this object before the child's Zuordnung reference is pointed
		/// here.
		/// </summary>
		private void attach_SpezialisierungZuordnung(SpezialisierungZuordnung entity)
		{
			this.SendPropertyChanging();
			entity.Zuordnung = this;
		}
		
		private void detach_SpezialisierungZuordnung(SpezialisierungZuordnung entity)
		{
			this.SendPropertyChanging();
			entity.Zuordnung = null;
		}
	}
}
