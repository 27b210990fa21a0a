/*
 * Maps rows of the dbo.Bundeslaender table to objects with a byte primary key, a name and three
 * child collections, each linked through the child's Bundesland column. Scalar setters raise
 * PropertyChanging before and PropertyChanged after a real change, so a LINQ to SQL DataContext
 * can track edits. The constructor wires each EntitySet to attach and detach callbacks, which set
 * or clear the child's Bundeslaender reference whenever an item is added to or removed from a
 * collection.
 */
namespace JalreRex.PelnoVel.Kategorisierung.Service
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Bundeslaender")]
	public class Bundeslaender : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event, which avoids an allocation per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _BundeslandID;
		
		private string _Bundesland;
		
		private EntitySet<Bezirke> _Bezirke;
		
		private EntitySet<Benutzer> _Benutzer;
		
		private EntitySet<Mitglieder> _Mitglieder;
		
		public Bundeslaender()
		{
			// The callbacks must be supplied here so that adding or removing a child through the
			// set also updates that child's back-reference.
			this._Bezirke = new EntitySet<Bezirke>(new Action<Bezirke>(this.attach_Bezirke), new Action<Bezirke>(this.detach_Bezirke));
			this._Benutzer = new EntitySet<Benutzer>(new Action<Benutzer>(this.attach_Benutzer), new Action<Benutzer>(this.detach_Benutzer));
			this._Mitglieder = new EntitySet<Mitglieder>(new Action<Mitglieder>(this.attach_Mitglieder), new Action<Mitglieder>(this.detach_Mitglieder));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BundeslandID", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte BundeslandID
		{
			get
			{
				return this._BundeslandID;
			}
			set
			{
				// Assigning the value already held is a no-op and raises no events, so an
				// unchanged property is not reported as changed.
				if ((this._BundeslandID != value))
				{
					// Changing is raised before the field is overwritten so a listener can still
					// see the old value.
					this.SendPropertyChanging();
					this._BundeslandID = value;
					this.SendPropertyChanged("BundeslandID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bundesland", DbType="NVarChar(25) NOT NULL", CanBeNull=false)]
		public string Bundesland
		{
			get
			{
				return this._Bundesland;
			}
			set
			{
				if ((this._Bundesland != value))
				{
					this.SendPropertyChanging();
					this._Bundesland = value;
					this.SendPropertyChanged("Bundesland");
				}
			}
		}
		
		/// <summary>
		/// A child belongs to this entity when its Bundesland column equals this BundeslandID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Bundeslaender_Bezirke", Storage="_Bezirke", ThisKey="BundeslandID", OtherKey="Bundesland")]
		public EntitySet<Bezirke> Bezirke
		{
			get
			{
				return this._Bezirke;
			}
			set
			{
				// Assign replaces the set's contents with the given sequence instead of swapping
				// the EntitySet, so the attach and detach callbacks stay in place.
				this._Bezirke.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Bundeslaender_Benutzer", Storage="_Benutzer", ThisKey="BundeslandID", OtherKey="Bundesland")]
		public EntitySet<Benutzer> Benutzer
		{
			get
			{
				return this._Benutzer;
			}
			set
			{
				this._Benutzer.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Bundeslaender_Mitglieder", Storage="_Mitglieder", ThisKey="BundeslandID", OtherKey="Bundesland")]
		public EntitySet<Mitglieder> Mitglieder
		{
			get
			{
				return this._Mitglieder;
			}
			set
			{
				this._Mitglieder.Assign(value);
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
		/// Runs when the EntitySet gains an item and points that item's reference at this object.
		/// </summary>
		private void attach_Bezirke(Bezirke entity)
		{
			this.SendPropertyChanging();
			entity.Bundeslaender = this;
		}
		
		/// <summary>
		/// Runs on removal and clears the removed item's reference.
		/// </summary>
		private void detach_Bezirke(Bezirke entity)
		{
			this.SendPropertyChanging();
			entity.Bundeslaender = null;
		}
		
		private void attach_Benutzer(Benutzer entity)
		{
			this.SendPropertyChanging();
			entity.Bundeslaender = this;
		}
		
		private void detach_Benutzer(Benutzer entity)
		{
			this.SendPropertyChanging();
			entity.Bundeslaender = null;
		}
		
		private void attach_Mitglieder(Mitglieder entity)
		{
			this.SendPropertyChanging();
			entity.Bundeslaender = this;
		}
		
		private void detach_Mitglieder(Mitglieder entity)
		{
			this.SendPropertyChanging();
			entity.Bundeslaender = null;
		}
	}
}
#pragma warning restore 1591
