/*
 * Names six of the byte codes for special offers. OptionenSpezialangebotModel also handles 0, 2, 3
 * and 101 as bare numbers.
 */
namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public class OptionenSpezialangebot
    {
        public const byte Biobauernhof = 1;
        public const byte Behindertenfreundlich = 4;
        public const byte Kinderbauernhof = 5;
        public const byte Reiterbauernhof = 6;
        public const byte Reitmoeglichkeit = 7;
        public const byte Vitalbauernhof = 10;
    }
}
