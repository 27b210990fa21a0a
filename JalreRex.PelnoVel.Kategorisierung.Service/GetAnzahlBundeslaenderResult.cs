/*
 * Holds one result row with a single nullable Int column, Anzahl, which is null when the database
 * returns NULL; it raises no change notifications.
 */
namespace JalreRex.PelnoVel.Kategorisierung.Service {
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using System.ComponentModel;
	using System;

	public class GetAnzahlBundeslaenderResult {
		
		private System.Nullable<int> _Anzahl;
		
		public GetAnzahlBundeslaenderResult() {
		}
		
		[Column(Storage="_Anzahl", DbType="Int")]
		public System.Nullable<int> Anzahl {
			get {
				return this._Anzahl;
			}
			set {
				if ((this._Anzahl != value)) {
					this._Anzahl = value;
				}
			}
		}
	}
}
