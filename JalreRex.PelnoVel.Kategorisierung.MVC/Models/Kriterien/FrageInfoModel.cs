/*
 * Flattens one Spezialisierungen record into read-only values for the criteria view: category
 * options, Kennziffer and Hofname.
 */
using JalreRex.PelnoVel.Kategorisierung.Service;
using System.Web;

namespace JalreRex.PelnoVel.Kategorisierung.MVC.Models.Kriterien
{
    public class FrageInfoModel
    {
        public FrageInfoModel(Spezialisierungen s)
        {
            // Reads s.Kategorie directly, so s must not be null.
            KategorieModel = new OptionenKategorieModel(s.Kategorie);
            Kennziffer = s.Kennziffer;
            Hofname = s.Hofname;
        }
        public OptionenKategorieModel KategorieModel { get; private set; }
        public string Kennziffer { get; private set; }
        public string Hofname { get; private set; }
    }
}
