namespace JalreRex.PelnoVel.Kategorisierung.Models
{
    /// <summary>
    /// Codes des Feldes Fragen.Spezial (Unterberichte der Spezialisierungsfragen).
    /// 1-4: Empfehlungen (Kriterien/Empfehlungen), 5: Mitgliedsbetrieb (Kriterien/Mitgliedsbetrieb).
    /// Gleiche Codes wie FrageSpezial im MVC-Projekt: 1 MitBeratungsbedarf, 2 Empfehlungen,
    /// 3 Ablehnung, 4 Gruppe, 5 MitgliedsBetriebsNr.
    /// </summary>
    public enum Subreport
    {
        eBusFragebogen1 = 1,
        eKinderFragebogen = 2,
        eReiterFragebogen = 3,
        eVitalFragebogen = 4,
        eBusFragebogen2 = 5
    }
}
