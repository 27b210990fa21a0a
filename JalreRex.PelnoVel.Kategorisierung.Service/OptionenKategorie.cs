/*
 * Defines the string category codes and turns them into long German labels (Kategorie) or short
 * markers (Kurz). In both methods a code that matches no case is returned unchanged rather than
 * rejected.
 */
using System;

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public class OptionenKategorie
    {
        public const string KeineKategorie = "0";
	    public const string KnichtErreicht = "1";

        #region Blumen
        public const string K2Blumen = "2";

        public const string K3Blumen = "3";

        public const string K4Blumen = "4";

        public const string K5Blumen = "5";

        #endregion

        public const string KPremiumhütte = "8";
	    
        public const string KAlmhütte = "9";

        public const string KAgUnterkunft = "7";

        public static string Kategorie(string kat)
        {
            if (kat == null) return null;
            switch (kat)
            {
                case KnichtErreicht:
                    return "ungenügend";
                // K2Blumen falls through to the shared branch, so "2" to "5" build the label from
                // the code itself; for example, "4" gives "4 Blumen".
                case K2Blumen:
                    
                case K3Blumen:
                case K4Blumen:
                case K5Blumen:
                    return String.Format("{0} Blumen", kat);
				case KAgUnterkunft:
					return "Ag Unterkunft";
				case KPremiumhütte:
					return "Premiumhütte";
				case KAlmhütte:
					return "Almhütte";
                default:
                    // KeineKategorie ("0") has no case of its own, so it comes back as "0".
                    return kat;
            }
        }

        public static string Kurz(string kat)
        {
            if (kat == null) return null;
            switch (kat)
            {
                case KnichtErreicht:
                    // The letters here (X, P, A) match OptionenBewertung.Kurz for the same
                    // meanings, and "2" to "5" and "0" return themselves.
                    return "X";
                case KAgUnterkunft:
                    return "U";
                case KPremiumhütte:
                    return "P";
                case KAlmhütte:
                    return "A";
                default:
                    return kat;
            }
        }
        
    }
}
