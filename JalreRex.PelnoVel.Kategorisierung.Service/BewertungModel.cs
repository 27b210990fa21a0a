/*
 * Data holder for one rating entry, with a separator that appears only when both texts are set.
 */
using System;

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
  public class BewertungModel
  {
    public Int32 Punkte { get; set; }
    public String Bewertung { get; set; }
    public String Standard { get; set; }
    public Int32 Reihung { get; set; }
    public Boolean Checked { get; set; }
    public String Doppelpunkt
    {
      get
      {
        // If either text is null or empty, the property returns null instead of a colon.
        if (String.IsNullOrEmpty(this.Bewertung) || String.IsNullOrEmpty(this.Standard))
        {
          return null;
        }
        return ":";
      }
    }
  }
}
