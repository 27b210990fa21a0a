/*
 * Maps rows of dbo.FrageGruppen for LINQ to SQL, keyed by FragebogenID and Nr, with the child sets
 * FrageUntergruppen and Fragen and the parent Fragebogen. Each setter raises PropertyChanging
 * before a real change and PropertyChanged after it, which lets a tracking DataContext record old
 * values. Both ends of every association are kept consistent. Adding or removing a child runs the
 * attach or detach callback, which sets the child's back-reference. Assigning Fragebogen moves
 * this group between the parents' collections and copies the key.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FrageGruppen")]
	public class FrageGruppen : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance serves every changing notification, since these notifications never
		/// name the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _FragebogenID;
		
		private int _Nr;
		
		private string _Gruppe;
		
		private EntitySet<FrageUntergruppen> _FrageUntergruppen;
		
		private EntitySet<Fragen> _Fragen;
		
		private EntityRef<Fragebogen> _Fragebogen;
		
		public FrageGruppen()
		{
			// These callbacks run when an item is added to or removed from the set, and they point
			// the child's FrageGruppen at this group or at null.
			this._FrageUntergruppen = new EntitySet<FrageUntergruppen>(new Action<FrageUntergruppen>(this.attach_FrageUntergruppen), new Action<FrageUntergruppen>(this.detach_FrageUntergruppen));
			this._Fragen = new EntitySet<Fragen>(new Action<Fragen>(this.attach_Fragen), new Action<Fragen>(this.detach_Fragen));
			this._Fragebogen = default(EntityRef<Fragebogen>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FragebogenID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid FragebogenID
		{
			get
			{
				return this._FragebogenID;
			}
			set
			{
				if ((this._FragebogenID != value))
				{
					// Once the Fragebogen reference is loaded or assigned, the ID can change only
					// through that property; a direct change throws instead of letting key and
					// reference drift apart.
					if (this._Fragebogen.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FragebogenID = value;
					this.SendPropertyChanged("FragebogenID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nr", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Nr
		{
			get
			{
				return this._Nr;
			}
			set
			{
				if ((this._Nr != value))
				{
					this.SendPropertyChanging();
					this._Nr = value;
					this.SendPropertyChanged("Nr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Gruppe", DbType="NVarChar(250)")]
		public string Gruppe
		{
			get
			{
				return this._Gruppe;
			}
			set
			{
				if ((this._Gruppe != value))
				{
					this.SendPropertyChanging();
					this._Gruppe = value;
					this.SendPropertyChanged("Gruppe");
				}
			}
		}
		
		/// <summary>
		/// Children are matched on both key columns, so a subgroup with the same FragebogenID but a
		/// different Nr belongs to another group.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FrageGruppen_FrageUntergruppen", Storage="_FrageUntergruppen", ThisKey="FragebogenID,Nr", OtherKey="FragebogenID,Nr")]
		public EntitySet<FrageUntergruppen> FrageUntergruppen
		{
			get
			{
				return this._FrageUntergruppen;
			}
			set
			{
				this._FrageUntergruppen.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FrageGruppen_Fragen", Storage="_Fragen", ThisKey="FragebogenID,Nr", OtherKey="FragebogenID,Nr")]
		public EntitySet<Fragen> Fragen
		{
			get
			{
				return this._Fragen;
			}
			set
			{
				this._Fragen.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Fragebogen_FrageGruppen", Storage="_Fragebogen", ThisKey="FragebogenID", OtherKey="FragebogenID", IsForeignKey=true)]
		public Fragebogen Fragebogen
		{
			get
			{
				return this._Fragebogen.Entity;
			}
			set
			{
				Fragebogen previousValue = this._Fragebogen.Entity;
				// The second test lets a first assignment run even when the value equals the
				// unloaded null. For example, setting null on a new object marks the reference as
				// assigned and sets FragebogenID to Guid.Empty.
				if (((previousValue != value) 
							|| (this._Fragebogen.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so any call back into this
						// setter from the old parent's collection finds null and stops at the
						// check above.
						this._Fragebogen.Entity = null;
						previousValue.FrageGruppen.Remove(this);
					}
					this._Fragebogen.Entity = value;
					if ((value != null))
					{
						value.FrageGruppen.Add(this);
						// The backing field is written directly because the public FragebogenID
						// setter would now throw.
						this._FragebogenID = value.FragebogenID;
					}
					else
					{
						this._FragebogenID = default(System.Guid);
					}
					this.SendPropertyChanged("Fragebogen");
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
		
		private void attach_FrageUntergruppen(FrageUntergruppen entity)
		{
			this.SendPropertyChanging();
			entity.FrageGruppen = this;
		}
		
		private void detach_FrageUntergruppen(FrageUntergruppen entity)
		{
			this.SendPropertyChanging();
			entity.FrageGruppen = null;
		}
		
		private void attach_Fragen(Fragen entity)
		{
			this.SendPropertyChanging();
			entity.FrageGruppen = this;
		}
		
		private void detach_Fragen(Fragen entity)
		{
			this.SendPropertyChanging();
			entity.FrageGruppen = null;
		}
	}
}
#pragma warning restore 1591
