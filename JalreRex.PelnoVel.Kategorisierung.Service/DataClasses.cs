/*
 * Extends the partial Benutzer entity with an array of its linked BezirkID values.
 */
#pragma warning disable 1591

using System.Linq;

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
	partial class Benutzer
	{
        /// <summary>
        /// Each read builds a new array from the link rows; no links give an empty array.
        /// </summary>
        public int[] Bezirke => this.BenutzerBezirke.Select(b => b.BezirkID).ToArray();
	}

	partial class Bezirke
	{
	}
}
#pragma warning restore 1591
