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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SpezialisierungEmpfehlung")]
	public class SpezialisierungEmpfehlung : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _SpezialisierungID;
		
		private System.Guid _EmpfehlungID;
		
		private EntityRef<Empfehlungen> _Empfehlungen;
		
		private EntityRef<Spezialisierungen> _Spezialisierungen;
		
		public SpezialisierungEmpfehlung()
		{
			this._Empfehlungen = default(EntityRef<Empfehlungen>);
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
				// Only a different value is checked. It throws
				// ForeignKeyReferenceAlreadyHasValueException while the Spezialisierungen
				// reference holds a value, which keeps the key and the object in agreement.
				if ((this._SpezialisierungID != value))
				{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmpfehlungID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid EmpfehlungID
		{
			get
			{
				return this._EmpfehlungID;
			}
			set
			{
				// Same guard for the other half of the key, tied to the Empfehlungen reference.
				if ((this._EmpfehlungID != value))
				{
					if (this._Empfehlungen.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EmpfehlungID = value;
					this.SendPropertyChanged("EmpfehlungID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Empfehlungen_SpezialisierungEmpfehlung", Storage="_Empfehlungen", ThisKey="EmpfehlungID", OtherKey="ID", IsForeignKey=true)]
		public Empfehlungen Empfehlungen
		{
			get
			{
				return this._Empfehlungen.Entity;
			}
			set
			{
				Empfehlungen previousValue = this._Empfehlungen.Entity;
				// True on a real change or when the reference was never loaded or assigned, so
				// even a first assignment of null goes through and sets the key.
				if (((previousValue != value) 
							|| (this._Empfehlungen.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Empfehlungen.Entity = null;
						previousValue.SpezialisierungEmpfehlung.Remove(this);
					}
					this._Empfehlungen.Entity = value;
					if ((value != null))
					{
						value.SpezialisierungEmpfehlung.Add(this);
						// The key comes from the recommendation's ID column, matching
						// OtherKey="ID" in the mapping. It is written to the field so the guard in
						// EmpfehlungID is not triggered.
						this._EmpfehlungID = value.ID;
					}
					else
					{
						// Clearing the reference leaves Guid.Empty as the key.
						this._EmpfehlungID = default(System.Guid);
					}
					this.SendPropertyChanged("Empfehlungen");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull=true means that setting this reference to null marks the link row for
		/// deletion on submit instead of saving it with an empty key. DeleteRule records the
		/// cascade rule of the foreign key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Spezialisierungen_SpezialisierungEmpfehlung", Storage="_Spezialisierungen", ThisKey="SpezialisierungID", OtherKey="SpezialisierungID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
						previousValue.SpezialisierungEmpfehlung.Remove(this);
					}
					this._Spezialisierungen.Entity = value;
					if ((value != null))
					{
						value.SpezialisierungEmpfehlung.Add(this);
						// The specialisation's own SpezialisierungID becomes this half of the key,
						// written past the guard in the key setter.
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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
