/*
 * Maps one row of dbo.Fragen to a LINQ to SQL entity: a question with its numbering (Nr, Sub1,
 * Sub2), text, weight and bit flags. The numbering fields feed several display-number formats and
 * a numeric sort key, chosen through FrageNr and Index. Three parent links (questionnaire, group,
 * subgroup) share the key columns FragebogenID, Nr and Sub1, and the parent setters copy those
 * keys in, so once a parent is loaded or assigned, those columns can only change through the
 * parent. Each setter raises PropertyChanging before and PropertyChanged after the write. The
 * attach and detach callbacks keep the back reference on each child in step with the three child
 * collections.
 */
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
	/// The class implements both notification interfaces because every column and association
	/// setter reports its changes through them.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Fragen")]
	public class Fragen : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance is created once and passed for every PropertyChanging event from
		/// every instance, so no new argument object is made per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _FrageID;
		
		private System.Nullable<System.Guid> _FragebogenID;
		
		private System.Nullable<int> _Nr;
		
		private System.Nullable<byte> _Sub1;
		
		private System.Nullable<byte> _Sub2;
		
		private string _Frage;
		
		private string _Kurz;
		
		private System.Nullable<byte> _Gewicht;
		
		private bool _Bauernhof;
		
		private bool _Landhof;
		
		private bool _Winzer;
		
		private bool _Spezialkonzept;
		
		private bool _Zimmer;
		
		private bool _Fewo;
		
		private bool _Mischbetrieb;
		
		private bool _Optional;
		
		private bool _KO_K5;
		
		private System.Nullable<int> _Spezial;
		
		/// <summary>
		/// The three child collections are filled through the callbacks wired in the constructor,
		/// so adding or removing an item also sets or clears that item's Fragen reference.
		/// </summary>
		private EntitySet<FragenBewertung> _FragenBewertung;
		
		private EntitySet<KategorisierungPunkte> _KategorisierungPunkte;
		
		private EntitySet<SpezialisierungPunkte> _SpezialisierungPunkte;
		
		/// <summary>
		/// The group link uses the composite key FragebogenID plus Nr, and the subgroup link below
		/// adds Sub1, so these references and the plain key fields describe the same columns.
		/// </summary>
		private EntityRef<FrageGruppen> _FrageGruppen;

		private EntityRef<FrageUntergruppen> _FrageUntergruppen;
		
		private EntityRef<Fragebogen> _Fragebogen;

		string FrageNrA
		{
			get
			{
				if (this.Sub2.HasValue)
				{
					// a two-digit Sub2 is split into two levels, e.g. 1.2.3.3.
					if (this.Sub2 > 9)
					{
						// Integer division gives the tens digit and the subtraction gives the
						// units digit, so Sub2 = 40 yields x = 4 and y = 0.
						int x = ((int)this.Sub2) / 10;
						int y = ((int)this.Sub2) - x * 10;
						// A zero units digit drops the fourth level, so Nr 1, Sub1 2, Sub2 40
						// gives "1.2.4." rather than "1.2.4.0.".
						if (y == 0)
							return string.Format("{0}.{1}.{2}.", Nr, Sub1, x);
						return string.Format("{0}.{1}.{2}.{3}.", Nr, Sub1, x, y);
					}
					return string.Format("{0}.{1}.{2}.", Nr, Sub1, Sub2);
				}
				return string.Format("{0}.{1}.", Nr, Sub1);
			}
		}

		/// <summary>
		/// Unlike FrageNrA, Sub2 is printed whole even above 9, so Nr 1, Sub1 2, Sub2 33 gives
		/// "1.2.33.".
		/// </summary>
		string FrageNrB
		{
			get
			{
				if (this.Sub2.HasValue)
					return string.Format("{0}.{1}.{2}.", Nr, Sub1, Sub2);
				return string.Format("{0}.{1}.", Nr, Sub1);
			}
		}
		
		string FrageNrExt
		{
			get
			{
				// A Nr of exactly 0 is left out of the number, so Nr 0, Sub1 4, Sub2 null gives
				// "4.". A null Nr is not equal to 0 and falls through to the full format, where
				// string.Format prints it as nothing, giving ".4.".
				if (this.Nr== 0)
				{
					if (this.Sub2.HasValue)
					{
						// a two-digit Sub2 is split into two levels, e.g. 1.2.3.3.
						if (this.Sub2 > 9)
						{
							// The same digit split as in FrageNrA, but without the Nr level: Nr 0,
							// Sub1 4, Sub2 27 gives "4.2.7.".
							int x = ((int)this.Sub2) / 10;
							int y = ((int)this.Sub2) - x * 10;
							if (y == 0)
								return string.Format("{0}.{1}.", Sub1, x);
							return string.Format("{0}.{1}.{2}.", Sub1, x, y);
						}
						return string.Format("{0}.{1}.", Sub1, Sub2);
					}
					return string.Format("{0}.", Sub1);
				}
				if (this.Sub2.HasValue)
				{
					// a two-digit Sub2 is split into two levels, e.g. 1.2.3.3.
					if (this.Sub2 > 9)
					{
						int x = ((int)this.Sub2) / 10;
						int y = ((int)this.Sub2) - x * 10;
						if (y == 0)
							return string.Format("{0}.{1}.{2}.", Nr, Sub1, x);
						return string.Format("{0}.{1}.{2}.{3}.", Nr, Sub1, x, y);
					}
					return string.Format("{0}.{1}.{2}.", Nr, Sub1, Sub2);
				}
				return string.Format("{0}.{1}.", Nr, Sub1);
			}
		}
		/// <summary>
		/// Follows the Nr == 0 rule of FrageNrExt but never splits Sub2, so Nr 0, Sub1 4, Sub2 27
		/// gives "4.27.".
		/// </summary>
		string FrageNrStd
		{
			get
			{
				if (this.Nr == 0)
				{
					if (this.Sub2.HasValue)
						return string.Format("{0}.{1}.", Sub1, Sub2);
					return string.Format("{0}.", Sub1);
				}
				if (this.Sub2.HasValue)
					return string.Format("{0}.{1}.{2}.", Nr, Sub1, Sub2);
				return string.Format("{0}.{1}.", Nr, Sub1);
			}
		}
		/// <summary>
		/// Only the value 1 selects the split-digit format; every other value, including 0 and
		/// negatives, gets the standard format.
		/// </summary>
		public string FrageNr(int fbSystem)
		{
			if (fbSystem == 1)
				return this.FrageNrExt;
			return FrageNrStd;
		}
		public int Index
		{
			get
			{
				// The explicit casts throw InvalidOperationException when Nr or Sub1 is null. A
				// missing Sub2 counts as 0. Example: Nr 2, Sub1 3, Sub2 15 gives 20000 + 300 + 15
				// = 20315.
				int index = (int)this.Nr * 10000 + (int)this.Sub1 * 100;
				return index + (int)(Sub2.HasValue ? this.Sub2 : 0);
			}
		}

		public Fragen()
		{
			// Each collection receives this instance's attach and detach methods, so the link from
			// the child back to this question is set whenever the collection changes.
			this._FragenBewertung = new EntitySet<FragenBewertung>(new Action<FragenBewertung>(this.attach_FragenBewertung), new Action<FragenBewertung>(this.detach_FragenBewertung));
			this._KategorisierungPunkte = new EntitySet<KategorisierungPunkte>(new Action<KategorisierungPunkte>(this.attach_KategorisierungPunkte), new Action<KategorisierungPunkte>(this.detach_KategorisierungPunkte));
			this._SpezialisierungPunkte = new EntitySet<SpezialisierungPunkte>(new Action<SpezialisierungPunkte>(this.attach_SpezialisierungPunkte), new Action<SpezialisierungPunkte>(this.detach_SpezialisierungPunkte));
			// Empty references start with HasLoadedOrAssignedValue false, so the key setters below
			// accept values until a parent is loaded or assigned.
			this._FrageGruppen = default(EntityRef<FrageGruppen>);
			this._FrageUntergruppen = default(EntityRef<FrageUntergruppen>);
			this._Fragebogen = default(EntityRef<Fragebogen>);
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
					this.SendPropertyChanging();
					this._FrageID = value;
					this.SendPropertyChanged("FrageID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FragebogenID", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> FragebogenID
		{
			get
			{
				return this._FragebogenID;
			}
			set
			{
				if ((this._FragebogenID != value))
				{
					// FragebogenID is part of the key of all three parent links. Once any of them
					// holds a value, a direct change would contradict it, so the change must go
					// through the parent property instead.
					if (this._FrageGruppen.HasLoadedOrAssignedValue || this._FrageUntergruppen.HasLoadedOrAssignedValue || this._Fragebogen.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FragebogenID = value;
					this.SendPropertyChanged("FragebogenID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nr", DbType="Int")]
		public System.Nullable<int> Nr
		{
			get
			{
				return this._Nr;
			}
			set
			{
				if ((this._Nr != value))
				{
					// Nr belongs to the group and subgroup keys but not to the questionnaire key,
					// so only those two references block a direct change.
					if (this._FrageGruppen.HasLoadedOrAssignedValue || this._FrageUntergruppen.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Nr = value;
					this.SendPropertyChanged("Nr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sub1", DbType="TinyInt")]
		public System.Nullable<byte> Sub1
		{
			get
			{
				return this._Sub1;
			}
			set
			{
				if ((this._Sub1 != value))
				{
					// Sub1 appears only in the subgroup key. Sub2 below is in no association key
					// and has no such check.
					if (this._FrageUntergruppen.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Sub1 = value;
					this.SendPropertyChanged("Sub1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sub2", DbType="TinyInt")]
		public System.Nullable<byte> Sub2
		{
			get
			{
				return this._Sub2;
			}
			set
			{
				if ((this._Sub2 != value))
				{
					this.SendPropertyChanging();
					this._Sub2 = value;
					this.SendPropertyChanged("Sub2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Frage", DbType="NVarChar(MAX)")]
		public string Frage
		{
			get
			{
				return this._Frage;
			}
			set
			{
				if ((this._Frage != value))
				{
					this.SendPropertyChanging();
					this._Frage = value;
					this.SendPropertyChanged("Frage");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Kurz", DbType="NVarChar(250)")]
		public string Kurz
		{
			get
			{
				return this._Kurz;
			}
			set
			{
				if ((this._Kurz != value))
				{
					this.SendPropertyChanging();
					this._Kurz = value;
					this.SendPropertyChanged("Kurz");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Gewicht", DbType="TinyInt")]
		public System.Nullable<byte> Gewicht
		{
			get
			{
				return this._Gewicht;
			}
			set
			{
				if ((this._Gewicht != value))
				{
					this.SendPropertyChanging();
					this._Gewicht = value;
					this.SendPropertyChanged("Gewicht");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bauernhof", DbType="Bit NOT NULL")]
		public bool Bauernhof
		{
			get
			{
				return this._Bauernhof;
			}
			set
			{
				if ((this._Bauernhof != value))
				{
					this.SendPropertyChanging();
					this._Bauernhof = value;
					this.SendPropertyChanged("Bauernhof");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Landhof", DbType="Bit NOT NULL")]
		public bool Landhof
		{
			get
			{
				return this._Landhof;
			}
			set
			{
				if ((this._Landhof != value))
				{
					this.SendPropertyChanging();
					this._Landhof = value;
					this.SendPropertyChanged("Landhof");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Winzer", DbType="Bit NOT NULL")]
		public bool Winzer
		{
			get
			{
				return this._Winzer;
			}
			set
			{
				if ((this._Winzer != value))
				{
					this.SendPropertyChanging();
					this._Winzer = value;
					this.SendPropertyChanged("Winzer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Spezialkonzept", DbType="Bit NOT NULL")]
		public bool Spezialkonzept
		{
			get
			{
				return this._Spezialkonzept;
			}
			set
			{
				if ((this._Spezialkonzept != value))
				{
					this.SendPropertyChanging();
					this._Spezialkonzept = value;
					this.SendPropertyChanged("Spezialkonzept");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Zimmer", DbType="Bit NOT NULL")]
		public bool Zimmer
		{
			get
			{
				return this._Zimmer;
			}
			set
			{
				if ((this._Zimmer != value))
				{
					this.SendPropertyChanging();
					this._Zimmer = value;
					this.SendPropertyChanged("Zimmer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fewo", DbType="Bit NOT NULL")]
		public bool Fewo
		{
			get
			{
				return this._Fewo;
			}
			set
			{
				if ((this._Fewo != value))
				{
					this.SendPropertyChanging();
					this._Fewo = value;
					this.SendPropertyChanged("Fewo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Mischbetrieb", DbType="Bit NOT NULL")]
		public bool Mischbetrieb
		{
			get
			{
				return this._Mischbetrieb;
			}
			set
			{
				if ((this._Mischbetrieb != value))
				{
					this.SendPropertyChanging();
					this._Mischbetrieb = value;
					this.SendPropertyChanged("Mischbetrieb");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Optional", DbType="Bit NOT NULL")]
		public bool Optional
		{
			get
			{
				return this._Optional;
			}
			set
			{
				if ((this._Optional != value))
				{
					this.SendPropertyChanging();
					this._Optional = value;
					this.SendPropertyChanged("Optional");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KO_K5", DbType="Bit NOT NULL")]
		public bool KO_K5
		{
			get
			{
				return this._KO_K5;
			}
			set
			{
				if ((this._KO_K5 != value))
				{
					this.SendPropertyChanging();
					this._KO_K5 = value;
					this.SendPropertyChanged("KO_K5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Spezial", DbType="Int")]
		public System.Nullable<int> Spezial
		{
			get
			{
				return this._Spezial;
			}
			set
			{
				if ((this._Spezial != value))
				{
					this.SendPropertyChanging();
					this._Spezial = value;
					this.SendPropertyChanged("Spezial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Fragen_FragenBewertung", Storage="_FragenBewertung", ThisKey="FrageID", OtherKey="FrageID")]
		public EntitySet<FragenBewertung> FragenBewertung
		{
			get
			{
				return this._FragenBewertung;
			}
			set
			{
				// Assign replaces the set's contents, and the add and remove callbacks run for the
				// affected items.
				this._FragenBewertung.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Fragen_KategorisierungPunkte", Storage="_KategorisierungPunkte", ThisKey="FrageID", OtherKey="FrageID")]
		public EntitySet<KategorisierungPunkte> KategorisierungPunkte
		{
			get
			{
				return this._KategorisierungPunkte;
			}
			set
			{
				this._KategorisierungPunkte.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Fragen_SpezialisierungPunkte", Storage="_SpezialisierungPunkte", ThisKey="FrageID", OtherKey="FrageID")]
		public EntitySet<SpezialisierungPunkte> SpezialisierungPunkte
		{
			get
			{
				return this._SpezialisierungPunkte;
			}
			set
			{
				this._SpezialisierungPunkte.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FrageGruppen_Fragen", Storage="_FrageGruppen", ThisKey="FragebogenID,Nr", OtherKey="FragebogenID,Nr", IsForeignKey=true)]
		public FrageGruppen FrageGruppen
		{
			get
			{
				return this._FrageGruppen.Entity;
			}
			set
			{
				FrageGruppen previousValue = this._FrageGruppen.Entity;
				// The body also runs when the same object is assigned before the reference was
				// ever loaded or assigned, so the first assignment always marks the link as set.
				if (((previousValue != value) 
							|| (this._FrageGruppen.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The link is cleared before the entity is removed from the old group's
						// collection, so any back-reference update started by that removal sees no
						// current parent.
						this._FrageGruppen.Entity = null;
						previousValue.Fragen.Remove(this);
					}
					this._FrageGruppen.Entity = value;
					if ((value != null))
					{
						value.Fragen.Add(this);
						// The keys are written straight to the backing fields, skipping the checks
						// and notifications in the FragebogenID and Nr setters, which would throw
						// here because the reference now holds a value.
						this._FragebogenID = value.FragebogenID;
						this._Nr = value.Nr;
					}
					else
					{
						// Setting the group to null clears both FragebogenID and Nr, even though
						// FragebogenID is also the key of the questionnaire link.
						this._FragebogenID = default(Nullable<System.Guid>);
						this._Nr = default(Nullable<int>);
					}
					this.SendPropertyChanged("FrageGruppen");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FrageUntergruppen_Fragen", Storage="_FrageUntergruppen", ThisKey="FragebogenID,Nr,Sub1", OtherKey="FragebogenID,Nr,Sub1", IsForeignKey=true)]
		public FrageUntergruppen FrageUntergruppen
		{
			get
			{
				return this._FrageUntergruppen.Entity;
			}
			set
			{
				FrageUntergruppen previousValue = this._FrageUntergruppen.Entity;
				if (((previousValue != value) 
							|| (this._FrageUntergruppen.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FrageUntergruppen.Entity = null;
						previousValue.Fragen.Remove(this);
					}
					this._FrageUntergruppen.Entity = value;
					if ((value != null))
					{
						value.Fragen.Add(this);
						// The subgroup carries the full three-part key, so it overwrites
						// FragebogenID, Nr and Sub1, including the two values the group link also
						// uses.
						this._FragebogenID = value.FragebogenID;
						this._Nr = value.Nr;
						this._Sub1 = value.Sub1;
					}
					else
					{
						// Clearing the subgroup resets all three key fields to null.
						this._FragebogenID = default(Nullable<System.Guid>);
						this._Nr = default(Nullable<int>);
						this._Sub1 = default(Nullable<byte>);
					}
					this.SendPropertyChanged("FrageUntergruppen");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Fragebogen_Fragen", Storage="_Fragebogen", ThisKey="FragebogenID", OtherKey="FragebogenID", IsForeignKey=true)]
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
						previousValue.Fragen.Remove(this);
					}
					this._Fragebogen.Entity = value;
					if ((value != null))
					{
						value.Fragen.Add(this);
						// Only FragebogenID is copied, since that is the whole key of this link.
						// Nr and Sub1 stay unchanged.
						this._FragebogenID = value.FragebogenID;
					}
					else
					{
						this._FragebogenID = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("Fragebogen");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// It is called before each write, so a listener tracking changes sees the old state. It is
		/// virtual so subclasses can change how the event is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, a new argument object carrying the property name is made for
		/// every call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		#region Attachment handlers
		/// <summary>
		/// The EntitySet calls this when an item is added. Setting the item's Fragen property to
		/// this question makes both sides of the link agree.
		/// </summary>
		private void attach_FragenBewertung(FragenBewertung entity)
		{
			this.SendPropertyChanging();
			entity.Fragen = this;
		}
		
		/// <summary>
		/// The EntitySet calls this when an item is removed. It clears the item's reference to its
		/// question and raises the changing event on this question first.
		/// </summary>
		private void detach_FragenBewertung(FragenBewertung entity)
		{
			this.SendPropertyChanging();
			entity.Fragen = null;
		}
		
		/// <summary>
		/// Same pairing as for FragenBewertung, applied to the KategorisierungPunkte collection.
		/// </summary>
		private void attach_KategorisierungPunkte(KategorisierungPunkte entity)
		{
			this.SendPropertyChanging();
			entity.Fragen = this;
		}
		
		private void detach_KategorisierungPunkte(KategorisierungPunkte entity)
		{
			this.SendPropertyChanging();
			entity.Fragen = null;
		}
		
		/// <summary>
		/// Same pairing again, for SpezialisierungPunkte, whose add and remove both pass through
		/// these two handlers.
		/// </summary>
		private void attach_SpezialisierungPunkte(SpezialisierungPunkte entity)
		{
			this.SendPropertyChanging();
			entity.Fragen = this;
		}
		
		private void detach_SpezialisierungPunkte(SpezialisierungPunkte entity)
		{
			this.SendPropertyChanging();
			entity.Fragen = null;
		}
		#endregion
	}
}
#pragma warning restore 1591
