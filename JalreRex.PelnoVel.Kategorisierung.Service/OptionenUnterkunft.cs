/*
 * Defines single-letter accommodation codes and derives one of them from the counts of rooms and
 * holiday flats.
 */
namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public class OptionenUnterkunft
    {
        public const string Almhuette = "A";
        public const string Zimmer = "Z";
        public const string FeWo = "F";
        public const string Mischbetrieb = "M";
        public const string AgUnterkunft = "U";

        public static string GetUnterkunft(byte zimmer, byte fewo)
        {
            // A business with both rooms and flats is Mischbetrieb; for example, (0, 2) gives "F"
            // and (3, 0) gives "Z".
            if (fewo > 0 && zimmer > 0)
                return Mischbetrieb;
            if (fewo > 0)
                return FeWo;
            if (zimmer > 0)
                return Zimmer;
            // With both counts at zero the result is also Mischbetrieb, so a business with no
            // units cannot be told apart from a mixed one.
            return Mischbetrieb;
        }
    }
}
