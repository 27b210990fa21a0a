/*
 * Resolves a category code into an image path and a title for display. Both constructors go
 * through Init, which sets the three fields once; the properties only read them afterwards. The
 * pzv flag swaps the flower images and titles for sun variants, but only for codes "2" to "5".
 */
namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public class OptionenKategorieModel
    {
        string src;
        string cSrc;
        string title;

        /// <summary>
        /// Same as passing pzv false. MitgliederModel uses this form, so a member's KategorieModel
        /// always shows flowers rather than suns.
        /// </summary>
        public OptionenKategorieModel(string kategorie)
        {
            Init(kategorie, false);
        }

        public OptionenKategorieModel(string kategorie, bool pzv)
        {
            Init(kategorie, pzv);
        }
        
        private void Init(string kategorie, bool pzv)
        {
            // A null kategorie matches no string case and reaches default, so it is shown as
            // "Keine Kategorie".
            switch (kategorie)
            {
                case OptionenKategorie.KeineKategorie:
                    src = "/Images/null.gif";
                    cSrc = "Images/null.gif";
                    title = "Keine Kategorie";
                    break;
                case OptionenKategorie.KnichtErreicht:
                    src = "/Images/cross20.png";
                    cSrc = "Images/cross20.png";
                    title = "Keine Kategorie erreicht";
                    break;
                case OptionenKategorie.K2Blumen:
                    // The break inside the if branch is what stops the sun assignments below from
                    // overwriting the flower values. For example, ("3", true) ends with
                    // SONNE3B20.gif and "3 Sonnen", while ("3", false) keeps BLUME3A20.gif and "3
                    // Blumen".
                    if (!pzv)
                    {
                        src = "/Images/BLUME2A20.gif";
                        cSrc = "Images/BLUME2A20.gif";
                        title = "2 Blumen";
                        break;
                    }
                    src = "/Images/SONNE2B20.gif";
                    cSrc = "Images/SONNE2B20.gif";
                    title = "2 Sonnen";
                    break;
                case OptionenKategorie.K3Blumen:
                    if (!pzv)
                    {
                        src = "/Images/BLUME3A20.gif";
                        cSrc = "Images/BLUME3A20.gif";
                        title = "3 Blumen";
                        break;
                    }
                    src = "/Images/SONNE3B20.gif";
                    cSrc = "Images/SONNE3B20.gif";
                    title = "3 Sonnen";
                    break;

                case OptionenKategorie.K4Blumen:
                    if (!pzv)
                    {
                        src = "/Images/BLUME4A20.gif";
                        cSrc = "Images/BLUME4A20.gif";
                        title = "4 Blumen";
                        break;
                    }
                    src = "/Images/SONNE4B20.gif";
                    cSrc = "Images/SONNE4B20.gif";
                    title = "4 Sonnen";
                    break;

                case OptionenKategorie.K5Blumen:
                    if (!pzv)
                    {
                        src = "/Images/BLUME5A20.gif";
                        cSrc = "Images/BLUME5A20.gif";
                        title = "5 Blumen";
                        break;
                    }
                    src = "/Images/SONNE5B20.gif";
                    cSrc = "Images/SONNE5B20.gif";
                    title = "5 Sonnen";
                    break;
                // The hut codes and the unusual-accommodation code ignore pzv and give the same
                // result either way.
                case OptionenKategorie.KPremiumhütte:
                    src = "/Images/HUETTEP20.gif";
                    cSrc = "Images/HUETTEP20.gif";
                    title = "Premiumhütte";
                    break;
                case OptionenKategorie.KAlmhütte:
                    src = "/Images/HUETTE20.gif";
                    cSrc = "Images/HUETTE20.gif";
                    title = "Almhütte";
                    break;
                case OptionenKategorie.KAgUnterkunft:
                    src = "/Images/AgUnterkunft.png";
                    cSrc = "Images/AgUnterkunft.png";
                    title = "Außergewöhnliche Unterkunft";
                    break;
                // Unknown codes such as "6", and null, get exactly the values of KeineKategorie,
                // so the display cannot tell them apart from "0".
                default:
                    src = "/Images/null.gif";
                    cSrc = "Images/null.gif";
                    title = "Keine Kategorie";
                    break;
            }
        }

        /// <summary>
        /// ImgSrc has a leading slash and resolves from the site root, while Source is the same
        /// file relative to the current path; choose the one that fits where the markup is
        /// rendered.
        /// </summary>
        public string ImgSrc { get { return src; } }
        public string Source { get { return cSrc; } }
        public string Title { get { return title; } }
    }
}
