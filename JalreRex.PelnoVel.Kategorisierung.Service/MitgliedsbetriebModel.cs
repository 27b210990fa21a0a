/*
 * Extends a question model with a member's Spezialisierungen record and its member number, and can
 * be filled from an existing FrageModel.
 */
using System.Reflection;

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public class MitgliedsbetriebModel :  FrageModel
    {

        public MitgliedsbetriebModel() { }

        /// <summary>
        /// Copies the value of each writable public instance property of fm onto this object by
        /// reflection, and skips null values so that the defaults here stay.
        /// </summary>
        public MitgliedsbetriebModel(FrageModel fm) {
            foreach (PropertyInfo propert in fm.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)) {
                if (propert.CanWrite) { 
                    var x = propert.GetValue(fm, null);
                    if (x != null) {
                        propert.SetValue(this, x, null);
                    }
                }
            }
        }

        public Spezialisierungen Spezialisierung { get; set; }

        public string MitgliedsNr {
            get {
                if (Spezialisierung == null) {
                    return null;
                }
                return Spezialisierung.MitgliedsNr;
            }
        }

    }
}
