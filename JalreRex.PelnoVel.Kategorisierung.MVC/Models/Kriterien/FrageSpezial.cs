namespace JalreRex.PelnoVel.Kategorisierung.MVC.Models.Kriterien
{
    /// <summary>
    /// Codes des Feldes Fragen.Spezial, gleiche Nummerierung wie Subreport im Service
    /// (MitgliedsBetriebsNr = eBusFragebogen2 = 5).
    /// </summary>
    public enum FrageSpezial
    {
        MitBeratungsbedarf = 1,
        Empfehlungen = 2,
        Ablehnung = 3,
        Gruppe = 4,
        MitgliedsBetriebsNr = 5
    }
}
