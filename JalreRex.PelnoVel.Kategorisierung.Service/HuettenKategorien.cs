/*
 * Maps rows of the dbo.HuettenKategorien table to LINQ to SQL entities and keeps the change
 * tracker informed of every write. Each column property setter acts only when the new value
 * differs from the stored one. It then calls the partial Changing hook, raises PropertyChanging,
 * stores the value, raises PropertyChanged with the property name and calls the partial Changed
 * hook. The related MitgliederHuettenKategorien rows sit in an EntitySet whose attach and detach
 * callbacks keep each child's back-reference in step with the collection.
 */
namespace JalreRex.PelnoVel.Kategorisierung.Service {
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using System.ComponentModel;
	using System;

	[Table(Name="dbo.HuettenKategorien")]
	public partial class HuettenKategorien : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// One shared instance with an empty property name serves every change, because
		/// SendPropertyChanging never says which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _ID;
		
		private System.Nullable<short> _Angebot_ID;
		
		private string _Angebot;
		
		private string _Kurz;
		
		private bool _ab2021;
		
		private EntitySet<MitgliederHuettenKategorien> _MitgliederHuettenKategorien;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIDChanging(byte value);
		partial void OnIDChanged();
		partial void OnAngebot_IDChanging(System.Nullable<short> value);
		partial void OnAngebot_IDChanged();
		partial void OnAngebotChanging(string value);
		partial void OnAngebotChanged();
		partial void OnKurzChanging(string value);
		partial void OnKurzChanged();
		partial void Onab2021Changing(bool value);
		partial void Onab2021Changed();
		#endregion

		public HuettenKategorien() {
			// The set is built before OnCreated runs, so partial code in OnCreated can already use
			// it. The two callbacks fire whenever an entity is added to or removed from the set.
			this._MitgliederHuettenKategorien = new EntitySet<MitgliederHuettenKategorien>(new Action<MitgliederHuettenKategorien>(this.attach_MitgliederHuettenKategorien), new Action<MitgliederHuettenKategorien>(this.detach_MitgliederHuettenKategorien));
			OnCreated();
		}
		
		[Column(Storage="_ID", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte ID {
			get {
				return this._ID;
			}
			set {
				// Assigning the current value again returns here without hooks or events, so the
				// row is not marked as changed.
				if ((this._ID != value)) {
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[Column(Storage="_Angebot_ID", DbType="SmallInt")]
		public System.Nullable<short> Angebot_ID {
			get {
				return this._Angebot_ID;
			}
			set {
				// Nullable comparison treats null and null as equal, but null and 5 as different,
				// so clearing a set value still raises both events.
				if ((this._Angebot_ID != value)) {
					this.OnAngebot_IDChanging(value);
					this.SendPropertyChanging();
					this._Angebot_ID = value;
					this.SendPropertyChanged("Angebot_ID");
					this.OnAngebot_IDChanged();
				}
			}
		}
		
		[Column(Storage="_Angebot", DbType="NVarChar(90) NOT NULL", CanBeNull=false)]
		public string Angebot {
			get {
				return this._Angebot;
			}
			set {
				// String inequality compares contents, so assigning an equal but distinct string
				// instance raises no events.
				if ((this._Angebot != value)) {
					this.OnAngebotChanging(value);
					this.SendPropertyChanging();
					this._Angebot = value;
					this.SendPropertyChanged("Angebot");
					this.OnAngebotChanged();
				}
			}
		}
		
		[Column(Storage="_Kurz", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string Kurz {
			get {
				return this._Kurz;
			}
			set {
				if ((this._Kurz != value)) {
					this.OnKurzChanging(value);
					this.SendPropertyChanging();
					this._Kurz = value;
					this.SendPropertyChanged("Kurz");
					this.OnKurzChanged();
				}
			}
		}
		
		[Column(Storage="_ab2021", DbType="Bit NOT NULL")]
		public bool ab2021 {
			get {
				return this._ab2021;
			}
			set {
				if ((this._ab2021 != value)) {
					this.Onab2021Changing(value);
					this.SendPropertyChanging();
					this._ab2021 = value;
					this.SendPropertyChanged("ab2021");
					this.Onab2021Changed();
				}
			}
		}
		
		/// <summary>
		/// Joins this row's ID to the child rows' Angebot_ID column.
		/// </summary>
		[Association(Name="HuettenKategorien_MitgliederHuettenKategorien", Storage="_MitgliederHuettenKategorien", ThisKey="ID", OtherKey="Angebot_ID")]
		public EntitySet<MitgliederHuettenKategorien> MitgliederHuettenKategorien {
			get {
				return this._MitgliederHuettenKategorien;
			}
			set {
				// Assign replaces the contents of the existing set rather than the set itself, so
				// the attach and detach callbacks stay wired.
				this._MitgliederHuettenKategorien.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Announces a change on this parent before pointing the added child back at it.
		/// </summary>
		private void attach_MitgliederHuettenKategorien(MitgliederHuettenKategorien entity) {
			this.SendPropertyChanging();
			entity.HuettenKategorien = this;
		}
		
		private void detach_MitgliederHuettenKategorien(MitgliederHuettenKategorien entity) {
			this.SendPropertyChanging();
			// A removed child loses its back-reference to this parent.
			entity.HuettenKategorien = null;
		}
	}
}
#pragma warning restore 1591
