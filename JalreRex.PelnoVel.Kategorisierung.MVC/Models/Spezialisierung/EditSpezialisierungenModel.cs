/*
 * Adds, on top of SpezialisierungenModel, the state the edit page needs: the member, the edit
 * permission, a lazily created EditOption, and a close rule. The inherited Spezialisierung flag
 * picks the German page, report, close and delete captions. When the flag is true the captions
 * read "Spezialisierung", otherwise "Beratung".
 */
using JalreRex.PelnoVel.Kategorisierung.MVC.Extentions;
using JalreRex.PelnoVel.Kategorisierung.Service;

namespace JalreRex.PelnoVel.Kategorisierung.MVC.Models.Spezialisierung
{
    public class EditSpezialisierungenModel : SpezialisierungenModel
    {
        public EditSpezialisierungenModel(Service.Spezialisierungen v)
            : base(v) { }

        public MitgliederModel Mitglied { get; set; }

        public bool AllowEdit { get; set; }

        /// <summary>
        /// Closing is offered only while the status is not ready and Ergebnis is non-empty. An
        /// empty string counts as no result.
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
                // Created on first read, so a view never sees null here.
                if (this.optionen == null)
                    this.optionen = new EditOption();
                return this.optionen; 
            }
            set { this.optionen = value; }
        }
        /// <summary>
        /// The same record type serves both specialisation and consultation; only the wording
        /// changes.
        /// </summary>
        public string Title
        {
            get 
            {
                if (this.Spezialisierung)
                    return "Spezialisierung bearbeiten";
                else
                    return "Beratung bearbeiten";
            }
        }
        
        public string ReportTitle
        {
            get 
            {
                if (this.Spezialisierung)
                    return "Spezialisierung (PDF)";
                else
                    return "Beratung (PDF)";
            }
        }
        
        public string CloseTitle
        {
            get 
            {
                if (this.Spezialisierung)
                    return "Spezialisierung abschließen";
                else
                    return "Beratung abschließen";
            }
        }

        public string DeleteTitle
        {
            get 
            {
                if (this.Spezialisierung)
                    return "Spezialisierung löschen";
                else
                    return "Beratung löschen";
            }
        }
    }
}
