namespace JalreRex.PelnoVel.Kategorisierung.Service
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

    /// <summary>
    /// LINQ to SQL entity linking a user to a district; UserID and BezirkID together form the
    /// primary key.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.BenutzerBezirke")]
    public class BenutzerBezirke : INotifyPropertyChanging, INotifyPropertyChanged
    {
		/// <summary>
		/// One shared instance is enough because the changing event is raised without a property
		/// name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _UserID;
		
		private int _BezirkID;
		
		private bool _Kategorisierung;
		
		private bool _Beratung;
		
		private bool _AHKategorisierung;
		
		private bool _AHBeratung;
		
		/// <summary>
		/// EntityRef holds the related row and tracks whether it has been loaded or assigned.
		/// </summary>
		private EntityRef<Benutzer> _Benutzer;

		private EntityRef<Bezirke> _Bezirke;

		public BenutzerBezirke()
		{
			this._Benutzer = default(EntityRef<Benutzer>);
			this._Bezirke = default(EntityRef<Bezirke>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid UserID
		{
			get
			{
				return this._UserID;
			}
			set
			{
                // Equal values return early, so no change events fire and the row is not marked as
                // changed.
                if(_UserID != value)
				{
					// Once the user reference is loaded or assigned, the key may only change
					// through the Benutzer property, keeping key and reference in step.
					if (this._Benutzer.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    // Raised before the field changes so the change tracker can record the
                    // original value.
                    this.SendPropertyChanging();
                    this._UserID = value;
                    this.SendPropertyChanged("UserID");
				}
			}
		}   
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BezirkID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int BezirkID
		{
			get
			{
				return this._BezirkID;
			}
			set
			{
                if(_BezirkID != value)
				{
					if (this._Bezirke.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    this.SendPropertyChanging();
                    this._BezirkID = value;
                    this.SendPropertyChanged("BezirkID");
				}
			}
		}   
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Kategorisierung", DbType="Bit NOT NULL")]
		public bool Kategorisierung
		{
			get
			{
				return this._Kategorisierung;
			}
			set
			{
                if(_Kategorisierung != value)
				{
                    this.SendPropertyChanging();
                    this._Kategorisierung = value;
                    this.SendPropertyChanged("Kategorisierung");
				}
			}
		}   
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Beratung", DbType="Bit NOT NULL")]
		public bool Beratung
		{
			get
			{
				return this._Beratung;
			}
			set
			{
                if(_Beratung != value)
				{
                    this.SendPropertyChanging();
                    this._Beratung = value;
                    this.SendPropertyChanged("Beratung");
				}
			}
		}   
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AHKategorisierung", DbType="Bit NOT NULL")]
		public bool AHKategorisierung
		{
			get
			{
				return this._AHKategorisierung;
			}
			set
			{
                if(_AHKategorisierung != value)
				{
                    this.SendPropertyChanging();
                    this._AHKategorisierung = value;
                    this.SendPropertyChanged("AHKategorisierung");
				}
			}
		}   
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AHBeratung", DbType="Bit NOT NULL")]
		public bool AHBeratung
		{
			get
			{
				return this._AHBeratung;
			}
			set
			{
                if(_AHBeratung != value)
				{
                    this.SendPropertyChanging();
                    this._AHBeratung = value;
                    this.SendPropertyChanged("AHBeratung");
				}
			}
		}   
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Benutzer_BenutzerBezirke", Storage="_Benutzer", ThisKey="UserID", OtherKey="UserID", IsForeignKey=true)]
		public Benutzer Benutzer
		{
			get
			{
				return this._Benutzer.Entity;
			}
			set
			{
				Benutzer previousValue = this._Benutzer.Entity;
                // Also runs when the reference was never loaded, so a first assignment is recorded
                // even if it equals the current entity.
                if (((previousValue != value) 
							|| (this._Benutzer.HasLoadedOrAssignedValue == false)))
				{
                    this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Benutzer.Entity = null;
						previousValue.BenutzerBezirke.Remove(this);
					}
					this._Benutzer.Entity = value;
					if ((value != null))
					{
						value.BenutzerBezirke.Add(this);
						// The key field is written directly, bypassing the UserID setter, which
						// would throw now that a reference is assigned.
						this._UserID = value.UserID;
					}
					else
					{
						// A null user resets the key to Guid.Empty.
						this._UserID = default(System.Guid);
					}
                    this.SendPropertyChanged("Benutzer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Bezirke_BenutzerBezirke", Storage="_Bezirke", ThisKey="BezirkID", OtherKey="BezirkID", IsForeignKey=true)]
		public Bezirke Bezirke
		{
			get
			{
				return this._Bezirke.Entity;
			}
			set
			{
				Bezirke previousValue = this._Bezirke.Entity;
                if (((previousValue != value) 
							|| (this._Bezirke.HasLoadedOrAssignedValue == false)))
				{
                    this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Bezirke.Entity = null;
						previousValue.BenutzerBezirke.Remove(this);
					}
					this._Bezirke.Entity = value;
					if ((value != null))
					{
						value.BenutzerBezirke.Add(this);
						// Written directly for the same reason as in Benutzer: the BezirkID setter
						// would throw once a reference is assigned.
						this._BezirkID = value.BezirkID;
					}
					else
					{
						// A null district resets the key to 0.
						this._BezirkID = default(int);
					}
                    this.SendPropertyChanged("Bezirke");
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
