/*
 * Defines single-letter theme codes, which OptionenThemaModel turns into titles for the Kernthema
 * passed in by MitgliederModel.
 */
namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public class OptionenThema
    {
        public const string Almhuette = "A";
        public const string Bauernhof = "B";
        public const string Landurlaub = "L";
        public const string Winzer = "W";
        public const string Spezialkonzept = "S";

        public const string AgUnterkunft = "U";
    }
}
