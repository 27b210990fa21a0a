/*
 * Holds the list, paging and filter state for the specialisation overview, and can be saved to and
 * restored from the session as an IndexSessionModel. InitFromSession and GetSessionModel map the
 * same eight fields back and forth. Spez travels under the session model's Kats name.
 * CheckboxModel describes one selectable item with an id, a checked flag and a title.
 */
using System.Collections.Generic;
using System.Web.Mvc;

namespace JalreRex.PelnoVel.Kategorisierung.MVC.Models.Spezialisierung
{
    public class SpezialisierungModel
    {
        public List<Service.SpezialisierungenModel> Spezialisierungen { get; set; }

        public int PagingPage { get; set; }

        public PagingModel PagingModel { get; set; }

        public SelectList BezirkOption { get; set; }

        public bool FremdeKat { get; set; }
        public bool NichtAbgeschlossen { get; set; }
        public bool Spez { get; set; }
        public bool Berat { get; set; }
        public int? Bezirk { get; set; }

        public string DateFrom { get; set; }
        public string DateTo { get; set; }

        /// <summary>
        /// Same defaults as the categorisation list: page 1, no dates or district, both Spez and
        /// Berat on, FremdeKat and NichtAbgeschlossen off.
        /// </summary>
        public void InitKategorisierungModel()
        {
            this.PagingPage = 1;
            this.FremdeKat = false;
            this.NichtAbgeschlossen = false;
            this.Spez = true;
            this.Berat = true;
            this.DateFrom = null;
            this.DateTo = null;
            this.Bezirk = null;
        }

        /// <summary>
        /// Returns false for a missing snapshot, leaving this model unchanged. Otherwise every
        /// field is copied first, and the result only reports whether the stored page is positive.
        /// A stored page of 0 therefore still overwrites the filters but returns false.
        /// </summary>
        public bool InitFromSession(IndexSessionModel m)
        {
            if (m == null)
                return false;
            this.PagingPage = m.PagingPage;
            this.FremdeKat = m.FremdeKat;
            this.NichtAbgeschlossen = m.NichtAbgeschlossen;
            // The session model stores this flag as Kats.
            this.Spez = m.Kats;
            this.Berat = m.Berat;
            this.DateFrom = m.DateFrom;
            this.DateTo = m.DateTo;
            this.Bezirk = m.Bezirk;
            return this.PagingPage > 0;
        }

        /// <summary>
        /// Builds a new snapshot on each read. Changing the result afterwards does not affect this
        /// model until it is stored and read back.
        /// </summary>
        public IndexSessionModel GetSessionModel
        {
            get
            {
                var result = new IndexSessionModel();
                result.PagingPage = this.PagingPage;
                result.FremdeKat = this.FremdeKat;
                result.NichtAbgeschlossen = this.NichtAbgeschlossen;
                result.Kats = this.Spez;
                result.Berat = this.Berat;
                result.DateFrom = this.DateFrom;
                result.DateTo = this.DateTo;
                result.Bezirk = this.Bezirk;
                return result;
            }
        }
    }

    public class CheckboxModel
    {
        public int ID { get; set; }
        public bool Checked { get; set; }
        public string Title { get; set; } 
    }
}
