/*
 * Maps an accommodation code to a short Title and a longer Report label, both fixed in the
 * constructor.
 */
namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public class OptionenUnterkunftModel
    {
        string title;
        string report;

        public OptionenUnterkunftModel(string unterkunft)
        {
            // Each code that GetUnterkunft can return (Z, F, M) has a case here. There is no
            // default, so null or an unknown code leaves both Title and Report null.
            switch (unterkunft)
            {
                case OptionenUnterkunft.Almhuette:
                    title = "Almhütte";
                    report = "Almhütte";
                    break;
                case OptionenUnterkunft.FeWo:
                    title = "FeWo";
                    report = "Ferienwohnungen";
                    break;
                case OptionenUnterkunft.Mischbetrieb:
                    title = "Mischbetrieb";
                    // Report spells out the mixed type as rooms plus holiday flats or houses,
                    // while Title keeps the short word.
                    report = "Zimmer u. FeWo/FeHaus";
                    break;
                case OptionenUnterkunft.Zimmer:
                    title = "Zimmer";
                    report = "Zimmer";
                    break;
                case OptionenUnterkunft.AgUnterkunft:
                    title = "Unterkunft";
                    report = "Unterkunft";
                    break;
            }
        }
        public string Title { get { return title; } }
        public string Report { get { return report; } }
    }
}
