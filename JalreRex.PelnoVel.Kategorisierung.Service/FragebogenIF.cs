/*
 * Interface for retrieving a categorisation questionnaire, its question list and single questions.
 * Single questions are looked up by group number and one or two sub-indices, or stepped forward
 * and back from a given position.
 */
using System.Web;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Security.Cryptography;
using System.Collections.Generic;


namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public interface FragebogenIF
    {
        UebersichtModelIF GetKategorisierungFragebogen();
        List<Fragen> GetKategorisierungFragen();
        Fragen GetErsteFrage();
        Fragen GetFrageGruppe(int Gruppe);
        Fragen GetFrageGruppe(int Gruppe, byte Sub);
        Fragen GetNextFrage(int nr, byte sub1, byte sub2);
        Fragen GetPreviousFrage(int nr, byte sub1, byte sub2);
    }

}
