/*
 * Maps rows of dbo.FrageUntergruppen for LINQ to SQL, keyed by FragebogenID, Nr and Sub1, with the
 * child set Fragen and two parents, FrageGruppen and Fragebogen. FragebogenID is part of both
 * foreign keys and Nr is part of the group key, so their setters are blocked once the matching
 * reference is set. Both parent setters write the same FragebogenID field, so whichever is
 * assigned later decides the stored value. Setters raise changing and changed notifications and
 * keep both ends of each association in step.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FrageUntergruppen")]
	public class FrageUntergruppen : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _FragebogenID;
		
		private int _Nr;
		
		private byte _Sub1;
		
		private string _Untergruppe;
		
		private EntitySet<Fragen> _Fragen;
		
		private EntityRef<FrageGruppen> _FrageGruppen;
		
		private EntityRef<Fragebogen> _Fragebogen;
		
		public FrageUntergruppen()
		{
			// attach_Fragen and detach_Fragen set each added or removed question's
			// FrageUntergruppen to this subgroup or to null.
			this._Fragen = new EntitySet<Fragen>(new Action<Fragen>(this.attach_Fragen), new Action<Fragen>(this.detach_Fragen));
			this._FrageGruppen = default(EntityRef<FrageGruppen>);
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
					if (this._Fragebogen.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// FragebogenID is part of both foreign keys, so a loaded FrageGruppen blocks a
					// direct change just as a loaded Fragebogen does.
					if (this._FrageGruppen.HasLoadedOrAssignedValue)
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
					// Nr is only in the group key, so only the FrageGruppen reference guards it.
					if (this._FrageGruppen.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Nr = value;
					this.SendPropertyChanged("Nr");
				}
			}
		}
		
		/// <summary>
		/// Sub1 is in the key but in no foreign key here, so it stays freely settable. As a TinyInt
		/// it holds 0 to 255 within a group.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sub1", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Sub1
		{
			get
			{
				return this._Sub1;
			}
			set
			{
				if ((this._Sub1 != value))
				{
					this.SendPropertyChanging();
					this._Sub1 = value;
					this.SendPropertyChanged("Sub1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Untergruppe", DbType="NVarChar(250)")]
		public string Untergruppe
		{
			get
			{
				return this._Untergruppe;
			}
			set
			{
				if ((this._Untergruppe != value))
				{
					this.SendPropertyChanging();
					this._Untergruppe = value;
					this.SendPropertyChanged("Untergruppe");
				}
			}
		}
		
		/// <summary>
		/// Questions are matched on all three key columns, one level finer than the group's own
		/// Fragen set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FrageUntergruppen_Fragen", Storage="_Fragen", ThisKey="FragebogenID,Nr,Sub1", OtherKey="FragebogenID,Nr,Sub1")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FrageGruppen_FrageUntergruppen", Storage="_FrageGruppen", ThisKey="FragebogenID,Nr", OtherKey="FragebogenID,Nr", IsForeignKey=true)]
		public FrageGruppen FrageGruppen
		{
			get
			{
				return this._FrageGruppen.Entity;
			}
			set
			{
				FrageGruppen previousValue = this._FrageGruppen.Entity;
				// The setter proceeds on a real change, or on the first assignment while the
				// reference is unloaded, even when that assignment is null.
				if (((previousValue != value) 
							|| (this._FrageGruppen.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FrageGruppen.Entity = null;
						previousValue.FrageUntergruppen.Remove(this);
					}
					// The reference is set before Add. When the group's attach callback then sets
					// FrageGruppen back to this subgroup, the setter sees the same value already
					// assigned and does nothing.
					this._FrageGruppen.Entity = value;
					if ((value != null))
					{
						value.FrageUntergruppen.Add(this);
						// Both key parts come from the group. A group with Nr 3 sets Nr to 3 and
						// copies its FragebogenID, while Sub1 keeps its value; null resets the two
						// parts to Guid.Empty and 0.
						this._FragebogenID = value.FragebogenID;
						this._Nr = value.Nr;
					}
					else
					{
						this._FragebogenID = default(System.Guid);
						this._Nr = default(int);
					}
					this.SendPropertyChanged("FrageGruppen");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Fragebogen_FrageUntergruppen", Storage="_Fragebogen", ThisKey="FragebogenID", OtherKey="FragebogenID", IsForeignKey=true)]
		public Fragebogen Fragebogen
		{
			get
			{
				return this._Fragebogen.Entity;
			}
			set
			{
				Fragebogen previousValue = this._Fragebogen.Entity;
				if (((previousValue != value) 
							|| (this._Fragebogen.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Fragebogen.Entity = null;
						previousValue.FrageUntergruppen.Remove(this);
					}
					// Only FragebogenID is taken from the questionnaire here; Nr and Sub1 keep
					// their values.
					this._Fragebogen.Entity = value;
					if ((value != null))
					{
						value.FrageUntergruppen.Add(this);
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
		
		private void attach_Fragen(Fragen entity)
		{
			this.SendPropertyChanging();
			entity.FrageUntergruppen = this;
		}
		
		private void detach_Fragen(Fragen entity)
		{
			this.SendPropertyChanging();
			entity.FrageUntergruppen = null;
		}
	}
}
#pragma warning restore 1591
