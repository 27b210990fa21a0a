/*
 * Holds the list, paging and filter state for the categorisation overview page. CheckboxModel
 * describes one selectable item with an id, a checked flag and a title.
 */
using System.Collections.Generic;
using System.Web.Mvc;

namespace JalreRex.PelnoVel.Kategorisierung.MVC.Models.Kategorisierung
{
    public class KategorisierungModel
    {
        public List<Service.KategorisierungenModel> Kategorisierungen { get; set; }

        public int PagingPage { get; set; }
        
        public PagingModel PagingModel { get; set; }

        /// <summary>
        /// Options for the district drop-down. The selected value is bound to Bezirk.
        /// </summary>
        public SelectList BezirkOption { get; set; }

        public bool FremdeKat { get; set; }
        public bool NichtAbgeschlossen { get; set; }
        public bool Kats { get; set; }
        public bool Berat { get; set; }
        /// <summary>
        /// Null means no district filter.
        /// </summary>
        public int? Bezirk { get; set; }

        /// <summary>
        /// The date bounds are kept as strings exactly as the form entered them.
        /// </summary>
        public string DateFrom { get; set; }
        public string DateTo { get; set; }

        /// <summary>
        /// Resets the filters to their defaults: first page, no date range, no district, both Kats
        /// and Berat included, and FremdeKat and NichtAbgeschlossen off.
        /// </summary>
        public void InitKategorisierungModel()
        {
            this.PagingPage = 1;
            this.DateFrom = null;
            this.DateTo = null;
            this.FremdeKat = false;
            this.NichtAbgeschlossen = false;
            this.Bezirk = null;
            this.Kats = true;
            this.Berat = true;
        }
    }

    public class CheckboxModel
    {
        public int ID { get; set; }
        public bool Checked { get; set; }
        public string Title { get; set; } 
    }
}
