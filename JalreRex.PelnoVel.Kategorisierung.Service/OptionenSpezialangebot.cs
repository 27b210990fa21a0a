namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    /// <summary>
    /// Named special-offer codes only; the model also handles 2, 3 and 101 as literals.
    /// </summary>
    public class OptionenSpezialangebot
    {
        public const byte Biobauernhof = (byte)1;
        public const byte Behindertenfreundlich = (byte)4;
        public const byte Kinderbauernhof = (byte)5;
        public const byte Reiterbauernhof = (byte)6;
        public const byte Reitmoeglichkeit = (byte)7;
        public const byte Vitalbauernhof = (byte)10;
    }
}
