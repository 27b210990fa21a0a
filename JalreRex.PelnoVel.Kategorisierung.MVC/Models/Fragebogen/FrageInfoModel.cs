/*
 * Flattens one Kategorisierungen record into read-only values for the questionnaire view: category
 * options, Kennziffer and Hofname.
 */
using JalreRex.PelnoVel.Kategorisierung.Service;
using System.Web;

namespace JalreRex.PelnoVel.Kategorisierung.MVC.Models.Fragebogen
{
    public class FrageInfoModel
    {
        public FrageInfoModel(Kategorisierungen k)
        {
            // Reads k.Kategorie directly, so k must not be null.
            KategorieModel = new OptionenKategorieModel(k.Kategorie);
            Kennziffer = k.Kennziffer;
            Hofname = k.Hofname;
        }
        public OptionenKategorieModel KategorieModel { get; private set; }
        public string Kennziffer { get; private set; }
        public string Hofname { get; private set; }
    }
}
