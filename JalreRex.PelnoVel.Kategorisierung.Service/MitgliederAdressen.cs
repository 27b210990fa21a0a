/*
 * Maps rows of dbo.MitgliederAdressen for LINQ to SQL: a member's addresses, keyed by Mitgl_ID and
 * AdressArt, so a member has at most one address for each AdressArt value. The parent Mitglieder
 * reference drives Mitgl_ID and keeps the member's MitgliederAdressen set in step. Setters raise
 * changing and changed notifications only on real changes.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MitgliederAdressen")]
	public class MitgliederAdressen : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Mitgl_ID;
		
		private byte _AdressArt;
		
		private string _Strasse;
		
		private string _Land;
		
		private string _Plz;
		
		private string _Ort;
		
		private EntityRef<Mitglieder> _Mitglieder;
		
		public MitgliederAdressen()
		{
			this._Mitglieder = default(EntityRef<Mitglieder>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Mitgl_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					// Once Mitglieder is loaded or assigned, Mitgl_ID follows it, and a direct
					// change throws.
					if (this._Mitglieder.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Mitgl_ID = value;
					this.SendPropertyChanged("Mitgl_ID");
				}
			}
		}

		/// <summary>
		/// AdressArt is in the key but in no foreign key here, so it can change freely; as a
		/// TinyInt it ranges from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdressArt", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte AdressArt
		{
			get
			{
				return this._AdressArt;
			}
			set
			{
				if ((this._AdressArt != value))
				{
					this.SendPropertyChanging();
					this._AdressArt = value;
					this.SendPropertyChanged("AdressArt");
				}
			}
		}

		/// <summary>
		/// The DbType lengths describe the columns, for example 30 characters here, 2 for Land and
		/// 9 for Plz; the setters do not check them.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Land", DbType="NVarChar(2)")]
		public string Land
		{
			get
			{
				return this._Land;
			}
			set
			{
				if ((this._Land != value))
				{
					this.SendPropertyChanging();
					this._Land = value;
					this.SendPropertyChanged("Land");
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
		
		/// <summary>
		/// Because of DeleteOnNull, setting Mitglieder to null makes the DataContext delete this
		/// address on submit instead of keeping it without a member. DeleteRule names the cascade
		/// rule of the relation.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Mitglieder_MitgliederAdressen", Storage="_Mitglieder", ThisKey="Mitgl_ID", OtherKey="Mitgl_ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Mitglieder Mitglieder
		{
			get
			{
				return this._Mitglieder.Entity;
			}
			set
			{
				Mitglieder previousValue = this._Mitglieder.Entity;
				// The setter runs for a different member, or for a first assignment while the
				// reference is unloaded.
				if (((previousValue != value) 
							|| (this._Mitglieder.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove and set before Add, so calls back
						// into this setter from the member's set find the value unchanged and
						// stop.
						this._Mitglieder.Entity = null;
						previousValue.MitgliederAdressen.Remove(this);
					}
					this._Mitglieder.Entity = value;
					if ((value != null))
					{
						value.MitgliederAdressen.Add(this);
						this._Mitgl_ID = value.Mitgl_ID;
					}
					else
					{
						// With no member, Mitgl_ID falls back to 0.
						this._Mitgl_ID = default(int);
					}
					this.SendPropertyChanged("Mitglieder");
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
