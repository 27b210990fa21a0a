/*
 * Wraps either a Kategorisierung or a Spezialisierung model behind one read-only set of
 * properties, so both kinds fit in a single list. The constructor fixes art, which selects the
 * wrapped model each getter reads; the other model stays null. Getters that exist only for one
 * kind return null, false or a fresh default for the other kind. The AddRange extension methods
 * wrap each element of a source list and append it.
 */
using System;
using System.Collections.Generic;
using JalreRex.PelnoVel.Kategorisierung.Service;

namespace JalreRex.PelnoVel.Client.ViewModel
{
    public class ErmittlungenModel
    {
        /// <summary>
        /// ErmittlungenArt.Kategorisierung (1) or ErmittlungenArt.Spezialisierung (2), set once in
        /// a constructor.
        /// </summary>
        private Byte art;
        private KategorisierungenModel kModel;
        private SpezialisierungenModel sModel;

		public ErmittlungenModel(KategorisierungenModel m) {
            art = ErmittlungenArt.Kategorisierung;
			kModel=m;
            sModel = null;
        }

        public ErmittlungenModel(SpezialisierungenModel m)
        {
            art = ErmittlungenArt.Spezialisierung;
            kModel = null;
            sModel = m;
        }

        public Byte Art { get { return art; } }
        public Boolean IsKategorisierung { get { return art == ErmittlungenArt.Kategorisierung; } }
        public Boolean IsSpezialisierung { get { return art == ErmittlungenArt.Spezialisierung; } }

        public KategorisierungenModel Kategorisierung { get { return kModel; } }
        public SpezialisierungenModel Spezialisierung { get { return sModel; } }

        /// <summary>
        /// False for a Spezialisierung and for a Kategorisierung wrapper built with a null model.
        /// </summary>
        public Boolean PZV
        {
            get 
            {
                if (art == ErmittlungenArt.Kategorisierung
                    && kModel != null)
                    return kModel.PZV;
                return false;
            }
        }

        /// <summary>
        /// Status, Anlage, Kennziffer, Hofname and KategorieModel all follow the same pattern: read
        /// from the model matching art, and return null when art matches neither kind.
        /// </summary>
        public StatusModel Status { 
            get 
            {
                if (art == ErmittlungenArt.Kategorisierung)
                    return kModel.Status;
                if (art == ErmittlungenArt.Spezialisierung)
                    return sModel.Status;
                return null;
            } 
        }

        public OptionenSpezialangebotModel Spezialangebot
        {
            get
            {
                if (art == ErmittlungenArt.Spezialisierung)
                    return sModel.Angebot;
                // A Kategorisierung wrapper gets a new OptionenSpezialangebotModel on every read
                // rather than null.
                return new OptionenSpezialangebotModel(0);
            }
        }

        public String Anlage 
        { 
            get 
            {
                if (art == ErmittlungenArt.Kategorisierung)
                    return kModel.DatumFormated;
                if (art == ErmittlungenArt.Spezialisierung)
                    return sModel.DatumFormated;
                return null;
            } 
        }

        public String Kennziffer { 
            get 
            {
                if (art == ErmittlungenArt.Kategorisierung)
                    return kModel.Kennziffer;
                if (art == ErmittlungenArt.Spezialisierung)
                    return sModel.Kennziffer;
                return null;
            } 
        }

        public String Hofname { 
            get
            {
                if (art == ErmittlungenArt.Kategorisierung)
                    return kModel.Hofname;
                if (art == ErmittlungenArt.Spezialisierung)
                    return sModel.Hofname;
                return null;
            } 
        }

        /// <summary>
        /// Thema and Unterkunft exist only for a Kategorisierung; a Spezialisierung wrapper returns
        /// null for both.
        /// </summary>
        public String Thema
        {
            get
            {
                if (art == ErmittlungenArt.Kategorisierung)
                    return kModel.ThemaTitle;
                return null;
            }
        }

        public String Unterkunft 
        { 
            get
            {
                if (art == ErmittlungenArt.Kategorisierung)
                    return kModel.UnterkunftTitle;
                return null;
            } 
        }

        public OptionenKategorieModel KategorieModel
        {
            get
            {
                if (art == ErmittlungenArt.Kategorisierung)
                    return kModel.KategorieModel;
                if (art == ErmittlungenArt.Spezialisierung)
                    return sModel.KategorieModel;
                return null;
            }
        }

        /// <summary>
        /// Example: for a Kategorisierung with Hofname "X", the title is "Kategorisierung X" when
        /// kModel.Kategorisierung is true and "Beratung X" when it is false; for a Spezialisierung
        /// it is "Spezialisierung X".
        /// </summary>
        public string Title
        {
            get
            {
                if (art == ErmittlungenArt.Kategorisierung)
                    return string.Format("{0} {1}", kModel.Kategorisierung ? "Kategorisierung" : "Beratung", kModel.Hofname);
                if (art == ErmittlungenArt.Spezialisierung)
                    return string.Format("{0} {1}", "Spezialisierung", sModel.Hofname);
                return null;
            }
        }
    }

    /// <summary>
    /// Holds the two kind codes used for art and by FragebogenViewModel.ErmittlungArt, plus the
    /// list helpers.
    /// </summary>
    public static class ErmittlungenArt
    {
        public static Byte Kategorisierung = 1;
        public static Byte Spezialisierung = 2;

        /// <summary>
        /// Appends one wrapper per element in source order, with no duplicate check; an empty
        /// source adds nothing.
        /// </summary>
        public static void AddRange(this List<ErmittlungenModel> lst, List<KategorisierungenModel> kLst)
        {
            foreach (var k in kLst)
                lst.Add(new ErmittlungenModel(k));
        }
        public static void AddRange(this List<ErmittlungenModel> lst, List<SpezialisierungenModel> sLst)
        {
            foreach (var s in sLst)
                lst.Add(new ErmittlungenModel(s));
        }
    }
}
