/*
 * Holds the topic, accommodation and user for the questionnaire view, plus an EditOption that is
 * created on first access.
 */
using JalreRex.PelnoVel.Kategorisierung.MVC.Extentions;
using JalreRex.PelnoVel.Kategorisierung.Service;

namespace JalreRex.PelnoVel.Kategorisierung.MVC.Models.Kategorisierung
{
    public class FragebogenModel
    {
        public FragebogenModel()
        {
        }

        private EditOption optionen;

        /// <summary>
        /// There is no setter, so every caller gets the same lazily created instance and changes it
        /// in place.
        /// </summary>
        public EditOption Option
        {
            get 
            {
                if (this.optionen == null)
                    this.optionen = new EditOption();
                return this.optionen; 
            }
        }

        public string Thema { get; set; }
        public string Unterkunft { get; set; }
        public PelnoVelUser User { get; set; }
    }
}
