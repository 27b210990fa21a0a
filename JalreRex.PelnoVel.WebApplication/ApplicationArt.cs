namespace JalreRex.PelnoVel.WebApplication
{
    /// <summary>
    /// Art der WebApplikation
    /// </summary>
    public static class ApplicationArt
    {
        // Kategorisierung
        public static byte Kategorisierung = 1;
        // Spezialisierung
        public static byte Spezialisierung = 2;
    }
}
