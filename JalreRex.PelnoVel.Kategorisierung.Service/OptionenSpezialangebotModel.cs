/*
 * Turns a special-offer byte code into an image path and a German title, all fixed in the
 * constructor and exposed read-only. Image files are named spez plus the three-digit code; for
 * example, Vitalbauernhof (10) becomes spez010.jpg and 101 becomes spez101.jpg. ImgSrc is
 * root-relative and Source is the same path without the leading slash.
 */
namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public class OptionenSpezialangebotModel
    {
        string src;
        string cSrc;
        string title;

        public OptionenSpezialangebotModel(byte spezialagenbot)
        {
            // Codes 2, 3 and 101 are matched as literal numbers because OptionenSpezialangebot has
            // no constants for them; adding a constant would not change the behaviour here.
            switch (spezialagenbot)
            {
                //Kennzahl aus der Datenbank
                case OptionenSpezialangebot.Biobauernhof:
                    src = "/Images/spez001.jpg";
                    cSrc = "Images/spez001.jpg";
                    title = "Urlaub am Biobauernhof";
                    break;
                case 2:
                    src = "/Images/spez002.jpg";
                    cSrc = "Images/spez002.jpg";
                    title = "Gesundheitsurlaub am Bauernhof";
                    break;
                case 3:
                    src = "/Images/spez003.jpg";
                    cSrc = "Images/spez003.jpg";
                    title = "Urlaub am Weinbauernhof";
                    break;
                case OptionenSpezialangebot.Behindertenfreundlich:
                    src = "/Images/spez004.jpg";
                    cSrc = "Images/spez004.jpg";
                    title = "PelnoVel für Rollstuhlfahrer & Bewegungseingeschränkte";
                    break;
                case OptionenSpezialangebot.Kinderbauernhof:
                    src = "/Images/spez005.jpg";
                    cSrc = "Images/spez005.jpg";
                    title = "Urlaub am Baby und Kinderbauernhof";
                    break;
                case OptionenSpezialangebot.Reiterbauernhof:
                    src = "/Images/spez006.jpg";
                    cSrc = "Images/spez006.jpg";
                    title = "Urlaub am Reiterbauernhof";
                    break;
                case OptionenSpezialangebot.Reitmoeglichkeit:
                    src = "/Images/spez007.jpg";
                    cSrc = "Images/spez007.jpg";
                    title = "Urlaub am Bauernhof mit Reitmöglichkeit";
                    break; 
                case OptionenSpezialangebot.Vitalbauernhof:
                    src = "/Images/spez010.jpg";
                    cSrc = "Images/spez010.jpg";
                    title = "Urlaub am Vitalbauernhof";
                    break; 
                case 101:
                    src = "/Images/spez101.jpg";
                    cSrc = "Images/spez101.jpg";
                    title = "Kräuterbauernhof";
                    break; 
                // Zero uses the same empty image as unknown codes and is set apart only by its
                // title "Kategorisierung".
                case 0:
                    src = "/Images/null.gif";
                    cSrc = "Images/null.gif";
                    title = "Kategorisierung";
                    break;
                // Any other byte, such as 8 or 255, gets "unbekanntes Spezialangebot" instead of
                // an exception, so a bad code can only be spotted by its title or image.
                default:
                    src = "/Images/null.gif";
                    cSrc = "Images/null.gif";
                    title = "unbekanntes Spezialangebot";
                    break;
            }
        }

        public string ImgSrc { get { return src; } }
        public string Source { get { return cSrc; } }
        public string Title { get { return title; } }
    }
}
