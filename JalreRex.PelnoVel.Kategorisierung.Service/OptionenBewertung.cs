/*
 * Maps byte rating codes from the database to German words (Bewertung) and to one-character short
 * forms (Kurz). Codes 1 to 5 form the quality scale, and 8 and 9 mark hut types. Code 99 is known
 * only to Kurz.
 */
namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public class OptionenBewertung
    {

        public const byte Ungenuegend = 1;

        /// <summary>
        /// ein Blume
        /// </summary>
        public const byte Zufriedenstellend = 2;
        /// <summary>
        /// zwei bzw. drei Blumen
        /// </summary>
        public const byte Gut = 3;

        /// <summary>
        /// vier Blumen = 1.Quali.Stufe
        /// </summary>
        public const byte SehrGut = 4;
        /// <summary>
        /// fünf Blumen = Herausragend
        /// </summary>
        public const byte Herausragend = 5;

        /// <summary>
        /// Premiumhütte
        /// </summary>
        public const byte Premiumhuette = 8;

        /// <summary>
        /// Almhütte
        /// </summary>
        public const byte Almhuette = 9;

        /// <summary>
        /// Außergewöhnliche Unterkunft, AgUnterkunft
        /// </summary>
        public const byte Erfuellt = 99;

        /// <summary>
        /// Bewertung
        /// </summary>
        /// <param name="bew">Bewertung aus Datenbank</param>
        /// <returns></returns>
        public static string Bewertung(byte bew)
        {
            // Erfuellt (99) has no case here, so it returns null like every other unlisted byte.
            // Herausragend yields "ausgezeichnet" rather than a word matching its constant name.
            switch (bew)
            {
                case Ungenuegend:
                    return "ungenügend";
                case Zufriedenstellend:
                    return "zufriedenstellend";
                case Gut:
                    return "gut";
                case SehrGut:
                    return "sehr gut";
                case Herausragend:
                    return "ausgezeichnet";

                case Premiumhuette:
                    return "Premiumhütte";

                case Almhuette:
                    return "Almhütte";

            }
            return null;
        }

        public static string Kurz(byte? bew)
        {
            // The null check must come before the switch because reading bew.Value on a null byte?
            // would throw.
            if (bew == null)
                return null;
            switch (bew.Value)
            {
                case Ungenuegend:
                    // Ungenuegend shortens to "X", while "1" is given to Erfuellt below. For
                    // example, Kurz(1) gives "X" and Kurz(99) gives "1", so the short form of
                    // these two is not their number.
                    return "X";
                case Zufriedenstellend:
                    return "2";
                case Gut:
                    return "3";
                case SehrGut:
                    return "4";
                case Herausragend:
                    return "5";

                case Premiumhuette:
                    return "P";

                case Almhuette:
                    return "A";
                case Erfuellt:
                    return "1";
            }
            // Bytes such as 6 or 7 match no case and give null.
            return null;
        }
    }
}
