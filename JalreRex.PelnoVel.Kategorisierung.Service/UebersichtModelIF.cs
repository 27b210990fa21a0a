/*
 * Model behind a questionnaire overview. It holds the member, the question list, the result object
 * and a date. InitErgebnis prepares a result for a given questionnaire system, and AddErgebnis
 * then feeds answers into it.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Security.Cryptography;
using System.Collections.Generic;


namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public interface UebersichtModelIF
    {
        void InitErgebnis(int fbSystem);

        void AddErgebnis(int fbSystem, int? frage, byte gewicht, byte? punkte, bool optional, bool KO_K5, string frgNr);

        MitgliederModel Mitglied { get; set; }

        List<FrageModel> Fragen { get; set; }

        FragenErgebnisIF Ergebnis { get; set; }

        DateTime? Datum { get; set; }
    }

}
