/*
 * Maps rows of dbo.MitgliederHuettenKategorien for LINQ to SQL, linking members to
 * HuettenKategorien. Each row pairs one Mitgl_ID with one Angebot_ID, and the pair is the key, so
 * a member holds each category at most once. Both key columns are foreign keys, and each is
 * guarded by and copied from its own reference. Both reference setters keep the matching
 * MitgliederHuettenKategorien sets of the parents in step and raise changing and changed
 * notifications.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MitgliederHuettenKategorien")]
	public class MitgliederHuettenKategorien : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Mitgl_ID;
		
		private byte _Angebot_ID;
		
		private EntityRef<Mitglieder> _Mitglieder;
		
		private EntityRef<HuettenKategorien> _HuettenKategorien;
		
		public MitgliederHuettenKategorien()
		{
			this._Mitglieder = default(EntityRef<Mitglieder>);
			this._HuettenKategorien = default(EntityRef<HuettenKategorien>);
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
					// Once the Mitglieder reference is loaded or assigned, Mitgl_ID follows it,
					// and a direct change throws.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Angebot_ID", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Angebot_ID
		{
			get
			{
				return this._Angebot_ID;
			}
			set
			{
				if ((this._Angebot_ID != value))
				{
					// Angebot_ID is guarded the same way by the HuettenKategorien reference.
					if (this._HuettenKategorien.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Angebot_ID = value;
					this.SendPropertyChanged("Angebot_ID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Mitglieder_MitgliederHuettenKategorien", Storage="_Mitglieder", ThisKey="Mitgl_ID", OtherKey="Mitgl_ID", IsForeignKey=true)]
		public Mitglieder Mitglieder
		{
			get
			{
				return this._Mitglieder.Entity;
			}
			set
			{
				Mitglieder previousValue = this._Mitglieder.Entity;
				if (((previousValue != value) 
							|| (this._Mitglieder.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before Remove, and setting it before Add, stops
						// calls back from the member's set at the equality check.
						this._Mitglieder.Entity = null;
						previousValue.MitgliederHuettenKategorien.Remove(this);
					}
					this._Mitglieder.Entity = value;
					if ((value != null))
					{
						value.MitgliederHuettenKategorien.Add(this);
						// Mitgl_ID is copied from the member through the field, bypassing the
						// public setter, which is now guarded.
						this._Mitgl_ID = value.Mitgl_ID;
					}
					else
					{
						this._Mitgl_ID = default(int);
					}
					this.SendPropertyChanged("Mitglieder");
				}
			}
		}
		
		/// <summary>
		/// This association joins Angebot_ID to the category's ID column, not to a column with the
		/// same name.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HuettenKategorien_MitgliederHuettenKategorien", Storage="_HuettenKategorien", ThisKey="Angebot_ID", OtherKey="ID", IsForeignKey=true)]
		public HuettenKategorien HuettenKategorien
		{
			get
			{
				return this._HuettenKategorien.Entity;
			}
			set
			{
				HuettenKategorien previousValue = this._HuettenKategorien.Entity;
				// The setter proceeds for a different category, or for a first assignment while
				// the reference is unloaded.
				if (((previousValue != value) 
							|| (this._HuettenKategorien.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._HuettenKategorien.Entity = null;
						previousValue.MitgliederHuettenKategorien.Remove(this);
					}
					this._HuettenKategorien.Entity = value;
					if ((value != null))
					{
						value.MitgliederHuettenKategorien.Add(this);
						// The category's ID becomes the second key part: a category with ID 7
						// gives Angebot_ID 7.
						this._Angebot_ID = value.ID;
					}
					else
					{
						// Without a category, Angebot_ID falls back to 0.
						this._Angebot_ID = default(byte);
					}
					this.SendPropertyChanged("HuettenKategorien");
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
