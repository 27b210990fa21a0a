/*
 * Maps rows of dbo.FragenBewertung for LINQ to SQL. A question, identified by FrageID, can have
 * several ratings told apart by Reihung, and each rating has Punkte and an optional Bewertung
 * text. The only association is the parent Fragen, whose setter moves this row between the
 * questions' FragenBewertung sets and copies FrageID. Setters raise changing and changed
 * notifications only on real changes.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FragenBewertung")]
	public class FragenBewertung : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _FrageID;
		
		private byte _Reihung;
		
		private byte _Punkte;
		
		private string _Bewertung;
		
		private EntityRef<Fragen> _Fragen;

		public FragenBewertung()
		{
			this._Fragen = default(EntityRef<Fragen>);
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
					// While the Fragen reference is loaded or assigned, FrageID follows it and
					// cannot be set directly.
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
		
		/// <summary>
		/// Reihung completes the key, so two ratings of the same question need different values,
		/// each from 0 to 255 as a TinyInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reihung", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Reihung
		{
			get
			{
				return this._Reihung;
			}
			set
			{
				if ((this._Reihung != value))
				{
					this.SendPropertyChanging();
					this._Reihung = value;
					this.SendPropertyChanged("Reihung");
				}
			}
		}
		
		/// <summary>
		/// Punkte is a byte as well, so it holds scores from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Punkte", DbType="TinyInt NOT NULL")]
		public byte Punkte
		{
			get
			{
				return this._Punkte;
			}
			set
			{
				if ((this._Punkte != value))
				{
					this.SendPropertyChanging();
					this._Punkte = value;
					this.SendPropertyChanged("Punkte");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bewertung", DbType="NVarChar(500)")]
		public string Bewertung
		{
			get
			{
				return this._Bewertung;
			}
			set
			{
				if ((this._Bewertung != value))
				{
					this.SendPropertyChanging();
					this._Bewertung = value;
					this.SendPropertyChanged("Bewertung");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Fragen_FragenBewertung", Storage="_Fragen", ThisKey="FrageID", OtherKey="FrageID", IsForeignKey=true)]
		public Fragen Fragen
		{
			get
			{
				return this._Fragen.Entity;
			}
			set
			{
				Fragen previousValue = this._Fragen.Entity;
				// The setter runs for a different question, or for a first assignment while the
				// reference is unloaded; assigning the same loaded question again does nothing.
				if (((previousValue != value) 
							|| (this._Fragen.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is nulled before Remove and set before Add, so calls back
						// into this setter from either set see an unchanged value and stop.
						this._Fragen.Entity = null;
						previousValue.FragenBewertung.Remove(this);
					}
					this._Fragen.Entity = value;
					if ((value != null))
					{
						value.FragenBewertung.Add(this);
						this._FrageID = value.FrageID;
					}
					else
					{
						// Without a question, FrageID becomes Guid.Empty.
						this._FrageID = default(System.Guid);
					}
					this.SendPropertyChanged("Fragen");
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
