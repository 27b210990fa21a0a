/*
 * Contract for a running questionnaire result. Callers feed in each question's weight and points
 * through Add, or NoValue for a question with no value. The score, pass state and summary texts
 * are then read back from the properties.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Security.Cryptography;


namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public interface FragenErgebnisIF
    {
        int? PunkteMax { get; set; }
        string Title { get; set; }
        DateTime? Datum { get; set; }

        void Add(byte gewicht, byte? punkte, bool optional, bool KO_K5, string frgNr);

        void NoValue(bool optional);

        void Combine(FragenErgebnisIF e13, FragenErgebnisIF e47);

        double PktCalc { get; }

        byte PunkteVorKO { get; }

        byte Punkte { get; }

        bool OK { get; }

        string Info { get; }

        string InfoNotOK { get; }

        string ErgebnisInfo { get; }
    }

}
