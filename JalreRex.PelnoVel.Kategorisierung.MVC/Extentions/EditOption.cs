/*
 * Builds the drop-down lists for the edit form from the core theme code. "A" yields one theme
 * entry and one lodging entry plus a season list. "U" yields one theme entry and one lodging entry
 * with an empty title. Any other value, null included, yields four themes and three lodging types.
 * Vermietung stays null except for "A". BOption pairs a boolean value with a display name.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

using JalreRex.PelnoVel.Kategorisierung.Service;

namespace JalreRex.PelnoVel.Kategorisierung.MVC.Extentions
{
    public class EditOption
    {
        private SelectList vermietung;
        private SelectList thema;
        private SelectList unterkunft;

        /// <summary>
        /// Delegating with null produces the full theme and lodging lists.
        /// </summary>
        public EditOption() : this(null) { }

        public EditOption(string kernthema)
        {
            List<SOption> q = new List<SOption>();

            if(kernthema == "A")
                q.Add(new SOption("A", "Almhuette"));
            else if(kernthema == "U")
                q.Add(new SOption("U", "Außergewöhnliche Unterkunft"));
            else
            {
                q.Add(new SOption("B", "Bauernhof"));
                q.Add(new SOption("L", "Landurlaub"));
                q.Add(new SOption("W", "Winzer"));
                q.Add(new SOption("S", "Spezialkonzept"));
            }

            // Each SelectList uses the SOption ID as the value and Title as the display text.
            thema = new SelectList(q, "ID", "Title");


            q = new List<SOption>();

            if (kernthema == "A")
                q.Add(new SOption("A", "Almhuette"));
            else if (kernthema == "U")
                q.Add(new SOption("U", ""));
            else
            {
                q.Add(new SOption("Z", "Zimmer"));
                q.Add(new SOption("F", "FeWo"));
                q.Add(new SOption("M", "Mischbetrieb (Zimmer u. FeWo/FeHaus)"));
            }

            unterkunft = new SelectList(q, "ID", "Title");


            if (kernthema == "A")
            {
                q = new List<SOption>();

                // Season values are the given codes, not list positions: Sommer is "2" although it
                // is listed first.
                q.Add(new SOption("2", "Sommer"));
                q.Add(new SOption("1", "Winter"));
                q.Add(new SOption("3", "Sommer u. Winter"));

                vermietung = new SelectList(q, "ID", "Title");
            }
        }


        public SelectList Thema { get { return thema; } }
        public SelectList Unterkunft { get { return unterkunft; } }
        public SelectList Vermietung { get { return vermietung; } }
    }


    public class BOption
    {
        public BOption(bool id, string name)
        {
            ID = id;
            Name = name;
        }

        public bool ID { get; set; }
        public string Name { get; set; }


    }
}
