/*
 * Extends KategorisierungenModel with editing state: the member, the edit permission, a lazily
 * created EditOption, and a derived rule for whether the record can be closed.
 */
using JalreRex.PelnoVel.Kategorisierung.MVC.Extentions;
using JalreRex.PelnoVel.Kategorisierung.Service;

namespace JalreRex.PelnoVel.Kategorisierung.MVC.Models.Kategorisierung
{
    public class EditKategorisierungenModel : KategorisierungenModel
    {
        public EditKategorisierungenModel(Service.Kategorisierungen v)
            : base(v) {}

        public MitgliederModel Mitglied { get; set; }

        public bool AllowEdit { get; set; }

        /// <summary>
        /// Closing is offered only while the status is not ready and a result text exists. For
        /// example, IsReady false with Ergebnis "ok" gives true, and IsReady true gives false
        /// whatever the result.
        /// </summary>
        public bool AllowClose
        {
            get
            {
                if (this.Status.IsReady)
                    return false;
                else
                    return !string.IsNullOrEmpty(this.Ergebnis);
            }
        }
        
        private EditOption optionen;

        public EditOption Option
        {
            get 
            {
                // Created on first read, so views never get null even if nothing was ever
                // assigned.
                if (this.optionen == null)
                    this.optionen = new EditOption();
                return this.optionen; 
            }
            set { this.optionen = value; }
        }
    }
}
