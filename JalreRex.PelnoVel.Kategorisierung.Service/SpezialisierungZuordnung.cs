/*
 * Maps the dbo.SpezialisierungZuordnung table as a LINQ to SQL entity that links one
 * Spezialisierungen row to one Zuordnung row, with the pair of Guid IDs as the key. The two
 * association setters keep both sides in step. Each one removes this row from the old parent's
 * SpezialisierungZuordnung collection, adds it to the new parent's collection and copies that
 * parent's key into the matching ID field. Every change raises PropertyChanging first and
 * PropertyChanged afterwards, which LINQ to SQL change tracking listens to.
 */
#pragma warning disable 1591

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SpezialisierungZuordnung")]
	public class SpezialisierungZuordnung : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// listeners learn only that some change is coming.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _SpezialisierungID;
		
		private System.Guid _ZuordnungID;
		
		private EntityRef<Zuordnung> _Zuordnung;
		
		private EntityRef<Spezialisierungen> _Spezialisierungen;

		public SpezialisierungZuordnung()
		{
			// A default EntityRef has no loaded or assigned value, so both ID setters stay
			// writable until an association is set or loaded.
			this._Zuordnung = default(EntityRef<Zuordnung>);
			this._Spezialisierungen = default(EntityRef<Spezialisierungen>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SpezialisierungID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid SpezialisierungID
		{
			get
			{
				return this._SpezialisierungID;
			}
			set
			{
				if ((this._SpezialisierungID != value))
				{
					// Once the Spezialisierungen reference is loaded or assigned, the key belongs
					// to it, and writing a different ID here throws; set the Spezialisierungen
					// property instead.
					if (this._Spezialisierungen.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SpezialisierungID = value;
					this.SendPropertyChanged("SpezialisierungID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZuordnungID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid ZuordnungID
		{
			get
			{
				return this._ZuordnungID;
			}
			set
			{
				if ((this._ZuordnungID != value))
				{
					// Same rule as SpezialisierungID: after the Zuordnung reference holds a value,
					// only the Zuordnung property may change this key.
					if (this._Zuordnung.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ZuordnungID = value;
					this.SendPropertyChanged("ZuordnungID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Zuordnung_SpezialisierungZuordnung", Storage="_Zuordnung", ThisKey="ZuordnungID", OtherKey="ID", IsForeignKey=true)]
		public Zuordnung Zuordnung
		{
			get
			{
				return this._Zuordnung.Entity;
			}
			set
			{
				Zuordnung previousValue = this._Zuordnung.Entity;
				// The second test lets a first assignment of null on an unloaded reference still
				// run, so the reference is marked assigned and the key is cleared.
				if (((previousValue != value) 
							|| (this._Zuordnung.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before the removal means a re-entrant set to null
						// finds nothing left to change.
						this._Zuordnung.Entity = null;
						previousValue.SpezialisierungZuordnung.Remove(this);
					}
					this._Zuordnung.Entity = value;
					if ((value != null))
					{
						value.SpezialisierungZuordnung.Add(this);
						// Writes the field directly, because the ZuordnungID setter would now
						// throw with the reference assigned.
						this._ZuordnungID = value.ID;
					}
					else
					{
						// With no parent, the key falls back to Guid.Empty.
						this._ZuordnungID = default(System.Guid);
					}
					this.SendPropertyChanged("Zuordnung");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull means that setting this to null marks the row for deletion on submit, since
		/// the link cannot exist without its Spezialisierungen.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Spezialisierungen_SpezialisierungZuordnung", Storage="_Spezialisierungen", ThisKey="SpezialisierungID", OtherKey="SpezialisierungID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Spezialisierungen Spezialisierungen
		{
			get
			{
				return this._Spezialisierungen.Entity;
			}
			set
			{
				Spezialisierungen previousValue = this._Spezialisierungen.Entity;
				if (((previousValue != value) 
							|| (this._Spezialisierungen.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Spezialisierungen.Entity = null;
						previousValue.SpezialisierungZuordnung.Remove(this);
					}
					this._Spezialisierungen.Entity = value;
					if ((value != null))
					{
						value.SpezialisierungZuordnung.Add(this);
						this._SpezialisierungID = value.SpezialisierungID;
					}
					else
					{
						this._SpezialisierungID = default(System.Guid);
					}
					this.SendPropertyChanged("Spezialisierungen");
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
	}
}
#pragma warning restore 1591
