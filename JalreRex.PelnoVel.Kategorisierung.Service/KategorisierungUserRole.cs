/*
 * Names four role strings as constants. Their values are compiled into every caller, so changing
 * one means rebuilding those callers.
 */
using System;
using System.Collections.Generic;

namespace JalreRex.PelnoVel.Kategorisierung.Service
{

    public class KategorisierungUserRole
    {
        public const string BeraterIn = "BeraterIn";
        public const string KategorisiererIn = "KategorisiererIn";
        public const string MitarbeiterIn = "MitarbeiterIn";
        public const string Admin = "Admin";
    }
}
