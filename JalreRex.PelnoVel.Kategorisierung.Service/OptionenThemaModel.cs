/*
 * Maps a theme letter to a short German title once, in the constructor, and exposes it through
 * Title.
 */
namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public class OptionenThemaModel
    {
        string title;
        public OptionenThemaModel(string thema)
        {
            // There is no default branch, so null or an unlisted letter such as "X" leaves title
            // null and callers showing Title must handle that.
            switch (thema)
            {

                case OptionenThema.Winzer:
                    title = "Winzerhof";
                    break;
                case OptionenThema.Spezialkonzept:
                    title = "Spezialkonzept";
                    break;
                case OptionenThema.Landurlaub:
                    title = "Landhof";
                    break;
                case OptionenThema.Bauernhof:
                    title = "Bauernhof";
                    break;
                case OptionenThema.Almhuette:
                    title = "Almhuette";
                    break;
                case OptionenThema.AgUnterkunft:
                    title = "Außergewöhnl.";
                    break;
            }
        }
        public string Title { get { return title; } }
    }
}
