/*
 * Maps one row of the dbo.SpezialisierungPunkte table for LINQ to SQL. The row is keyed by the
 * pair of Guids SpezialisierungID and FrageID, and it holds an optional TinyInt score and a note
 * of up to 1000 characters. Each setter raises PropertyChanging before it writes and
 * PropertyChanged after, so a change tracker can see the old value first. The two association
 * properties keep the key fields and the related entities' SpezialisierungPunkte collections in
 * step with each other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.SpezialisierungPunkte")]
	public class SpezialisierungPunkte : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// listeners are not told which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs( string.Empty );

		private System.Guid _SpezialisierungID;

		private System.Guid _FrageID;

		private System.Nullable<byte> _Punkte;

		private string _Anmerkung;

		private EntityRef<Fragen> _Fragen;

		private EntityRef<Spezialisierungen> _Spezialisierungen;

		/// <summary>
		/// Default EntityRef values count as neither loaded nor assigned, so the key setters may
		/// still change the IDs until an association is set.
		/// </summary>
		public SpezialisierungPunkte()
		{
			this._Fragen = default(EntityRef<Fragen>);
			this._Spezialisierungen = default(EntityRef<Spezialisierungen>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SpezialisierungID", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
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
					// Once the related Spezialisierungen entity is loaded or assigned, this ID can
					// only change through that association. Setting it directly throws
					// ForeignKeyReferenceAlreadyHasValueException.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_FrageID", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Punkte", DbType = "TinyInt")]
		public System.Nullable<byte> Punkte
		{
			get
			{
				return this._Punkte;
			}
			set
			{
				// This is a lifted nullable comparison, so going from null to 0 counts as a change
				// and raises both events.
				if ((this._Punkte != value))
				{
					this.SendPropertyChanging();
					this._Punkte = value;
					this.SendPropertyChanged("Punkte");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Anmerkung", DbType = "NVarChar(1000)")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Fragen_SpezialisierungPunkte", Storage = "_Fragen", ThisKey = "FrageID", OtherKey = "FrageID", IsForeignKey = true)]
		public Fragen Fragen
		{
			get
			{
				return this._Fragen.Entity;
			}
			set
			{
				Fragen previousValue = this._Fragen.Entity;
				// The second condition lets the first assignment run even when the value equals
				// the current one (for example null onto null), so the reference becomes marked as
				// assigned.
				if (((previousValue != value) 
							|| (this._Fragen.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The entity is cleared before the old question's collection drops this
						// row, so by then this side no longer points at it.
						this._Fragen.Entity = null;
						previousValue.SpezialisierungPunkte.Remove(this);
					}
					this._Fragen.Entity = value;
					if ((value != null))
					{
						value.SpezialisierungPunkte.Add(this);
						// The backing field is written directly, which skips the FrageID setter's
						// foreign-key check and its separate change events.
						this._FrageID = value.FrageID;
					}
					else
					{
						// Clearing the association resets the key to Guid.Empty.
						this._FrageID = default(System.Guid);
					}
					this.SendPropertyChanged("Fragen");
				}
			}
		}

		/// <summary>
		/// With DeleteOnNull, setting this association to null marks the row for deletion instead
		/// of leaving it orphaned. The database deletes these rows in cascade with their
		/// Spezialisierungen row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Spezialisierungen_SpezialisierungPunkte", Storage = "_Spezialisierungen", ThisKey = "SpezialisierungID", OtherKey = "SpezialisierungID", IsForeignKey = true, DeleteOnNull = true, DeleteRule = "CASCADE")]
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
						previousValue.SpezialisierungPunkte.Remove(this);
					}
					this._Spezialisierungen.Entity = value;
					if ((value != null))
					{
						value.SpezialisierungPunkte.Add(this);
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
				// Unlike the changing event, this one gets a fresh argument object that carries
				// the property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
