namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    /// <summary>
    /// Fragebogentypen
    /// </summary>
    public class FragebogenArt
    {
        /// <summary>
        /// Basisfragebogen
        /// </summary>
        public const byte Basisfragebogen = 0;

        /// <summary>
        /// Kategorisierungsfragebogen
        /// </summary>
        public const byte Kategorisierung = 1;

        /// <summary>
        /// Spezialisierungsfragebogen
        /// </summary>
        public const byte Spezialisierung = 1;
    }

    /// <summary>
    /// Systemnummern der Fragebögen
    /// </summary>
    public class FragebogenSystem
    {
        /// <summary>
        /// Basisfragebogen
        /// </summary>
        public const int BasisFragebogen = 0;
        /// <summary>
        /// Kategorisierung
        /// </summary>
        public const int KategorisierungsFragebogen = 1;

        public const int AlmhuettenFragebogen = 11;

        public const int AUnterkunftFragebogen = 21;

        /// <summary>
        /// Spezialisierung Bio
        /// </summary>
        public const int BioFragebogen = 1001;

        /// <summary>
        /// Spezialisierung Kinder
        /// </summary>
        public const int KinderFragebogen = 1005;

        /// <summary>
        /// Spezialisierung Reiter
        /// </summary>
        public const int ReiterFragebogen = 1006;

        /// <summary>
        /// Spezialisierung Vital
        /// </summary>
        public const int VitalFragebogen = 1010;

        /// <summary>
        /// Throws if thema is null; any value other than "A" or "U" maps to the categorisation
        /// questionnaire.
        /// </summary>
        public static int GetFragebogenSystem(string thema) 
        {
            if (thema.Equals("A")) return AlmhuettenFragebogen;
            if (thema.Equals("U")) return AUnterkunftFragebogen;
            else return KategorisierungsFragebogen;
        }

        public static int GetFragebogenSystem(byte angebot)
        {            
            // Example: offer 5 gives 1005, the Kinder questionnaire; offer 1 gives 1001, Bio.
            return 1000 + angebot;                
        }
    }
}
