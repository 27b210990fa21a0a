/*
 * Maps one row of dbo.KategorisierungPunkte for LINQ to SQL. Each row holds a nullable byte score
 * and a note of up to 1000 characters. The composite primary key is two GUIDs, and each GUID is
 * also the foreign key to a parent Kategorisierungen or Fragen entity. Every setter raises
 * PropertyChanging before the write and PropertyChanged after it, so change tracking sees each
 * edit. The association setters keep both sides in step: they unlink the row from the old parent's
 * KategorisierungPunkte collection, link it to the new one, and copy that parent's key.
 */
namespace JalreRex.PelnoVel.Kategorisierung.Service
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.KategorisierungPunkte")]
	public class KategorisierungPunkte : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// PropertyChanging is always raised without a property name, so one shared instance serves
		/// every call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _KategorisierungID;
		
		private System.Guid _FrageID;
		
		private System.Nullable<byte> _Punkte;
		
		private string _Anmerkung;
		
		/// <summary>
		/// Holds the parent row, which is either loaded or assigned; its HasLoadedOrAssignedValue
		/// flag locks the matching key property.
		/// </summary>
		private EntityRef<Kategorisierungen> _Kategorisierungen;
		
		private EntityRef<Fragen> _Fragen;

		public KategorisierungPunkte()
		{
			this._Kategorisierungen = default(EntityRef<Kategorisierungen>);
			this._Fragen = default(EntityRef<Fragen>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KategorisierungID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid KategorisierungID
		{
			get
			{
				return this._KategorisierungID;
			}
			set
			{
				// Once a parent is loaded or assigned, the key must come from that parent, so a
				// direct change throws; to change it, set Kategorisierungen instead.
				if ((this._KategorisierungID != value))
				{
					if (this._Kategorisierungen.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._KategorisierungID = value;
					this.SendPropertyChanged("KategorisierungID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FrageID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid FrageID
		{
			get
			{
				return this._FrageID;
			}
			set
			{
				if ((this._FrageID != value))
				{
					if (this._Fragen.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FrageID = value;
					this.SendPropertyChanged("FrageID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Punkte", DbType="TinyInt")]
		public System.Nullable<byte> Punkte
		{
			get
			{
				return this._Punkte;
			}
			set
			{
				// Nullable comparison: null and 0 differ, so writing 0 over null still raises both
				// events.
				if ((this._Punkte != value))
				{
					this.SendPropertyChanging();
					this._Punkte = value;
					this.SendPropertyChanged("Punkte");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Anmerkung", DbType="NVarChar(1000)")]
		public string Anmerkung
		{
			get
			{
				return this._Anmerkung;
			}
			set
			{
				if ((this._Anmerkung != value))
				{
					this.SendPropertyChanging();
					this._Anmerkung = value;
					this.SendPropertyChanged("Anmerkung");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull means that setting this to null marks the row for deletion on SubmitChanges
		/// instead of leaving it orphaned.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Kategorisierungen_KategorisierungPunkte", Storage="_Kategorisierungen", ThisKey="KategorisierungID", OtherKey="KategorisierungID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Kategorisierungen Kategorisierungen
		{
			get
			{
				return this._Kategorisierungen.Entity;
			}
			set
			{
				Kategorisierungen previousValue = this._Kategorisierungen.Entity;
				// Also runs when nothing has been loaded yet, so the first assignment takes effect
				// even if it equals the current (null) value.
				if (((previousValue != value) 
							|| (this._Kategorisierungen.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The link is cleared before the old parent's collection is updated, so
						// the row no longer points at that parent during Remove.
						this._Kategorisierungen.Entity = null;
						previousValue.KategorisierungPunkte.Remove(this);
					}
					this._Kategorisierungen.Entity = value;
					if ((value != null))
					{
						value.KategorisierungPunkte.Add(this);
						// Writes the field, not the property, because the key setter would throw
						// now that a parent is assigned.
						this._KategorisierungID = value.KategorisierungID;
					}
					else
					{
						// A null parent resets the key to Guid.Empty.
						this._KategorisierungID = default(System.Guid);
					}
					this.SendPropertyChanged("Kategorisierungen");
				}
			}
		}
		
		/// <summary>
		/// There is no DeleteOnNull here, so clearing Fragen only resets FrageID to Guid.Empty.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Fragen_KategorisierungPunkte", Storage="_Fragen", ThisKey="FrageID", OtherKey="FrageID", IsForeignKey=true)]
		public Fragen Fragen
		{
			get
			{
				return this._Fragen.Entity;
			}
			set
			{
				Fragen previousValue = this._Fragen.Entity;
				if (((previousValue != value) 
							|| (this._Fragen.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Fragen.Entity = null;
						previousValue.KategorisierungPunkte.Remove(this);
					}
					this._Fragen.Entity = value;
					if ((value != null))
					{
						value.KategorisierungPunkte.Add(this);
						this._FrageID = value.FrageID;
					}
					else
					{
						this._FrageID = default(System.Guid);
					}
					this.SendPropertyChanged("Fragen");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before a field changes, so listeners can take the old state.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the write and carries the name of the changed property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
